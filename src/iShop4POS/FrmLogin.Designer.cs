namespace iShop4POS
{
    partial class FrmLogin
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpMain = new iShop4POS.TableLayoutPanelEx(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.picProductName = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.plLogin = new iShop4POS.PanelEx(this.components);
            this.cbShift = new System.Windows.Forms.ComboBox();
            this.mtxtDate = new System.Windows.Forms.MaskedTextBox();
            this.picShift = new System.Windows.Forms.PictureBox();
            this.lbShift = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.lbCompany = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.picPwd = new System.Windows.Forms.PictureBox();
            this.picUsrer = new System.Windows.Forms.PictureBox();
            this.lblPwd2 = new System.Windows.Forms.Label();
            this.picNumExist = new System.Windows.Forms.PictureBox();
            this.picNumLogin = new System.Windows.Forms.PictureBox();
            this.picNum6 = new System.Windows.Forms.PictureBox();
            this.picNum5 = new System.Windows.Forms.PictureBox();
            this.picNumReset = new System.Windows.Forms.PictureBox();
            this.picNum0 = new System.Windows.Forms.PictureBox();
            this.picNumBack = new System.Windows.Forms.PictureBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.picNum3 = new System.Windows.Forms.PictureBox();
            this.picNum2 = new System.Windows.Forms.PictureBox();
            this.picNum1 = new System.Windows.Forms.PictureBox();
            this.picNum4 = new System.Windows.Forms.PictureBox();
            this.picNum9 = new System.Windows.Forms.PictureBox();
            this.picNum8 = new System.Windows.Forms.PictureBox();
            this.picNum7 = new System.Windows.Forms.PictureBox();
            this.chkStudy = new System.Windows.Forms.CheckBox();
            this.lblTips = new System.Windows.Forms.Label();
            this.plSetup = new System.Windows.Forms.Panel();
            this.picSetUp2 = new System.Windows.Forms.PictureBox();
            this.picSetup = new System.Windows.Forms.PictureBox();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProductName)).BeginInit();
            this.plLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picShift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUsrer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumExist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum7)).BeginInit();
            this.plSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSetUp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            this.tlpMain.BackgroundImage = global::iShop4POS.Properties.Resources.login_back;
            this.tlpMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 611F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.btnCancel, 0, 3);
            this.tlpMain.Controls.Add(this.picProductName, 0, 1);
            this.tlpMain.Controls.Add(this.btnOK, 0, 4);
            this.tlpMain.Controls.Add(this.plLogin, 1, 3);
            this.tlpMain.Controls.Add(this.lblTips, 1, 2);
            this.tlpMain.Controls.Add(this.plSetup, 2, 3);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 482F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Size = new System.Drawing.Size(812, 612);
            this.tlpMain.TabIndex = 8;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(3, 127);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 34);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            // 
            // picProductName
            // 
            this.picProductName.BackColor = System.Drawing.Color.Transparent;
            this.picProductName.BackgroundImage = global::iShop4POS.Properties.Resources.login_title;
            this.picProductName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tlpMain.SetColumnSpan(this.picProductName, 3);
            this.picProductName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picProductName.Location = new System.Drawing.Point(3, 9);
            this.picProductName.Name = "picProductName";
            this.picProductName.Size = new System.Drawing.Size(806, 82);
            this.picProductName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picProductName.TabIndex = 2;
            this.picProductName.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(3, 609);
            this.btnOK.Name = "btnOK";
            this.btnOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnOK.Size = new System.Drawing.Size(66, 1);
            this.btnOK.TabIndex = 6;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // plLogin
            // 
            this.plLogin.BackgroundImage = global::iShop4POS.Properties.Resources.login_input;
            this.plLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.plLogin.Controls.Add(this.cbShift);
            this.plLogin.Controls.Add(this.mtxtDate);
            this.plLogin.Controls.Add(this.picShift);
            this.plLogin.Controls.Add(this.lbShift);
            this.plLogin.Controls.Add(this.txtPwd);
            this.plLogin.Controls.Add(this.lbCompany);
            this.plLogin.Controls.Add(this.txtUser);
            this.plLogin.Controls.Add(this.picPwd);
            this.plLogin.Controls.Add(this.picUsrer);
            this.plLogin.Controls.Add(this.lblPwd2);
            this.plLogin.Controls.Add(this.picNumExist);
            this.plLogin.Controls.Add(this.picNumLogin);
            this.plLogin.Controls.Add(this.picNum6);
            this.plLogin.Controls.Add(this.picNum5);
            this.plLogin.Controls.Add(this.picNumReset);
            this.plLogin.Controls.Add(this.picNum0);
            this.plLogin.Controls.Add(this.picNumBack);
            this.plLogin.Controls.Add(this.lblUser);
            this.plLogin.Controls.Add(this.picNum3);
            this.plLogin.Controls.Add(this.picNum2);
            this.plLogin.Controls.Add(this.picNum1);
            this.plLogin.Controls.Add(this.picNum4);
            this.plLogin.Controls.Add(this.picNum9);
            this.plLogin.Controls.Add(this.picNum8);
            this.plLogin.Controls.Add(this.picNum7);
            this.plLogin.Controls.Add(this.chkStudy);
            this.plLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plLogin.Location = new System.Drawing.Point(103, 127);
            this.plLogin.Name = "plLogin";
            this.plLogin.Size = new System.Drawing.Size(605, 476);
            this.plLogin.TabIndex = 3;
            // 
            // cbShift
            // 
            this.cbShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShift.Font = new System.Drawing.Font("宋体", 16F);
            this.cbShift.FormattingEnabled = true;
            this.cbShift.Items.AddRange(new object[] {
            "1-早班",
            "2-中班",
            "3-晚班",
            "4-预留班"});
            this.cbShift.Location = new System.Drawing.Point(141, 253);
            this.cbShift.Name = "cbShift";
            this.cbShift.Size = new System.Drawing.Size(58, 29);
            this.cbShift.TabIndex = 22;
            // 
            // mtxtDate
            // 
            this.mtxtDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mtxtDate.Font = new System.Drawing.Font("宋体", 15F);
            this.mtxtDate.Location = new System.Drawing.Point(204, 257);
            this.mtxtDate.Mask = "00009090";
            this.mtxtDate.Name = "mtxtDate";
            this.mtxtDate.Size = new System.Drawing.Size(83, 23);
            this.mtxtDate.TabIndex = 5;
            this.mtxtDate.Text = "20101226";
            // 
            // picShift
            // 
            this.picShift.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picShift.Location = new System.Drawing.Point(202, 253);
            this.picShift.Name = "picShift";
            this.picShift.Size = new System.Drawing.Size(88, 29);
            this.picShift.TabIndex = 20;
            this.picShift.TabStop = false;
            // 
            // lbShift
            // 
            this.lbShift.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.lbShift.AutoSize = true;
            this.lbShift.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbShift.Location = new System.Drawing.Point(75, 256);
            this.lbShift.Name = "lbShift";
            this.lbShift.Size = new System.Drawing.Size(68, 21);
            this.lbShift.TabIndex = 21;
            this.lbShift.Text = "班  次：";
            // 
            // txtPwd
            // 
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwd.Font = new System.Drawing.Font("宋体", 15F);
            this.txtPwd.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPwd.Location = new System.Drawing.Point(144, 213);
            this.txtPwd.MaxLength = 10;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(144, 23);
            this.txtPwd.TabIndex = 2;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.Enter += new System.EventHandler(this.txtPwd_Enter);
            // 
            // lbCompany
            // 
            this.lbCompany.AutoSize = true;
            this.lbCompany.BackColor = System.Drawing.Color.Transparent;
            this.lbCompany.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCompany.ForeColor = System.Drawing.Color.White;
            this.lbCompany.Location = new System.Drawing.Point(213, 455);
            this.lbCompany.Name = "lbCompany";
            this.lbCompany.Size = new System.Drawing.Size(200, 16);
            this.lbCompany.TabIndex = 4;
            this.lbCompany.Text = "示例零售软件有限公司";
            this.lbCompany.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtUser
            // 
            this.txtUser.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.Font = new System.Drawing.Font("宋体", 15F);
            this.txtUser.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtUser.Location = new System.Drawing.Point(144, 166);
            this.txtUser.MaxLength = 4;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(144, 23);
            this.txtUser.TabIndex = 1;
            this.txtUser.Enter += new System.EventHandler(this.txtUser_Enter);
            // 
            // picPwd
            // 
            this.picPwd.BackgroundImage = global::iShop4POS.Properties.Resources.login_input_disable;
            this.picPwd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picPwd.Location = new System.Drawing.Point(141, 208);
            this.picPwd.Name = "picPwd";
            this.picPwd.Size = new System.Drawing.Size(149, 29);
            this.picPwd.TabIndex = 18;
            this.picPwd.TabStop = false;
            // 
            // picUsrer
            // 
            this.picUsrer.BackgroundImage = global::iShop4POS.Properties.Resources.login_input_enable;
            this.picUsrer.Location = new System.Drawing.Point(141, 162);
            this.picUsrer.Name = "picUsrer";
            this.picUsrer.Size = new System.Drawing.Size(149, 29);
            this.picUsrer.TabIndex = 17;
            this.picUsrer.TabStop = false;
            // 
            // lblPwd2
            // 
            this.lblPwd2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.lblPwd2.AutoSize = true;
            this.lblPwd2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblPwd2.Location = new System.Drawing.Point(75, 213);
            this.lblPwd2.Name = "lblPwd2";
            this.lblPwd2.Size = new System.Drawing.Size(68, 21);
            this.lblPwd2.TabIndex = 19;
            this.lblPwd2.Text = "密  码：";
            // 
            // picNumExist
            // 
            this.picNumExist.Location = new System.Drawing.Point(192, 287);
            this.picNumExist.Name = "picNumExist";
            this.picNumExist.Size = new System.Drawing.Size(97, 39);
            this.picNumExist.TabIndex = 16;
            this.picNumExist.TabStop = false;
            this.picNumExist.Tag = "exist";
            this.picNumExist.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNumLogin
            // 
            this.picNumLogin.Location = new System.Drawing.Point(84, 287);
            this.picNumLogin.Name = "picNumLogin";
            this.picNumLogin.Size = new System.Drawing.Size(97, 39);
            this.picNumLogin.TabIndex = 15;
            this.picNumLogin.TabStop = false;
            this.picNumLogin.Tag = "login";
            this.picNumLogin.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNum6
            // 
            this.picNum6.Location = new System.Drawing.Point(453, 183);
            this.picNum6.Name = "picNum6";
            this.picNum6.Size = new System.Drawing.Size(70, 46);
            this.picNum6.TabIndex = 14;
            this.picNum6.TabStop = false;
            this.picNum6.Tag = "6";
            this.picNum6.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNum5
            // 
            this.picNum5.Location = new System.Drawing.Point(379, 183);
            this.picNum5.Name = "picNum5";
            this.picNum5.Size = new System.Drawing.Size(70, 46);
            this.picNum5.TabIndex = 14;
            this.picNum5.TabStop = false;
            this.picNum5.Tag = "5";
            this.picNum5.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNumReset
            // 
            this.picNumReset.Location = new System.Drawing.Point(453, 280);
            this.picNumReset.Name = "picNumReset";
            this.picNumReset.Size = new System.Drawing.Size(70, 46);
            this.picNumReset.TabIndex = 13;
            this.picNumReset.TabStop = false;
            this.picNumReset.Tag = "reset";
            this.picNumReset.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNum0
            // 
            this.picNum0.Location = new System.Drawing.Point(379, 280);
            this.picNum0.Name = "picNum0";
            this.picNum0.Size = new System.Drawing.Size(70, 46);
            this.picNum0.TabIndex = 12;
            this.picNum0.TabStop = false;
            this.picNum0.Tag = "0";
            this.picNum0.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNumBack
            // 
            this.picNumBack.Location = new System.Drawing.Point(306, 280);
            this.picNumBack.Name = "picNumBack";
            this.picNumBack.Size = new System.Drawing.Size(70, 46);
            this.picNumBack.TabIndex = 11;
            this.picNumBack.TabStop = false;
            this.picNumBack.Tag = "back";
            this.picNumBack.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblUser
            // 
            this.lblUser.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.lblUser.AutoSize = true;
            this.lblUser.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblUser.Location = new System.Drawing.Point(75, 167);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(68, 21);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "用  户：";
            // 
            // picNum3
            // 
            this.picNum3.Location = new System.Drawing.Point(453, 233);
            this.picNum3.Name = "picNum3";
            this.picNum3.Size = new System.Drawing.Size(70, 46);
            this.picNum3.TabIndex = 10;
            this.picNum3.TabStop = false;
            this.picNum3.Tag = "3";
            this.picNum3.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNum2
            // 
            this.picNum2.Location = new System.Drawing.Point(379, 233);
            this.picNum2.Name = "picNum2";
            this.picNum2.Size = new System.Drawing.Size(70, 46);
            this.picNum2.TabIndex = 9;
            this.picNum2.TabStop = false;
            this.picNum2.Tag = "2";
            this.picNum2.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNum1
            // 
            this.picNum1.Location = new System.Drawing.Point(306, 233);
            this.picNum1.Name = "picNum1";
            this.picNum1.Size = new System.Drawing.Size(70, 46);
            this.picNum1.TabIndex = 8;
            this.picNum1.TabStop = false;
            this.picNum1.Tag = "1";
            this.picNum1.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNum4
            // 
            this.picNum4.Location = new System.Drawing.Point(306, 183);
            this.picNum4.Name = "picNum4";
            this.picNum4.Size = new System.Drawing.Size(70, 46);
            this.picNum4.TabIndex = 7;
            this.picNum4.TabStop = false;
            this.picNum4.Tag = "4";
            this.picNum4.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNum9
            // 
            this.picNum9.Location = new System.Drawing.Point(453, 134);
            this.picNum9.Name = "picNum9";
            this.picNum9.Size = new System.Drawing.Size(70, 46);
            this.picNum9.TabIndex = 6;
            this.picNum9.TabStop = false;
            this.picNum9.Tag = "9";
            this.picNum9.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNum8
            // 
            this.picNum8.Location = new System.Drawing.Point(379, 134);
            this.picNum8.Name = "picNum8";
            this.picNum8.Size = new System.Drawing.Size(70, 46);
            this.picNum8.TabIndex = 5;
            this.picNum8.TabStop = false;
            this.picNum8.Tag = "8";
            this.picNum8.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picNum7
            // 
            this.picNum7.Location = new System.Drawing.Point(306, 134);
            this.picNum7.Name = "picNum7";
            this.picNum7.Size = new System.Drawing.Size(70, 46);
            this.picNum7.TabIndex = 4;
            this.picNum7.TabStop = false;
            this.picNum7.Tag = "7";
            this.picNum7.Click += new System.EventHandler(this.picNum_Click);
            // 
            // chkStudy
            // 
            this.chkStudy.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.chkStudy.AutoSize = true;
            this.chkStudy.BackColor = System.Drawing.Color.Transparent;
            this.chkStudy.Enabled = false;
            this.chkStudy.Location = new System.Drawing.Point(142, 238);
            this.chkStudy.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.chkStudy.Name = "chkStudy";
            this.chkStudy.Size = new System.Drawing.Size(96, 16);
            this.chkStudy.TabIndex = 3;
            this.chkStudy.Text = "进入培训模式";
            this.chkStudy.UseVisualStyleBackColor = false;
            this.chkStudy.Visible = false;
            // 
            // lblTips
            // 
            this.lblTips.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.lblTips.AutoSize = true;
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            this.lblTips.ForeColor = System.Drawing.Color.Red;
            this.lblTips.Location = new System.Drawing.Point(229, 112);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(353, 12);
            this.lblTips.TabIndex = 0;
            this.lblTips.Text = "本机已经由收银员（XXXX）锁定，如需解锁，输入该操作员密码。";
            this.lblTips.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblTips.Visible = false;
            // 
            // plSetup
            // 
            this.plSetup.Controls.Add(this.picSetUp2);
            this.plSetup.Controls.Add(this.picSetup);
            this.plSetup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plSetup.Location = new System.Drawing.Point(714, 518);
            this.plSetup.Name = "plSetup";
            this.plSetup.Size = new System.Drawing.Size(95, 85);
            this.plSetup.TabIndex = 9;
            // 
            // picSetUp2
            // 
            this.picSetUp2.BackgroundImage = global::iShop4POS.Properties.Resources.login_setup_2;
            this.picSetUp2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picSetUp2.Location = new System.Drawing.Point(15, 64);
            this.picSetUp2.Name = "picSetUp2";
            this.picSetUp2.Size = new System.Drawing.Size(87, 17);
            this.picSetUp2.TabIndex = 9;
            this.picSetUp2.TabStop = false;
            this.picSetUp2.Tag = "setup";
            this.picSetUp2.Click += new System.EventHandler(this.picNum_Click);
            // 
            // picSetup
            // 
            this.picSetup.BackgroundImage = global::iShop4POS.Properties.Resources.login_setup;
            this.picSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picSetup.Location = new System.Drawing.Point(15, 3);
            this.picSetup.Name = "picSetup";
            this.picSetup.Size = new System.Drawing.Size(73, 63);
            this.picSetup.TabIndex = 8;
            this.picSetup.TabStop = false;
            this.picSetup.Tag = "setup";
            this.picSetup.Click += new System.EventHandler(this.picNum_Click);
            // 
            // FrmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(251)))), ((int)(((byte)(250)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(812, 612);
            this.ControlBox = false;
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.Activated += new System.EventHandler(this.FrmLogin_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLogin_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLogin_KeyDown);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProductName)).EndInit();
            this.plLogin.ResumeLayout(false);
            this.plLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picShift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUsrer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumExist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum7)).EndInit();
            this.plSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSetUp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.MaskedTextBox mtxtDate;
        private System.Windows.Forms.CheckBox chkStudy;
        private System.Windows.Forms.PictureBox picProductName;
        private TableLayoutPanelEx tlpMain;
        private PanelEx plLogin;
        private System.Windows.Forms.PictureBox picNum6;
        private System.Windows.Forms.PictureBox picNum5;
        private System.Windows.Forms.PictureBox picNumReset;
        private System.Windows.Forms.PictureBox picNum0;
        private System.Windows.Forms.PictureBox picNumBack;
        private System.Windows.Forms.PictureBox picNum3;
        private System.Windows.Forms.PictureBox picNum2;
        private System.Windows.Forms.PictureBox picNum1;
        private System.Windows.Forms.PictureBox picNum4;
        private System.Windows.Forms.PictureBox picNum9;
        private System.Windows.Forms.PictureBox picNum8;
        private System.Windows.Forms.PictureBox picNum7;
        private System.Windows.Forms.PictureBox picNumExist;
        private System.Windows.Forms.PictureBox picNumLogin;
        private System.Windows.Forms.PictureBox picUsrer;
        private System.Windows.Forms.PictureBox picPwd;
        private System.Windows.Forms.Label lblPwd2;
        private System.Windows.Forms.PictureBox picShift;
        private System.Windows.Forms.Label lbShift;
        private System.Windows.Forms.ComboBox cbShift;
        private System.Windows.Forms.Label lbCompany;
        private System.Windows.Forms.PictureBox picSetup;
        private System.Windows.Forms.Panel plSetup;
        private System.Windows.Forms.PictureBox picSetUp2;
    }
}
