/*
 * Handles the payment keys and several menu keys of the POS main form. The pay keys require the
 * PAY state, turn typed input or a dialog result into an amount, and pass it with a pay-way code
 * to PosPayAmt. PosPayAmt converts the amount by the pay way's rate and runs any dialog that code
 * needs. It then adds a payment row, plus optional change and rounding rows, to bindingPayFlow.
 * Once the balance is covered, or for any sale way other than Sale, it saves the bill, opens the
 * drawer and prints receipts. The other keys query and reprint a past bill, mark an item as a
 * gift, edit a memo, download data or open permission-checked dialogs, all sharing _posState,
 * _inputText, _vipInfo and the sale and pay lists behind the binding sources.
 */
#region
using System;
using System.Data;
using System.Management;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using iShop4POS.BLL;
using iShop4POS.Commen;
using iShop4POS.MODEL;
using MessageBox = System.Windows.Forms.MessageBox;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace iShop4POS
{
    /// <summary>
    ///     POS主界面类
    /// </summary>
    public partial class FrmMain : Form
    {
        #region
        /// <summary>
        ///   付款方法
        /// </summary>
        /// <param name="payWay">付款方式</param>
        /// <returns></returns>
        private bool PosPayAmt(string payWay, decimal payAmt)
        {
            // Becomes true only when the SAV card used is the current VIP's own card; it is passed
            // to GetVipCurConsumeAcc after the bill is saved.
            bool chuhuo = false;
            string payName = "";
            string cardNo = "";
            string outPayName = "";
            // Rate filled by GetPaymentInfo; a rate of exactly 1 makes the row record coin_no
            // "RMB" whatever the pay way.
            decimal convertAmt = 1; //汇率


            decimal convertMoney = 0; //折合币值
            decimal payedAmt = 0; //已付金额
            // Reused below to hold the rate of the pay way chosen for change, and used as the
            // divisor of the change amount.
            decimal outPayAmt = 0; //找零金额
            // Computed as payedAmt + convertMoney - BalancePayAmt: positive means change is due,
            // negative means money is still owed, zero is exact. Example: balance 100, already
            // paid 30, tender 80 gives 10.
            decimal remindAmt = 0; //余额
            t_rm_payflow payflow = null; //当前付款方式
            t_rm_payflow payflowChg = null; //付款方式

            string memo = string.Empty;
            string payMsg = string.Empty; //付款提示
            // An unknown pay way is rejected before any row or state is touched.
            if (!RetailGlobal.Bll.GetPaymentInfo(payWay, ref payName, ref convertAmt))
            {
                ShowMessage(string.Format(Language.GetString("#0070"), payWay));
                return false;
            }

            // Every "remaining amount" below is BalancePayAmt minus this total.
            payedAmt = GetTotalPayedAmt();

            //处理付款

            if (payWay == "SAV")
            {
                // Card payment is refused in training mode before the card dialog opens.
                if (RetailGlobal.IsStudyFlag)
                {
                    MessageBox.Show(string.Format(Language.GetString("#813"), "储值卡付款"), RetailGlobal.AppTitle);
                    return false;
                }
                //1.储值卡付款处理
                decimal srcAmt = BalancePayAmt - payedAmt;
                FrmPaySavCard frmSaveCard = null;
                // A Sale opens the card dialog in pay mode with no card number; any other sale way
                // opens it in refund mode with ReturnSavCardNo preset.
                if (CurSaleWay == PosSaleWay.Sale)
                {
                    frmSaveCard = new FrmPaySavCard(SavPayState.PayAmt, srcAmt, "", _listSaleFlow);
                }
                else
                {
                    frmSaveCard = new FrmPaySavCard(SavPayState.BackAmt, srcAmt, ReturnSavCardNo, _listSaleFlow);
                }
                DialogResult diagResult = frmSaveCard.ShowDialog();
                if (diagResult == DialogResult.OK)
                {
                    // The amount the caller passed is replaced by the dialog's SavCardAmt a few
                    // lines down.
                    if (_vipInfo.card_id.Trim().Equals(frmSaveCard.SavCardId))
                    {
                        chuhuo = true; //储值卡本人使用
                    }
                    _storeNum = frmSaveCard.SavCardId;
                    cardNo = frmSaveCard.SavCardId;
                    payAmt = frmSaveCard.SavCardAmt;
                    // When no VIP is attached yet, the card number is looked up as a VIP; if
                    // found, it becomes the sale's VIP and is saved with the bill.
                    if (!_vipSaleState && !cardNo.Equals(string.Empty))
                    {
                        
                        t_rm_vip_info vipInfoTmp = CommonMethod.GetVipInfo(cardNo, true, RetailGlobal.VipdctType);
                        if (vipInfoTmp != null)
                        {
                            _vipSaleState = true;
                            _vipInfo = vipInfoTmp;
                        }
                    }


                    // A zero card amount aborts the payment with nothing recorded.
                    if (payAmt == 0)
                    {
                        _msgString = string.Format(Language.GetString("#0077"), payName);
                        ShowMessage(_msgString);
                        ClearInput();

                        return false;
                    }


                    convertMoney = payAmt;
                    remindAmt = payedAmt + convertMoney - BalancePayAmt;
                    // The memo records how the card amount splits between card balance and
                    // stored-value items; each part is added only when above zero.
                    if (frmSaveCard.SavMoney > 0)
                        memo = string.Format("储值卡付款{0} ", frmSaveCard.SavMoney.ToString("0.00"));
                    if (frmSaveCard.SvpMoney > 0)
                        memo += string.Format("储值项目{0}", frmSaveCard.SvpMoney.ToString("0.00"));
                }
            }

            //电子付款



            if (payWay != "SHP")
            {
                // Every pay way except SHP passes here; CHQ, CRD and VIP then overwrite
                // convertMoney with their dialog amounts. The decimal count is the second
                // character of PosSaleAmtPoint, which is also used as a ToString format, so a
                // format such as "F2" rounds to 2 places. Example: 50 HKD at rate 0.9 gives 45.00;
                // with balance 100 and 30 paid, remindAmt is 30 + 45 - 100 = -25.
                convertMoney = Math.Round(payAmt * convertAmt,
                    Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                remindAmt = payedAmt + convertMoney - BalancePayAmt;
                // Change above GivChgMaxAmt is refused before any row is added, so the cashier can
                // re-enter a smaller amount.
                if (remindAmt > RetailGlobal.GivChgMaxAmt)
                {
                    _msgString = string.Format(Language.GetString("#0072"), RetailGlobal.GivChgMaxAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                    ShowMessage(_msgString);
                    ClearInput();
                    return false;
                }

                // The prompt shown after the row is added depends on the currency; the three
                // branches differ only in their resource key.
                if (payWay == "HKD")
                {
                    payMsg = string.Format(Language.GetString("#02013"), convertMoney.ToString(RetailGlobal.PosSaleAmtPoint));
                }
                else if (payWay == "USD")
                {
                    payMsg = string.Format(Language.GetString("#02014"), convertMoney.ToString(RetailGlobal.PosSaleAmtPoint));
                }
                else
                {
                    payMsg = string.Format(Language.GetString("#02012"), convertMoney.ToString(RetailGlobal.PosSaleAmtPoint));
                }
            }

            //特殊处理付款方式,存储券,vip积分
            if (payWay == "CHQ" || payWay == "CRD")
            {
                // CHQ and CRD share FrmPayCardNo with different resource titles; both are preset
                // to the remaining amount.
                FrmPayCardNo frmPayCardNo = null;
                switch (payWay)
                {
                    case "CHQ":
                        frmPayCardNo = new FrmPayCardNo(Language.GetString("#0074"), Language.GetString("#0078"), BalancePayAmt - payedAmt);
                        break;
                    case "CRD":
                        frmPayCardNo = new FrmPayCardNo(Language.GetString("#0075"), Language.GetString("#0079"),
                                                        BalancePayAmt - payedAmt);
                        
                        break;
                }
                // This dialog reports cancel through IsCancel rather than its DialogResult.
                frmPayCardNo.ShowDialog();
                if (frmPayCardNo.IsCancel)
                {
                    _msgString = string.Format(Language.GetString("#0077"), payName);
                    ShowMessage(_msgString);
                    ClearInput();
                    return false;
                }
                cardNo = frmPayCardNo.ReturnId;
                memo = frmPayCardNo.ReturnMemo;
                // The dialog amount is taken as is, without the rate multiply applied above.
                convertMoney = payAmt = frmPayCardNo.payAmt;
                remindAmt = payedAmt + convertMoney - BalancePayAmt;
                if (payWay == "CHQ")
                {
                    payMsg = string.Format(Language.GetString("#0074"));
                }
                else if (payWay == "CRD")
                {
                    payMsg = string.Format(Language.GetString("#0075"));
                }
            }
            else if (payWay == "SHP") //购物券
            {
                // SHP needs the server connection; when the test fails nothing is recorded.
                if (!RetailGlobal.ServerBll.TestConnection())
                {
                    MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    return false;
                }
                FrmPayGWQ frmPayGWQ = new FrmPayGWQ(BalancePayAmt - payedAmt, _listSaleFlow);
                DialogResult diagResult = frmPayGWQ.ShowDialog();
                // Only Cancel aborts; any other dialog result goes on to use the voucher.
                if (diagResult == DialogResult.Cancel)
                {
                    _msgString = string.Format(Language.GetString("#0077"), payName);
                    ShowMessage(_msgString);
                    return false;
                }
                cardNo = frmPayGWQ.ReturnId;
                memo = frmPayGWQ.ReturnMemo;
                convertMoney = payAmt = frmPayGWQ.ReturnMoney;


                // With system parameter pos_check_gwqid set to "1", a voucher number is refused if
                // CheckQwqUsed reports it used for this branch, or if an SHP row with the same
                // card_no is already in this bill.
                if (RetailGlobal.Bll.GetSysParm("pos_check_gwqid") == "1")
                {
                    if (RetailGlobal.Bll.CheckQwqUsed(RetailGlobal.BranchNo, cardNo))
                    {
                        _msgString = string.Format(Language.GetString("#0082"), cardNo);
                        ShowMessage(_msgString);
                        return false;
                    }

                    foreach (t_rm_payflow temp in _listPayFlow)
                    {
                        if (temp.pay_way == "SHP" && temp.card_no == cardNo)
                        {
                            _msgString = string.Format(Language.GetString("#0082"), cardNo);
                            ShowMessage(_msgString);
                            return false;
                        }
                    }
                }

                // SHP skipped the rate block, so its overpayment is computed only here and is
                // handled by the SHP change branch below.
                remindAmt = payedAmt + convertMoney - BalancePayAmt;
                payMsg = string.Format(Language.GetString("#02011"), cardNo, convertMoney.ToString(RetailGlobal.PosSaleAmtPoint));
            }
            else if (payWay.ToUpper() == "VIP")
            {
                // VIP points need a VIP card on the sale, a server connection and normal
                // (non-training) mode. The code comparison uses ToUpper, so "vip" also matches.
                if (string.IsNullOrEmpty(_vipInfo.card_id))
                {
                    ShowMessage(Language.GetString("#01996"));
                    return false;
                }
                if (!RetailGlobal.ServerBll.TestConnection())
                {
                    MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    return false;
                }
                if (RetailGlobal.IsStudyFlag)
                {
                    MessageBox.Show("培训模式下不能使用积分付款！", RetailGlobal.AppTitle);
                    return false;
                }

                FrmPayScore frmPayScore = new FrmPayScore(_vipInfo, BalancePayAmt - payedAmt, CurSaleWay);
                DialogResult diagResult = frmPayScore.ShowDialog();
                if (diagResult == DialogResult.Cancel)
                {
                    _msgString = string.Format(Language.GetString("#0077"), payName);
                    ShowMessage(_msgString);
                    return false;
                }
                cardNo = frmPayScore.ReturnId;
                memo = frmPayScore.ReturnMemo;
                convertMoney = payAmt = frmPayScore.ReturnMoney;
                remindAmt = payedAmt + convertMoney - BalancePayAmt;
                payMsg = string.Format("会员积分付款{0}元", convertMoney.ToString(RetailGlobal.PosSaleAmtPoint));
            }
            // A zero amount is refused when the sale total is positive; a sale total of zero or
            // less may still add a zero-amount row and complete the bill.
            if (payAmt == 0 && SaleTotalAmt > 0)
            {
                ShowMessage(string.Format(Language.GetString("#0576")));
                return false;
            }
            // The payment row is built from the amounts worked out above; the change branches may
            // still trim pay_amount and convert_amt.
            payflow = new t_rm_payflow();
            payflow.pay_way = payWay; //付款方式
            payflow.pay_name = payName; //付款方式名
            payflow.coin_no = convertAmt == 1 ? "RMB" : payWay; //兑换币种
            payflow.coin_rate = convertAmt;
            payflow.sale_amount = SaleTotalAmt; //交易总额
            payflow.pay_amount = payAmt; //付款实际金额
            payflow.card_no = cardNo; //付款券号
            payflow.convert_amt = convertMoney; //折合金额
            // The CurSaleWay enum value is converted to a char code; the rounding-row test below
            // compares it with 'B'.
            payflow.sell_way = Convert.ToChar(CurSaleWay);
            payflow.vip_no = VipInfo.card_flowno;
            payflow.card_id = VipInfo.card_id;

            payflow.oper_id = RetailGlobal.CashierNo; //收银员
            payflow.oper_date = DateTime.Now; //操作时间
            // ReturnSrcFlowNo is copied onto every row built here, including change and rounding
            // rows.
            payflow.voucher_no = ReturnSrcFlowNo; //原始流水号(用于退货时)
            payflow.memo = memo; //单据备注

              //处理找零逻辑


            if (remindAmt > 0)
            {
                // For SHP, the excess always becomes a second row. With IsShpPayChg, that row
                // repeats SHP with sell_way 'D'. Otherwise the voucher row is cut to the remaining
                // amount and the excess goes to an SHC row. Example: balance 100, paid 70, voucher
                // 50: remindAmt 20, the SHP row becomes 30 and the SHC row 20.
                if (payflow.pay_way == "SHP")
                {
                    //输入购物券时多余金额找储值卡
                    payflowChg = new t_rm_payflow();
                    if (RetailGlobal.IsShpPayChg)
                    {
                        payflowChg.pay_way = payflow.pay_way;
                        payflowChg.pay_name = payflow.pay_name + Language.GetString("#0073");
                        payflowChg.sell_way = 'D';
                    }
                    else
                    {
                        // The chained assignment sets convert_amt and pay_amount to the same
                        // remaining amount.
                        payflow.convert_amt = payflow.pay_amount = BalancePayAmt - payedAmt;
                        RetailGlobal.Bll.GetPaymentInfo("SHC", ref outPayName, ref outPayAmt);
                        payflowChg.pay_way = "SHC";
                        // The SHC name comes from GetPaymentInfo, or the code itself when no name
                        // is returned; the change row keeps rate 1 and coin "RMB" below.
                        payflowChg.pay_name = outPayName == "" ? "SHC" : outPayName;
                    }

                    payflowChg.coin_no = "RMB";
                    payflowChg.coin_rate = 1;
                    payflowChg.sale_amount = SaleTotalAmt;
                    payflowChg.pay_amount = remindAmt;
                    payflowChg.card_no = "";
                    payflowChg.convert_amt = remindAmt;
                    payflowChg.card_id = VipInfo.card_id;
                    payflowChg.vip_no = VipInfo.card_flowno;
                    payflowChg.oper_id = RetailGlobal.CashierNo;
                    payflowChg.oper_date = DateTime.Now;
                    payflowChg.voucher_no = ReturnSrcFlowNo;
                }
                else if (RetailGlobal.IsRecordGivChg)
                {
                    // With IsRecordGivChg, change is a separate row marked 'D'. An RMB payment
                    // gives change in RMB using its own name and rate; any other way asks the
                    // cashier for the change pay way, and Cancel aborts the whole payment before
                    // any row is added.
                    string tmpPayWay = "RMB";
                    if (payflow.pay_way == "RMB")
                    {
                        tmpPayWay = payflow.pay_way;
                        outPayName = payflow.pay_name;
                        outPayAmt = payflow.coin_rate;
                    }
                    else
                    {
                        FrmPayWay frmPayWay = new FrmPayWay(tmpPayWay, 0);
                        DialogResult diagChg = frmPayWay.ShowDialog();
                        // ReturnPayWay is read before the Cancel check, but on Cancel the method
                        // returns without using it.
                        tmpPayWay = frmPayWay.ReturnPayWay;
                        if (diagChg == DialogResult.Cancel)
                        {
                            _msgString = string.Format(Language.GetString("#0077"), payName);
                            ShowMessage(_msgString);
                            return false;
                        }
                        else
                        {
                            RetailGlobal.Bll.GetPaymentInfo(frmPayWay.ReturnPayWay, ref outPayName, ref outPayAmt);
                        }
                    }

                    payflowChg = new t_rm_payflow();
                    payflowChg.pay_way = tmpPayWay;
                    payflowChg.pay_name = outPayName + Language.GetString("#0073");
                    payflowChg.coin_no = outPayAmt == 1 ? "RMB" : tmpPayWay; //兑换币种
                    payflowChg.coin_rate = outPayAmt;
                    payflowChg.sale_amount = SaleTotalAmt;
                    // pay_amount is the change in the chosen currency and convert_amt keeps the
                    // local amount. Example: change 20 at rate 0.8 gives pay_amount 25.00.
                    payflowChg.pay_amount = Math.Round(remindAmt / outPayAmt,
                        Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                    payflowChg.convert_amt = remindAmt;
                    payflowChg.card_no = "";
                    payflowChg.sell_way = 'D';
                    payflowChg.card_id = VipInfo.card_id;
                    payflowChg.vip_no = VipInfo.card_flowno;
                    payflowChg.oper_id = RetailGlobal.CashierNo;
                    payflowChg.oper_date = DateTime.Now;
                    payflowChg.voucher_no = ReturnSrcFlowNo;
                }
                else
                {
                    // With no change row, the payment row is trimmed to exactly the remaining
                    // balance in its own currency, and the excess is stored in chg_amt. Example:
                    // remaining 70, tendered 100 at rate 1: pay_amount 70, convert_amt 70, chg_amt
                    // 30.
                    payflow.pay_amount = Math.Round((BalancePayAmt - payedAmt) / payflow.coin_rate,
                        Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                    payflow.convert_amt = BalancePayAmt - payedAmt;
                    payflow.chg_amt = remindAmt;
                }
            }
            // flow_id is a 1-based sequence taken from the current count just before each Add, so
            // a change row always follows its payment row.
            payflow.flow_id = bindingPayFlow.Count + 1; //付款行号
            bindingPayFlow.Add(payflow);
            if (payflowChg != null)
            {
                payflowChg.flow_id = bindingPayFlow.Count + 1; //付款行号
                bindingPayFlow.Add(payflowChg);
            }

            // The rounding row is added when payment is not short, the sale total differs from
            // BalancePayAmt + _minusMoney, and the row is not 'B'. Its amount is that difference,
            // and its convert_amt is 0. Example: total 100.37, balance 100.00, _minusMoney 0 gives
            // a CHG row of 0.37.
            if (remindAmt >= 0 && SaleTotalAmt != BalancePayAmt + _minusMoney && payflow.sell_way != 'B') //抹零处理,退货时不扣抹零
            {
                //添加抹零付款行
                t_rm_payflow pay = new t_rm_payflow();
                pay.pay_way = "CHG";
                pay.pay_name = "抹零";
                pay.coin_no = "RMB";
                pay.coin_rate = 1;
                pay.sale_amount = SaleTotalAmt;
                pay.pay_amount =
                    Math.Round(SaleTotalAmt - BalancePayAmt - _minusMoney,
                               Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                pay.convert_amt = 0;
                pay.card_no = "";
                pay.sell_way = 'A';
                pay.card_id = VipInfo.card_id;
                pay.vip_no = VipInfo.card_flowno;
                pay.oper_id = RetailGlobal.CashierNo;
                pay.oper_date = DateTime.Now;
                pay.voucher_no = ReturnSrcFlowNo;

                pay.flow_id = bindingPayFlow.Count + 1; //付款行号
                bindingPayFlow.Add(pay);
            }

            // Moves the grid to the last row added.
            bindingPayFlow.Position = bindingPayFlow.Count - 1;
            SetTotalAmt();
            ShowMessage(payMsg);
            ClearInput();
            // The pay rows are saved as temporary data after every payment; DeleteTempData below
            // clears them only once the bill has been saved or training mode skipped saving.
            RetailGlobal.Bll.SaveTempPayRow(_listPayFlow);
            // A Sale that still owes money returns here and stays in PAY for the next payment; any
            // other sale way finishes the bill even when short.
            if (CurSaleWay == PosSaleWay.Sale && remindAmt < 0)
            {
                return true;
            }

            //2012/11/27 如果尾款已付清，则将交易流水和付款流水写入数据库，并且执行其他保存操作。
            SetPosState(PosOpState.CHG);
            // From here the bill is complete and the form moves to the change state.
            _isCHG = true;
            // Training mode skips every database write but still clears temp data, opens the
            // drawer and prints.
            if (!RetailGlobal.IsStudyFlag)
            {
                try
                {
                    // The same flow number is used to save the bill and to read the VIP's current
                    // consumption afterwards.
                    var flowno = Gfunc.GetFlowNo();
                    try
                    {
                        // The VIP record is passed only when _vipSaleState is set; otherwise the
                        // bill is saved without one.
                        RetailGlobal.Bll.SavePosBill(flowno.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(),
                                                     RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId,
                                                     RetailGlobal.CashierNo,
                                                     _vipSaleState ? _vipInfo : null, _listSaleFlow, _listPayFlow);
                      
                        lbVipName.Text = "";
                        // Gift records are updated from the pay rows only when IsCertUse is on.
                        if (RetailGlobal.IsCertUse) //购物券修改：单上每张购物券
                        {
                            RetailGlobal.Bll.UpdateGift(_listPayFlow);
                        }
                        RetailGlobal.Bll.UpdateSoldqty(_listSaleFlow);
                        if (_vipSaleState)
                        {
                            // _vipCurPoint keeps this value until the receipts below are printed,
                            // and is then reset to 0.
                            _vipCurPoint = RetailGlobal.Bll.GetVipCurConsumeAcc(flowno, chuhuo);
                        }
                       
                    }

                    catch (Exception ex)
                    {
                        // The inner failure is rethrown with a resource prefix. The outer catch
                        // shows it and returns false, so the drawer, printing and DeleteTempData
                        // are skipped and the temp pay rows stay.
                        throw new Exception(Language.GetString("#02017") + ex.Message);
                    }

                    // The sale and pay logs are written only after every save call above has
                    // succeeded.
                    Gfunc.WriteSaleFlowLog(_listSaleFlow);
                    Gfunc.WritePayFlowLog(_listPayFlow);
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "数据保存成功!", "付款数据保存成功,交易完毕。", 2);

                }
                catch (Exception err)
                {
                    MessageBox.Show(Language.GetString("#0096") + "\r\n\r\n" + err.Message, RetailGlobal.AppTitle);
                    return false;
                }
            }
            //清除本机临时文件数据
            RetailGlobal.Bll.DeleteTempData();
            //查看是否有需要打开钱箱的银联付款方式
            bool blkOpenDraw = false;
            // The drawer opens if any row has a pay way other than SAV, CRD or CHQ; change and CHG
            // rounding rows count as well.
            foreach (t_rm_payflow pay in _listPayFlow)
            {
                if (!(pay.pay_way == "SAV") && !(pay.pay_way == "CRD") && !(pay.pay_way == "CHQ"))
                {
                    blkOpenDraw = true;
                    break;
                }
            }

            //付款完毕，打印小票
            if (blkOpenDraw && RetailGlobal.IsOpenDrawerAfterPay) //如果有使用储值卡付款,收券付款,飞票付款,不打开钱箱
            {
                OpenCashbox();
            }
            // The total passes equal BillPrtNum + svnum, where svnum is 1, or 2 when
            // IsCardPrtTwich is on and a SAV row exists. Example: BillPrtNum 1 with a SAV row
            // gives 3 passes.
            int num = 1; //打印小票数量
            int svnum = 1;
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

            //如果选项大于1则重复打印，如果包含储值卡付款则打印2次
            if (RetailGlobal.IsCardPrtTwich)
            {
                foreach (t_rm_payflow t_Rm_Payflow in _listPayFlow)
                {
                    if (t_Rm_Payflow.pay_way.ToUpper() == "SAV")
                    {
                        svnum = 2;
                        break;
                    }
                }
            }

            num = RetailGlobal.BillPrtNum + svnum;


            // Each pass prints the header and items only when IsPrtAfterPay is on and
            // IsPrintAtOnce is off; pay info and footer are printed on every pass.
            for (; num > 0; num--)
            {
                //顾客小票是全打模式
                if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
                {
                    // When no title was printed, blank lines are added first: NumHeaderNL line
                    // breaks queued in _listWinPrtStr for a Windows printer, or HeaderEmptyLine
                    // otherwise.
                    if (!_bIsPrintTitle)
                    {
                        if (RetailGlobal.PosPrinter.IsWindowPrinter)
                        {
                            for (int i = 0; i < RetailGlobal.NumHeaderNL; i++) //多打印几行，好裁纸
                            {
                                _listWinPrtStr.Add(new t_pos_printer_out()
                                                       {
                                                           BigFont = false,
                                                           Text = "\r\n"
                                                       });
                            }
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.HeaderEmptyLine();
                        }
                    }
                    PrintHeader();
                    PrintSaleItem(_listSaleFlow);
                }

                PrintPayInfo(_listPayFlow, _listSaleFlow);
                PrintFooter(true);
            }
            RetailGlobal.PosPrinter.ClosePrinter();
            // After printing, the sale man resets to "9999" and the VIP consumption value is
            // cleared for the next sale.
            RetailGlobal.SaleMan = "9999";
            _vipCurPoint = 0;
            return true;
        }

        /// <summary>
        ///   人民币付款
        /// </summary>
        private void FunKeyRMB()
        {
            // RMB payment. The remaining amount is read from the lbRemainAmt label text, so that
            // label must hold a number or Convert.ToDecimal throws.
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            decimal payAmt = 0;
            _inputText = _inputText.Trim();
            decimal waitPayAmt = Convert.ToDecimal(lbRemainAmt.Text);
            // Empty input while money is owed is filled with BalancePayAmt when IsPayAll is on;
            // otherwise it is refused.
            if (waitPayAmt > 0 && _inputText.Length == 0) //输入总金额是否大于0
            {
                if (RetailGlobal.IsPayAll)
                {
                    _inputText = BalancePayAmt.ToString();
                }
                else
                {
                    ShowMessage(Language.GetString("#0068"));
                    ClearInput();
                    return;
                }
            }
            // When nothing is owed, parsing is skipped and PosPayAmt gets 0. That is refused for a
            // positive sale total, but lets a zero-total bill complete.
            if (waitPayAmt > 0 && !decimal.TryParse(_inputText, out payAmt))
            {
                ShowMessage(Language.GetString("#0069"));
                ClearInput();
                return;
            }

            // Any exception from PosPayAmt is rethrown with only its message.
            try
            {
                if (!PosPayAmt("RMB", payAmt))
                    return;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        ///   港币付款
        /// </summary>
        private void FunKeyHKD()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            decimal payAmt = 0;
            _inputText = _inputText.Trim();
            // Unlike RMB, HKD always needs a typed amount; there is no pay-all fallback. The rate
            // is applied inside PosPayAmt.
            if (_inputText.Length == 0) //输入总金额是否大于0
            {
                ShowMessage(Language.GetString("#0068"));
                ClearInput();
                return;
            }
            if (!decimal.TryParse(_inputText, out payAmt))
            {
                ShowMessage(Language.GetString("#0069"));
                ClearInput();
                return;
            }
            PosPayAmt("HKD", payAmt);
        }

        /// <summary>
        ///   美金付款
        /// </summary>
        private void FunKeyUSD()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            decimal payAmt = 0;
            _inputText = _inputText.Trim();
            // USD follows the same checks as HKD; the typed amount is in dollars and converted by
            // the USD rate in PosPayAmt.
            if (_inputText.Length == 0) //输入总金额是否大于0
            {
                ShowMessage(Language.GetString("#0068"));
                ClearInput();
                return;
            }
            if (!decimal.TryParse(_inputText, out payAmt))
            {
                ShowMessage(Language.GetString("#0069"));
                ClearInput();
                return;
            }
            PosPayAmt("USD", payAmt);
        }

        /// <summary>
        ///   支票付款
        /// </summary>
        private void FunKeyCEK()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            decimal payAmt = 0;
            // The remaining balance is only the dialog's preset; the CHQ dialog supplies the
            // amount actually recorded.
            payAmt = BalancePayAmt - GetTotalPayedAmt();
            PosPayAmt("CHQ", payAmt);
        }

        /// <summary>
        ///   现金券付款
        /// </summary>
        private void FunKeyCRD()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            decimal payAmt = 0;
            // As with CHQ, the remaining balance only presets the CRD dialog, which returns the
            // real amount.
            payAmt = BalancePayAmt - GetTotalPayedAmt();
            PosPayAmt("CRD", payAmt);
        }

        /// <summary>
        ///   购物券付款
        /// </summary>
        private void FunKeyGWQ()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            // Input is cleared and 0 passed because the voucher dialog supplies the amount.
            ClearInput();
            PosPayAmt("SHP", 0);
        }

        /// <summary>
        ///  积分付款
        /// </summary>
        private void FunKeyScore()
        {
            // Points need a VIP sale and the server; the connection is tested here and again
            // inside PosPayAmt.
            if (_posState != PosOpState.PAY || !_vipSaleState)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                ShowMessage(Language.GetString("#0579"));
                return;
            }
            ClearInput();
            PosPayAmt("VIP", 0);
        }

        /// <summary>
        ///   储值卡付款
        /// </summary>
        private void FunKeyCSC()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            // Returns are refused here, but FunKeyCZK calls PosPayAmt with SAV without this check,
            // which reaches the refund-mode card dialog.
            if (CurSaleWay == PosSaleWay.Return)
            {
                ShowMessage(Language.GetString("0071"));
                return;
            }
            ClearInput();
            PosPayAmt("SAV", 0);
        }

        /// <summary>
        ///   飞付款
        /// </summary>
        private void FunKeyFKF()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            // The cashier picks any pay way and amount, preset to RMB and the remaining balance;
            // the chosen code goes to PosPayAmt unchanged.
            FrmPayWay frmPayWay = new FrmPayWay("RMB", BalancePayAmt - GetTotalPayedAmt());
            DialogResult diagresult = frmPayWay.ShowDialog();
            if (diagresult == DialogResult.OK)
            {
                if (!PosPayAmt(frmPayWay.ReturnPayWay, frmPayWay.ReturnMoney))
                    return;
            }
            else
            {
                ShowMessage(Language.GetString("#0068"));
                ClearInput();
            }
        }

        /// <summary>
        ///   查询交易
        /// </summary>
        private void FunKeyLOK()
        {
            ClearInput();

            // A bill can be looked up only in the NO or PAY state and only when the current sale
            // has no rows.
            if (_posState == PosOpState.NO || _posState == PosOpState.PAY)
            {
                if (bindingSaleFlow.Count > 0)
                {
                    ShowMessage(Language.GetString("#0183"));
                    return;
                }
            }
            else
            {
                ShowMessage(Language.GetString("#0184"));
                return;
            }

            string empId = RetailGlobal.CashierNo;
            // PosCheckGrant takes the employee id by ref and may change it while checking the
            // BillQuery grant.
            if (!Gfunc.PosCheckGrant(ref empId, PosGrant.BillQuery, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            FrmBillQueryFlowNo frm = new FrmBillQueryFlowNo();
            frm.ShowDialog();
            _lookBillFlowNo = frm.FlowNo;
            _bIsPrintAgaint = frm.RePrint; //是否重复打印小票
            
            if (frm.IsCancel)
            {
                ShowMessage(Language.GetString("#0087"));
                return;
            }

            // Both lists are replaced with the stored bill for this store and flow number, so the
            // current sale's lists are discarded.
            _listSaleFlow = RetailGlobal.Bll.GetListSaleFlow(RetailGlobal.StoreNo, LookBillFlowNo);
            _listPayFlow = RetailGlobal.Bll.GetListPayFlow(RetailGlobal.StoreNo, LookBillFlowNo);

            //判断当前交易类型
            foreach (t_rm_saleflow flow in _listSaleFlow)
            {
                if (flow.sell_way == 'B') //退货交易
                {
                    _curSaleWay = PosSaleWay.Return;
                    break;
                }
            }
            bindingSaleFlow.DataSource = _listSaleFlow;
            bindingPayFlow.DataSource = _listPayFlow;
            bindingSaleFlow.ResetBindings(false);
            bindingPayFlow.ResetBindings(false);
            // If either list is empty, the bill is treated as not found and both grids are
            // cleared.
            if (bindingSaleFlow.Count == 0 || bindingPayFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0189"));
                bindingPayFlow.Clear();
                bindingSaleFlow.Clear();
                return;
            }
            _posState = PosOpState.LOOK;
            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            bindingPayFlow.Position = bindingPayFlow.Count - 1;
            SetTotalAmt();
            // The reprint order is: an optional advance title with cut, the header once per
            // session flag, the items, pay info and footer, then a trailing title when
            // IsAdvancePrintTitle is on, and a final cut.
            if (_bIsPrintAgaint) //重复打印小票
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

                if (RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                {
                    RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                    RetailGlobal.PosPrinter.PrintCut();
                    RetailGlobal.PosPrinter.HeaderEmptyLine();
                    PrintTitle(true);
                    _bIsPrintTitle = true;
                }
                if (!_bIsPrintHeader)
                {
                    if (!_bIsPrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                    }
                    PrintHeader(_listSaleFlow, _listPayFlow);
                    _bIsPrintHeader = true;
                }
                PrintSaleItem(_listSaleFlow);
                PrintPayInfo(_listPayFlow, _listSaleFlow);
                PrintFooter(true);
                RetailGlobal.PosPrinter.FooterEmptyLine();
                if (RetailGlobal.IsAdvancePrintTitle)
                {
                    RetailGlobal.PosPrinter.HeaderEmptyLine();
                    PrintTitle(true);
                    _bIsPrintTitle = true;
                }
                RetailGlobal.PosPrinter.PrintCut();
                RetailGlobal.PosPrinter.ClosePrinter();
                _bIsPrintAgaint = false;
            }
            _msgString = "查询交易。交易流水号：" + LookBillFlowNo;
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, 2);

            // The status line uses the last sale and pay rows; a spec_flag of "pv" prefixes the
            // VIP card id.
            var curSaleFlow = bindingSaleFlow.Current as t_rm_saleflow;
            var curPayflow = bindingPayFlow.Current as t_rm_payflow;
            _msgString = Language.GetString("#0192");
            if (curSaleFlow.spec_flag.ToLower() == "pv")
            {
                _msgString = "会员[" + curSaleFlow.card_id.Trim() + "]消费->" + _msgString;
            }
            ShowMessage(string.Format(_msgString, LookBillFlowNo,
                                      curPayflow.oper_date.ToString("yyyy.MM.dd HH:mm")));
        }

        /// <summary>
        ///   储值卡充值
        /// </summary>
        private void FunKeyCZK()
        {
            decimal payAmt = 0;
            // Top-up goes through the SAV path of PosPayAmt, so in PAY state it acts as card
            // payment; VipSavCardType "NONE" disables it.
            if (_posState == PosOpState.PAY)
            {
                if (RetailGlobal.VipSavCardType.Equals("NONE"))
                {
                    MessageBox.Show(Language.GetString("#00711"), RetailGlobal.AppTitle);
                    return;
                }
                if (!PosPayAmt("SAV", payAmt))
                    return;
            }
            else
            {
                ShowMessage(Language.GetString("#0022"));
            }
        }

        /// <summary>
        ///   交易下载
        /// </summary>
        private void FunKeyDWN()
        {
            // Download needs both the online flag and a live server connection.
            if (!ThreadPosOnline.IsOnline)
            {
                MessageBox.Show(Language.GetString("#711"), RetailGlobal.AppTitle);
                return;
            }

            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            // The idle timer is stopped while the exchange dialog is open and restarted after it
            // closes.
            timerIdle.Stop();
            FrmDataExchange frmKey = new FrmDataExchange(true, false);
            frmKey.ShowDialog(this); //启动更新程序 
            timerIdle.Start();
        }

        /// <summary>
        ///   激活电子券功能
        /// </summary>
        private void FunKeyDCD()
        {
        }

        /// <summary>
        ///   销售交易的暂缴
        /// </summary>
        private void FunKeyZJM()
        {
        }

        /// <summary>
        ///   记录交易金额的行文件
        /// </summary>
        private void FunKeyBUL()
        {
        }

        /// <summary>
        ///   物品赠送
        /// </summary>
        private void FunKeyGIV()
        {
            ShowMessage("赠送开始");
            // Gifts are allowed only before payment (NO state) in a Sale, after the Present grant
            // check.
            if (_posState == PosOpState.NO && CurSaleWay == PosSaleWay.Sale) //赠送只针对销售
            {
                string empID = RetailGlobal.CashierNo;

                if (!Gfunc.PosCheckGrant(ref empID, PosGrant.Present, ref _msgString))
                {
                    ShowMessage(_msgString);
                    ClearInput();
                    return;
                }


                if (_listSaleFlow.Count <= 0)
                {
                    ShowMessage(Language.GetString("#0553"));
                    return;
                }
                var sf = bindingSaleFlow.Current as t_rm_saleflow;
                // Only items whose IsGive is set to something other than "0" can be given.
                if (string.IsNullOrEmpty(sf.IsGive) || sf.IsGive.Equals("0"))
                {
                    ShowMessage(Language.GetString("#809"));
                    return;
                }
                sf.sell_way = 'C'; //赠送标记
                sf.sale_price = 0;
                sf.sale_money = 0;
                // With sale_price zeroed, the discount equals source_price × qty. Example: source
                // 12.50, qty 2 gives pref_amt 25.00.
                sf.pref_amt =
                    Math.Round((sf.source_price - sf.sale_price) * sf.sale_qnty,
                               Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                ShowMessage(string.Format(Language.GetString("#0554"), sf.item_no, sf.sale_qnty));
                ClearInput();
                SetTotalAmt();
                // Totals and row ids are recomputed after the item changes, and the grid is
                // refreshed.
                ResetSaleFlowId();
                bindingSaleFlow.ResetBindings(false);
            }
            else
            {
                ShowMessage(Language.GetString("#0552"));
            }
        }

        /// <summary>
        ///   上报需求交易
        /// </summary>
        private void FunKeyNTI()
        {
        }

        /// <summary>
        ///   变价交易
        /// </summary>
        private void FunKeyFJY()
        {
            string empID = RetailGlobal.CashierNo;
            // Price-change bills need the BillFjy grant; the dialog is modal and disposed when it
            // closes.
            if (!Gfunc.PosCheckGrant(ref empID, PosGrant.BillFjy, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            FrmFJYBill fjy = new FrmFJYBill();
            fjy.ShowDialog(this);
            fjy.Dispose();
            fjy = null;
        }

        /// <summary>
        ///   输入备注
        /// </summary>
        private void FunKeyMEM()
        {
            // The key does nothing unless memo printing is on. In PAY state the checks pass, but
            // only the NO state edits a memo.
            if (!RetailGlobal.IsPrintMemo)
            {
                return;
            }
            if (_posState != PosOpState.NO && _posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }
            if (_posState == PosOpState.NO)
            {
                var sf = bindingSaleFlow.Current as t_rm_saleflow;
                _msgString = string.Format(Language.GetString("#801"), sf.item_no);
                FrmMemo frmMemo = new FrmMemo(_msgString, sf.memo);
               
                    frmMemo.ShowDialog();

                if (!frmMemo.IsCancel)
                {
                    string memo = frmMemo.MemoValue;
                    lbMemo.Text = memo;
                    // The memo is written into _listSaleFlow at the binding position, which relies
                    // on the binding order matching the list.
                    int pos = bindingSaleFlow.Position;
                    _listSaleFlow[pos].memo = memo;
                    bindingSaleFlow.ResetCurrentItem();
                }
            }
        }

        /// <summary>
        ///  改货
        /// </summary>
        private void FunKeyCHA()
        {
            string empid = RetailGlobal.CashierNo;
            // Item change needs the ChangeItem grant; a refusal shows the reason and clears input.
            if (!Gfunc.PosCheckGrant(ref empid, PosGrant.ChangeItem, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
            }
        }
        #endregion
    }
}
