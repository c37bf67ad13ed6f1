/*
 * Login and lock-screen form for the POS. A four-character cashier code and a password come from
 * the keyboard or from an on-screen keypad of picture boxes, whose Tag values picNum_Click
 * dispatches. LoginProcess checks them with RetailGlobal.Bll.UserLogin, records the login,
 * optionally fixes the shift number and then calls SetupSelectedEnter, which hides this form while
 * FrmMain runs modally and re-runs initSysInfo(false) when it returns. The mode string in
 * _loginParm ("LOCK", "SCREEN", "CHANGE", "RETURN", "RETURN LOGIN") decides which fields are
 * editable and whether Escape or closing is allowed. The F1 and F2 keys set one-shot flags that
 * LoginProcess reads and clears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;

namespace iShop4POS
{
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// Owner form passed to the constructor, cast to FrmBackground; it is null if a form of
        /// another type was passed. LogoutProcess clears its IsLogined flag before closing.
        /// </summary>
        private FrmBackground _frmBack;
        /// <summary>
        /// Main sales form shown modally by SetupSelectedEnter: a new one is created in normal
        /// mode, while the SCREEN and LOCK modes reuse the one already assigned.
        /// </summary>
        private FrmMain _formMain;
        /// <summary>
        /// Mode tag compared against literal strings throughout the form. SetupSelectedEnter resets
        /// it to an empty string, which ends the close-blocking of the LOCK and SCREEN modes.
        /// </summary>
        private string _loginParm;
        /// <summary>
        /// Status text chosen by initSysInfo for the current mode and passed unchanged as the third
        /// argument of UserLogin.
        /// </summary>
        private string _posStatus;
        /// <summary>
        /// Counts -2 results from UserLogin. It is only ever incremented here, so the count
        /// accumulates over the life of the form.
        /// </summary>
        private int _tryPwdTimes;
        /// <summary>
        /// One-shot flag set by F1 (and the setup pictures). LoginProcess then opens the setup
        /// dialog instead of the main form and clears the flag.
        /// </summary>
        private bool _isEnterSetup;
        /// <summary>
        /// One-shot flag set by F2. LoginProcess clears it before trying the data download.
        /// </summary>
        private bool _isEnterToDownloadData;

        /// <summary>
        /// Must already hold a form before SetupSelectedEnter runs in SCREEN or LOCK mode, because
        /// that path only reuses it.
        /// </summary>
        public FrmMain FormMain
        {
            get { return _formMain; }
            set { _formMain = value; }
        }

        /// <summary>
        /// Set by the caller after construction, so the initSysInfo(true) call made inside the
        /// constructor still sees a null mode.
        /// </summary>
        public string LoginParm
        {
            get { return _loginParm; }
            set { _loginParm = value; }
        }

        /// <summary>
        /// InitializeComponent must run first, because initSysInfo and the bounds code below use
        /// the designer-created controls.
        /// </summary>
        public FrmLogin(Form frm)
        {
            InitializeComponent();

            _frmBack = frm as FrmBackground;

            Text = RetailGlobal.AppTitle + " " + Language.GetString("#0251");
            this.Icon = (iShop4POS.Properties.Resources.Main64);

            // Sizes the form to the primary screen's working area, which leaves the taskbar
            // uncovered.
            this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            // Double buffering and full repaint on resize reduce flicker when the stretched
            // background images are redrawn.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // First pass of initSysInfo with isOnLoad true. That pass is the only one that hides
            // the shift controls, shows the study-mode warning and sets the cancel text for a new
            // login.
            initSysInfo(true);
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            txtUser.Focus();
        }

        /// <summary>
        /// In LOCK or SCREEN mode every close request is cancelled, so the lock screen cannot be
        /// dismissed without a successful login.
        /// </summary>
        private void FrmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_loginParm == "LOCK" || _loginParm == "SCREEN")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Forces the input method off on each activation, so codes typed into the user box arrive
        /// as plain characters.
        /// </summary>
        private void FrmLogin_Activated(object sender, EventArgs e)
        {
            txtUser.ImeMode = ImeMode.Close;
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while a text box has focus. In
        /// RETURN mode both Escape and Enter go straight back to the main form without any password
        /// check.
        /// </summary>
        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (LoginParm == "RETURN")
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape: SetupSelectedEnter(); break;
                    case Keys.Enter: SetupSelectedEnter(); break;
                }
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.Escape: 
                    // Escape cannot log out of a locked or screen-saver session.
                    if (_loginParm == "LOCK" || _loginParm == "SCREEN")
                    {
                        return;
                    }
                    LogoutProcess();
                    break;
                case Keys.F1:
                    // F1 arms the setup flag and then runs the normal login, so setup is reached
                    // only after the credentials pass.
                    IsEnterSetupShift(true);
                    picSetup.Refresh();
                    LoginProcess();
                    break;
                case Keys.F2:
                    _isEnterToDownloadData = true;
                    LoginProcess();
                    break;

                // The first Enter moves from the user box to the password box; Enter anywhere else
                // submits.
                case Keys.Enter: if (txtUser.Focused) txtPwd.Focus(); else LoginProcess(); break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            LoginProcess();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            LogoutProcess();
        }

        private void txtUser_Enter(object sender, EventArgs e)
        {
            txtUser.ImeMode = ImeMode.Close;
            txtUser.SelectAll();
        }

        private void txtPwd_Enter(object sender, EventArgs e)
        {
            txtPwd.SelectAll();
        }

        /// <summary>
        /// Routes a click through the F1 key path, so mouse and keyboard share one code path.
        /// </summary>
        private void picSetup_Click(object sender, EventArgs e)
        {
            KeyEventArgs k = new KeyEventArgs(Keys.F1);
            FrmLogin_KeyDown(sender, k);
        }

        /// <summary>
        /// Routes a click through the F2 key path, which logs in and then tries to download data.
        /// </summary>
        private void labelDownLoad_Click(object sender, EventArgs e)
        {
            KeyEventArgs k = new KeyEventArgs(Keys.F2);
            FrmLogin_KeyDown(sender, k);
        }

        /// <summary>
        /// Handler shared by every keypad picture. The Tag string picks the action: digits and
        /// backspace go through SendKeys to whichever control holds focus, "reset" clears only the
        /// focused text box, and "setup" replays F1.
        /// </summary>
        private void picNum_Click(object sender, EventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            // Clicks from anything other than a PictureBox are ignored.
            if (pic == null) { return; }


            string val = SIString.TryStr(pic.Tag).Trim();
            // A picture with an empty or blank Tag does nothing.
            if (val == String.Empty) { return; }

            switch (val.ToLower())
            {
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                    SendKeys.Send(val.ToLower()); 
                    break;
                case "back": 
                    SendKeys.Send("{BACKSPACE}"); 
                    break;
                case "reset": 
                    if (txtUser.Focused) { txtUser.Text = String.Empty; }
                    if (txtPwd.Focused) { txtPwd.Text = String.Empty; }
                    break;
                case "login": 
                    // Calls the button handlers with null arguments; neither handler reads them.
                    btnOK_Click(null, null); 
                    break;
                case "exist":
                    btnCancel_Click(null, null);
                    break;
                case "setup":
                    FrmLogin_KeyDown(null, new KeyEventArgs(Keys.F1));
                    break;
            }
        }

        /// <summary>
        /// Sets up the fields for the current mode and, when shift control is on, picks the shift
        /// and business day from the clock. It is called with true from the constructor and with
        /// false each time the main form returns. Focus ends on the user box if it is editable,
        /// otherwise on the password box.
        /// </summary>
        private void initSysInfo(bool isOnLoad)
        {
            // 显示状态
            if (!RetailGlobal.IsShiftCtrl)
            {
                // The shift controls are hidden only on the first pass; later passes leave their
                // visibility alone.
                if (isOnLoad)
                {
                    lbShift.Visible = false;
                    picShift.Visible = false;
                    mtxtDate.Visible = false;
                    cbShift.Visible = false;
                }
            }
            lblTips.Visible = false;

            // 当前班次/当前收银员等进行判断
            if (RetailGlobal.CashierNo.Length == 4) // 屏保或密码登录
            {
                // A recorded cashier with status LOCK, or a LOCK or SCREEN mode, locks the user
                // box to that cashier and removes the cancel button, so only that cashier's
                // password can continue.
                if (RetailGlobal.CashierStatus.ToUpper() == "LOCK" || LoginParm == "LOCK" || LoginParm == "SCREEN") //目前锁屏情况下就设为屏保
                {
                    btnCancel.Visible = false; 
                    CancelButton = null;
                    lblTips.Text = string.Format(Language.GetString("#0253"), RetailGlobal.CashierNo);
                    lblTips.Visible = true;
                    txtUser.Enabled = false;
                    txtUser.Text = RetailGlobal.CashierNo;
                    chkStudy.Visible = false;
                    chkStudy.Checked = RetailGlobal.IsStudyFlag;
                    mtxtDate.Visible = false;
                    cbShift.Visible = false;
                    _posStatus = "屏保登录";
                }
                else if (LoginParm == String.Format("CHANGE")) // 切换操作员
                {
                    chkStudy.Visible = RetailGlobal.IsDispStudy;
                    chkStudy.Checked = RetailGlobal.IsDispStudy;
                    btnCancel.Text = Language.GetString("#0256");
                    txtUser.Enabled = true;
                    _posStatus = String.Empty;
                }
                else // 上次退出后。重新启动
                {
                    txtUser.Text = RetailGlobal.CashierNo;
                    txtUser.Enabled = false;
                    chkStudy.Visible = false;
                    chkStudy.Checked = RetailGlobal.IsStudyFlag;
                    _posStatus = "屏保登录";
                }
            }
            else
            {
                if (isOnLoad)
                {
                    chkStudy.Visible = RetailGlobal.IsDispStudy;
                    chkStudy.Checked = RetailGlobal.IsDispStudy;
                    btnCancel.Text = Language.GetString("#0256");
                    _posStatus = String.Empty;
                }
            }

            if (isOnLoad)
            {
                // The study-mode notice and the title suffix are added only once, on the first
                // pass, so the title does not grow on later returns.
                if (chkStudy.Checked)
                {
                    Text = Text + Language.GetString("#0255");
                    MessageBox.Show(Language.GetString("#0254"), RetailGlobal.AppTitle);
                }
            }

            if (RetailGlobal.IsShiftCtrl)
            {
                DateTime now = DateTime.Now;
                DateTime startTime;
                DateTime endTime;
                DateTime endHourAndMin = default(DateTime);
                string tmpShiftDay = String.Empty;
                string tmpShiftId = String.Empty;

                // Tries the four configured start and end times in the order of the cbShift items.
                // The first match selects that item and stops the loop.
                for (int times = 1; times <= 4; times++)
                {
                    switch (times)
                    {
                        case 1:
                            startTime = RetailGlobal.ShiftStartTimeM;
                            endTime = RetailGlobal.ShiftEndTimeM;
                            break;
                        case 2:
                            startTime = RetailGlobal.ShiftStartTimeA;
                            endTime = RetailGlobal.ShiftEndTimeA;
                            break;
                        case 3:
                            startTime = RetailGlobal.ShiftStartTimeN;
                            endTime = RetailGlobal.ShiftEndTimeN;
                            break;
                        case 4:
                            startTime = RetailGlobal.ShiftStartTimeR;
                            endTime = RetailGlobal.ShiftEndTimeR;
                            break;
                        default:
                            startTime = RetailGlobal.ShiftStartTimeM;
                            endTime = RetailGlobal.ShiftEndTimeM;
                            break;
                    }


                    // Shifts whose start or end hour is 0 are skipped entirely. The Day parts act
                    // as markers: start on day 1 and end on day 2 marks a shift that crosses
                    // midnight. tmpShiftDay keeps the value from the last iteration that assigned
                    // it, so a matched shift whose branches assign nothing inherits an earlier
                    // shift's day.
                    if (startTime.Day <= endTime.Day && endTime.Hour > 0 && startTime.Hour > 0)
                    {
                        if (times == 1)
                        {
                            // Example with shift 1 running from 22:00 on day 1 to 06:00 on day 2.
                            // At 23:00 the time is after the start, so the business day is
                            // tomorrow, and since 23:00 is not before 06:00 it stays tomorrow. At
                            // 05:00 the time is before the end, so the business day is today.
                            if (startTime.Hour >= 12)
                            {
                                if (now.TimeOfDay > startTime.TimeOfDay)
                                {
                                    tmpShiftDay = now.Date.AddDays(+1).ToString("yyyyMMdd");
                                }

                                //判断日期是不是一个班跨两天而起始时间大于结束时间而认为两天时间相同
                                if (startTime.Day == 1 && endTime.Day == 2)
                                {
                                    if (now.TimeOfDay < endTime.TimeOfDay)
                                    {
                                        tmpShiftDay = now.ToString("yyyyMMdd");
                                    }
                                }
                                else
                                {
                                    tmpShiftDay = now.Date.AddDays(+1).ToString("yyyyMMdd");
                                }
                            }
                            else
                            {
                                tmpShiftDay = now.ToString("yyyyMMdd");
                            }
                        }

                        if (times == 2 || times == 3)
                        {
                            if (startTime.TimeOfDay == endTime.TimeOfDay)
                            {
                                tmpShiftDay = now.ToString("yyyyMMdd");
                            }
                        }

                        if (times == 2 || times == 3)
                        {
                            //判断日期是不是一个班跨两天而起始时间大于结束时间而认为两天时间相同
                            if (startTime.Day == 1 && endTime.Day == 2)
                            {
                                if (times == 2)
                                {
                                    // For a midnight-crossing shift 2, time after the start moves
                                    // the business day to tomorrow and time before the end keeps
                                    // it today. The second test is applied last and wins when both
                                    // hold.
                                    if (now.TimeOfDay >= startTime.TimeOfDay)
                                    {
                                        tmpShiftDay = now.Date.AddDays(+1).ToString("yyyyMMdd");
                                    }
                                    if (now.TimeOfDay < endTime.TimeOfDay)
                                    {
                                        tmpShiftDay = now.ToString("yyyyMMdd");
                                    }
                                }
                                if (times == 3)
                                {
                                    // For a midnight-crossing shift 3, time after the start keeps
                                    // today, while time before the end moves the business day back
                                    // to yesterday.
                                    if (now.TimeOfDay >= startTime.TimeOfDay)
                                    {
                                        tmpShiftDay = now.ToString("yyyyMMdd");
                                    }
                                    if (now.TimeOfDay < endTime.TimeOfDay )
                                    {
                                        tmpShiftDay = now.Date.AddDays(-1).ToString("yyyyMMdd");
                                    }
                                }
                            }
                        }

                        if (times == 4)
                        {
                            if (endTime.TimeOfDay == endHourAndMin.TimeOfDay)
                            {
                                tmpShiftDay = now.ToString("yyyyMMdd");
                            }

                            // Shift 4 ending after 12:00 always counts as today. Ending earlier,
                            // it counts as yesterday before its end on a crossing shift, or always
                            // when both Day markers are 2.
                            if (endTime.Hour > 12)
                            {
                                tmpShiftDay = now.ToString("yyyyMMdd");
                            }
                            else
                            {
                                if (startTime.Day == 1 && endTime.Day == 2)
                                {
                                    if (now.TimeOfDay > startTime.TimeOfDay)
                                    {
                                        tmpShiftDay = now.ToString("yyyyMMdd");
                                    }
                                    if (now.TimeOfDay < endTime.TimeOfDay)
                                    {
                                        tmpShiftDay = now.Date.AddDays(-1).ToString("yyyyMMdd");
                                    }

                                }
                                else if (startTime.Day == 2 && endTime.Day == 2)
                                {
                                    tmpShiftDay = (now.Date.AddDays(-1)).ToString("yyyyMMdd");
                                }
                                else
                                {
                                    tmpShiftDay = now.ToString("yyyyMMdd");
                                }
                            }
                        }

                        // Without wrap-around the shift matches on start ≤ now < end. A shift with
                        // start after end wraps past midnight and matches when now ≥ start or now
                        // ≤ end: in the 22:00–06:00 example, both 23:00 and 05:00 match.
                        if (startTime.TimeOfDay <= endTime.TimeOfDay)
                        {
                            if (now.TimeOfDay >= startTime.TimeOfDay && now.TimeOfDay < endTime.TimeOfDay)
                            {
                                cbShift.SelectedIndex = times - 1;
                                tmpShiftId = times.ToString();
                                break;
                            }
                        }
                        else if (now.TimeOfDay >= startTime.TimeOfDay)
                        {
                            cbShift.SelectedIndex = times - 1;
                            tmpShiftId = times.ToString();
                            break;
                        }
                        else if (now.TimeOfDay <= endTime.TimeOfDay)
                        {
                            cbShift.SelectedIndex = times - 1;
                            tmpShiftId = times.ToString();
                            break;
                        }
                    }
                }

                // With no match or no computed day, the code falls back to today's date and shift
                // 1.
                if (tmpShiftId == String.Empty || tmpShiftDay == String.Empty) 
                {
                    tmpShiftDay = now.ToString("yyyyMMdd");
                    tmpShiftId = "1";
                    cbShift.SelectedIndex = 0;
                }

                mtxtDate.Text = tmpShiftDay;
                // The shift number is the eight-digit day followed by the one-digit shift number,
                // nine characters in all. LoginProcess checks the same layout.
                RetailGlobal.ShiftNumber = tmpShiftDay + tmpShiftId;
            }


            if (txtUser.Enabled)
            {
                txtUser.Focus();
            }
            else
            {
                txtPwd.Focus();
            }
        }

        /// <summary>
        /// Checks the input and authenticates, records the login, optionally validates the shift
        /// typed on screen, stores the cashier globally, then runs setup, download or the main
        /// form, depending on the flags.
        /// </summary>
        private void LoginProcess()
        {
            if (txtUser.Text.Length != 4)
            {
                MessageBox.Show(Language.GetString("#0257"), RetailGlobal.AppTitle);
                txtUser.Text = "";
                txtUser.Enabled = true;
                txtUser.Focus();
                return;
            }
            // A code of four characters can still be longer than four bytes under a double-byte
            // system code page, for example when it contains CJK characters, so such codes are
            // rejected.
            if (Encoding.Default.GetByteCount(txtUser.Text) > 4)
            {
                MessageBox.Show(Language.GetString("#0547"), RetailGlobal.AppTitle);
                txtUser.Text = "";
                txtUser.Enabled = true;
                txtUser.Focus();
                return;
            }
            if (txtPwd.Text.Length == 0)
            {
                MessageBox.Show("请输入收银员密码！", RetailGlobal.AppTitle);
                txtPwd.Focus();
                return;
            }
            string tmpUser = txtUser.Text.Trim();
            string tmpPwd = txtPwd.Text.Trim();

            long err;
            try
            {
                // Any exception from the login call is shown and resets both fields, so the user
                // starts over.
                err = RetailGlobal.Bll.UserLogin(tmpUser, tmpPwd, _posStatus);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetString("#0264") + ex.Message, RetailGlobal.AppTitle);
                txtUser.Text = "";
                txtPwd.Text = "";
                txtUser.Focus();
                txtUser.Enabled = true;
                return;
            }
            // Only the codes 2, -1, -2 and -3 stop the login here. Any other return value falls
            // through to the steps below.
            switch (err)
            {
                case 2:
                    MessageBox.Show(Language.GetString("#0258"), RetailGlobal.AppTitle);
                    txtUser.Text = "";
                    txtPwd.Text = "";
                    txtUser.Focus();
                    return;
                case -1:
                    MessageBox.Show(Language.GetString("#0259"), RetailGlobal.AppTitle);
                    txtUser.Text = "";
                    txtPwd.Text = "";
                    txtUser.Focus();
                    txtUser.Enabled = true;
                    return;
                case -2: //密码错误达3次
                    // Example: the first three wrong passwords each clear the password box, and
                    // the fourth makes the count 4, which is above 3, and forces a logout.
                    _tryPwdTimes += 1;
                    if (_tryPwdTimes > 3)
                    {
                        if (RetailGlobal.CashierNo.Length > 0)
                        {
                            MessageBox.Show(Language.GetString("#0260"), RetailGlobal.AppTitle);
                        }
                        else
                        {
                            MessageBox.Show(Language.GetString("#0261"), RetailGlobal.AppTitle);
                        }
                        // Setting this text makes LogoutProcess close at once instead of asking
                        // for confirmation.
                        btnCancel.Text = Language.GetString("#0256");
                        LogoutProcess();
                        return;
                    }
                    else
                    {
                        MessageBox.Show(Language.GetString("#0262"), RetailGlobal.AppTitle);
                        txtPwd.Text = "";
                        txtPwd.Focus();
                    }
                    return;
                case -3: //无此收银员
                    MessageBox.Show(string.Format(Language.GetString("#0263"), tmpUser), RetailGlobal.AppTitle);
                    txtUser.Text = "";
                    txtPwd.Text = "";
                    txtUser.Enabled = true;
                    txtUser.Focus();
                    return;
            }


            #region //写收银员登录标记
            try
            {
                // A failure to write the server login mark is ignored, and the login goes on.
                RetailGlobal.ServerBll.PosLogin(RetailGlobal.BranchNo, RetailGlobal.PosId, tmpUser);
            }
            catch { }
            #endregion

            #region //班次设置
            // Runs only when the date box is shown and shift control is on. The day comes from the
            // masked date and the shift digit from the first character of the combo text, for
            // example "1" from "1-…".
            if (this.mtxtDate.Visible == true && RetailGlobal.IsShiftCtrl)
            {
                string tmpShiftNumber = this.mtxtDate.Text.Trim();

                if (cbShift.Text == String.Empty)
                {
                    MessageBox.Show(Language.GetString("#02651"), RetailGlobal.AppTitle);
                    return;
                }

                tmpShiftNumber += cbShift.Text.Substring(0, 1);
                // The mask allows optional digits, so a partly filled date makes the result
                // shorter than nine characters and is rejected here.
                if (tmpShiftNumber.Length != 9)
                {
                    MessageBox.Show(Language.GetString("#0265"), RetailGlobal.AppTitle);
                    return;
                }

                // Only today's or yesterday's date is accepted as the business day.
                if (tmpShiftNumber.Substring(0, 8) != DateTime.Today.ToString("yyyyMMdd"))
                {
                    if (tmpShiftNumber.Substring(0, 8) != DateTime.Today.Date.AddDays(-1).ToString("yyyyMMdd"))
                    {
                    MessageBox.Show(Language.GetString("#0266"), RetailGlobal.AppTitle);
                    return;
                    }
                }

                // The last character must be one of the digits 1 to 4.
                if ("1234".IndexOf(tmpShiftNumber.Substring(tmpShiftNumber.Length - 1)) < 0)
                {
                    MessageBox.Show(Language.GetString("#0267"), RetailGlobal.AppTitle);
                    return;
                }
                RetailGlobal.ShiftNumber = tmpShiftNumber;
            }
            #endregion

            // An exception from these global setters is reported, and the login still continues.
            try
            {
                RetailGlobal.CashierNo = tmpUser;
                RetailGlobal.CashierPassword = tmpPwd;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n\r\n不能连网销售！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            txtPwd.Text = "";
            // The cancel text is reset to the literal here. LogoutProcess compares it with the
            // #0256 string to decide whether to ask before closing.
            btnCancel.Text = "取消";

            if (_isEnterSetup)
            {
                string tmpPowerStr = "";
                string tmpCashierNo = RetailGlobal.CashierNo;
                // A cashier without the POS-setting grant gets the message returned by the check
                // and stays on the login form.
                if (!Gfunc.PosCheckGrant(ref tmpCashierNo, PosGrant.PosSetting, ref tmpPowerStr))
                {
                    MessageBox.Show(tmpPowerStr);
                    _isEnterSetup = false;
                    return;
                }
                else
                {
                    FrmSetupEx f = new FrmSetupEx();
                    f.ShowDialog();
                    // Clearing IsInitLogin makes the next SetupSelectedEnter re-read the system
                    // variables, so setup changes take effect then. The study flag is reloaded
                    // from the local init file right away.
                    RetailGlobal.IsInitLogin = false;   // 设置“重新登录将生效”：下次进入重读系统变量

                    RetailGlobal.IsStudyFlag = (Gfunc.GetLocalSysParam("pos", "study", "0", RetailGlobal.InitFile) == "1");
                    chkStudy.Checked = RetailGlobal.IsStudyFlag;
                    chkStudy.Visible = RetailGlobal.IsStudyFlag;
                    _isEnterSetup = false;
                    return;
                }
            }

            // F2 登录：先下载资料（与下载键相同的联网检查；不通时提示后照常进入）
            if (_isEnterToDownloadData)
            {
                // The flag is cleared before the checks, so a failed check does not repeat on the
                // next login. When the checks fail, the login still goes on to the main form.
                _isEnterToDownloadData = false;
                if (!ThreadPosOnline.IsOnline)
                    MessageBox.Show(Language.GetString("#711"), RetailGlobal.AppTitle);
                else if (!RetailGlobal.ServerBll.TestConnection())
                    MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                else
                    new FrmDataExchange(true, false).ShowDialog();
            }

            SetupSelectedEnter();
        }

        /// <summary>
        /// Handles Escape and the keypad exit. LOCK mode refuses outright; otherwise the OUT log
        /// entry is written and the form either closes or asks the cashier first.
        /// </summary>
        private void LogoutProcess()
        {
            if (_loginParm == "LOCK")
            {
                MessageBox.Show(Language.GetString("#0571").Trim(), RetailGlobal.AppTitle);
                return;
            }

            // Because LOCK returned above, this block runs only for RETURN LOGIN. It refuses to
            // log out while the cashier still has held bills and the exit-with-held-bills setting
            // is on.
            if (_loginParm == "LOCK" || _loginParm == "RETURN LOGIN")
            {
                if (RetailGlobal.IsExitHangBill)
                {
                    int hungCount = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                    if (hungCount > 0)
                    {
                        MessageBox.Show(String.Format(Language.GetString("#0515"), hungCount), RetailGlobal.AppTitle);
                        return;
                    }
                }
            }
            // The OUT log entry is written before any confirmation, so it is recorded even when
            // the cashier then chooses not to close.
            RetailGlobal.Bll.WriteRetailLog("OUT", 0, "", RetailGlobal.CashierNo, "", 0, true);

            // When the cancel text differs from #0256, a question is asked first. In SCREEN mode a
            // warning is shown and the form stays open. Yes closes the form; No logs the user out
            // and, when other logins are allowed, clears the fields for another cashier.
            if (btnCancel.Text != Language.GetString("#0256"))
            {
                string _msgStr;
                if (RetailGlobal.IsNoOtherLogin)
                {
                    _msgStr = Language.GetString("#0268");
                }
                else
                {
                    _msgStr = string.Format(Language.GetString("#0269"), RetailGlobal.CashierNo);
                }
                if (_loginParm == "SCREEN")
                {
                    _msgStr = Language.GetString("#02691");
                    MessageBox.Show(_msgStr, RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show(_msgStr, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    RetailGlobal.Bll.UserLogout(); 
                    if (!RetailGlobal.IsNoOtherLogin)
                    {
                        txtPwd.Text = "";
                        txtUser.Text = "";
                        txtUser.Enabled = true;
                        txtUser.Focus();
                        return;
                    }
                }
                else
                {
                    _frmBack.IsLogined = false;
                    Close();
                    return;
                }
            }
            else
            {
                // The cancel text matches #0256 here, which is the case after CHANGE mode, after a
                // first login with no cashier, or after too many wrong passwords. The form closes
                // without asking.
                _frmBack.IsLogined = false;
                Close();
            }
        }

        private void IsEnterSetupShift(bool isTrue)
        {
            _isEnterSetup = isTrue;
        }

        /// <summary>
        /// Reloads the system variables unless IsInitLogin is still set, then clears that flag so
        /// later entries always reload. Clearing _loginParm before the modal ShowDialog ends the
        /// lock mode. The main form blocks this method until it closes, and the login form then
        /// reappears for the next cashier.
        /// </summary>
        private void SetupSelectedEnter()
        {
            if (!RetailGlobal.IsInitLogin)
            {
                Gfunc.InitSysVar();
            }
            RetailGlobal.IsInitLogin = false;

            if (LoginParm == "SCREEN" || LoginParm == "LOCK")
            {
                Visible = false;
                _loginParm = "";
                // In SCREEN and LOCK mode the existing main form is shown again rather than a new
                // one, so FormMain must already be set.
                FormMain.WindowState = FormWindowState.Maximized;
                FormMain.ShowDialog();
                Visible = true;
            }
            else
            {
                Visible = false;
                _loginParm = "";
                FormMain = new FrmMain(this);
                FormMain.ShowDialog();
                Visible = true;
            }

            initSysInfo(false);
        }
    }
}
