/*
 * Formats the payment, member and footer parts of a receipt and routes them to the POS printer,
 * and attaches or detaches a member card on the current sale. PrintPayInfo and PrintFooter collect
 * lines as PrintString items and pass them to PrintOut, which logs them when enabled and then
 * either queues them in the shared _listWinPrtStr buffer for a Windows printer or sends each one
 * straight to PosPrinter. Here that buffer is sent and cleared only in PrintFooter, so the pay
 * section must be produced before the footer. VipLogin checks till and card state, stores the
 * member in _vipInfo and _vipSaleState, and reprices the sale through ResetSaleDataByVip and
 * SetTotalAmt.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using iShop4POS.Commen;
using iShop4POS.MODEL;

#endregion

namespace iShop4POS
{
    public partial class FrmMain
    {
        /// <summary>
        /// Builds the totals, payment and member lines of a receipt and prints them in one PrintOut
        /// call. The amount totals come from SaleTotalAmt and SaleTotalPreAmt, not from the rows;
        /// the sale rows supply only the summed quantity. The pay rows decide which payment and
        /// change lines appear. Returns false and prints nothing when there are no pay rows;
        /// otherwise it returns true.
        /// </summary>
        public bool PrintPayInfo(List<t_rm_payflow> listPayFlow, List<t_rm_saleflow> listSaleFlow)
        {
            // An empty pay list means nothing is printed, and the caller gets false.
            if (listPayFlow.Count <= 0)
            {
                return false;
            }
            var listStr = new List<PrintString>();
            var curTotAmt = SaleTotalAmt;
            var totPreAmt = SaleTotalPreAmt;
            var strTmp = string.Empty;
            // With IsPrintAtOnce set, the section begins with a row of PrtLen dashes, for example
            // 32 dashes on a 32-column printer.
            if (RetailGlobal.IsPrintAtOnce)
            {
                listStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));
            }
            decimal saleTotalQty = 0;
            decimal tmpDiscountAmt = 0;
            string strSaleTotalQty = string.Empty, strCurTotAmt = string.Empty;
            string strSaleTotalDiscountQty = string.Empty, strDisCountAmt = string.Empty;
            // Quantities of every sale row are summed. For example, rows of 2 and 1.5 give a total
            // of 3.50 once formatted with "#0.00".
            foreach (var saleflow in listSaleFlow)
            {
                saleTotalQty += saleflow.sale_qnty;
                if (saleflow.sale_price == saleflow.source_price)
                {
                    tmpDiscountAmt += saleflow.sale_price * saleflow.sale_qnty;
                }

            }
            // A return receipt forces quantity, amount and totPreAmt negative whatever sign they
            // were stored with. For example, 3 becomes -3 and -3 stays -3, so a return never
            // prints positive totals.
            if (CurSaleWay == PosSaleWay.Return)
            {
                saleTotalQty = -Math.Abs(saleTotalQty);
                curTotAmt = -Math.Abs(curTotAmt);
                totPreAmt = -Math.Abs(totPreAmt);
            }
            strSaleTotalQty = Language.GetString("#0291") + saleTotalQty.ToString("#0.00");
            strCurTotAmt = Language.GetString("#0294") + curTotAmt.ToString("#0.00");
            // With PrtAllAmt, totPreAmt is appended in brackets after the amount. For example,
            // 12.50 and 1.50 print as "12.50(1.50)" after the #0294 text.
            if (RetailGlobal.PrtAllAmt)
                strCurTotAmt = strCurTotAmt + "(" + totPreAmt.ToString("#0.00") + ")";
            // PrintHeaderDetail receives listStr together with the two prepared strings. The same
            // call is repeated below for the second pair.
            PrintHeaderDetail(listStr, strSaleTotalQty, strCurTotAmt);

            // Each string of this second pair is optional and stays empty when its flag is off.
            // The PrtNoSpec value is the sum of both totals; for example, 1.50 + 12.50 gives
            // 14.00.
            if (RetailGlobal.IsPrtDis)
                strSaleTotalDiscountQty = Language.GetString("#0293") + totPreAmt.ToString("#0.00");
            if (RetailGlobal.PrtNoSpec)
                strDisCountAmt = Language.GetString("#0295") + (totPreAmt + curTotAmt).ToString("#0.00");
            PrintHeaderDetail(listStr, strSaleTotalDiscountQty, strDisCountAmt);

            var printStr = string.Empty;

            decimal payAmt = new decimal(0);
            decimal payPreAmt = new decimal(0);
            string styleTmp = string.Empty;
            string payWayTmp = string.Empty;
            string tptAmtTmp = string.Empty;
            string billType = string.Empty;
            int len = 0;
            // styleTmp is the caption placed before the first printed payment line: the #0297 text
            // on a return and the #0298 text otherwise. It is padded to InfoLen columns.
            switch (CurSaleWay)
            {
                case PosSaleWay.Return:
                    styleTmp = Language.GetString("#0297"); //退货小票
                    break;
                default:
                    styleTmp = Language.GetString("#0298");
                    break;
            }
            styleTmp = Gfunc.PrintStrAlign(styleTmp, RetailGlobal.InfoLen, TextAlign.Left);
            strTmp = string.Empty;
            // isSav is set when any pay row that is not skipped uses the SAV method. It later
            // decides whether the card number, name and stored-value balance are printed under the
            // PrtVipSav* options.
            bool isSav = false;//是否是储值支付
            // CHG rows are skipped unless PosPrtChange is set, and GIF rows are always skipped.
            // Rows whose sell_way is "D" only prepare payWayTmp, which is printed once after the
            // loop. Every other row prints its own payment line.
            foreach (t_rm_payflow tpf in listPayFlow)
            {
                if (tpf.pay_way.Trim().ToUpper() == "CHG" && RetailGlobal.PosPrtChange == false)
                    continue;
                if (tpf.pay_way.Trim().ToUpper() == "GIF")
                    continue;
                if (tpf.pay_way.Trim().ToUpper() == "SAV")
                {
                    isSav = true;
                }

                // payWayTmp and payAmt are overwritten on every "D" row. Only the text and amount
                // left by the last row that assigned them reach the check after the loop.
                if (tpf.sell_way.ToString().Trim() == "D")
                {
                    payAmt = tpf.pay_amount;
                    payWayTmp = Language.GetString("#0218");
                    payWayTmp = Gfunc.PrintStrAlign(payWayTmp, RetailGlobal.InfoLen, TextAlign.Left);
                    // With OtherPayZh set and a coin other than RMB, the line shows convert_amt
                    // under the label "折合人民币" (converted to RMB) instead of the pay name and
                    // pay_amount.
                    if (RetailGlobal.OtherPayZh && tpf.coin_no != "RMB")
                    {
                        billType = Gfunc.PrintStrAlign("折合人民币", RetailGlobal.PayWayLen, TextAlign.Left);//支付方式
                        tptAmtTmp = tpf.convert_amt.ToString("##0.00");
                        tptAmtTmp = Gfunc.PrintStrAlign(tptAmtTmp, RetailGlobal.PayLen, TextAlign.Right);//支付金额
                    }
                    else
                    {
                        billType = Gfunc.PrintStrAlign(SIString.TryStr(tpf.pay_name).Trim(), RetailGlobal.PayWayLen, TextAlign.Left);//支付方式
                        tptAmtTmp = payAmt.ToString("##0.00");
                        tptAmtTmp = Gfunc.PrintStrAlign(tptAmtTmp, RetailGlobal.PayLen, TextAlign.Right);//支付金额
                    }
                    // 支付方式
                    payWayTmp = payWayTmp + billType + tptAmtTmp;
                    // If the three column widths add up to less than PrtLen, the joined text is
                    // re-aligned with PayWayLen. Otherwise it is cut to PrtLen by SubChar.
                    if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + RetailGlobal.PayWayLen + RetailGlobal.PayLen)
                    {
                        payWayTmp = Gfunc.PrintStrAlign(payWayTmp, RetailGlobal.PayWayLen, TextAlign.Left);
                    }
                    else
                    {
                        payWayTmp = SIString.SubChar(payWayTmp, RetailGlobal.PrtLen);
                    }
                }
                else
                {
                    // For ordinary rows with a positive chg_amt and PosPrtChg set, a change line
                    // is prepared in payWayTmp. Like the "D" text, it is printed only after the
                    // loop.
                    if (tpf.chg_amt > new decimal(0) && RetailGlobal.PosPrtChg)
                    {
                        payAmt = tpf.chg_amt;
                        payWayTmp = Language.GetString("#0218");
                        payWayTmp = Gfunc.PrintStrAlign(payWayTmp, RetailGlobal.InfoLen, TextAlign.Left);
                        billType = Gfunc.PrintStrAlign(SIString.TryStr(tpf.pay_name).Trim(), RetailGlobal.PayWayLen, TextAlign.Left);//支付方式
                        tptAmtTmp = payAmt.ToString("##0.00");
                        tptAmtTmp = Gfunc.PrintStrAlign(tptAmtTmp, RetailGlobal.PayLen, TextAlign.Right);//支付金额
                        // With OtherPayZh set, the change is labelled "人民币现金" (RMB cash) and shown
                        // as chg_amt. Otherwise it is divided by coin_rate and rounded to 2
                        // places; for example, 10 with a rate of 0.5 shows 20.00.
                        if (RetailGlobal.OtherPayZh)
                        {
                            billType = Gfunc.PrintStrAlign("人民币现金", RetailGlobal.PayWayLen, TextAlign.Left);
                            payWayTmp = payWayTmp + billType + tptAmtTmp;
                        }
                        else
                        {
                            tptAmtTmp = Gfunc.PrintStrAlign((Math.Round((payAmt / tpf.coin_rate), 2)).ToString("##0.00"), RetailGlobal.PayLen, TextAlign.Right);
                            // 支付方式
                            payWayTmp = payWayTmp + billType + tptAmtTmp;
                        }
                        if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + RetailGlobal.PayWayLen + RetailGlobal.PayLen)
                        {
                            payWayTmp = Gfunc.PrintStrAlign(payWayTmp, RetailGlobal.PayWayLen, TextAlign.Left);
                        }
                        else
                        {
                            payWayTmp = SIString.SubChar(payWayTmp, RetailGlobal.PrtLen);
                        }
                    }
                    // The printed amount is chg_amt converted by coin_rate plus pay_amount. For
                    // example, pay_amount 100, chg_amt 5 and rate 1 print 105.00. This value also
                    // stays in payAmt for the check after the loop.
                    billType = SIString.TryStr(tpf.pay_name).Trim();
                    billType = Gfunc.PrintStrAlign(billType, RetailGlobal.PayWayLen, TextAlign.Left);//支付方式
                    payAmt = Math.Round((tpf.chg_amt / tpf.coin_rate), 2) + tpf.pay_amount;
                    tptAmtTmp = payAmt.ToString("#######0.00");
                    tptAmtTmp = Gfunc.PrintStrAlign(tptAmtTmp, RetailGlobal.PayLen, TextAlign.Right);//支付金额
                    // Width is measured in bytes under the system default encoding, so characters
                    // that take more than one byte use that many columns. For example, with PrtLen
                    // 32 and a 26-byte line, six spaces are placed before the amount, which then
                    // ends at column 32.
                    len = Encoding.Default.GetByteCount(styleTmp + billType + tptAmtTmp);
                    if (RetailGlobal.PrtLen > len)
                        strTmp = styleTmp + billType + " ".PadLeft(RetailGlobal.PrtLen - len) + tptAmtTmp;
                    else if (RetailGlobal.PrtLen == len)
                        strTmp = styleTmp + billType + tptAmtTmp;
                    else
                    {
                        strTmp = styleTmp + billType + tptAmtTmp;
                        // A line wider than PrtLen is truncated by SubChar, so part of the amount
                        // may be lost.
                        strTmp = SIString.SubChar(strTmp, RetailGlobal.PrtLen, false);
                    }
                    // 支付方式
                    if (SIString.TryStr(strTmp).Trim() != string.Empty)
                    {
                        listStr.Add(new PrintString(strTmp));
                    }
                    // 全场满送打印
                    strTmp = tpf.memo.Trim().ToUpper();
                    if (strTmp.Length > 0)
                    {
                        if (strTmp == "ORD_PAY")
                            strTmp = Language.GetString("#0274");
                        strTmp = Language.GetString("#0275") + strTmp;
                        listStr.Add(new PrintString(strTmp));
                    }
                    // After the first printed payment, the caption becomes InfoLen blanks. Later
                    // payment lines therefore line up under the first one without repeating the
                    // caption.
                    if (RetailGlobal.InfoLen != 0)
                        styleTmp = "".PadRight(RetailGlobal.InfoLen, ' ');
                    else
                        styleTmp = string.Empty;
                }
            }
            // The change or "D" line prepared in the loop is printed at most once, and only if the
            // last payAmt assigned is positive and PosPrtChg is set.
            if (payAmt > new decimal(0) && RetailGlobal.PosPrtChg)
            {
                listStr.Add(new PrintString(payWayTmp));
            }
            // When only InfoLen is configured (PayWayLen and PayLen both 0), a "找零:" (change)
            // caption padded to InfoLen is written. It replaces the last line if that line is
            // blank; otherwise it is appended.
            if ((RetailGlobal.InfoLen != 0) && (RetailGlobal.PayWayLen == 0) && (RetailGlobal.PayLen == 0) && (listStr.Count > 0))
            {
                string tmp = Gfunc.PrintStrAlign("找零:", RetailGlobal.InfoLen, TextAlign.Left);
                if (listStr[listStr.Count - 1].PrtSrt.Trim() == string.Empty)
                    listStr[listStr.Count - 1].PrtSrt = tmp;
                else
                    listStr.Add(new PrintString(tmp));
            }
            // Member lines are printed only during a member sale with a card_id. GetStringFormat
            // packs the items two per line: strTmp carries an item that has not yet been placed,
            // and GetStringFormat writes the finished lines into listStr.
            if (_vipSaleState && (VipInfo != null) && !string.IsNullOrEmpty(VipInfo.card_id))
            {
                decimal remainPoint = new decimal(0);
                decimal usePoint = new decimal(0);
                usePoint = _vipCurPoint;
                // Remaining points are acc_num - dec_num + _vipCurPoint. For example, 500 - 120 +
                // 15 = 395.00.
                remainPoint = VipInfo.acc_num - VipInfo.dec_num + usePoint;

                strTmp = string.Empty;
                string tmpstr = string.Empty;
                // PrtVipNo prints the card number for every member sale. PrtVipSavNo prints it
                // only when a SAV payment was seen. The name options below follow the same rule.
                if (RetailGlobal.PrtVipNo)
                {
                    tmpstr = "会员卡号:" + VipInfo.card_flowno;
                    strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                }
                else if (RetailGlobal.PrtVipSavNo)
                {
                    if (isSav)
                    {
                        tmpstr = "会员卡号:" + VipInfo.card_flowno;
                        strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                    }
                }
                if (RetailGlobal.PrtVipName)
                {
                    if (string.IsNullOrEmpty(VipInfo.vip_name))
                    {
                        tmpstr = "会员姓名:暂无";
                    }
                    else
                        tmpstr = "会员姓名:" + VipInfo.vip_name;
                    strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                }
                else if (RetailGlobal.PrtVipSavName)
                {
                    if (isSav)
                    {
                        if (string.IsNullOrEmpty(VipInfo.vip_name))
                        {
                            tmpstr = "会员姓名:暂无";
                        }
                        else
                            tmpstr = "会员姓名:" + VipInfo.vip_name;
                        strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                    }
                }
                if (RetailGlobal.PrtVipCurPoints)
                {
                    tmpstr = "本次积分:" + usePoint.ToString("0.00");
                    strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                }
                if (RetailGlobal.PrtVipConsumePoints)
                {
                    tmpstr = "剩余积分:" + remainPoint.ToString("0.00");
                    strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                }
                if (RetailGlobal.PrtVipUseNum)
                {
                    // The shown count is use_num minus one unless a SAV payment was seen. For
                    // example, 5 prints as 4 for a sale without stored value.
                    int usenum = VipInfo.use_num;
                    if (!isSav)
                    {
                        usenum--;
                    }
                    tmpstr = "可用次数:" + usenum.ToString("0");
                    strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                }
                // vip_end_date is nullable. A missing date prints the "未设置" (not set) text instead
                // of a yyyy-MM-dd date.
                if (RetailGlobal.PrtVipValiadDate)
                {
                    if (VipInfo.vip_end_date!=null)
                    {
                        tmpstr = "有效期限:" + VipInfo.vip_end_date.Value.ToString("yyyy-MM-dd");
                    }
                    else
                        tmpstr = "有效期限:未设置";

                    strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                }
                // The address falls back in order through Company, LivePlace, RegPlace and
                // HomePlace. If all are empty, "暂无" (none) is printed.
                if (RetailGlobal.PrtVipAddress)
                {
                    if (string.IsNullOrEmpty(VipInfo.Company))
                    {
                        if (string.IsNullOrEmpty(VipInfo.LivePlace))
                        {
                            if (string.IsNullOrEmpty(VipInfo.RegPlace))
                            {
                                if (string.IsNullOrEmpty(VipInfo.HomePlace))
                                {
                                    tmpstr = "通讯地址:暂无";
                                }
                                else
                                    tmpstr = "通讯地址:" + VipInfo.HomePlace;
                            }
                            else
                                tmpstr = "通讯地址:" + VipInfo.RegPlace;
                        }
                        else
                            tmpstr = "通讯地址:" + VipInfo.LivePlace;
                    }
                    else
                        tmpstr = "通讯地址:" + VipInfo.Company;

                    strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                }
                // The mobile number is preferred, then vip_tel, then the "暂无" text.
                if (RetailGlobal.PrtVipTel)
                {
                    if (string.IsNullOrEmpty(VipInfo.mobile))
                    {
                        if (string.IsNullOrEmpty(VipInfo.vip_tel))
                        {
                            tmpstr = "会员电话:暂无";
                        }
                        else
                            tmpstr = "会员电话:" + VipInfo.vip_tel;
                    }
                    else
                        tmpstr = "会员电话:" + VipInfo.mobile;
                    strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                }

                // residual_amt is printed with the #0299 text only when a SAV payment was seen.
                if (RetailGlobal.PrtVipSavCount)
                {
                    if (isSav)
                    {
                        decimal dremainCount = Convert.ToDecimal(VipInfo.residual_amt);
                        tmpstr = Language.GetString("#0299") + dremainCount.ToString("#0.00");
                        strTmp = GetStringFormat(strTmp, tmpstr, listStr);
                    }
                }

                // An item still held in strTmp found no partner on the same line, so it is printed
                // alone, left-aligned to PrtLen.
                if (!string.IsNullOrEmpty(strTmp))
                {
                    listStr.Add(new PrintString(strTmp, RetailGlobal.PrtLen, TextAlign.Left));
                }
            }
            PrintOut(listStr);
            return true;
        }

        //格式化拼接字符串
        public string GetStringFormat(string curString, string addStr, List<PrintString> listStr)
        {
            // Places member items two to a line. An empty addStr leaves the held text unchanged,
            // and an empty curString makes addStr the held text. If both items plus a space fit in
            // PrtLen bytes, they share one line with padding before addStr and the returned empty
            // string clears the held text. Otherwise curString is printed alone and addStr is
            // returned as the new held text. For example, with PrtLen 32, items of 14 and 13 bytes
            // share a line with four spaces between them.
            if (string.IsNullOrEmpty(addStr))
                return curString;
            if (string.IsNullOrEmpty(curString))
                return addStr;

            if (RetailGlobal.PrtLen < Encoding.Default.GetByteCount(curString + " " + addStr))
            {
                listStr.Add(new PrintString(curString));
                return addStr;
            }
            else
            {
                listStr.Add(new PrintString(curString + " ".PadLeft(RetailGlobal.PrtLen - Encoding.Default.GetByteCount(curString + " " + addStr)) + addStr));
                return string.Empty;
            }
        }

        /// <summary>
        /// 打印收银小票的页脚，并且切纸
        /// </summary>
        /// <returns></returns>
        public bool PrintFooter(bool isPrtFootInfo)
        {
            // Adds the configured footer lines, an optional second block and a reprint marker, and
            // sends them through PrintOut. It then finishes the receipt: a Windows printer gets
            // NumPrinterNL feed entries and the whole buffer is printed and cleared; any other
            // printer gets an empty footer line and a cut. Finally the status message is updated.
            string strtmp = string.Empty, strDate = string.Empty;
            var listPrtStr = new List<PrintString>();

            if (isPrtFootInfo)
            {
                // Each of the six footer settings is read through GetRealString for its text and
                // GetTextAlign for its alignment. Empty footers are skipped.
                string footer = Gfunc.GetRealString(RetailGlobal.Footer);
                if (!string.IsNullOrEmpty(footer))
                {
                    listPrtStr.Add(new PrintString(footer, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer)));
                }

                footer = Gfunc.GetRealString(RetailGlobal.Footer2);
                if (!string.IsNullOrEmpty(footer))
                {
                    listPrtStr.Add(new PrintString(footer, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer2)));
                }
                footer = Gfunc.GetRealString(RetailGlobal.Footer3);
                if (!string.IsNullOrEmpty(footer))
                {
                    listPrtStr.Add(new PrintString(footer, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer3)));
                }
                footer = Gfunc.GetRealString(RetailGlobal.Footer4);
                if (!string.IsNullOrEmpty(footer))
                {
                    listPrtStr.Add(new PrintString(footer, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer4)));
                }

                footer = Gfunc.GetRealString(RetailGlobal.Footer5);
                if (!string.IsNullOrEmpty(footer))
                {
                    listPrtStr.Add(new PrintString(footer, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer5)));
                }

                footer = Gfunc.GetRealString(RetailGlobal.Footer6);
                if (!string.IsNullOrEmpty(footer))
                {
                    listPrtStr.Add(new PrintString(footer, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer6)));
                }

                // PrtSISS adds one fixed line of text, centred across PrtLen.
                if (RetailGlobal.PrtSISS)
                {
                    listPrtStr.Add(new PrintString("演示科技", RetailGlobal.PrtLen, TextAlign.Center));
                }
            }

            // The second block depends on the row bindingPayFlow currently points at. It is
            // printed only when that row's sale_amount is at least SecLimit.
            if (RetailGlobal.PrtSec)
            {
                t_rm_payflow tpf = bindingPayFlow.Current as t_rm_payflow;
                if (tpf != null)
                {
                    if (tpf.sale_amount >= RetailGlobal.SecLimit)
                    {
                        if (tpf != null)
                        {
                            string tmp0;
                            // If either PrintSaleManName or PrintSaleManNo is set, the cashier
                            // name follows the #0278 text; otherwise the cashier number does.
                            if (RetailGlobal.PrintSaleManName || RetailGlobal.PrintSaleManNo)
                                tmp0 = Language.GetString("#0278") + RetailGlobal.CashierName.Trim();
                            else
                                tmp0 = Language.GetString("#0278") + RetailGlobal.CashierNo.Trim();
                            string tmp1 = Gfunc.GetFlowNo();
                            tmp1 = Language.GetString("#02741") + tmp1.Trim();
                            strDate = DateTime.Now.ToString("yyyy.MM.dd HH:mm");
                            string tmp2 = Language.GetString("#02742") + strDate;
                            string tmp3 = Language.GetString("#02743") + RetailGlobal.StoreNo;
                            string tmp4 = Language.GetString("#02744") + RetailGlobal.PayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                            // For a Windows printer, each block line becomes its own item.
                            // Otherwise the lines are joined with "\n" into strtmp and added as
                            // one item further down. The width test uses character counts rather
                            // than bytes. The store number is padded to half of PrtLen, so with
                            // PrtLen 40 the pay amount starts at column 20.
                            if (RetailGlobal.PosPrinter.IsWindowPrinter)
                            {
                                listPrtStr.Add(new PrintString(""));
                                if ((tmp0.Length + tmp1.Length + tmp2.Length + 1) > RetailGlobal.PrtLen)
                                {
                                    listPrtStr.Add(new PrintString(tmp0 + tmp1));
                                    listPrtStr.Add(new PrintString(tmp2));
                                }
                                else
                                    listPrtStr.Add(new PrintString(tmp0 + tmp1 + " " + tmp2));
                                listPrtStr.Add(new PrintString(Gfunc.PrintStrAlign(tmp3, RetailGlobal.PrtLen / 2, TextAlign.Left) + tmp4));
                            }
                            else
                            {
                                strtmp += "\n";
                                if ((tmp0.Length + tmp1.Length + tmp2.Length + 1) > RetailGlobal.PrtLen)
                                {
                                    strtmp += "\n" + tmp0 + tmp1;
                                    strtmp += "\n" + tmp2;
                                }
                                else
                                    strtmp += "\n" + tmp0 + tmp1 + " " + tmp2;
                                strtmp += "\n" + Gfunc.PrintStrAlign(tmp3, RetailGlobal.PrtLen / 2, TextAlign.Left) + tmp4;
                            }
                        }
                    }
                }
            }

            // strtmp is added for every printer that is not a Windows printer, even when it is
            // empty. PrintOut then appends a newline, so an empty strtmp prints as a blank line.
            if (!RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                listPrtStr.Add(new PrintString(strtmp));
            }

            if (_bIsPrintAgaint)
            {
                // The #02901 reprint text is centred between runs of '='. With PrtLen 32 and an
                // 8-byte text, each side gets (32 - 8) / 2 = 12 signs. A negative width is clamped
                // to 0.
                int len = Encoding.Default.GetByteCount(Language.GetString("#02901"));
                len = (RetailGlobal.PrtLen - len) / 2;
                listPrtStr.Add(new PrintString("\n" + Gfunc.PrintStrAlign("".PadLeft(len < 0 ? 0 : len, '=') + Language.GetString("#02901") + "".PadLeft(len < 0 ? 0 : len, '='), RetailGlobal.PrtLen, TextAlign.Left)));
            }
            PrintOut(listPrtStr);
            // With IsAdvancePrintTitle, PrintTitle(true) runs immediately after the footer and
            // _bIsPrintTitle is set to true.
            if (RetailGlobal.IsAdvancePrintTitle)
            {
                PrintTitle(true);
                _bIsPrintTitle = true;
            }

            // Feed entries are added to the buffer: CRLF for all but the last, which is ".". For
            // example, NumPrinterNL 3 adds two CRLF and then ".", and 0 adds nothing. The buffer
            // is then printed in one call and cleared for the next receipt.
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                {
                    if (RetailGlobal.NumPrinterNL == (i + 1))
                        _listWinPrtStr.Add(new t_pos_printer_out {BigFont = false, Text = "."});
                    else
                        _listWinPrtStr.Add(new t_pos_printer_out {BigFont = false, Text = "\r\n"});
                }
                RetailGlobal.PosPrinter.PrintOut(_listWinPrtStr);
                _listWinPrtStr.Clear();
            }
            else
            {
                // Printers that are not Windows printers already received each line through
                // PrintOut, so only the empty footer line and the paper cut remain.
                RetailGlobal.PosPrinter.FooterEmptyLine();
                RetailGlobal.PosPrinter.PrintCut();
            }

            string strMsg = "";
            // The first three characters of the current status text are dropped and the #0290 text
            // is appended. Activate then returns focus to the form.
            strMsg = lbMessage.Text.Substring(3);
            strMsg = strMsg + "  " + Language.GetString("#0290");
            ShowMessage(strMsg);
            Activate();
            return true;
        }

        /// <summary>
        /// 依次打印List集合中的每一个字符串,
        /// </summary>
        /// <param name="listPrtStr">要打印的List集合</param>
        /// <returns></returns>
        private bool PrintOut(List<PrintString> listPrtStr)
        {
            // With IsBillPrintLog set, every line is first appended to BillFile. The folder is the
            // part of the path before the last backslash and is created if missing. The file is
            // opened in append mode on each call, so successive sections build up one log.
            if (RetailGlobal.IsBillPrintLog)
            {                
                string dir = RetailGlobal.BillFile.Substring(0, RetailGlobal.BillFile.LastIndexOf("\\"));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                FileStream fs = new FileStream(RetailGlobal.BillFile, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                foreach (PrintString prt in listPrtStr)
                {
                    sw.WriteLine(prt.PrtSrt.ToString());
                }
                sw.Close();
                fs.Close();
            }
            // A Windows printer only queues the lines, keeping the IsBigSize flag as BigFont;
            // nothing is printed until PrintFooter sends the buffer.
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                foreach (PrintString prt in listPrtStr)
                {
                    _listWinPrtStr.Add(new t_pos_printer_out { BigFont = prt.IsBigSize, Text = prt.PrtSrt });
                }
            }
            else
            {
                foreach (PrintString prt in listPrtStr)
                {
                    // The newline is appended to the PrintString item itself, so the caller's list
                    // is changed. IsBigSize selects PrintOutBig instead of PrintOut.
                    prt.PrtSrt += "\n";
                    if (prt.IsBigSize)
                    {
                        RetailGlobal.PosPrinter.PrintOutBig(prt.PrtSrt);
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.PrintOut(prt.PrtSrt);
                    }
                }
            }
            return true;
        }

        private bool PrintOut(string strPrt, bool isBigFont)
        {
            // Routes a single string the same way as the list overload, but without writing the
            // bill log.
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                _listWinPrtStr.Add(new t_pos_printer_out { BigFont = isBigFont, Text = strPrt });
            }
            else
            {
                strPrt += "\n";
                if (isBigFont)
                {
                    RetailGlobal.PosPrinter.PrintOutBig(strPrt);
                }
                else
                {
                    RetailGlobal.PosPrinter.PrintOut(strPrt);
                }
            }
            return true;
        }

        /// <summary>
        /// 会员刷卡登陆
        /// </summary>
        /// <param name="strCardNo"></param>
        private void VipLogin(string strCardNo)
        {
            // Handles a card swipe. The swipe is rejected unless the till is idle in sale mode. If
            // a member is already attached, the swipe instead offers to cancel that member.
            // Otherwise the card is looked up and its status checked, the member is attached, the
            // sale is repriced and the temporary sale rows are saved. tempCardNo holds the version
            // of the number that is printed.
            string tempCardNo = strCardNo;
            //pos机不处在销售状态
            if (_posState != PosOpState.Idle || _curSaleWay != PosSaleWay.Sale)
            {
                ShowMessage(Language.GetString("#0022"));
                ClearInput();
                return;
            }

            if (_curSaleWay == PosSaleWay.Return && _vipSaleState)
            {
                ShowMessage(Language.GetString("#0199"));
                ClearInput();
                return;
            }
            // A sale that already has rows is refused outside the PAY and Idle states, and a sale
            // that already has payment rows is refused in PAY state. Each refusal shows its own
            // message and clears the input.
            if (bindingSaleFlow.Count > 0 && _posState != PosOpState.PAY && _posState != PosOpState.Idle)
            {
                ShowMessage(Language.GetString("#01991"));
                ClearInput();
                return;
            }
            if (bindingPayFlow.Count > 0 && _posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#01992"));
                ClearInput();
                return;
            }
            // With a member already attached, the swipe means cancel. The question defaults to No.
            // On Yes, the card id, number, sale_way, discount and price_type are reset on the
            // existing _vipInfo object and the sale is repriced without the member if it has rows.
            if (_vipSaleState)
            {
                if (MessageBox.Show(Language.GetString("#01993"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    tempCardNo = string.Empty;
                    return;
                }
                string strTmpMessage = "该会员已经取消!";
                lbVipName.Text = "";
                ShowMessage(strTmpMessage);
                _vipSaleState = false;
                _vipInfo.card_id = "";
                _vipInfo.card_flowno = "";
                _vipInfo.sale_way = "0";
                _vipInfo.discount = new decimal(0);
                _vipInfo.price_type = "0";
                if (_posState == PosOpState.Idle)
                {
                    if (_listSaleFlow.Count == 0)
                        return;
                    ResetSaleDataByVip(false);
                }
                // In PAY state with no payments yet, repricing is wrapped between two FunKeyTOT
                // calls. IsTotRollBack is forced true for them and set back to false only if it
                // was false before.
                if (_posState == PosOpState.PAY && bindingPayFlow.Count == 0)
                {
                    bool isRTOT = false;
                    if (RetailGlobal.IsTotRollBack == false)
                    {
                        RetailGlobal.IsTotRollBack = true;
                        isRTOT = true;
                    }
                    FunKeyTOT();
                    ResetSaleDataByVip(false);
                    FunKeyTOT();
                    if (isRTOT)
                    {
                        RetailGlobal.IsTotRollBack = false;
                        isRTOT = false;
                    }
                }
                return;
            }
            // The card is looked up with the configured VipdctType. A null result shows the #01999
            // message and ends the login.
            t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(strCardNo, false, RetailGlobal.VipdctType);
            if (vipInfo == null)
            {
                ShowMessage(Language.GetString("#01999"));
                ClearInput();
                return;
            }

            // Only card_status '0' is accepted, and it also needs use_num above 0. With sale_way
            // "0", a discount above 1 is also rejected. Statuses '1', '2' and any other value each
            // stop the login with their own message.
            switch (vipInfo.card_status)
            {
                case '0':
                    if (vipInfo.use_num <= 0)
                    {
                        ShowMessage(Language.GetString("#01997"));
                        ClearInput();
                        return;
                    }
                    if (vipInfo.discount > new decimal(1) && vipInfo.sale_way == "0")
                    {
                        ShowMessage(Language.GetString("#01998"));
                        ClearInput();
                        return;
                    }
                    break;
                case '1':
                    ShowMessage(Language.GetString("#01999"));
                    ClearInput();
                    return;
                case '2':
                    ShowMessage(Language.GetString("#0200"));
                    ClearInput();
                    return;
                default:
                    ShowMessage(Language.GetString("#02001"));
                    ClearInput();
                    return;
            }
            decimal curpoint = new decimal(0);
            // With IsVipNoInvisible set, the printed number becomes the same count of '*', so an
            // 8-digit card prints as eight asterisks. The screen text still uses card_flowno.
            if (RetailGlobal.IsVipNoInvisible)
            {
                string str = "*";
                tempCardNo = str.PadLeft(tempCardNo.Length < 0 ? 0 : tempCardNo.Length, '*');
            }
                
            string strtmp, vipname, vipType;
            if (vipInfo.vip_name == null || vipInfo.vip_name == "")
                vipname = Language.GetString("#02002");
            else
                vipname = vipInfo.vip_name;

            if (vipInfo.type_name == null || vipInfo.type_name == "")
                vipType = "";
            else
                vipType = Language.GetString("#02003") + vipInfo.type_name;
            // Displayed points are acc_num - dec_num + _vipCurPoint, formatted with
            // PosSaleAmtPoint.
            curpoint = vipInfo.acc_num - vipInfo.dec_num + _vipCurPoint;

            strtmp = string.Format(Language.GetString("#02004"), vipInfo.card_flowno, vipname, curpoint.ToString(RetailGlobal.PosSaleAmtPoint), vipType);
            ShowMessage(strtmp);
            lbVipName.Text = vipInfo.card_flowno + vipname + ",积分:" + curpoint.ToString(RetailGlobal.PosSaleAmtPoint);
            // bth_flag that is null, empty or "0" means the birthday is compared with today's
            // month and day. Any other value compares it with the month and day returned by
            // GetLaunDay. A match shows the #0351 greeting.
            string launDesc = vipInfo.bth_flag;
            if (launDesc == string.Empty || launDesc == null)
                launDesc = "公历";
            else if (launDesc == "0")
                launDesc = "公历";
            else
                launDesc = "农历";
            DateTime TemptDate = CommonMethod.GetLaunDay();
            if ((vipInfo.birthday.ToString("MMdd") == DateTime.Today.ToString("MMdd") && launDesc == "公历") || (vipInfo.birthday.ToString("MMdd") == TemptDate.ToString("MMdd") && launDesc == "农历"))
            {
                string strBirhtday = string.Format(Language.GetString("#0351"), vipInfo.vip_name);
                MessageBox.Show(strBirhtday, RetailGlobal.AppTitle);
            }
            // The member is stored only after every check has passed. From here on, _vipSaleState
            // makes the next swipe a cancellation request.
            _vipInfo = vipInfo;
            _vipSaleState = true;

            if (_posState == PosOpState.PAY && bindingPayFlow.Count == 0)
            {
                ResetSaleDataByVip(true);
                SetTotalAmt(true);
                // IsVipSamllPay is called only for product code hbposev9, with a connected Bll,
                // IsVipSmallPay enabled, a card_id present and saving_flag "0".
                if (RetailGlobal.ProductCode == "hbposev9" && RetailGlobal.Bll.IsConnected && RetailGlobal.IsVipSmallPay && _vipSaleState && (_vipInfo != null) && !string.IsNullOrEmpty(_vipInfo.card_id) && _vipInfo.saving_flag == "0")
                {
                    IsVipSamllPay(_vipInfo);
                }
            }

            // In Idle state with sale rows, the rows are repriced at member prices and the totals
            // are recalculated.
            if (_posState == PosOpState.Idle && bindingSaleFlow.Count >= 1)
            {
                ResetSaleDataByVip(true);
                SetTotalAmt();
            }
            // The grid binding is refreshed and the totals recalculated, then the repriced rows
            // are saved to the temporary sale store and the message is written to the system log.
            bindingSaleFlow.ResetBindings(true);
            GvSaleFlow.Refresh();
            SetTotalAmt();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, strtmp, strtmp, 2);
            // With IsPrintAtOnce and PrtVipNo, a card line is sent directly to PosPrinter,
            // bypassing PrintOut, its log and the Windows buffer. In PAY state the #02008 format
            // also shows the discount times 100 with "##", so 0.95 prints as 95.
            if (RetailGlobal.IsPrintAtOnce)
            {
                string strPrtData = "";
                if (_posState == PosOpState.PAY)
                {
                    if (RetailGlobal.PrtVipNo)
                    {
                        // 交易小票打印商场卡号和会员折扣
                        strPrtData = string.Format(Language.GetString("#02008"), tempCardNo, (VipInfo.discount * 100).ToString("##"));
                    }
                }
                else
                {
                    if (RetailGlobal.PrtVipNo)
                    {
                        // 交易小票打印商场卡号
                        strPrtData = string.Format(Language.GetString("#02009"), tempCardNo);
                    }
                }
                if (strPrtData.Length > 0)
                {
                    RetailGlobal.PosPrinter.PrintOut(strPrtData);
                }
            }
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
        }

        /// <summary>
        /// Compares sale rows by counter_no and then by sale_man. Rows equal on both fields compare
        /// as 0, so a sort keeps rows of the same counter and sale_man together.
        /// </summary>
        private class SaleFlowComparer : IComparer<t_rm_saleflow>
        {
            public int Compare(t_rm_saleflow itemA, t_rm_saleflow itemB)
            {
                int result = itemA.counter_no.CompareTo(itemB.counter_no);
                if (result == 0)
                {
                    result = itemA.sale_man.CompareTo(itemB.sale_man);
                }
                return result;

            }

        }

    }
}
