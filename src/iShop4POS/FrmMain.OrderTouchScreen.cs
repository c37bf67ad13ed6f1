/*
 * Handles the main POS form's customer-order deposits, cash-drawer opening, idle-timer upkeep,
 * promotion recalculation and touch-screen paging. The order key checks the server link, training
 * mode and POS state. With a sale in progress it saves a deposit against that sale and prints a
 * slip. With an empty sale it lets the cashier recall a stored order into the sale or refund its
 * deposit. Touch-screen buttons are built once to fit each panel, then filled page by page from
 * the Bll: picking a big class loads its small classes, the first small class is picked
 * automatically, and its items load; an item click feeds its number into the "plu" key function.
 * Promotion methods build group models of the sale list, fetch plan masters from the Bll and hand
 * them to PromotionHelper, applying member prices while a VIP sale is active.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using iShop4POS.MODEL;
using ICSharpCode.SharpZipLib.Zip;
using System.Resources;
using System.Management;
using System.Media;

namespace iShop4POS
{
    public partial class FrmMain : Form
    {
        #region 【Function】方法

        #region 【Function】方法keyORD 订货
        /// <summary>
        /// 订货
        /// </summary>
        private void FunKeyORD()
        {
            // The server link is tested before anything else, so an unreachable server stops the
            // order function before the mode or state checks and before any dialog opens.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                System.Windows.Forms.MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            // Training mode blocks the whole order function, including recalling and refunding
            // stored orders.
            if (RetailGlobal.IsStudyFlag)
            {
                System.Windows.Forms.MessageBox.Show("客户订货在培训模式下不可用");
                return;
            }

            #region 改变窗体状态

            // Only the idle (NOP) and payment (PAY) states may enter; any other state shows a
            // message and leaves the sale untouched.
            if (_posState != PosOpState.NOP && _posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
           
            #endregion

            try
            {
                // Whether the sale list has rows picks the branch: with rows, a new deposit order
                // is taken on the current sale; with none, stored orders can be recalled or
                // refunded.
                bool hasSaleStatus = bindingSaleFlow.Count > 0 ? true : false;

                if (hasSaleStatus)//处于销售状态可以录入客订
                {
                    // The dialog gets the current sale total so the deposit is entered against it;
                    // only an OK result continues, and cancelling leaves the sale as it was.
                    FrmCustomerOrder frm_cus_order = new FrmCustomerOrder(this.SaleTotalAmt);

                    if (frm_cus_order.ShowDialog() == DialogResult.OK)
                    {
                        t_rm_cusorder cusorder = frm_cus_order.CusOrder;
                        // The deposit is recorded as a payment row with pay_way ORD at rate 1. Its
                        // sale_amount is the whole sale total and its pay_amount is only the
                        // deposit, so a 300.00 sale with a 100.00 deposit gives sale_amount 300
                        // and pay_amount 100.
                        t_rm_payflow payFlowForOrd = new t_rm_payflow();
                        //预付款
                        payFlowForOrd.pay_way = "ORD";
                        payFlowForOrd.pay_name = "订货订金";
                        payFlowForOrd.coin_no = "RMB";
                        payFlowForOrd.coin_rate = 1;
                        payFlowForOrd.sale_amount = this.SaleTotalAmt;
                        payFlowForOrd.pay_amount = cusorder.CusOrdAmt;
                        payFlowForOrd.sell_way =Convert.ToChar(CurSaleWay);
                        payFlowForOrd.memo = "ORDER_PAY";



                        // A fresh flow number is drawn for the order, and its trimmed form is what
                        // the save receives.
                        string flowNo = Gfunc.GetFlowNo();
                        try
                        {
                            // The order, every sale line and the deposit row are saved in one
                            // call. If it throws, the message is shown and the method returns
                            // before printing or resetting, so the sale lines stay on screen for
                            // another try.
                            RetailGlobal.Bll.SavePosCusOrder(flowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(),
                            RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo,
                            cusorder, _listSaleFlow, payFlowForOrd);
                        }
                        catch (Exception exp)
                        {
                            
                            MessageBox.Show("远程连接出错,详细信息如下：\r\n"+exp.Message);
                            return;
                            
                        }

                        #region 打印
                        // The printer stays open from here through header, items, deposit lines,
                        // footer and the optional title, and is closed only after all of them.
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

                        // 单头取订货单号：订金已另占一个单号
                        PrintHeader(_listSaleFlow, new List<t_rm_payflow> { payFlowForOrd });
                        PrintSaleItem(_listSaleFlow);

                        // Collects the deposit-specific lines that go below the item lines and are
                        // printed in one PrintOut call.
                        List<PrintString> strLst = new List<PrintString>();

                        // In print-at-once mode a dashed rule of PrtLen characters separates this
                        // part; a negative PrtLen is clamped to zero, which gives an empty line
                        // instead of a rule.
                        if (RetailGlobal.IsPrintAtOnce)
                        {
                            //客户联与卖场联打印时后半程分割线
                            strLst.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                        }

                        // The deposit slip shows the deposit amount to two decimals, the
                        // customer's name and phone, the pickup date in the default DateTime
                        // format, a blank line and a signature prompt.
                        strLst.Add(new PrintString("交易类型:预付订金"));
                        strLst.Add(new PrintString("订金金额:" + cusorder.CusOrdAmt.ToString("0.00")));
                        strLst.Add(new PrintString("客户名称:" + cusorder.CusName));
                        strLst.Add(new PrintString("客户电话:" + cusorder.CusTel));
                        strLst.Add(new PrintString("提货日期:" + cusorder.OrdDate.ToString()));
                        strLst.Add(new PrintString(""));
                        strLst.Add(new PrintString("客户签名:"));
                        //打印订货金小票
                        PrintOut(strLst);

                        // After the footer the header flag is cleared, so the next receipt printed
                        // through these helpers starts without an already-printed header.
                        PrintFooter(true);
                        _bIsPrintHeader = false;


                        // The log entry is written only after the order saved and printed; a save
                        // failure returns earlier and logs nothing.
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);
                        #region 打印局头
                        // In print-at-once mode with title-in-advance enabled, three blank lines
                        // are fed, the paper is cut and the title for the next receipt is printed;
                        // _bIsPrintTitle keeps this from being printed twice.
                        if (RetailGlobal.IsPrintAtOnce)
                        {

                            if (RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                            {
                                RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                                RetailGlobal.PosPrinter.PrintCut();
                                //打印收银局头
                                PrintTitle(true);
                                _bIsPrintTitle = true;
                            }
                        }
                        #endregion

                        // Closes the printer opened before the header.
                        RetailGlobal.PosPrinter.ClosePrinter();
                        #endregion

                        // The sale is cleared once the order is saved and printed, since its lines
                        // now belong to the stored order.
                        ResetSaleState();
                        
                    }
                }
                else
                {
                    if (bindingSaleFlow.Count > 0)
                    {
                        ShowMessage("销售列表存在销售数据，本功能不能使用！");
                        return;
                    }

                    // The payment list must also be empty; recalling an order while payments are
                    // pending would mix them with the recalled lines.
                    if (bindingPayFlow.Count > 0)
                    {
                        ShowMessage("付款列表存在销售数据，本功能不能使用！");
                        return;
                    }

                    // The detail dialog returns the chosen order's lines, its flow number and
                    // amount, and OperType; "tot" recalls the order into the sale and any other
                    // value refunds the deposit.
                    FrmCusOrderDetail frm = new FrmCusOrderDetail();
                    
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (frm.OperType.Equals("tot"))
                        {
                            // The existing list is cleared and refilled instead of replaced, so
                            // the binding source keeps the same list instance it already points
                            // to.
                            _listSaleFlow.Clear();
                            foreach (t_rm_saleflow item in frm.lstSaleFlow)
                            {
                                _listSaleFlow.Add(item);
                            }

                            // Totals and grid are rebuilt from the recalled lines, and the current
                            // row is moved to the last line; with an empty list the position
                            // becomes -1.
                            this.ResetSaleFlowData();
                            bindingSaleFlow.ResetBindings(false);
                            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                            this.GvSaleFlow.Refresh();
                            this.SetTotalAmt();
                            this.ShowMessage(_msgString);
                            
                            ClearInput();

                            // The binding source is pointed again at the refilled list after the
                            // input is cleared.
                            bindingSaleFlow.DataSource = _listSaleFlow;

                            // The subtotal key's function is looked up and invoked as if pressed,
                            // moving the recalled sale on toward payment.
                            t_rm_function key = GetKeyFunc("tot");
                            CallKeyFunc(key);

                            // The original order's flow number is kept so the new sale can refer
                            // back to it.
                            this._returnSrcFlowNo = frm.OldFlowNo;

                           // The already-paid deposit is applied as a "DJF" payment of the order
                           // amount, so only the remainder is still due.
                           PosPayAmt("DJF", frm.OrderAmt);
                        }
                        else
                        {
                            #region 退订货订金

                            // The refund takes a new flow number and refers to the original
                            // order's flow number and amount; nothing is printed on this path, and
                            // the sale is reset afterwards.
                            string flowNo = Gfunc.GetFlowNo();
                            string oldFlowNo = frm.OldFlowNo;
                            RetailGlobal.Bll.ReturnPosCusOrder(flowNo, oldFlowNo, RetailGlobal.StoreNo, RetailGlobal.CashierNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(), frm.OrderAmt);
                            ShowMessage("退订货订金！");
                            ResetSaleState();
                        }                        

                            
                            #endregion
                    }

                    
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 【Function】方法keyWSH 外送货管理
        /// <summary>
        /// 外送货管理
        /// </summary>
        private void FunKeyWSH()
        {

        }
        #endregion

        #region 【Function】方法keyOpenBox打开钱箱
        /// <summary>
        /// 打开钱箱
        /// </summary>
        private void OpenCashbox()
        {
            #region 权限判断

            // The check starts from the current cashier number and receives it by reference, so
            // PosCheckGrant can replace it with a different operator's number.
            string positionGrant = RetailGlobal.CashierNo;

            // On a denied grant the message set by the check is shown, the input is cleared, and
            // the drawer stays shut.
            if (!Gfunc.PosCheckGrant(ref positionGrant, PosGrant.OpenDraw, ref _msgString))
            {
                ShowMessage(_msgString);
                
                ClearInput();

                return;
            }

            #endregion

            // The drawer opens only after the OpenDraw grant has passed.
            Gfunc.OpenCash();

            
        }
        #endregion

        #region 会员小额支付
        /// <summary>
        /// Both member small-payment checks return true whatever their arguments, so callers always
        /// see the payment as allowed.
        /// </summary>
        bool VipSmallManage(bool isSav, decimal needPay)
        {
            return true;
          
        }
        bool IsVipSamllPay(t_rm_vip_info vipinfo)
        {
            return true;
        }
        #endregion

        private void lbNetwork_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 闲置计时器
        /// </summary>
        private void timerIdle_Tick(object sender, EventArgs e)
        {
            // Each tick adds one to both idle counters; how much real time a tick covers depends
            // on the timer's interval.
            this._intIdle += 1;
            this._testNetIdle += 1;
            //========================================屏保方法
            if (this._intIdle > RetailGlobal.ScreenTime && RetailGlobal.ScreenTime > 0)
            {
                // Once the idle count passes a positive ScreenTime, the login form is told to open
                // in SCREEN mode, the count restarts and the timer stops. The form's DialogResult
                // is set to Cancel, which closes it if it was shown modally. A ScreenTime of zero
                // or less turns this off.
                this._frmLogin.LoginParm = "SCREEN";
                this._intIdle = 0;
                timerIdle.Enabled = false;
                this.DialogResult = DialogResult.Cancel;
            }
            // This compares _intIdle, not _testNetIdle, with the network interval, so once it is
            // passed SetPosId runs on every later tick until _intIdle is reset.
            if (_intIdle > _testNetWorkTime)
            {
                SetPosId();
            }

            // The mail check runs on every tick; the notice label is shown only while it returns a
            // positive count.
            if (RetailGlobal.Bll.CheckNewMailMsg() > 0)
            {
                lbMsgInfo.Visible = true;
                int times;
                // The remainder of the idle count divided by 20 slides the label across the top
                // panel in 20 steps. With a panel 800 wide and an idle count of 45, the remainder
                // is 5 and x = 5 * 800 / 20 = 200.
                Math.DivRem(this._intIdle, 20, out times);
                lbMsgInfo.Location = new Point(times * plTop.Width / 20, lbMsgInfo.Location.Y);
                // The remainder divided by 3 makes the label red on one tick in three and black on
                // the other two.
                Math.DivRem(this._intIdle, 3, out times);
                if (times == 0)
                {
                    lbMsgInfo.ForeColor = Color.Red;
                }
                else
                {
                    lbMsgInfo.ForeColor = Color.Black;
                }
            }
            else
                lbMsgInfo.Visible = false;


            // The clock label is refreshed on every tick with a 24-hour date and time.
            lbTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
        #endregion

        #region 绑定说明 
        void BindLabel(int itemIndex)
        {

            // The memo label is left unchanged when the row is not a sale line; an index outside
            // the list is not checked here.
            t_rm_saleflow saleDisplay = bindingSaleFlow[itemIndex] as t_rm_saleflow;
            if (saleDisplay != null)
            {
                lbMemo.Text = saleDisplay.memo;
            }
        }
        #endregion
        #region 促销
        /// <summary>
        /// 销售数量处理活动
        /// </summary>
        public bool SaleQtyAddInPLU(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow, decimal addQty)
        {
            // The same leRes is filled by reference in each JudgeCondition call and handed to the
            // following ExecResultOfAdd, so each execution uses the result of the condition just
            // judged.
            LogicalExpression leRes = null;

            #region 模型的准备
            //全模型
            GroupModel multiModel = PromotionHelper.GetALLModel(listSaleFlow, true, true);

            //分类模型--目前设置为只有一个分类--即全分类
            List<GroupModel> listMultiCls = PromotionHelper.GetClsModel(listSaleFlow, true, true);
            //Brand模型
            List<GroupModel> listMultiBrand = PromotionHelper.GetBrandModel(listSaleFlow, true, true);
            //货号模型
            GroupModel singleItemModel = PromotionHelper.GetItemModel(listSaleFlow, saleflow.item_no, true, true);
            #endregion
            #region 活动MASTER
            //活动主表列表
            string vipType = string.Empty;
            // Without an active member sale the card type stays empty, which is passed on as the
            // member filter.
            if (_vipSaleState)
            {
                vipType = VipInfo.card_type;
            }

            // Plan masters are fetched for this branch and card type with flag "0", filtered by
            // the class, brand and item number of the line whose quantity grew.
            List<t_rm_plan_master> listPlanMaster = RetailGlobal.Bll.GetPromoteMaster(RetailGlobal.BranchNo, vipType,"0", saleflow.item_clsno, saleflow.item_brand, saleflow.item_no);
            #endregion
            
            // Every line's money is recalculated, not just the changed one; lines priced at zero
            // are skipped and keep their amounts.
            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                t_rm_saleflow saleflowTmp = listSaleFlow[i];
                #region 会员价处理
                if (saleflowTmp.sale_price != 0)
                {
                    if (_vipSaleState && VipInfo != null)
                    {
                        decimal vipPrice = 0;
                        decimal tmpPrice = 0;
                        bool vipSaleFlag = false;

                        // Member pricing has three modes. "1" takes one fixed member price chosen
                        // by price_type, where "0", "1" and unknown types all use vip_price. "2"
                        // multiplies vip_price by the card discount. Any other mode multiplies
                        // source_price by it, so a source price of 20.00 with discount 0.9 gives
                        // 18.00. Each mode applies only when the item allows discount or
                        // VipDctItem is set.
                        if (_vipInfo.sale_way == "1")                //唯一价处理方式
                        {
                            if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                //只要设置
                                switch (VipInfo.price_type)
                                {
                                    case "0":
                                        tmpPrice = saleflow.vip_price;
                                        break;
                                    case "1":
                                        tmpPrice = saleflow.vip_price;
                                        break;
                                    case "2":
                                        tmpPrice = saleflow.vip_price2;
                                        break;
                                    case "3":
                                        tmpPrice = saleflow.vip_price3;
                                        break;
                                    case "4":
                                        tmpPrice = saleflow.vip_price4;
                                        break;
                                    case "5":
                                        tmpPrice = saleflow.vip_price5;
                                        break;
                                    default:
                                        tmpPrice = saleflow.vip_price;
                                        break;
                                }
                                vipPrice = tmpPrice;
                                vipSaleFlag = true;
                            }
                        }
                        else if (_vipInfo.sale_way == "2")           //比例处理方式
                        {
                            if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                vipPrice = saleflow.vip_price * _vipInfo.discount;
                                vipSaleFlag = true;
                            }
                        }
                        else                                         //原价处理方式
                        {
                            if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                vipPrice = saleflow.source_price * _vipInfo.discount;
                                vipSaleFlag = true;
                            }
                        }

                        // The member price is used only when it is lower than the current sale
                        // price; it then marks the line "pv", flags it as a member sale and
                        // attaches an empty plan extend as its current plan.
                        if (vipSaleFlag && vipPrice < saleflow.sale_price)
                        {
                            saleflow.spec_flag = "pv";
                            saleflow.sale_price = vipPrice;
                            saleflow.IsVipSale = true;
                            //需要加入会员扩展
                            saleflow.CurPlan = new t_rm_plan_master_extend();
                        }
                    }
                    // Money is quantity times price, for example 3 x 18.00 = 54.00, and source
                    // money is quantity times source price.
                    saleflowTmp.sale_money = saleflowTmp.sale_qnty * saleflowTmp.sale_price;
                    saleflowTmp.source_money = saleflowTmp.source_price * saleflowTmp.sale_qnty;

                } //end detail in
                #endregion
            }
            #region 满增减
            // PE and PS rules are judged and executed in this first pass in the order fetched; all
            // other rules are set aside and run only afterwards, so these rules always act on the
            // lines first.
            List<t_rm_plan_master> listMasterSingle = new List<t_rm_plan_master>();
            foreach (t_rm_plan_master model in listPlanMaster)
            {
                if (model.rule_no == "PE" || model.rule_no == "PS")
                {
                    if (PromotionHelper.JudgeCondition(listSaleFlow, multiModel, listMultiCls, listMultiBrand, singleItemModel, saleflow, model.rule_condition,model.DicParm, ref leRes))
                    {
                        //和执行
                        PromotionHelper.ExecResultOfAdd(listSaleFlow, multiModel, listMultiCls, listMultiBrand, singleItemModel, saleflow, model, leRes);
                    }
                }
                else
                    listMasterSingle.Add(model);
                    
            }
            #endregion

            #region 判断活动
            // The second pass runs the remaining rules in fetch order, reusing the same models and
            // leRes.
            foreach (t_rm_plan_master model in listMasterSingle)
            {
                if (PromotionHelper.JudgeCondition(listSaleFlow, multiModel, listMultiCls, listMultiBrand, singleItemModel, saleflow, model.rule_condition,model.DicParm, ref leRes))
                {
                    //和执行
                    PromotionHelper.ExecResultOfAdd(listSaleFlow, multiModel, listMultiCls, listMultiBrand, singleItemModel, saleflow, model, leRes);
                }
            }
            #endregion
            // Returns true in every case; the effect lies in the changes made to the sale lines.
            return true;
        }

        /// <summary>
        /// 销售数量处理活动
        /// </summary>
        public bool SaleQtyDecInPLU(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow, decimal decQty)
        {
            #region 模型的准备
            //全模型
            GroupModel multiModel = PromotionHelper.GetALLModel(listSaleFlow, true, true);

            //分类模型--目前设置为只有一个分类--即全分类
            List<GroupModel> listMultiCls = PromotionHelper.GetClsModel(listSaleFlow, true, true);
            //Brand模型
            List<GroupModel> listMultiBrand = PromotionHelper.GetBrandModel(listSaleFlow, true, true);
            #endregion

            // Every line is revisited after a decrease, since removing quantity can undo
            // promotions on other lines that shared a group model.
            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                t_rm_saleflow saleFlowTmp = listSaleFlow[i];
                // Zero-priced lines are left untouched.
                if (saleFlowTmp.sale_price == 0) continue;

                // Only lines that carry a current plan (a promotion or member price) are
                // recalculated; lines without one keep their values.
                if (saleFlowTmp.CurPlan != null)
                {
                    //重新计算活动
                    GroupModel singleItemModel = PromotionHelper.GetItemModel(listSaleFlow, saleFlowTmp.item_no, true, true);
                    PromotionHelper.ExecResultOfReduce(listSaleFlow, multiModel, listMultiCls, listMultiBrand, singleItemModel, saleFlowTmp);
                    if (_vipSaleState && VipInfo != null)
                    {
                        decimal vipPrice = 0;
                        decimal tmpPrice = 0;
                        bool vipSaleFlag = false;

                        if (_vipInfo.sale_way == "1")                //唯一价处理方式
                        {
                            if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                //只要设置
                                switch (VipInfo.price_type)
                                {
                                    case "0":
                                        tmpPrice = saleflow.vip_price;
                                        break;
                                    case "1":
                                        tmpPrice = saleflow.vip_price;
                                        break;
                                    case "2":
                                        tmpPrice = saleflow.vip_price2;
                                        break;
                                    case "3":
                                        tmpPrice = saleflow.vip_price3;
                                        break;
                                    case "4":
                                        tmpPrice = saleflow.vip_price4;
                                        break;
                                    case "5":
                                        tmpPrice = saleflow.vip_price5;
                                        break;
                                    default:
                                        tmpPrice = saleflow.vip_price;
                                        break;
                                }
                                vipPrice = tmpPrice;
                                vipSaleFlag = true;
                            }
                        }
                        else if (_vipInfo.sale_way == "2")           //比例处理方式
                        {
                            if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                vipPrice = saleflow.vip_price * _vipInfo.discount;
                                vipSaleFlag = true;
                            }
                        }
                        else                                         //原价处理方式
                        {
                            if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                vipPrice = saleflow.source_price * _vipInfo.discount;
                                vipSaleFlag = true;
                            }
                        }

                        if (vipSaleFlag && vipPrice < saleflow.sale_price)
                        {
                            saleflow.spec_flag = "pv";
                            saleflow.sale_price = vipPrice;
                            saleflow.IsVipSale = true;
                            //需要加入会员扩展
                            saleflow.CurPlan = new t_rm_plan_master_extend();
                        }

                    }

                    // After the reduction and any member price, money and source money are rebuilt
                    // from quantity, as in the add path.
                    saleFlowTmp.sale_money = saleFlowTmp.sale_qnty * saleFlowTmp.sale_price;
                    saleFlowTmp.source_money = saleFlowTmp.source_price * saleFlowTmp.sale_qnty;
                    // pref_amt is rounded to two decimals and is computed from source_money and
                    // sale_money.
                    saleFlowTmp.pref_amt = Math.Round(saleFlowTmp.source_money - saleFlowTmp.sale_money, 2);

                } //end detail in


            }
            // Returns true in every case.
            return true;
        }
        /// <summary>
        /// 小计前的找出满额活动
        /// </summary>
        /// <param name="listSaleFlow"></param>
        public bool FullAmtBeforeTOT(List<t_rm_saleflow> listSaleFlow)
        {
            // leRes and perAmtAfterReduce are filled by reference in each JudgeCondition call and
            // used by the ExecResultOfTOT call that follows it.
            LogicalExpression leRes = null;
            #region 模型的准备
            //全模型
            GroupModel multiModel = PromotionHelper.GetALLModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);

            //分类模型--目前设置为只有一个分类--即全分类
            List<GroupModel> listMultiCls = PromotionHelper.GetClsModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            //Brand模型
            List<GroupModel> listMultiBrand = PromotionHelper.GetBrandModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            //货号模型
            List<GroupModel> listSingItem = PromotionHelper.GetItemModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            #endregion
            
            // Holds the item model of the last item-range plan; plans of other ranges are judged
            // without it.
            GroupModel singleModel = null;
            //活动主表列表
            List<t_rm_plan_master> listMaster = new List<t_rm_plan_master>();
            List<t_rm_plan_master_extend> listMasterValid = new List<t_rm_plan_master_extend>();
            decimal perAmtAfterReduce = 0;
            string vipType = string.Empty;
            // The card type filters plans only during a member sale; otherwise it is empty.
            if (_vipSaleState)
            {
                vipType = VipInfo.card_type;
            }
            // Subtotal plans use flag "1" and are filtered by the string forms of the class, brand
            // and item models, unlike the per-line fetch that uses a single item. These models
            // follow the IsPromotionBySource and IsSpePriceJoinFull settings instead of always
            // true.
            listMaster = RetailGlobal.Bll.GetPromoteMasterTOT(RetailGlobal.BranchNo, vipType,"1", PromotionHelper.ChangeToString(listMultiCls), PromotionHelper.ChangeToString(listMultiBrand), PromotionHelper.ChangeToString(listSingItem));

            #region 判断活动
            foreach (t_rm_plan_master model in listMaster)
            {
                // Item-range ("I") plans are judged against a model of the items named in their
                // own condition; other ranges pass no item model.
                if (model.range_flag == "I")
                {
                    //到时条件的取得需要进行统计
                    singleModel = PromotionHelper.GetItemModel(listSaleFlow, PromotionHelper.GetConditionNo(model), RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
                    {
                        if (PromotionHelper.JudgeCondition(listSaleFlow, multiModel, listMultiCls, listMultiBrand, singleModel, null, model.rule_condition, model.DicParm, ref leRes, ref  perAmtAfterReduce))
                        {
                            // Each plan whose condition holds is added to the list the cashier
                            // chooses from; plans that fail are never offered.
                            PromotionHelper.AddMaster(listMasterValid, model);
                        }
                    }

                }
                else
                {
                    if (PromotionHelper.JudgeCondition(listSaleFlow, multiModel, listMultiCls, listMultiBrand, null, null, model.rule_condition, model.DicParm, ref leRes, ref  perAmtAfterReduce))
                    {
                        PromotionHelper.AddMaster(listMasterValid, model);
                    }
                }
            }

            #endregion
            //将满促活动添加到面板
            if (listMasterValid.Count > 0)
            {
                //弹出活动选择框
                FrmPromotion frmMasterChoice = new FrmPromotion(listMasterValid);
                //如果返回设定值则完成之退出
                if (frmMasterChoice.ShowDialog() != System.Windows.Forms.DialogResult.Cancel && frmMasterChoice.RetListMaster.Count > 0)
                {
                    // Each plan the cashier picked is judged again before it runs, because plans
                    // already executed in this loop may have changed the sale lines.
                    foreach (t_rm_plan_master_extend model2 in frmMasterChoice.RetListMaster)
                    {

                        #region 重新判断一遍信息
                        if (model2.PlanModel.range_flag == "I")
                        {
                            //到时条件的取得需要进行统计
                            singleModel = PromotionHelper.GetItemModel(listSaleFlow, PromotionHelper.GetConditionNo(model2.PlanModel), RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
                            if (PromotionHelper.JudgeCondition(listSaleFlow, multiModel, listMultiCls, listMultiBrand, singleModel, null, model2.PlanModel.rule_condition, model2.PlanModel.DicParm, ref leRes, ref  perAmtAfterReduce))
                            {
                                PromotionHelper.ExecResultOfTOT(listSaleFlow, multiModel, listMultiCls, listMultiBrand, singleModel, model2.PlanModel, leRes, perAmtAfterReduce);
                            }
                        }
                        else
                        {
                            if (PromotionHelper.JudgeCondition(listSaleFlow, multiModel, listMultiCls, listMultiBrand, null, null, model2.PlanModel.rule_condition, model2.PlanModel.DicParm, ref leRes, ref  perAmtAfterReduce))
                            {
                                PromotionHelper.ExecResultOfTOT(listSaleFlow, multiModel, listMultiCls, listMultiBrand, singleModel, model2.PlanModel, leRes, perAmtAfterReduce);
                            }
                        }
                        #endregion
                    }
                    // Returns true only when the dialog was not cancelled and at least one plan
                    // was chosen; no qualifying plan, a cancel or an empty choice all return
                    // false.
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 触摸屏
        /// <summary>
        /// 初始化触摸屏按钮
        /// </summary>
        private bool InitTouchScreen()
        {
            // The three panels get their blank buttons first, then the first big-class page is
            // loaded. That page selects its first class, which loads small classes, which select
            // the first and load its items, so the order of these calls matters.
            InitTouchScreenForClsBig();
            InitTouchScreenForClsSmall();
            InitTouchScreenForItem();
            ClsBigPage(true, true);
            return true;
        }

        /// <summary>
        /// 初始化大类按钮
        /// </summary>
        private bool InitTouchScreenForClsBig()
        {
            // The button count is the panel height divided by one button height plus spacing; a
            // 600-high panel with 60-high buttons and spacing 6 gets 600 / 66 = 9 buttons. A panel
            // too short for one button returns false and keeps its old controls.
            _bigClsNum = plClsBig.Height / (_myButtonSize.Height + _spaceLen);
            if (_bigClsNum <= 0)
                return false;

            plClsBig.Controls.Clear();
            for (int i = 0; i < _bigClsNum; i++)
            {
                ButtonForPos btn = new ButtonForPos();
                btn.BackColor = Color.Transparent;
                btn.Font = _myButtonFont;
                // Buttons are stacked with one spacing above each, so with height 60 and spacing
                // 6, button 0 sits at y 6 and button 1 at y 72. All start hidden until a page
                // fills them.
                btn.Location = new Point(3, _myButtonSize.Height * i + _spaceLen * (i + 1));
                btn.Size = new Size(btnClsSmallDown.Width, _myButtonSize.Height);
                btn.Text = "大类" + i.ToString();
                btn.Click += new EventHandler(btnTouchScreenForBigCls_Click);
                btn.Visible = false;
                btn.BaseColor = _clsColor;
                plClsBig.Controls.Add(btn);
            }
            return true;
        }

        /// <summary>
        /// 初始化小类按钮
        /// </summary>
        private bool InitTouchScreenForClsSmall()
        {
            // The small-class row holds as many buttons as fit across the panel width, each taking
            // one button width plus spacing.
            _smallClsNum = plClsSmall.Width / (_myButtonSize.Width + _spaceLen);
            if (_smallClsNum <= 0)
                return false;

            plClsSmall.Controls.Clear();
            for (int i = 0; i < _smallClsNum; i++)
            {
                ButtonForPos btn = new ButtonForPos();
                // Buttons run left to right with the same spacing rule, aligned to and as tall as
                // the left scroll button.
                btn.Location = new Point(_myButtonSize.Width * i + _spaceLen * (i + 1), btnClsSmallLeft.Location.Y);
                btn.Width = _myButtonSize.Width;
                btn.Height = btnClsSmallLeft.Height;
                btn.Font = _myButtonFont;
                btn.Text = "小类" + i.ToString();
                btn.Click += new EventHandler(btnTouchScreenForSmallCls_Click);
                btn.Visible = false;
                btn.BaseColor = _clsColor;
                plClsSmall.Controls.Add(btn);
            }
            return true;
        }

        /// <summary>
        /// 初始化商品按钮
        /// </summary>
        private bool InitTouchScreenForItem()
        {
            // The item grid has as many columns and rows as fit; with a 700-wide panel, 100-wide
            // buttons and spacing 10, there are 700 / 110 = 6 columns.
            _xItemNum = plItem.Width / (_myButtonSize.Width + _spaceItemLen);
            _yItemNum = plItem.Height / (_myButtonSize.Height + _spaceItemLen);
            //居中留白
            int marginX = (plItem.Width - (_myButtonSize.Width + _spaceItemLen) * _xItemNum) / 2;
            // The leftover space is halved on each axis and the smaller half is used for both, so
            // in the example the width gives (700 - 660) / 2 = 20 and the grid is inset equally on
            // both sides.
            int marginY = (plItem.Height - (_myButtonSize.Height + _spaceItemLen) * _yItemNum) / 2;
            if (marginX > marginY)
                marginX = marginY;
            else
                marginY = marginX;

            // Returns false only when both counts are zero; if only one is zero the loops simply
            // add no buttons.
            if (_xItemNum <= 0 && _yItemNum <= 0)
                return false;

            plItem.Controls.Clear();
            for (int row = 0; row < _yItemNum; row++)
            {
                for (int col = 0; col < _xItemNum; col++)
                {
                    ButtonForPos btn = new ButtonForPos();
                    // Each button sits at half a spacing plus the margin plus its column (or row)
                    // times button size plus spacing; with margin 20 and spacing 10, column 1
                    // starts at x 5 + 20 + 110 = 135.
                    btn.Location = new Point(_spaceItemLen / 2 + marginX + _myButtonSize.Width * col + _spaceItemLen * col,
                        _spaceItemLen / 2 + marginY + _myButtonSize.Height * row + _spaceItemLen * row);
                    btn.Width = _myButtonSize.Width;
                    btn.Height = _myButtonSize.Height;
                    btn.Font = _myButtonFont;
                    btn.Text = "商品" + row.ToString() + "_" + col.ToString();
                    btn.Click += new EventHandler(btnTouchScreenForItem_Click);
                    btn.BaseColor = _itemColor;
                    btn.IsItem = true;
                    btn.Visible = false;
                    //最后一行的最后两个按钮用于翻页
                    if (row == _yItemNum - 1)
                    {
                        // The last two buttons of the bottom row are always the page buttons, ">"
                        // last and "<" before it, so a page holds columns times rows minus two
                        // items; with one column there is only ">".
                        if (col == _xItemNum - 1)
                        {
                            btn.Visible = true;
                            btn.MyText = ">";
                            btn.Tag = "Item&NextPage";
                        }
                        else if (col == _xItemNum - 2)
                        {
                            btn.Visible = true;
                            btn.MyText = "<";
                            btn.Tag = "Item&PriorPage";
                        }
                    }
                    // Buttons are added row by row, so the page buttons are the final two
                    // controls, which SetTouchScreen and the fallback in ItemPage rely on.
                    plItem.Controls.Add(btn);
                }
            }
            return true;
        }

        /// <summary>
        /// 商品翻页
        /// </summary>
        private bool ItemPage(bool isNextPage, bool isFirst)
        {
            // Items are paged only after a small class has been stored in the small-class panel's
            // Tag.
            if (plClsSmall.Tag == null)
                return false;

            string startNo = string.Empty;
            if (!isFirst)
            {
                // For the next page the reference is the first hidden button, whose Tag is
                // cleared, so a partly filled page returns false here and has no next page. A full
                // page has no hidden item button, so the third-last control (the last item before
                // the two page buttons) is used and paging continues after its number.
                ButtonForPos btn = GetPanelButton(plItem, isNextPage);
                if (btn == null && plItem.Controls.Count > 0)
                {
                    btn = plItem.Controls[plItem.Controls.Count - 3] as ButtonForPos;
                }
                if (btn.Tag == null)
                    return false;
                // The reference item number is where the Bll starts the page; going back, it is
                // the first item shown.
                startNo = SIString.TryStr(btn.Tag).Trim();
            }

            // The page size leaves room for the two page buttons, for example 6 x 5 - 2 = 28
            // items. The class's item count is passed so SetTouchScreen can decide whether to show
            // the page buttons.
            DataTable dt = RetailGlobal.Bll.GetItemPage(SIString.TryStr(plClsSmall.Tag).Trim(), startNo, _xItemNum * _yItemNum - 2, isNextPage);
            if (dt.Rows.Count > 0)
            {
                SetTouchScreen(plItem, dt, "item_no", "item_name", RetailGlobal.Bll.GetClsItemCount(SIString.TryStr(plClsSmall.Tag).Trim()));
            }
            // Returns false whether or not a page was loaded.
            return false;
        }

        /// <summary>
        /// 小类翻页
        /// </summary>
        private bool ClsSmallPage(bool isNextPage, bool isFirst)
        {
            // Small classes are paged only after a big class has been stored in the big-class
            // panel's Tag.
            if (plClsBig.Tag == null)
                return false;

            string startNo = string.Empty;
            if (!isFirst)
            {
                ButtonForPos btn = GetPanelButton(plClsSmall, isNextPage);
                // With no visible first button or hidden button, the last button is used as
                // reference; an empty panel cannot page.
                if (btn == null)
                {
                    if (plClsSmall.Controls.Count > 0)
                        btn = plClsSmall.Controls[plClsSmall.Controls.Count - 1] as ButtonForPos;
                    else
                        return false;
                }
                if (btn.Tag == null)
                    return false;
                startNo = SIString.TryStr(btn.Tag).Trim();
            }

            // A page fills every small-class button, since this row has no page buttons of its
            // own; an empty result leaves the panel as it was and returns false.
            DataTable dt = RetailGlobal.Bll.GetClsPage(SIString.TryStr(plClsBig.Tag).Trim(), startNo, _smallClsNum, isNextPage);
            if (dt.Rows.Count > 0)
                SetTouchScreen(plClsSmall, dt, "item_clsno", "item_clsname", 0);
            else
                return false;

            if (plClsSmall.Controls.Count <= 0)
                return false;

            //默认选中第一个小类
            string firstNo = SIString.TryStr((plClsSmall.Controls[0] as ButtonForPos).Tag).Trim();
            if (firstNo == string.Empty)
                return false;

            btnTouchScreenForSmallCls_Click(plClsSmall.Controls[0] as ButtonForPos, null);
            // Returns false even after a successful load.
            return false;
        }

        /// <summary>
        /// 大类翻页
        /// </summary>
        private bool ClsBigPage(bool isNextPage, bool isFirst)
        {
            // The first page passes an empty start number; later pages start from the reference
            // button as in the other panels.
            string startNo = string.Empty;
            if (!isFirst)
            {
                ButtonForPos btn = GetPanelButton(plClsBig, isNextPage);
                if (btn == null && plClsBig.Controls.Count > 0)
                {
                    btn = plClsBig.Controls[plClsBig.Controls.Count - 1] as ButtonForPos;
                }
                if (btn.Tag == null)
                    return false;
                startNo = SIString.TryStr(btn.Tag).Trim();
            }

            // The Bll returns at most one page of big classes starting from the reference number,
            // forward or backward.
            DataTable dt = RetailGlobal.Bll.GetBigClsPage(startNo, _bigClsNum, isNextPage);
            if (dt.Rows.Count > 0)
                SetTouchScreen(plClsBig, dt, "item_clsno", "item_clsname", 0);
            else
                return false;

            if (plClsBig.Controls.Count <= 0)
                return false;

            //默认选中第一个大类
            string firstNo = SIString.TryStr((plClsBig.Controls[0] as ButtonForPos).Tag).Trim();
            if (firstNo == string.Empty)
                return false;

            // The first big class on the page is selected through its click handler, which
            // cascades down to small classes and items.
            btnTouchScreenForBigCls_Click(plClsBig.Controls[0] as ButtonForPos, null);
            return false;
        }

        /// <summary>
        /// 将数据填充到面板按钮
        /// </summary>
        private bool SetTouchScreen(PanelEx myPl, DataTable itemDt, string colForNo, string colForName, int realQty)
        {
            // A null or empty table, or a panel without buttons, returns false and leaves the
            // buttons as they were.
            if (itemDt == null)
                return false;
            if (itemDt.Rows.Count == 0)
                return false;
            if (myPl.Controls.Count <= 0)
                return false;

            // Row i goes to button i, so data fills the buttons in the order they were added.
            // Buttons past the last row are hidden and their Tag cleared, which later marks the
            // end of the page.
            for (int i = 0; i < myPl.Controls.Count; i++)
            {
                ButtonForPos btn = myPl.Controls[i] as ButtonForPos;
                string tag = SIString.TryStr(btn.Tag).Trim();
                if (tag == "Item&NextPage" || tag == "Item&PriorPage")
                {
                    //翻页按钮
                    btn.Visible = realQty > myPl.Controls.Count - 2;
                }
                else if (i < itemDt.Rows.Count)
                {
                    // The code goes in the upper text and in the Tag, which paging and the click
                    // handlers read back; the name is the main caption.
                    btn.MyUpText = SIString.TryStr(itemDt.Rows[i][colForNo]).Trim();
                    btn.MyText = SIString.TryStr(itemDt.Rows[i][colForName]).Trim();
                    btn.Tag = SIString.TryStr(itemDt.Rows[i][colForNo]).Trim();
                    btn.Visible = true;
                }
                else
                {
                    btn.MyText = string.Empty;
                    btn.Tag = null;
                    btn.Visible = false;
                }
            }
            return true;
        }

        /// <summary>
        /// 取得翻页的参照按钮
        /// </summary>
        private ButtonForPos GetPanelButton(PanelEx myPl, bool isNextPage)
        {
            // An empty panel has no reference button, and the callers then fall back or stop.
            if (myPl.Controls.Count <= 0)
                return null;

            if (!isNextPage)
            {
                // Going back, the reference is the first button, used only while it is visible,
                // since its Tag holds the first number on the page.
                ButtonForPos firstBtn = myPl.Controls[0] as ButtonForPos;
                if (firstBtn.Visible)
                    return firstBtn;
                return null;
            }

            // Going forward, the reference is the first hidden button; a full page has none, so
            // null is returned.
            foreach (Control ctl in myPl.Controls)
            {
                ButtonForPos btn = ctl as ButtonForPos;
                if (btn != null && !btn.Visible)
                    return btn;
            }
            return null;
        }

        /// <summary>
        /// Any touch on the class or item panels hides the other-functions panel before the tag is
        /// examined.
        /// </summary>
        private void btnTouchScreenForBigCls_Click(object sender, EventArgs e)
        {
            ButtonForPos btn = sender as ButtonForPos;
            plOtherFunc.Visible = false;
            if (btn == null)
                return;
            if (btn.Tag == null)
                return;

            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == "BigCls&PriorPage")
            {
                ClsBigPage(false, false);
                return;
            }
            if (tag == "BigCls&NextPage")
            {
                ClsBigPage(true, false);
                return;
            }
            if (tag == string.Empty)
                return;

            // The chosen big class is kept in the panel's Tag, which ClsSmallPage requires, and
            // the first page of its small classes is loaded.
            plClsBig.Tag = tag;
            ClsSmallPage(true, true);
        }

        private void btnTouchScreenForSmallCls_Click(object sender, EventArgs e)
        {
            ButtonForPos btn = sender as ButtonForPos;
            plOtherFunc.Visible = false;
            if (btn == null)
                return;
            if (btn.Tag == null)
                return;

            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == "SmallCls&PriorPage")
            {
                ClsSmallPage(false, false);
                return;
            }
            if (tag == "SmallCls&NextPage")
            {
                ClsSmallPage(true, false);
                return;
            }
            if (tag == string.Empty)
                return;

            // The chosen small class is kept in the panel's Tag, which ItemPage requires, and its
            // first item page is loaded.
            plClsSmall.Tag = tag;
            ItemPage(true, true);
        }

        private void btnTouchScreenForItem_Click(object sender, EventArgs e)
        {
            ButtonForPos btn = sender as ButtonForPos;
            plOtherFunc.Visible = false;
            if (btn == null)
                return;
            if (btn.Tag == null)
                return;

            // The last item row's page buttons carry these two tags; every other tag is an item
            // number.
            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == "Item&PriorPage")
            {
                ItemPage(false, false);
                return;
            }
            if (tag == "Item&NextPage")
            {
                ItemPage(true, false);
                return;
            }

            //按商品编码录入
            _inputText = tag;
            t_rm_function key = GetKeyFunc("plu");
            if (key != null)
            {
                CallKeyFunc(key);
            }
        }

        /// <summary>
        /// 按功能名取得功能键
        /// </summary>
        private t_rm_function GetKeyFunc(string funcName)
        {
            // Function ids are trimmed and compared case-insensitively, and the first match in the
            // dictionary's enumeration order is returned; null means no key is configured for that
            // name.
            foreach (KeyValuePair<string, t_rm_function> funKey in RetailGlobal.FunKeys)
            {
                if (SIString.TryStr(funKey.Value.func_id).Trim().ToLower() == funcName.ToLower())
                {
                    return funKey.Value;
                }
            }
            return null;
        }
        #endregion
    }
}
