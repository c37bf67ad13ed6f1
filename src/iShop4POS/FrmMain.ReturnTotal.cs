/*
 * Handles three register keys on the main POS form. The return key puts the register into return
 * mode, either as a plain return or against an existing receipt, which can reload the original
 * lines with their charged prices. The automatic bundle pass replaces full-price component lines
 * with a combined item. The TOT key moves the sale into payment, backing up the lines so a second
 * TOT can roll back; for a return, it pays the balance itself. The return key leaves its choices
 * in form fields that TOT reads later: pay way, receipt number, sheet flag, stored-value card
 * number, member info and member state. The return key is refused once lines are on the grid, so
 * it must come before any item entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Data.SqlClient;
using System.Net.Sockets;

using iShop4POS.MODEL;

namespace iShop4POS
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 退货方式
        /// </summary>
        private void FunKeyRET()
        {
            // Outside the item-entry state, return is allowed only while the mode is Sale. In the
            // PLU state the mode check is skipped entirely.
            if (_posState != PosOpState.PLU)
            {
                if (CurSaleWay != PosSaleWay.Sale)//在非销售状态下按退货键无效
                {
                    ShowMessage(Language.GetString("#0126"));
                    return;
                }
            }

            //检查当前是否有正在录入的商品，如有不允许按退货，要求先作废
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#0127"));
                return;
            }
            // The input box is cleared before the grant prompt, so leftover keyed text does not
            // carry into the authorization step.
            this.ClearInput();

            ShowMessage(Language.GetString("#0156"));
            // The operator id is passed by ref, starting as the current cashier. Whatever value
            // the grant check leaves in it is the id written to the system log at the end.
            string tmpOperId = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref tmpOperId, PosGrant.Return, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            // Every return field is reset to its default before the dialogs. A cancelled or
            // rejected attempt therefore leaves no earlier receipt number, card number or sheet
            // flag behind.
            _returnMemo = "";
            _returnPayWay = "RMB";
            _returnSrcFlowNo = "";
            _IsReturnBySheet = false;
            _returnSavCardNo = "";

            // The memo dialog supplies the reason text and the refund pay way. Cancel keeps the
            // defaults set just above and leaves the mode unchanged.
            FrmReturnMemo retMemo = new FrmReturnMemo();
            DialogResult dlRet = retMemo.ShowDialog();
            if (dlRet == DialogResult.Cancel)
            {
                ShowMessage(Language.GetString("#0087"));
                return;
            }
            _returnMemo = retMemo.ReturnMemo;
            _returnPayWay = retMemo.PayWay;
            _msgString = Language.GetString("#0130");
            // OK means a return against an existing receipt. Cancel falls to the plain-return
            // branch, which refuses SAV and VIP refunds.
            if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)//单据退货
            {
                FrmRetInputFlowNo retNo = new FrmRetInputFlowNo();
                // The dialog result is not checked; an empty FlowNo is what signals that no
                // receipt number was entered.
                retNo.ShowDialog();
                _returnSrcFlowNo = retNo.FlowNo;
                if (ReturnSrcFlowNo == "")
                {
                    ShowMessage(Language.GetString("#0141"));
                    return;
                }
                if (ReturnSrcFlowNo != "")
                {
                    // The receipt must exist for this branch. On each rejection below,
                    // _returnSrcFlowNo is cleared before returning.
                    if (!RetailGlobal.Bll.ExistsBill(RetailGlobal.BranchNo, ReturnSrcFlowNo))
                    {
                        ShowMessage(string.Format(Language.GetString("#0142"), ReturnSrcFlowNo));
                        _returnSrcFlowNo = "";
                        return;
                    }
                    string tmpStore = RetailGlobal.Bll.GetBillStoreNo(RetailGlobal.BranchNo, ReturnSrcFlowNo);
                    // The original bill's store becomes the register's current store. Later
                    // lookups for the member number, card number and sale lines key on StoreNo,
                    // while the existence checks key on BranchNo.
                    RetailGlobal.StoreNo = tmpStore;
                    this.SetStoreInfo();
                    // Unless system parameter pos_ret_more is "1", a receipt can be returned
                    // against once. An existing return bill for it blocks this one.
                    if (RetailGlobal.Bll.GetSysParm("pos_ret_more") != "1")
                    {
                        if (RetailGlobal.Bll.ExistsReturnBill(RetailGlobal.BranchNo, ReturnSrcFlowNo))
                        {
                            ShowMessage(string.Format(Language.GetString("#0144"), ReturnSrcFlowNo));
                            _returnSrcFlowNo = "";
                            return;
                        }
                    }
                    if (ReturnPayWay.Equals("VIP"))
                    {
                        // A VIP refund needs a member number on the original bill. The member's
                        // card details are copied field by field into the existing _vipInfo.
                        // Setting _vipSaleState makes FunKeyTOT skip its offer to reprice the
                        // return at member prices.
                        string vipno = RetailGlobal.Bll.GetBillVipNo(RetailGlobal.StoreNo, ReturnSrcFlowNo);
                        if (vipno != "")
                        {
                            // Any exception from the member lookup is swallowed. The return then
                            // goes on with _vipInfo and _vipSaleState as they were.
                            try
                            {
                                t_rm_vip_info tmpVipInfo = iShop4POS.Commen.CommonMethod.GetVipInfo(vipno, false, RetailGlobal.VipdctType);
                                if (tmpVipInfo != null)
                                {
                                    _vipInfo.card_id = tmpVipInfo.card_id;
                                    _vipInfo.card_flowno = tmpVipInfo.card_flowno;
                                    _vipInfo.card_type = tmpVipInfo.card_type;
                                    _vipInfo.type_name = tmpVipInfo.type_name;
                                    _vipInfo.sale_way = tmpVipInfo.sale_way;
                                    _vipInfo.price_type = tmpVipInfo.price_type;
                                    _vipInfo.saving_flag = tmpVipInfo.saving_flag;
                                    _vipInfo.discount = tmpVipInfo.discount;
                                    _vipInfo.acc_num = tmpVipInfo.acc_num;
                                    _vipInfo.dec_num = tmpVipInfo.dec_num;
                                    _vipInfo.use_num = tmpVipInfo.use_num;
                                    _vipInfo.vip_name = tmpVipInfo.vip_name;
                                    _vipInfo.card_status = tmpVipInfo.card_status;
                                    _vipInfo.birthday = tmpVipInfo.birthday;
                                    _vipInfo.vip_end_date = tmpVipInfo.vip_end_date;
                                    _vipInfo.bth_flag = tmpVipInfo.bth_flag;

                                    _vipSaleState = true;
                                }
                            }
                            catch
                            {
                            }
                        }
                        // Only a null or empty member number rejects the return. A non-empty
                        // number passes even when the lookup above found no member.
                        if (string.IsNullOrEmpty(vipno) == true)
                        {
                            ShowMessage(string.Format(Language.GetString("#811"), ReturnSrcFlowNo));
                            _returnSrcFlowNo = "";
                            return;
                        }
                    }
                    if (ReturnPayWay.Equals("SAV"))
                    {
                        // A stored-value refund needs a card number on the original bill. Setting
                        // IsRetSavAmt, together with the sheet flag and this card number, makes
                        // FunKeyTOT pay the whole balance as SAV.
                        _returnSavCardNo = RetailGlobal.Bll.GetBillSavCardNo(RetailGlobal.StoreNo, ReturnSrcFlowNo);
                        if (string.IsNullOrEmpty(ReturnSavCardNo))
                        {
                            ShowMessage(string.Format(Language.GetString("#0143"), ReturnSrcFlowNo));
                            _returnSrcFlowNo = "";
                            return;
                        }
                        RetailGlobal.IsRetSavAmt = true;
                    }

                    // With IsRiOpenWindow, the original lines are loaded and the cashier picks
                    // from them. Without it, the register only enters a receipt-bound return mode
                    // and items are keyed in by hand.
                    if (RetailGlobal.IsRiOpenWindow)
                    {
                        List<t_rm_saleflow> bllReturnFlow = RetailGlobal.Bll.GetListSaleFlow(RetailGlobal.StoreNo, ReturnSrcFlowNo);
                        if (bllReturnFlow.Count == 0)
                        {
                            ShowMessage(Language.GetString("#0149"));
                            _returnSrcFlowNo = "";
                            return;
                        }
                        // The mode switches to Return only after the receipt has shown at least
                        // one line, so an empty receipt leaves the register in its previous mode.
                        _curSaleWay = PosSaleWay.Return;
                        SetSaleWay();
                        _IsReturnBySheet = true;

                        // The form gets the same list instance, since lists are reference types.
                        // The loop below reads bllReturnFlow after the dialog closes, so it loads
                        // whatever the form leaves in that list.
                        FrmReturnSelectPLU retPlu = new FrmReturnSelectPLU(bllReturnFlow);
                        retPlu.ShowDialog();
                        if (retPlu.IsCancel == false)
                        {
                            foreach (t_rm_saleflow flow in bllReturnFlow)
                            {
                                // Lines with item_flag "0" and lines with negative quantity are
                                // not loaded.
                                if (flow.item_flag.Equals("0")) continue;
                                if (flow.sale_qnty < 0) continue;
                                // Current item data is fetched from the branch for the original
                                // quantity. The original prices, serial number, counter and
                                // salesperson are then laid over it, so the refund uses the prices
                                // actually charged.
                                t_rm_saleflow tmpFlow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, flow.item_no, flow.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0");
                                if (tmpFlow == null) continue;
                                if (string.IsNullOrEmpty(flow.Item_Sn_No) == false)
                                {
                                    tmpFlow.Item_Sn_No = flow.Item_Sn_No;
                                }
                                tmpFlow.source_price = flow.source_price;
                                tmpFlow.sale_price = flow.sale_price;
                                // Amounts are rounded to the number of decimals in the second
                                // character of PosSaleAmtPoint, the same string used to format
                                // totals. For example, "N2" gives 2, so 2 units at 3.456 make
                                // 6.91.
                                tmpFlow.sale_money = Math.Round(tmpFlow.sale_qnty * tmpFlow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                                tmpFlow.spec_flag = flow.spec_flag;
                                // pref_amt is the discount against the original price. For
                                // example, 2 units with source 10.00 and sale 8.50 give 3.00.
                                tmpFlow.pref_amt = Math.Round(tmpFlow.sale_qnty * (tmpFlow.source_price - tmpFlow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                                tmpFlow.counter_no = flow.counter_no;
                                tmpFlow.sale_man = flow.sale_man;
                                tmpFlow.sell_way = Convert.ToChar(PosSaleWay.Return);
                                tmpFlow.last_item_name = RetailGlobal.Bll.ItemNameFormat(tmpFlow.item_no, tmpFlow.item_name);
                                // flow_id is the 1-based row number, taken from the count before
                                // the row is added.
                                tmpFlow.flow_id = this.bindingSaleFlow.Count + 1;
                                this.bindingSaleFlow.Add(tmpFlow);
                                // When lines print immediately, each loaded line gets its own
                                // open, print and close cycle on the printer.
                                if (RetailGlobal.IsPrintAtOnce)
                                {
                                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                    PrintAtOnceSaleRow(tmpFlow, "", "", true);
                                    RetailGlobal.PosPrinter.ClosePrinter();
                                }
                            }
                        }
                        // The last row is selected so the grid shows the newest line. This is
                        // skipped when nothing was loaded.
                        if (this.bindingSaleFlow.Count > 0)
                        {
                            this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
                        }
                        // The loaded rows are separate objects returned by GetItemInfo, so
                        // clearing the source list does not remove them from the grid.
                        bllReturnFlow.Clear();
                        SetTotalAmt();
                    }
                    else//不选单型退
                    {
                        // A receipt-bound return without the picker: the mode and sheet flag are
                        // set, but no lines are loaded.
                        _curSaleWay = PosSaleWay.Return;
                        SetSaleWay();
                        _IsReturnBySheet = true;
                    }
                }
                else//不是单据退货
                {
                    _curSaleWay = PosSaleWay.Return;
                    SetSaleWay();
                    _IsReturnBySheet = false;
                }
            }
            else//非单据退货则退货方式只能是普通方式
            {
                if (IsReturnBySheet == false)
                {
                    // SAV and VIP refunds depend on card or member data from an original receipt.
                    // A plain return rejects them and restores the RMB default before leaving.
                    if (ReturnPayWay == "SAV")
                    {
                        ShowMessage(Language.GetString("#810"));
                        _returnPayWay = "RMB";
                        return;
                    }
                    else if (ReturnPayWay == "VIP")
                    {
                        ShowMessage(Language.GetString("#812"));
                        _returnPayWay = "RMB";
                        return;
                    }
                }

                // Plain return: only the mode field changes and no receipt is linked.
                _curSaleWay = PosSaleWay.Return;
            }
            if (IsReturnBySheet)
            {
                ShowMessage(Language.GetString("#0159"));
            }
            else
            {
                ShowMessage(Language.GetString("#0150"));
            }
            // The log records the operator id as the grant check left it.
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "退货:" + tmpOperId, "退货:" + tmpOperId, 1);
        }

        /// <summary>
        /// 处理商品的自动合并促销
        /// </summary>
        private void AutoComb()
        {
            //来源价改为合并品来源价
            decimal nCombSrc = 0;
            //首先设置单行合并品促销情况
            foreach (t_rm_saleflow flow in _listSaleFlow)
            {
                // First pass: every line with combine_sta "1" gets the combined item's source
                // price and a recomputed discount. Marking it "cs" keeps later calls from redoing
                // it, and the TOT member repricing leaves "cs" lines alone.
                if (flow.combine_sta.Equals("1") && flow.spec_flag.Equals("cs") == false)
                {
                    nCombSrc = RetailGlobal.Bll.GetCombItemSourcePrice(flow.item_no);
                    flow.source_price = nCombSrc;
                    flow.pref_amt = Math.Round(flow.sale_qnty * (nCombSrc - flow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                    flow.spec_flag = "cs";
                }
            }
            // The merge pass below runs only when automatic combination is on. The first pass
            // above runs on every call.
            if (RetailGlobal.IsAutoCombSale == false) return;
            List<t_bd_item_combsplit> bllCombFlow;
            List<t_bd_item_combsplit> bllCombSplit;
            t_rm_group_prom_test flowProm;
            t_rm_saleflow tmpCombFlow;
            bool bCombSplit = false;
            List<t_rm_group_prom_test> hashGroupProm = new List<t_rm_group_prom_test>();
            int flowIndex = 0;
            // A while loop with an index is used because component lines can be removed mid-scan.
            // When that happens flowIndex is reset so the scan restarts.
            while (flowIndex < this._listSaleFlow.Count)
            {
                t_rm_saleflow flow = _listSaleFlow[flowIndex];
                // Only full-price, non-zero-price lines with combine_sta "0" can start a bundle.
                // Discounted lines are never merged.
                if (flow.sale_price != flow.source_price) { flowIndex++; continue; }
                if (flow.sale_price == 0) { flowIndex++; continue; }
                if (flow.combine_sta.Equals("0") == false) { flowIndex++; continue; }
                // Each combined item listed for this line's item is tried in turn. One line can
                // lead to several bundles being formed.
                bllCombFlow = RetailGlobal.Bll.GetListCombMaster(flow.item_no);
                if (bllCombFlow.Count == 0) { flowIndex++; continue; }
                hashGroupProm.Clear();
                bool bFormed = false;
                //当前商品直接可以拆分多个合并品
                foreach (t_bd_item_combsplit combItem in bllCombFlow)
                {
                    //检查合并品是否存在一个可以拆分的合并管理
                    bllCombSplit = RetailGlobal.Bll.GetListCombsplit(combItem.comb_item_no);
                    if (bllCombSplit.Count == 0) continue; //跳过没有拆分的合并品
                    foreach (t_bd_item_combsplit comshipItem in bllCombSplit)
                    {
                        // For each component, rate counts how many whole component sets its sale
                        // line covers. For example, component qty 2 and line qty 5 give 2, because
                        // the int cast drops the .5.
                        flowProm = new t_rm_group_prom_test();
                        flowProm.item_no = comshipItem.item_no;
                        flowProm.beginQty = comshipItem.item_qty;
                        flowProm.rate = 0;
                        //找出当前所有商品列表中能够匹配合并品拆分品项的比率
                        foreach (t_rm_saleflow tmpFlow in _listSaleFlow)
                        {
                            // Only the first full-price, non-zero line of that item with enough
                            // quantity is matched. Deduction below repeats the same conditions, so
                            // it hits the same line.
                            if (tmpFlow.item_no == flowProm.item_no && tmpFlow.sale_qnty >= flowProm.beginQty && tmpFlow.sale_price == tmpFlow.source_price && tmpFlow.sale_price > 0)
                            {
                                flowProm.rate = (int)(tmpFlow.sale_qnty / flowProm.beginQty);
                                flowProm.sale_qty = tmpFlow.sale_qnty;
                                flowProm.item_name = tmpFlow.item_name;
                                flowProm.source_price = tmpFlow.sale_price;
                                break;
                            }
                        }
                        // A missing or short component makes the bundle impossible. The components
                        // collected so far are discarded, and the empty list makes the next check
                        // skip this combined item.
                        if (flowProm.rate <= 0)
                        {
                            hashGroupProm.Clear();
                            break;
                        }
                        hashGroupProm.Add(flowProm);
                    }
                    bllCombSplit.Clear();
                    // Leaving here moves to the next bundle candidate only.
                    if (hashGroupProm.Count == 0) { continue; }
                    bFormed = true;
                    //取出所有拆分品项中最小的倍数
                    int nMinRate = 0;
                    // nMinRate is how many whole bundles can be formed: the smallest rate. For
                    // example, rates 2 and 3 give 2. Zero means unset; every stored rate is
                    // positive, because a zero rate empties the list.
                    foreach (t_rm_group_prom_test testItem in hashGroupProm)
                    {
                        if (nMinRate == 0 || nMinRate > testItem.rate)
                        {
                            nMinRate = testItem.rate;
                        }
                    }
                    // The combined item is fetched with quantity nMinRate at the VIP price type.
                    // Its source price comes from the combination, and a negative discount is
                    // clamped to zero.
                    tmpCombFlow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, combItem.comb_item_no, nMinRate, RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
                    if (tmpCombFlow == null) { flowIndex++; continue; }
                    tmpCombFlow.source_price = RetailGlobal.Bll.GetCombItemSourcePrice(combItem.comb_item_no);
                    tmpCombFlow.pref_amt = Math.Round(tmpCombFlow.sale_qnty * (tmpCombFlow.source_price - tmpCombFlow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                    if (tmpCombFlow.pref_amt < 0)
                    {
                        tmpCombFlow.pref_amt = 0;
                    }
                    tmpCombFlow.sale_money = Math.Round(tmpCombFlow.sale_qnty * tmpCombFlow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                    tmpCombFlow.spec_flag = "cs";
                    // The new line takes the current mode and the register's salesperson, counter,
                    // cashier and POS id, not the component lines' values.
                    tmpCombFlow.sell_way = Convert.ToChar(CurSaleWay);
                    tmpCombFlow.sale_man = RetailGlobal.SaleMan;
                    tmpCombFlow.counter_no = RetailGlobal.CounterNo;
                    tmpCombFlow.oper_id = RetailGlobal.CashierNo;
                    tmpCombFlow.posid = RetailGlobal.PosId;
                    tmpCombFlow.flow_id = this.bindingSaleFlow.Count + 1;
                    this.bindingSaleFlow.Add(tmpCombFlow);
                    this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
                    bCombSplit = false;
                    //对于当前合并品的明细，从商品列表中扣减已合并的数量
                    foreach (t_rm_group_prom_test testItem in hashGroupProm)
                    {
                        foreach (t_rm_saleflow tmpItem in _listSaleFlow)
                        {
                            // Each component's first qualifying line loses nMinRate × beginQty.
                            // For example, 2 bundles of a qty-2 component take 4 from a line of 5,
                            // leaving 1. A line holding exactly that amount is removed instead.
                            if (tmpItem.item_no == testItem.item_no && tmpItem.sale_qnty >= (decimal)(nMinRate * testItem.beginQty) && tmpItem.sale_price == tmpItem.source_price && tmpItem.sale_price > 0)
                            {
                                if (tmpItem.sale_qnty > (nMinRate * testItem.beginQty))
                                {
                                    tmpItem.sale_qnty = tmpItem.sale_qnty - (nMinRate * testItem.beginQty);
                                    break;
                                }
                                else
                                {
                                    bindingSaleFlow.Remove(tmpItem);
                                    // Removal shifts the rows, so the scan restarts from the top.
                                    // bCombSplit makes flow_id get renumbered once all components
                                    // are deducted.
                                    flowIndex = 0;//从头重新查找
                                    bCombSplit = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (bCombSplit) ResetSaleFlowId();
                    flowIndex++;
                }
                // When no bundle formed for this line, the index moves on. Otherwise it was
                // already advanced after each bundle.
                if (!bFormed) flowIndex++;
            }
            hashGroupProm.Clear();
            // Quantities were changed in place on existing objects, so the binding is refreshed
            // before the total is recomputed.
            this.bindingSaleFlow.ResetBindings(false);
            SetTotalAmt();
        }

        /// <summary>
        /// 计算找零金额
        /// </summary>
        private void FunKeyTOT()
        {
            // A normal key press. The true form is for restoring a sale at load, which skips the
            // entry checks, rollback, backup and receipt closing.
            FunKeyTOT(false);
        }
        /// <summary>
        /// 计算找零金额
        /// </summary>
        private void FunKeyTOT(bool bOnLoading)
        {
            string tmpOperId = RetailGlobal.CashierNo;
            // Reaching payment needs the BillTOT grant. On refusal the input is cleared and the
            // state stays as it was.
            if (!Gfunc.PosCheckGrant(ref tmpOperId, PosGrant.BillTOT, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }

            if (!bOnLoading)
            {
                // A return with no lines is abandoned and the whole sale state is reset, rather
                // than entering payment.
                if (bindingSaleFlow.Count == 0 && _curSaleWay == PosSaleWay.Return)
                {
                    ShowMessage(string.Format(Language.GetString("#0015")));
                    ResetSaleState();
                    return;
                }
                // A zero total with immediate printing and a header already printed means a
                // receipt was started. It gets footer lines and a cut. With advance title
                // printing, the next title is printed as well, and _bIsPrintTitle then stops the
                // TOT print below from adding a blank header line.
                if (SaleTotalAmt == 0 && RetailGlobal.IsPrintAtOnce && _bIsPrintHeader)
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    RetailGlobal.PosPrinter.FooterEmptyLine();
                    if (RetailGlobal.IsAdvancePrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                        this.PrintTitle(true);
                        _bIsPrintTitle = true;
                    }
                    RetailGlobal.PosPrinter.PrintCut();
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                // With no lines, TOT only reports a zero total and stays in entry.
                if (bindingSaleFlow.Count == 0)
                {
                    ShowMessage(string.Format(Language.GetString("#0011"), "0"));
                    return;
                }

                //在支付状态下再按TOT可回退到录入状态
                if (_posState == PosOpState.PAY)
                {
                    //如果没有支付记录，则回退到录入状态
                    if (bindingPayFlow.Count == 0 && RetailGlobal.IsTotRollBack)
                    {
                        // A second TOT in payment with no payments made, and rollback enabled,
                        // restores the clones saved at the first TOT. This undoes the line changes
                        // made at TOT. Restoring fresh clones keeps the backup itself unchanged.
                        if (_backupSalesBeforeTOT != null && _backupSalesBeforeTOT.Count > 0)
                        {
                            _listSaleFlow.Clear();
                            foreach (t_rm_saleflow flow in _backupSalesBeforeTOT)
                            {
                                _listSaleFlow.Add(flow.Clone() as t_rm_saleflow);
                            }

                            bindingSaleFlow.ResetBindings(true);
                            bindingSaleFlow.MoveLast();
                            GvSaleFlow.Refresh();
                            SetTotalAmt(true);
                        }

                        // When neither print mode was set, the receipt was already printed at TOT.
                        // Switching to immediate printing stops the next TOT from printing the
                        // whole list again.
                        if (!RetailGlobal.IsPrintAtOnce && !RetailGlobal.IsPrtAfterPay)
                            RetailGlobal.IsPrintAtOnce = true;

                        SetPosState(PosOpState.PLU);
                        this.tblPanelBalance.Visible = false;
                        ShowMessage(Language.GetString("#0344"));
                        return;
                    }
                    // Once any payment is recorded, or rollback is off, TOT in payment only shows
                    // a message.
                    ShowMessage(Language.GetString("#0067"));
                    return;
                }

                // Only sales get the backup and the pre-TOT line passes. Returns keep the prices
                // they were entered or loaded with.
                if (_curSaleWay == PosSaleWay.Sale)
                {
                    //保存TOT之前的数据备当前不符合条件的促销回退
                    _backupSalesBeforeTOT = new List<t_rm_saleflow>();
                    // Clones are stored because the passes below change _listSaleFlow's objects in
                    // place. Keeping references would let those changes reach the backup.
                    foreach (t_rm_saleflow item in _listSaleFlow)
                    {
                        _backupSalesBeforeTOT.Add(item.Clone() as t_rm_saleflow);
                    }

                    // Both passes work on _listSaleFlow directly. The binding, selection and total
                    // are refreshed afterwards so the grid shows their results.
                    FullAmtBeforeTOT(_listSaleFlow);

                    ResetSaleFlowData();

                    bindingSaleFlow.ResetBindings(false);
                    bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                    GvSaleFlow.Refresh();
                    SetTotalAmt();
                }
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", Language.GetString("#02026"), 2);
            }

            if (!RetailGlobal.IsOpenDrawerAfterPay)
            {
                // The drawer opens when entering payment unless it is set to open only after
                // payment.
                OpenCashbox();
            }
            // Payment state is set before the balance is computed. The balance label gets a
            // leading "-" for returns.
            SetPosState(PosOpState.PAY);
            CalcBalancePayAmt();
            lbBTotalAmt.Text = (CurSaleWay == PosSaleWay.Return ? "-" : "") + SaleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            SetTotalAmt();
            this.tblPanelBalance.Visible = true;
            if (bOnLoading)
            {
                // When restoring at load, payments that already cover the balance move the state
                // straight to change.
                if (BalancePayAmt <= GetTotalPayedAmt())
                {
                    SetPosState(PosOpState.CHG);
                }
            }
            else
            {
                ShowMessage(Language.GetString("#0068"));
                ClearInput();
            }

            //TOT时打印小票
            if (!RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                if (!_bIsPrintTitle)
                {
                    RetailGlobal.PosPrinter.HeaderEmptyLine();
                }
                this.PrintHeader();
                this.PrintSaleItem(_listSaleFlow);
                RetailGlobal.PosPrinter.ClosePrinter();
            }

            #region 如果是退货则自动按规定付款完成退货

            if (CurSaleWay == PosSaleWay.Return)
            {
                //退货时如未按会员销售，可选择按会员价退货
                if (RetailGlobal.PosRetVip.Equals("1") && _vipSaleState == false)
                {
                    _msgString = Language.GetString("#0191");
                    decimal decNewTotal = 0;
                    bool bRecalc = false;
                    if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        FunKeyVipSale();
                        // FunKeyVipSale fills _vipInfo. A non-empty card_id is taken as a chosen
                        // member.
                        if (_vipInfo != null && _vipInfo.card_id != string.Empty)
                        {
                            foreach (t_rm_saleflow flow in _listSaleFlow)
                            {
                                // Lines with item_flag "1" or spec_flag "pg" or "cs" keep their
                                // prices but still count toward the new total.
                                if (flow.item_flag.Equals("1") || flow.spec_flag.Equals("pg") || flow.spec_flag.Equals("cs"))
                                {
                                    decNewTotal += flow.sale_money;
                                    continue;
                                }

                                // sale_way "1" uses the line's vip_price. Otherwise the current
                                // price is multiplied by the discount and rounded to the price
                                // decimals in PosSalePrcPoint; for example, 12.50 × 0.88 gives
                                // 11.00.
                                if (_vipInfo.sale_way == "1")
                                {
                                    flow.sale_price = flow.vip_price;
                                }
                                else
                                {
                                    flow.sale_price = Math.Round(flow.sale_price * _vipInfo.discount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                                }
                                flow.sale_money = Math.Round(flow.sale_qnty * flow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                                flow.pref_amt = Math.Round((flow.source_price - flow.sale_price) * flow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                                decNewTotal += flow.sale_money;
                                bRecalc = true;
                            }
                            // The total is replaced only if at least one line was repriced.
                            // decNewTotal also includes the unchanged lines, so it is the full new
                            // total.
                            if (bRecalc) _saleTotalAmt = decNewTotal;
                        }
                        CalcBalancePayAmt();
                        lbTotalAmt.Text = (CurSaleWay == PosSaleWay.Return ? "-" : "") + SaleTotalAmt.ToString("N2");
                        lbBTotalAmt.Text = (CurSaleWay == PosSaleWay.Return ? "-" : "") + SaleTotalAmt.ToString("N2");
                    }
                }
                //退货时自动找到支付方式
                string tmpPayCode = "";
                decimal tmpRate = 1;
                decimal tmpPayAmt = 0;

                // A stored-value refund needs IsRetSavAmt, a receipt-bound return and a card
                // number. The whole balance is then paid as SAV with no rate lookup.
                if (RetailGlobal.IsRetSavAmt == true && IsReturnBySheet == true && ReturnSavCardNo != "")
                {
                    _returnPayWay = "SAV";
                    tmpPayAmt = BalancePayAmt;
                }
                else
                {
                    // Otherwise the pay code and rate come from the chosen pay way. An unknown pay
                    // way stops here with a message, leaving the register in payment for manual
                    // tender.
                    if (RetailGlobal.Bll.GetPaymentInfo(ReturnPayWay, ref tmpPayCode, ref tmpRate) == false)
                    {
                        ShowMessage(string.Format(Language.GetString("#0070"), ReturnPayWay));
                        return;
                    }
                    if (tmpRate <= 0)
                    {
                        // A non-positive rate is treated as 1 so the division stays valid. The
                        // amount is the balance in that tender; for example, 100.00 at rate 6.50
                        // pays 15.38.
                        tmpRate = 1.00m;
                    }
                    tmpPayAmt = Math.Round(BalancePayAmt / tmpRate, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                }

                // Paying the full computed amount in one call settles the return without further
                // keys from the cashier.
                PosPayAmt(ReturnPayWay, tmpPayAmt);
            }
            #endregion
        }
    }
}
