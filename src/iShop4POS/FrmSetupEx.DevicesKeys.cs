/*
 * Handles the hardware and key pages of the setup form: the scale item grid with special prices,
 * the VIP card reader port, the pricing scale, the second screen, function keys and item (PLU)
 * keys. Most Get… methods copy values from the local parameter store named by
 * RetailGlobal.InitFile into controls, and the matching Set… methods write the control text back.
 * Function keys share the _keyUsed map and the _keyNeedSavKey flag. GetCustomKeySettings fills the
 * map, SetKeys moves entries in it and sets the flag, and SetCustomKeySettings saves only when the
 * flag is set. The item-key grid also checks new keys against _keyUsed, so function keys must be
 * loaded first.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO.Ports;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using iShop4POS.BLL;
using iShop4POS.MODEL;


namespace iShop4POS
{
    public partial class FrmSetupEx : FrmBase
    {
        #region 特价商品设置

        /// <summary>
        /// 选择特价商品
        /// </summary>
        private void btnItemSelect_Click(object sender, EventArgs e)
        {
            // The part number is read once, from app_env/bs_part with default "22", and written
            // into the partno column of every row this pick adds.
            string partNo = (Gfunc.GetLocalSysParam("app_env", "bs_part", "22", RetailGlobal.InitFile));
            FrmItemSelect selectForm = new FrmItemSelect();
            // The dialog result is not checked; only a non-empty ItemNoList causes rows to be
            // added.
            selectForm.ShowDialog();

            DataTable newDt = new DataTable();
            // The empty table made above is replaced at once by the grid's bound table, so rows
            // added below appear directly in dGVSpitem.
            newDt = (DataTable)dGVSpitem.DataSource;
             decimal specialPrice = 0 ;
            if (selectForm.ItemNoList.Count > 0)
            {
                // Flow numbers continue from the highest flow number still in the table. Picking
                // two items when the highest is 5 gives them 6 and 7.
                int flow = 0;
                foreach (DataRow flowRow in newDt.Rows)
                {
                    // Deleted rows are skipped because reading a field of a Deleted DataRow
                    // throws.
                    if (flowRow.RowState != DataRowState.Deleted)
                    {
                        // A blank or non-numeric flow counts as 0, so it never raises the maximum.
                        flow = Math.Max(flow, SIString.TryInt(SIString.TryStr(flowRow["flow"]), 0));
                    }
                }
                foreach (string itemNo in selectForm.ItemNoList)
                {
                   
                    // Single quotes in the item number are doubled before it goes into the where
                    // clause, and both sides are compared trimmed.
                    List<t_bd_item_info> items = RetailGlobal.Bll.GetItemInfoByOne(" where trim(item_no) = '" + itemNo.Trim().Replace("'", "''") + "'");

                    // A row is added only when exactly one item matches; no match or several
                    // matches skip that pick without a message.
                    if (items.Count == 1)
                    {

                        DataRow row = newDt.NewRow();
                        t_bd_item_info item = items[0];
                        bool isAllow = true;
                        foreach (DataRow drowItem in newDt.Rows)
                        {
                            // The stored item_no is compared with the trimmed item number, so
                            // picking an item already in the grid is caught here.
                            if (drowItem["item_no"].ToString() == item.item_no.Trim())
                            {
                                isAllow = false;
                                break;
                            }
                        }

                        // A duplicate is reported and skipped before ++flow runs, so it uses no
                        // flow number: with a highest flow of 5 and picks A, duplicate, B, item A
                        // gets 6 and item B gets 7.
                        if (isAllow == false)
                        {
                            MessageBox.Show("已存在相同商品[" + item.item_no + "]!", RetailGlobal.AppTitle);
                            continue;
                        }

                        //计重计件
                        if (string.IsNullOrEmpty(item.measure_flag))
                        {
                            // An empty measure_flag stores "0" rather than a label; flag "2" shows
                            // as counted, and any other non-empty flag shows as weighed.
                            row["weighing"] = "0";
                        }
                        else if (item.measure_flag == "2")
                        {
                            row["weighing"] = "计数";
                        }
                        else
                        {
                            row["weighing"] = "计重";
                        }

                        row["item_no"] = item.item_no;
                        row["item_subno"] = item.item_subno;
                        row["unit"] = item.unit_no;
                        // The pre-increment gives the first new row the highest existing flow plus
                        // one.
                        row["flow"] = ++flow;
                        row["partno"] = partNo;
                        row["item_name"] = item.item_name;
                        row["item_subname"] = item.item_subname;
                        row["price"] = item.price;
                        row["base_price"] = item.base_price;
                        row["sale_price"] = item.sale_price;
                        row["price"] = item.price;
                        
                        // With cBxPlu checked, the scale id equals the item number; otherwise it
                        // equals the flow. cBxPlu_CheckedChanged later rewrites every row by the
                        // same rule.
                        if (cBxPlu.Checked)
                        {
                            row["id"] = item.item_no;
                        }
                        else
                        {
                            row["id"] = row["flow"];
                        }

                        #region 原因：通过   UPC商品信息设置  鼠标框内设置的，如果某周后上传，默认反序对这部分内容除维护外，其他内容不上传。

                        // These label and packing columns get the same fixed starting values for
                        // every item, whatever the item record holds.
                        row["usedate"] = 0m;    // 有效天数
                        row["bartype"] = "12";     // 码制类型
                        row["packtype"] = "0";    // 包装类型
                        row["tare"] = 0m;          // 皮重
                        row["packweight"] = 0m;    // 定量重量
                        row["packerror"] = "0";   // 允许误差
                        row["account"] = "0";    // 金额或重量
                        row["other1"] = "0";
                        row["other2"] = "0";
                        row["other3"] = "0";
                        row["other4"] = "0";
                        row["other5"] = "0";
                        row["other6"] = "0";
                        row["other7"] = "0";
                        row["other8"] = "0";

                        #endregion

                        // The promotion price for this branch is looked up by the trimmed item
                        // number.
                        specialPrice = RetailGlobal.Bll.GetPromoteOfSpecPrice(RetailGlobal.BranchNo, SIString.TryStr(row["item_no"]).Trim());
                        // Only a positive special price replaces sale_price, so a result of 0
                        // keeps the item's own price; for example, a sale price of 12.50 with a
                        // promotion of 9.90 stores 9.90.
                        if (specialPrice > 0)
                        {
                            row["sale_price"] = specialPrice;
                        }

                        // The row joins the table only after every column is set, and it enters in
                        // the Added state.
                        newDt.Rows.Add(row);

                    }
                }
            }

        }

        /// <summary>
        /// 删除特价商品
        /// </summary>
        private void btnDelItem_Click(object sender, EventArgs e)
        {
            // The grid's source is read as a DataTable here, the same table the pick and save
            // handlers use.
            DataTable tab = dGVSpitem.DataSource as DataTable;
            // Nothing happens when the grid has no current row.
            if (dGVSpitem.CurrentRow != null)
            {
                // The table row bound to the grid's current row is removed, so sorting or
                // filtering the grid does not change which row is deleted.
                tab.Rows.Remove(((DataRowView)dGVSpitem.CurrentRow.DataBoundItem).Row);
            }
        }

        /// <summary> 
        /// 保存临时特价商品
        /// </summary>
        private void btnSavItem_Click(object sender, EventArgs e)
        {

            DataTable newDt = new DataTable();
            newDt = (DataTable)dGVSpitem.DataSource;

            // Validation stops at the first live row with a blank flow or id, names its item, and
            // returns before anything is saved.
            foreach (DataRow row in newDt.Rows)
            {
                // Deleted rows are skipped because their fields cannot be read.
                if (row.RowState != DataRowState.Deleted)
                {
                    if (string.IsNullOrEmpty(row["flow"].ToString()))
                    {
                        MessageBox.Show("商品[" + row["item_no"].ToString() + "]的流水号不能为空！", RetailGlobal.AppTitle);
                        return;
                    }

                    if (string.IsNullOrEmpty(row["id"].ToString()))
                    {
                        MessageBox.Show("商品[" + row["item_no"].ToString() + "]的商品称内码不能为空！", RetailGlobal.AppTitle);
                        return;
                    }
                }
            }

            // The whole bound table is passed, with each row's state as it stands.
            RetailGlobal.Bll.SaveBalance(newDt);

        }

        /// <summary>
        /// 全局流水号与称内码相同
        /// </summary>
        private void cBxPlu_CheckedChanged(object sender, EventArgs e)
        {
            DataTable newDt = new DataTable();
            newDt = (DataTable)dGVSpitem.DataSource;

            // The checkbox can change before the grid is bound; there is then nothing to update.
            if (newDt == null)
            {
                return;
            }

            // Every row's id is overwritten from item_no or flow, which replaces any id typed by
            // hand.
            foreach (DataRow row in newDt.Rows)
            {
                if (cBxPlu.Checked)
                {
                    row["id"] = row["item_no"];
                }
                else
                {
                    row["id"] = row["flow"];
                }
            }
        }
        #endregion

        #region VIP联网读卡器设置

        /// <summary>
        /// 刷卡器
        /// </summary>
        private bool GetCardRWSettings()
        {
            // The reader type always resets to the first list entry; vip_viptype is written by
            // SetCardRWSettings but not read back here.
            combRWName.SelectedIndex = 0;

            string xml = Gfunc.GetLocalSysParam("vip", "vip_com", "NONE", RetailGlobal.InitFile);
            // A stored port is used only when it is one of the combo's own items; anything else
            // shows as "NONE".
            if (combRWPort.Items.Contains(xml))
            {
                combRWPort.Text = xml;
            }
            else
            {
                combRWPort.Text = "NONE";
            }

            // The baud rate follows the same rule and falls back to 9600 when the stored value is
            // not in the list.
            xml = Gfunc.GetLocalSysParam("vip", "vip_baud", "9600", RetailGlobal.InitFile);
            if (combRWBaudRate.Items.Contains(xml))
            {
                combRWBaudRate.Text = xml;
            }
            else
            {
                combRWBaudRate.Text = "9600";
            }
            return true;
        }

        private bool SetCardRWSettings()
        {
            // The three combo texts are written as they stand, without checks.
            Gfunc.SetLocalSysParam("vip", "vip_viptype", combRWName.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_com", combRWPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_baud", combRWBaudRate.Text, RetailGlobal.InitFile);
            return true;
        }
        #endregion

        #region 计价秤设置

        private bool GetCalculatePriceSettings()
        {
            // Values come from the "pos" section; when a stored value trims to empty, the combo
            // falls back to its first list entry.
            combPort.Text = Gfunc.GetLocalSysParam("pos","weight_com_port","NONE",RetailGlobal.InitFile);
            if (SIString.TryStr(combPort.Text).Trim() == string.Empty)
            {
                combPort.SelectedIndex = 0;
            }
            combBaudrate.Text = Gfunc.GetLocalSysParam("pos", "weight_com_bond", "1200", RetailGlobal.InitFile);
            if (SIString.TryStr(combBaudrate.Text).Trim() == string.Empty)
            {
                combBaudrate.SelectedIndex = 0;
            }

            combBuf.Text = Gfunc.GetLocalSysParam("pos", "weight_com_buf", "255", RetailGlobal.InitFile);
          
            if (SIString.TryStr(combBuf.Text).Trim() == string.Empty)
            {
                combBuf.SelectedIndex = 0;
            }
            combCheck.Text = Gfunc.GetLocalSysParam("pos", "weight_com_check", "NONE", RetailGlobal.InitFile);
            if (SIString.TryStr(combCheck.Text).Trim() == string.Empty)
            {
                combCheck.SelectedIndex = 0;
            }
            combDatabit.Text = Gfunc.GetLocalSysParam("pos", "weight_com_databit", "6", RetailGlobal.InitFile);
            if (SIString.TryStr(combDatabit.Text).Trim() == string.Empty)
            {
                combDatabit.SelectedIndex = 0;
            }
            combStopbit.Text = Gfunc.GetLocalSysParam("pos", "weight_com_stopbit", "1", RetailGlobal.InitFile);
            if (SIString.TryStr(combStopbit.Text).Trim() == string.Empty)
            {
                combStopbit.SelectedIndex = 0;
            }
            combMachine.Text = Gfunc.GetLocalSysParam("pos", "weight_com_machine", "NONE", RetailGlobal.InitFile);
            if (SIString.TryStr(combMachine.Text).Trim() == string.Empty)
            {
                combMachine.SelectedIndex = 0;
            }

            // The checkbox is ticked only when the stored value is exactly "1".
            chkPricingScale.Checked = Gfunc.GetLocalSysParam("pos", "pos_get_weight", "0", RetailGlobal.InitFile) == "1";
            
            return true;
        }

        private bool SetCalculatePriceSettings()
        {
            // These keys live in the "pos" section; GetPricingScaleSettings and
            // SetPricingScaleSettings use the same combo boxes with the "PricingScale" section, so
            // whichever loader runs last decides what the combos show.
            Gfunc.SetLocalSysParam("pos", "weight_com_port", combPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_bond", combBaudrate.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_buf", combBuf.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_check", combCheck.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_databit", combDatabit.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_stopbit", combStopbit.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "weight_com_machine", combMachine.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_get_weight", chkPricingScale.Checked ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }

        private void btnWeightText_Click(object sender, EventArgs e)
        {
            // The on-screen values are saved to the "PricingScale" section first, so the test
            // below reads exactly what is shown; the first blank value stops the test with a
            // message.
            SetPricingScaleSettings();
            string machineType = Gfunc.GetLocalSysParam("PricingScale", "com_machine", "", RetailGlobal.InitFile);
            if (machineType == "")
            {
                MessageBox.Show("计价秤类型未设置！");
                return;
            }
            string comm = machineType;
            string portStr = Gfunc.GetLocalSysParam("PricingScale", "com_port", "", RetailGlobal.InitFile);
            if (portStr == "")
            {
                MessageBox.Show("端口未设置！");
                return;
            }
            // The port number is the last character of the port text, so "COM3" gives port 3.
            short port = short.Parse(portStr.Substring(portStr.Length - 1));
            string databitStr = Gfunc.GetLocalSysParam("PricingScale", "com_databit", "", RetailGlobal.InitFile);
            if (databitStr == "")
            {
                MessageBox.Show("数据位未设置！");
                return;
            }
            int databit = int.Parse(databitStr);
            string baudrateStr = Gfunc.GetLocalSysParam("PricingScale", "comb_baudrate", "", RetailGlobal.InitFile);
            if (baudrateStr == "")
            {
                MessageBox.Show("波特率未设置！");
                return;
            }
            long baudrate = long.Parse(baudrateStr);
            string stopbitStr = Gfunc.GetLocalSysParam("PricingScale", "comb_stopbit", "", RetailGlobal.InitFile);
            if (stopbitStr == "")
            {
                MessageBox.Show("停止位未设置！");
                return;
            }
            decimal stopbit = decimal.Parse(stopbitStr);
            string check = Gfunc.GetLocalSysParam("PricingScale", "comb_check", "", RetailGlobal.InitFile);
            if (check == "")
            {
                MessageBox.Show("校验位未设置！");
                return;
            }
            string checkStr = check;
            string bufStr = Gfunc.GetLocalSysParam("PricingScale", "comb_buf", "", RetailGlobal.InitFile);
            if (bufStr == "")
            {
                MessageBox.Show("缓冲未设置！");
                return;
            }
            short buf = short.Parse(bufStr);

            string strError;

            PricingScale pricingScale = new PricingScale();
            // The serial port is configured with all six parsed values before any reading.
            pricingScale.SetupCom(port, baudrate, checkStr, databit, stopbit, buf);

            // Only the "迪宝G100" type is read; for any other type the method ends here with no
            // reading and no message.
            if (comm == "迪宝G100")
            {
                decimal dec = pricingScale.GetDibaoData(out strError);
                // Any error text takes priority over the returned value.
                if (strError.Length > 0)
                {
                    MessageBox.Show(strError);
                    return;
                }
                // Only a positive reading is shown; zero or a negative value is reported as a read
                // error.
                if (dec > 0)
                {
                    MessageBox.Show(dec.ToString());
                    return;
                }
                else
                {
                    MessageBox.Show("取数错误！");
                }

            }
        }

        #endregion

        #region 双屏显示

        private bool GetDoubleScreenSettings()
        {
            // A blank stored screen type falls back to the first list entry.
            cbbScreenType.Text = Gfunc.GetLocalSysParam("pos", "screen_type", "NONE", RetailGlobal.InitFile);
            if (SIString.TryStr(cbbScreenType.Text).Trim() == string.Empty)
            {
                cbbScreenType.SelectedIndex = 0;
            }
            // Each background colour part is parsed with a fallback of 255, so a missing or
            // non-numeric value shows as 255.
            string xml = Gfunc.GetLocalSysParam("pos", "screen_back_red", "255", RetailGlobal.InitFile);
            txtBackRed.Text = SIString.TryInt(xml, 255).ToString();
            xml = Gfunc.GetLocalSysParam("pos", "screen_back_green", "255", RetailGlobal.InitFile);
            txtBackGreen.Text = SIString.TryInt(xml, 255).ToString();
            xml = Gfunc.GetLocalSysParam("pos", "screen_back_blue", "255", RetailGlobal.InitFile);
            txtBackBlue.Text = SIString.TryInt(xml, 255).ToString();
            // The preview panel is repainted from the three boxes just filled.
            GetColorFromSreen();

            // The custom size defaults to 1024 by 768 when the stored values are missing or not
            // numeric.
            xml = Gfunc.GetLocalSysParam("pos", "screen_size_width", "1024", RetailGlobal.InitFile);
            cbbScreenWidth.Text = SIString.TryInt(xml, 1024).ToString();
            xml = Gfunc.GetLocalSysParam("pos", "screen_size_height", "768", RetailGlobal.InitFile);
            cbbScreenHeight.Text = SIString.TryInt(xml, 768).ToString();
            // The custom-size checkbox is ticked only for a stored "1".
            cbbScreenSize.Checked = Gfunc.GetLocalSysParam("pos", "screen_size", "0", RetailGlobal.InitFile) == "1";
            return true;
        }

        private bool SetDoubleScreenSettings()
        {
            int i;
            Gfunc.SetLocalSysParam("pos", "screen_type", cbbScreenType.Text, RetailGlobal.InitFile);
            // A colour part outside 0 to 255 is saved as 255 and also shown as 255, so "300", "-1"
            // and "abc" all become 255.
            i = SIString.TryInt(txtBackRed.Text, 255);
            if (i < 0 || i > 255)
            {
                i = 255;
                txtBackRed.Text = i.ToString();
            }
            Gfunc.SetLocalSysParam("pos", "screen_back_red", i.ToString(), RetailGlobal.InitFile);
            i = SIString.TryInt(txtBackGreen.Text, 255);
            if (i < 0 || i > 255)
            {
                i = 255;
                txtBackGreen.Text = i.ToString();
            }
            Gfunc.SetLocalSysParam("pos", "screen_back_green", i.ToString(), RetailGlobal.InitFile);
            i = SIString.TryInt(txtBackBlue.Text, 255);
            if (i < 0 || i > 255)
            {
                i = 255;
                txtBackBlue.Text = i.ToString();
            }
            Gfunc.SetLocalSysParam("pos", "screen_back_blue", i.ToString(), RetailGlobal.InitFile);
            // Width and height get no range check; non-numeric text is saved as 1024 and 768.
            Gfunc.SetLocalSysParam("pos", "screen_size_width", SIString.TryInt(cbbScreenWidth.Text, 1024).ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "screen_size_height", SIString.TryInt(cbbScreenHeight.Text, 768).ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "screen_size", cbbScreenSize.Checked ? "1" : "0", RetailGlobal.InitFile);
            
            return true;
        }

        private void cbbScreenSize_CheckedChanged(object sender, EventArgs e)
        {
            // The width and height boxes can be edited only while custom size is ticked.
            cbbScreenHeight.Enabled = cbbScreenSize.Checked;
            cbbScreenWidth.Enabled = cbbScreenSize.Checked;
        }

        private void txtBackRed_TextChanged(object sender, EventArgs e)
        {
            // Only the red box's handler is shown; it repaints the whole preview from all three
            // boxes.
            GetColorFromSreen();
        }

        private void GetColorFromSreen()
        {
            // The same clamp as SetDoubleScreenSettings applies. If this method runs from a box's
            // TextChanged, writing 255 back raises the event once more, and that pass stops
            // because 255 is in range.
            int i = SIString.TryInt(txtBackRed.Text, 255);
            if (i < 0 || i > 255)
            {
                i = 255;
                txtBackRed.Text = i.ToString();
            }
            int j = SIString.TryInt(txtBackGreen.Text, 255);
            if (j < 0 || j > 255)
            {
                j = 255;
                txtBackGreen.Text = j.ToString();
            }
            int k = SIString.TryInt(txtBackBlue.Text, 255);
            if (k < 0 || k > 255)
            {
                k = 255;
                txtBackBlue.Text = k.ToString();
            }
            // For example, 255, 255 and 255 paint the panel white.
            plBackGroupColor.BackColor = Color.FromArgb(i, j, k);
        }

        #endregion

        #region 自定义快捷键

        /// <summary>
        /// 获取功能键
        /// </summary>
        private bool GetCustomKeySettings()
        {
            #region  获取快捷键
            lblTips.Text = "提示信息：按方向键选择功能！";

            // This first set of function keys is used only to label the buttons; _keyUsed is
            // replaced by the second call below.
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(false);

            // Each control of exactly btnDel's type that has a Tag is first reset to "未设置", so a
            // function without a key keeps that label.
            foreach (Control ctl in this.tpCustomKeys.Controls)
            {
                if (ctl.GetType() == btnDel.GetType() && ctl.Tag != null)
                {
                    ctl.Text = "未设置";
                }
            }
            // The map is keyed by key name; the button whose Tag matches the function's func_id,
            // ignoring case, shows that key in lower case.
            foreach (KeyValuePair<string, t_rm_function> td in _keyUsed)
            {
                foreach (Control ctl in this.tpCustomKeys.Controls)
                {
                    if (ctl.GetType() == btnDel.GetType() && ctl.Tag != null && SIString.TryStr(ctl.Tag).Trim().ToLower() == td.Value.func_id.ToLower())
                    {
                        ctl.Text = td.Key.ToLower();
                        break;
                    }
                }
            }
            // SetKeys and the item-key grid check clashes against this second set, so later edits
            // work on it.
            _keyUsed = RetailGlobal.Bll.GetFuncKeys(true);
            #endregion
            return true;
        }

        /// <summary>
        /// 保存功能键设置
        /// </summary>
        private bool SetCustomKeySettings()
        {
            // Nothing is written unless SetKeys changed a key since the last save.
            if (_keyNeedSavKey)
            {
                try
                {
                    RetailGlobal.Bll.SetFuncKey(_keyUsed);
                }
                catch (Exception ex)
                {
                    // On failure the flag stays set, so a later save tries again, and false tells
                    // the caller the save failed.
                    MessageBox.Show("没有正确保存功能键设置！\n" + ex.Message, RetailGlobal.AppTitle);
                    return false;
                }
                _keyNeedSavKey = false;
            }
            return true;
        }
        #endregion

        #region 获取计价秤设置

        /// <summary>
        /// 硬件设置--获取计价秤参数
        /// </summary>
        private bool GetPricingScaleSettings()
        {
            // Values come from the "PricingScale" section with blank defaults; any exception is
            // ignored, and the method always reports true.
            try
            {
                
                string s = "";
                s = Gfunc.GetLocalSysParam("PricingScale", "getweight", "0",RetailGlobal.InitFile);
                // Only a stored "1" ticks the checkbox.
                if (s == "1")
                {
                    chkPricingScale.Checked = true;
                }
                else
                {
                    chkPricingScale.Checked = false;
                }
                s = Gfunc.GetLocalSysParam("PricingScale", "com_machine", "",RetailGlobal.InitFile);
                // Stored text is assigned directly, so an empty value leaves a combo blank instead
                // of falling back to its first entry as GetCalculatePriceSettings does.
                combMachine.Text = s;

                s = Gfunc.GetLocalSysParam("PricingScale", "com_port", "",RetailGlobal.InitFile);
                combPort.Text = s;
               
                s = Gfunc.GetLocalSysParam("PricingScale", "com_databit", "",RetailGlobal.InitFile);
                combDatabit.Text = s;

                s = Gfunc.GetLocalSysParam("PricingScale", "comb_baudrate", "",RetailGlobal.InitFile);
                combBaudrate.Text = s;

                s = Gfunc.GetLocalSysParam("PricingScale", "comb_stopbit", "",RetailGlobal.InitFile);
                combStopbit.Text = s;

                s = Gfunc.GetLocalSysParam("PricingScale", "comb_check", "",RetailGlobal.InitFile);
                combCheck.Text = s;

                s = Gfunc.GetLocalSysParam("PricingScale", "comb_buf", "",RetailGlobal.InitFile);
                combBuf.Text = s;
            }
            catch (Exception)
            {

            }
            return true;
        }

        /// <summary>
        /// 保存计价秤硬件参数
        /// </summary>
        private bool SetPricingScaleSettings()
        {
            // btnWeightText_Click calls this before it reads the same keys back; errors are
            // ignored and true is always returned.
            try
            {
                
                Gfunc.SetLocalSysParam("PricingScale", "getweight", chkPricingScale.Checked ? "1" : "0",RetailGlobal.InitFile);
                
                Gfunc.SetLocalSysParam("PricingScale", "com_machine", combMachine.Text,RetailGlobal.InitFile);
               
                Gfunc.SetLocalSysParam("PricingScale", "com_port", combPort.Text,RetailGlobal.InitFile);
                
                Gfunc.SetLocalSysParam("PricingScale", "com_databit", combDatabit.Text,RetailGlobal.InitFile);

                Gfunc.SetLocalSysParam("PricingScale", "comb_baudrate", combBaudrate.Text,RetailGlobal.InitFile);

                Gfunc.SetLocalSysParam("PricingScale", "comb_stopbit", combStopbit.Text,RetailGlobal.InitFile);

                Gfunc.SetLocalSysParam("PricingScale", "comb_check", combCheck.Text,RetailGlobal.InitFile);

                Gfunc.SetLocalSysParam("PricingScale", "comb_buf", combBuf.Text,RetailGlobal.InitFile);

            }
            catch (Exception)
            {
            }
            return true;
        }
        #endregion

        #region 设置功能键

        /// <summary>
        /// 为功能按钮设置按键
        /// </summary>
        private void SetKeys(Button funcBtn, Keys key)
        {
            // Pressing a modifier, Esc or NumLock on its own leaves the assignment unchanged.
            if (key == Keys.Shift || key == Keys.ShiftKey || key == Keys.ControlKey || key == Keys.Control || key == Keys.Alt || key == Keys.Menu || key == Keys.Escape || key == Keys.NumLock)
            {
                return;
            }
            //数字键、方向键、小数点不能作为功能键
            if ((key >= Keys.NumPad0 && key <= Keys.NumPad9) || (key >= Keys.D0 && key <= Keys.D9))
            {
                return;
            }
            // Arrow keys are ignored because they move between the function buttons, as the tip
            // text tells the user; the decimal key is excluded as well.
            if (key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || key == Keys.Decimal)
            {
                return;
            }

            // When ParseKeyCode gives no name, Return becomes "ENTER" and any other key uses its
            // enum name, so Keys.F5 becomes "F5" and then "f5".
            string keyName = Gfunc.ParseKeyCode(false, key);
            if (keyName == "")
            {
                if (key == Keys.Return)
                {
                    keyName = "ENTER";
                }
                else
                {
                    keyName = key.ToString();
                }
            }
            // Key names are lower-cased so they match the map keys and the button texts set by
            // GetCustomKeySettings.
            keyName = keyName.ToLower();

            // A key held by a different function (func_id differs from this button's Tag) is
            // rejected and the owner is named; pressing the button's own key again goes on.
            if (_keyUsed.ContainsKey(keyName) && _keyUsed[keyName].func_id != funcBtn.Tag.ToString())
            {
                string tips = string.Format("提示信息：当前按键已经被“{0}”使用，请选择其它按键！", _keyUsed[keyName].func_name);
                lblTips.Text = tips;
                return;
            }

            if (keyName != "")
            {
                foreach (DataGridViewRow row in dGVplukeys.Rows)
                {
                    // A key already given to an item in the PLU grid, compared trimmed and
                    // case-insensitive, is also rejected, and the tip turns red.
                    if (SIString.TryStr(row.Cells["item_no"].Value).Trim() != string.Empty && SIString.TryStr(row.Cells["plu_key"].Value).Trim().ToLower() == keyName.Trim().ToLower())
                    {
                        lblTips.Text = string.Format("提示信息：当前按键“{0}”已经在商品自定义中被商品“{1}”使用，请选择其它按键！", keyName, SIString.TryStr(row.Cells["item_name"].Value).Trim());
                        lblTips.ForeColor = Color.Red;
                        return;
                    }
                }
            }

            // Only a button that shows an existing key can be re-keyed, because the lookup below
            // uses the button text as the map key and would find nothing for these labels.
            if (funcBtn.Text == "未设置")
            {
                return;
            }

            if (funcBtn.Text == "后台屏蔽")
            {
                lblTips.Text = "提示信息：后台[POS功能设置]应先定义该功能键或使该键可用！";
                return;
            }

            // The lookup and the Remove on the next line both use the lower-cased button text as
            // the key, so the old entry is removed before the new one is added.
            t_rm_function func = _keyUsed[funcBtn.Text.ToLower()];
            // The key is changed on the same function object that is re-added under the new name.
            // For example, a button showing "f5" pressed with F6 removes "f5", adds "f6" and shows
            // "f6".
            func.pos_key = keyName;
            _keyUsed.Remove(funcBtn.Text.ToLower());
            // The old key of this function has just been removed, so re-adding it does not clash.
            // The earlier ContainsKey check only rejects keys owned by a different function.
            _keyUsed.Add(keyName, func);
            funcBtn.Text = keyName.ToLower();
            funcBtn.Focus();
            lblTips.Text = "提示信息：按方向键选择功能！";
            // The change is kept in memory only until SetCustomKeySettings writes it.
            _keyNeedSavKey = true;
        }

        private void btnKeyPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // PreviewKeyDown is used so keys such as the arrows reach SetKeys; the sender must be
            // a Button, since it is cast without a check.
            SetKeys((Button)sender, e.KeyCode);
        }
        #endregion

        #region 获取商品自定义快捷键
        private bool GetPluKeysSettings()
        {
            t_sys_plukey plukey = null;
            Dictionary<string, t_sys_plukey> pluKeyList = RetailGlobal.Bll.GetPluKey();
            foreach (KeyValuePair<string, t_sys_plukey> plu in pluKeyList)
            {
                // Each stored key is copied into a new object, and these copies are what the grid
                // edits.
                plukey = new t_sys_plukey();
                plukey.item_no = plu.Value.item_no.ToString();
                plukey.item_name = plu.Value.item_name.ToString();
                plukey.plu_key = plu.Value.plu_key.ToString();
                plukey.memo = plu.Value.memo;
                _plukey.Add(plukey);
            }

            // The list is padded with blank rows up to 100, giving the grid that many editable
            // slots; a list that already has 100 or more is neither padded nor cut.
            if (_plukey.Count < 100)
            {
                for (int i = _plukey.Count; i < 100; i++)
                {
                    plukey = new t_sys_plukey();
                    plukey.item_no = string.Empty;
                    plukey.item_name = string.Empty;
                    plukey.plu_key = string.Empty;
                    plukey.memo = string.Empty;
                    _plukey.Add(plukey);
                }
            }

            // The grid binds to _plukey, and the columns are then ordered item number, name, key
            // and memo.
            this.dGVplukeys.DataSource = _plukey;
            dGVplukeys.Columns["item_no"].DisplayIndex = 0;
            dGVplukeys.Columns["item_name"].DisplayIndex = 1;
            dGVplukeys.Columns["plu_key"].DisplayIndex = 2;
            dGVplukeys.Columns["memo"].DisplayIndex = 3;
            return true;
        }

        /// <summary>
        /// 保存商品自定义键权限控制
        /// </summary>
        private bool SetPluKeysSettings()
        {
            List<t_sys_plukey> list = new List<t_sys_plukey>();
            t_sys_plukey pk = null;
            for (int i = 0; i < dGVplukeys.RowCount; i++)
            {
                // Rows whose first cell is null or empty are skipped, so the blank padding rows
                // are not saved.
                if (dGVplukeys.Rows[i].Cells[0].Value != null && dGVplukeys.Rows[i].Cells[0].Value.ToString() != string.Empty)
                {
                    pk = new t_sys_plukey();
                    pk.item_no = dGVplukeys.Rows[i].Cells["item_no"].Value.ToString();
                    pk.item_name = dGVplukeys.Rows[i].Cells["item_name"].Value.ToString();
                    pk.plu_key = dGVplukeys.Rows[i].Cells["plu_key"].Value.ToString();
                    if (dGVplukeys.Rows[i].Cells[3].Value == null)
                        pk.memo = string.Empty;
                    else
                        pk.memo = dGVplukeys.Rows[i].Cells["memo"].Value.ToString();
                    list.Add(pk);
                }
            }
            // Only the filled rows are passed on.
            RetailGlobal.Bll.SetPluKey(list);
            return true;
        }

        /// <summary>
        /// 对DataGridView加上行号
        /// </summary>
        private void dGVplukeys_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            using (SolidBrush b = new SolidBrush(dGVplukeys.RowHeadersDefaultCellStyle.ForeColor))
            {
                // The header shows RowIndex plus one, so row index 0 is drawn as "1", offset 20
                // and 5 pixels into the row.
                System.String str = e.RowIndex.ToString();
                int strtemp = 0;
                strtemp = Convert.ToInt32(str) + 1;
                System.String row = strtemp.ToString();
                e.Graphics.DrawString(row, e.InheritedRowStyle.Font, b, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 5);
            }
        }

        private void dGVplukeys_cellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is a header change and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == dGVplukeys.Columns["item_no"].Index)
            {
                // An emptied item cell ends the check; clearing a cell below raises this event
                // again and returns here.
                if (dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == string.Empty)
                {
                    return;
                }
                string itemnov = dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                //判断商品是否重复
                for (int i = 0; i < dGVplukeys.Rows.Count; i++)
                {
                    if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == string.Empty)
                    {
                        return;
                    }
                    // Another row with the same item number gets a localized message, and the new
                    // entry is cleared.
                    if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value.ToString() == itemnov && i != e.RowIndex)
                    {
                        MessageBox.Show(string.Format(Language.GetString("#0345"), itemnov), RetailGlobal.AppTitle);
                        dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }
                }
                //取商品信息
                t_rm_saleflow saleflow = null;
                // The item is looked up for this branch; an unknown item is cleared after a
                // message, and a known one fills in its name.
                saleflow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, itemnov, 0, RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
                if (saleflow == null)
                {
                    MessageBox.Show(string.Format(Language.GetString("#0196"), itemnov), RetailGlobal.AppTitle);
                    dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                    return;
                }
                else
                {
                    // Writing the name raises this event again for the name column, which neither
                    // branch handles.
                    dGVplukeys.Rows[e.RowIndex].Cells["item_name"].Value = saleflow.item_name;
                }
            }

            if (e.ColumnIndex == dGVplukeys.Columns["plu_key"].Index)
            {
                if (dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == string.Empty)
                {
                    return;
                }
                string pluKey = dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                //判断快捷键是否重复
                for (int i = 0; i < dGVplukeys.Rows.Count; i++)
                {
                    if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value == null || dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == string.Empty)
                    {
                        return;
                    }
                    // A key already used by another row is rejected and cleared, in the same way
                    // as a duplicate item number.
                    if (dGVplukeys.Rows[i].Cells[e.ColumnIndex].Value.ToString() == pluKey && i != e.RowIndex)
                    {
                        MessageBox.Show(string.Format(Language.GetString("#0346"), pluKey), RetailGlobal.AppTitle);
                        dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }
                }
                //快捷键不能包含数字
                foreach (char ch in pluKey)
                {
                    // Any numeric character anywhere in the key rejects it, so "f1" is refused.
                    if (Char.IsNumber(ch))
                    {
                        MessageBox.Show(string.Format(Language.GetString("#0347")), RetailGlobal.AppTitle);
                        dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value =string.Empty;
                        return;
                    }
                }

                // The key is checked against the function-key map from GetCustomKeySettings;
                // SetKeys runs the opposite check against this grid.
                if (_keyUsed.ContainsKey(pluKey))
                {
                    MessageBox.Show(string.Format("快捷键[{0}]已被自定义功能使用，请选择其他按键！", pluKey), RetailGlobal.AppTitle);
                    dGVplukeys.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                    return;
                }

            }
        }
        #endregion

        #region 权限控制
        private void tvMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Right on the custom-keys node moves focus to btnDel, the button where key
            // assignment starts.
            if (tvMain.SelectedNode.Name == "tvCustomKeys" && e.KeyCode == Keys.Right)
            {
                this.btnDel.Focus();
            }
        }
        #endregion

        /// <summary>
        /// Splits a "text/code" value into a text box and an alignment list: code "2" picks index
        /// 1, "3" picks index 2, anything else index 0.
        /// </summary>
        public void SetStringFormat(string strValue, TextBoxEx txtBox, ComboBox dlList)
        {
            // An empty value clears the box, and processing then goes on with an empty string.
            if (string.IsNullOrEmpty(strValue))
            {
                txtBox.Text = string.Empty;
            }
            strValue = SIString.TryStr(strValue).Trim();
            // A value without "/" is all text with the first alignment.
            int j = strValue.IndexOf("/");
            if (j < 0)
            {
                txtBox.Text = strValue;
                dlList.SelectedIndex = 0;
                return;
            }
            string s1 = strValue.Substring(0, j);
            // Only the single character after the first "/" is read, so "Total/2" gives text
            // "Total" and index 1.
            string s2 = strValue.Substring(j + 1, 1);
            txtBox.Text = s1;
            if (s2 == "2")
            {
                dlList.SelectedIndex = 1;
                return;
            }
            if (s2 == "3")
            {
                dlList.SelectedIndex = 2;
                return;
            }
            dlList.SelectedIndex = 0;
        }

        /// <summary>
        /// The reverse of SetStringFormat: "居中" gives code 2, "居右" gives 3 and anything else gives
        /// 1, so text "Total" with "居中" returns "Total/2".
        /// </summary>
        public string GetStringFormat(TextBoxEx txtBox, ComboBox dlList)
        {
            string strRet = string.Empty;

            if (dlList.Text.Trim() == "居中")
                strRet = "2";
            else if (dlList.Text.Trim() == "居右")
                strRet = "3";
            else
                strRet = "1";

            return txtBox.Text.Trim() + "/" + strRet; 
        }
    }
}
