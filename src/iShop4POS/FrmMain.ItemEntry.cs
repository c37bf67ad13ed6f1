/*
 * Turns one cashier entry (a PLU code, a barcode or part of a name) into a sale or return line on
 * the current receipt, or, in cancel mode, takes one unit of that item back out of the cart.
 * FunKeyPLU parses the input with ParseBarcode and looks the item up with GetItemInfo. It then
 * runs the sale, return, price, VIP and stock checks, the stock check being CheckItemStockQty, and
 * adds the line through bindingSaleFlow, splitting bundle items into their parts. It shares form
 * fields such as _inputText, _listSaleFlow, bindingSaleFlow, _isCancel and the print flags, and
 * many exits call ClearInput so the next entry starts empty. ResetSaleFlowId and ResetSaleFlowData
 * renumber flow_id from 1 after lines change, the latter also recomputing line amounts, and
 * ResetPayFlowId does the same numbering for payment lines.
 */
namespace iShop4POS
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using iShop4POS.MODEL;
    using System.Text;
    using System.Management;

    public partial class FrmMain : Form
    {
        /// <summary>
        /// 商品功能键
        /// </summary>
        private int FunKeyPLU(bool bCallFlag) {
            // Entry is accepted only in the Reading state with sale way Sale or Return; anything
            // else shows a message and returns -1 without clearing the input.
            if (_posState != PosOpState.Reading || (CurSaleWay != PosSaleWay.Sale && CurSaleWay != PosSaleWay.Return)) {
                ShowMessage(Language.GetString("#0022"));
                return -1;
            }
            // An empty entry returns -1 silently, with no message.
            if (_inputText.Length == 0)
            {                
                return -1;
            }
            // With VipMustUse set, the first line of a sale needs a VIP entered first; once the
            // cart has a line, or in return mode, this check no longer applies.
            if (!_vipSaleState && RetailGlobal.VipMustUse && bindingSaleFlow.Count == 0 && CurSaleWay == PosSaleWay.Sale)
            {
                ShowMessage("请输入会员！");
                ClearInput();
                return -1;
            }
            // strPluId, inputQty and freshAmt start as the raw input, the default quantity and
            // zero; ParseBarcode may overwrite all three by ref when the input is a barcode.
            string strPluId = _inputText;
            decimal inputQty = _defaultItemQnty;
            decimal freshAmt = 0;
            bool isBarCode = false;
            t_rm_saleflow newSaleflow = null;
            //解析条码
            try
            {
                // The RetailGlobal settings passed in decide how a barcode is read; the boolean
                // result tells the later steps whether quantity and amount came from the barcode.
                isBarCode = RetailGlobal.Bll.ParseBarcode(_inputText, RetailGlobal.PluFreshNo, RetailGlobal.PluFreshEan13Chk,
                    RetailGlobal.IsPluBarWght, RetailGlobal.PluFreshAmt, ref strPluId, ref inputQty, ref freshAmt);
            }
            catch (Exception ex)
            {
                // A parse failure is shown both in the status area and in a dialog, then the input
                // is cleared and -1 returned, so no lookup is tried.
                ShowMessage(ex.Message);
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                ClearInput();
                return -1;
            }
            // sale_qnty is not set here for non-barcode input, so the quantity on the line
            // GetItemInfo returns is the one used later.
            newSaleflow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, strPluId, inputQty, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
            if (newSaleflow == null)
            {
                // When no exact item is found, a fuzzy search on the trimmed input decides between
                // a pick list and a not-found message.
                DataTable dtItem = RetailGlobal.Bll.getItemInfoByLike(_inputText.Trim());
                if (dtItem.Rows.Count > 0)
                {
                    // The item code chosen in the pick dialog, if any, is fed back through
                    // FunKeyPLU as new input; whatever that call returns, this call returns 0.
                    FrmItemQuery f = new FrmItemQuery(_inputText.Trim());
                    f.ShowDialog();
                    if (f.itemF5 != string.Empty)
                    {
                        _inputText = f.itemF5.ToString();
                        FunKeyPLU(false);
                    }
                    return 0;
                }
                // Not-found returns -2, distinct from the -1 of a refused entry, and leaves the
                // input in place.
                _msgString = string.Format (Language.GetString("#0021"), _inputText);
                ShowMessage(_msgString);
                return -2;
            }
            // The line is stamped with sell way, cashier, current time and POS id before any check
            // runs.
            newSaleflow.sell_way = Convert.ToChar(CurSaleWay);
            newSaleflow.oper_id = RetailGlobal.CashierNo;
            newSaleflow.oper_date = DateTime.Now;
            newSaleflow.posid = RetailGlobal.PosId;
            // Quantity is reworked for barcode input, when PLU barcodes carry weight, and for
            // 18-character input. For measure type "1" or "2" it is multiplied by WeightDec and
            // doubled when IsQtyMultiply is set: with a WeightDec of 0.001, a parsed 500 becomes
            // 0.5, or 1.0 when doubled.
            if (isBarCode || RetailGlobal.IsPluBarWght || _inputText.Length == 18)
            {
                if (newSaleflow.measure_type == "1")
                {
                    inputQty *= RetailGlobal.WeightDec;
                    if (RetailGlobal.IsQtyMultiply) inputQty *= 2;
                }
                else if (newSaleflow.measure_type == "2")
                {
                    inputQty *= RetailGlobal.WeightDec;
                    if (RetailGlobal.IsQtyMultiply) inputQty *= 2;
                }
                // A zero result falls back to 1, so the line never enters with no quantity.
                if (inputQty == 0) inputQty = 1;
                newSaleflow.sale_qnty = inputQty;
            }
            // last_item_name holds the display form of code and name built by ItemNameFormat.
            newSaleflow.last_item_name = RetailGlobal.Bll.ItemNameFormat(newSaleflow.item_no, newSaleflow.item_name);

            #region 退货
            // In cancel mode the entry removes one unit from a matching cart line instead of
            // adding a line, and this block always returns 0.
            if (_isCancel) //如果退货标志为true
            {
                // ischeckIn acts as a found flag: the loop sets it to 0 on each non-matching line
                // and back to 1 on the first match before breaking, so it ends as 1 when a match
                // is found and 0 when lines were scanned without one.
                decimal ischeckIn = 1;//bool类型  
                decimal cancelLimited = 0;//退货限制
                //验证购物车内有无该商品
                foreach (t_rm_saleflow existSaleflow in _listSaleFlow)
                {
                    // Only the first cart line with the same item_no is touched, even if the item
                    // sits on several lines.
                    if (existSaleflow.item_no == newSaleflow.item_no)
                    {
                        // A line above one unit loses one, so 3 becomes 2; a line of 1 or less,
                        // including a weight such as 0.5, is removed whole and the remaining lines
                        // are renumbered from 1.
                        if (existSaleflow.sale_qnty > 1)
                        {
                            existSaleflow.sale_qnty--;
                        }
                        else
                        {
                            _listSaleFlow.RemoveAt(_listSaleFlow.IndexOf(existSaleflow));
                            ResetSaleFlowId();
                            bindingSaleFlow.ResetBindings(false);
                        }
                        ischeckIn = 1;
                        break;
                    }
                    ischeckIn = 0; //如果购物车找不到该商品
                }
                string strLogMsg = "";
                if (ischeckIn == 0) //如果购物车找不到该商品
                {
                    strLogMsg = Language.GetString("#0197");
                }
                else
                {
                    // After a removal the total, numbering and grid are refreshed, the cart is
                    // saved with SaveTempSaleRow, and the deletion goes to the retail log and the
                    // system log.
                    SetTotalAmt();
                    ResetSaleFlowId();
                    bindingSaleFlow.ResetBindings(false);
                    RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                    // ischeckIn is 1 in this branch, so the logged amount equals one unit's
                    // sale_price.
                    RetailGlobal.Bll.WriteRetailLog("DEL", ischeckIn * newSaleflow.sale_price, "", RetailGlobal.CashierNo, strPluId, newSaleflow.sale_price, true);
                    strLogMsg = string.Format(Language.GetString("#0198"), cancelLimited.ToString("#1.00"));
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, strLogMsg, strLogMsg, 1);
                }
                //正常退货 退货完成把加入退货状态复原
                if (!RetailGlobal.IsDelItemType)
                {
                    // Cancel mode ends after one entry unless IsDelItemType keeps it on for
                    // repeated removals.
                    _isCancel = false;
                }
                // An empty cart always ends cancel mode, whatever IsDelItemType says.
                if (_listSaleFlow.Count <= 0)
                {
                    _isCancel = false;
                }
                ShowMessage(strLogMsg);
                ClearInput();
                return 0;
            #endregion
            }

            #region !即退也即销 的部分
            // A missing sale flag is taken as "0", which passes both the sale and the return
            // checks below.
            if (string.IsNullOrEmpty(newSaleflow.item_saleflag))
            {
                newSaleflow.item_saleflag = "0";
            }
            if (CurSaleWay == PosSaleWay.Sale)  //"销售检查是否可销售"
            {
                // On a sale, flag "1" or "2" refuses the item.
                if (newSaleflow.item_saleflag == "1" || newSaleflow.item_saleflag == "2")
                {
                    _msgString = string.Format(Language.GetString("#0028"), newSaleflow.item_no);
                    ShowMessage(_msgString);
                    ClearInput();
                    return -1;
                }
            }
            if (CurSaleWay == PosSaleWay.Return )
            {
                // On a return, flag "2" refuses the item unless IsReturnWash is set; flag "1" is
                // let through.
                if (!RetailGlobal.IsReturnWash && newSaleflow.item_saleflag == "2")
                {
                    ShowMessage("商品[" + newSaleflow.item_name + "]为淘汰商品,不能退货！\r\n注：后台的销售设置可关闭本选项！");
                    ClearInput();
                    return -1;
                }
            }
            //处理退货单中原销售价与当前价的不一致问题。
            if (CurSaleWay == PosSaleWay.Return && IsReturnBySheet && RetailGlobal.RetInSales)
            {
                // For a return against a source bill (IsReturnBySheet with RetInSales), the item
                // must appear in the bill named by ReturnSrcFlowNo.
                if (!RetailGlobal.Bll.ItemExistsInBill(RetailGlobal.BranchNo, ReturnSrcFlowNo, newSaleflow.item_no))
                {
                    _msgString = string.Format(Language.GetString("#0190"), ReturnSrcFlowNo);
                    ShowMessage(_msgString);
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    ClearInput();
                    return -1;
                }
                decimal db = 0;
                //取出货单的价格
                db = RetailGlobal.Bll.GetSalePrice(RetailGlobal.BranchNo, ReturnSrcFlowNo, newSaleflow.item_no);
                // The price comes from the source bill instead of the current price, and the
                // amount follows it: a bill price of 4.50 with quantity 2 gives sale_money 9.00.
                newSaleflow.sale_price = db;
                newSaleflow.sale_money = db * newSaleflow.sale_qnty;
            }
            if (CurSaleWay == PosSaleWay.Return && IsReturnBySheet && RetailGlobal.RetInSales)
            {
                // The same return-by-bill case then limits quantity by comparing the item's total
                // on the source bill with what the current receipt already holds.
                List<t_rm_saleflow> listFlow = RetailGlobal.Bll.GetListSaleFlow(RetailGlobal.StoreNo, ReturnSrcFlowNo);
                // A source bill with no lines found refuses the return without clearing the input.
                if (listFlow.Count <= 0)
                {
                    ShowMessage(Language.GetString("#0149"));
                    return -1;
                }
                int reInQty = 0;
                int maxQty = 0;
                //与退货单的相关性关联
                int retQty = 0;
                //验证这次退货+退货单保存的退货数 必须比单据内的数量要小
                retQty = RetailGlobal.Bll.GetSellItemNum(newSaleflow.item_no, RetailGlobal.StoreNo, _returnSrcFlowNo);

                //如果不是要求统一商品
                if (!RetailGlobal.IsSumItem)
                {
                    //能退的最大数量取源销售单 item_no 的数量
                    foreach (t_rm_saleflow temp in listFlow)
                    {
                        if (newSaleflow.item_no == temp.item_no)
                        {
                            // Quantities are made whole with Convert.ToInt32, which rounds to the
                            // nearest integer with ties to even, so 2.5 counts as 2 and 3.5 as 4.
                            maxQty = maxQty + Convert.ToInt32(temp.sale_qnty);
                        }
                    }
                    //退货小票内己存在的则数量累加
                    foreach (t_rm_saleflow temp in _listSaleFlow)
                    {
                        if (newSaleflow.item_no == temp.item_no)
                        {
                            reInQty = reInQty + Convert.ToInt32(temp.sale_qnty);
                        }
                        // This test runs after every cart line, matching or not. With 3 on the
                        // bill and cart lines of 2 and 1 for the item, the sum reaches 3 at the
                        // second line and the entry is refused, since one more unit would exceed
                        // the bill.
                        if (reInQty >= maxQty)
                        {
                            ShowMessage(Language.GetString("#0148"));
                            return -1;
                        }
                    }
                }
                else
                {
                    // With IsSumItem set, the running cart total is compared with each matching
                    // bill line's own sale_qnty, while maxQty still collects the bill total for
                    // the test after the loop.
                    foreach (t_rm_saleflow temp in listFlow)
                    {
                        if (newSaleflow.item_no == temp.item_no)
                        {
                            maxQty = maxQty + Convert.ToInt32(temp.sale_qnty);
                            foreach (t_rm_saleflow tt in _listSaleFlow)
                            {
                                if (temp.item_no == tt.item_no)
                                {
                                    reInQty = reInQty + Convert.ToInt32(tt.sale_qnty);
                                    if (reInQty >= temp.sale_qnty)
                                    {
                                        ShowMessage(Language.GetString("#0148"));
                                        return -1;                                      
                                    }
                                }
                            }
                        }
                    }
                }
                //验证这次退货的累加数：maxQty 已减去退货单保存的退货数
                if (reInQty >= maxQty)
                {
                    ShowMessage(Language.GetString("#0148"));
                    return -1;
                }
            }
            // A zero or negative price on a sale asks the cashier for a price; on a return, the
            // looked-up price is kept as is.
            if (newSaleflow.sale_price <= 0 && CurSaleWay == PosSaleWay.Sale)  //"销售且为零价格"
            {
                _msgString = string.Format(Language.GetString("#0029"), newSaleflow.item_name, newSaleflow.item_no);
                FrmPriceInput f = new FrmPriceInput(_msgString, Language.GetString("#0030"));
                DialogResult r = f.ShowDialog();
                if (r == DialogResult.OK)
                {
                    // The typed price is used only when the dialog returns OK; otherwise the old
                    // price stays and is clamped on the next line.
                    newSaleflow.sale_price = f.ReturnNumber;
                }
                // Negative prices are clamped to 0, and vip_price is set to the same value.
                if (newSaleflow.sale_price <= 0) newSaleflow.sale_price = 0;
                newSaleflow.vip_price = newSaleflow.sale_price;
                // A positive minimum from GetItemMinSalePrice refuses any lower price: with a
                // minimum of 5, a typed 4 is refused; a minimum of 0 sets no limit.
                decimal price = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, newSaleflow.item_no);
                if (price > 0 && price>newSaleflow.sale_price)
                {
                    _msgString = string.Format(Language.GetString("#0031"), newSaleflow.item_no, price);
                    ShowMessage(_msgString);
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    ClearInput();
                    return -1;
                }
                // A price still at 0 goes through only when IsSaleZeroPrice is set and the cashier
                // confirms; Cancel, or the setting being off, refuses the entry.
                if (newSaleflow.sale_price == 0)  //如为零价格
                {
                    if (RetailGlobal.IsSaleZeroPrice)  //零价格提示
                    {
                        _msgString = Language.GetString("#0032");
                        ShowMessage(_msgString);
                        if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                        {
                            ClearInput();
                            return -1;
                        }
                    }
                    else
                    {
                        ClearInput();
                        return -1;
                    }
                }
            }
            #endregion

            //输入营业员
            if ((string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999") && RetailGlobal.SalesCtrlDB && bindingSaleFlow.Count == 0 && !(CurSaleWay == PosSaleWay.Return && _IsReturnBySheet))
            {
                // The sales clerk is asked for only on a receipt's first line, when SalesCtrlDB is
                // on, the clerk is empty or "9999", and this is not a return by source bill.
                // Cancel refuses the entry; otherwise the clerk is stored globally, shown and
                // logged.
                FrmInputSaler savecsf = new FrmInputSaler();
                DialogResult r = savecsf.ShowDialog();
                string SALER = savecsf.SaleMan;
                string SALERNAME = savecsf.SaleName;
                if (r == DialogResult.Cancel)
                {
                    ShowMessage("取消输入营业员");
                    ClearInput();
                    return -1;
                }
                RetailGlobal.SaleMan = SALER;
                SetSaleMan();
                string MSG = Language.GetString("#0172") + "[" + SALER + "]" + SALERNAME;
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, MSG, MSG, 1);
                ShowMessage(MSG);
                ClearInput();
            }
            // An empty clerk becomes "9999", the value the prompt above treats as unset, and the
            // line then takes the global clerk.
            if(RetailGlobal.SaleMan == "")
            {
                RetailGlobal.SaleMan = "9999";
            }
            SetSaleMan();
            newSaleflow.sale_man = RetailGlobal.SaleMan;

            //计算购物车中存在的该商品件数
            decimal countQty = 0;
            // countQty is the quantity of this item already in the cart, skipping lines with zero
            // or negative price: lines of 2 and 1 at a price plus a free line of 1 give 3.
            // CheckItemStockQty adds it to the new quantity.
            foreach (t_rm_saleflow itemNo in _listSaleFlow)
            {
                if (itemNo.item_no == newSaleflow.item_no && itemNo.sale_price > 0) //过滤服务性商品
                {
                    countQty += itemNo.sale_qnty;
                }
            }

            //自动合并同种商品数量  需要称重的商品不合并
            if (RetailGlobal.IsSumItem && bindingSaleFlow.Count > 0)
            {
                // By operator precedence this reads (IsNoAddWeight and measure "1") or measure not
                // "1": other measure types always merge, while measure type "1" merges only when
                // IsNoAddWeight is set.
                if (RetailGlobal.IsNoAddWeight && newSaleflow.measure_type == "1" || newSaleflow.measure_type != "1")
                {
                    foreach (t_rm_saleflow itemNo in _listSaleFlow)
                    {
                        if (itemNo.item_no == newSaleflow.item_no)
                        {
                            // Merging goes through FunKeyNum on the first matching line, which
                            // it selects, and raises its quantity by the scanned quantity.
                            // Nothing is added or printed here, and the method returns at once.
                            bindingSaleFlow.Position = _listSaleFlow.IndexOf(itemNo);
                            _inputText = (itemNo.sale_qnty + newSaleflow.sale_qnty).ToString();
                            FunKeyNum();
                            return 0;
                        }
                    }
                }
            }

            #region 销售处理

            // On a sale, a barcode for an item of measure type "0" is refused; any other measure
            // type is marked with item_flag "1".
            if (CurSaleWay == PosSaleWay.Sale && isBarCode) //销售时是条码商品
            {
                if (newSaleflow.measure_type == "0") //数量管理的商品不能用条码
                {
                    _msgString = string.Format(Language.GetString("#0027"), newSaleflow.item_no);
                    ShowMessage(_msgString);
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    ClearInput();
                    return -1;
                }
                newSaleflow.item_flag = "1";
            }
            // An 18-character barcode on a sale takes its amount from the barcode and derives the
            // price, rounded to the places given by the second character of PosSalePrcPoint:
            // amount 12.50 over quantity 2.5 gives 5.00. A failed stock check returns -1.
            if (CurSaleWay == PosSaleWay.Sale && isBarCode && _inputText.Length == 18) //销售带固定金额的条码
            {
                newSaleflow.sale_money = freshAmt;
                newSaleflow.sale_price = Math.Round(freshAmt / inputQty, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                if (!CheckItemStockQty(countQty, newSaleflow))
                {
                    return -1;
                }
            }
            // The two barcode paths differ in which value is derived: without IsPluBarWght the
            // quantity comes from the barcode amount, with it the amount comes from the barcode
            // quantity.
            if (isBarCode && !RetailGlobal.IsPluBarWght)  //销售或退货有带重量且重量固定的商品
            {
                // A price of 0 becomes 1 only on barcode lines, because the price is used as
                // a divisor or multiplier just below.
                if (newSaleflow.sale_price == 0)
                {
                    newSaleflow.sale_price = 1;
                }
                // Amount 12.50 at price 5.00 gives quantity 2.5; with the price forced to 1, the
                // quantity equals the amount.
                newSaleflow.sale_qnty = freshAmt / newSaleflow.sale_price;
                newSaleflow.sale_money = freshAmt;
                newSaleflow.source_money = freshAmt;
                // flow_id is the line count plus one, so the new line is numbered after the last
                // one.
                newSaleflow.flow_id = bindingSaleFlow.Count + 1;
                bindingSaleFlow.Add(newSaleflow);
                bindingSaleFlow.MoveLast();
                // Only sales reach SaleQtyAddInPLU, passed the cart, the new line and a count of
                // 1.
                if (CurSaleWay == PosSaleWay.Sale) SaleQtyAddInPLU(_listSaleFlow, newSaleflow, 1);
            }
            else if (isBarCode && RetailGlobal.IsPluBarWght)  //销售或退货有带重量且重量是变化的
            {
                if (newSaleflow.sale_price == 0)
                {
                    newSaleflow.sale_price = 1;
                }
                // Quantity 0.75 at 8.00 gives 6.00 for both the sale and the source amount.
                newSaleflow.sale_money = newSaleflow.sale_qnty * newSaleflow.sale_price;
                newSaleflow.source_money = newSaleflow.sale_qnty * newSaleflow.sale_price;
                newSaleflow.flow_id = bindingSaleFlow.Count + 1;
                bindingSaleFlow.Add(newSaleflow);
                bindingSaleFlow.MoveLast();
                if (CurSaleWay == PosSaleWay.Sale) SaleQtyAddInPLU(_listSaleFlow, newSaleflow, 1);
            }
            else if (!isBarCode) //不是条码的
            {
                // Non-barcode entries are stock-checked when an alert is wanted or sale without
                // stock is forbidden; on refusal CheckItemStockQty has already shown a message and
                // cleared the input.
                if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                {
                    if (!CheckItemStockQty(countQty, newSaleflow))  //检查是否有足够的库存
                    {
                        return -1;
                    }
                }
                // source_money uses source_price, not sale_price, so the gap between the two stays
                // available, as ResetSaleFlowData uses it for pref_amt.
                newSaleflow.source_money = newSaleflow.source_price * newSaleflow.sale_qnty;
                newSaleflow.flow_id = bindingSaleFlow.Count + 1;
                //弹出输入序列号
                if (CurSaleWay == PosSaleWay.Sale && newSaleflow.Item_Sn_Flag.Trim() == "1" && !RetailGlobal.IsSumItem)
                {
                    // A serial number is asked for only on sales of items with Item_Sn_Flag "1"
                    // when same items are not merged; a cancelled dialog leaves Item_Sn_No
                    // unchanged.
                    FrmSnFlag f = new FrmSnFlag(newSaleflow.item_no, newSaleflow.item_name);
                    DialogResult r1 = f.ShowDialog();
                    if (r1 == DialogResult.OK)
                    {
                        newSaleflow.Item_Sn_No = f.ItemSn;
                    }
                }

                // The line is added before the VIP return pricing below; newSaleflow is a
                // reference object, so later price changes reach the added line and show after
                // ResetBindings at the end.
                bindingSaleFlow.Add(newSaleflow);
                bindingSaleFlow.MoveLast();


                if (CurSaleWay == PosSaleWay.Sale)
                {
                    SaleQtyAddInPLU(_listSaleFlow, newSaleflow, 1);
                }
                else if (_vipSaleState && VipInfo != null)
                {
                    //VIP退货,只能返现
                    decimal newPrice = 0;
                    // For a VIP return a candidate price is chosen by the VIP's sale_way, and only
                    // items with allowDiscount "1", or all items when VipDctItem is set, qualify.
                    decimal sp2 = 0;
                    bool isVipItem = false;
                    if (_vipInfo.sale_way == "1")//指定价
                    {                       
                        if (newSaleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                        {
                            // price_type picks one of the five VIP price fields; "0", "1" and any
                            // unknown type use vip_price.
                            switch (VipInfo.price_type)
                            {
                                case "0":
                                case "1":
                                    sp2 = newSaleflow.vip_price;
                                    break;
                                case "2":
                                    sp2 = newSaleflow.vip_price2;
                                    break;
                                    
                                case "3":
                                    sp2 = newSaleflow.vip_price3;
                                    break;
                                    
                                case "4":
                                    sp2 = newSaleflow.vip_price4;
                                    break;
                                    
                                case "5":
                                    sp2 = newSaleflow.vip_price5;
                                    break;
                                default:
                                    sp2 = newSaleflow.vip_price;
                                    break;
                            }
                                newPrice = sp2;
                                isVipItem = true;
                        }
                    }
                    else if (_vipInfo.sale_way == "2")//折扣价
                    {                        
                        if (newSaleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                        {
                            // The discount sale way scales vip_price: 10.00 at a discount of 0.9
                            // gives 9.00.
                            newPrice = newSaleflow.vip_price * _vipInfo.discount;
                            isVipItem = true;
                        }
                    }
                    else                
                    {                        
                        if (newSaleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                        {
                            // Any other sale way scales source_price by the VIP discount instead.
                            newPrice = newSaleflow.source_price * _vipInfo.discount;
                            isVipItem = true;
                        }
                    }

                    if (isVipItem)
                    {
                        // The VIP price replaces the sale price only when lower, marking the line
                        // with spec_flag "pv", IsVipSale and a new plan object; a higher or equal
                        // candidate leaves the line as it was.
                        if (newPrice < newSaleflow.sale_price)
                        {
                            newSaleflow.spec_flag = "pv";
                            newSaleflow.sale_price = newPrice;
                            newSaleflow.IsVipSale = true;
                            newSaleflow.CurPlan = new t_rm_plan_master_extend();
                        }
                    }
                    // Amounts are recomputed from the final price whether or not it changed.
                    newSaleflow.sale_money = newSaleflow.sale_qnty * newSaleflow.sale_price;
                    newSaleflow.source_money = newSaleflow.source_price * newSaleflow.sale_qnty;
                }
            }
            #endregion

            // With IsPrintAtOnce, lines print as they are entered; the title and header each print
            // once, guarded by _bIsPrintTitle and _bIsPrintHeader, so later entries skip them
            // while those flags stay set.
            if (RetailGlobal.IsPrintAtOnce)
            {
                    if (RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                    {
                        // The title path feeds blank lines and cuts before printing the title,
                        // opening and closing the printer around its own output.
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                        RetailGlobal.PosPrinter.PrintCut();
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                        PrintTitle(true);
                        _bIsPrintTitle = true;
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                    if (!_bIsPrintHeader)
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        // The header gets a leading empty line only when no title was printed
                        // before it.
                        if (!_bIsPrintTitle)
                        {
                            RetailGlobal.PosPrinter.HeaderEmptyLine();
                        }
                        PrintHeader();
                        _bIsPrintHeader = true;
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
            }

            #region 处理套餐
            // With IsPrtComplexItem on, a bundle item, combine_sta "1", is replaced by its part
            // lines, each printed as it is added when IsPrintAtOnce is set.
            if (RetailGlobal.IsPrtComplexItem && newSaleflow.combine_sta.Equals("1"))
            {
                decimal itemSourceAmt = 0;
                decimal itemSourcePrice = RetailGlobal.Bll.GetCombItemSourcePrice(newSaleflow.item_no);
                // rate is the bundle's sale price over the value from GetCombItemSourcePrice,
                // rounded to 4 places: 90 over 100 gives 0.9. A value of 0 or less gives a rate of
                // 1, leaving parts at their own source amounts.
                decimal rate = itemSourcePrice <= 0 ? 1 : Math.Round(newSaleflow.sale_price / itemSourcePrice, 4);
                List<t_bd_item_combsplit> lsItemSplit = RetailGlobal.Bll.GetListCombsplit(newSaleflow.item_no);
                // The parts stand for the bundle: its line goes, and what the parts before the last
                // leave of the bundle's amount is the last part's amount.
                decimal bundleAmtLeft = SIString.Round(newSaleflow.sale_price * newSaleflow.sale_qnty);
                // When the bundle has no parts listed, its own line stays and nothing is split.
                if (lsItemSplit.Count > 0) bindingSaleFlow.Remove(newSaleflow);
                foreach (t_bd_item_combsplit itemSplit in lsItemSplit)
                {
                    // Each part is looked up with the bundle quantity times the part quantity: 2
                    // bundles of a part counted 3 give quantity 6.
                    t_rm_saleflow flow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, itemSplit.item_no, (newSaleflow.sale_qnty * itemSplit.item_qty), RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
                    // Multiplies the part quantity by the part's source price, and the amount by the
                    // rate. With quantity 1 and a source price of 40, this gives 40, and at a rate
                    // of 0.9 the part is priced at 36 with a pref_amt of 4.
                    itemSourceAmt = Math.Round(flow.sale_qnty * flow.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                    // Parts before the last are rounded to PosSaleAmtPoint places; with a bundle
                    // amount of 100 and two parts at 33.33, the last part gets 33.34.
                    flow.sale_money = itemSplit == lsItemSplit[lsItemSplit.Count - 1] ? bundleAmtLeft : Math.Round(itemSourceAmt * rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                    bundleAmtLeft -= flow.sale_money;
                    // The unit price is derived back from the amount, so it may carry more places
                    // than the amount.
                    flow.sale_price = flow.sale_money / flow.sale_qnty;
                    flow.last_item_name = RetailGlobal.Bll.ItemNameFormat(flow.item_no, flow.item_name);
                    // Parts are tagged "cs" and copy clerk, operator and POS id from the bundle
                    // line.
                    flow.spec_flag = "cs";
                    flow.sale_man = newSaleflow.sale_man;
                    flow.oper_id = newSaleflow.oper_id;
                    flow.posid = newSaleflow.posid;
                    flow.pref_amt = Math.Round(flow.sale_qnty * (flow.source_price - flow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1)));
                    // flow_id and Position place each part after the lines already there.
                    flow.flow_id = bindingSaleFlow.Count + 1;
                    bindingSaleFlow.Add(flow);
                    bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                    if (RetailGlobal.IsPrintAtOnce)
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        PrintAtOnceSaleRow(flow, "", "", true);
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                }
            }
            else
            {
                // Ordinary items print right away, except that with IsRiOpenWindow a return by
                // source bill is not printed here.
                if (RetailGlobal.IsPrintAtOnce)
                {
                    if (RetailGlobal.IsRiOpenWindow)
                    {
                        if (!(CurSaleWay == PosSaleWay.Return && _IsReturnBySheet))
                        {
                            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                            PrintAtOnceSaleRow(newSaleflow, "", "", true);
                            RetailGlobal.PosPrinter.ClosePrinter();
                        }
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        PrintAtOnceSaleRow(newSaleflow, "", "", true);
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                }
            }
            #endregion

            // The system log and the status message record item code and quantity, formatted with
            // PosSaleNumPoint.
            _msgString = "交易商品<" + newSaleflow.item_no + ">数量为<" + newSaleflow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint) + ">";
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, 2);
            // Only non-barcode entries renumber all lines and recompute their amounts; after a
            // barcode entry the amounts set above are kept.
            if (!isBarCode) ResetSaleFlowData();
            bindingSaleFlow.ResetBindings(false);
            // The grid moves to the last line, totals are refreshed, input is cleared and the cart
            // is saved with SaveTempSaleRow before 0 is returned.
            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            GvSaleFlow.Refresh();
            SetTotalAmt();
            ShowMessage(_msgString);
            ClearInput();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            return 0;
        }

        /// <summary>
        /// 验证商品是否有库存
        /// </summary>
        /// <param name="countQty">购物车里的商品件数</param>
        /// <returns></returns>
        private bool CheckItemStockQty(decimal countQty, t_rm_saleflow saleflow)
        {
            // Returns false only when the entry must be refused, after showing a message and
            // clearing the input. Every other path returns true so the entry goes through,
            // including a failed connection test, offline state, a return and any exception.
            try
            {
                // With ChkStockQty off, no stock is checked at all.
                if (RetailGlobal.ChkStockQty)   //检查库存
                {
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        // When the server answers the test but the POS is not online, a message is
                        // shown and the entry is allowed.
                        if (!ThreadPosOnline.IsOnline)
                        {
                            MessageBox.Show(Language.GetString("#711"), RetailGlobal.AppTitle);
                            return true;
                        }
                        if (CurSaleWay == PosSaleWay.Sale)
                        {
                            if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale) //库存不足提示或禁止销售
                            {
                                decimal itemStockQty = 0;
                                string strSup = RetailGlobal.ServerBll.GetItemSupSaleWay(RetailGlobal.BranchNo, saleflow.item_no);
                                // Plain items are checked only when the string from
                                // GetItemSupSaleWay holds A, B, E or F and combine_sta holds 0, 2
                                // or 3.
                                if (strSup.IndexOfAny(new char[] { 'A', 'B', 'E', 'F' }) >= 0 && saleflow.combine_sta.IndexOfAny(new char[] { '0', '2', '3' }) >= 0)
                                {
                                    itemStockQty = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, saleflow.item_no);
                                    // Shortage is judged on cart plus new quantity: 3 in the cart
                                    // plus 1 against a stock of 3.5 gives 4 > 3.5.
                                    if ((countQty + saleflow.sale_qnty) > itemStockQty)  //如果购物车里的件数+当前件数大于库存
                                    {
                                        if (!RetailGlobal.IsNonStockSale)   //禁止零售
                                        {
                                            // The message depends on whether the item is already
                                            // in the cart; the form used when it is also reports
                                            // countQty.
                                            if (countQty > 0)
                                            {
                                                _msgString = string.Format(Language.GetString("#0020"), saleflow.item_no, RetailGlobal.StoreNo, itemStockQty.ToString("0.00"), countQty.ToString("0.00"));
                                                ShowMessage(_msgString);
                                                MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                            }
                                            else
                                            {
                                                _msgString = string.Format(Language.GetString("#0019"), saleflow.item_no, RetailGlobal.StoreNo, itemStockQty.ToString("0.00"));
                                                ShowMessage(_msgString);
                                                MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                            }
                                            ClearInput();
                                            return false;
                                        }
                                        else
                                        {
                                            // When sale without stock is allowed, IsNonStockAlert
                                            // asks for confirmation and Cancel refuses the entry.
                                            if (RetailGlobal.IsNonStockAlert)
                                            {
                                                _msgString = string.Format(Language.GetString("#0018"), saleflow.item_no, RetailGlobal.StoreNo, itemStockQty.ToString("0.00"));
                                                ShowMessage(_msgString);
                                                if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                                                {
                                                    ClearInput();
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (saleflow.combine_sta.IndexOf('1') >= 0) //套餐
                                {
                                    // For a bundle, each part's need is (cart quantity plus new
                                    // quantity) times its part quantity, checked against that
                                    // part's stock: 2 bundles needing 3 each make 6, which fails
                                    // against a stock of 5.
                                    decimal itemSumQty = 0;
                                    string strItemNoSplit = "";
                                    decimal itemQtySplit = 0;
                                    decimal itemStockQtySplit = 0;
                                    itemSumQty = RetailGlobal.ServerBll.GetItemDaysum(RetailGlobal.StoreNo, saleflow.item_no);
                                    // itemSumQty ends as the new quantity plus countQty, the
                                    // bundle count used for every part.
                                    itemSumQty = (saleflow.sale_qnty+countQty);
                                    List<t_bd_item_combsplit> lsItemSplit = RetailGlobal.Bll.GetListCombsplit(saleflow.item_no);
                                    foreach (t_bd_item_combsplit itemSplit in lsItemSplit)
                                    {
                                        strItemNoSplit = itemSplit.item_no;
                                        itemQtySplit = Convert.ToDecimal(itemSplit.item_qty);
                                        itemStockQtySplit = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, strItemNoSplit);
                                        if (itemSumQty * itemQtySplit > itemStockQtySplit)
                                        {
                                            // When sale without stock is forbidden, the first
                                            // short part refuses the entry.
                                            if (!RetailGlobal.IsNonStockSale) //禁止零售
                                            {
                                                    _msgString = string.Format(Language.GetString("#0016"), saleflow.item_no, strItemNoSplit, itemStockQtySplit.ToString("0.00"));
                                                    ShowMessage(_msgString);
                                                    MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                                                    ClearInput();
                                                    return false;                                               
                                            }
                                            //盘点信息
                                            _msgString = string.Format(Language.GetString("#0017"), saleflow.item_no, strItemNoSplit, itemStockQtySplit.ToString("0.00"));
                                            ShowMessage(_msgString);
                                            MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                                        }
                                    }
                                }
                            }
                        }
                        return true;
                    }
                    return true;
                }
                return true;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// 重置销售流水的序号
        /// </summary>
        private void ResetSaleFlowId()
        {
            int flowId = 1;
            foreach (t_rm_saleflow v in _listSaleFlow)   //重置销售流水的序号
            {
                v.flow_id = flowId;
                flowId++;
            }
        }

        /// <summary>
        /// 重置销售流水的数量、金额等
        /// </summary>
        private void ResetSaleFlowData()
        {
            // Besides renumbering, recomputes each line's amounts with SIString.Round: source
            // 10.00, sale 8.00 and quantity 3 give source_money 30.00, sale_money 24.00 and
            // pref_amt 6.00.
            int flowId = 1;
            foreach (t_rm_saleflow v in _listSaleFlow)   //重置销售流水的序号
            {
                v.flow_id = flowId;                
                v.source_money = SIString.Round(v.source_price * v.sale_qnty);
                v.sale_money = SIString.Round(v.sale_price * v.sale_qnty);
                v.pref_amt = SIString.Round((v.source_price - v.sale_price) * v.sale_qnty);
                flowId++;
            }
        }

        /// <summary>
        /// 重置付款流水的序号
        /// </summary>
        private void ResetPayFlowId()
        {
            // Payment lines in _listPayFlow get the same numbering, starting at 1 in list order.
            int flowId = 1;
            foreach (t_rm_payflow v in _listPayFlow)   //重置付款流水的序号
            {
                v.flow_id = flowId;
                flowId++;
            }
        }

    }
}
