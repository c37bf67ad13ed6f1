/*
 * Handles the cashier function keys for sub-code item lookup, per-line and whole-bill price
 * negotiation, percentage discounts and coupon lines. All four methods work on the t_rm_saleflow
 * rows in _listSaleFlow, which bindingSaleFlow shows on screen. In the Begin state, FunKeyPRC and
 * FunKeyDCT change only the current row. In the PAY state they spread one change over every row,
 * and they refuse once bindingPayFlow holds a payment row. Both methods ask for authority through
 * Gfunc.PosCheckGrant inside a loop. They read values from FrmPriceInput, check them against the
 * cashier's rate and amount limits from RetailGlobal.Bll, and then rewrite sale_price, sale_money,
 * pref_amt and spec_flag. Afterwards they refresh the totals, save the temporary rows and write
 * the log.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Web.Services;
using System.Resources;
using System.Management;
using iShop4POS.MODEL;
using iShop4POS.DAL;
using iShop4POS.BLL;

namespace iShop4POS
{
    /// <summary>
    /// POS收银主窗体
    /// </summary>
    public partial class FrmMain : Form
    {
        #region 特殊功能键ZBM、HHT、DYD、CXL、CXZ、PRC、DCT、YHQ、RET、SCN、JHZ

        /// <summary>
        /// 处理商品自编码
        /// </summary>
        /// <returns>
        /// 函数执行结果编码
        /// 0	当前状态不允许或输入数据为空
        /// 1	自编码对应商品过多或未选定商品
        /// -2	商品记录未定位
        /// 其他	商品编码处理结果
        /// </returns>
        private int FunKeyZBM()
        {
            // Sub-code lookup runs only before payment starts and only for sale or return
            // transactions. Other states return 0 without touching the input.
            if (_posState != PosOpState.Begin || (CurSaleWay != PosSaleWay.Sale && CurSaleWay != PosSaleWay.Return))
            {
                ShowMessage(Language.GetString("#0022"));
                return 0;
            }
            // An empty input also returns 0, so the caller gets the same code for a wrong state
            // and for a missing code.
            if (_inputText.Length == 0)
            {
                ShowMessage("请输入自编码");
                return 0;
            }
            // The number of items that share this sub-code picks the branch. 0 means not found. 1
            // means an exact match. More than 100 means too many to list. Any count from 2 to 100
            // opens a selection window.
            int iResult = RetailGlobal.Bll.GetItemSubNoCount(_inputText);
            if (iResult == 0)
            {
                // _isCancel picks the "not found while cancelling" message instead of the plain
                // "not found" one. The flag is cleared here, so it affects only this one lookup.
                if (_isCancel)
                {
                    _msgString = string.Format(Language.GetString("#0196"), _inputText);
                    _isCancel = false;
                }
                else
                {
                    _msgString = string.Format(Language.GetString("#0021"), _inputText);
                }
                ShowMessage(_msgString);
                // The modal box is extra to the status-line message and appears only when
                // IsItemNotExistTip is set.
                if (RetailGlobal.IsItemNotExistTip)
                {
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                }
                ClearInput();
                // -2 tells the caller that no item record was found, and the input has already
                // been cleared.
                return -2;
            }
            else if (iResult == 1)
            {
                // A single match turns the sub-code into the real item number, upper-cased, and
                // hands it to FunKeyPLU. The return value of FunKeyPLU becomes this method's
                // result.
                _inputText = RetailGlobal.Bll.GetItemNoFromSubNo(_inputText).ToUpper();
                return FunKeyPLU(true);
            }
            else if (iResult > 100)
            {
                // Above 100 matches, the method only shows a warning. Whatever button the cashier
                // presses, the input is cleared and 1 is returned.
                _msgString = string.Format(Language.GetString("#0023"), _inputText);	
                ShowMessage(_msgString);
                MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button2);
                ClearInput();
                return 1;
            }
            else
            {
                // 打开查询选择窗口
                FrmSelectItem frm = new FrmSelectItem(_inputText);
                // The selection window is modal. Its ReturnItemNo holds the chosen item number, or
                // an empty string when nothing was picked.
                frm.ShowDialog();
                _inputText = frm.ReturnItemNo.ToUpper();
                // An empty choice counts as "no item selected" and returns 1. Any other choice
                // goes through FunKeyPLU like an exact match.
                if (_inputText.Length == 0)
                {
                    ShowMessage(string.Format(Language.GetString("#0024")));
                    ClearInput();
                    return 1;
                }
                else
                {
                    return FunKeyPLU(true);
                }
            }
        }

        /// <summary>
        /// 逐项议价
        /// </summary>
        private void FunKeyPRC()
        {
            // Negotiation works before payment (Begin) on the current row, or in PAY on the whole
            // bill. Every other state is refused.
            if (_posState != PosOpState.Begin && _posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            // Both branches need at least one sale row. The Begin branch reads
            // bindingSaleFlow.Current without a null check.
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }

            decimal lAmt = 0;	// 品牌品类受让金额
            decimal lMaxPx = 0;	// 受让栏最大允许折让价
            decimal lMaxAmt = 0;	// 收银员最大允许的整单变价总金额
            decimal lxPxAmt = 0;	// 受让栏议予价
            decimal keyInPx = 0;	// 议价后单价
            decimal keyInTot = 1;	// 议价金额
            decimal allDiscount = 0;	// 最大折扣金额或整单折扣比率
            decimal saleTotalAmt = 0;	// 销售总额
            string cashierNo = RetailGlobal.CashierNo;

            // Per-line negotiation: the new unit price of the current row is entered directly.
            if (_posState == PosOpState.Begin)	// 商品处于收银预备状态
            {
                #region 逐项议价处理

                iShop4POS.MODEL.t_rm_saleflow drSale;	// POS销售记录行
                drSale = bindingSaleFlow.Current as iShop4POS.MODEL.t_rm_saleflow;
                // A row whose source_price is above its sale_price already carries a promotion
                // price. Such a row can be negotiated only when IsDctSpecPrc allows it.
                if (!RetailGlobal.IsDctSpecPrc && drSale.source_price > drSale.sale_price)	// 促销价商品不允许议价
                {
                    _msgString = string.Format(Language.GetString("#0572"), drSale.item_no);
                    ShowMessage(_msgString);
                    return;
                }
                // Rows with item_flag "3" skip the allowChgPrice check. All other rows need
                // allowChgPrice equal to "1".
                if (drSale.item_flag != "3" && !drSale.allowChgPrice.Equals("1"))	// 不可变更价格检查
                {
                    _msgString = string.Format(Language.GetString("#0005"), drSale.item_no);
                    ShowMessage(_msgString);
                    return;
                }
                // The loop repeats only when the entered price exceeds the cashier's rate and the
                // cashier asks for a higher authority. Every other path leaves it through break or
                // return.
                while (true)
                {
                    // cashierNo is passed by ref, so the number that PosCheckGrant hands back is
                    // the one whose limits are used further down.
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.Discount, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        ClearInput();
                        return;
                    }
                    // The item's minimum sale price for this branch. A value of 0 or less turns
                    // off the minimum-price check below.
                    lMaxPx = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, drSale.item_no);
                    if (RetailGlobal.IsDisplayMinPrice)
                        _msgString = string.Format(Language.GetString("#00341"), drSale.item_no, drSale.source_price.ToString("0.00"), lMaxPx.ToString("0.00"));
                    else
                        _msgString = string.Format(Language.GetString("#0034"), drSale.item_no, drSale.source_price.ToString("0.00"));
                    // IsDisplayMinPrice only chooses whether the prompt also shows the minimum
                    // price.
                    FrmPriceInput frmPriceInput = new FrmPriceInput(_msgString, Language.GetString("#0030"));
                    DialogResult res = frmPriceInput.ShowDialog();
                    if (res == DialogResult.Cancel)
                    {
                        ShowMessage(Language.GetString("#0035"));
                        return;
                    }
                    // The number entered is taken as the new unit price, except in the tax mode
                    // below, where it is treated as the line amount.
                    keyInPx = frmPriceInput.ReturnNumber;	// keyInPx为最后售价

				    // A zero price is refused unless IsSaleZeroPrice allows it.
				    if (keyInPx == 0 && !RetailGlobal.IsSaleZeroPrice)	// 禁止零售价为0
				    {
				        ShowMessage(Language.GetString("#0036")); // "零售价格为0,不允许输入！";
				        return;
				    }
				    // A negative entry leaves the row as it is, but still refreshes the totals,
				    // saves the temporary rows and writes the log entry before returning.
				    if (keyInPx < 0)
				    {
                        SetTotalAmt();
                        RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                        string logStr = string.Format(Language.GetString("#02028"), keyInPx.ToString());
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, logStr, logStr, 1);
                        return;
				    }
                    else
                    {
                        int iCalcMode = 0;
                        // When PosPriceType is "1", the cashier is asked how to read the entry. OK
                        // keeps it as a unit price (mode 0). Cancel switches to mode 1, where the
                        // entry is the line amount.
                        if (RetailGlobal.PosPriceType.Equals("1"))	// 含税核税
                        {
                            _msgString = Language.GetString("#0037");
                            if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                            {
                                iCalcMode = 1;
                            }
                        }
                        if (iCalcMode == 0)
						{
							// The unit price may not fall below a positive minimum price. For
							// example, a minimum of 8.00 rejects an entered price of 7.50.
							if (lMaxPx > 0 && lMaxPx > keyInPx)	// 变价超过最大允许折让价
							{
                                _msgString = string.Format(Language.GetString("#0038"), drSale.item_no);
                                MessageBox.Show(_msgString, RetailGlobal.AppTitle);
								return;
							}
						}
						else
						{
							lAmt = keyInPx;
							// In mode 1 the entered amount is divided by the quantity. The second
							// character of PosSalePrcPoint is read as the number of decimal
							// places. For example, with the format "F2", an entry of 30 for a
							// quantity of 3 gives 10.00.
							keyInPx = Math.Round(keyInPx / drSale.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
							if (lMaxPx > 0 && lMaxPx > keyInPx)	// 变价超过最大允许折让价
							{
                                _msgString = string.Format(Language.GetString("#0038"), drSale.item_no);
                                MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                return;
							}
						}

                        // 检查变价是否超过变价数量百分比
                        decimal lMaxPct = RetailGlobal.Bll.GetCashierDiscountRate(cashierNo);	// 变价最大可允许的比例

                        // 按单品金额计算不允许的最高的议价金额
                        lAmt = drSale.source_price * lMaxPct;

                        // lAmt is the lowest unit price allowed by the cashier's rate. For
                        // example, a source price of 20.00 with a rate of 0.80 gives 16.00. An
                        // entered 15.00 then triggers the question.
                        if (lAmt > 0 && lAmt > keyInPx)
                        {
                            _msgString = Language.GetString("#0051");
                            if (DialogResult.Yes == MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))	// 变价的比率没有确认
                            {
                                // Answering Yes clears cashierNo and restarts the loop, so
                                // PosCheckGrant runs again with no cashier number. The price is
                                // then entered again under the new number's limits.
                                cashierNo = string.Empty;
                                continue;
                            }
                            else
                            {
                                ShowMessage(Language.GetString("#0035"));
                                return;
                            }
                        }
                        break;
                    }
                }
                // When IsNegPrcAlert is set, a price below the row's in_price needs confirmation.
                // No is the default button.
                if (RetailGlobal.IsNegPrcAlert && keyInPx < drSale.in_price)	// 单品折扣后金额低于成本
                {
                    _msgString = string.Format(Language.GetString("#0039"), drSale.item_name);
                    if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        ShowMessage(Language.GetString("#0035"));
                        return;
                    }
                }

                allDiscount = RetailGlobal.Bll.GetCashierMaxDctAmt(cashierNo);	// 最大允许的折扣金额
                // The total reduction for the line is (source price − new price) × quantity. For
                // example, (20 − 15) × 2 = 10, which is rejected when the cashier's limit is 8.
                keyInTot = drSale.source_price * drSale.sale_qnty - keyInPx * drSale.sale_qnty;	// 变价的折让金额
                if (allDiscount > 0 && keyInTot > allDiscount)	// 大于单品的最大折扣金额
                {
                    _msgString = string.Format(Language.GetString("#00382"), drSale.item_no);
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return;
                }

                // 议价执行
                drSale.sale_price = keyInPx;	// 最终单价
                // sale_money is rounded to the number of decimals given by the second character of
                // PosSaleAmtPoint. pref_amt keeps the difference from the source price in the same
                // way.
                drSale.sale_money = Math.Round(drSale.sale_qnty * drSale.sale_price,Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1,1)));	// 则最终金额=数量*单价
                drSale.pref_amt = Math.Round(drSale.sale_qnty * (drSale.source_price - drSale.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));	// 优惠的交易金额
                
                // spec_flag "pc" marks a negotiated price. If the cashier typed back the source
                // price, the flag is cleared instead.
                drSale.spec_flag = drSale.sale_price == drSale.source_price ? "" : "pc";	// 标识为逐项论价时修改的价格
                // ResetCurrentItem redraws only the edited row in the bound grid.
                bindingSaleFlow.ResetCurrentItem();

                #endregion

                // Totals are recomputed before the rows are saved, so the saved temporary sale
                // reflects the new price.
                SetTotalAmt();
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                string msgStr = string.Format(Language.GetString("#02028"), keyInPx.ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msgStr, msgStr, 1);
            }
            else	// _posState == PosOpState.PAY 最终应付金额为支付方式金额的合计
            {
                // Whole-bill negotiation is blocked as soon as any payment row has been entered.
                if (bindingPayFlow.Count > 0)	// 如果支付方式已存在数据则禁止整单论价
                {
                    ShowMessage(Language.GetString("#0042"));
                    return;
                }
                // A zero bill total gives nothing to spread and would make the ratio below divide
                // by zero.
                if (this.SaleTotalAmt == 0)	// 实收金额不能为0时禁止整单论价
                {
                    ShowMessage(Language.GetString("#0043"));
                    return;
                }

                // 检查所有商品是否可以议价
                foreach (t_rm_saleflow drSale in _listSaleFlow)
                {
                    // Unless IsDctZbPrc allows it, any row already repriced (sale_price differs
                    // from source_price) blocks whole-bill negotiation.
                    if (!RetailGlobal.IsDctZbPrc && drSale.sale_price != drSale.source_price)
                    {
                        ShowMessage(Language.GetString("#00441"));
                        return;
                    }
                }
                while (true)
                {
                    // Whole-bill negotiation needs the DiscountAll grant, not the per-line
                    // Discount grant.
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DiscountAll, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        ClearInput();
                        return;
                    }

                    // Both sums are reset on each pass, because an authority change restarts the
                    // loop.
                    lAmt = 0;
                    saleTotalAmt = 0;
                    // Without IsNegotiatePrcBill, only rows with allowChgPrice "1" count toward
                    // the negotiable amount, and a bill with none of them is refused. saleTotalAmt
                    // always sums source_money over all rows.
                    if (!RetailGlobal.IsNegotiatePrcBill)
                    {
                        foreach (t_rm_saleflow drc in _listSaleFlow)
                        {
                            if (drc.allowChgPrice.Equals("1"))
                            {
                                lAmt += drc.sale_money;
                            }
                            saleTotalAmt += drc.source_money;
                        }
                        if (lAmt == 0)
                        {
                            ShowMessage(Language.GetString("#0044"));	// 当前流水中的商品都是不可变价商品
                            return;
                        }
                    }
                    else
                    {
                        foreach (t_rm_saleflow drc in _listSaleFlow)
                        {
                            lAmt += drc.sale_money;
                            saleTotalAmt += drc.source_money;
                        }
                    }

                    if (lAmt > 0)
                        _msgString = string.Format(Language.GetString("#0048"), saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint), lAmt.ToString(RetailGlobal.PosSalePrcPoint), saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint));	// 非让商品总额是:frmCommon.lblMessageBox.Text + "元\n请输入要议付的总金额：£¤"
                    else
                        _msgString = string.Format(Language.GetString("#0049"),saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint));	// 所有商品都是特别折让


                    FrmPriceInput frmPriceInput = new FrmPriceInput(_msgString, Language.GetString("#0047"));

                    DialogResult res = frmPriceInput.ShowDialog();
                    if (res == DialogResult.Cancel)
                    {
                        ShowMessage(Language.GetString("#0050"));
                        return;
                    }
                    // For a return, the target total is forced negative, whatever sign was typed.
                    if (CurSaleWay == PosSaleWay.Return)
                    {
                        keyInTot = Math.Abs(frmPriceInput.ReturnNumber) * (-1);
                    }
                    else
                    {
                        keyInTot = frmPriceInput.ReturnNumber;
                    }
                    // The ratio of target to original total, rounded to 4 places and made
                    // positive. For example, a target of 180 on a total of 200 gives 0.9000. For a
                    // return, −180 on −200 also gives 0.9000.
                    allDiscount = Math.Round(keyInTot / saleTotalAmt, 4);
                    allDiscount = Math.Abs(allDiscount);

                    // A ratio below the cashier's discount rate means a deeper cut than allowed.
                    // The same re-authorize-or-cancel choice as in per-line negotiation follows.
                    if (allDiscount < RetailGlobal.Bll.GetCashierDiscountRate(cashierNo))	// 检查是否超过最大变价数量百分比
                    {
                        _msgString = Language.GetString("#0051");
                        if (DialogResult.Yes == MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))	// 变价的比率没有确认
                        {
                            cashierNo = string.Empty;
                            continue;
                        }
                        else
                        {
                            ShowMessage(Language.GetString("#0050"));
                            return;
                        }
                    }
                    break;
                }
                lMaxAmt = RetailGlobal.Bll.GetCashierMaxDctAllAmt(cashierNo);	// 收银员最大允许的整单变价总金额
                // The total reduction, original minus target (200 − 180 = 20 in the example
                // above), may not exceed a positive whole-bill limit for the authorizing cashier.
                if (lMaxAmt > 0 && saleTotalAmt - keyInTot > lMaxAmt)	// 整单论价超过最大允许变价金额
                {
                    _msgString = string.Format(Language.GetString("#0052"), lMaxAmt);
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return;
                }

                // 折扣比率计算 allDiscount 为用户输入的实际金额折扣比
                foreach (t_rm_saleflow drc in _listSaleFlow)
                {
                    // With IsNegotiatePrcBill, every row is scaled by the ratio. Otherwise only
                    // rows with allowChgPrice "1" are scaled, and the others keep their prices.
                    if (RetailGlobal.IsNegotiatePrcBill)
                    {
                        drc.sale_price = Math.Round(drc.sale_price * allDiscount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                        drc.spec_flag = "pc";		// 整单共议后，后续商品价格折扣类型为pc
                        drc.sale_money = Math.Round(drc.sale_qnty * drc.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                        drc.pref_amt = Math.Round(drc.sale_qnty * (drc.source_price - drc.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                    }
                    else if (drc.allowChgPrice.Equals("1"))
                    {
                        drc.sale_price = Math.Round(drc.sale_price * allDiscount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                        drc.spec_flag = "pc";		// 整单共议后，后续商品价格折扣类型为pc
                        drc.sale_money = Math.Round(drc.sale_qnty * drc.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                        drc.pref_amt = Math.Round(drc.sale_qnty * (drc.source_price - drc.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                    }
                }

                // 调整合计整单折扣金额与用户输入的金额相等
                decimal totalAmt = GetTotalAmt();
                // Rounding each row seldom makes the sum hit the target exactly. For example, the
                // rows may add up to 179.98 against 180.00, which leaves an offset of 0.02.
                if (keyInTot != totalAmt)
                {
                    // 调整差值
                    decimal offset = keyInTot - totalAmt;
                    foreach (t_rm_saleflow drc in _listSaleFlow)
                    {
                        // The whole offset goes onto the first scaled ("pc") row whose amount is
                        // larger than the offset, so a negative offset cannot take that row below
                        // zero.
                        if (drc.spec_flag.Equals("pc") && drc.sale_money > offset && drc.sale_money < 9999999999.99m)
                        {
                            // lxPxAmt keeps the adjusted amount, and the unit price is then
                            // recalculated from it and rounded.
                            lxPxAmt = drc.sale_money = drc.sale_money + offset;
                            drc.sale_price = Math.Round(drc.sale_money / drc.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                            drc.sale_money = Math.Round(drc.sale_qnty * drc.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                            drc.pref_amt = Math.Round(drc.sale_qnty * (drc.source_price - drc.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                            // When quantity × rounded price no longer gives back the adjusted
                            // amount, the adjusted amount is restored and the gap moves into
                            // pref_amt. This keeps the bill total equal to the target.
                            if (drc.sale_money != lxPxAmt)
                            {
                                drc.pref_amt += drc.sale_money - lxPxAmt;
                                drc.sale_money = lxPxAmt;
                            }
                            // Only one row takes the adjustment. If no row qualifies, the rounding
                            // difference stays.
                            break;
                        }
                    }
                }

                // Many rows changed, so the whole binding is refreshed, not just the current item.
                bindingSaleFlow.ResetBindings(false);
                // Both SetTotalAmt overloads run in this order, as in FunKeyDCT's whole-bill
                // branch, before the rows are saved.
                SetTotalAmt(true);
                SetTotalAmt();
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                string msgStr = String.Format(Language.GetString("#0343"), saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint), keyInTot.ToString(RetailGlobal.PosSaleAmtPoint));	// 折扣前金额：frmCommon.lblTotalAmt.Text，折扣后金额：keyInTot,是否直接打印小票？"

                // With IsPrintAtOnce, the before-and-after totals are printed at once. The printer
                // is opened and closed around this single printout.
                if (RetailGlobal.IsPrintAtOnce)
                {               
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort); // 仅针对整单论价时

                    RetailGlobal.PosPrinter.PrintOut(msgStr);// 仅针对整单论价时

                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                ShowMessage(msgStr);
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msgStr, msgStr, 1);
            }
        }

        /// <summary>
        /// 逐项/全单折扣
        /// </summary>
        private void FunKeyDCT()
        {
            // As with FunKeyPRC, Begin discounts the current row and PAY discounts the whole bill.
            if (_posState != PosOpState.Begin && _posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }
            decimal lMaxPx = 0;		// 商品最低售价
            decimal maxAmt = 0;		// 单品最大允许折扣金额
            decimal totAmt = 0;		// 原价总额
            decimal lxPxAmt = 0;	// 当前合计金额
            decimal dctAmt = 0;		// 折扣金额
            decimal dctPrice = 0;	// 折扣单价
            string cashierNo = RetailGlobal.CashierNo;
            string cashierAUno = "";	// 未参与折扣的商品编码
            decimal keyInDct = 1;		// 折扣比率(可输入!)
            // Per-line discount: a percentage is applied to the current row.
            if (_posState == PosOpState.Begin)	// 商品预处理状态逐项折扣
            {
                #region 逐项折扣处理

                iShop4POS.MODEL.t_rm_saleflow drSale;	// POS销售记录行
                drSale = bindingSaleFlow.Current as t_rm_saleflow;
                // The row itself must allow discounting (allowDiscount "1").
                if (!drSale.allowDiscount.Equals("1"))		// 商品折扣授权控制
                {
                    ShowMessage(Language.GetString("#0054"));
                    return;
                }
                // Unless IsDctSpecPrc allows it, a row whose price already differs from its source
                // price cannot be discounted again.
                if (!RetailGlobal.IsDctSpecPrc && drSale.source_price != drSale.sale_price)
                {
                    ShowMessage(Language.GetString("#0055"));	// 商品已经进行过促销折扣，不允许进行折扣操作！
                    return;
                }
                while (true)
                {
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.Discount, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        ClearInput();
                        return;
                    }
                    lMaxPx = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, drSale.item_no);
                    // IsManualDctPrc picks the base price shown and later discounted: source_price
                    // when set, otherwise the current sale_price.
                    if (RetailGlobal.IsManualDctPrc)
                        _msgString = string.Format(Language.GetString("#0057"), drSale.source_price.ToString(RetailGlobal.PosSalePrcPoint));
                    else
                        _msgString = string.Format(Language.GetString("#0057"), drSale.sale_price.ToString(RetailGlobal.PosSalePrcPoint));
                    FrmPriceInput frmPriceInput = new FrmPriceInput(_msgString, Language.GetString("#0058"));

                    DialogResult res = frmPriceInput.ShowDialog();
                    if (res == DialogResult.Cancel)
                    {
                        ShowMessage(Language.GetString("#0059"));
                        return;
                    }
                    keyInDct = frmPriceInput.ReturnNumber;
                    // The entry is a whole percentage, and only values above 0 and up to 99 are
                    // accepted. For example, 100 or 0 cancels the operation.
                    if (keyInDct <= 0 || keyInDct > 99)
                    {
                        ShowMessage(Language.GetString("#0060"));
                        return;
                    }
                    // The percentage becomes a factor. For example, 85 becomes 0.85.
                    keyInDct = keyInDct * Convert.ToDecimal(0.01);
                    // A factor below the cashier's discount rate is deeper than allowed. Yes
                    // clears cashierNo and loops to ask PosCheckGrant again. No cancels.
                    if (keyInDct < RetailGlobal.Bll.GetCashierDiscountRate(cashierNo))
                    {
                        _msgString = Language.GetString("#0061");
                        if (DialogResult.Yes == MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))	//变价的比率没有确认
                        {
                            cashierNo = string.Empty;
                            continue;
                        }
                        else
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                    }
                    break;
                }
                // For example, with IsManualDctPrc set, a source price of 20.00 at 0.85 gives a
                // discounted price of 17.00. Rounding uses the decimals from PosSalePrcPoint.
                if (RetailGlobal.IsManualDctPrc)
                {
                    dctPrice = Math.Round(drSale.source_price * keyInDct, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                }
                else
                {
                    dctPrice = Math.Round(drSale.sale_price * keyInDct, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                }
                // The discounted price must not fall below a positive minimum sale price for the
                // item.
                if (lMaxPx > 0 && lMaxPx > dctPrice)	// 变价超过最大允许折让价
                {
                    _msgString = string.Format(Language.GetString("#0038"), drSale.item_no);
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return;
                }
                // A price below in_price needs confirmation when IsNegPrcAlert is set.
                if (RetailGlobal.IsNegPrcAlert && dctPrice < drSale.in_price)
                {
                    _msgString = string.Format(Language.GetString("#0062"), drSale.item_name);
                    if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        ShowMessage(Language.GetString("#0059"));
                        return;
                    }
                }

                maxAmt = RetailGlobal.Bll.GetCashierMaxDctAmt(cashierNo);	// 最大允许的变价金额
                // The reduction is measured from source_price even when the discount was based on
                // sale_price. For example, (20 − 17) × 2 = 6.
                dctAmt = drSale.source_price * drSale.sale_qnty - dctPrice * drSale.sale_qnty;	// 变价

                // 修改非前促单品允许折扣金额
                if (maxAmt > 0 && dctAmt > maxAmt)	// 大于单品的最大折扣金额
                {
                    _msgString = string.Format(Language.GetString("#00382"), drSale.item_no);
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return;
                }

                // 逐项折扣执行
                drSale.discount = keyInDct;
                // discount keeps the factor (0.85), while the new price and amounts are rounded as
                // in FunKeyPRC.
                drSale.sale_price = dctPrice;
                drSale.sale_money = Math.Round(drSale.sale_qnty * drSale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                drSale.pref_amt = Math.Round(drSale.sale_qnty * (drSale.source_price - drSale.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));	// 优惠的交易金额
                // spec_flag "pd" marks a percentage discount, unlike "pc" for a negotiated price.
                drSale.spec_flag = "pd";
                bindingSaleFlow.ResetCurrentItem();
                SetTotalAmt(true);
                #endregion

                SetTotalAmt();
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                // The log shows the factor as a percentage again, for example 0.85 × 100.
                string msgStr = string.Format(Language.GetString("#02029"), Convert.ToString(keyInDct * 100));
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msgStr, msgStr, 1);
            }
            else		// PosOpState.PAY 整单折扣
            {
                // A whole-bill discount is refused once any payment row exists.
                if (bindingPayFlow.Count > 0)	// 如果支付方式已存在数据则禁止整单折扣
                {
                    ShowMessage(Language.GetString("#0063"));
                    return;
                }
                // A bill whose current total is zero is refused.
                lxPxAmt = this.GetTotalAmt();
                if (lxPxAmt == 0)	// 实收金额不能为0时禁止整单论价
                {
                    ShowMessage(Language.GetString("#0064"));
                    return;
                }
                while (true)
                {
                    // The same authorization and percentage loop as per-line discounting, but
                    // under the DiscountAll grant and with no item minimum-price check.
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DiscountAll, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        ClearInput();
                        return;
                    }
                    FrmPriceInput frmPriceInput = new FrmPriceInput(Language.GetString("#0066"), Language.GetString("#0058"));
                    DialogResult res = frmPriceInput.ShowDialog();
                    if (res == DialogResult.Cancel)
                    {
                        ShowMessage(Language.GetString("#0059"));
                        return;
                    }
                    keyInDct = frmPriceInput.ReturnNumber;
                    if (keyInDct <= 0 || keyInDct > 99)
                    {
                        ShowMessage(Language.GetString("#0060"));
                        return;
                    }
                    keyInDct = keyInDct * Convert.ToDecimal(0.01);
                    if (keyInDct < RetailGlobal.Bll.GetCashierDiscountRate(cashierNo))
                    {
                        _msgString = Language.GetString("#0061");
                        if (DialogResult.Yes == MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))	//变价的比率没有确认
                        {
                            cashierNo = string.Empty;
                            continue;
                        }
                        else
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                    }
                    break;
                }

                totAmt = 0;		// 允许折扣的总额
                dctAmt = 0;		// 折扣总额
                foreach (t_rm_saleflow drc in _listSaleFlow)
                {
                    // totAmt sums every line at source price, while dctAmt sums eligible lines
                    // at the discounted price and the rest at their current price. The limit
                    // check uses their difference.
                    totAmt = totAmt + drc.sale_qnty * drc.source_price;
                    if (RetailGlobal.IsDctZbPrc || drc.sale_price == drc.source_price)
                    {
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            dctPrice = Math.Round(drc.source_price * keyInDct, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                        }
                        else
                        {
                            dctPrice = Math.Round(drc.sale_price * keyInDct, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                        }
                        // The discounted price is made positive here. The limit estimate is
                        // therefore in positive units, even for rows with a negative price.
                        dctPrice = Math.Abs(dctPrice);
                        dctAmt = dctAmt + dctPrice * drc.sale_qnty;
                    }
                    else
                    {
                        dctAmt = dctAmt + drc.sale_price * drc.sale_qnty;
                    }
                }
                // The difference between totAmt and dctAmt is compared with the cashier's
                // whole-bill limit before any row is changed, so a rejection leaves the bill
                // untouched.
                maxAmt = RetailGlobal.Bll.GetCashierMaxDctAllAmt(cashierNo);
                if (maxAmt > 0 && (totAmt - dctAmt) > maxAmt)	// 变价总额超过最大允许折让金额
                {
                    _msgString = string.Format(Language.GetString("#0052"), maxAmt);
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return;
                }
                // The applying pass uses the same eligibility test as the estimate: IsDctZbPrc, or
                // a row still at its source price.
                foreach (t_rm_saleflow drc in _listSaleFlow)
                {
                    if (RetailGlobal.IsDctZbPrc || drc.sale_price == drc.source_price)
                    {
                        // Unless DctItemBill overrides it, rows without allowDiscount "1" are
                        // skipped and their item numbers collected for the message below.
                        if (!drc.allowDiscount.Equals("1") && !RetailGlobal.DctItemBill)	// 单品无权被折扣
                        {
                            cashierAUno = cashierAUno + drc.item_no + ",";	// 记录未参与折扣的商品编码
                            continue;
                        }
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            dctPrice = Math.Round(drc.source_price * keyInDct, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                        }
                        else
                        {
                            dctPrice = Math.Round(drc.sale_price * keyInDct, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                        }
                        dctPrice = Math.Abs(dctPrice);

                        try
                        {
                            // discount is the share of source price that remains, for example 17 /
                            // 20 = 0.85. A zero source_price throws, and the catch then stores the
                            // entered factor instead.
                            drc.discount = Math.Round(dctPrice / drc.source_price, 2);
                        }
                        catch
                        {
                            // This fallback keeps discount set when the ratio cannot be computed.
                            drc.discount = keyInDct;
                        }

                        drc.sale_price = dctPrice;
                        drc.sale_money = Math.Round(drc.sale_qnty * drc.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                        drc.pref_amt = Math.Round(drc.sale_qnty * (drc.source_price - drc.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                        drc.spec_flag = "pd";
                    }
                }
                if (!string.IsNullOrEmpty(cashierAUno))	// 记录未折扣的商品编码
                {
                    // The trailing comma is trimmed from the collected list before the skipped
                    // items are reported.
                    ShowMessage(string.Format(Language.GetString("#005901"), cashierAUno.TrimEnd(new char[] { ',' })));
                }
                bindingSaleFlow.ResetBindings(false);
                // After the full refresh, the last sale row is selected.
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                SetTotalAmt(true);
                SetTotalAmt();
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                string msgStr = string.Format(Language.GetString("#02030"), Convert.ToString(keyInDct * 100));
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msgStr, msgStr, 1);
            }
        }

        /// <summary>
        /// 优惠券促销
        /// </summary>
        private void FunKeyYHQ()
        {
            // Coupon entry is allowed before payment and during payment, and it acts on the
            // current row.
            if (_posState != PosOpState.Begin && _posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }

            iShop4POS.MODEL.t_rm_saleflow drSale;					// POS销售记录行
            // The coupon sets the covered quantity to a unit price of keyInPx, which stays 0 here.
            drSale = bindingSaleFlow.Current as iShop4POS.MODEL.t_rm_saleflow;
            decimal keyInPx = 0;		// 销售单价
            decimal keyInAmt = 0;		// 销售数量

            if (keyInPx == 0 && !RetailGlobal.IsSaleZeroPrice)	// 禁止零售价为0
            {
                ShowMessage(Language.GetString("#0084"));     // "零售价格为0,不允许输入！";
                return;
            }
            FrmPriceInput frmPriceInput = new FrmPriceInput(Language.GetString("#0085"), Language.GetString("#0086"));

            DialogResult res = frmPriceInput.ShowDialog();
            if (res == DialogResult.Cancel)
            {
                ShowMessage(Language.GetString("#0087"));		// "数量为0,取消优惠券促销!";
                return;
            }
            // A zero quantity is handled like a cancel.
            if (frmPriceInput.ReturnNumber == 0)
            {
                ShowMessage(Language.GetString("#0087"));		// "数量为0,取消优惠券促销!";
                return;
            }
            // keyInAmt holds the quantity the coupon covers, not an amount.
            keyInAmt = frmPriceInput.ReturnNumber;
            // When the coupon covers less than the row's quantity, the row is split. For example,
            // a row of 5 with a coupon for 2 leaves 3 at the old price and adds a new row of 2 at
            // price 0.
            if (keyInAmt < drSale.sale_qnty)
            {
                drSale.sale_qnty = drSale.sale_qnty - keyInAmt;
                drSale.sale_money = Math.Round(drSale.sale_qnty * drSale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                drSale.pref_amt = Math.Round(drSale.sale_qnty * (drSale.source_price - drSale.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));	// 优惠的交易金额
                bindingSaleFlow.ResetCurrentItem();
                // The new row starts as a copy of the reduced row from CopySaleFlow. Its quantity,
                // price, amounts and flag are then overwritten.
                t_rm_saleflow paySaleFlowRow = RetailGlobal.Bll.CopySaleFlow(drSale);
                paySaleFlowRow.sale_qnty = keyInAmt;
                paySaleFlowRow.sale_price = keyInPx;
                paySaleFlowRow.sale_money = Math.Round(paySaleFlowRow.sale_qnty * paySaleFlowRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                // spec_flag "py" marks rows priced by a coupon.
                paySaleFlowRow.spec_flag = "py";
                paySaleFlowRow.pref_amt = Math.Round(paySaleFlowRow.sale_qnty * (paySaleFlowRow.source_price - paySaleFlowRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                // flow_id continues the row count. For example, 4 existing rows give the new row
                // id 5.
                paySaleFlowRow.flow_id = bindingSaleFlow.Count + 1;
                bindingSaleFlow.Add(paySaleFlowRow);
                // The new coupon row becomes the current row.
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            }
            else
            {
                // A coupon quantity equal to or above the row's quantity reprices the whole row at
                // the coupon price. The quantity itself stays unchanged.
                drSale.sale_price = keyInPx;
                drSale.sale_money = Math.Round(drSale.sale_qnty * drSale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                drSale.spec_flag = "py";
                drSale.pref_amt = Math.Round(drSale.sale_qnty * (drSale.source_price - drSale.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                bindingSaleFlow.ResetCurrentItem();
            }
            SetTotalAmt();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            // The status message is filled with "0", and the input is cleared for the next key.
            ShowMessage(string.Format(Language.GetString("#0011"), "0"));
            ClearInput();
        }

        #endregion
    }
}
