/*
 * Handles the member, hold-bill, cancel and salesperson keys of the sales screen, plus the receipt
 * title lines. Every handler first checks _posState and _curSaleWay. It then changes the rows
 * behind bindingSaleFlow or bindingPayFlow, refreshes the grid, recomputes totals with SetTotalAmt
 * and saves _listSaleFlow through SaveTempSaleRow. Member state lives in _vipSaleState and
 * _vipInfo, and ResetSaleDataByVip reprices lines by replaying them through FunKeyPLU and
 * FunKeyNum. For that reason the member fields must be set or cleared before the replay runs.
 * Holding writes the current sale to storage and resets it; recalling loads a held sale back and
 * deletes the stored copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using iShop4POS.Commen;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// POS机销售界面
    /// </summary>
    public partial class FrmMain : Form
    {
        /// <summary>
        /// F2功能键（会员销售、会员退货） 
        /// </summary>
        private void FunKeyVipSale()
        {
            // The member key is accepted only in the NORMAL state; any other state shows a
            // message, clears the typed input and changes nothing.
            if (_posState != PosOpState.NORMAL)
            {

                ShowMessage(Language.GetString("#0022"));

                ClearInput();

                return;
            }


            // In return mode with a member already attached, the key is refused outright instead
            // of toggling the member off.
            if (_curSaleWay == PosSaleWay.Return && _vipSaleState)
            {
                ShowMessage(Language.GetString("#0199"));

                ClearInput();

                return;
            }

            if (bindingSaleFlow.Count > 0 && (_posState != PosOpState.PAY && _posState != PosOpState.NORMAL))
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

            // Pressing the key while a member is attached means "detach". The No button is the
            // default, so pressing Enter keeps the member.
            if (_vipSaleState)
            {
                if (MessageBox.Show(Language.GetString("#01993"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question,
                               MessageBoxDefaultButton.Button2) == DialogResult.No)
                {


                    ClearInput();

                    return;
                }

                // The existing _vipInfo object is reset in place to non-member values: empty card
                // ids, sale_way and price_type "0", discount 0.
                lbVipName.Text = "";

                _vipSaleState = false;

                _vipInfo.card_id = "";
                _vipInfo.card_flowno = "";
                _vipInfo.sale_way = "0";
                _vipInfo.discount = 0;
                _vipInfo.price_type = "0";

                // With no lines in the sale there is nothing to reprice, so detaching ends here.
                if (_posState == PosOpState.NORMAL)
                {
                    if (_listSaleFlow.Count == 0)
                    {
                        return;
                    }

                    // Replays every line with _vipSaleState already false, so the lines are priced
                    // again as a non-member sale.
                    ResetSaleDataByVip(false);
                }

                if (_posState == PosOpState.PAY && bindingPayFlow.Count == 0)
                {
                    bool rollBack_Flag = false;

                    if (!RetailGlobal.IsTotRollBack)
                    {
                        RetailGlobal.IsTotRollBack = true;

                        rollBack_Flag = true;
                    }

                    FunKeyTOT();

                    ResetSaleDataByVip(false);

                    FunKeyTOT();

                    if (rollBack_Flag)
                    {
                        RetailGlobal.IsTotRollBack = false;

                        rollBack_Flag = false;
                    }
                }

                return;
            }

            // VipCardType is overwritten by the multi-type prompt below and put back once the card
            // number has been obtained.
            string saveVipCardType = RetailGlobal.VipCardType;

            if (RetailGlobal.IsVipMultiType)
            {
                // Yes selects the magnetic-or-barcode card path and No selects the IC card path;
                // Yes is the default button.
                if (MessageBox.Show(Language.GetString("#01994"), RetailGlobal.AppTitle,
                               MessageBoxButtons.YesNo,
                               MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    RetailGlobal.VipCardType = "磁卡或条码卡";
                }
                else
                {
                    RetailGlobal.VipCardType = "IC卡";
                }
            }

            string vipCardNo;
            // With multiple card types, the choice just made decides how the number is read;
            // otherwise the configured VipSavCardType decides. ToUpper lets a lower-case "ic卡"
            // setting match too.
            if ((RetailGlobal.IsVipMultiType ? RetailGlobal.VipCardType : RetailGlobal.VipSavCardType).ToUpper() == "IC卡")
            {
                // Starts empty so that a cancelled or failed read reaches the empty-number check
                // below and is rejected there.
                vipCardNo = "";
                if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle,
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.None,
                                MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }

                if (RetailGlobal.CardReadWirter == null)
                {
                    MessageBox.Show(Language.GetString("#0441"));
                    return;
                }

                try
                {
                    // Processes pending window messages before the card reader is queried.
                    Application.DoEvents();

                    vipCardNo = RetailGlobal.CardReadWirter.GetCardId();
                }
                catch (Exception E)
                {
                    // The read error is only shown. vipCardNo stays empty, so the empty-number
                    // check below stops the flow.
                    MessageBox.Show(E.Message, RetailGlobal.AppTitle);
                }
            }
            else
            {
                // For non-IC cards the number is typed into a dialog; any result other than OK
                // abandons the key press without a message.
                FrmInputVip frmInputVip = new FrmInputVip();
                DialogResult result = frmInputVip.ShowDialog();

                if (result == DialogResult.OK)
                {
                    vipCardNo = frmInputVip.CardNo;
                }
                else
                {
                    return;
                }
            }

            if (RetailGlobal.IsVipMultiType)
            {
                RetailGlobal.VipCardType = saveVipCardType;
            }

            // An empty number, whether from a failed IC read or an empty entry, ends the flow
            // here.
            if (vipCardNo == string.Empty)
            {
                ShowMessage(Language.GetString("#01996"));

                ClearInput();

                return;
            }

            // A card number equal to this literal is treated as an offline marker and gets its own
            // message instead of a card lookup.
            if (vipCardNo == "断网状态")
            {
                ShowMessage(Language.GetString("#0111"));
                ClearInput();
                return;
            }

            // A null result means the card was not found. It shows the same message as a card
            // whose status is '1'.
            t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(vipCardNo, false, RetailGlobal.VipdctType);
            if (vipInfo == null)
            {
                ShowMessage(Language.GetString("#01999"));
                ClearInput();
                return;
            }

            // Only status '0' continues. '1' reuses the not-found message, '2' has its own
            // message, and any other value falls to the default message.
            switch (vipInfo.card_status)
            {
                case '0':
                    // A card with zero or negative use_num is rejected even when its status is
                    // '0'.
                    if (vipInfo.use_num <= 0)
                    {
                        ShowMessage(Language.GetString("#01997"));
                        ClearInput();
                        return;
                    }

                    // A discount above 1 is refused only when sale_way is "0". For example, 0.9
                    // passes, and 1.2 with sale_way "0" is rejected.
                    if (vipInfo.discount > 1 && vipInfo.sale_way == "0")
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

            if (RetailGlobal.IsVipNeedPwd)
            {
                // The password prompt appears only when the switch is on and the stored password
                // is not blank after trimming. Only Cancel aborts; any other dialog result
                // continues.
                if (SIString.TryStr(vipInfo.card_pass).Trim() != string.Empty)
                {
                    FrmInputPwd frmInputPwd = new FrmInputPwd(vipInfo.card_pass);

                    DialogResult result = frmInputPwd.ShowDialog();

                    if (result == DialogResult.Cancel)
                    {
                        ShowMessage("取消会员密码输入!");

                        ClearInput();

                        return;
                    }
                }
            }

            decimal balance = 0;

            if (RetailGlobal.IsVipNoInvisible)
            {
                // Replaces the number with asterisks of the same length, e.g. 8 digits become
                // "********". This masked value is what gets printed further down.
                vipCardNo = "*".PadLeft((vipCardNo.Length < 0 ? 0 : vipCardNo.Length), '*');
            }

            string name;

            // A null or empty member name is replaced by a localized placeholder so the message
            // never shows a blank name.
            if (vipInfo.vip_name == null || vipInfo.vip_name == "")
            {
                name = Language.GetString("#02002");
            }
            else
            {
                name = vipInfo.vip_name;
            }

            string typeName;
            if (vipInfo.type_name == null || vipInfo.type_name == "")
            {
                typeName = "";
            }
            else
            {
                // The type name is shown only when present, with a localized prefix; otherwise
                // nothing is added to the message.
                typeName = Language.GetString("#02003") + vipInfo.type_name;
            }

            // Points balance is accumulated minus deducted. For example, acc_num 500 and dec_num
            // 120 give 380, formatted with PosSaleAmtPoint.
            balance = vipInfo.acc_num - vipInfo.dec_num;

            // When masking is on, a fixed seven-asterisk string replaces card_flowno in the
            // message. The lbVipName label below still uses card_flowno.
            string message = string.Format(Language.GetString("#02004"),
                RetailGlobal.IsVipNoInvisible == true ? "*******" : vipInfo.card_flowno, name,
                balance.ToString(RetailGlobal.PosSaleAmtPoint), typeName);

            ShowMessage(message);

            lbVipName.Text = vipInfo.card_flowno + name + ",积分:" + balance.ToString(RetailGlobal.PosSaleAmtPoint);

            // A null, empty or "0" bth_flag selects the solar calendar; any other value selects
            // the lunar calendar.
            string dateType = vipInfo.bth_flag;
            if (dateType == string.Empty || dateType == null)
            {
                dateType = "公历";
            }
            else
            {
                if (dateType == "0")
                {
                    dateType = "公历";
                }
                else
                {
                    dateType = "农历";
                }
            }

            // For lunar-flagged cards the birthday is compared against this date; for solar cards
            // it is compared against today.
            DateTime dtNow = CommonMethod.GetLaunDay();

            // Only month and day are compared, so a birthday of 1990-03-15 matches every March 15
            // under the matching calendar.
            if ((vipInfo.birthday.ToString("MMdd") == System.DateTime.Today.ToString("MMdd") && dateType == "公历") ||
                ((vipInfo.birthday.ToString("MMdd") == dtNow.ToString("MMdd") && dateType == "农历")))
            {
                string msg = string.Format(Language.GetString("#0351"), vipInfo.vip_name);
                MessageBox.Show(msg, RetailGlobal.AppTitle);
            }
            // The member is stored only after every check and dialog has passed; each earlier
            // return leaves the previous member state as it was.
            _vipInfo = vipInfo;

            _vipSaleState = true;

            if (_posState == PosOpState.PAY && bindingPayFlow.Count == 0)
            {
                ResetSaleDataByVip(true);

                SetTotalAmt(true);

                //每单会员小额免密支付下载数据
                if (RetailGlobal.ProductCode == "hbposev9" && RetailGlobal.Bll.IsConnected && RetailGlobal.IsVipSmallPay
                    && _vipSaleState && _vipInfo != null && !string.IsNullOrEmpty(_vipInfo.card_id)
                    && _vipInfo.saving_flag == "0")
                {
                    IsVipSamllPay(_vipInfo);
                }
            }
            // In NORMAL state with at least one line, the sale is replayed after _vipSaleState
            // became true, so the lines are priced again as a member sale.
            if (_posState == PosOpState.NORMAL && bindingSaleFlow.Count >= 1)
            {
                ResetSaleDataByVip(true);

                SetTotalAmt();
            }

            // Forces the grid to re-read every row, since the replay rebuilt the list behind it.
            bindingSaleFlow.ResetBindings(true);

            GvSaleFlow.Refresh();

            SetTotalAmt();

            // Saves the rows that may have been repriced.
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);

            // Logs the same member summary that was shown on screen.
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, message, message, 2);

            // With immediate printing, a member line goes to the printer only when PrtVipNo is
            // set. It uses vipCardNo, which may be masked.
            if (RetailGlobal.IsPrintAtOnce)
            {
                string strTemp = "";

                if (_posState == PosOpState.PAY)
                {
                    if (RetailGlobal.PrtVipNo)
                        strTemp = string.Format(Language.GetString("#02008"), vipCardNo,
                            (VipInfo.discount * 100).ToString("##"));
                }
                else
                {
                    if (RetailGlobal.PrtVipNo)
                        strTemp = string.Format(Language.GetString("#02009"), vipCardNo);
                }

                // An empty string means the PrtVipNo switch was off, so nothing is sent to the
                // printer.
                if (strTemp.Length > 0)
                {
                    RetailGlobal.PosPrinter.PrintOut(strTemp);
                }
            }

            // Saves the temporary sale rows once more after the print step.
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
        }



        /// <summary>
        /// 重置销售单数据（用于会员消费情况下商品销售数量）
        /// </summary>
        /// <param name="isVip">是否是会员销售</param>
        private void ResetSaleDataByVip(bool isVip)
        {
            // The rows are copied first, because bindingSaleFlow is cleared and then refilled by
            // FunKeyPLU while the copy is being walked.
            List<t_rm_saleflow> listSaleDataForVipRst = new List<t_rm_saleflow>();

            foreach (t_rm_saleflow saleFlow in bindingSaleFlow)
            {
                listSaleDataForVipRst.Add(saleFlow);
            }

            bindingSaleFlow.Clear();

            foreach (t_rm_saleflow saleFlow in listSaleDataForVipRst)
            {
                // Rows with spec_flag "pg" are not replayed, so they drop out of the sale.
                if (saleFlow.spec_flag == "pg")
                {
                    continue;
                }

                // Each line is re-entered through the normal key path: the item number as input,
                // then PLU without its usual side step, then the quantity through FunKeyNum. Only
                // item number and quantity carry over; price and every other field are rebuilt
                // under the current member state.
                _inputText = saleFlow.item_no;

                FunKeyPLU(false);

                _inputText = saleFlow.sale_qnty.ToString();

                FunKeyNum();
            }

        }

        /// <summary>
        /// F4功能键（挂单交易） 
        /// </summary>
        private void FunKeyGDJ()
        {
            //检查当前状态

            if (_curSaleWay != PosSaleWay.Sale || _posState != PosOpState.NORMAL)
            {
                ShowMessage(Language.GetString("#0022"));

                return;
            }

            //权限检查
            string oper = RetailGlobal.CashierNo;

            // The hold/recall key needs the HangUp grant. PosCheckGrant may change oper through
            // the ref argument.
            if (!Gfunc.PosCheckGrant(ref oper, PosGrant.HangUp, ref _msgString))
            {
                ShowMessage(_msgString);

                ClearInput();

                return;
            }

            string tempStr;
            // A sale with lines is held; an empty sale instead recalls a held bill.
            if (bindingSaleFlow.Count > 0)
            {
                // Looks for the first unused slot from 1 to the current maximum plus one. For
                // example, with slots 1 to 3 in use and HungBillMaxNo at 10, i becomes 4 and
                // flowNo becomes "0004". Passing HungBillMaxNo refuses the hold.
                string flowNo = "0001";
                int count = RetailGlobal.Bll.GetMaxHungBillNo();
                int i;
                for (i = 1; i <= count + 1; i++)
                {
                    if (i > RetailGlobal.HungBillMaxNo)
                    {
                        ShowMessage(Language.GetString("#0317"));

                        return;
                    }
                    if (!RetailGlobal.Bll.CheckHungBill(i))
                    {
                        flowNo = i.ToString("0000");
                        break;
                    }
                }
                //将当前销售的货品信息记录到Hungbill和Saleflow表
                t_rm_hungbill hungbill = new t_rm_hungbill();
                // The member flag and card are saved with the bill so that recalling it can
                // restore them.
                hungbill.Flow_no = flowNo;
                hungbill.Counter_no = RetailGlobal.CounterNo;
                hungbill.Sale_man = RetailGlobal.SaleMan;
                hungbill.Vip_mode = _vipSaleState ? "1" : "0";
                hungbill.Vip_cardid = _vipInfo.card_id;
                hungbill.Vip_discount = _vipInfo.discount;
                // Vip_saleway is taken from _vipSaleState, not from _vipInfo.sale_way; on recall
                // it is copied back into _vipInfo.sale_way.
                hungbill.Vip_saleway = _vipSaleState ? "1" : "0";

                try
                {
                    // If the insert fails, the error is shown and logged and the method returns
                    // before ResetSaleState, so the current sale stays on screen.
                    RetailGlobal.Bll.InsertHungBill(flowNo, _listSaleFlow, hungbill);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                    tempStr = Language.GetString("#0176");

                    ShowMessage(tempStr);

                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, tempStr, tempStr, 1);
                    return;
                }

                // i is the slot actually used, and it is shown to the operator as the recall
                // number.
                tempStr = string.Format(Language.GetString("#0177"), i.ToString());

                ShowMessage(tempStr);

                if (RetailGlobal.IsPrtHangBill)
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

                    List<PrintString> printStrings = new List<PrintString>();

                    if (RetailGlobal.IsPrintAtOnce)
                    {
                        // With immediate printing, a line of PrtLen dashes separates the hold slip
                        // from what was already printed.
                        printStrings.Add(new PrintString("".PadLeft((RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen), '-')));
                    }

                    printStrings.Add(new PrintString(Language.GetString("#0228"), RetailGlobal.PrtLen, TextAlign.Center));

                    printStrings.Add(new PrintString(
                        string.Format(Language.GetString("#0229"), i.ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm"))));

                    printStrings.Add(new PrintString(
                        string.Format(Language.GetString("#0227"), SaleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint), RetailGlobal.PosId)));

                    //销售员信息打印   
                    if (RetailGlobal.PrintSaleManName || RetailGlobal.PrintSaleManNo)
                    {
                        string strTemp2 = Language.GetString("#0279") + RetailGlobal.SaleMan;
                        printStrings.Add(new PrintString(strTemp2));
                    }

                    PrintOut(printStrings);

                    PrintFooter(true);

                    // Cleared so that the next sale starts its receipt header again.
                    _bIsPrintHeader = false;

                    RetailGlobal.Bll.WriteRetailLog("GDJ", GetTotalAmt(), tempStr, RetailGlobal.CashierNo, "", 0, true);

                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, tempStr, tempStr, 1);

                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);

                    // With advance title printing, the paper is fed and cut, and the next
                    // receipt's title is printed now; the flag prevents printing it twice.
                    if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                    {
                        RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                        RetailGlobal.PosPrinter.PrintCut();
                        PrintTitle(true);
                        _bIsPrintTitle = true;
                    }

                    RetailGlobal.PosPrinter.ClosePrinter();
                }

                // The salesperson is set to a fixed code before the sale state is reset.
                RetailGlobal.SaleMan = "9999";

                ResetSaleState();
            }
            else
            {
                // BillCount is read before any dialog is shown; zero held bills ends the recall
                // with a message.
                FrmHungBill frmHungBill = new FrmHungBill();

                t_rm_hungbill hungBill = new t_rm_hungbill();

                if (frmHungBill.BillCount <= 0)
                {
                    ShowMessage(Language.GetString("#0180"));

                    return;
                }


                // Exactly one held bill is loaded without showing the picker. With several, the
                // picker is shown and the count is checked again; zero there means the picker was
                // closed without a choice.
                if (frmHungBill.BillCount != 1)
                {
                    frmHungBill.ShowDialog();

                    if (frmHungBill.BillCount <= 0)
                    {
                        return;
                    }
                }
                // The current (empty) rows are replaced by the rows of the chosen held bill.
                bindingSaleFlow.Clear();

                foreach (t_rm_saleflow saleRow in frmHungBill.ListSaleFlows)
                {
                    bindingSaleFlow.Add(saleRow);
                }

                hungBill = frmHungBill.GetHungBill();

                if (hungBill.Vip_mode == "1")
                {
                    _vipSaleState = true;
                }
                else
                {
                    _vipSaleState = false;
                }

                // First the member values saved with the bill are restored. Then, for a member
                // bill, the full card data is fetched from the server.
                _vipInfo.card_id = hungBill.Vip_cardid;
                _vipInfo.discount = hungBill.Vip_discount;
                _vipInfo.sale_way = hungBill.Vip_saleway;

                if (_vipSaleState)
                {
                    try
                    {
                        WebServicePosInfo.t_rm_vip_info vipInfo = RetailGlobal.ServerBll.GetVipCardData(hungBill.Vip_cardid, RetailGlobal.VipdctType);

                        if (vipInfo != null)
                        {
                            _vipInfo.card_id = vipInfo.card_id;
                            _vipInfo.card_flowno = vipInfo.card_no;
                            _vipInfo.card_type = vipInfo.card_type;
                            _vipInfo.type_name = vipInfo.type_name;
                            _vipInfo.sale_way = vipInfo.sale_way;
                            _vipInfo.price_type = vipInfo.price_type;
                            _vipInfo.saving_flag = vipInfo.saving_flag;
                            _vipInfo.discount = vipInfo.discount;
                            _vipInfo.acc_num = vipInfo.acc_num;
                            _vipInfo.dec_num = vipInfo.dec_num;
                            _vipInfo.use_num = vipInfo.use_num;
                            _vipInfo.vip_name = vipInfo.vip_name;
                            _vipInfo.card_status = vipInfo.card_status;
                            _vipInfo.birthday = vipInfo.birthday;
                            _vipInfo.vip_end_date = vipInfo.vip_end_date;
                            _vipInfo.bth_flag = vipInfo.bth_flag;
                            vipInfo = null;
                        }
                    }
                    catch
                    {

                    }
                }

                bindingSaleFlow.ResetBindings(false);

                // Selects the last row so that the current-row checks below read the newest line.
                bindingSaleFlow.Position = _listSaleFlow.Count - 1;

                GvSaleFlow.Refresh();

                SetTotalAmt();

                t_rm_saleflow saleRow1 = bindingSaleFlow.Current as t_rm_saleflow;

                // When the bill's salesperson differs and the prompt is enabled, any answer other
                // than Yes adopts the bill's counter and salesperson. When they match or the
                // prompt is off, the bill's values are always adopted.
                if (saleRow1.sale_man != RetailGlobal.SaleMan && RetailGlobal.IsPromptWhenDiff)
                {
                    string str = string.Format(Language.GetString("#0182"),
                        saleRow1.sale_man, saleRow1.counter_no,
                        RetailGlobal.SaleMan, RetailGlobal.CounterNo);

                    if (MessageBox.Show(str, RetailGlobal.AppTitle, MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question,
                                  MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        RetailGlobal.CounterNo = saleRow1.counter_no;
                        RetailGlobal.SaleMan = saleRow1.sale_man;
                    }
                }
                else
                {

                    RetailGlobal.CounterNo = saleRow1.counter_no;
                    RetailGlobal.SaleMan = saleRow1.sale_man;
                }

                SetSaleMan();

                tempStr = Language.GetString("#0181");

                if (_vipSaleState)
                {
                    // The full-width exclamation mark is swapped for a full-width comma so the
                    // member note reads as one sentence.
                    tempStr = tempStr.Replace("！", "，") + string.Format("此单为会员[{0}]消费！", _vipInfo.card_id);
                }

                ShowMessage(tempStr);

                // The stored held bill is deleted only after its rows and member data have been
                // loaded into the sale.
                frmHungBill.DelHungBill();

                frmHungBill.Dispose();

                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, tempStr, tempStr, 1);

                RetailGlobal.Bll.WriteRetailLog("GDJ", GetTotalQty(), tempStr, RetailGlobal.CashierNo, "", 0, true);

                ClearInput();

                // With immediate printing, a receipt already in progress is first closed with a
                // dash line, the recall message and a footer. Then a new header is printed,
                // followed by every recalled line.
                if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsPrtHangBill)
                {
                    if (_bIsPrintHeader)
                    {
                        tempStr = "";

                        string strTemp = "";

                        tempStr = strTemp.PadLeft((RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen), '-') + "\n";

                        tempStr = tempStr + Language.GetString("#0181") + "\n";

                        RetailGlobal.PosPrinter.PrintOut(tempStr);

                        PrintFooter(true);
                    }

                    if (!_bIsPrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                    }

                    PrintHeader(); //打印头部信息

                    _bIsPrintHeader = true;

                    foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                    {
                        PrintAtOnceSaleRow(saleFlow, "", "", true);
                    }
                }

                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            }
        }

        /// <summary>
        ///  F5功能键（取消）
        /// </summary>
        private void FunKeyCAN()
        {
            //权限检查

            string oper = RetailGlobal.CashierNo;

            ShowMessage("取消操作中！");

            // In NORMAL state the key deletes one sale line; in PAY state it removes a payment or
            // cancels the whole bill.
            if (_posState == PosOpState.NORMAL)
            {
                if (_curSaleWay == PosSaleWay.Sale || _curSaleWay == PosSaleWay.Return)
                {
                    if (bindingSaleFlow.Count > 0)
                    {
                        // Deleting a line needs the DeleteRow grant.
                        if (!Gfunc.PosCheckGrant(ref oper, PosGrant.DeleteRow, ref _msgString))
                        {
                            ShowMessage(_msgString);

                            ClearInput();

                            return;
                        }

                        // In this mode, answering Yes sets _isCancel and ends the key press. A
                        // later press with _isCancel set clears it and also ends. Answering No
                        // continues to the delete below.
                        if (RetailGlobal.IsDelItemType)
                        {
                            if (!_isCancel)
                            {
                                if (MessageBox.Show(Language.GetString("#0133"), RetailGlobal.AppTitle,
                                               MessageBoxButtons.YesNo,
                                               MessageBoxIcon.Question,
                                               MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    _isCancel = true;

                                    ShowMessage(Language.GetString("#0134"));

                                    ClearInput();

                                    return;
                                }
                            }
                            else
                            {
                                _isCancel = false;

                                ShowMessage("");

                                return;
                            }
                        }


                        int delPos;
                        // A line number typed before the delete key (1 is the first line, as the
                        // grid shows it) selects the row to delete. Anything outside 1 to Count
                        // falls back to the current row.
                        delPos = Gfunc.TypeToInt(this.InputText, 0) - 1;

                        if (delPos < 0 || delPos >= bindingSaleFlow.Count)
                        {
                            delPos = bindingSaleFlow.Position;
                        }

                        // The row is read before removal, because its fields are needed afterwards
                        // for the quantity adjustment, the message and the logs.
                        t_rm_saleflow delSaleFlow = bindingSaleFlow[delPos] as t_rm_saleflow;

                        // Lines with pro_flag "1" cannot be deleted with this key.
                        if (delSaleFlow.pro_flag == "1")
                        {
                            ShowMessage(Language.GetString("#0135"));

                            ClearInput();

                            return;
                        }

                        if (bindingSaleFlow.Position >= 1)
                        {
                            bindingSaleFlow.Position = bindingSaleFlow.Count - 2;
                        }

                        bindingSaleFlow.RemoveAt(delPos);

                        //商品删除时减少内存相对应的商品数量
                        bindingSaleFlow.MoveLast();
                        // The in-memory quantity is reduced only for lines with a non-zero price.
                        if (delSaleFlow.sale_price != 0)
                        {
                            SaleQtyDecInPLU(_listSaleFlow, delSaleFlow, delSaleFlow.sale_qnty);
                        }

                        //重置销售流水行数据
                        ResetSaleFlowData();

                        bindingSaleFlow.ResetBindings(false);

                        bindingSaleFlow.Position = bindingSaleFlow.Count - 1;

                        GvSaleFlow.Refresh();

                        SetTotalAmt();

                        RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);

                        ShowMessage(string.Format(Language.GetString("#0136"), delSaleFlow.item_no + " " + delSaleFlow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint)));

                        // The log amount is quantity times price, e.g. 2 × 3.50 gives 7.00.
                        RetailGlobal.Bll.WriteRetailLog("DEL", delSaleFlow.sale_qnty * delSaleFlow.sale_price, "", oper, delSaleFlow.item_no, delSaleFlow.sale_price, false);

                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, string.Format(Language.GetString("#0136"), delSaleFlow.item_no + " " + delSaleFlow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint)),
                            string.Format(Language.GetString("#0136"), delSaleFlow.item_no + " " + delSaleFlow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint)), 1);

                        ClearInput();
                    }
                }
                else
                {
                    ShowMessage(Language.GetString("#0022"));
                }

            }
            else if (_posState == PosOpState.PAY)
            {
                if (bindingPayFlow.Count > 0)
                {
                    // Both totals are captured before the payment is removed, so the message below
                    // can show the balance after removal.
                    decimal totalPayAmt = GetTotalPayedAmt();
                    decimal balanceAmt = BalancePayAmt;

                    decimal dRate = 1;
                    string payName = "";
                    t_rm_payflow payRow = bindingPayFlow.Current as t_rm_payflow;

                    RetailGlobal.Bll.GetPaymentInfo(payRow.pay_way.ToUpper(), ref payName, ref dRate);

                    // A stored-value payment is reversed through the card dialog. If the dialog
                    // returns a zero amount, the method returns and the payment row stays.
                    if (payRow.pay_way.ToUpper() == "SAV")
                    {
                        FrmPaySavCard frmPaySavCard =
                             new FrmPaySavCard(SavPayState.PayCancel, payRow.pay_amount,
                                payRow.card_no, _listSaleFlow);

                        frmPaySavCard.ShowDialog();

                        if (frmPaySavCard.SavCardAmt == 0)
                        {
                            ShowMessage(string.Format(Language.GetString("0077"), payName));

                            return;
                        }
                    }
                    //解决礼品卡被删除再付款时，礼品卡再次判断可以使用。
                    else if (RetailGlobal.IsCertUse && payRow.pay_way.ToUpper() == "SHP" && (RetailGlobal.ProductCode == "hbposev9"
                        && (!string.IsNullOrEmpty(payRow.card_no))))
                    {
                        if (RetailGlobal.IsCertUse)
                        {
                            RetailGlobal.Bll.UpdateGift(payRow.card_no, Gfunc.GetFlowNo(), false, RetailGlobal.IsBranch);
                        }
                        else
                        {
                            RetailGlobal.Bll.UpdateGift(payRow.card_no, Gfunc.GetFlowNo(), false, false);
                        }
                    }

                    // Only the selected payment row is removed.
                    bindingPayFlow.RemoveCurrent();

                    GvPayFlow.Refresh();

                    SetTotalAmt();

                    // Remaining due is balance minus paid plus the removed amount. For example,
                    // 100 − 60 + 20 gives 60 still to pay.
                    ShowMessage(string.Format(Language.GetString("#0137"), (balanceAmt - totalPayAmt + payRow.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));
                }
                else
                {
                    //取消整单时检查权限
                    if (!Gfunc.PosCheckGrant(ref oper, PosGrant.DeleteAll, ref _msgString))
                    {
                        ShowMessage(_msgString);

                        ClearInput();

                        return;
                    }

                    // The local print_cancel_all setting defaults to "1", so a cancel receipt is
                    // printed unless it is turned off.
                    if (Gfunc.GetLocalSysParam("pos", "print_cancel_all", "1", RetailGlobal.InitFile) == "1")
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        // Without immediate printing, the header, items and payments are printed
                        // here before the cancel line.
                        if (!RetailGlobal.IsPrintAtOnce)
                        {
                            if (!_bIsPrintTitle)
                            {
                                RetailGlobal.PosPrinter.HeaderEmptyLine();
                            }

                            PrintHeader();

                            PrintSaleItem(_listSaleFlow);

                            PrintPayInfo(_listPayFlow, _listSaleFlow);
                        }

                        PrintOut(Language.GetString("#0226") + RetailGlobal.CashierNo, false);

                        PrintFooter(false);
                    }

                    // Each line is logged as "ALD" with its price times quantity.
                    foreach (t_rm_saleflow saleFlow in bindingSaleFlow)
                    {
                        RetailGlobal.Bll.WriteRetailLog("ALD", saleFlow.sale_price * saleFlow.sale_qnty, "", oper, saleFlow.item_no, saleFlow.sale_price, true);
                    }

                    string tempStr = Language.GetString("#0140") + oper;

                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, tempStr, tempStr, 1);

                    // The state is set to CHG before the temporary data is deleted and
                    // ResetSaleState runs.
                    _posState = PosOpState.CHG;

                    if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                    {
                        RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                        RetailGlobal.PosPrinter.PrintCut();
                        PrintTitle(true);
                        _bIsPrintTitle = true;
                    }
                    RetailGlobal.PosPrinter.ClosePrinter();

                    // The stored temporary sale data is deleted as part of cancelling the whole
                    // bill.
                    RetailGlobal.Bll.DeleteTempData();

                    ResetSaleState();

                    tblPanelBalance.Visible = false;

                    ShowMessage(Language.GetString("#0160"));
                }
            }
            else
            {
                // In any state other than NORMAL or PAY, the key only shows a message.
                ShowMessage(Language.GetString("#0022"));
            }
        }

        /// <summary>
        /// F6功能键（找零） 
        /// </summary>
        private void FunKeyGUT()
        {
        }

        /// <summary>
        /// F7功能键（营业员切换） 
        /// </summary>
        private void FunKeySaleMan()
        {
            string strSaleMan, strSaleName;

            string strTemp = "";

            FrmInputSaler frmInputSaler = new FrmInputSaler();

            DialogResult result = frmInputSaler.ShowDialog();

            // Cancelling the dialog leaves RetailGlobal.SaleMan as it was and only shows a
            // message.
            if (result == DialogResult.Cancel)
            {
                strTemp = Language.GetString("#0171");
            }
            else
            {
                strSaleMan = frmInputSaler.SaleMan;

                strSaleName = frmInputSaler.SaleName;

                // The new salesperson is set globally, so later lines and held bills use it.
                RetailGlobal.SaleMan = strSaleMan;

                SetSaleMan();

                strTemp = string.Format("{0}[{1}]{2}", Language.GetString("#0172"), strSaleMan, strSaleName);

                lbSaleMan.Text = string.Format("[{0}]{1}", strSaleMan, strSaleName);

                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, strTemp, strTemp, 1);
            }

            ShowMessage(strTemp);

            ClearInput();
        }

        /// <summary>
        /// Builds the receipt title lines: the store title, centred and in large font when
        /// PrtBigFont is set; up to four extra lines from TitleAlpha1 to TitleAlpha4, each aligned
        /// by GetTextAlign on its raw setting and skipped when GetRealString returns empty; and a
        /// practice-mode line. The lines are printed only when isPrint is true, but the list is
        /// always returned.
        /// </summary>
        private List<PrintString> PrintTitle(bool isPrint)
        {
            List<PrintString> printStrings = new List<PrintString>();

            //门店名称
            if (!string.IsNullOrEmpty(RetailGlobal.Title))
            {
                if (RetailGlobal.PrtBigFont)
                {
                    printStrings.Add(new PrintString(RetailGlobal.Title, RetailGlobal.PrtLen, TextAlign.Center, true));
                }
                else
                {
                    printStrings.Add(new PrintString(RetailGlobal.Title, RetailGlobal.PrtLen, TextAlign.Center, false));
                }
            }

            string strTemp = Gfunc.GetRealString(RetailGlobal.TitleAlpha1);
            if (!string.IsNullOrEmpty(strTemp))
            {
                printStrings.Add(new PrintString(strTemp, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha1)));
            }

            string strTemp1 = Gfunc.GetRealString(RetailGlobal.TitleAlpha2);
            if (!string.IsNullOrEmpty(strTemp1))
            {
                printStrings.Add(new PrintString(strTemp1, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha2)));
            }

            string strTemp2 = Gfunc.GetRealString(RetailGlobal.TitleAlpha3);
            if (!string.IsNullOrEmpty(strTemp2))
            {
                printStrings.Add(new PrintString(strTemp2, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha3)));
            }

            string strTemp3 = Gfunc.GetRealString(RetailGlobal.TitleAlpha4);
            if (!string.IsNullOrEmpty(strTemp3))
            {
                printStrings.Add(new PrintString(strTemp3, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha4)));
            }

            //该笔交易为练习笔
            if (RetailGlobal.IsStudyFlag)
            {
                printStrings.Add(new PrintString(Language.GetString("#0276")));
            }

            if (isPrint)
            {
                PrintOut(printStrings);
            }

            return printStrings;
        }

        /// <summary>
        /// 打印小票头部信息（店名)
        /// </summary>
        public bool PrintHeader()
        {
            // Delegates to the two-argument overload, passing null for both arguments.
            return PrintHeader(null, null);
        }
    }
}
