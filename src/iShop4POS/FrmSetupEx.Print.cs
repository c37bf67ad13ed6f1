/*
 * Loads and saves the point-of-sale print and security options shown on this setup form. Each
 * value is a string under the "pos" section of the local settings file named by
 * RetailGlobal.InitFile. Each Get method reads keys through Gfunc.GetLocalSysParam, passing a
 * per-key default, and pushes the values into checkboxes, text boxes, combo boxes and numeric
 * boxes. Its Set partner reads the same controls back and writes the same keys through
 * Gfunc.SetLocalSysParam, so a key renamed in one must be renamed in the other. Flags are stored
 * as "1" or "0", and a loaded flag counts as on only when it equals "1". SetPrintOtherSettings is
 * the one saver here that validates: it checks column widths against the paper width and returns
 * false before writing anything when input must be corrected.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SQLite;

using ICSharpCode.SharpZipLib.Zip;

namespace iShop4POS
{
    public partial class FrmSetupEx : FrmBase
    {
        #region 安全策略

        /// <summary>
        /// Writes the four logging switches as "1"/"0" and the rest and screen-save boxes as their
        /// decimal text. Nothing is validated and the method returns true in every case, so its
        /// result carries no success information for the caller.
        /// </summary>
        private bool SetSecuritySettings()
        {
            Gfunc.SetLocalSysParam("pos", "syslog", chkEnableLocalLog.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "billprintlog", chkEnableBillPrtLog.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "billflowlog", chkEnableBillFlowLog.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "posstartlog", chkEnablePOSStartLog.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "systemrest", nudSystemRest.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "screensave", nudScreenSaveTime.Value.ToString(), RetailGlobal.InitFile);
            return true;
        }

        #endregion

        #region 打印设置 - 小票标题 和 小票表头部分

        /// <summary>
        /// Loads the receipt header options. These are the header line count, the main title and
        /// its large-font flag, four extra title lines, and eleven show/hide field flags. Each flag
        /// is checked only when the stored text is exactly "1", so any other text, such as "true"
        /// or " 1", leaves it unchecked.
        /// </summary>
        private bool GetPrintHeaderSettings()
        {
            string strValue = Gfunc.GetLocalSysParam("pos", "headerline", "0", RetailGlobal.InitFile);
            // SIString.TryDec turns the stored line count into a decimal. That value must lie
            // within numHeaderline's Minimum..Maximum, or the NumericUpDown.Value setter throws
            // ArgumentOutOfRangeException.
            numHeaderline.Value = SIString.TryDec(strValue);
            txtTitle.Text = Gfunc.GetLocalSysParam("pos", "pos_prn_title", string.Empty, RetailGlobal.InitFile);
            // The empty default is not "1", so the large-font title starts unchecked when no value
            // is stored.
            cbxTitleBigFont.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_title_big", string.Empty, RetailGlobal.InitFile) == "1";
            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_title1", string.Empty, RetailGlobal.InitFile);
            // SetStringFormat receives the stored string together with the text box and alignment
            // combo that show it. SetPrintHeaderSettings rebuilds the string with GetStringFormat
            // from the same pair, so the two helpers must agree on its layout.
            SetStringFormat(strValue, txtMoreTitle1, cbbTitleAlign1);
            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_title2", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, txtMoreTitle2, cbbTitleAlign2);
            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_title3", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, txtMoreTitle3, cbbTitleAlign3);
            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_title4", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, txtMoreTitle4, cbbTitleAlign4);
            // The defaults differ per field. Branch name, store name, salesperson name, operator
            // number, bill number and time default to "1" and start checked. Branch number, store
            // number, salesperson number, operator name and seconds default to "0".
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_branchno", "0", RetailGlobal.InitFile) == "1")
            {
                chkPosBranchNo.Checked = true;
            }
            else
            {
                chkPosBranchNo.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_branchname", "1", RetailGlobal.InitFile) == "1")
            {
                chkPosBranchName.Checked = true;
            }
            else
            {
                chkPosBranchName.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_storeno", "0", RetailGlobal.InitFile) == "1")
            {
                chkPosStoreNo.Checked = true;
            }
            else
            {
                chkPosStoreNo.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_storename", "1", RetailGlobal.InitFile) == "1")
            {
                chkPosStoreName.Checked = true;
            }
            else
            {
                chkPosStoreName.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_salemanno", "0", RetailGlobal.InitFile) == "1")
            {
                chkPosSaleManNo.Checked = true;
            }
            else
            {
                chkPosSaleManNo.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_salemanname", "1", RetailGlobal.InitFile) == "1")
            {
                chkPosSaleManName.Checked = true;
            }
            else
            {
                chkPosSaleManName.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_operno", "1", RetailGlobal.InitFile) == "1")
            {
                chkPosOperNo.Checked = true;
            }
            else
            {
                chkPosOperNo.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_opername", "0", RetailGlobal.InitFile) == "1")
            {
                chkPosOperName.Checked = true;
            }
            else
            {
                chkPosOperName.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_sheetno", "1", RetailGlobal.InitFile) == "1")
            {
                chkPosSheetNo.Checked = true;
            }
            else
            {
                chkPosSheetNo.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_time", "1", RetailGlobal.InitFile) == "1")
            {
                chkPosTime.Checked = true;
            }
            else
            {
                chkPosTime.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "pos_prn_timesecond", "0", RetailGlobal.InitFile) == "1")
            {
                chkPosTimeSecond.Checked = true;
            }
            else
            {
                chkPosTimeSecond.Checked = false;
            }
            return true;
        }

        /// <summary>
        /// Writes back every key GetPrintHeaderSettings reads, in the same order. The main title is
        /// trimmed first, so spaces typed around it never reach the file, while the extra titles go
        /// through GetStringFormat untrimmed here.
        /// </summary>
        private bool SetPrintHeaderSettings()
        {
            // The decimal text written here is what SIString.TryDec parses on the next load.
            Gfunc.SetLocalSysParam("pos", "headerline", numHeaderline.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title", txtTitle.Text.Trim(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title_big", cbxTitleBigFont.Checked ? "1" : "0", RetailGlobal.InitFile);
            // GetStringFormat builds each stored title string from a text box and its alignment
            // combo, the inverse of the SetStringFormat calls in the loader.
            Gfunc.SetLocalSysParam("pos", "pos_prn_title1", GetStringFormat(txtMoreTitle1, cbbTitleAlign1), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title2", GetStringFormat(txtMoreTitle2, cbbTitleAlign2), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title3", GetStringFormat(txtMoreTitle3, cbbTitleAlign3), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_title4", GetStringFormat(txtMoreTitle4, cbbTitleAlign4), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_branchno", chkPosBranchNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_branchname", chkPosBranchName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_storeno", chkPosStoreNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_storename", chkPosStoreName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_salemanno", chkPosSaleManNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_salemanname", chkPosSaleManName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_operno", chkPosOperNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_opername", chkPosOperName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_sheetno", chkPosSheetNo.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_time", chkPosTime.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_timesecond", chkPosTimeSecond.Checked ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }

        #endregion

        #region 打印设置 - 小票打印明细 和 打印 分栏标题

        /// <summary>
        /// Loads how each receipt item line is labelled and which extra detail lines appear.
        /// pos_prn_itemname picks one of four radio buttons. Any value other than "2", "3" or "4",
        /// including the default "1", selects rbSubName.
        /// </summary>
        private bool GetPrintDetailSettings()
        {
            string strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_itemname", "1", RetailGlobal.InitFile);        //2 打印副编码；3 打印编码；4 打印全编码
            if (strValue == "2")
            {
                rbSubNO.Checked = true;
            }
            else if (strValue == "3")
            {
                rbNo.Checked = true;
            }
            else if (strValue == "4")
            {
                rbFullNo.Checked = true;
            }
            else
            {
                // Trace: a stored "7" selects rbSubName here, and SetPrintDetailSettings then
                // saves it as "1", so an unknown mode becomes the name mode on the next save.
                rbSubName.Checked = true;
            }
            cbPrtCnLine.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_cnline", "0", RetailGlobal.InitFile) == "1";
            cbGifItem.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_gifeflag", "0", RetailGlobal.InitFile) == "1";
            cbItemNo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_zbm", "0", RetailGlobal.InitFile) == "1";

            // Only the source flag defaults to "1". The other six detail flags start unchecked
            // when their key yields its default "0".
            chkPrtSource.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_source", "1", RetailGlobal.InitFile) == "1";
            ckhPrtRowDicount.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_discount", "0", RetailGlobal.InitFile) == "1";
            chkIsPromotionFlag.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_promotionflag", "0", RetailGlobal.InitFile) == "1";
            ckhPrtMemo.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_memo", "0", RetailGlobal.InitFile) == "1";

            return true;
        }

        /// <summary>
        /// Inverse of GetPrintDetailSettings. The radio buttons are tested in the order rbSubNO,
        /// rbNo, rbFullNo, so if several were checked the first one wins. When none of the three is
        /// checked the value is "1", the code the loader maps to rbSubName.
        /// </summary>
        private bool SetPrintDetailSettings()
        {
            string strValue;
            if (rbSubNO.Checked)
                strValue = "2";
            else if (rbNo.Checked)
                strValue = "3";
            else if (rbFullNo.Checked)
                strValue = "4";
            else
                strValue = "1";
            Gfunc.SetLocalSysParam("pos", "pos_prn_itemname", strValue, RetailGlobal.InitFile);     //1 打印名称；2 打印副编码；3 打印编码

            // Each checkbox is written under exactly the key the loader reads, for example
            // pos_prn_gifeflag and pos_prn_zbm. A spelling change on only one side makes the
            // option reset to its default on reload.
            Gfunc.SetLocalSysParam("pos", "pos_prn_cnline", cbPrtCnLine.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_gifeflag", cbGifItem.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_zbm", cbItemNo.Checked ? "1" : "0", RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "pos_prn_source", chkPrtSource.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_discount", ckhPrtRowDicount.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_promotionflag", chkIsPromotionFlag.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_memo", ckhPrtMemo.Checked ? "1" : "0", RetailGlobal.InitFile);

            return true;
        }

        #endregion

        #region 打印设置 - 小票打印表尾（合计） 和 打印（付款找零）

        /// <summary>
        /// Loads six footer lines through SetStringFormat, the total, discount, payment and change
        /// flags, the trailing blank-line count and the pos_prn_siss flag. The total amount,
        /// discount amount and pos_prn_siss flags default to "1"; the other flags default to "0".
        /// </summary>
        private bool GetPrintFooterSettings()
        {
            string strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer1", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, txtMoreFoot1, cbbFootAlign1);
            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer2", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, txtMoreFoot2, cbbFootAlign2);
            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer3", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, txtMoreFoot3, cbbFootAlign3);
            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer4", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, txtMoreFoot4, cbbFootAlign4);
            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer5", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, txtMoreFoot5, cbbFootAlign5);
            strValue = Gfunc.GetLocalSysParam("pos", "pos_prn_footer6", string.Empty, RetailGlobal.InitFile);
            SetStringFormat(strValue, txtMoreFoot6, cbbFootAlign6);
            chkPrtNoSpec.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_sum_source", "0", RetailGlobal.InitFile) == "1";
            chkPrtAllAmt.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_sum_amt", "1", RetailGlobal.InitFile) == "1";
            chkPosPrtChange.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_change", "0", RetailGlobal.InitFile) == "1";
            chkIsPrtDis.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_dis_amt", "1", RetailGlobal.InitFile) == "1";
            chkPosPrintChg.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_chg", "0", RetailGlobal.InitFile) == "1";
            cbbPayOtherZh.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_other_zl", "0", RetailGlobal.InitFile) == "1";

            strValue = Gfunc.GetLocalSysParam("pos", "emptyline", "6", RetailGlobal.InitFile);
            // Convert.ToDecimal throws FormatException on non-numeric text, and the result must
            // also fit numEmptyline's range. GetPosPrinterSettings loads the same key into the
            // same control with the same default "6", so whichever of the two runs later sets the
            // value.
            numEmptyline.Value = Convert.ToDecimal(strValue);
            cbbPrtEVMETOR.Checked = Gfunc.GetLocalSysParam("pos", "pos_prn_siss", "1", RetailGlobal.InitFile) == "1";
            return true;
        }

        /// <summary>
        /// Writes every key GetPrintFooterSettings reads, including the blank-line count that
        /// GetPosPrinterSettings also reads back.
        /// </summary>
        private bool SetPrintFooterSettings()
        {
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer1", GetStringFormat(txtMoreFoot1, cbbFootAlign1), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer2", GetStringFormat(txtMoreFoot2, cbbFootAlign2), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer3", GetStringFormat(txtMoreFoot3, cbbFootAlign3), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer4", GetStringFormat(txtMoreFoot4, cbbFootAlign4), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer5", GetStringFormat(txtMoreFoot5, cbbFootAlign5), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_footer6", GetStringFormat(txtMoreFoot6, cbbFootAlign6), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_sum_source", chkPrtNoSpec.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_sum_amt", chkPrtAllAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_change", chkPosPrtChange.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_dis_amt", chkIsPrtDis.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_chg", chkPosPrintChg.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_other_zl", cbbPayOtherZh.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "emptyline", numEmptyline.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_siss", cbbPrtEVMETOR.Checked ? "1" : "0", RetailGlobal.InitFile);
            return true;
        }

        #endregion
        #region 小票打印部分

        /// <summary>
        /// Loads the receipt layout: paper width, seven column widths, which columns print, print
        /// timing, copy count and the qty decimal setting. Widths are copied into the text boxes
        /// unchecked, and SetPrintOtherSettings validates them on save.
        /// </summary>
        private bool GetPrintOtherSettings()
        {
            string strValue;
            // The default is the 40-character preset label, but SetPrintOtherSettings stores a
            // bare number such as "40". After a save the combo therefore shows "40", which the
            // saver accepts through its numeric branch. The width is set before the column fields
            // so that the stored column widths loaded next replace any preset values, should
            // assigning this text select a preset and raise combPrtWidth_SelectedIndexChanged.
            strValue = Gfunc.GetLocalSysParam("pos", "xp_prt_len", "40个字符(大于70mm)", RetailGlobal.InitFile);
            combPrtWidth.Text = strValue;
            // The default columns 18+6+8+8 and 10+20+10 both total 40, matching the default paper
            // width, so untouched defaults pass both sum checks in SetPrintOtherSettings.
            strValue = Gfunc.GetLocalSysParam("pos", "xp_item_len", "18", RetailGlobal.InitFile);
            emItemName.Text = strValue;
            strValue = Gfunc.GetLocalSysParam("pos", "xp_qty_len", "6", RetailGlobal.InitFile);
            emItemNum.Text = strValue;
            strValue = Gfunc.GetLocalSysParam("pos", "xp_prc_len", "8", RetailGlobal.InitFile);
            emItemPrice.Text = strValue;
            strValue = Gfunc.GetLocalSysParam("pos", "xp_cnt_len", "8", RetailGlobal.InitFile);
            emItemAmt.Text = strValue;
            strValue = Gfunc.GetLocalSysParam("pos", "xp_info_len", "10", RetailGlobal.InitFile);
            emPayTips.Text = strValue;
            strValue = Gfunc.GetLocalSysParam("pos", "xp_payway_len", "20", RetailGlobal.InitFile);
            emPayName.Text = strValue;
            strValue = Gfunc.GetLocalSysParam("pos", "xp_pay_len", "10", RetailGlobal.InitFile);
            emPayAmt.Text = strValue;
            // Item name and payment tips are always printed: their boxes are forced on here
            // instead of being read, and the saver writes their print keys as a fixed "1".
            cbItemName.Checked = true;
            cbPayTips.Checked = true;
            cbItemNum.Checked = (Gfunc.GetLocalSysParam("pos", "xp_qty_print", "1", RetailGlobal.InitFile) == "1");
            cbItemPrice.Checked = (Gfunc.GetLocalSysParam("pos", "xp_prc_print", "1", RetailGlobal.InitFile) == "1");
            cbItemAmt.Checked = (Gfunc.GetLocalSysParam("pos", "xp_cnt_print", "1", RetailGlobal.InitFile) == "1");
            cbPayName.Checked = (Gfunc.GetLocalSysParam("pos", "xp_payway_print", "1", RetailGlobal.InitFile) == "1");
            cbPayAmt.Checked = (Gfunc.GetLocalSysParam("pos", "xp_pay_print", "1", RetailGlobal.InitFile) == "1");
            // The CheckedChanged handlers below react to these two boxes and keep exactly one of
            // them checked. Stored values where both or neither are "1" therefore do not stay as
            // loaded once those handlers run.
            chkIsPrintAtOnce.Checked = (Gfunc.GetLocalSysParam("pos", "pos_prn_atonce", "0", RetailGlobal.InitFile) == "1");
            chkIsPrtHangBill.Checked = (Gfunc.GetLocalSysParam("pos", "pos_prn_gd", "1", RetailGlobal.InitFile) == "1");
            chkIsPrtAfterPay.Checked = (Gfunc.GetLocalSysParam("pos", "pos_prn_after_pay", "1", RetailGlobal.InitFile) == "1");
            // The stored copy count is passed to SIString.TryInt as an object, with 1 as the
            // second argument. The result must lie within nudBillPrtNum's range, or the Value
            // setter throws.
            nudBillPrtNum.Value = SIString.TryInt((object)Gfunc.GetLocalSysParam("pos", "pos_prn_num", "1", RetailGlobal.InitFile), 1);
            numDropDown.Value = SIString.TryInt((object)Gfunc.GetLocalSysParam("pos", "print_qty_dec_digit", "2", RetailGlobal.InitFile), 1);
            return true;
        }

        /// <summary>
        /// Validates and saves the receipt layout in a fixed order. First it resolves the paper
        /// width, then parses the seven column widths in screen order and stops at the first bad
        /// one. Next it asks about mismatched sums, and only then writes all keys. Every false
        /// return happens before the first write, so a rejected save leaves the settings file
        /// unchanged.
        /// </summary>
        private bool SetPrintOtherSettings()
        {
            // orgi is reused as the parse target for every field. int.TryParse sets it to 0 on
            // failure, which lets the orgi == 0 tests below reject non-numeric text as well as an
            // explicit zero.
            int orgi = 0;
            int prtWidth = 0;
            int itemName = 0;
            int itemNum = 0;
            int itemPrice = 0;
            int itemAmt = 0;
            int payTips = 0;
            int payName = 0;
            int payAmt = 0;
            string strValue = combPrtWidth.Text.Trim();
            // Preset labels map straight to 40 or 32 characters, and any other text must be a
            // whole number. For example, "48" gives 48, "0" is refused with focus moved back to
            // the combo, and "48mm" is refused by the non-numeric branch.
            switch (strValue)
            {
                case "40个字符(大于70mm)":
                    prtWidth = 40;
                    break;
                case "32个字符(58mm)":
                    prtWidth = 32;
                    break;
                default:
                    if (int.TryParse(strValue, out orgi))
                    {
                        if (orgi == 0)
                        {
                            MessageBox.Show("小票打印纸行长必须大于零个字符,请重新录入！");
                            combPrtWidth.Focus();
                            return false;
                        }
                        prtWidth = orgi;
                    }
                    else
                    {
                        MessageBox.Show("小票打印纸行长必须世数字,请重新录入！");
                        return false;
                    }
                    break;
            }
            strValue = emItemName.Text.Trim();
            int.TryParse(strValue, out orgi);
            // Empty, zero and non-numeric entries all end up here. For "abc", TryParse fails, orgi
            // becomes 0, and the message appears with focus on the offending field. The six checks
            // below follow the same pattern.
            if (strValue.Equals("") || orgi == 0)
            {
                MessageBox.Show("品名/编码的打印长度必须大于零,请重新录入！");
                emItemName.Focus();
                return false;
            }
            itemName = orgi;
            strValue = emItemNum.Text.Trim();
            int.TryParse(strValue, out orgi);
            if (strValue.Equals("") || orgi == 0)
            {
                MessageBox.Show("商品数量的打印长度必须大于零,请重新录入！");
                emItemNum.Focus();
                return false;
            }
            itemNum = orgi;
            strValue = emItemPrice.Text.Trim();
            int.TryParse(strValue, out orgi);
            if (strValue.Equals("") || orgi == 0)
            {
                MessageBox.Show("商品价格的打印长度必须大于零,请重新录入！");
                emItemPrice.Focus();
                return false;
            }
            itemPrice = orgi;
            strValue = emItemAmt.Text.Trim();
            int.TryParse(strValue, out orgi);
            if (strValue.Equals("") || orgi == 0)
            {
                MessageBox.Show("商品小计的打印长度必须大于零,请重新录入！");
                emItemAmt.Focus();
                return false;
            }
            itemAmt = orgi;
            strValue = emPayTips.Text.Trim();
            int.TryParse(strValue, out orgi);
            if (strValue.Equals("") || orgi == 0)
            {
                MessageBox.Show("提示（付款找零）的打印长度必须大于零,请重新录入！");
                emPayTips.Focus();
                return false;
            }
            payTips = orgi;
            strValue = emPayName.Text.Trim();
            int.TryParse(strValue, out orgi);
            if (strValue.Equals("") || orgi == 0)
            {
                MessageBox.Show("付款、找零名称的打印长度必须大于零,请重新录入！");
                emPayName.Focus();
                return false;
            }
            payName = orgi;
            strValue = emPayAmt.Text.Trim();
            int.TryParse(strValue, out orgi);
            if (strValue.Equals("") || orgi == 0)
            {
                MessageBox.Show("付款、找零金额的打印长度必须大于零,请重新录入！");
                emPayAmt.Focus();
                return false;
            }
            payAmt = orgi;
            // The sum counts all four sale columns whether or not their print boxes are checked.
            // For example, with a 40 width and an item name width of 20, 20+6+8+8 = 42, so the
            // user is asked whether to save anyway. The default button is No, and answering No
            // returns false without writing.
            if (itemName + itemNum + itemAmt + itemPrice != prtWidth)
            {
                DialogResult result = MessageBox.Show("销售部分四项打印项目的长度之和不等于打印纸行长,按照当前设置保存吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == System.Windows.Forms.DialogResult.No)
                {
                    return false;
                }
            }
            // The three payment columns are checked separately against the same width. Answering
            // Yes to either prompt accepts that mismatch and lets saving continue.
            if (payTips + payName + payAmt != prtWidth)
            {
                DialogResult result = MessageBox.Show("付款部分三项打印项目的长度之和不等于打印纸行长,按照当前设置保存吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == System.Windows.Forms.DialogResult.No)
                {
                    return false;
                }
            }
            // Writes begin only after every check above has passed. The width is saved as a plain
            // number, which GetPrintOtherSettings puts back into the combo's text.
            Gfunc.SetLocalSysParam("pos", "xp_prt_len", prtWidth.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_item_len", itemName.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_qty_len", itemNum.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_prc_len", itemPrice.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_cnt_len", itemAmt.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_info_len", payTips.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_payway_len", payName.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_pay_len", payAmt.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_item_print", "1", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_info_print", "1", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_qty_print", cbItemNum.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_prc_print", cbItemPrice.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_cnt_print", cbItemAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_payway_print", cbPayName.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "xp_pay_print", cbPayAmt.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_atonce", chkIsPrintAtOnce.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_gd", chkIsPrtHangBill.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_prn_after_pay", chkIsPrtAfterPay.Checked ? "1" : "0", RetailGlobal.InitFile);
            // Both numeric boxes are saved as decimal text, which the loader parses back through
            // SIString.TryInt.
            Gfunc.SetLocalSysParam("pos", "pos_prn_num", nudBillPrtNum.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_qty_dec_digit", numDropDown.Value.ToString(), RetailGlobal.InitFile);
            return true;
        }

        /// <summary>
        /// Refills all seven column widths when a preset is chosen, using values whose sale and
        /// payment rows each total the paper width (14+6+6+6 and 8+16+8 = 32 for the narrow
        /// preset). Any other text leaves the fields untouched, so a custom width needs its columns
        /// edited by hand.
        /// </summary>
        private void combPrtWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strValue = combPrtWidth.Text.Trim();
            // These labels must match, character for character, the ones in SetPrintOtherSettings
            // and the loader's default, or a preset falls through to the numeric parsing there.
            switch (strValue)
            {
                case "40个字符(大于70mm)":
                    {
                        emItemName.Text = "18";
                        emItemNum.Text = "6";
                        emItemPrice.Text = "8";
                        emItemAmt.Text = "8";
                        emPayTips.Text = "10";
                        emPayName.Text = "20";
                        emPayAmt.Text = "10";
                        break;
                    }
                case "32个字符(58mm)":
                    {
                        emItemName.Text = "14";
                        emItemNum.Text = "6";
                        emItemPrice.Text = "6";
                        emItemAmt.Text = "6";
                        emPayTips.Text = "8";
                        emPayName.Text = "16";
                        emPayAmt.Text = "8";
                        break;
                    }

            }
        }

        /// <summary>
        /// Works with chkIsPrtAfterPay_CheckedChanged to keep exactly one of the two timing boxes
        /// checked. Trace: checking this box while after-pay is on unchecks after-pay, which raises
        /// the partner handler; that handler finds one box on and does nothing. Unchecking this box
        /// while after-pay is off re-checks after-pay, so the user cannot clear both.
        /// </summary>
        private void chkIsPrintAtOnce_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsPrtAfterPay.Checked && chkIsPrintAtOnce.Checked)
            {
                chkIsPrtAfterPay.Checked = false;
            }
            if (!chkIsPrtAfterPay.Checked && !chkIsPrintAtOnce.Checked)
            {
                chkIsPrtAfterPay.Checked = true;
            }
        }

        /// <summary>
        /// Mirror of the handler above with the roles swapped. The pair cannot loop, because each
        /// change leaves exactly one box on, and that state satisfies neither condition in either
        /// handler.
        /// </summary>
        private void chkIsPrtAfterPay_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsPrtAfterPay.Checked && chkIsPrintAtOnce.Checked)
            {
                chkIsPrintAtOnce.Checked = false;
            }
            if (!chkIsPrtAfterPay.Checked && !chkIsPrintAtOnce.Checked)
            {
                chkIsPrintAtOnce.Checked = true;
            }
        }

        #endregion
        #region 小票打印机/客显部分

        /// <summary>
        /// Fills the printer and display lists, then restores the saved receipt printer, port,
        /// Windows printer options, cash drawer and customer display choices. A saved value is
        /// applied only if it matches an existing list item exactly. Otherwise the printer name and
        /// port fall back to the first item, and the other combos keep their current selection.
        /// </summary>
        private bool GetPosPrinterSettings()
        {
            combWinPriner.Items.Clear();
            // PrinterSettings.InstalledPrinters enumerates the printer names Windows reports. The
            // list is cleared first so that reloading does not add them twice.
            foreach (string s in PrinterSettings.InstalledPrinters)
            {
                combWinPriner.Items.Add(s);
            }

            // SelectedIndex = 0 requires GetListPrinter and GetListDisplay to have left at least
            // one item in each list; on an empty list the assignment throws
            // ArgumentOutOfRangeException.
            GetListPrinter();
            combPrintName.SelectedIndex = 0;
            GetListDisplay();
            combDisplayer.SelectedIndex = 0;

            {
                string strValue = string.Empty;
                strValue = Gfunc.GetLocalSysParam("pos", "PrinterName", "NONE", RetailGlobal.InitFile);
                if(combPrintName.Items.Contains(strValue))
                {
                    combPrintName.Text = strValue;
                }
                else
                {
                    combPrintName.SelectedIndex = 0;
                }

                strValue = Gfunc.GetLocalSysParam("pos", "PrinterPort", "NONE", RetailGlobal.InitFile);
                if (combPrintPort.Items.Contains(strValue))
                {
                    combPrintPort.Text = strValue;
                }
                else
                {
                    // combPrintPort is not filled in this method, so it must already hold items
                    // for index 0 to be valid.
                    combPrintPort.SelectedIndex = 0;
                }

                strValue = Gfunc.GetLocalSysParam("pos", "emptyline", "6", RetailGlobal.InitFile);
                numEmptyline.Value = Convert.ToDecimal(strValue);
                chkWinPrinerCashBox.Checked = Gfunc.GetLocalSysParam("pos", "win_print_cashbox", "0", RetailGlobal.InitFile) == "1";

                // Enabled follows the flag as loaded, while the font size and Windows printer
                // values below are still loaded into the controls even when they are disabled.
                chkWinPriner.Checked = Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile) == "1";
                if (chkWinPriner.Checked)
                {
                    numFontSize.Enabled = true;
                    combWinPriner.Enabled = true;
                    chkWinPrinerCashBox.Enabled = true;
                }
                else
                {
                    numFontSize.Enabled = false;
                    combWinPriner.Enabled = false;
                    chkWinPrinerCashBox.Enabled = false;
                }
                strValue = Gfunc.GetLocalSysParam("pos", "print_fontsize", "10", RetailGlobal.InitFile);
                // The font size goes through Convert.ToDecimal and must fit numFontSize's range,
                // like the blank-line count above.
                numFontSize.Value = Convert.ToDecimal(strValue);

                strValue = Gfunc.GetLocalSysParam("pos", "win_printer", "", RetailGlobal.InitFile);
                // With the empty default nothing matches, so combWinPriner keeps whatever text it
                // already had.
                if (combWinPriner.Items.Contains(strValue))
                {
                    combWinPriner.Text = strValue;
                }

                strValue = Gfunc.GetLocalSysParam("pos", "drawer", "NONE", RetailGlobal.InitFile);
                if (combDrawerPort.Items.Contains(strValue))
                {
                    combDrawerPort.Text = strValue;
                }
                strValue = Gfunc.GetLocalSysParam("pos", "drawer_ord", "", RetailGlobal.InitFile);
                txtDrawerCommand.Text = strValue;
                // An empty saved drawer command is replaced by calling btnDefautCMD_Click directly
                // with a null sender and null event args, so that handler must not use either
                // argument.
                if (txtDrawerCommand.Text == string.Empty)
                {
                    btnDefautCMD_Click(null, null);
                }
                strValue = Gfunc.GetLocalSysParam("pos", "custdisp_port", "NONE", RetailGlobal.InitFile);
                // Like the drawer port, the customer display port and model keep their current
                // selection when the stored value, including the "NONE" default, is not one of the
                // list items.
                if (combCustPort.Items.Contains(strValue))
                {
                    combCustPort.Text = strValue;
                }
                strValue = Gfunc.GetLocalSysParam("pos", "custdisp_name", "NONE", RetailGlobal.InitFile);
                if (combDisplayer.Items.Contains(strValue))
                {
                    combDisplayer.Text = strValue;
                }
                return true;
            }
        }

        #endregion
    }
}
