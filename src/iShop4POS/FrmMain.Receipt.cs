/*
 * Builds receipt text as lists of PrintString rows and hands each list to PrintOut. PrintHeader
 * writes optional title lines, then the branch, store, staff, flow-number and time fields, then
 * the column captions. PrintSaleItem walks the sale rows, collects the lines that
 * PrintAtOnceSaleRow builds for each item, and sends them in one batch followed by a dashed rule.
 * Header and item rows are laid out from shared RetailGlobal settings, chiefly the paper width
 * PrtLen and the column widths ItemLen, PrcLen, QtyLen and CntLen, so captions and figures line
 * up. PrintHeaderDetail puts two header fields on one line when they fit. Widths are measured as
 * byte counts in the system default encoding, so a character that encodes to several bytes takes
 * several columns.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;

namespace iShop4POS
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class FrmMain : Form
    {
        #region ===== 收银交易 ===

        /// <summary>
        /// 打印销售单据头部
        /// </summary>
        public bool PrintHeader(List<MODEL.t_rm_saleflow> listSaleFlow, List<MODEL.t_rm_payflow> listPayFlow)
        {
            string strOperNo = string.Empty;
            string strOperName = string.Empty;

            string strSaleMan = string.Empty;
            string strSaleManName = string.Empty;

            string strFlowNo = string.Empty;
            string strBranchNo = string.Empty;
            string strBranchName = string.Empty;

            string strStoreNo = string.Empty;
            string strStoreName = string.Empty;
            DateTime dtOperDate;

            // The header reads the first pay-flow and sale-flow rows only when both lists are
            // non-null and non-empty. If either list is missing, every field falls back to the
            // current global state below, so a header can still be printed before any sale row
            // exists.
            bool bHaveData = true;
            if (listPayFlow == null)
                bHaveData = false;
            else if (listPayFlow.Count < 1)
                bHaveData = false;
            if (listSaleFlow == null)
                bHaveData = false;
            else if (listSaleFlow.Count < 1)
                bHaveData = false;

            if (bHaveData)
            {
                // Branch, sales person, cashier, time and flow number come from the first pay-flow
                // row, while the store comes from the first sale-flow row. No other row of either
                // list is read here.
                MODEL.t_rm_payflow posItem;
                posItem = listPayFlow[0];
                MODEL.t_rm_saleflow posDetail = listSaleFlow[0];//新增-2016-03-09
                // The pay-flow branch number is passed through SubChar with 4, whereas the store
                // number below is only trimmed. Both are then turned into names through the Bll
                // layer.
                strBranchNo = SIString.SubChar(posItem.branch_no, 4);
                strBranchName = RetailGlobal.Bll.GetBranchName(strBranchNo);
                //表头增加收货店营业员和收货店收银员,单据打印店号是收银员下单店号
                strStoreNo = SIString.TryStr(posDetail.branch_no).Trim();
                strStoreName = RetailGlobal.Bll.GetBranchName(strStoreNo);

                strSaleMan = SIString.TryStr(posItem.sale_man).Trim();
                strSaleManName = RetailGlobal.Bll.GetSalerName(strSaleMan);
                // When the sales-person code is exactly "9999", the looked-up name is replaced by
                // the code itself, so the receipt shows that code in the name position.
                if (strSaleMan == "9999")
                    strSaleManName = "9999";

                strOperNo = posItem.oper_id;
                strOperName = RetailGlobal.Bll.GetCashierName(strOperNo);

                dtOperDate = posItem.oper_date;
                strFlowNo = posItem.flow_no;
            }
            else
            {
                // The fallback values come from RetailGlobal, the flow number from Gfunc.GetFlowNo
                // and the time from the clock, so they describe the terminal's current session
                // rather than a saved sale.
                strBranchNo = RetailGlobal.BranchNo;

                strBranchName = RetailGlobal.Bll.GetBranchName(strBranchNo);
                //表头增加收货店营业员和收货店收银员,单据打印店号是收银员下单店号
                strStoreNo = RetailGlobal.StoreNo;
                strStoreName = RetailGlobal.Bll.GetBranchName(strStoreNo);

                strSaleMan = RetailGlobal.SaleMan;
                strSaleManName = RetailGlobal.Bll.GetSalerName(strSaleMan);
                if (strSaleMan == "9999")
                    strSaleManName = "9999";

                strOperNo = RetailGlobal.CashierNo;
                strOperName = RetailGlobal.Bll.GetCashierName(strOperNo);
                strFlowNo = Gfunc.GetFlowNo();
                dtOperDate = DateTime.Now;
            }

            // The list may be seeded with title lines from PrintTitle so that title and header go
            // out in one PrintOut call. It starts empty when the title is printed in advance in
            // print-at-once mode, or when _bIsPrintTitle is already set.
            List<PrintString> plistPrintString = null;
            if (RetailGlobal.IsAdvancePrintTitle && RetailGlobal.IsPrintAtOnce)
            {
                plistPrintString = new List<PrintString>();
            }
            else if (!_bIsPrintTitle)
            {                    
                plistPrintString = PrintTitle(false);//针对复合单据的progress问题，因为如果放在表体后打印，则会先于后台数据的返回执行，那么progress就不显示了
            }
            else
                plistPrintString = new List<PrintString>();

            // Each header line is assembled from optional parts switched by RetailGlobal flags. A
            // part left empty is dropped by PrintHeaderDetail, so turning off both the number and
            // the name of a field removes that field from the receipt.
            string strBranchNameRowStr = string.Empty;
            string strSaleManNameRowStr = string.Empty;
            string strSaleManNoRowStr = string.Empty;
            string strOperNameRowStr = string.Empty;
            string strSheetNoRowStr = string.Empty;
            string strTimeRowStr = string.Empty;
            if (RetailGlobal.PrintBranchNo || RetailGlobal.PrintBranchName)
            {
                strBranchNameRowStr += "分店:";
                if (RetailGlobal.PrintBranchNo)
                    strBranchNameRowStr += strBranchNo + " ";
                if (RetailGlobal.PrintBranchName)
                    strBranchNameRowStr += strBranchName;
            }
            // Despite its name, strSaleManNameRowStr carries the store field, which is paired with
            // the branch field on the first header line.
            if (RetailGlobal.PrintStoreNo || RetailGlobal.PrintStoreName)
            {
                strSaleManNameRowStr = "仓库:";
                if (RetailGlobal.PrintStoreNo)
                    strSaleManNameRowStr += strStoreNo + " ";
                if (RetailGlobal.PrintStoreName)
                    strSaleManNameRowStr += strStoreName + " ";
            }
            PrintHeaderDetail(plistPrintString, strBranchNameRowStr, strSaleManNameRowStr);

            if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
            {
                strSaleManNoRowStr = "营业员:";
                if (RetailGlobal.PrintSaleManNo)
                    strSaleManNoRowStr += strSaleMan + " ";
                if (RetailGlobal.PrintSaleManName)
                    strSaleManNoRowStr += strSaleManName;
            }
            if (RetailGlobal.PrintOperNo || RetailGlobal.PrintOperName)
            {
                strOperNameRowStr = "收银员:";
                if (RetailGlobal.PrintOperNo)
                    strOperNameRowStr += strOperNo + " ";
                if (RetailGlobal.PrintOperName)
                    strOperNameRowStr += strOperName;
            }

            PrintHeaderDetail(plistPrintString, strSaleManNoRowStr, strOperNameRowStr);

            // Sheet number and operation time share the third header line. With PrintTimeSecond
            // off, the seconds are dropped, giving 14:05 instead of 14:05:30.
            if (RetailGlobal.PrintSheetNo)
            {
                strSheetNoRowStr = "NO." + strFlowNo;
            }
            if (RetailGlobal.PrintTime)
            {
                if (RetailGlobal.PrintTimeSecond)
                    strTimeRowStr = dtOperDate.ToString("yyyy.MM.dd HH:mm:ss");
                else
                    strTimeRowStr = dtOperDate.ToString("yyyy.MM.dd HH:mm");
            }
            PrintHeaderDetail(plistPrintString, strSheetNoRowStr, strTimeRowStr);

            string strRowStr = string.Empty;
            // A dashed rule exactly PrtLen characters long separates the header fields from the
            // column captions.
            plistPrintString.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));
            // The caption of the first column depends on the PrtItemName mode and is read from the
            // language table by key. Modes 3, 4 and 6 share one caption, and any unlisted mode
            // uses the default one.
            switch (RetailGlobal.PrtItemName)
            {
                case "2":
                    strRowStr = Language.GetString("#0281");
                    break;

                case "3":
                case "4":
                case "6"://特殊处理
                    strRowStr = Language.GetString("#0282");
                    break;
                case "5":
                    strRowStr = Language.GetString("#0283");
                    break;

                default:
                    strRowStr = Language.GetString("#0284");
                    break;
            }
            // The first caption is padded to ItemLen so the following price, quantity and amount
            // captions start at the same offsets as the figures written by PrintAtOnceSaleRow.
            strRowStr = Gfunc.PrintStrAlign(strRowStr, RetailGlobal.ItemLen, TextAlign.Left);

            // When the four column widths together exceed the paper width, the first caption goes
            // on its own line and the other three start a new one, just as item rows wrap. For
            // example, PrtLen 32 with widths 14+8+6+8=36 gives two caption lines.
            if (RetailGlobal.PrtLen < RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen + RetailGlobal.ItemLen)
            {
                plistPrintString.Add(new PrintString(strRowStr));
                strRowStr = "";
            }

            // Captions follow the item-row order of price, quantity and amount, and each caption
            // is aligned the same way as its figures: right, centred, right.
            strRowStr += Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);
            strRowStr += Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Center);
            strRowStr += Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);

            plistPrintString.Add(new PrintString(strRowStr));

            // PrintOut receives any seeded title lines, up to three field lines, the rule and the
            // captions. The method returns true on every path.
            PrintOut(plistPrintString);
            return true;
        }

        /// <summary>
        /// 打印销售单据明细头部
        /// </summary>
        public bool PrintHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr)
        {
            // TryStr turns null into an empty string and both sides are trimmed, so a field whose
            // parts are all switched off counts as empty.
            leftStr = SIString.TryStr(leftStr).Trim();
            rightStr = SIString.TryStr(rightStr).Trim();
            // When both sides are present, they share one line only if their combined byte count
            // is strictly below PrtLen, with spaces pushing the right text to the margin. For
            // example, PrtLen 32 with 10 and 16 bytes gives 6 spaces. At or above the width, each
            // side gets its own line.
            if (leftStr != string.Empty && rightStr != string.Empty)
            {
                if (RetailGlobal.PrtLen > System.Text.Encoding.Default.GetByteCount(leftStr + rightStr))
                    listPrtStr.Add(new PrintString(leftStr + "".PadLeft(RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(leftStr + rightStr)) + rightStr));
                else
                {
                    listPrtStr.Add(new PrintString(leftStr));
                    listPrtStr.Add(new PrintString(rightStr));
                }
            }
            else if (leftStr != string.Empty)
            {
                // With one side empty, the other is printed alone and left-aligned. With both
                // empty, nothing is added.
                listPrtStr.Add(new PrintString(leftStr));
            }
            else if (rightStr != string.Empty)
            {
                listPrtStr.Add(new PrintString(rightStr));
            }
            return true;
        }

        /// <summary>
        /// 根据保存的主表单号,打印单据明细
        /// </summary>
        /// <param name="saleItem">销售记录项</param>
        /// <param name="strCounter">收银机号</param>
        /// <param name="strSaleMan">营业员号</param>
        /// <param name="isPrint">判断是否立刻打印标志 true:立刻打印 false:如果根据参数（复合单据），则暂存在参数中打印</param>
        /// <returns>如果根据参数（复合单据）打印返回行项目明细，否则返回空集合</returns>
        private List<PrintString> PrintAtOnceSaleRow(MODEL.t_rm_saleflow saleItem, string strCounter, string strSaleMan, bool isPrint)
        {
            string strRowStr = null;
            List<PrintString> plistPrintString = new List<PrintString>();

            // A sales-person line is considered only when printing is not done at once and
            // SaleManMore is set. It appears when this row's counter or sales person differs from
            // the values passed in and the number or name flag is on. PrintSaleItem passes the
            // previous row's values, so the first row is compared against empty strings.
            if (!RetailGlobal.IsPrintAtOnce && RetailGlobal.SaleManMore)
            {
                //营业员加打印参数
                if (strCounter != SIString.TryStr(saleItem.counter_no).Trim() || strSaleMan != SIString.TryStr(saleItem.sale_man).Trim())
                {
                    strCounter = SIString.TryStr(saleItem.counter_no).Trim();
                    strSaleMan = SIString.TryStr(saleItem.sale_man).Trim();
                    string strLeft = string.Empty;
                    string strRigh = string.Empty;
                    if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
                    {
                        strLeft = "营业员:";
                        if (RetailGlobal.PrintSaleManNo)
                            strLeft = strLeft + strSaleMan + " ";
                        if (RetailGlobal.PrintSaleManName)
                            strLeft += RetailGlobal.Bll.GetSalerName(strSaleMan);
                    }
                    if (strLeft != string.Empty && strRigh != string.Empty)
                    {
                        if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(strLeft + strRigh))
                            plistPrintString.Add(new PrintString(strLeft));
                        else
                        {
                            strRigh = strLeft + "".PadLeft(RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(strLeft + strRigh), ' ') + strRigh;
                            plistPrintString.Add(new PrintString(strRigh));
                        }
                    }
                    else if (strLeft != string.Empty)
                        plistPrintString.Add(new PrintString(strLeft));
                    else if (strRigh != string.Empty)
                        plistPrintString.Add(new PrintString(strRigh));
                }
            }
            string strQtyFormat, strPriceFormat, strPriceRowStr, strSourcePriceRowStr, strQtyRowStr, strCountRowStr, strItemRowStr, strItemNameRowStr, strGifItem;
            strGifItem = "[赠]";
            // The quantity is first formatted loosely and aligned. If that text ends in a decimal
            // point, a whole-number format is used. Otherwise QytDecDigts picks the pattern: 3
            // gives "##0.000", so 1.5 prints as 1.500, and values other than 0, 1, 3 and 4 fall
            // back to two decimals.
            strRowStr = Gfunc.PrintStrAlign(saleItem.sale_qnty.ToString("######.##"), RetailGlobal.QtyLen, TextAlign.Right);
            strQtyFormat = "######.##";
            if (strRowStr.Length > 0)
            {
                if (strRowStr.Substring(strRowStr.Length - 1) == ".")
                    strQtyFormat = "####0";
                else
                {
                    if (RetailGlobal.QytDecDigts == 0)
                        strQtyFormat = "###0.".PadRight(RetailGlobal.QytDecDigts, '#');
                    else if (RetailGlobal.QytDecDigts == 1)
                        strQtyFormat = "###0.0".PadRight(RetailGlobal.QytDecDigts, '#');
                    else if (RetailGlobal.QytDecDigts == 3)
                        strQtyFormat = "##0.000";
                    else if (RetailGlobal.QytDecDigts == 4)
                        strQtyFormat = "#0.0000";
                    else
                        strQtyFormat = "###0.00";
                }
            }
            strQtyRowStr = saleItem.sale_qnty.ToString(strQtyFormat);
            // Rows with sell_way 'B' always print a negative quantity whatever the stored sign, so
            // 2 and -2 both print as -2. The amount below gets the same treatment.
            if (saleItem.sell_way == 'B')
                strQtyRowStr = (-Math.Abs(saleItem.sale_qnty)).ToString(strQtyFormat);
            strQtyRowStr = Gfunc.PrintStrAlign(strQtyRowStr, RetailGlobal.QtyLen, TextAlign.Center);

            // Prices and amounts use two decimals with at least one integer digit, so 0.5 prints
            // as 0.50.
            strPriceFormat = "#######0.00";
            // When the sale price differs from the source price and PrtPromoteFlag is on, the
            // price gets a leading asterisk. The asterisk counts toward the PrcLen width.
            if (saleItem.sale_price != saleItem.source_price && RetailGlobal.PrtPromoteFlag)
            {
                strPriceRowStr = "*" + saleItem.sale_price.ToString(strPriceFormat).Trim();
                strPriceRowStr = Gfunc.PrintStrAlign(strPriceRowStr, RetailGlobal.PrcLen, TextAlign.Right);
            }
            else
                strPriceRowStr = Gfunc.PrintStrAlign(saleItem.sale_price.ToString(strPriceFormat), RetailGlobal.PrcLen, TextAlign.Right);

            // The source-price note starts with a language caption. With PrtRowDicount on, it also
            // shows the sale-to-source ratio as a whole percent; for example, a sale price of 8.5
            // and a source price of 10.00 give 85%.
            strSourcePriceRowStr = Language.GetString("#0288") + saleItem.source_price.ToString(strPriceFormat);
            if (RetailGlobal.PrtRowDicount && saleItem.sale_price != saleItem.source_price)
                strSourcePriceRowStr = strSourcePriceRowStr + " 折率:" + (saleItem.sale_price * 100 / saleItem.source_price).ToString("0") + "%";

            strCountRowStr = saleItem.sale_money.ToString(strPriceFormat);
            if (saleItem.sell_way == 'B')
                strCountRowStr = (-Math.Abs(saleItem.sale_money)).ToString(strPriceFormat);
            strCountRowStr = Gfunc.PrintStrAlign(strCountRowStr, RetailGlobal.CntLen, TextAlign.Right);

            // PrtItemNoZBM selects item_subno instead of item_no as the printed code, which is
            // then left-aligned to ItemLen.
            if (RetailGlobal.PrtItemNoZBM)
                strItemRowStr = saleItem.item_subno;
            else
                strItemRowStr = saleItem.item_no;
            strItemRowStr = Gfunc.PrintStrAlign(strItemRowStr, RetailGlobal.ItemLen, TextAlign.Left);

            // The name source also follows PrtItemName: modes 1 and 2 use item_subname and the
            // rest use item_name. Mode 5 appends the unit from Bll after a slash.
            if (RetailGlobal.PrtItemName == "1" || RetailGlobal.PrtItemName == "2")
                strItemNameRowStr = saleItem.item_subname;
            else
                strItemNameRowStr = saleItem.item_name;
            if (RetailGlobal.PrtItemName == "5")
            {
                strItemNameRowStr += "/" + RetailGlobal.Bll.GetItemUnit(saleItem.item_no);
            }
            strItemNameRowStr = Gfunc.PrintStrAlign(strItemNameRowStr, RetailGlobal.ItemLen, TextAlign.Left);

            // PrtItemName chooses the row layout. Mode 3 prints the item code with the figures,
            // modes 2, 4 and 5 print both code and name, and every other mode prints the name with
            // the figures.
            switch (RetailGlobal.PrtItemName)
            {
                case "3":
                    if (RetailGlobal.PrtGifItemFlag)
                    {
                        // In mode 3 with PrtGifItemFlag on, a zero-priced row has its code cut
                        // back by the byte length of the [赠] marker and the marker appended, so
                        // the column keeps its width.
                        if (saleItem.sale_price == 0)
                        {
                            strItemRowStr = SIString.SubChar(strItemRowStr, System.Text.Encoding.Default.GetByteCount(strItemRowStr) - System.Text.Encoding.Default.GetByteCount(strGifItem)) + strGifItem;
                        }
                        if (RetailGlobal.ItemLen < System.Text.Encoding.Default.GetByteCount(strRowStr))
                            strItemRowStr = Gfunc.PrintStrAlign(strItemRowStr, RetailGlobal.ItemLen, TextAlign.Left);
                    }
                    // If the four columns fit within PrtLen, they share one line. Otherwise price,
                    // quantity and amount come first and the code follows on its own line.
                    if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen)
                        strRowStr = strItemRowStr + strPriceRowStr + strQtyRowStr + strCountRowStr;
                    else
                    {
                        strRowStr = strPriceRowStr + strQtyRowStr + strCountRowStr;
                        plistPrintString.Add(new PrintString(strRowStr));
                        strRowStr = strItemRowStr;
                    }
                    plistPrintString.Add(new PrintString(strRowStr));

                    // The source-price note is right-aligned to end where the amount column
                    // starts. When the row wrapped, it spans only the price and quantity widths.
                    if (saleItem.sale_price != saleItem.source_price && RetailGlobal.PrtSource)
                    {
                        if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen)
                            strRowStr = Gfunc.PrintStrAlign(strSourcePriceRowStr, RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
                        else
                            strRowStr = Gfunc.PrintStrAlign(strSourcePriceRowStr, RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);

                        plistPrintString.Add(new PrintString(strRowStr));
                    }
                    break;

                case "2":
                case "4":
                case "5":
                    // With PrtCnLineFlag on, code and name are joined by a slash on their own
                    // line. That line is cut to PrtLen bytes and given the gift marker when the
                    // price is zero, and the figures follow on the next line.
                    if (RetailGlobal.PrtCnLineFlag)
                    {
                        strRowStr = strItemRowStr.Trim() + "/" + strItemNameRowStr.Trim();
                        strRowStr = Gfunc.PrintStrAlign(strRowStr, RetailGlobal.ItemLen, TextAlign.Left);
                        if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(strRowStr))
                            strRowStr = SIString.SubChar(strRowStr, RetailGlobal.PrtLen);
                        if (RetailGlobal.PrtGifItemFlag && saleItem.sale_price == 0)
                            strRowStr = SIString.ReplaceEndChar(strRowStr, strGifItem);
                        plistPrintString.Add(new PrintString(strRowStr));
                        if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                        {
                            // A source-price note no longer than ItemLen fills the item column in
                            // front of the figures. A longer one gets its own line, and the
                            // figures are then indented by ItemLen spaces.
                            if (strSourcePriceRowStr.Length <= RetailGlobal.ItemLen)
                            {
                                strRowStr = Gfunc.PrintStrAlign(strSourcePriceRowStr, RetailGlobal.ItemLen, TextAlign.Left);
                                strRowStr = strRowStr + strPriceRowStr + strQtyRowStr + strCountRowStr;
                            }
                            else
                            {
                                plistPrintString.Add(new PrintString(strSourcePriceRowStr));
                                strRowStr = "".PadLeft(RetailGlobal.ItemLen, ' ') + strPriceRowStr + strQtyRowStr + strCountRowStr;
                            }
                        }
                        else
                            strRowStr = "".PadLeft(RetailGlobal.ItemLen, ' ') + strPriceRowStr + strQtyRowStr + strCountRowStr;
                        plistPrintString.Add(new PrintString(strRowStr));
                    }
                    else
                    {
                        // With PrtCnLineFlag off, the code and figures are printed as in mode 3.
                        // The name then follows on a separate line, cut to PrtLen and marked as a
                        // gift when the price is zero.
                        if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen)
                            strRowStr = strItemRowStr + strPriceRowStr + strQtyRowStr + strCountRowStr;
                        else
                        {
                            strRowStr = strPriceRowStr + strQtyRowStr + strCountRowStr;
                            plistPrintString.Add(new PrintString(strRowStr));
                            strRowStr = strItemRowStr;
                        }
                        plistPrintString.Add(new PrintString(strRowStr));

                        if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(strItemNameRowStr))
                            strItemNameRowStr = SIString.SubChar(strItemNameRowStr, RetailGlobal.PrtLen);
                        if (RetailGlobal.PrtGifItemFlag && saleItem.sale_price == 0)
                            strItemNameRowStr = SIString.ReplaceEndChar(strItemNameRowStr, strGifItem);
                        // The source-price note shares the name line, separated by a space, while
                        // the two lengths plus one stay within PrtLen; otherwise it moves to its
                        // own line. The final SubChar keeps the resulting line within the paper
                        // width.
                        if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                        {
                            if (strItemNameRowStr.Length + strSourcePriceRowStr.Length + 1 > RetailGlobal.PrtLen)
                            {
                                plistPrintString.Add(new PrintString(strItemNameRowStr));
                                strRowStr = strSourcePriceRowStr;
                            }
                            else
                                strRowStr = strItemNameRowStr + " " + strSourcePriceRowStr;
                        }
                        else
                            strRowStr = strItemNameRowStr;
                        strRowStr = SIString.SubChar(strRowStr, RetailGlobal.PrtLen);
                        plistPrintString.Add(new PrintString(strRowStr));
                    }
                    break;

                default:
                    // In the default mode with PrtCnLineFlag on, the trimmed name is printed
                    // alone, cut to PrtLen, and is followed by the same figure line that modes 2,
                    // 4 and 5 build.
                    if (RetailGlobal.PrtCnLineFlag)
                    {
                        strRowStr = strItemNameRowStr.Trim();
                        if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(strRowStr))
                            strRowStr = SIString.SubChar(strRowStr, RetailGlobal.PrtLen);
                        if (RetailGlobal.PrtGifItemFlag && saleItem.sale_price == 0)
                            strRowStr = SIString.ReplaceEndChar(strRowStr, strGifItem);
                        plistPrintString.Add(new PrintString(strRowStr));
                        if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                        {
                            if (strSourcePriceRowStr.Length <= RetailGlobal.ItemLen)
                            {
                                strRowStr = Gfunc.PrintStrAlign(strSourcePriceRowStr, RetailGlobal.ItemLen, TextAlign.Left);
                                strRowStr = strRowStr + strPriceRowStr + strQtyRowStr + strCountRowStr;
                            }
                            else
                            {
                                plistPrintString.Add(new PrintString(strSourcePriceRowStr));
                                strRowStr = "".PadLeft(RetailGlobal.ItemLen, ' ') + strPriceRowStr + strQtyRowStr + strCountRowStr;
                            }
                        }
                        else
                            strRowStr = "".PadLeft(RetailGlobal.ItemLen, ' ') + strPriceRowStr + strQtyRowStr + strCountRowStr;
                        plistPrintString.Add(new PrintString(strRowStr));
                    }
                    else
                    {
                        // Here the name is first limited to ItemLen, so the gift marker replaces
                        // the end of the shortened name and the result still fits the item column.
                        strItemNameRowStr = SIString.SubChar(strItemNameRowStr, RetailGlobal.ItemLen);
                        if (RetailGlobal.PrtGifItemFlag && saleItem.sale_price == 0)
                        {
                            strItemNameRowStr = SIString.ReplaceEndChar(strItemNameRowStr, strGifItem);
                        }
                        //begin中商品列长度判断
                        if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
                        {
                            strItemNameRowStr = Gfunc.PrintStrAlign(strItemNameRowStr, RetailGlobal.ItemLen, TextAlign.Left);
                            strRowStr = strItemNameRowStr + strPriceRowStr + strQtyRowStr + strCountRowStr;
                        }
                        else
                        {
                            // On narrow paper the figures come first and the name follows alone,
                            // matching the two caption lines that PrintHeader writes for the same
                            // widths.
                            strRowStr = strPriceRowStr + strQtyRowStr + strCountRowStr;
                            plistPrintString.Add(new PrintString(strRowStr));
                            strRowStr = strItemNameRowStr;
                        }
                        plistPrintString.Add(new PrintString(strRowStr));
                        //end
                        if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                        {
                            //begin中原价长度判断,品名、数量、金额、原价那部分字符一行占不了，需要分开两行打印
                            if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
                            {
                                // The note is right-aligned across the item, quantity and price
                                // widths, so it ends just before the amount column. On narrow
                                // paper it spans only the quantity and price widths.
                                strRowStr = Gfunc.PrintStrAlign(strSourcePriceRowStr, RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen, TextAlign.Right);
                            }
                            else
                            {
                                strRowStr = Gfunc.PrintStrAlign(strSourcePriceRowStr, RetailGlobal.QtyLen + RetailGlobal.PrcLen, TextAlign.Right);
                            }
                            plistPrintString.Add(new PrintString(strRowStr));
                            //end
                        }
                    }
                    break;
            }
            // When IsPrintMemo is set, every row gets a memo line even if the memo is empty. A
            // null memo formats as an empty string after the label.
            if (RetailGlobal.IsPrintMemo)
            {
                strRowStr = string.Format("备注：{0}", saleItem.memo);
                // The memo line is passed its own width in bytes, so it is printed left-aligned
                // without cutting.
                plistPrintString.Add(new PrintString(strRowStr, System.Text.Encoding.Default.GetByteCount(strRowStr), TextAlign.Left));
            }
            // The built rows are returned in both cases. With isPrint true they are also printed
            // at once, so a caller that gathers rows for a later PrintOut passes false.
            if (isPrint)
                PrintOut(plistPrintString);
            return plistPrintString;
        }
        #endregion
        #region ===== 销售单据 ===

        /// <summary>
        /// 打印销售商品明细
        /// </summary>
        private bool PrintSaleItem(List<MODEL.t_rm_saleflow> listSaleFlow)
        {
            // An empty list prints nothing and returns false. The list itself is dereferenced, so
            // it must not be null.
            if (listSaleFlow.Count <= 0)
                return false;
            //打印商品行
            List<PrintString> plistPrintString = new List<PrintString>();
            string strCounter = "", strSaleMan = "";
            foreach (MODEL.t_rm_saleflow saleItem in listSaleFlow)
            {
                // Rows are requested with isPrint false and gathered, so all item lines reach the
                // printer in one PrintOut call together with the closing rule.
                List<PrintString> lp = PrintAtOnceSaleRow(saleItem, strCounter, strSaleMan, false);
                foreach (PrintString ps in lp)
                {
                    plistPrintString.Add(ps);
                }
                // The counter and sales person are carried to the next row, so the sales-person
                // line is printed again only when either of them changes.
                strCounter = SIString.TryStr(saleItem.counter_no).Trim();
                strSaleMan = SIString.TryStr(saleItem.sale_man).Trim();
            }

            //打印交易小计
            plistPrintString.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));

            // A language-table message is appended to the status label rather than replacing its
            // text.
            lbMessage.Text += Language.GetString("#0289");

            PrintOut(plistPrintString);
            return true;
        }
        #endregion
    }
}
