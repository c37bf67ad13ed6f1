/*
 * Routes the on-screen buttons of the POS main form into the same handling used for keyboard and
 * function keys. The sale keypad and payment keypad handlers read each control's Tag. Digit and
 * edit tags are replayed as synthetic KeyEventArgs through FrmMain_KeyDown, and function tags are
 * turned into a t_rm_function by GetKeyFunc and run by CallKeyFunc. The extra-function list
 * dispatches its Chinese labels either to dialog helpers or to function codes. Most helpers check
 * the cashier's grant through Gfunc.PosCheckGrant; on refusal they show the returned message and
 * clear input. FunKeyNum and FunKeyWGT edit the current sale row, recompute its money and save the
 * temporary sale rows.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using iShop4POS.DAL;
using iShop4POS.MODEL;

namespace iShop4POS
{
    public partial class FrmMain : Form
    {
        #region Button
        private void picSaleFunc_Click(object sender, EventArgs e)
        {
            // Any button press zeroes the idle counter before anything else runs, even when the
            // Tag later turns out to be empty.
            _intIdle = 0;

            // The form is pulled out of its current state before the tag is handled: CHG gets a
            // full ResetSaleState, LOOK gets ResetSaleState(false, false), and NOR only puts focus
            // back on the sale grid.
            if (_posState == PosOpState.CHG)
            {
                ResetSaleState();
            }
            else if (_posState == PosOpState.LOOK)
            {
                ResetSaleState(false, false);
            }
            else if (_posState == PosOpState.NOR)
            {
                GvSaleFlow.Focus();
            }

            // Any Control may raise this handler. A sender that is not a Control, or whose Tag is
            // blank after trimming, ends the handler with nothing dispatched, after the state
            // handling above has already run.
            Control pic = sender as Control;
            if (pic == null) return;

            string strTag = SIString.TryStr(pic.Tag).Trim();
            if (strTag == string.Empty) return;

            t_rm_function tempFunKey = null;

            // Every tag other than "other" hides the extra-function panel first, so the panel
            // closes whenever another sale button is pressed; "other" toggles it in the switch
            // instead.
            if (strTag.ToLower()!="other")
            {
                plOtherFunc.Visible = false;
            }

            // Matching is case-insensitive because of ToLower. Digit, "dot", "div", "enter",
            // "backspace" and "exit" tags are sent to FrmMain_KeyDown as NumPad0–9, Decimal,
            // Subtract, Return, Back and Escape, so buttons share the keyboard path. The tag "div"
            // is sent as Keys.Subtract.
            switch (strTag.ToLower())
            {
                case "0": 
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0)); break;
                case "1": 
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad1)); break;
                case "2": 
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad2)); break;
                case "3": 
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad3)); break;
                case "4": 
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad4)); break;
                case "5": 
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad5)); break;
                case "6":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad6)); break;
                case "7": 
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad7)); break;
                case "8":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad8)); break;
                case "9": 
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad9)); break;
                case "dot":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Decimal)); break;
                case "div":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Subtract)); break;
                case "enter":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Return)); break;
                case "backspace":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Back)); break;
                case "reset":
                    // "reset" clears the typed buffer directly and redraws the cursor text instead
                    // of going through FrmMain_KeyDown, then shows the cancel-input message.
                    _inputText = string.Empty;
                    SetCursorText();
                    ShowMessage("取消输入！");
                    break;
                case "exit":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Escape)); break;

                // Function tags only choose a function here; the call happens once after the
                // switch. Most tags look up the code of the same name, but "send" looks up "giv".
                case "tot":
                    tempFunKey = GetKeyFunc("tot"); break;
                case "num":
                    tempFunKey = GetKeyFunc("num"); break;
                case "dct":
                    tempFunKey = GetKeyFunc("dct"); break;
                case "prc":
                    tempFunKey = GetKeyFunc("prc"); break;
                case "send":
                    tempFunKey = GetKeyFunc("giv"); break;
                case "can":
                    tempFunKey = GetKeyFunc("can"); break;
                case "gdj":
                    tempFunKey = GetKeyFunc("gdj"); break;
                case "ret":
                    tempFunKey = GetKeyFunc("ret"); break;
                case "vip":
                    tempFunKey = GetKeyFunc("vip"); break;
                case "dou":
                    tempFunKey = GetKeyFunc("dou"); break;
                case "other":
                    // The "other" tag is the only one that leaves the panel state alone above, so
                    // each press flips it between shown and hidden.
                    plOtherFunc.Visible = !plOtherFunc.Visible;
                    break;
            }

            // A null from GetKeyFunc, or a digit/edit tag that never set tempFunKey, means nothing
            // further is called.
            if (tempFunKey != null)
            {
                CallKeyFunc(tempFunKey);
            }
        }

        /// <summary>
        /// 功能列表框的SELECTCHANGED的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListFunc_Click(object sender, EventArgs e)
        {
            // The whole dispatch is wrapped so that any exception from a lookup or helper is shown
            // in a message box instead of leaving the event handler.
            try
            {
                ListBox listBox = sender as ListBox;
                // Spaces are removed from the selected item's text before matching, so a label
                // padded with spaces for display still matches the case labels below.
                string funcName = SIString.TryStr(listBox.SelectedItem).Replace(" ", "");
                // The panel is hidden before the chosen entry runs, so it is already closed when
                // an entry opens a modal dialog.
                this.plOtherFunc.Visible = false;

                t_rm_function tempFunKey = null;

                switch (funcName)
                {
                    case "会员查询":
                        this.VipQuery(); break;
                    case "商品查询":
                        this.ItemQuery(); break;
                    case "交易查询":
                        // Entries that map to function keys only set tempFunKey here. 交易查询 uses
                        // "lok", 自编码 "zbm", 非交易 "fjy", 换货 "cha", 退货 "ret", 重量 "wgt" and 赠送 "giv".
                        tempFunKey = GetKeyFunc("lok"); break;
                    case "收银对账":
                        CashAccount(); break;
                    case "本店库存":
                        // 本店库存 passes true and 跨店库存 passes false, which StockQuery uses to pick
                        // the local or cross-store grant.
                        StockQuery(true); break;
                    case "跨店库存":
                        StockQuery(false); break;
                    case "更改仓库":
                        ChangeStock(); break;
                    case "更改密码":
                        this.ChangePwd(); break;
                    case "自编码":
                        tempFunKey = GetKeyFunc("zbm"); break;
                    case "非交易":
                        tempFunKey = GetKeyFunc("fjy"); break;
                    case "切换键盘":
                        // 切换键盘 flips the class/item table and sets the numeric keypad to the
                        // opposite, so exactly one of the two is visible afterwards. The sale
                        // cursor is reset only when the keypad is the one now shown.
                        tblClsAndItem.Visible = !tblClsAndItem.Visible;
                        this.tblNum.Visible = !tblClsAndItem.Visible;
                        if (tblNum.Visible==true)
                        {
                            this.ResetSaleCursor();
                        }
                        break;
                    case "订货":
                        FunKeyORD(); break;
                    case "订金收取":
                        break;
                    case "订金返还":
                        break;
                    case "换货":
                        tempFunKey = GetKeyFunc("cha"); break;
                    case "退货":
                        tempFunKey = GetKeyFunc("ret"); break;
                    case "重量":
                        tempFunKey = GetKeyFunc("wgt"); break;
                    case "赠送":
                        tempFunKey = GetKeyFunc("giv"); break;
                    case "挂账回款":
                        break;
                }
                if (tempFunKey != null)
                {
                    CallKeyFunc(tempFunKey);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        private void picPayNum_Click(object sender, EventArgs e)
        {
            // Unlike the sale keypad, this handler accepts only a PictureBox sender. A blank Tag
            // returns before the panel is hidden or any state check is made.
            PictureBox pic = sender as PictureBox;
            if (pic == null) return;

            string strTag = SIString.TryStr(pic.Tag).Trim();
            if (strTag == string.Empty) return;
            plOtherFunc.Visible = false;

            t_rm_function tempFunKey = null;

            // In CHG state any payment key only resets the sale state and returns, so that press
            // is not also treated as a digit or payment.
            if (_posState == PosOpState.CHG)
            {
                ResetSaleState();
                return;
            }

            //第一次按动付款界面
            if (strTag.ToLower() != "enter" && strTag.ToLower() != "payesc" && _posState == PosOpState.NOR)
            {
                // In NOR state only "enter" and "payesc" get past the check above. Any other
                // payment key just hides the balance panel if it is shown and stops.
                if (tblPanelBalance.Visible)
                {
                    tblPanelBalance.Visible = false;
                }
                return;
            }

            // Records whether this handler turned IsTotRollBack on, so it turns the flag off only
            // if it set it. A flag already set elsewhere stays set.
            bool temIsTotRollBack = false;

            // Digit, dot, backspace and reset tags behave as on the sale keypad; "div" and "exit"
            // have no case here.
            switch (strTag.ToLower())
            {
                case "0":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "1":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad1));
                    break;
                case "2":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad2));
                    break;
                case "3":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad3));
                    break;
                case "4":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad4));
                    break;
                case "5":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad5));
                    break;
                case "6":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad6));
                    break;
                case "7":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad7));
                    break;
                case "8":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad8));
                    break;
                case "9":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad9));
                    break;
                case "dot":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Decimal));
                    break;
                case "backspace":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Back));
                    break;
                case "reset":
                    this._inputText = string.Empty;
                    this.SetCursorText();
                    break;

                // "enter" and "rmb" both look up "rmb", so Enter on this keypad pays with that
                // function. "payother" maps to "fkf", "alldis" to "dct", and "allcan" to "can".
                case "enter":
                case "rmb":
                    tempFunKey = GetKeyFunc("rmb");
                    break;
                case "cdt":
                    tempFunKey = GetKeyFunc("cdt");
                    break;
                case "csc":
                    tempFunKey = GetKeyFunc("csc");
                    break;
                case "cek":
                    tempFunKey = GetKeyFunc("cek");
                    break;
                case "gwq":
                    tempFunKey = GetKeyFunc("gwq");
                    break;
                case "payother":
                    tempFunKey = GetKeyFunc("fkf");
                    break;
                case "alldis":
                    tempFunKey = GetKeyFunc("dct");
                    break;
                case "allcan":
                    tempFunKey = GetKeyFunc("can");
                    break;
                case "payesc":
                    // Leaving the payment screen is refused once any row exists in _listPayFlow,
                    // so recorded payments cannot be abandoned this way.
                    if (this._listPayFlow.Count > 0)
                    {
                        ShowMessage("已存在付款记录，不能退出！");
                        return;
                    }
                    // Example: with the flag false, it is set to true, "tot" runs with it on, and
                    // it is set back to false. With the flag already true, "tot" runs and the flag
                    // stays true.
                    if (!RetailGlobal.IsTotRollBack)
                    {
                        RetailGlobal.IsTotRollBack = true;
                        temIsTotRollBack = true;
                    }
                    tempFunKey = GetKeyFunc("tot");

                    if (tempFunKey != null)
                    {
                        CallKeyFunc(tempFunKey);
                    }
                    if (temIsTotRollBack)
                    {
                        RetailGlobal.IsTotRollBack = false;
                    }
                    // Returns here so the shared CallKeyFunc at the end does not run "tot" a
                    // second time.
                    return;
            }
            if (tempFunKey != null)
            {
                CallKeyFunc(tempFunKey);
            }
        }
        #endregion

        #region 功能键对应的方法
        /// <summary>
        /// 收银对账
        /// </summary>
        private void CashAccount()
        {
            // pOperId is passed by ref, so PosCheckGrant may hand back a different operator id;
            // RetailGlobal.CashierNo itself is not changed here.
            string pOperId = RetailGlobal.CashierNo;
            string pMess = "";

            // Checks run in this order: not in PAY state, empty sale grid, the CashCount grant,
            // and then held-bill count. Each failure stops before the dialog opens.
            if(this._posState== PosOpState.PAY)
            {
                MessageBox.Show("付款状态下不能使用[收银对账]功能！",RetailGlobal.AppTitle);
                return;
            }

            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#0516"));
                return;
            }

            if (!Gfunc.PosCheckGrant(ref pOperId, PosGrant.CashCount, ref pMess))
            {
                ShowMessage(pMess);
                ClearInput(); 
                return;
            }
             
            // When IsExitHangBill is set, the cashier's held flows are counted, and any count
            // above zero blocks the cash count. The count is formatted into message #0515.
            if (RetailGlobal.IsExitHangBill)
            {
                int cnt= RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                if (cnt > 0)
                {
                    MessageBox.Show(string.Format(Language.GetString("#0515"),cnt), RetailGlobal.AppTitle);
                    return;
                }
            }

            FrmAccount frm = new FrmAccount();
            frm.ShowDialog();
            // When the account dialog reports a logout, the login form's LoginParm is set to
            // "CHANGE" before this form closes, so it is already set when the close runs.
            if (frm.IsLogout)
            {
                this._frmLogin.LoginParm = "CHANGE";
                this.Close();
            }
        }

        /// <summary>
        /// 商品查询
        /// </summary>
        /// <returns></returns>
        private bool ItemQuery()
        {
            string pOperId = RetailGlobal.CashierNo;

            // The shared _msgString field receives the refusal text. A refusal returns false;
            // every other path returns true, even if no item is picked.
            if (!Gfunc.PosCheckGrant(ref pOperId, PosGrant.ItemQuery, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput(); 
                return false;
            }

            FrmItemQuery frm = new FrmItemQuery();
            frm.ShowDialog();

            // A non-empty itemF5 from the query dialog is put into the input buffer and
            // FunKeyPLU(false) runs, so the chosen item is entered as if it had been typed.
            if (frm.itemF5 != string.Empty)
            {
                _inputText = frm.itemF5.ToString();
                FunKeyPLU(false);
            }
            return true;
        }

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <param name="isThis"></param>
        private void StockQuery(bool isThis)
        {
            string pOperId = RetailGlobal.CashierNo;

            // isThis selects the grant to check: LocalStockQuery for this store, OtherStockQuery
            // otherwise.
            if (isThis)
            {
                if (!Gfunc.PosCheckGrant(ref pOperId, PosGrant.LocalStockQuery, ref _msgString))
                {
                    ShowMessage(_msgString);
                    ClearInput(); 
                    return;
                }
            }
            else
            {
                if (!Gfunc.PosCheckGrant(ref pOperId, PosGrant.OtherStockQuery, ref _msgString))
                {
                    ShowMessage(_msgString);
                    ClearInput(); 
                    return;
                }
            }

            // Both the online flag and a live server connection test must pass. The flag is
            // checked first, so the test is not tried while the flag says offline.
            if (!ThreadPosOnline.IsOnline)
            {
                MessageBox.Show(Language.GetString("#711"),RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            } 
           

            FrmStockQuery frm = new FrmStockQuery(isThis);
            frm.ShowDialog();
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        private void SysSetUp()
        {
            string pOperId = RetailGlobal.CashierNo;

            // Opening system setup needs the PosSysAdmin grant; nothing else is checked before the
            // dialog opens.
            if (!Gfunc.PosCheckGrant(ref pOperId, PosGrant.PosSysAdmin, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput(); 
                return;
            }

            FrmSysSetup frm = new FrmSysSetup();
            frm.ShowDialog();

            
        }

        /// <summary>
        /// 更改收银机所属仓库编号
        /// </summary>
        private void ChangeStock()
        {
            // The store can change only in NOR state with an empty sale grid; this is checked
            // before the grant prompt.
            if (_posState != PosOpState.NOR 
                || bindingSaleFlow.Count != 0)
            {
                ShowMessage(Language.GetString("#0559"));
                return;
            }

            string pOperId = RetailGlobal.CashierNo;

            if (!Gfunc.PosCheckGrant(ref pOperId, PosGrant.ChgStockNo, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput(); 
                return;
            }

            FrmStockSelect frm = new FrmStockSelect();
           
            DialogResult reslut= frm.ShowDialog();
            // Only an OK result replaces RetailGlobal.StoreNo with the dialog's StockNO and
            // refreshes the store display. Cancel leaves the store unchanged.
            if (reslut == DialogResult.OK)
            {
                RetailGlobal.StoreNo = frm.StockNO;
                this.SetStoreInfo();
            }
        }


        /// <summary>
        /// 更改密码
        /// </summary>
        private void ChangePwd()
        {


            string pOperId = RetailGlobal.CashierNo;

            // Password change needs the ChgOperPwd grant, the online flag and a passing server
            // connection test, in that order, before the dialog opens.
            if (!Gfunc.PosCheckGrant(ref pOperId, PosGrant.ChgOperPwd, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput(); 
                return;
            }

            if (!ThreadPosOnline.IsOnline)
            {
                MessageBox.Show(Language.GetString("#711"),RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            } 
         

            FrmChangePwd frm = new FrmChangePwd();
            frm.ShowDialog();
        }

        /// <summary>
        /// 会员查询：查询后会按照条件查找会员信息，并显示
        /// </summary>
        private void VipQuery()
        {

            string pOperId = RetailGlobal.CashierNo;

            // The VipQuery grant and the online flag are checked, but no server connection test is
            // made here. On OK the chosen CardNo goes to VipLogin.
            if (!Gfunc.PosCheckGrant(ref pOperId, PosGrant.VipQuery, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput(); 
                return;
            }
            if (!ThreadPosOnline.IsOnline)
            {
                MessageBox.Show(Language.GetString("#711"), RetailGlobal.AppTitle);
                return;
            }

            FrmVipQueryChoose frm = new FrmVipQueryChoose();
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                VipLogin(frm.CardNo);
            }
        }

        /// <summary>
        /// 修改销售数量
        /// </summary>
        private void FunKeyNum()
        {
            // Quantity can change only in NOR state for the Sale or Return sale way, and only when
            // the grid has a current row.
            if (this._posState != PosOpState.NOR  ||
                (this._curSaleWay!=PosSaleWay.Sale && this._curSaleWay!=PosSaleWay.Return))
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }

            if (this.bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }

            decimal inputSaleQnty = 0;
            string curCasher = RetailGlobal.CashierNo;

            //当前销售记录的数量
            t_rm_saleflow currentSaleFlow = this.bindingSaleFlow.Current as t_rm_saleflow;
            // srcQnty keeps the row's quantity before the edit. It is compared later with the new
            // value to decide between the decrease and increase paths.
            decimal srcQnty = currentSaleFlow.sale_qnty;

            // Unless IsScalQtyModify is set, rows with item_flag "1" or any measure_type other
            // than "0" cannot have their quantity changed.
            if (!RetailGlobal.IsScalQtyModify)
            {
                if (currentSaleFlow.item_flag == "1" ||
                                        (currentSaleFlow.measure_type != "0"))
                {
                    ShowMessage(Language.GetString("#0091"));
                    ClearInput(); return;
                }
            }


            //数量所在的窗口,如果不输入直接按动*后，可以直接修改此数量
            if (IsInputNum)
            {
                // With IsInputNum, the quantity comes from the FrmNum dialog, and Cancel aborts.
                // The value is formatted with two decimals into GlobalNum and parsed back, so 1.5
                // becomes "1.50" and then 1.5.
                FrmNum frmNum = new FrmNum();
                DialogResult dia = frmNum.ShowDialog();
                if (dia == DialogResult.Cancel) return;
                GlobalNum = frmNum.Num.ToString("0.00");
                inputSaleQnty = Gfunc.TypeToDecimal(GlobalNum);
            }
            else
            {
                // Otherwise the typed buffer is parsed as the new quantity.
                inputSaleQnty = Gfunc.TypeToDecimal(this._inputText);
            }

            decimal temp_qnty = 0;

            // Valid quantities are strictly above 0 and strictly below MaxSaleQty. The message
            // shows MaxSaleQty − 0.01 as the top value, so a limit of 10000 shows 9999.99.
            // Rejection also resets _defaultItemQnty to 1.
            if ((inputSaleQnty <= 0) || (inputSaleQnty >= (decimal)RetailGlobal.MaxSaleQty))
            {
                this.ShowMessage(string.Format(Language.GetString("#0090"),
                                        (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
                _defaultItemQnty = 1;
                this.ClearInput(); return;
            }
            //在取消时的赋值，不再进行判断,直接退出
            if (this._isCancel)
            {
                _defaultItemQnty = inputSaleQnty; return;
            }

            // Only a decrease below the original quantity needs the DecSaleQnty grant; keeping or
            // raising the quantity does not.
            if ((inputSaleQnty < srcQnty)
                && (!Gfunc.PosCheckGrant(ref curCasher, PosGrant.DecSaleQnty, ref _msgString)))
            {
                ShowMessage(_msgString);
                ClearInput(); return;
            }

            if (RetailGlobal.IsScalQtyModify == false && currentSaleFlow.item_flag == "1")  //1:组合 11:套装
            {
                ShowMessage(Language.GetString("#0091"));
                ClearInput(); return;
            }

            // 赠品数量录入判断：赠品价格为0时才允许修改数量
            if (currentSaleFlow.sale_price <= 0
                && currentSaleFlow.source_price > 0
                && currentSaleFlow.sell_way == 'C'
                && RetailGlobal.IsGiftNumModify == false)
            {
                this.ShowMessage(Language.GetString("#0097"));
                this.ClearInput(); return;
            }
            
            
            // 是否允许输入小数数量(每100g为一个数量)
            if (RetailGlobal.IsSaleNumFloat == true && InputText.IndexOf(".") >= 0 && _inputText.IndexOf(".") < InputText.Length - 1
                && currentSaleFlow.measure_type != "1")
            {
                ShowMessage(Language.GetString("#0093"));
                ClearInput(); return;
            }
            else if (currentSaleFlow.sale_price <= 0
                     && currentSaleFlow.source_price > 0
                     && RetailGlobal.IsGiftNumModify == false)
            {
                this.ShowMessage(Language.GetString("#0097"));
                this.ClearInput(); return;
            }

            //计算已有单品相同商品的数量
            foreach (t_rm_saleflow item in _listSaleFlow)
            {
                if (item.item_no == currentSaleFlow.item_no
                    && item.sale_price > 0)
                {
                    temp_qnty = temp_qnty + item.sale_qnty;
                }
            }

            //退货模式下
            if (this._curSaleWay==PosSaleWay.Return  && this._IsReturnBySheet)
            {
                //单据退货模式下判断判断，判断是否允许数量？

                int saleBillItemNum=0;
                try
                {
                    // For return by sheet, saleBillItemNum is the quantity on the original bill
                    // and sellItemNum is what has already been returned. A failed lookup shows
                    // #0121 with the exception text and clears input.
                    saleBillItemNum = RetailGlobal.Bll.GetSaleBillItemNum(RetailGlobal.StoreNo, this._returnSrcFlowNo,currentSaleFlow.item_no);
                }
                catch (Exception ex)
                {
                    this.ShowMessage(Language.GetString("#0121")+ex.Message);
                    ClearInput();return;
                }

                //退货过可退数量
                int sellItemNum = 0;
                try
                {
                    sellItemNum = RetailGlobal.Bll.GetSellItemNum(currentSaleFlow.item_no, RetailGlobal.StoreNo, this._returnSrcFlowNo);
                }
                catch (Exception ex)
                {
                    this.ShowMessage(Language.GetString("#0121") + ex.Message);
                    ClearInput(); return;
                }
                
                //临时交易 + 已退货数量 > 销售数量(退货数量不能超过售出数量,退货单单行可退数量2)
                if (Math.Abs(saleBillItemNum) < Math.Abs(inputSaleQnty + sellItemNum))
                {
                    ShowMessage(Language.GetString("#0089")); ClearInput(); return;
                }


                //临时交易数量 
                if (Math.Abs(saleBillItemNum) < Math.Abs(inputSaleQnty))
                {
                    ShowMessage(Language.GetString("#0089")); ClearInput(); return;
                }
            }

            // The stock check is skipped for returns. For other sale ways it runs when
            // IsNonStockAlert is set or non-stock sales are off, and a failed check stops the edit
            // only when IsNonStockSale is false.
            if (this._curSaleWay == PosSaleWay.Return)
            {

            }
            else
            {
                //判断当前交易数量(已入交易表的商品数量)是否超出库存数量　
                if (RetailGlobal.IsNonStockAlert || (RetailGlobal.IsNonStockSale == false))
                {
                    if (this.CheckItemStockQty(temp_qnty, currentSaleFlow) == false)
                    {
                        if (RetailGlobal.IsNonStockSale == false)
                            return;
                    }
                }
            }

            // Both money fields follow the new quantity. For example, 3 at a sale price of 4.50
            // gives sale_money 13.50, and source_money uses source_price the same way.
            currentSaleFlow.sale_qnty = inputSaleQnty;

            currentSaleFlow.sale_money = currentSaleFlow.sale_qnty * currentSaleFlow.sale_price;
            currentSaleFlow.source_money = currentSaleFlow.source_price * currentSaleFlow.sale_qnty;

            //修改赠品数量，金额为0
            if (currentSaleFlow.sale_price == 0 && currentSaleFlow.sell_way=='B')
            {
                return;
            }

            //    第一个单品数量减少*
            if (inputSaleQnty < srcQnty)
            {
                //数量减少，折扣记录中的数量，折扣金额，折扣均价，不变

                ////数量减少，赠送记录中的数量，减少。
                this.SaleQtyDecInPLU(_listSaleFlow,currentSaleFlow, srcQnty - inputSaleQnty);

            }
            //    第一个单品数量增加*
            else if (inputSaleQnty != srcQnty)
            {
                //数量增加，折扣记录中的数量，折扣金额变为0,折扣均价变为0

                ////数量增加，赠送记录中的数量，增加。
                this.SaleQtyAddInPLU(_listSaleFlow,currentSaleFlow, inputSaleQnty - srcQnty);
            }

            // The binding, derived flow data, totals and grid are refreshed before the whole
            // _listSaleFlow is saved, so the saved rows carry the recomputed values.
            bindingSaleFlow.ResetBindings(false);
            this.ResetSaleFlowData();
            this.SetTotalAmt();

            this.GvSaleFlow.Refresh();
            ClearInput();
            //在销售数据变化后，将记录写入数据库
            RetailGlobal.Bll.SaveTempSaleRow(this._listSaleFlow);

            // The log text records the row's flow_id, item_no and new quantity, formatted with
            // PosSaleNumPoint.
            this._msgString = string.Format(Language.GetString("#0088"),
                                     currentSaleFlow.flow_id.ToString(),
                                     currentSaleFlow.item_no,
                                     currentSaleFlow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint));

            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, 2);

            ClearInput();
        }

        /// <summary>
        /// OPD 收银机状态列表 打开钱箱功能
        /// </summary>
        private void FunKeyOPD()
        {
            string curCasher = RetailGlobal.CashierNo;
            // A retail log entry "OPD" with zero amounts and a system log line are written before
            // the cash box opens, so the open is recorded even if opening fails.
            RetailGlobal.Bll.WriteRetailLog("OPD", Convert.ToDecimal(0), "", RetailGlobal.CashierNo, "", Convert.ToDecimal(0), true);
            string opmsg = Language.GetString("#0175");

            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "开钱箱", "开钱箱", 1);

            this.OpenCashbox();
            this.ShowMessage(opmsg); this.ClearInput();
        }

        /// <summary>
        /// wgt 计重， 
        /// </summary>
        private void FunKeyWGT()
        {
            // The same state and row checks as FunKeyNum apply, plus a null current row check and
            // a requirement that measure_type is "1".
            if (this._posState != PosOpState.NOR ||
                (this._curSaleWay != PosSaleWay.Sale && this._curSaleWay != PosSaleWay.Return))
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }

            if (this.bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }


            //当前销售记录的数量
            t_rm_saleflow currentSaleFlow = this.bindingSaleFlow.Current as t_rm_saleflow;
            if (currentSaleFlow == null)
            {
                MessageBox.Show("未选中商品记录！");
                return;
            }

            if (currentSaleFlow.measure_type != "1")
            {
                MessageBox.Show("非计重商品，无法获取重量！");
                return;
            }

            // Scale settings are read from the PricingScale section of InitFile. getweight must be
            // "1", and each setting that follows must be non-empty, or a message naming it is
            // shown and the method returns; one variable is reused for every read.
            string getWeight = Gfunc.GetLocalSysParam("PricingScale", "getweight", "0", RetailGlobal.InitFile);
            if (getWeight !="1")
            {
                MessageBox.Show("未设置使用计价秤接口取重量！"); 
                return;
            }

            getWeight = Gfunc.GetLocalSysParam("PricingScale", "com_machine", "", RetailGlobal.InitFile);
            if (getWeight == "")
            {
                MessageBox.Show("计价秤类型未设置！"); return;
            }
            string com_machine = getWeight;

            //串口号
            getWeight = Gfunc.GetLocalSysParam("PricingScale", "com_port", "", RetailGlobal.InitFile);
            if (getWeight == "")
            {
                MessageBox.Show("端口未设置！"); return;
            }
            // The trailing digits of the port setting are used as the port number, so "COM3"
            // gives 3 and "COM12" gives 12.
            short com_port = short.Parse(getWeight.Substring(getWeight.TrimEnd("0123456789".ToCharArray()).Length));


            //数据位
            getWeight = Gfunc.GetLocalSysParam("PricingScale", "com_databit", "", RetailGlobal.InitFile);
            if (getWeight == "")
            {
                MessageBox.Show("数据位未设置！"); return;
            }
            // Data bits, baud rate, stop bits and buffer size go through Parse, so these settings
            // must be numeric text in a form those types accept.
            int iDataBits = int.Parse(getWeight);

            //波特率
            getWeight = Gfunc.GetLocalSysParam("PricingScale", "comb_baudrate", "", RetailGlobal.InitFile);
            if (getWeight == "")
            {
                MessageBox.Show("波特率未设置！"); return;
            }
            long BaudRate = long.Parse(getWeight);

            //停止位
            getWeight = Gfunc.GetLocalSysParam("PricingScale", "comb_stopbit", "", RetailGlobal.InitFile);
            if (getWeight == "")
            {
                MessageBox.Show("停止位未设置！"); return;
            }
            decimal StopBits = decimal.Parse(getWeight);

            //校验位
            getWeight = Gfunc.GetLocalSysParam("PricingScale", "comb_check", "", RetailGlobal.InitFile);
            if (getWeight == "")
            {
                MessageBox.Show("校验位未设置！"); return;
            }
            string chkStr = getWeight;

            //缓冲字符数
            getWeight = Gfunc.GetLocalSysParam("PricingScale", "comb_buf", "", RetailGlobal.InitFile);
            if (getWeight == "")
            {
                MessageBox.Show("缓冲未设置！"); return;
            }
            Int16 ReceivedBytesThreshold = Int16.Parse(getWeight);


            PricingScale p = new PricingScale();
            // The serial link is configured with port, baud rate, parity text, data bits, stop
            // bits and receive threshold before any reading is taken.
            p.SetupCom(com_port, BaudRate, chkStr, iDataBits, StopBits, ReceivedBytesThreshold);

            string msg;
            // Only the machine type "迪宝G100" is read. Any other configured type ends the method
            // after the port setup without changing the row.
            if (com_machine == "迪宝G100")
            {
                decimal qty = p.GetDibaoData(out msg);
                // A non-empty msg from GetDibaoData is treated as an error and shown, and the
                // weight is not applied.
                if (msg.Length > 0)
                {
                    MessageBox.Show(msg); return;
                }
                if (qty > 0)
                {
                    // A positive weight is rounded to two decimals, so 1.2345 becomes 1.23. Only
                    // sale_money is recomputed here before totals, grid and the saved rows are
                    // refreshed.
                    currentSaleFlow.sale_qnty = Math.Round(qty, 2);
                    currentSaleFlow.sale_money = currentSaleFlow.sale_qnty * currentSaleFlow.sale_price;

                    SetTotalAmt();
                    this.GvSaleFlow.Refresh();

                    //在销售数据变化后，将记录写入数据库
                    RetailGlobal.Bll.SaveTempSaleRow(this._listSaleFlow);
                    ClearInput();
                }
                else
                {
                    // A zero or negative weight leaves the row unchanged and shows the
                    // invalid-quantity message.
                    MessageBox.Show("数量无效！");
                }
               
            }
            

        }


        #endregion
    }
}
