/*
 * Drives the program from the login form onward: login checks, the date of a night shift, setup,
 * lock and logout, the store change, the sale screen's F-keys and single-letter keys, one pass of
 * the background data check, and direct calls to the PromotionHelper rules. Every test starts on a
 * till that is reset and fully downloaded. Dialogs that a step opens are answered by handlers
 * queued with Ui.Answer before the step, in the order the dialogs are expected to open; each
 * handler reads the form's fields and then closes it, sets its result or clicks a button. Forms a
 * test creates are collected in _forms so Dispose can empty any sale screen's lines and dispose
 * them. Dispose also resets the static salesman and training flag and empties Ui's private answer
 * queue.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using iShop4POS;
using iShop4POS.MODEL;
using Xunit;

namespace iShop4POS.Tests
{
    /// <summary>
    /// Jobs from the start: login, setup, lock and logout, the F-keys of the sale screen, the background
    /// check, and the promotion rules a total rests on; on a till filled by the data download.
    /// </summary>
    public class StartJobTests : IDisposable
    {
        /// <summary>
        /// Every form a test opens or gets back; Dispose disposes all of them.
        /// </summary>
        private readonly List<Form> _forms = new List<Form>();

        public StartJobTests()
        {
            TestStore.Reset();
            TestStore.Download(true);
            Ui.Unanswered.Clear();
            Ui.Start();
        }

        public void Dispose()
        {
            foreach (Form f in _forms)
            {
                FrmMain main = f as FrmMain;
                // A sale screen's lines are emptied before it is disposed, as SaleTests does.
                if (main != null) Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow").Clear();
                f.Dispose();
            }
            // These are static globals that some tests change, and they would otherwise carry over
            // into the next test.
            RetailGlobal.SaleMan = string.Empty;
            RetailGlobal.IsStudyFlag = false;
            // answers a failed test left unused must not answer the next test's dialogs
            ((Queue<Action<Form>>)typeof(Ui).GetField("_answers", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
        }

        #region helpers
        private FrmLogin ShowLogin()
        {
            // The login is shown without a modal loop. DoEvents lets its Load run before the test
            // fills in or types anything.
            FrmLogin login = new FrmLogin(new FrmBackground());
            _forms.Add(login);
            login.Show();
            Application.DoEvents();
            return login;
        }

        private FrmMain OpenMain(string cashierNo)
        {
            FrmMain main = Ui.OpenMain(cashierNo);
            _forms.Add(main);
            return main;
        }

        /// <summary>Fills user and password in as the cashier types them, then presses the key.</summary>
        private static void Login(FrmLogin login, string user, string pwd, Keys key)
        {
            Ui.Field<TextBox>(login, "txtUser").Text = user;
            Ui.Field<TextBox>(login, "txtPwd").Text = pwd;
            // Focus goes to the password box, so the key is pressed where a cashier would press
            // it.
            Ui.Field<TextBox>(login, "txtPwd").Focus();
            Ui.Type(login, "", key);
        }

        /// <summary>The text of a MessageBox (Mono draws it from a private field).</summary>
        private static string MsgText(Form f)
        {
            // Walks up the type chain because the field may be declared on a base class. The
            // form's title is returned when no class has the field.
            for (Type t = f.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (fi != null) return (string)fi.GetValue(f);
            }
            return f.Text;
        }

        /// <summary>Clicks a button handler after the answer returns, so a dialog it opens is answered next.</summary>
        private static void Click(Form f, string handler)
        {
            // BeginInvoke posts the call to the message loop, so the current answer returns first.
            // A dialog that the handler opens is then met by the next queued answer, not by this
            // one.
            f.BeginInvoke(new Action(() => Ui.Call<object>(f, handler, null, EventArgs.Empty)));
        }

        private static List<t_rm_saleflow> Lines(FrmMain main)
        {
            return Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow");
        }

        private static string FirstItem()
        {
            return RetailGlobal.Bll.dbPosItem.GetSingle("select item_no from t_bd_item_info where measure_flag not in ('1','2') or measure_flag is null order by item_no limit 1").ToString().Trim();
        }

        private static object Office(string sql, params object[] nameValues)
        {
            using (SQLiteConnection office = new SQLiteConnection("Data Source=" + TestStore.OfficeDb))
            {
                office.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, office);
                for (int i = 0; i < nameValues.Length; i += 2) cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A message sent at the office today to branch 0001.</summary>
        private static void OfficeMessage(string subject, string detail)
        {
            // The new flow_id is the largest existing one plus 1, or 1 when the table is empty.
            // The message goes from '0000' to branch '0001', stamped with the current local time.
            Office("insert into t_sys_mailmsg_info(flow_id,msg_from,msg_branch,msg_oper,msg_subject,msg_detail,msg_type,msg_flag,oper_id,oper_date,com_flag) " +
                "select ifnull(max(flow_id),0)+1,'0000','0001','',@s,@d,'1','0','1001',@t,'0' from t_sys_mailmsg_info",
                "@s", subject, "@d", detail, "@t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        private static void AddStore(string no, string name)
        {
            // Writes into the till's own item database, not the office database.
            RetailGlobal.Bll.dbPosItem.ExecuteSql("insert into t_bd_branch_info(branch_no, branch_name) values(@no, @name)",
                new SQLiteParameter("@no", no), new SQLiteParameter("@name", name));
        }

        private static t_rm_saleflow Line(string itemNo, decimal price, decimal qty)
        {
            // Source price and sale price start equal and money is price × quantity, so any change
            // a promotion makes shows against the source values.
            return new t_rm_saleflow { item_no = itemNo, sale_price = price, source_price = price, sale_qnty = qty, sale_money = price * qty, source_money = price * qty };
        }

        private static t_rm_plan_master Plan(string planNo, string ruleNo, string range, params string[] parms)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Consecutive pairs become parameter entries, and a repeated key keeps its last value.
            // The plan always has row 1 and result R1.
            for (int i = 0; i < parms.Length; i += 2) dic[parms[i]] = parms[i + 1];
            return new t_rm_plan_master { plan_no = planNo, row_id = 1, rule_no = ruleNo, range_flag = range, rule_result = "R1", DicParm = dic };
        }
        #endregion

        #region login, setup, lock, logout
        [Fact]
        public void Login_RefusesABadIdAndAnEmptyPassword_ThenOpensTheSaleScreen()
        {
            FrmLogin login = ShowLogin();
            string msg = null;
            Ui.Answer(f => { msg = MsgText(f); f.DialogResult = DialogResult.OK; });
            // Both the unknown id 101 and the empty password are refused with a message, and no
            // cashier is set after either refusal.
            Login(login, "101", "1001", Keys.Enter);
            Assert.Equal(Language.GetString("#0257"), msg);
            Ui.Answer(f => { msg = MsgText(f); f.DialogResult = DialogResult.OK; });
            Login(login, "1001", "", Keys.Enter);
            Assert.Equal("请输入收银员密码！", msg);
            Assert.Equal(string.Empty, RetailGlobal.CashierNo);

            Form opened = null;
            string cashier = null;
            // CashierNo is read while the sale screen is open, because the screen is closed
            // straight away.
            Ui.Answer(f => { opened = f; cashier = RetailGlobal.CashierNo; f.Close(); });
            Login(login, "1001", "1001", Keys.Enter);
            Assert.IsType<FrmMain>(opened);
            Assert.Equal("1001", cashier);
            Assert.Empty(Ui.Unanswered);
        }

        [Fact]
        public void Login_DatesANightShift_ByTheDayItStarts_BeforeAndAfterMidnight()
        {
            // shift 4 runs from day 1 into day 2 (the others are off: their hour is 0); now is in it,
            // before midnight from a minute ago to 01:00, or after midnight from 23:00 to 03:00
            DateTime now = DateTime.Now;
            // From 02:00 on, the shift is made to start a minute ago and run to 01:00 the next
            // day, so it is dated today. Before 02:00 it runs from 23:00 to 03:00, so at 00:30 it
            // is dated the day before. In both cases now falls inside the shift.
            bool beforeMidnight = now.Hour >= 2;
            RetailGlobal.IsShiftCtrl = true;
            RetailGlobal.ShiftStartTimeR = beforeMidnight ? new DateTime(2000, 1, 1).Add(now.TimeOfDay).AddMinutes(-1) : new DateTime(2000, 1, 1, 23, 0, 0);
            RetailGlobal.ShiftEndTimeR = new DateTime(2000, 1, 2, beforeMidnight ? 1 : 3, 0, 0);
            try
            {
                ShowLogin();
            }
            finally
            {
                // The shift globals are put back even if the login throws.
                RetailGlobal.IsShiftCtrl = false;
                RetailGlobal.ShiftStartTimeR = RetailGlobal.ShiftEndTimeR = default(DateTime);
            }
            // The expected number is the start day as yyyyMMdd followed by the shift number 4.
            Assert.Equal(now.Date.AddDays(beforeMidnight ? 0 : -1).ToString("yyyyMMdd") + "4", RetailGlobal.ShiftNumber);
        }

        [Fact]
        public void LoginWithF2_TheDownloadEndsItselfWhileTheLoginIsActive()
        {
            // The answers are used in order: the login itself, the download dialog, the sale
            // screen, then the login shown a second time. The test checks that only the download
            // dialog and the sale screen were recorded.
            List<string> opened = new List<string>();
            bool stuck = false;
            FrmLogin login = new FrmLogin(new FrmBackground());
            _forms.Add(login);
            // the login shown as the program shows it, and in front, as on a desktop
            Ui.Answer(l => l.BeginInvoke((Action)(() => { GiveFocus(l); Login(login, "1001", "1001", Keys.F2); })));
            Ui.Answer(f =>
            {
                opened.Add(f.GetType().Name);        // FrmDataExchange: downloads and must end by itself
                // The timer ticks on the UI thread and stops itself after 30 s. It cancels the
                // download dialog and sets stuck only if the dialog is still showing by then.
                Timer guard = new Timer { Interval = 30000 };
                guard.Tick += (s, e) => { guard.Stop(); if (!f.IsDisposed && f.Visible) { stuck = true; f.DialogResult = DialogResult.Cancel; } };
                guard.Start();
            });
            // The sale screen is cancelled. Cancelling the login is posted so that it runs after
            // the sale screen's answer returns.
            Ui.Answer(f => { opened.Add(f.GetType().Name); f.DialogResult = DialogResult.Cancel; login.BeginInvoke((Action)(() => login.DialogResult = DialogResult.Cancel)); });
            Ui.Answer(f => f.DialogResult = DialogResult.Cancel);  // the login, shown again as the sale screen closes, where the check runs before the cancel above
            // ShowDialog runs the message loop in which all four queued answers fire, and it
            // returns once the login is cancelled.
            login.ShowDialog();
            GiveFocus(null);                         // back to the pointer, as the other tests run
            // The sale screen the login opened is collected so Dispose cleans it up.
            if (login.FormMain != null) _forms.Add(login.FormMain);
            Assert.False(stuck);
            Assert.Equal(new[] { "FrmDataExchange", "FrmMain" }, opened);
            Assert.Empty(Ui.Unanswered);
        }

        [Fact]
        public void ReturnFromAFailedDownload_WithAnOpenBill_IsRefused_AndClosesNoForm()
        {
            // Waits up to 50 × 100 ms = 5 s for the till to come online, and goes on either way.
            for (int i = 0; i < 50 && !ThreadPosOnline.IsOnline; i++) System.Threading.Thread.Sleep(100);
            FrmLogin login = ShowLogin();                    // open before the sale screen, as the program opens them
            FrmMain main = OpenMain("1001");
            Ui.Type(main, FirstItem(), Keys.Enter);
            // The office value for this till is saved so it can be written back in the finally
            // block.
            object mac = Office("select pos_mac from t_sys_pos_status where pos_id = @pos", "@pos", RetailGlobal.PosId);
            try
            {
                Office("update t_sys_pos_status set pos_mac = 'AA-BB-CC-DD-EE-FF'");   // the office refuses the download
                // the refusal's message box (OK) comes up inside the dialog's Load, so either may be seen first
                Action<Form> answer = f => { if (f is FrmDataExchange) Click(f, "btnExit_Click"); else f.DialogResult = DialogResult.OK; };   // 返回
                // The same answer is queued twice because either the download dialog or its
                // message box may open first; each answer handles whichever form it gets.
                Ui.Answer(answer);
                Ui.Answer(answer);
                // Typing d on the sale screen opens the download dialog answered above, with an
                // item still on the bill.
                Ui.Type(main, "d");
            }
            finally
            {
                Office("update t_sys_pos_status set pos_mac = @mac where pos_id = @pos", "@mac", mac, "@pos", RetailGlobal.PosId);
            }
            Assert.False(login.IsDisposed || main.IsDisposed);
            // The refusal leaves its text, #0313 with a prefix, in the sale screen's message
            // label.
            Assert.Equal("提示：" + Language.GetString("#0313"), Ui.Field<Label>(main, "lbMessage").Text);
            Assert.Empty(Ui.Unanswered);
        }

        /// <summary>X input focus to the form, as a desktop's window manager gives it to the window in front.</summary>
        private static void GiveFocus(Form f)
        {
            // Gets the Windows Forms X11 backend type by name and reads its private display
            // handle.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            IntPtr display = (IntPtr)x11.GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            XSetInputFocus(display, f == null ? (IntPtr)1 : f.Handle, f == null ? 1 : 2, IntPtr.Zero);   // PointerRoot / RevertToParent
            // XSync makes the focus change take effect before the test goes on.
            XSync(display, false);
        }

        [System.Runtime.InteropServices.DllImport("libX11")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        [System.Runtime.InteropServices.DllImport("libX11")]
        private static extern int XSync(IntPtr display, bool discard);

        [Fact]
        public void SetupFromLogin_SavesAChangedSetting_AndShowsItWhenReopened()
        {
            FrmLogin login = ShowLogin();
            bool before = false, after = false;
            string msg = null;
            Ui.Answer(f =>
            {
                // Flips the checkbox and saves. The saved sum_item must then be the reverse of the
                // old state: "0" if it was checked, "1" if it was not.
                CheckBox sum = Ui.Field<CheckBox>(f, "chkSaleNumAdd");
                before = sum.Checked;
                sum.Checked = !before;
                Click(f, "btnSave_Click");
            });
            Ui.Answer(f => { msg = MsgText(f); f.DialogResult = DialogResult.OK; });
            Login(login, "1001", "1001", Keys.F1);
            Assert.Equal("系统设置已经修改，重新登录将生效！", msg);
            Assert.Equal(before ? "0" : "1", Gfunc.GetLocalSysParam("pos", "sum_item", "", RetailGlobal.InitFile));

            // F1 opens setup a second time, and the checkbox must show the saved state.
            Ui.Answer(f => { after = Ui.Field<CheckBox>(f, "chkSaleNumAdd").Checked; f.DialogResult = DialogResult.Cancel; });
            Login(login, "1001", "1001", Keys.F1);
            Assert.Equal(!before, after);
            Assert.Empty(Ui.Unanswered);
        }

        [Fact]
        public void SetupHotkeyTab_SavesAHotkey_ThatSellsItsItemAfterTheNextLogin()
        {
            FrmLogin login = ShowLogin();
            RetailGlobal.IsInitLogin = true;                         // the first login after the start
            Ui.Answer(setup =>
            {
                Ui.Field<TabControl>(setup, "tcnMain").SelectedTab = Ui.Field<TabPage>(setup, "tpPlukeys");
                DataGridView grid = Ui.Field<DataGridView>(setup, "dGVplukeys");
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(grid.Width, grid.Height))
                    grid.DrawToBitmap(bmp, grid.ClientRectangle);   // the rows paint their numbers
                grid.Rows[0].Cells["item_no"].Value = "10001";
                // The "[" key is bound to item 10001, which the later OemOpenBrackets press sells.
                grid.Rows[0].Cells["plu_key"].Value = "[";
                Click(setup, "btnSave_Click");
            });
            // OK on the message shown after saving.
            Ui.Answer(f => f.DialogResult = DialogResult.OK);
            Login(login, "1001", "1001", Keys.F1);

            List<string> sold = null;
            // Typing is posted so the sale screen has finished showing first. The bill is recorded
            // and emptied, and the form closed, so the login can return.
            Ui.Answer(f => f.BeginInvoke((Action)(() =>
            {
                Ui.Type(f, "", Keys.OemOpenBrackets);
                sold = Lines((FrmMain)f).Select(l => l.item_no).ToList();
                _forms.Add(f);
                Lines((FrmMain)f).Clear();
                f.Close();
            })));
            Login(login, "1001", "1001", Keys.Enter);
            Assert.Equal(new[] { "10001" }, sold);
            Assert.Empty(Ui.Unanswered);
        }

        [Fact]
        public void F11Lock_KeepsTheCashier_AndHisPasswordReturnsToTheSameSale()
        {
            FrmLogin login = ShowLogin();
            Form first = null, second = null;
            // F11 on the sale screen ends its ShowDialog. The login comes back with LoginParm
            // "LOCK" and the user box disabled.
            Ui.Answer(f => { first = f; Ui.Type(f, "", Keys.F11); });
            Login(login, "1001", "1001", Keys.Enter);
            Assert.True(login.Visible);
            Assert.True(login.Enabled);                              // the sale screen's ShowDialog has ended
            Assert.Equal("LOCK", login.LoginParm);
            Assert.False(Ui.Field<TextBox>(login, "txtUser").Enabled);

            // Escape on a locked login does nothing, and cashier 1001 stays signed in.
            Ui.Type(login, "", Keys.Escape);                         // no way out but the password
            Assert.Equal("1001", RetailGlobal.CashierNo);
            Assert.Empty(Ui.Unanswered);

            // the same sale screen comes back (Ui answers a form once; let it answer this one again)
            ((HashSet<Form>)typeof(Ui).GetField("_seen", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Remove(first);
            Ui.Answer(f => { second = f; f.Close(); });
            Login(login, "1001", "1001", Keys.Enter);
            // Logging back in after a lock returns the same sale screen object, not a new one.
            Assert.Same(first, second);
            _forms.Add(first);
        }

        [Fact]
        public void EscapeOnTheSaleScreen_ThenNo_LogsTheCashierOut()
        {
            FrmLogin login = ShowLogin();
            // Escape on the sale screen returns to the login with LoginParm "RETURN LOGIN". Escape
            // on the login then asks #0269 with the cashier's number, and No clears the cashier
            // and enables the user box again.
            Ui.Answer(f => Ui.Type(f, "", Keys.Escape));
            Login(login, "1001", "1001", Keys.Enter);
            Assert.Equal("RETURN LOGIN", login.LoginParm);

            string question = null;
            Ui.Answer(f => { question = MsgText(f); f.DialogResult = DialogResult.No; });
            Ui.Type(login, "", Keys.Escape);
            Assert.Equal(string.Format(Language.GetString("#0269"), "1001"), question);
            Assert.Equal(string.Empty, RetailGlobal.CashierNo);
            Assert.True(Ui.Field<TextBox>(login, "txtUser").Enabled);
        }
        #endregion

        #region stores
        [Fact]
        public void StockSelect_ListsTheOtherStoresOfTheBranch()
        {
            // Only the added store 000101 is listed; the till's current store 0001 is shown apart
            // from the list.
            AddStore("000101", "一号门店仓库");
            FrmStockSelect frm = new FrmStockSelect();
            _forms.Add(frm);
            frm.Show();
            Application.DoEvents();
            Assert.Equal("[0001]一号门店", Ui.Field<TextBox>(frm, "txtNowStock").Text);
            ComboBox stores = Ui.Field<ComboBox>(frm, "cbBChangeStock");
            Assert.Single(stores.Items);
            Assert.Equal("000101", stores.SelectedValue);
            Assert.Equal("[000101]一号门店仓库", stores.Text);
        }

        [Fact]
        public void F3_ChangesTheStoreOfTheTill()
        {
            AddStore("000101", "一号门店仓库");
            FrmMain main = OpenMain("1001");
            string question = null;
            // The first answer clicks OK on the store choice. The second confirms the #0556
            // question with Yes, and after that the till's store is 000101.
            Ui.Answer(f => Click(f, "btnOK_Click"));
            Ui.Answer(f => { question = MsgText(f); f.DialogResult = DialogResult.Yes; });
            Ui.Type(main, "", Keys.F3);
            Assert.Equal(string.Format(Language.GetString("#0556"), "000101"), question);
            Assert.Equal("000101", RetailGlobal.StoreNo);
        }
        #endregion

        #region sale screen jobs
        [Fact]
        public void DouKey_SetsTheSalesperson()
        {
            FrmMain main = OpenMain("1001");
            // The salesperson dialog opened by l gets S01 and its OK handler is called directly.
            // The label then shows the code in brackets followed by the name.
            Ui.Answer(f => { Ui.Field<TextBox>(f, "txtSaler").Text = "S01"; Ui.Call<object>(f, "btnOK_Click", null, EventArgs.Empty); });
            Ui.Type(main, "l");
            Assert.Equal("S01", RetailGlobal.SaleMan);
            Assert.Equal("[S01]赵营业员", Ui.Field<Label>(main, "lbSaleMan").Text);
        }

        [Fact]
        public void CanAfterTotal_VoidsTheWholeBill_AndPrintsTheVoidSlip()
        {
            // COM1 is mapped to a fresh file so the void slip can be read. The slip must contain
            // #0226 followed by the cashier number.
            string receipt = Path.Combine(Path.GetTempPath(), "void-" + Guid.NewGuid().ToString("N") + ".out");
            Gfunc.SetLocalSysParam("ports", "COM1", receipt, RetailGlobal.InitFile);
            FrmMain main = OpenMain("1001");
            Ui.Type(main, FirstItem(), Keys.Enter);
            Ui.Type(main, "", Keys.Add);              // tot
            // After tot the screen is in PAY. A can with nothing paid removes every line and
            // leaves no temporary sale rows.
            Assert.Equal(PosOpState.PAY, Ui.Field<PosOpState>(main, "_posState"));
            Ui.Type(main, "u");                       // can with no payment: the whole bill
            Assert.Empty(Lines(main));
            Assert.Empty(RetailGlobal.Bll.GetTempSaleRow());
            Assert.Empty(Ui.Unanswered);
            Assert.Contains(Language.GetString("#0226") + "1001", File.ReadAllText(receipt));
        }

        [Fact]
        public void F5ItemQuery_PutsTheChosenItemOnTheBill()
        {
            FrmMain main = OpenMain("1001");
            string item = FirstItem();
            Ui.Answer(f =>
            {
                // The query dialog gets the item code, runs QueryItems, and then OK takes the
                // chosen item onto the bill.
                Ui.Field<TextBox>(f, "txtKey").Text = item;
                Ui.Call<object>(f, "QueryItems");
                Ui.Call<object>(f, "btnOK_Click", null, EventArgs.Empty);
            });
            Ui.Type(main, "", Keys.F5);
            Assert.Single(Lines(main));
            Assert.Equal(item, Lines(main)[0].item_no);
        }

        [Fact]
        public void F9_ChangesTheOwnPassword_HereAndAtTheOffice()
        {
            // Waits up to 5 s for the till to come online, because the password is also changed at
            // the office.
            for (int i = 0; i < 50 && !ThreadPosOnline.IsOnline; i++) System.Threading.Thread.Sleep(100);
            FrmMain main = OpenMain("1001");
            string msg = null;
            try
            {
                Ui.Answer(f =>
                {
                    Ui.Field<TextBox>(f, "txtOPwd").Text = "1001";
                    Ui.Field<TextBox>(f, "txtNewPwd1").Text = "1002";
                    Ui.Field<TextBox>(f, "txtNewPwd2").Text = "1002";
                    Click(f, "btnOK_Click");
                });
                Ui.Answer(f => { msg = MsgText(f); f.DialogResult = DialogResult.OK; });
                Ui.Type(main, "", Keys.F9);
                Assert.Equal(Language.GetString("#0496"), msg);
                // The new password logs in with result 0, and the office holds it in Gfunc.Encrypt
                // form.
                Assert.Equal(0, RetailGlobal.Bll.UserLogin("1001", "1002", string.Empty));
                Assert.Equal(Gfunc.Encrypt("1002"), Office("select oper_pw from t_sys_operator where oper_id = '1001'"));
            }
            finally
            {
                // Puts the office password back in encrypted form, even when an assert has failed.
                Office("update t_sys_operator set oper_pw = @pw where oper_id = '1001'", "@pw", Gfunc.Encrypt("1001"));
            }
        }

        [Fact]
        public void F10_ShowsTheOfficeMessage_AndMarksItRead()
        {
            // The message is written at the office and brought to the till by Download(false)
            // before the sale screen opens.
            OfficeMessage("到货通知", "明天上午到货");
            TestStore.Download(false);
            FrmMain main = OpenMain("1001");
            string detail = null;
            Ui.Answer(f => { detail = Ui.Field<TextBox>(f, "txtDetail").Text; Ui.Call<object>(f, "btnClose_Click", null, EventArgs.Empty); });
            Ui.Type(main, "", Keys.F10);
            Assert.Equal("明天上午到货", detail);
            // Once the message has been read, CheckNewMailMsg counts 0 new messages.
            Assert.Equal(0, RetailGlobal.Bll.CheckNewMailMsg());
        }

        [Fact]
        public void OpdKey_SendsTheDrawerCommandToItsPort()
        {
            string port = Path.Combine(Path.GetTempPath(), "drawer-" + Guid.NewGuid().ToString("N") + ".out");
            // COM2 is mapped to a temporary file and named as the drawer port. drawer_ord lists
            // the bytes as decimal values separated by commas, and x must write exactly those five
            // bytes.
            Gfunc.SetLocalSysParam("ports", "COM2", port, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "drawer", "COM2", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "drawer_ord", "27,112,0,60,255", RetailGlobal.InitFile);
            FrmMain main = OpenMain("1001");
            Ui.Type(main, "x");
            Assert.Equal(new byte[] { 27, 112, 0, 60, 255 }, File.ReadAllBytes(port));
            // Opening the drawer also counts one drawer opening for cashier 1001 today.
            Assert.Equal(1, RetailGlobal.Bll.GetOpenCashBoxNumber("1001", DateTime.Today));   // 开钱箱次数 on the cash count
        }

        [Fact]
        public void TrainingMode_FinishesTheSaleButSavesNoBill()
        {
            // study set to 1 puts the sale screen into training mode when it opens, which sets
            // IsStudyFlag.
            Gfunc.SetLocalSysParam("pos", "study", "1", RetailGlobal.InitFile);
            FrmMain main = OpenMain("1001");
            Assert.True(RetailGlobal.IsStudyFlag);
            string flowNo = Gfunc.GetFlowNo();
            Ui.Type(main, FirstItem(), Keys.Enter);
            Ui.Type(main, "", Keys.Add);
            Ui.Type(main, "100", Keys.Enter);
            // After cash is paid the screen reaches CHG, but no sale or pay row may exist under
            // the flow number.
            Assert.Equal(PosOpState.CHG, Ui.Field<PosOpState>(main, "_posState"));
            // nothing in sale.db (the bill lookups would also ask the office, where other tests' bills share flow numbers)
            foreach (string table in new[] { "t_rm_saleflow", "t_rm_payflow" })
            {
                System.Data.SQLite.SQLiteCommand count = new System.Data.SQLite.SQLiteCommand("select count(*) from " + table + " where flow_no = @flow", RetailGlobal.Bll.dbPosSale);
                count.Parameters.AddWithValue("@flow", flowNo);
                // SQLite returns count(*) as a 64-bit integer, so it is compared with 0L.
                Assert.Equal(0L, Convert.ToInt64(count.ExecuteScalar()));
            }
        }

        [Fact]
        public void UnfinishedSale_IsBackOnTheSaleScreenAfterRestart()
        {
            string item = FirstItem();
            FrmMain main = OpenMain("1001");
            Ui.Type(main, item, Keys.Enter);
            Lines(main).Clear();                       // the till goes off: only t_cur_saleflow keeps the line
            main.Dispose();

            // A new sale screen reads the saved line back in, so the bill shows the one item
            // again.
            FrmMain again = OpenMain("1001");
            Assert.Single(Lines(again));
            Assert.Equal(item, Lines(again)[0].item_no);
        }

        [Fact]
        public void F1_OpensTheHelpWithTheSaleKeys()
        {
            FrmMain main = OpenMain("1001");
            Form opened = null;
            string keys = null;
            Ui.Answer(f => { opened = f; keys = Ui.Field<Label>(f, "lblHelpFunc").Text; f.DialogResult = DialogResult.Cancel; });
            Ui.Type(main, "", Keys.F1);
            Assert.IsType<FrmHelpInfo>(opened);
            t_rm_function can = RetailGlobal.FunKeys.Values.First(k => k.func_id == "can");
            // At most the first 8 characters of the can key's name are looked for in the help
            // text.
            Assert.Contains(can.func_name.Length > 8 ? can.func_name.Substring(0, 8) : can.func_name, keys);
        }
        #endregion

        #region background check
        [Fact]
        public void DataCheckPass_BringsWhatTheOfficeChanged()
        {
            OfficeMessage("调价通知", "周末调价");
            // IsWorking is set and the private DownLoadData method is invoked directly. This runs
            // one pass of the check on the test thread, without starting its thread.
            ThreadDataCheck check = new ThreadDataCheck { IsWorking = true };
            typeof(ThreadDataCheck).GetMethod("DownLoadData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(check, null);
            Assert.True(RetailGlobal.Bll.dbPosItem.IsExist("select 1 from t_sys_mailmsg_info where msg_subject = @s", new SQLiteParameter("@s", "调价通知")));
        }

        [Fact]
        public void RuleChangedAtTheOffice_ComesWithTheNextDownload()
        {
            FrmMain main = OpenMain("1001");
            // While IsPrtComplexItem is '1', the combo becomes its two parts.
            Ui.Type(main, "90001", Keys.Enter);                 // the office's IsPrtComplexItem: the combo comes with its parts
            Assert.Equal(new[] { "10001", "10002" }, Lines(main).Select(l => l.item_no));
            Office("update t_sys_branch_option set var_value = '0' where var_id = 'IsPrtComplexItem'");
            try
            {
                TestStore.Download(false);
                Gfunc.InitSysVar();                             // as at the next login
                Ui.Type(main, "90001", Keys.Enter);
                // After the option is set to '0' and the till downloads and reloads its settings,
                // the combo adds one line of its own: 2 + 1 = 3.
                Assert.Equal(3, Lines(main).Count);
            }
            finally
            {
                // The office option is put back to '1' for later tests.
                Office("update t_sys_branch_option set var_value = '1' where var_id = 'IsPrtComplexItem'");
            }
        }
        #endregion

        #region promotions
        [Fact]
        public void SpecialPricePS_AllUnits_OrOnlyUpToTheT2Limit()
        {
            List<t_rm_saleflow> all = new List<t_rm_saleflow> { Line("10002", 8.5m, 5) };
            // R1 sets the special price and a T2 of 0 puts no limit on the units: 5 × 7.5 = 37.5.
            Assert.True(PromotionHelper.ExecResultOfAdd(all, null, null, null, null, all[0], Plan("PL1", "PS", "I", "R1", "7.5", "T2", "0"), null));
            Assert.Equal(37.5m, all.Sum(l => l.sale_money));

            List<t_rm_saleflow> limited = new List<t_rm_saleflow> { Line("10002", 8.5m, 5) };
            // A T2 of 3 splits the line into 3 units at 7.5 and 2 at 8.5: 22.5 + 17 = 39.5.
            Assert.True(PromotionHelper.ExecResultOfAdd(limited, null, null, null, null, limited[0], Plan("PL2", "PS", "I", "R1", "7.5", "T2", "3"), null));
            Assert.Equal(new[] { 3m, 2m }, limited.Select(l => l.sale_qnty));
            Assert.Equal(new[] { 7.5m, 8.5m }, limited.Select(l => l.sale_price));
            Assert.Equal(39.5m, limited.Sum(l => l.sale_money));

            // the first line lowered to 2 leaves 1 of the limit: the second line is split, and only that unit keeps the special price
            limited[0].sale_qnty = 2;
            // With the first line cut to 2, one unit of the limit is free again. The 2 units at
            // 8.5 are split into 1 at 8.5 and 1 at 7.5, and the new line is placed last.
            PromotionHelper.ExecResultOfReduce(limited, null, null, null, null, limited[0]);
            Assert.Equal(new[] { 2m, 1m, 1m }, limited.Select(l => l.sale_qnty));
            Assert.Equal(new[] { 7.5m, 8.5m, 7.5m }, limited.Select(l => l.sale_price));

            // The same PS rule with range "A" instead of "I" is not applied, so the call returns
            // false.
            Assert.False(PromotionHelper.ExecResultOfAdd(limited, null, null, null, null, limited[0], Plan("PL3", "PS", "A", "R1", "7.5"), null));
        }

        [Fact]
        public void FullAmountReduceFR_AndPerStepFS_TakeTheAmountOffTheRowsInOrder()
        {
            List<t_rm_saleflow> fr = new List<t_rm_saleflow> { Line("10001", 20m, 1), Line("20001", 50m, 1) };
            // FR takes 30 off the rows in order: the first row drops from 20 to 0, and the
            // remaining 10 comes off the second row, 50 → 40.
            Assert.True(PromotionHelper.ExecResultOfTOT(fr, PromotionHelper.GetALLModel(fr, false, true), null, null, null, Plan("PL4", "FR", "A", "R1", "30"), null, 0));
            Assert.Equal(new[] { 0m, 40m }, fr.Select(l => l.sale_money));

            // FS: 30 off for every whole 60 of the total (140 → twice)
            List<t_rm_saleflow> fs = new List<t_rm_saleflow> { Line("10001", 20m, 1), Line("20001", 120m, 1) };
            // 140 holds two whole 60s, so 60 comes off: the first row goes from 20 to 0, and the
            // other 40 comes off the second row, 120 → 80.
            Assert.True(PromotionHelper.ExecResultOfTOT(fs, PromotionHelper.GetALLModel(fs, false, true), null, null, null, Plan("PL5", "FS", "A", "R1", "30", "T1", "60"), null, 0));
            Assert.Equal(new[] { 0m, 80m }, fs.Select(l => l.sale_money));

            // used up before the last row: applied all the same, the last row untouched
            List<t_rm_saleflow> early = new List<t_rm_saleflow> { Line("10001", 20m, 1), Line("20001", 50m, 1), Line("10002", 8.5m, 1) };
            // All 30 is used on the first two rows, so the third row stays at 8.5.
            Assert.True(PromotionHelper.ExecResultOfTOT(early, PromotionHelper.GetALLModel(early, false, true), null, null, null, Plan("PL6", "FR", "A", "R1", "30"), null, 0));
            Assert.Equal(new[] { 0m, 40m, 8.5m }, early.Select(l => l.sale_money));
        }

        [Fact]
        public void RuleCondition_JoinedByAnd_FailsWhenEitherCheckFails()
        {
            LogicalExpression special = null;
            Dictionary<string, string> parms = new Dictionary<string, string> { { "T1", "5" }, { "T2", "3" }, { "T3", "10" } };
            // With T1=5, T2=3 and T3=10, 5 >= 3 holds but 5 >= 10 fails, so the & fails. With T3=4
            // both checks hold.
            Assert.False(PromotionHelper.JudgeCondition(null, null, null, null, null, null, "T1>=T2&T1>=T3", parms, ref special));
            parms["T3"] = "4";
            Assert.True(PromotionHelper.JudgeCondition(null, null, null, null, null, null, "T1>=T2&T1>=T3", parms, ref special));
        }
        #endregion
    }
}
