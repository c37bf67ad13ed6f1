/*
 * Saves receipt printer, cash drawer and customer display settings to the local init file, and
 * lets the operator add, edit and test those devices. It also loads, saves and exports barcode
 * scale settings and the list of weighed items. The add and edit handlers open a modal device
 * dialog, rebuild the combo list from the business layer, and restore the earlier selection or
 * fall back to "NONE" at index 0. Export writes an optional header from writeTitle, then one line
 * per table row from writeToLocal. writeToLocal picks the layout from the first character of the
 * scale type text and reads the flow and id values that GetBalanceSettings fills before binding
 * the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using iShop4POS.MODEL;
using System.Text.RegularExpressions;
using System.IO;

namespace iShop4POS
{
    /// <summary>
    /// 系统设置对话框类。
    /// </summary>
    public partial class FrmSetupEx : FrmBase
    {
        /// <summary>
        /// 保存打印机打印机和读卡器设置
        /// </summary>
        /// <returns>成功则返回true,否则返回false</returns>
        private bool SetPosPrinterSettings()
        {
            // Each value goes under section "pos" of RetailGlobal.InitFile. Combo Text is stored
            // as it stands, so an empty drawer port or display name is saved as an empty string.
            Gfunc.SetLocalSysParam("pos", "drawer", combDrawerPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "drawer_ord", txtDrawerCommand.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "custdisp_port", combCustPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "custdisp_name", combDisplayer.Text, RetailGlobal.InitFile);

            // GetListPrinter always inserts "NONE" first, so after it has run, index 0 exists and
            // an empty printer name is saved as "NONE".
            if (combPrintName.Text == "")
                combPrintName.SelectedIndex = 0;
            Gfunc.SetLocalSysParam("pos", "PrinterName", combPrintName.Text, RetailGlobal.InitFile);

            // The warning needs both ports to be serial (trimmed text starting with COM, any case)
            // and equal; for example "com1" and "COM1 " match. It only informs, and the save
            // carries on.
            if (combPrintPort.Text.Trim().ToUpper().StartsWith("COM") && 
                   combRWPort.Text.Trim().ToUpper().StartsWith("COM") &&
                   combPrintPort.Text.Trim().ToUpper() == combRWPort.Text.Trim().ToUpper())
            {
                MessageBox.Show("友情提示：本次设置的打印机端口["+combPrintPort.Text.Trim().ToUpper()+"]和读卡器端口["+combPrintPort.Text.Trim().ToUpper()+"]一致，可能导致打印机和读卡器使用错误！", RetailGlobal.AppTitle);
            }
            // An empty port falls back to the first entry of the port list before it is written.
            if (combPrintPort.Text == "")
                combPrintPort.SelectedIndex = 0;
            Gfunc.SetLocalSysParam("pos", "PrinterPort", combPrintPort.Text, RetailGlobal.InitFile);

            // The NumericUpDown value is stored as its decimal text.
            Gfunc.SetLocalSysParam("pos", "emptyline", numEmptyline.Value.ToString(), RetailGlobal.InitFile);

            // Check box state is stored as "1" or "0", the same flag form used for
            // win_print_cashbox below.
            if (this.chkWinPriner.Checked)
                Gfunc.SetLocalSysParam("pos", "select_win_print", "1", RetailGlobal.InitFile);
            else
                Gfunc.SetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_fontsize", numFontSize.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "win_printer", combWinPriner.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "win_print_cashbox", this.chkWinPrinerCashBox.Checked ? "1" : "0", RetailGlobal.InitFile);

            // No check here blocks the save, so the caller always gets true.
            return true;
        }

        /// <summary>
        /// 小票打印机添加按钮单击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void btnPrinterAdd_Click(object sender, EventArgs e)
        {
            // An empty name opens the dialog for a new printer. ShowDialog is modal, so the list
            // is rebuilt only after the dialog closes.
            FrmDevicePrinter drv = new FrmDevicePrinter("");
            drv.ShowDialog(this);
            // The current name is captured before GetListPrinter clears the items. It is then
            // restored if it still exists, and otherwise "NONE" at index 0 is selected.
            string name = combPrintName.Text;
            GetListPrinter();
            if (combPrintName.Items.Contains(name))
                combPrintName.Text = name;
            else
                combPrintName.SelectedIndex = 0;
        }

        /// <summary>
        /// 小票打印机编辑按钮单击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void btnPrinterEdit_Click(object sender, EventArgs e)
        {
            // "NONE" is the placeholder that GetListPrinter inserts, so it and an empty name
            // cannot be edited.
            if (combPrintName.Text == "" || combPrintName.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0232"), RetailGlobal.AppTitle);
                return;
            }
            // The trimmed name tells the dialog which stored printer to edit; the list is then
            // refreshed the same way as after an add.
            FrmDevicePrinter drv = new FrmDevicePrinter(combPrintName.Text.Trim());
            drv.ShowDialog(this);
            string name = combPrintName.Text;
            GetListPrinter();
            if (combPrintName.Items.Contains(name))
                combPrintName.Text = name;
            else
                combPrintName.SelectedIndex = 0;
        }

        /// <summary>
        /// 小票打印机测试按钮单击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void btnPrintTest_Click(object sender, EventArgs e)
        {
            // A test needs both a real printer name and a real port; each check shows its own
            // message and stops.
            if (combPrintName.Text.Trim() == "" || combPrintName.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0246"), RetailGlobal.AppTitle);
                return;
            }
            if (combPrintPort.Text.Trim() == "" || combPrintPort.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0247"), RetailGlobal.AppTitle);
                return;
            }
            // RetailGlobal.PosPrinter is a shared object. Closing it first drops any earlier
            // connection before it reopens with the name and port on screen, and the final close
            // leaves nothing open after the cut.
            RetailGlobal.PosPrinter.ClosePrinter();
            RetailGlobal.PosPrinter.OpenPrinter(combPrintName.Text, combPrintPort.Text);
            RetailGlobal.PosPrinter.PrintOut("打印测试:\r\n");
            RetailGlobal.PosPrinter.PrintOut("ABCDEFG1234567890\r\n");
            RetailGlobal.PosPrinter.PrintOut("*===================*\r\n");
            RetailGlobal.PosPrinter.PrintCut();
            RetailGlobal.PosPrinter.ClosePrinter();
        }

        /// <summary>
        /// 获得小票打印机信息
        /// </summary>
        private void GetListPrinter()
        {
            // The list is rebuilt with "NONE" first and then each device name in the order the
            // business layer returns them. A name that appears twice is added twice.
            List<t_sys_pos_printer> pris = RetailGlobal.Bll.GetListPosPrinter();

            combPrintName.Items.Clear();
            combPrintName.Items.Add("NONE");
            foreach (t_sys_pos_printer pri in pris)
            {
                combPrintName.Items.Add(pri.dev_name);
            }
            // The names are already copied into the combo, so clearing only empties the returned
            // list.
            pris.Clear();
            
        }

        /// <summary>
        /// 获得客显设备信息
        /// </summary>
        private void GetListDisplay()
        {
            // Same rebuild as GetListPrinter: "NONE" first, then each display device name in
            // returned order.
            List<t_sys_pos_display> dspls = RetailGlobal.Bll.GetListPosDisplay();

            combDisplayer.Items.Clear();
            combDisplayer.Items.Add("NONE");
            foreach (t_sys_pos_display dspl in dspls)
            {
                combDisplayer.Items.Add(dspl.dev_name);
            }
            dspls.Clear();

        }

        /// <summary>
        /// The Windows printer choice, font size and cash box option can be changed only while
        /// Windows printing is checked.
        /// </summary>
        private void chkWinPriner_CheckedChanged(object sender, EventArgs e)
        {
            combWinPriner.Enabled = chkWinPriner.Checked;
            numFontSize.Enabled = chkWinPriner.Checked;
            this.chkWinPrinerCashBox.Enabled = chkWinPriner.Checked;
        }

        /// <summary>
        /// 测试钱箱单击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // The drawer test needs a real port; "NONE" and an empty port are rejected with a
            // message.
            if (combDrawerPort.Text == "" || combDrawerPort.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0248"), RetailGlobal.AppTitle);
                return;
            }
            // The drawer is opened only when Open succeeds with the trimmed command text and port.
            // The log entry is written whether or not it opened.
            if (RetailGlobal.PosCashBox.Open(txtDrawerCommand.Text.Trim(), combDrawerPort.Text.Trim(), null))
                RetailGlobal.PosCashBox.OpenCashBox();
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "测试开钱箱", "测试开钱箱", 1);
        }

        private void btnDefautCMD_Click(object sender, EventArgs e)
        {
            // Puts the built-in comma-separated command into the box, in the same form the user
            // can edit and that the drawer test and save use.
            txtDrawerCommand.Text = "27,112,0,128,128";
        }
#region 客显设备
        /// <summary>
        /// 客显设备添加按钮单击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void btnDisplayerAdd_Click(object sender, EventArgs e)
        {
            // An empty name opens the dialog for a new display; the list is rebuilt after the
            // modal dialog closes.
            FrmDeviceDisplayer drv = new FrmDeviceDisplayer("");
            drv.ShowDialog(this);
            // The selection is captured before GetListDisplay clears the items, then restored if
            // it still exists, or "NONE" is selected.
            string name = combDisplayer.Text;
            GetListDisplay();
            if (combDisplayer.Items.Contains(name))
                combDisplayer.Text = name;
            else
                combDisplayer.SelectedIndex = 0;
        }

        /// <summary>
        /// 客显设备编辑按钮单击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void btnDisplayerEdit_Click(object sender, EventArgs e)
        {
            // "NONE" is the placeholder from GetListDisplay, so it and an empty name cannot be
            // edited.
            if (combDisplayer.Text == "" || combDisplayer.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0239"), RetailGlobal.AppTitle);
                return;
            }
            FrmDeviceDisplayer drv = new FrmDeviceDisplayer(combDisplayer.Text.Trim());
            drv.ShowDialog(this);
            string name = combDisplayer.Text;
            GetListDisplay();
            if (combDisplayer.Items.Contains(name))
                combDisplayer.Text = name;
            else
                combDisplayer.SelectedIndex = 0;
        }

        /// <summary>
        /// 客显设备测试按钮单击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void btnDispTest_Click(object sender, EventArgs e)
        {
            // The test needs a display model and a port; each missing one gets its own message.
            if (combDisplayer.Text == "" || combDisplayer.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0249"), RetailGlobal.AppTitle);
                return;
            }
            if (combCustPort.Text == "" || combCustPort.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0250"), RetailGlobal.AppTitle);
                return;
            }
            // The shared display is closed, reopened with the chosen model and port, shown one
            // sample item line, and closed again. The sample figures agree: 10.00 × 168.00 =
            // 1680.00.
            RetailGlobal.PosDisplay.Close();
            RetailGlobal.PosDisplay.Open(combDisplayer.Text.Trim(), combCustPort.Text.Trim());
            RetailGlobal.PosDisplay.Display(PosOpState.PLU, "商品名称", "10.00", "168.00", "1680.00");
            RetailGlobal.PosDisplay.Close();
        }

        #endregion

        #region 电子秤
        /// <summary>
        /// Fills the scale controls from section "app_env" of the init file, then numbers and binds
        /// the weighed item table that the export reads.
        /// </summary>
        private bool GetBalanceSettings()
        {
            // An empty stored value falls back to "22" as well.
            string p = Gfunc.GetLocalSysParam("app_env", "pos_plu_freshno", "22", RetailGlobal.InitFile);
            tBxFreshno.Text = p != "" ? p : "22";

            p = Gfunc.GetLocalSysParam("app_env", "pos_plu_freshamt", "2", RetailGlobal.InitFile);
            // Convert.ToDecimal throws for non-numeric text, and a value outside the NumericUpDown
            // range throws on assignment.
            nUDFreshamt.Value = Convert.ToDecimal(p);

            p = Gfunc.GetLocalSysParam("app_env", "pos_plu_freshqty", "2", RetailGlobal.InitFile);
            nUDDegLen.Value = Convert.ToDecimal(p);

            // The stored form is "flag/length" as written by SetBalanceSettings. For "1/5", the
            // leading "1" checks the code format box and enables the length, and Substring(2)
            // gives 5. A one-character value such as the default "0" is skipped, so the controls
            // keep their existing values.
            p = Gfunc.GetLocalSysParam("app_env", "pos_plu_id_format", "0", RetailGlobal.InitFile);
            if (!string.IsNullOrEmpty(p) && p.Length >= 2)
            {
                if (p.Substring(0, 1).Equals("1"))
                {
                    CBxCodefmt.Checked = true;
                    nUDWgtLen.Enabled = true;
                }
                nUDWgtLen.Value = Convert.ToDecimal(p.Substring(2).ToString());
            }
            

            // Any stored value other than "0" turns on item-number ids.
            p = Gfunc.GetLocalSysParam("app_env", "bs_plu", "0", RetailGlobal.InitFile);
            if (p.Equals("0"))
            {
                cBxPlu.Checked = false;
            }
            else
            {
                cBxPlu.Checked = true;
            }

            p = Gfunc.GetLocalSysParam("app_env", "bs_filename", @"c:\output.txt", RetailGlobal.InitFile);
            tBxFilename.Text = p;

            // "1" selects the sub-name, and anything else selects the full name;
            // SetBalanceSettings writes the same pair.
            p = Gfunc.GetLocalSysParam("app_env", "bs_itemname", "1", RetailGlobal.InitFile);
            if (p.Equals("1"))
            {
                rBnSubname.Checked = true;
            }
            else
            {
                rBnFullname.Checked = true;
            }

            p = Gfunc.GetLocalSysParam("app_env", "bs_part", "22", RetailGlobal.InitFile);
            cbBPartNo.Text = p;
            
            // The stored text keeps the "code:name" form, and writeTitle and writeToLocal take
            // their layout from its first character.
            p = Gfunc.GetLocalSysParam("app_env", "bs_type", "1:顶尖", RetailGlobal.InitFile);
            cbBBarscale.Text = p;

            // For the code-7 entry, the cBxTh check box is disabled.
            if (p.Equals("7:太航"))
            {
                cBxTh.Enabled = false;
            }
            tBxFreshno.Enabled = true;
            _defaultUnit = Gfunc.GetLocalSysParam("app_env", "bs_type", "bs_weight_unit", RetailGlobal.InitFile);
            if (string.IsNullOrEmpty(_defaultUnit)) _defaultUnit = string.Empty; 

            p = Gfunc.GetLocalSysParam("app_env", "plu_add_freshno", "0", RetailGlobal.InitFile);
            if (p.Equals("1"))
            {
                cBxFreshno.Checked = true;
            }
            else
            {
                cBxFreshno.Checked = false;
            }

            p = Gfunc.GetLocalSysParam("app_env", "Th_txtformat", "0", RetailGlobal.InitFile);
            if (p.Equals("1"))
            {
                cBxTh.Checked = true;
            }
            else
            {
                cBxTh.Checked = false;
            }

            // Each row gets a flow number counted from 1 in row order. Its id is the trimmed
            // item_no when item-number ids are on, and the flow number otherwise. For example, the
            // third row gets flow 3 and id 3 or its own item number.
            DataTable dt = RetailGlobal.Bll.GetItemOfWgt();

            decimal price = 0;

            if (dt != null && dt.Rows.Count > 0)
            {
                int i = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    // i is increased before it is stored, so the first row gets 1.
                    dr["flow"] = i = i + 1;

                    if (cBxPlu.Checked)
                    {
                        dr["id"] = SIString.TryStr(dr["item_no"]).Trim();
                    }
                    else
                    {
                        dr["id"] = dr["flow"];
                    }

                    // A promotional price replaces sale_price in the bound table only when it is
                    // above zero; a result of zero or less keeps the row's own price.
                    price = RetailGlobal.Bll.GetPromoteOfSpecPrice(RetailGlobal.BranchNo, SIString.TryStr(dr["item_no"]).Trim());
                    if (price > 0)
                    {
                        dr["sale_price"] = price;
                    }
                }
            }
            
            // The table is bound even when it is null or empty; the export returns early when the
            // grid has no rows.
            dGVSpitem.DataSource = dt;

            return true;
        }

        /// <summary>
        /// 保存电子秤设置（下位机）
        /// </summary>
        /// <returns></returns>
        private bool SetBalanceSettings()
        {
            // Every check returns before the first write, so a false return leaves all scale keys
            // in the file unchanged.
            if (tBxFreshno.Text.Trim() == "")
            {

                MessageBox.Show("电子秤中的“电子秤条码标识”不能为空，默认值为“22”！", RetailGlobal.AppTitle);
                return false;
            }
            // The pattern allows digits only. An empty value is already rejected above, so at
            // least one digit is present.
            System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex("^[0-9]*$");
            if (!reg1.IsMatch(tBxFreshno.Text.Trim()))
            {
                MessageBox.Show("电子秤中的“电子秤条码标识”只能输入数字，请修改！", RetailGlobal.AppTitle);
                return false;
            }
            string p;
            // With the code format on, the weight length must be above zero and greater than the
            // precision digits: length 5 with precision 2 passes, and 2 with 2 is rejected.
            if (CBxCodefmt.Checked)
            {
                if (nUDWgtLen.Value <= 0)
                {
                    MessageBox.Show("秤条码中的“重量长度”必须大于零！", RetailGlobal.AppTitle);
                    return false;
                }

                if (nUDWgtLen.Value <= nUDDegLen.Value)
                {
                    MessageBox.Show("秤条码中的“重量精确度”必须小于“重量长度”！", RetailGlobal.AppTitle);
                    return false;
                }
                // The "0" format rounds the length to a whole number, giving for example "1/5",
                // which GetBalanceSettings reads back with Substring(2).
                p = "1/" + nUDWgtLen.Value.ToString("0");
            }
            else
            {
                // With the format off, the length is still kept after "0/", so it survives the
                // next load.
                p = "0/" + nUDWgtLen.Value.ToString("0");
            }
            Gfunc.SetLocalSysParam("app_env", "pos_plu_id_format", p, RetailGlobal.InitFile);

            p = tBxFreshno.Text;
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshno", p, RetailGlobal.InitFile);
            // Amount and precision digits are stored as whole numbers.
            decimal temp = nUDFreshamt.Value;
            p = temp.ToString("0");
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshamt", p, RetailGlobal.InitFile);
            temp = nUDDegLen.Value;
            p = temp.ToString("0");
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshqty", p, RetailGlobal.InitFile);

            p = tBxFilename.Text;
            // An empty file name is stored as the same default path that the load uses.
            if (string.IsNullOrEmpty(p)) p = @"c:\output.txt";
            Gfunc.SetLocalSysParam("app_env", "bs_filename", p, RetailGlobal.InitFile);

           
            // Full name stores "0" and sub-name stores "1", matching how GetBalanceSettings reads
            // the key.
            if (rBnFullname.Checked)
            {
                p = "0";
            }
            else
            {
                p = "1";
            }
            Gfunc.SetLocalSysParam("app_env", "bs_itemname", p, RetailGlobal.InitFile);

            p = cbBPartNo.Text.Trim();
            // An empty part number is stored as "01".
            if (string.IsNullOrEmpty(p)) p = "01";
            Gfunc.SetLocalSysParam("app_env", "bs_part", p, RetailGlobal.InitFile);

            p = cbBBarscale.Text.Trim();
            // An empty scale type falls back to a "code:name" value, so the first-character switch
            // still finds code "1".
            if (string.IsNullOrEmpty(p)) p = "1:顶尖";
            Gfunc.SetLocalSysParam("app_env", "bs_type", p, RetailGlobal.InitFile);

            // The three check boxes are stored as "1" or "0", which GetBalanceSettings compares
            // against on load.
            Gfunc.SetLocalSysParam("app_env", "bs_plu", cBxPlu.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("app_env", "plu_add_freshno", cBxFreshno.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("app_env", "Th_txtformat", cBxTh.Checked ? "1" : "0", RetailGlobal.InitFile);

            return true;
        }

        /// <summary>
        /// 电子秤导出按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGet_Click(object sender, EventArgs e)
        {
            // With no grid rows, no file is created.
            if (dGVSpitem.Rows.Count <= 0) return;

            // FileMode.Create replaces any existing file at the path in the text box. Text is
            // written as GB2312, so a Chinese character takes two bytes in the output.
            FileStream fs = new FileStream(tBxFilename.Text.Trim(), FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("gb2312"));
            string str = string.Empty;
            DataTable dt = dGVSpitem.DataSource as DataTable;

            // A header line is written only for types 3 and 6; other types return an empty string
            // and get none.
            str = writeTitle();
            if (!string.IsNullOrEmpty(str))
            {
                sw.WriteLine(str);
                str = "";
            }

            // Rows come from the table bound by GetBalanceSettings. A row whose line is empty, as
            // for an unknown type code, is left out.
            foreach (DataRow dr in dt.Rows)
            {
                str = writeToLocal(dr);
                if (!string.IsNullOrEmpty(str))
                {      
                     sw.WriteLine(str);                 
                }
            }

            // Closing the writer flushes its buffered text to the file before the stream is
            // closed.
            sw.Close();
            fs.Close();
           
            MessageBox.Show("成功导出文件至[" + tBxFilename.Text.Trim() + "]！", RetailGlobal.AppTitle);
        }

        private string writeTitle()
        {
            string res = "";
            // Only the first character of the scale type decides the header, so the text must not
            // be empty.
            string bs_type = cbBBarscale.Text.Trim().Substring(0, 1);
            switch (bs_type)
            {
                case "3":
                    // Twelve comma-separated names, one for each of the twelve fields that
                    // writeToLocal emits for type 3.
                    res = "Plu_No,SalesMode,DateFlag,PosSelect,Posflag,Tare,ShelfLife,UnitPrice,ItemCode,PosCode,Font1,Desc1";
                    break;
                case "6":
                    // Seven tab-separated names with a trailing tab, the same shape as each type 6
                    // data line.
                    res = "plucoddr\tdepcod\tplunome\tspec\tunit\tprice\tkeepdays\t";
                    break;
                default:
                    break;
            }
            return res;
        }

        private string writeToLocal(DataRow row)
        {
            // The same first character as in writeTitle picks one of the layouts below; codes run
            // "1" to "9" plus "A".
            string bs_type = cbBBarscale.Text.Trim().Substring(0, 1);
            string parname;
            // The name field follows the radio buttons, and id follows the item-number check box.
            // This uses item_no directly rather than the id column filled at load.
            if (rBnFullname.Checked)
            {
                parname = row["item_name"].ToString();
            }
            else
            {
                parname = row["item_subname"].ToString();
            }

            string id;
            if (cBxPlu.Checked)
            {
                id = row["item_no"].ToString();
            }
            else
            {
                id = row["id"].ToString();
            }
       
            // sale_price is parsed from its text, so an empty value makes Convert.ToDecimal throw
            // a FormatException.
            decimal sale_price = Convert.ToDecimal(row["sale_price"].ToString());
            string res = "";
            string temp = "";
            string ws_item_id = "";
            string cod = "";
            string txt = "";
            string str = "";
            decimal tempdec = 0;
            int index = 0;
            string sflag = "0";
            switch (bs_type)
            {
                // Type 1 is a fixed-column line. Each field is right-aligned by SpaceN to a byte
                // width and followed by one space.
                case "1":
                    res = "";
                    res = res + SpaceN(4, 4, (row["flow"].ToString())) + SpaceN(1);
                    res = res + SpaceN(36, 36, (parname)) + SpaceN(1);
                    res = res + SpaceN(6, 6, id) + SpaceN(1);
                    res = res + SpaceN(10, 10, (row["item_no"].ToString())) + SpaceN(1);
                    res = res + SpaceN(2, 2, (row["bartype"].ToString())) + SpaceN(1);
                    // This gives six price characters before the point and two after it. 12.5
                    // becomes 8 spaces + "12.50", and the point is at index 10, so it takes "
                    // 12" + "50" = "    1250".
                    temp=SpaceN(8)+sale_price.ToString("0.00");
                    index=temp.IndexOf(".");
                    res = res + temp.Substring(index-6,6)+temp.Substring(index+1,2) + SpaceN(1);
                    // Counted items get code "A" and weighed items get "4", because cod is still
                    // empty at this point.
                    if (row["weighing"].ToString() == "计数")
                    {
                        if(cod=="7")
                            res = res + "9" + SpaceN(1);
                        else
                            res = res + "A" + SpaceN(1);
                    }
                    else
                    {
                        if (cod == "7")
                            res = res + "7" + SpaceN(1);
                        else
                            res = res + "4" + SpaceN(1);
                    }
                    res = res + SpaceN(2, 2, (row["partno"].ToString())) + SpaceN(1);
                    // An empty tare counts as 0. It is formatted with three decimals and the last
                    // six characters are kept: 1.25 gives " 1.250".
                    if (string.IsNullOrEmpty(row["tare"].ToString()))
                    {
                        tempdec = 0;
                    }
                    else
                    {
                        tempdec = Convert.ToDecimal(row["tare"].ToString());
                    }
                    temp = SpaceN(6) + tempdec.ToString("0.000");
                    res = res + temp.Substring(temp.Length - 6, 6) + SpaceN(1);
                    res = res + SpaceN(3, 3, (row["usedate"].ToString())) + SpaceN(1);
                    // Counted items always get "2"; weighed items take packtype cut to one byte.
                    if (row["weighing"].ToString() == "计数")
                    {
                        res = res + "2" + SpaceN(1);
                    }
                    else
                    {
                        res = res + SpaceN(1, 1, (row["packtype"].ToString())) + SpaceN(1);
                    }
                    // Pack weight is handled the same way as tare: empty means 0, and the value is
                    // right-aligned to six characters.
                    if (string.IsNullOrEmpty(row["packweight"].ToString()))
                    {
                        tempdec = 0;
                    }
                    else
                    {
                        tempdec = Convert.ToDecimal(row["packweight"].ToString());
                    }
                    temp = SpaceN(6) + tempdec.ToString("0.000");
                    res = res + temp.Substring(temp.Length - 6, 6) + SpaceN(1);
                    res = res + SpaceN(2, 2, (row["packerror"].ToString())) + SpaceN(1);
                    res = res + SpaceN(3, 3, (row["other1"].ToString())) + SpaceN(1);
                    res = res + SpaceN(3, 3, (row["other2"].ToString())) + SpaceN(1);
                    res = res + SpaceN(10, 10, (row["account"].ToString())) + SpaceN(1);
                    res = res + SpaceN(3, 3, (row["other3"].ToString())) + SpaceN(1);
                    res = res + SpaceN(3, 3, (row["other4"].ToString())) + SpaceN(1);
                    break;
                // Type 2 is one unseparated line: a six-digit id, the weight flag, a six-digit
                // price, a two-digit part, a 13-character code, three-digit shelf days, then the
                // name.
                case "2":
                    res = "";
                    // The id is left-padded with zeros and the last six characters are kept, so
                    // "12" gives "000012" and longer ids keep their last six.
                    temp = "000000" + id.ToString();
                    res += temp.Substring(temp.Length - 6, 6);
                    // "计重" marks weighed items with flag 1; every other value gives 0.
                    if (row["weighing"].ToString() == "计重")
                    {
                        sflag = "1";
                    }
                    else
                    {
                        sflag = "0";
                    }
                    res += sflag;
                    // The price has four integer digits and two decimals without the point: 12.5
                    // gives "0012.50", which becomes "001250".
                    temp = sale_price.ToString("0000.00");
                    res = res + temp.Substring(0, 4) + temp.Substring(5, 2);
                    ws_item_id = "00" + row["partno"].ToString();
                    res += ws_item_id.Substring(ws_item_id.Length - 2, 2);

                    // The prefix and item number are right-padded with zeros and cut to 13
                    // characters: "22" + "12345" gives "2212345000000".
                    ws_item_id = tBxFreshno.Text.Trim() + row["item_no"].ToString() + "0000000000";
                    res += ws_item_id.Substring(0, 13);
                    // Shelf days are left-padded to three digits, so "7" becomes "007".
                    str = "000" + row["usedate"].ToString();
                    res += str.Substring(str.Length - 3, 3);
                    res += parname.ToString();
                    break;
                // Type 3 is a CSV line matching the writeTitle header. Empty other1 or other2
                // values become "0", the price is quoted as six digits the same way as type 2, and
                // item_no is written twice.
                case "3":
                    res = "";
                    res = res + id + ",";
                    if (row["weighing"].ToString() == "计重")
                    {
                        sflag = "1";
                    }
                    else
                    {
                        sflag = "0";
                    }
                    res = res + sflag + ",";
                    str = row["other2"].ToString();
                    if (string.IsNullOrEmpty(str)) str = "0";
                    res = res + str + ",";
                    str = row["other1"].ToString();
                    if (string.IsNullOrEmpty(str)) str = "0";
                    res = res + str + ",";

                    res = res + tBxFreshno.Text.Trim() + ",";
                    res = res + row["tare"].ToString() + ",";
                    res = res + row["usedate"].ToString() + ",";
                    txt = sale_price.ToString("0000.00");
                    res = res + "\"" + txt.Substring(0, 4) + txt.Substring(5, 2) + "\",";
                    res = res + "\"" + row["item_no"].ToString() + "\",";
                    res = res + "\"" + row["item_no"].ToString() + "\",";
                    res += "2,";
                    res = res + "\"" + parname.ToString() + "\"";
                    
                    break;
                // Type 4 is a CSV line with fixed zero fields and the price with two decimals. It
                // ends with the full item_name, whatever the radio choice, followed by a trailing
                // comma.
                case "4":
                    res = "";
                    res = res + id + ",";
                    res = res + row["item_no"].ToString() + ",0,";
                    txt = sale_price.ToString("0.00");
                    res = res + txt + ",0,0,0," + row["usedate"].ToString() + ",0,0,";
                    if (row["weighing"].ToString() == "计重") 
                    {
                        sflag = "1";
                    }
                    else 
                    {
                        sflag = "0";
                    }
                    res =res + sflag + ",";   
                    res += "0,0,";
                    res = res + row["item_name"] + ",";
                    break;
                case "5":
                    // Type 5 is CSV: id, name, price digits without the point, weight flag,
                    // item_no, a fixed 15, a two-digit part number, then shelf days.
                    res = "";
                    res += id;
                    res = res + "," + parname;
                    // The custom format "   0.00" puts literal spaces in front. The digits before
                    // the point are trimmed of them. Example: 12.5 gives "   12.50", then "12" +
                    // "50" = "1250".
                    temp = sale_price.ToString("   0.00");
                    index = temp.IndexOf(".");
                    res = res + "," + temp.Substring(0, index).Trim() + temp.Substring(index + 1, 2);
                    if (row["weighing"].ToString() == "计重")
                    {
                        sflag = "1";
                    }
                    else
                    {
                        sflag = "0";
                    }
                    res = res + "," + sflag;
                    res = res + "," + row["item_no"].ToString();
                    res += ",15";
                    // The part number is left-padded and its last two characters are kept, so "3"
                    // gives "03".
                    temp = "00" + row["partno"].ToString();
                    res = res + "," + temp.Substring(temp.Length - 2, 2);
                    res = res + "," + row["usedate"].ToString();
                    break;
                // Type 6 is tab-separated with a fixed spec and a unit of "kg", and it ends with a
                // tab like its header.
                case "6":
                    res = "";
                    res = res + row["item_no"].ToString().Trim() + "\t";
                    res = res + row["partno"].ToString().Trim() + "\t"; 
                    res = res + parname.Trim() + "\t";   
                    res += "散称\t";                 
                    res += "kg\t";                   
                    res = res + sale_price.ToString("0.00") + "\t";
                    str = row["usedate"].ToString();
                    if (string.IsNullOrEmpty(str)) str = "0";
                    res = res + row["usedate"].ToString() + "\t";
                    break;
                // cBxTh chooses between a comma-separated fixed-width layout and a space-separated
                // one.
                case "7":
                    res = "";
                    if (cBxTh.Checked)
                    {
                        res = res + SpaceN(6, 6, id) + ",";
                        // The item number is cut to 12 characters and the part number is put in
                        // front. SpaceN then keeps the last 12 bytes, so part "22" with item
                        // "123456789012" keeps "123456789012".
                        ws_item_id = row["item_no"].ToString().Trim();
                        if (ws_item_id.Length > 12)
                            ws_item_id = ws_item_id.Substring(0, 12);
                        ws_item_id = row["partno"].ToString() + ws_item_id;
                        res = res + SpaceN(12, 12, (ws_item_id)) + ",";
                        res = res + SpaceN(24, 24, (row["item_subname"].ToString())) + ",";
                        // Prices longer than seven characters keep the last seven, so "12345.67"
                        // becomes "2345.67".
                        txt = sale_price.ToString("0.00");
                        if (txt.Length > 7)
                            txt = txt.Substring(txt.Length - 7, 7);
                        res = res + SpaceN(7, 7, txt) + ",";
                        res += "4,";
                        res = res + SpaceN(4, 4, (row["usedate"].ToString())) + ",";
                        if (row["weighing"].ToString() == "计重")
                        {
                            sflag = "1";
                        }
                        else
                        {
                            sflag = "0";
                        }
                        res = res + sflag + ",";
                        res = res + SpaceN(4, 4, "0") + ",";
                        res += SpaceN(4, 4, (row["tare"].ToString()));
                        res += SpaceN(4, 4, row["partno"].ToString());
                        res += "   0,  0,0,    0,0";
                    }
                    else
                    {
                        // The price is written as whole cents: 12.5 × 100 = 1250.00, which gives
                        // "1250".
                        tempdec = sale_price * 100;
                        txt = tempdec.ToString("#####0");

                        res = res + SpaceN(6, 6, id) + SpaceN(1);
                        res = res + row["item_no"].ToString() + SpaceN(1);
                        // SpaceN cuts the sub-name to 24 bytes, and Trim then removes the padding,
                        // so the field width varies.
                        res = res + SpaceN(24, 24, (row["item_subname"].ToString())).Trim() + SpaceN(1);
                        res = res + txt + SpaceN(1);
                        res += "0 4 ";
                        if (row["weighing"].ToString() == "计重")
                        {
                            sflag = "1";
                        }
                        else
                        {
                            sflag = "0";
                        }
                        res = res + row["usedate"].ToString() + SpaceN(1) + sflag+SpaceN(1);
                        res = res + row["tare"].ToString() + SpaceN(1);
                        res = res + row["partno"].ToString() + " 0 0 0 0 ";
                        res = res + "0";
                    }
                    break;
                // Type 8 is CSV. When cBxFreshno is checked, the code field is the barcode prefix
                // joined to item_no.
                case "8":
                    res = "";
                    res = res + id + ",";
                    res = res + parname + ",";
                    txt = sale_price.ToString("0.00");
                    res = res + txt + ",";
                    if (row["weighing"].ToString() == "计重")
                    {
                        sflag = "1";
                    }
                    else
                    {
                        sflag = "0";
                    }
                    res = res + sflag + ",";
                    if (cBxFreshno.Checked)
                    {
                        res = res + tBxFreshno.Text.Trim() + row["item_no"].ToString() + ",";
                    }
                    else
                    {
                        res = res + row["item_no"].ToString() + ",";
                    }
                    res = res + row["usedate"] + ",";
                    res = res + row["partno"];
                    break;
                // Type 9 is one unseparated line: a four-digit id, a six-character item code, a
                // five-digit price in cents, the flag, three-digit days, a two-digit prefix, a
                // five-digit tare, "0", then "A", the name and "B".
                case "9":
                    res = "";
                    temp = "0000" + id.ToString();
                    res += temp.Substring(temp.Length - 4, 4);
                    // The item number is right-padded with zeros and cut to six characters, so
                    // "123" becomes "123000".
                    cod = row["item_no"].ToString() + "000000";
                    res += cod.Substring(0, 6);
                    // 12.5 gives 1250, then "000001250", and its last five characters are "01250".
                    tempdec = sale_price * 100;
                    txt = tempdec.ToString("#####0");
                    txt = "00000" + Convert.ToInt32(txt);
                    res += txt.Substring(txt.Length - 5, 5);
                    if (row["weighing"].ToString() == "计重")
                    {
                        sflag = "1";
                    }
                    else
                    {
                        sflag = "0";
                    }
                    res += sflag;
                    str = "000" + row["usedate"].ToString();
                    res += str.Substring(str.Length - 3, 3);

                    // A one-digit prefix gets a leading zero; longer prefixes are written as they
                    // are.
                    cod = tBxFreshno.Text.Trim();
                    if (cod.Length == 1)
                    {
                        cod = "0" + cod;
                    }
                    res += cod;
                    cod = "00000" + row["tare"].ToString();
                    res += cod.Substring(cod.Length - 5, 5);
                    res += "0";

                    // The slice counts characters, not bytes, so the name keeps at most 17
                    // characters after "A", and trailing padding is trimmed off.
                    cod = "A" + parname + SpaceN(18);

                    res += cod.Substring(0, 18).Trim();
                    res += "B";
                    break;
                // Because the switch compares one character, a letter code such as "A" selects
                // this branch. It is CSV with many fixed values.
                case "A":
                    res = "";
                    res = res + id + ",";
                    if (row["weighing"].ToString() == "计重")
                    {
                        sflag = "1";
                    }
                    else
                    {
                        sflag = "0";
                    }
                    res = res + sflag + ",";
                    // Cents with the decimals dropped: 12.5 × 100 gives "1250.00", which becomes
                    // "1250".
                    txt = (sale_price * 100).ToString("0.00");
                    index = txt.IndexOf(".");
                    if (index > 0)
                        txt = txt.Substring(0, index);
                    res = res + txt.ToString() + ",";
                    res = res + row["tare"].ToString().Trim() + ",";
                    res = res + row["packweight"].ToString().Trim() + ",";
                    res += "1,";
                    res = res + row["usedate"].ToString().Trim() + ",";
                    res += "11,";
                    res = res + row["item_no"].ToString().Trim() + ",";
                    res += "1,";
                    res += "4,";
                    res = res + tBxFreshno.Text.Trim() + ",";
                    res = res + row["item_no"].ToString().Trim() + ",";
                    res += "15000,";
                    res += "1,";
                    res += "0,";
                    res += "0,";
                    res += parname.Trim();
                    break;
                // Unknown codes return an empty string, which btnGet_Click skips.
                default:
                    break;
            }
            return res;
        }

        private string SpaceN(int nums, int cutNum, string souceStr)
        {
            // nums spaces are put in front so short values end up right-aligned after the cut.
            // Every caller here passes nums equal to cutNum.
            string res = "";
            for (int i = 0; i < nums; i++)
            {
                res = res + " ";
            }
            res = res + souceStr;
            // Walks back from the end, keeping characters while their byte count fits cutNum.
            int start = res.Length;
            int bytes = 0;   // 已保留字节数
            while (start > 0)
            {
                int charBytes = Encoding.Default.GetByteCount(res.Substring(start - 1, 1));
                if (bytes + charBytes > cutNum) break;
                bytes += charBytes;
                start--;
            }

            // Right-aligns and truncates to a byte width, not a char width. A GB2312 character
            // takes two bytes under Encoding.Default, so each one takes a char off the kept
            // length. Example: 4 spaces + "AB" with cutNum 4 keeps the last 4 chars "  AB". 2
            // spaces + "鱼鱼" is 6 bytes for 4 chars, so it keeps the last 2 chars "鱼鱼"
            // (4 bytes). If the source is longer than cutNum bytes, the leading characters are
            // dropped.
            res = SpaceN(cutNum - bytes) + res.Substring(start);
            // Spaces are one byte, so the returned text is cutNum bytes wide under
            // Encoding.Default. A two-byte character that does not fit is replaced by one space: 3
            // spaces + "鱼鱼" with cutNum 3 gives " 鱼".
            return res;
        }

        /// <summary>
        /// Builds nums spaces for separators and padding; zero or a negative count gives an empty
        /// string.
        /// </summary>
        private string SpaceN(int nums)
        {
            string res = "";
            for (int i = 0; i < nums; i++)
            {
                res = res + " ";
            }
            return res;
        }
        #endregion
    }
}
