/*
 * Handles keyboard input for the POS main form and keeps the sale screen in step with it.
 * FrmMain_KeyDown turns each key into an action: fixed F-keys open queries and dialogs, editing
 * keys change the _inputText buffer, and any key mapped in RetailGlobal.FunKeys is passed to
 * CallKeyFunc. CallKeyFunc sends a lowercased function id to the matching FunKey handler and
 * remembers that id in _lastKeyFunId. _posState (PLU, PAY, CHG, LOOK) decides what Enter, Escape
 * and Backspace do, and which input label and cursor SetCursorText draws. ResetSaleState either
 * clears the current sale or, on loading, rebuilds it from the saved sale and pay flows, and
 * SetTotalAmt derives the totals, remaining amount and change for the screen and the customer
 * display from _listSaleFlow and _listPayFlow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using iShop4POS.BLL;
using iShop4POS.MODEL;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;

namespace iShop4POS
{
    public partial class FrmMain : Form
    {
        #region private member

        /// <summary>
        /// Central key handler for the form. _posState is checked before the key itself: in the
        /// change screen (CHG) a key only ends the sale, and in bill viewing (LOOK) the empty sale
        /// is restored first and the key is then handled normally. Any exception from a handler is
        /// caught at the bottom and shown, so it does not leave the event.
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press zeroes the idle counter, so idle time is counted from the last key.
            _intIdle = 0;
            string SalerNo = RetailGlobal.CashierNo;
            try
            {
                // In the change screen any key, whatever it is, runs ResetSaleState(), which
                // passes bSetFlowNo as true, and is then consumed.
                if (_posState == PosOpState.CHG)
                {
                    ResetSaleState();
                    return;
                }

                // LOOK is left through ResetSaleState(false, false), so Gfunc.SetFlowNo is not
                // called. That path also sets the state back to PLU, so the same key then goes on
                // to the switch as in item entry.
                if (_posState == PosOpState.LOOK)
                {
                    ResetSaleState(false, false);
                }
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        {
                            // Escape in item entry clears the salesman and closes the form with
                            // LoginParm "RETURN LOGIN" set on the login form. In payment it acts
                            // only while the balance panel is visible, by running the same handler
                            // as the on-screen pay escape button.
                            if (_posState == PosOpState.PLU)
                            {
                                RetailGlobal.SaleMan = "";
                                _frmLogin.LoginParm = "RETURN LOGIN";
                                Close();
                            }
                            else if (_posState == PosOpState.PAY)
                            {
                                if (tblPanelBalance.Visible)
                                {
                                    picPayNum_Click(picFuncPayEsc, null);
                                }
                            }
                            break;
                        }
                    case Keys.F1:
                        {
                              // F1 opens the help dialog, and an OK result minimizes the main
                              // window.
                              FrmHelpInfo frmTsLogin1 = new FrmHelpInfo();
                                DialogResult res1 = frmTsLogin1.ShowDialog();
                            if (res1 == DialogResult.OK)
                            {
                                WindowState = FormWindowState.Minimized;
                            }
                        }
                        break;
                    case Keys.F2:
                        {
                            // F2 repeats the last item, but only in PLU state and only when at
                            // least one line exists. It loads the last line's item_no into the
                            // buffer and runs FunKeyPLU as if the code had been typed.
                            if (_posState != PosOpState.PLU)
                                return;
                            if (_listSaleFlow.Count <= 0)
                            {

                                ShowMessage(Language.GetString("#0522"));
                                return;
                            }
                            _inputText = _listSaleFlow[_listSaleFlow.Count - 1].item_no.ToString();
                            FunKeyPLU(false);
                            break;
                        }
                    case Keys.F3:
                        {
                            ChangeStock();
                            break;
                        }
                    case Keys.F4:
                        {
                            VipQuery();
                            break;
                        }
                    case Keys.F5:
                        {
                            ItemQuery();
                            break;
                        }
                    case Keys.F6:
                        {
                            StockQuery(true);
                            break;
                        }
                    case Keys.F7:
                        {
                            StockQuery(false);
                            break;
                        }
                    case Keys.F8:
                        {
                            CashAccount();
                            break;
                        }
                    case Keys.F9:
                        {
                            ChangePwd();
                            break;
                        }
                    case Keys.F10:
                        {
                            // F10 opens the message form only when CheckNewMailMsg reports at
                            // least one new message; otherwise it shows message #02036.
                            int msgCount = RetailGlobal.Bll.CheckNewMailMsg();
                            if (msgCount > 0)
                            {
                                FrmSysMsg frmMsg = new FrmSysMsg();
                                frmMsg.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show(Language.GetString("#02036"), RetailGlobal.AppTitle);
                            }
                        }
                        break;
                    case Keys.F11:
                        {
                            if (bindingSaleFlow.Count > 0)
                            {
                                //非第一笔,不允许交易暂停
                                ShowMessage(Language.GetString("#0360"));
                            }
                            else
                            {
                                // When IsExitHangBill is set, a cashier who still has hung flows
                                // gets their count in message #0515, and the break leaves the
                                // switch without locking.
                                if (RetailGlobal.IsExitHangBill)
                                {
                                    int retCount = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                                    if (retCount > 0)
                                    {
                                        MessageBox.Show(string.Format(Language.GetString("#0515"), retCount), RetailGlobal.AppTitle);
                                        break;
                                    }
                                }
                                // Locking sets LoginParm to "LOCK" and sets IsLock, then returns
                                // control to the caller of ShowDialog through DialogResult.Cancel.
                                _frmLogin.LoginParm = "LOCK";
                                _intIdle = 0;
                                // The idle timer is stopped before the form returns to the login, so
                                // it can't fire while the screen is locked.
                                timerIdle.Enabled = false;
                                IsLock = true;
                                DialogResult = DialogResult.Cancel;     // ends ShowDialog (Hide() does not under Mono)
                            }
                        }
                        break;
                    case Keys.F12:
                        {
                            SysSetUp();
                        }
                        break;
                    // End and Home go through the default branch, so they can be bound as POS
                    // function keys like any other key. The page and arrow keys below do nothing.
                    case Keys.End:
                        goto default;
                    case Keys.Home:
                        goto default;
                    case Keys.PageUp:
                        { }
                        break;
                    case Keys.PageDown:
                        {
                        }
                        break;
                    case Keys.Left:
                        {
                        }
                        break;
                    case Keys.Up:
                        {
                        }
                        break;
                    case Keys.Right:
                        {
                        }
                        break;
                    case Keys.Down:
                        {
                        }
                        break;
                    case Keys.Back:
                        {
                            // Backspace drops the last character of the buffer, redraws it and
                            // reports the new length. On an empty buffer nothing happens.
                            if (_inputText.Length >= 1)
                            {
                                _inputText = _inputText.Substring(0, _inputText.Length - 1);
                                SetCursorText();
                                if (_inputText.Length == 0)
                                    ShowMessage(string.Format(Language.GetString("#0011"), "0"));
                                else
                                    ShowMessage(string.Format(Language.GetString("#0011"), _inputText.Length.ToString()));
                            }
                        }
                        break;
                    case Keys.Return:
                        {
                            // Enter in PLU state builds a plain "plu" function on the spot, so the
                            // buffer is looked up as an item without any key mapping. In PAY state
                            // it runs the function registered under "rmb" through GetKeyFunc. In
                            // other states Enter does nothing.
                            if (_posState == PosOpState.PLU)
                            {
                                t_rm_function keyFunc = new t_rm_function();
                                keyFunc.pos_key = "Enter";
                                keyFunc.func_id = "plu";
                                keyFunc.type = '1';
                                CallKeyFunc(keyFunc);
                            }
                            else if (_posState == PosOpState.PAY)
                            {
                                t_rm_function keyFunc = GetKeyFunc("rmb");
                                CallKeyFunc(keyFunc);
                            }
                        }
                        break;
                    default:
                        {
                            // Any other key is turned into a text name by ParseKeyCode, with Shift
                            // taken into account. An empty name means the key is ignored.
                            String posinput = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);
                            if (posinput.Length > 0)
                            {
                                plOtherFunc.Visible = false;
                                // A name found in RetailGlobal.FunKeys is a configured function
                                // key and takes priority over typing, so a mapped letter or digit
                                // is never added to the buffer.
                                if (RetailGlobal.FunKeys.ContainsKey(posinput))
                                {
                                    ShowMessage(string.Format(Language.GetString("#0011"), "0"));
                                    // A "." mapping is refused with a message asking for the key
                                    // settings to be changed, and no function is called.
                                    if (posinput.Equals("."))
                                    {
                                        ShowMessage("小数点\".\"不允许使用该功能键，请更改POS功能键设置。");
                                        break;
                                    }
                                    else
                                    {
                                        if (_isCancel) //撤销取消置为true时点击必须输入商品
                                        {
                                            String key_FunID = RetailGlobal.FunKeys[posinput].func_id.ToLower();
                                            // While _isCancel is set, every function other than
                                            // num, plu, zbm and bul needs typed input. With an
                                            // empty buffer the flag is cleared, the input is
                                            // cleared and the key is dropped.
                                            if ((key_FunID != "num") && (key_FunID != "plu") && (key_FunID != "zbm") && (key_FunID != "bul"))
                                            {
                                                if (this.InputText == "")
                                                {
                                                    _isCancel = false;
                                                    ShowMessage(Language.GetString("#0195"));
                                                    ClearInput();
                                                    return;
                                                }
                                            }
                                        }
                                        // The buffer is copied to GlobalNum before dispatch, so
                                        // the handler can read what was typed.
                                        GlobalNum = _inputText;
                                        CallKeyFunc(RetailGlobal.FunKeys[posinput]);
                                    }
                                }
                                else if (posinput.Length == 1)
                                {
                                    // The pattern matches any character outside letters, digits
                                    // and ".", so only those characters are appended. For example,
                                    // "A" or "7" is added and "/" is not.
                                    Regex r = new Regex(@"[^A-Za-z0-9\.]");
                                    if (!r.IsMatch(posinput))
                                    {
                                        _inputText = _inputText + posinput;
                                    }
                                    r = null;

                                    // A single character that is also a PLU hot key (plu_key
                                    // compared after lowercasing) replaces the whole buffer with
                                    // that key's item_no. It then re-enters this handler with
                                    // Keys.Enter, which has the same value as Keys.Return, so the
                                    // item is entered at once. The first match ends the search.
                                    if (RetailGlobal.PluKeys.Count > 0)
                                    {
                                        foreach (KeyValuePair<string, t_sys_plukey> kv in RetailGlobal.PluKeys)
                                        {
                                            t_sys_plukey plu = kv.Value;
                                            if (plu.plu_key.ToLower().ToString() == posinput)
                                            {
                                                _inputText = plu.item_no;
                                                FrmMain_KeyDown(this, new KeyEventArgs(Keys.Enter));
                                                break;
                                            }
                                        }
                                    }

                                    SetCursorText();
                                    ShowMessage(string.Format(Language.GetString("#0011"), _inputText.Length.ToString()));
                                }
                                else
                                {
                                    // Unmapped names longer than one character only produce
                                    // message #0012 with the key name filled in.
                                    _msgString = string.Format(Language.GetString("#0012"), posinput);
                                    ShowMessage(_msgString);
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The message shows the full exception text, including the stack trace. The
                // dialog's result is not used.
                _msgString = Language.GetString("#0013") + "\r\n\r\n" + ex.ToString();
                MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                                 MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            }
        }

        private void ChangeIshop()
        {
            // checkNumber 1 stands for the full-size layout, so this call docks the main table to
            // the top and gives the form zero height; any other value restores the full layout.
            if (checkNumber == 1)
            {
                tableLayoutPanelMain.Dock = DockStyle.Top;
                SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, 0);
                checkNumber = 2;
            }
            else
            {
                tableLayoutPanelMain.Dock = DockStyle.Fill;
                // Width is the working-area width. Height is the full screen height up to 800
                // pixels, and 35 pixels less on taller screens, e.g. 1080 gives 1045.
                SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.Bounds.Height <= 800 ? Screen.PrimaryScreen.Bounds.Height : Screen.PrimaryScreen.Bounds.Height - 35);
                checkNumber = 1;
            }
        }

        /// <summary>
        /// Runs one POS function. The lowercased id is matched against the handler ids, an unknown
        /// id does nothing, and whichever id was used is stored in _lastKeyFunId for the next call.
        /// A null function is ignored and leaves _lastKeyFunId unchanged.
        /// </summary>
        private void CallKeyFunc(t_rm_function keyfunc)
        {
            if (keyfunc == null)
                return;
            string funid = keyfunc.func_id.ToLower();
            // When the previous function was num and this one is plu, zbm, bul or can,
            // _defaultItemQnty is set back to 1 before the handler runs.
            if (_lastKeyFunId == "num" &&
                ((keyfunc.func_id == "plu") || (keyfunc.func_id == "zbm") ||
                 (keyfunc.func_id == "bul") || (keyfunc.func_id == "can")))
                _defaultItemQnty = 1;
            // Functions whose id starts with "IT" and whose type is '3' are item keys. Their
            // func_name is used as the item code, shown in the message line, and looked up through
            // the plu path.
            if (keyfunc.func_id.StartsWith("IT") && keyfunc.type == '3')
            {
                funid = "plu";
                _inputText = keyfunc.func_name;
                SetCursorText();
                ShowMessage("部类商品:" + _inputText); ;
            }
            switch (funid)
            {
                case "plu":
                    {
                        // plu tries three lookups in turn: FunKeyPLU first, then FunKeyZBM only if
                        // that returned NoFind, then FunKeyZJM only if both returned NoFind.
                        if (FunKeyPLU(false) == EMyResult.NoFind)
                        {
                            if (FunKeyZBM() == EMyResult.NoFind)
                            {
                                FunKeyZJM();
                            }
                        }
                        break;
                    }
                case "zbm":
                    {
                        FunKeyZBM();
                        break;
                    }
                case "num":
                    {
                        // IsInputNum is true only for the length of the FunKeyNum call.
                        IsInputNum = true;
                        FunKeyNum();
                        IsInputNum = false;
                        break;
                    }
                case "wgt":
                    {
                        FunKeyWGT();
                        break;
                    }
                case "prc":
                    {
                        FunKeyPRC();
                        break;
                    }
                case "dct":
                    {
                        FunKeyDCT();
                        break;
                    }
                case "yhq":
                    {
                        FunKeyYHQ();
                        break;
                    }
                case "can":
                    {
                        FunKeyCAN();
                        break;
                    }
                case "gdj":
                    {
                        FunKeyGDJ();
                        break;
                    }
                case "ret":
                    {
                        FunKeyRET();
                        break;
                    }
                case "cha":
                    {
                        FunKeyCHA();
                        break;
                    }
                case "giv":
                    {
                        FunKeyGIV();
                        break;
                    }
                case "tot":
                    {
                        FunKeyTOT();
                        break;
                    }
                case "rmb":
                    {
                        FunKeyRMB();
                        break;
                    }
                case "hkd":
                    {
                        FunKeyHKD();
                        break;
                    }
                case "usd":
                    {
                        FunKeyUSD();
                        break;
                    }
                case "cek":
                    {
                        FunKeyCEK();
                        break;
                    }
                case "cdt":
                    {
                        FunKeyCRD();
                        break;
                    }
                case "csc":
                    {
                        // csc, sco, vip and fjy check ThreadPosOnline.IsOnline. When it is false
                        // they show message #711 and call nothing else.
                        if (!ThreadPosOnline.IsOnline)
                        {
                            MessageBox.Show(Language.GetString("#711"), RetailGlobal.AppTitle);
                            break;
                        }
                        FunKeyCSC();
                        break;
                    }
                case "gwq":
                    {
                        FunKeyGWQ();
                        break;
                    }
                case "fkf":
                    {
                        FunKeyFKF();
                        break;
                    }
                case "sco":
                    {
                        if (!ThreadPosOnline.IsOnline)
                        {
                            MessageBox.Show(Language.GetString("#711"), RetailGlobal.AppTitle);
                            break;
                        }
                        FunKeyScore();
                        break;
                    }
                case "dou":
                    {
                        FunKeySaleMan();
                        break;
                    }
                case "gut":
                    {
                        FunKeyGUT();
                        break;
                    }
                case "opd":
                    {
                        FunKeyOPD();
                        break;
                    }
                case "lok":
                    {
                        FunKeyLOK();
                        break;
                    }
                case "vip":
                    {
                        if (!ThreadPosOnline.IsOnline)
                        {
                            MessageBox.Show(Language.GetString("#711"), RetailGlobal.AppTitle);
                            break;
                        }
                        // vip calls the same handler in PLU and PAY states and does nothing in any
                        // other state.
                        if (_posState == PosOpState.PLU)
                        {
                            FunKeyVipSale();
                        }
                        else if (_posState == PosOpState.PAY)
                        {
                            FunKeyVipSale();
                        }
                        break;
                    }
                case "nti":
                    {
                        FunKeyNTI();
                        break;
                    }
                case "fjy":
                    {
                        if (!ThreadPosOnline.IsOnline)
                        {
                            MessageBox.Show(Language.GetString("#711"), RetailGlobal.AppTitle);
                            break;
                        }
                        FunKeyFJY();
                        break;
                    }
                case "mem":
                    {
                        FunKeyMEM();
                        break;
                    }
                case "ord":
                    {
                        FunKeyORD();
                        break;
                    }
                // dwn and wsh share one handler.
                case "dwn":
                case "wsh":
                    {
                        FunKeyDWN();
                        break;
                    }
            }
            // This is stored even for ids that no case handles. After the IT remapping it is
            // "plu".
            _lastKeyFunId = funid;
        }

        /// <summary>
        /// Measures "A" in the input font and uses that width for every character. _inputDisplayMax
        /// is the number of whole characters that fit, minus one, e.g. a 300-pixel label with
        /// 20-pixel characters gives 14. The values come from the label's current size and font, so
        /// they go stale if either changes.
        /// </summary>
        private void ResetSaleCursor()
        {
            var graUtil = new TextGraphics(CreateGraphics());
            _sizeInputText = graUtil.MeasureText("A", lbInput.Font);
            graUtil.Dispose();
            lbCursor.Top = (int)((lbInput.Height - lbCursor.Height) / 2f);
            _inputDisplayMax = lbInput.Width / _sizeInputText.Width - 1;
        }

        /// <summary>
        /// Does the same measurement for the payment input label and fills _sizeInputPayText and
        /// _inputPayDisplayMax. The pay cursor's vertical position is not set here.
        /// </summary>
        private void ResetPayCursor()
        {
            var graUtil = new TextGraphics(CreateGraphics());
            _sizeInputPayText = graUtil.MeasureText("A", lbPayInput.Font);
            graUtil.Dispose();
            _inputPayDisplayMax = lbPayInput.Width / _sizeInputPayText.Width - 1;
        }

        /// <summary>
        /// Each tick flips the visibility of the active screen's cursor, which makes it blink. The
        /// other cursor keeps its last state.
        /// </summary>
        private void timertimer_cursor_Tick(object sender, EventArgs e)
        {
            if (_posState == PosOpState.PAY)
                lbPayCursor.Visible = !lbPayCursor.Visible;
            else
                lbCursor.Visible = !lbCursor.Visible;
        }

        /// <summary>
        /// Shows _inputText in the active screen's label, limited to the tail when it is too long:
        /// 13 characters with a limit of 10 show characters 4 to 13. The cursor then sits after the
        /// shown text, at half a character width (0.65 on the pay screen) plus one character width
        /// per shown character.
        /// </summary>
        private void SetCursorText()
        {
            if (_posState == PosOpState.PAY)
            {
                if (_inputText.Length > _inputPayDisplayMax)
                {
                    lbPayInput.Text = _inputText.Substring((_inputText.Length - _inputPayDisplayMax), _inputPayDisplayMax);
                }
                else
                {
                    lbPayInput.Text = _inputText;
                }
                lbPayInput.Refresh();
                // The pay cursor is hidden while it moves and shown again at once. The sale cursor
                // is left hidden and reappears on the next blink tick.
                lbPayCursor.Visible = false;
                lbPayCursor.Left = (int)(_sizeInputPayText.Width * 0.65f) + lbPayInput.Text.Length * _sizeInputPayText.Width;
                lbPayCursor.Visible = true;
            }
            else
            {
                if (_inputText.Length > _inputDisplayMax)
                {
                    lbInput.Text = _inputText.Substring((_inputText.Length - _inputDisplayMax), _inputDisplayMax);
                }
                else
                {
                    lbInput.Text = _inputText;
                }
                lbInput.Refresh();
                lbCursor.Visible = false;
                lbCursor.Left = (int)(_sizeInputText.Width * 0.5f) + lbInput.Text.Length * _sizeInputText.Width;
            }
        }

        /// <summary>
        /// Stops blinking and hides only the sale cursor; the pay cursor is not touched.
        /// </summary>
        private void HideCursor()
        {
            timer_cursor.Enabled = false;
            lbCursor.Visible = false;
        }

        /// <summary>
        /// Restarts blinking. The cursor shows again on a later tick.
        /// </summary>
        private void ShowCursor()
        {
            if (!timer_cursor.Enabled)
                timer_cursor.Enabled = true;
        }

        private void SetPosInfo()
        {
            // The flow number is padded to at least four digits, e.g. 7 shows as 0007 and 12345
            // shows all five digits.
            lbFlowNo.Text = RetailGlobal.FlowNo.ToString("0000");
            SetSaleWay();
            SetSaleMan();
            SetStoreInfo();
            SetMailMsg();
            SetPosId();
            SetCashier();
            SetVip();
        }

        private void SetVip()
        {
            string cardinfo = string.Empty;
            // The label stays empty unless a VIP sale is active and member info is loaded. Then it
            // shows the bracketed card flow number, or a fixed mask when IsVipNoInvisible is set,
            // followed by the trimmed member name.
            if (_vipSaleState && _vipInfo != null)
            {
                if (RetailGlobal.IsVipNoInvisible)
                {
                    cardinfo = "[**********]";
                }
                else
                {
                    cardinfo = "[" + SIString.TryStr(_vipInfo.card_flowno).Trim() + "]";
                }

                cardinfo = cardinfo + SIString.TryStr(_vipInfo.vip_name).Trim();
            }
            lbVipName.Text = cardinfo;
        }

        private void SetCashier()
        {
            lbCashier.Text = "[" + RetailGlobal.CashierNo + "]" + RetailGlobal.CashierName;
        }

        private void SetPosId()
        {
            // A connection test runs on every call, and _testNetIdle is zeroed because a test has
            // just been made. The POS id then gets the online or offline marker from the result.
            _testNetIdle = 0;
            if (RetailGlobal.ServerBll.TestConnection())
            {
                lbPosId.Text = RetailGlobal.PosId + "[联网]";
            }
            else
            {
                lbPosId.Text = RetailGlobal.PosId + "[断网]";
            }
        }

        private void SetSaleWay()
        {
        }

        private void SetStoreInfo()
        {
            lbStockNo.Text = RetailGlobal.StoreNo;
        }

        private void SetSaleMan()
        {

            // An empty SaleMan clears the label. Any other value, null included, takes the else
            // branch and shows the code with the name from Bll.GetSalerName.
            if (RetailGlobal.SaleMan == string.Empty)
            {
                lbSaleMan.Text = string.Empty;
            }
            else
            {
                lbSaleMan.Text = "[" + RetailGlobal.SaleMan + "]" + RetailGlobal.Bll.GetSalerName(RetailGlobal.SaleMan);
            }
        }

        private void SetMailMsg()
        {

        }

        private void ShowMessage(String Message)
        {
            // Each message replaces the previous one and gets a fixed prefix.
            lbMessage.Text = "提示：" + Message;
        }

        private void ClearInput()
        {
            // The buffer is emptied and redrawn through SetCursorText, so the cursor goes back to
            // the start of the label.
            _inputText = "";
            lbInput.Text = "";
            SetCursorText();
        }

        private void ResetSaleState()
        {
            // Same as ResetSaleState(false, true): Gfunc.SetFlowNo is called and no saved sale is
            // restored.
            ResetSaleState(false, true);
        }

        private void ResetSaleState(Boolean bOnLoading, Boolean bSetFlowNo)
        {
            // With bSetFlowNo, Gfunc.SetFlowNo runs before anything else is reset.
            if (bSetFlowNo)
            {
                Gfunc.SetFlowNo();
            }
            // StoreNo is read again from the "pos"/"branchno" setting of the init file, with the
            // current StoreNo passed as the fallback argument.
            RetailGlobal.StoreNo = Gfunc.GetLocalSysParam("pos", "branchno", RetailGlobal.StoreNo, RetailGlobal.InitFile);
            RetailGlobal.IsRetSavAmt = false;

            _vipSaleState = false;
            // _vipInfo is emptied field by field, so it must already reference an object when this
            // runs.
            _vipInfo.card_id = "";
            _vipInfo.vip_name = "";
            _vipInfo.card_flowno = "";
            _returnSrcFlowNo = "";
            _IsReturnBySheet = false;
            _returnSavCardNo = "";
            _defaultItemQnty = 1;
            _balancePayAmt = 0;
            _bIsPrintHeader = false;
            tblPanelBalance.Visible = false;
            plOtherFunc.Visible = false;
            _lookBillFlowNo = "";
            // Recovery runs only when loading with saved lines in bindingSaleFlow. Otherwise both
            // bindings and the temporary data are cleared and the screen returns to empty item
            // entry. Both paths end with an empty input and a refreshed header.
            if (bOnLoading && bindingSaleFlow.Count > 0)
            {
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                t_rm_saleflow saleflow = bindingSaleFlow.Current as t_rm_saleflow;
                // The last saved line decides the sale way, and any sell_way other than Sale's
                // character counts as Return.
                if (saleflow.sell_way == Convert.ToChar(PosSaleWay.Sale))
                {
                    _curSaleWay = PosSaleWay.Sale;
                }
                else
                {
                    _curSaleWay = PosSaleWay.Return;
                }
                // With immediate printing, the restored lines are printed again. The title and a
                // cut come first only if IsAdvancePrintTitle is set, and blank header lines only
                // when no title has been printed. The header and all lines follow, and
                // _bIsPrintHeader records that the header is out.
                if (RetailGlobal.IsPrintAtOnce)
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    RetailGlobal.PosPrinter.FooterEmptyLine();
                    if (RetailGlobal.IsAdvancePrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                        PrintTitle(true);
                        _bIsPrintTitle = true;
                        RetailGlobal.PosPrinter.PrintCut();
                    }
                    if (!_bIsPrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                    }
                    PrintHeader();
                    _bIsPrintHeader = true;
                    PrintSaleItem(_listSaleFlow);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                SetTotalAmt();
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", "掉电恢复SaleFlow", 2);
                // Without saved payments the sale resumes in item entry. With payments, a
                // non-blank vip_no on the last payment reloads the VIP card, and
                // FunKeyTOT(bOnLoading) re-enters the payment screen. A vip_no that returns no
                // card leaves the sale as non-VIP.
                if (bindingPayFlow.Count == 0)
                {
                    SetPosState(PosOpState.PLU);
                }
                else
                {
                    bindingPayFlow.Position = bindingPayFlow.Count - 1;
                    t_rm_payflow payflow = bindingPayFlow.Current as t_rm_payflow;
                    if (payflow.vip_no.Trim() != "")
                    {
                        t_rm_vip_info vipInfo = null;
                        vipInfo = RetailGlobal.Bll.GetVipCardInfo(payflow.vip_no.Trim(), RetailGlobal.VipdctType);
                        if (vipInfo == null)
                        {
                            _vipSaleState = false;
                        }
                        else
                        {
                            _vipSaleState = true;
                            _vipInfo = vipInfo;
                        }
                    }
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", "掉电恢复PayFlow", 2);
                    FunKeyTOT(bOnLoading);
                }
                ShowMessage(Language.GetString("#0194"));
            }
            else
            {
                bindingPayFlow.Clear();
                bindingSaleFlow.Clear();
                SetPosState(PosOpState.PLU);
                _curSaleWay = PosSaleWay.Sale;
                SetTotalAmt();
                // IsPrintAtOnce is read again from "print_atonce" only while it is on and
                // IsPrtAfterPay is not true. A value of "1" switches it on, and "1" is also the
                // fallback argument.
                if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsPrtAfterPay != true)
                {
                    RetailGlobal.IsPrintAtOnce = Gfunc.GetLocalSysParam("pos", "print_atonce", "1",RetailGlobal.InitFile) == "1" ? true : false;
                }
                RetailGlobal.StoreNo = Gfunc.GetLocalSysParam("pos", "branchno", RetailGlobal.StoreNo, RetailGlobal.InitFile);
                // Temporary data is deleted only after both bindings have been cleared.
                RetailGlobal.Bll.DeleteTempData();
                ShowMessage(Language.GetString("#0193"));
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", Language.GetString("#0193"), 2);
            }
            ClearInput();
            SetPosInfo();
        }

        /// <summary>
        /// Calls Gfunc.SetFlowNo, reads the flow number back with Gfunc.GetFlowNo, and then
        /// reconciles FlowNo with today's records for this branch. The sequence part of a flow
        /// number is everything after its first ten characters, parsed as an integer: a
        /// 14-character flow number gives its last four characters. A string shorter than ten
        /// characters or a non-numeric tail throws.
        /// </summary>
        private void ResetFlowNo()
        {
            Gfunc.SetFlowNo();
            string _flowNo = Gfunc.GetFlowNo();
            DateTime curDtime = DateTime.Now;
            string flownoStart = RetailGlobal.PosId + curDtime.ToString("yyyyMMdd");
            int iFlowCount = RetailGlobal.Bll.GetTodayFlowCount(_flowNo, RetailGlobal.BranchNo);
            int iOriflowNo = 0;
            int iNewFlowNo = 0;
            if (iFlowCount > 0)//今天存在流水记录
            {
                // When today already has flows, FlowNo takes the sequence of today's highest flow
                // for this POS and date prefix, without comparing it to the current one.
                string strNewFlownTemp = RetailGlobal.Bll.GetTodayFlowMax(flownoStart, RetailGlobal.BranchNo);
                if (strNewFlownTemp != string.Empty && strNewFlownTemp != null)
                {
                    iNewFlowNo = int.Parse(strNewFlownTemp.Substring(10, strNewFlownTemp.Length - 10));
                    RetailGlobal.FlowNo = iNewFlowNo;
                    Gfunc.SetFlowNo();
                }
            }
            else//今天无记录
            {
                // When today has no flows, the highest one found is adopted only if its sequence
                // is greater than the current one.
                iOriflowNo = int.Parse(_flowNo.Substring(10, _flowNo.Length - 10));
                string strNewFlownTemp = RetailGlobal.Bll.GetTodayFlowMax(flownoStart, RetailGlobal.BranchNo);
                if (strNewFlownTemp != string.Empty && strNewFlownTemp != null)
                {
                    iNewFlowNo = int.Parse(strNewFlownTemp.Substring(10, strNewFlownTemp.Length - 10));
                    if (iNewFlowNo > iOriflowNo)
                    {
                        RetailGlobal.FlowNo = iNewFlowNo;
                        Gfunc.SetFlowNo();
                    }
                }
            }
        }

        /// <summary>
        /// Each line with item_flag "1" counts as one piece whatever its sale_qnty, and every other
        /// line adds sale_qnty. E.g. a flagged line of 2.5 and a plain line of 3 give 4.
        /// </summary>
        private decimal GetTotalQty()
        {
            decimal qty = 0;
            foreach (var item in _listSaleFlow)
            {
                if (item.item_flag.Equals("1"))
                {
                    qty += 1;
                }
                else
                {
                    qty += item.sale_qnty;
                }
            }
            return qty;
        }
        /// <summary>
        /// 统计待销售金额
        /// </summary>
        private void SetTotalAmt()
        {
            SetTotalAmt(false);
        }

        /// <summary>
        /// In PLU or LOOK state, or when isRefreshSaleAmt forces it, the sale totals are rebuilt
        /// from _listSaleFlow and the total is copied to RetailGlobal.PayAmt. In any other state
        /// the paid amount is shown against BalancePayAmt instead. The quantity here is the plain
        /// sum of sale_qnty, unlike GetTotalQty.
        /// </summary>
        private void SetTotalAmt(bool isRefreshSaleAmt)
        {
            if (_posState == PosOpState.PLU || _posState == PosOpState.LOOK || isRefreshSaleAmt)
            {
                lbAmtTip.Text = "合计:";
                decimal qty = 0;
                _saleTotalAmt = 0;
                _saleTotalPreAmt = 0;
                foreach (var item in _listSaleFlow)
                {
                    _saleTotalAmt = _saleTotalAmt + item.sale_money;//统计售价金额
                    _saleTotalPreAmt = _saleTotalPreAmt + item.pref_amt;//统计优惠金额
                    qty = qty + item.sale_qnty;
                }
                RetailGlobal.PayAmt = _saleTotalAmt;
                // For returns the sign is stripped from the formatted text, and a single minus is
                // put in front unless the formatted value is zero. So -12.50 and 12.50 both show
                // "-12.50" with a two-decimal format, while 0.001 shows "0.00".
                if (CurSaleWay == PosSaleWay.Return)
                {
                    lbTotalAmt.Text = ((Convert.ToDecimal(_saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint).Replace("-", "")) == 0) ? ("") : ("-")) + _saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint).Replace("-", "");
                    lbBalQnty.Text = ((Convert.ToDecimal(qty.ToString(RetailGlobal.PosSaleNumPoint).Replace("-", "")) == 0) ? ("") :("-")) + qty.ToString(RetailGlobal.PosSaleNumPoint).Replace("-", "");
                }
                else
                {
                    lbTotalAmt.Text = _saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    lbBalQnty.Text = qty.ToString(RetailGlobal.PosSaleNumPoint);
                }
                // A forced refresh also recalculates the rounded amount due and shows it on the
                // payment panel.
                if (isRefreshSaleAmt)
                {
                    CalcBalancePayAmt();
                    lbBTotalAmt.Text = ((CurSaleWay == PosSaleWay.Return ? (Convert.ToDecimal(SaleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint)) != 0 ? "-" : "") : (""))+ SaleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                }
                lbTotalAmt.Refresh();
                lbBPrefAmt.Text = _saleTotalPreAmt.ToString(RetailGlobal.PosSaleAmtPoint);

                // The customer display shows the line at the binding's current position together
                // with the total. A null current item blanks the display and returns.
                if (bindingSaleFlow.Count > 0)
                {
                    t_rm_saleflow saleflow = (bindingSaleFlow.Current as t_rm_saleflow);
                    if (saleflow == null)
                    {
                        RetailGlobal.PosDisplay.Display(_posState, "","", "", "");
                        return ;
                    }
                    RetailGlobal.PosDisplay.Display(_posState, saleflow.item_name, saleflow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint), saleflow.sale_money.ToString(RetailGlobal.PosSaleAmtPoint), _saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                }
                else
                {
                    RetailGlobal.PosDisplay.Display(_posState, "","", 0.ToString(RetailGlobal.PosSaleAmtPoint), 0.ToString(RetailGlobal.PosSaleAmtPoint));
                }
            }
            else
            {
                // While the paid amount is below the amount due, the difference is shown as
                // remaining and change is zero. Otherwise remaining is zero, the excess is the
                // change and the tip label switches to the change caption. E.g. with 12.30 due,
                // paying 10 leaves 2.30 remaining and paying 20 gives 7.70 change.
                decimal paidamt = GetTotalPayedAmt();
                lbPaedAmt.Text = ((CurSaleWay == PosSaleWay.Return) && Convert.ToDecimal(paidamt.ToString(RetailGlobal.PosSaleAmtPoint)) != 0 ? "-" : "") + paidamt.ToString(RetailGlobal.PosSaleAmtPoint);
                if (paidamt < BalancePayAmt)
                {
                    lbTotalAmt.Text = lbRemainAmt.Text = (CurSaleWay == PosSaleWay.Return && BalancePayAmt - paidamt!=0 ? "-" : "") +
                        (BalancePayAmt - paidamt).ToString(RetailGlobal.PosSaleAmtPoint);
                    lbChgAmt.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                    RetailGlobal.PosDisplay.Display(PosOpState.PAY, "", "", lbRemainAmt.Text, lbRemainAmt.Text);
                }
                else
                {
                    lbRemainAmt.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                    if (paidamt != BalancePayAmt)
                    {
                        // The change amount gets no minus sign for returns, unlike the paid and
                        // remaining amounts.
                        lbTotalAmt.Text = lbChgAmt.Text = (paidamt - BalancePayAmt).ToString(RetailGlobal.PosSaleAmtPoint);
                    }
                    else
                    {
                        lbTotalAmt.Text = lbChgAmt.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                    }
                    lbAmtTip.Text = "找零:";
                    RetailGlobal.PosDisplay.Display(PosOpState.CHG, "", "", lbChgAmt.Text, lbChgAmt.Text);
                }
            }
        }

        /// <summary>
        /// 计算交易金额
        /// </summary>
        /// <returns></returns>
        private decimal GetTotalAmt()
        {
            // Sums sale_money and changes no field or label.
            decimal totalAmt = 0m;
            foreach (var item in _listSaleFlow)
            {
                totalAmt += item.sale_money;
            }
            return totalAmt;
        }

        /// <summary>
        /// 切换POS操作状态
        /// </summary>
        /// <param name="opState"></param>
        private void SetPosState(PosOpState opState)
        {
            // Only records the state; labels, cursors and panels are not changed here.
            _posState = opState;
        }

        private decimal CalcBalancePayAmt()
        {
            decimal retVal = 0;
            decimal invAmt = 0;
            // The amount due is SaleTotalAmt minus _minusMoney, rounded by PosDctMax. 0.1
            // truncates to one decimal and 1.0 to a whole number, both toward zero because % keeps
            // the sign. 0.05 rounds to one decimal and 0.5 to a whole number, with halves away
            // from zero. Any other value leaves the amount unchanged. So 12.37 gives 12.30, 12.00,
            // 12.40 and 12.00 in that order, and -12.37 with 0.1 gives -12.30.
            invAmt = SaleTotalAmt - _minusMoney;
            if (RetailGlobal.PosDctMax == 0.1M)
            {
                retVal = (invAmt * 100 - (invAmt * 100 % 10)) / 100;
            }
            else if (RetailGlobal.PosDctMax == 1.0M)
            {
                retVal = (invAmt * 100 - (invAmt * 100 % 100)) / 100;
            }
            else if (RetailGlobal.PosDctMax == 0.05M)
            {
                retVal = Math.Round(invAmt, 1, MidpointRounding.AwayFromZero);
            }
            else if (RetailGlobal.PosDctMax == 0.5M)
            {
                retVal = Math.Round(invAmt, 0, MidpointRounding.AwayFromZero);
            }
            else
            {
                retVal = invAmt;
            }
            // The result is also stored in _balancePayAmt, which the payment view compares with
            // the paid amount.
            _balancePayAmt = retVal;
            return _balancePayAmt;
        }

        /// <summary>
        /// 计算付款总额
        /// </summary>
        /// <returns></returns>
        private decimal GetTotalPayedAmt()
        {
            // Skips lines with pay_way "SHC" and lines with sell_way 'D'. "LEV" lines subtract
            // convert_amt, and every other line adds convert_amt plus chg_amt. E.g. a line of 10
            // and a LEV line of 2 give 8.
            decimal payamt = 0;
            foreach (var item in _listPayFlow)
            {
                //电子礼金券付款免计算
                if (!item.pay_way.Equals("SHC"))
                {
                    if (!item.sell_way.Equals('D'))
                    {
                        if (item.pay_way.Equals("LEV"))
                        {
                            payamt = payamt - item.convert_amt;
                        }
                        else
                        {
                            payamt = payamt + item.convert_amt + item.chg_amt;
                        }
                    }
                }
            }
            return payamt;
        }
        #endregion
    }
}
