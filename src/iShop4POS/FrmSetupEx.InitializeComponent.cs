// FrmSetupEx 的界面布局（字段声明在 FrmSetupEx.Designer.cs）
namespace iShop4POS
{
    partial class FrmSetupEx
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Builds the navigation tree, fifteen tab pages and bottom buttons while layout is
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("通用设置");
            treeNode1.Name = "tvGeneral";
            treeNode1.Text = "通用设置";
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("安全设置");
            treeNode2.Name = "tvSafe";
            treeNode2.Text = "安全设置";
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("销售设置", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            treeNode3.Name = "tvSale";
            treeNode3.Text = "销售设置";
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("表头");
            treeNode4.Name = "tvPrtHead";
            treeNode4.Text = "表头";
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("表体");
            treeNode5.Name = "tvPrtDetail";
            treeNode5.Text = "表体";
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("表尾");
            treeNode6.Name = "tvPrtFooter";
            treeNode6.Text = "表尾";
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("格式");
            treeNode7.Name = "tvPrtFormat";
            treeNode7.Text = "格式";
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("打印设置", new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7});
            treeNode8.Name = "tvPrt";
            treeNode8.Text = "打印设置";
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("打印机");
            treeNode9.Name = "tvPrinter";
            treeNode9.Text = "打印机";
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("钱箱");
            treeNode10.Name = "tvCashBox";
            treeNode10.Text = "钱箱";
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("客显");
            treeNode11.Name = "txDisplayer";
            treeNode11.Text = "客显";
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("条码秤");
            treeNode12.Name = "tvBalance";
            treeNode12.Text = "条码秤";
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("读卡器");
            treeNode13.Name = "tvIcCard";
            treeNode13.Text = "读卡器";
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("计价秤");
            treeNode14.Name = "tvWeight";
            treeNode14.Text = "计价秤";
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("外部设备", new System.Windows.Forms.TreeNode[] {
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14});
            treeNode15.Name = "tvDevices";
            treeNode15.Text = "外部设备";
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("双屏");
            treeNode16.Name = "tvScreen";
            treeNode16.Text = "双屏";
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("自定义功能键");
            treeNode17.Name = "tvCustomKeys";
            treeNode17.Text = "自定义功能键";
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("商品热键");
            treeNode18.Name = "tvPlukeys";
            treeNode18.Text = "商品热键";
            this.tvMain = new System.Windows.Forms.TreeView();
            this.tcnMain = new TabControlNav();
            this.btnSave = new ButtonEx();
            this.btnEsc = new ButtonEx();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkEnableStudyMode = new System.Windows.Forms.CheckBox();
            this.chkNotAllowDot = new System.Windows.Forms.CheckBox();
            this.chkNotAllowChangeNum = new System.Windows.Forms.CheckBox();
            this.chkEAN13Check = new System.Windows.Forms.CheckBox();
            this.chkCusPlayShowAmt = new System.Windows.Forms.CheckBox();
            this.chkOpenDrawerAftPay = new System.Windows.Forms.CheckBox();
            this.chkChooseDisPrcWay = new System.Windows.Forms.CheckBox();
            this.chkItemNotExistComfirm = new System.Windows.Forms.CheckBox();
            this.chkSaleNumAdd = new System.Windows.Forms.CheckBox();
            this.chkDelItemByPlu = new System.Windows.Forms.CheckBox();
            this.chkBanExitWithHungBill = new System.Windows.Forms.CheckBox();
            this.chkItemStockQty = new System.Windows.Forms.CheckBox();
            this.chkDisplayMinPrice = new System.Windows.Forms.CheckBox();
            this.chkAddWeight = new System.Windows.Forms.CheckBox();
            this.chkQtyToKg = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nudMaxHungBills = new System.Windows.Forms.NumericUpDown();
            this.tpSafe = new System.Windows.Forms.TabPage();
            this.chkEnableLocalLog = new System.Windows.Forms.CheckBox();
            this.chkEnableBillPrtLog = new System.Windows.Forms.CheckBox();
            this.chkEnableBillFlowLog = new System.Windows.Forms.CheckBox();
            this.chkEnablePOSStartLog = new System.Windows.Forms.CheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.nudSystemRest = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.nudScreenSaveTime = new System.Windows.Forms.NumericUpDown();
            this.tpPrtHead = new System.Windows.Forms.TabPage();
            this.label58 = new System.Windows.Forms.Label();
            this.numHeaderline = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTitle = new TextBoxEx();
            this.cbxTitleBigFont = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMoreTitle1 = new TextBoxEx();
            this.cbbTitleAlign1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMoreTitle2 = new TextBoxEx();
            this.cbbTitleAlign2 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMoreTitle3 = new TextBoxEx();
            this.cbbTitleAlign3 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMoreTitle4 = new TextBoxEx();
            this.cbbTitleAlign4 = new System.Windows.Forms.ComboBox();
            this.chkPosBranchNo = new System.Windows.Forms.CheckBox();
            this.chkPosBranchName = new System.Windows.Forms.CheckBox();
            this.chkPosStoreNo = new System.Windows.Forms.CheckBox();
            this.chkPosStoreName = new System.Windows.Forms.CheckBox();
            this.chkPosSaleManNo = new System.Windows.Forms.CheckBox();
            this.chkPosSaleManName = new System.Windows.Forms.CheckBox();
            this.chkPosOperNo = new System.Windows.Forms.CheckBox();
            this.chkPosOperName = new System.Windows.Forms.CheckBox();
            this.chkPosSheetNo = new System.Windows.Forms.CheckBox();
            this.chkPosTime = new System.Windows.Forms.CheckBox();
            this.chkPosTimeSecond = new System.Windows.Forms.CheckBox();
            this.tpPrtDetail = new System.Windows.Forms.TabPage();
            this.rbSubNO = new System.Windows.Forms.RadioButton();
            this.rbNo = new System.Windows.Forms.RadioButton();
            this.rbFullNo = new System.Windows.Forms.RadioButton();
            this.rbSubName = new System.Windows.Forms.RadioButton();
            this.cbPrtCnLine = new System.Windows.Forms.CheckBox();
            this.cbGifItem = new System.Windows.Forms.CheckBox();
            this.cbItemNo = new System.Windows.Forms.CheckBox();
            this.chkPrtSource = new System.Windows.Forms.CheckBox();
            this.ckhPrtRowDicount = new System.Windows.Forms.CheckBox();
            this.chkIsPromotionFlag = new System.Windows.Forms.CheckBox();
            this.ckhPrtMemo = new System.Windows.Forms.CheckBox();
            this.tpPrtFooter = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.txtMoreFoot1 = new TextBoxEx();
            this.cbbFootAlign1 = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtMoreFoot2 = new TextBoxEx();
            this.cbbFootAlign2 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtMoreFoot3 = new TextBoxEx();
            this.cbbFootAlign3 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtMoreFoot4 = new TextBoxEx();
            this.cbbFootAlign4 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtMoreFoot5 = new TextBoxEx();
            this.cbbFootAlign5 = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtMoreFoot6 = new TextBoxEx();
            this.cbbFootAlign6 = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.numEmptyline = new System.Windows.Forms.NumericUpDown();
            this.chkPrtNoSpec = new System.Windows.Forms.CheckBox();
            this.chkPrtAllAmt = new System.Windows.Forms.CheckBox();
            this.chkPosPrtChange = new System.Windows.Forms.CheckBox();
            this.chkIsPrtDis = new System.Windows.Forms.CheckBox();
            this.chkPosPrintChg = new System.Windows.Forms.CheckBox();
            this.cbbPayOtherZh = new System.Windows.Forms.CheckBox();
            this.cbbPrtEVMETOR = new System.Windows.Forms.CheckBox();
            this.tpPrtFormat = new System.Windows.Forms.TabPage();
            this.lblPrtWidth = new System.Windows.Forms.Label();
            this.combPrtWidth = new System.Windows.Forms.ComboBox();
            this.lblItemHeader = new System.Windows.Forms.Label();
            this.cbItemName = new System.Windows.Forms.CheckBox();
            this.emItemName = new System.Windows.Forms.MaskedTextBox();
            this.cbItemNum = new System.Windows.Forms.CheckBox();
            this.emItemNum = new System.Windows.Forms.MaskedTextBox();
            this.cbItemPrice = new System.Windows.Forms.CheckBox();
            this.emItemPrice = new System.Windows.Forms.MaskedTextBox();
            this.cbItemAmt = new System.Windows.Forms.CheckBox();
            this.emItemAmt = new System.Windows.Forms.MaskedTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbPayTips = new System.Windows.Forms.CheckBox();
            this.emPayTips = new System.Windows.Forms.MaskedTextBox();
            this.cbPayName = new System.Windows.Forms.CheckBox();
            this.emPayName = new System.Windows.Forms.MaskedTextBox();
            this.cbPayAmt = new System.Windows.Forms.CheckBox();
            this.emPayAmt = new System.Windows.Forms.MaskedTextBox();
            this.chkIsPrintAtOnce = new System.Windows.Forms.CheckBox();
            this.chkIsPrtAfterPay = new System.Windows.Forms.CheckBox();
            this.chkIsPrtHangBill = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.nudBillPrtNum = new System.Windows.Forms.NumericUpDown();
            this.label83 = new System.Windows.Forms.Label();
            this.numDropDown = new System.Windows.Forms.NumericUpDown();
            this.tpPrinter = new System.Windows.Forms.TabPage();
            this.label19 = new System.Windows.Forms.Label();
            this.combPrintName = new System.Windows.Forms.ComboBox();
            this.btnPrinterAdd = new ButtonEx();
            this.btnPrinterEdit = new ButtonEx();
            this.label18 = new System.Windows.Forms.Label();
            this.combPrintPort = new System.Windows.Forms.ComboBox();
            this.chkWinPriner = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.combWinPriner = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.numFontSize = new System.Windows.Forms.NumericUpDown();
            this.chkWinPrinerCashBox = new System.Windows.Forms.CheckBox();
            this.btnPrintTest = new ButtonEx();
            this.tpCashBox = new System.Windows.Forms.TabPage();
            this.label23 = new System.Windows.Forms.Label();
            this.combDrawerPort = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtDrawerCommand = new TextBoxEx();
            this.btnDefautCMD = new ButtonEx();
            this.btnTest = new ButtonEx();
            this.tpDisplayer = new System.Windows.Forms.TabPage();
            this.label25 = new System.Windows.Forms.Label();
            this.combDisplayer = new System.Windows.Forms.ComboBox();
            this.btnDisplayerAdd = new ButtonEx();
            this.btnDisplayerEdit = new ButtonEx();
            this.label26 = new System.Windows.Forms.Label();
            this.combCustPort = new System.Windows.Forms.ComboBox();
            this.btnDispTest = new ButtonEx();
            this.tpBalance = new System.Windows.Forms.TabPage();
            this.tcnBalance = new TabControlNav();
            this.tpBalanceSet = new System.Windows.Forms.TabPage();
            this.label30 = new System.Windows.Forms.Label();
            this.cbBBarscale = new System.Windows.Forms.ComboBox();
            this.label64 = new System.Windows.Forms.Label();
            this.cbBPartNo = new System.Windows.Forms.ComboBox();
            this.label65 = new System.Windows.Forms.Label();
            this.tBxFilename = new System.Windows.Forms.TextBox();
            this.cBxPlu = new System.Windows.Forms.CheckBox();
            this.cBxFreshno = new System.Windows.Forms.CheckBox();
            this.cBxTh = new System.Windows.Forms.CheckBox();
            this.rBnFullname = new System.Windows.Forms.RadioButton();
            this.rBnSubname = new System.Windows.Forms.RadioButton();
            this.label59 = new System.Windows.Forms.Label();
            this.tBxFreshno = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.nUDFreshamt = new System.Windows.Forms.NumericUpDown();
            this.label34 = new System.Windows.Forms.Label();
            this.nUDDegLen = new System.Windows.Forms.NumericUpDown();
            this.CBxCodefmt = new System.Windows.Forms.CheckBox();
            this.label35 = new System.Windows.Forms.Label();
            this.nUDWgtLen = new System.Windows.Forms.NumericUpDown();
            this.btnGet = new ButtonEx();
            this.tpBalanceItem = new System.Windows.Forms.TabPage();
            this.dGVSpitem = new System.Windows.Forms.DataGridView();
            this.flow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.partno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_no_t = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name_t = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usedate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weighing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bartype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.packtype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.packweight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.packerror = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.base_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.account = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnItemSelect = new ButtonEx();
            this.btnDelItem = new ButtonEx();
            this.btnSavItem = new ButtonEx();
            this.tpIcCard = new System.Windows.Forms.TabPage();
            this.label41 = new System.Windows.Forms.Label();
            this.combRWName = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.combRWPort = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.combRWBaudRate = new System.Windows.Forms.ComboBox();
            this.tpWeight = new System.Windows.Forms.TabPage();
            this.chkPricingScale = new System.Windows.Forms.CheckBox();
            this.label66 = new System.Windows.Forms.Label();
            this.combMachine = new System.Windows.Forms.ComboBox();
            this.label67 = new System.Windows.Forms.Label();
            this.combPort = new System.Windows.Forms.ComboBox();
            this.label68 = new System.Windows.Forms.Label();
            this.combBaudrate = new System.Windows.Forms.ComboBox();
            this.label69 = new System.Windows.Forms.Label();
            this.combDatabit = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.combStopbit = new System.Windows.Forms.ComboBox();
            this.label71 = new System.Windows.Forms.Label();
            this.combCheck = new System.Windows.Forms.ComboBox();
            this.label72 = new System.Windows.Forms.Label();
            this.combBuf = new System.Windows.Forms.ComboBox();
            this.btnWeightText = new ButtonEx();
            this.tpScreen = new System.Windows.Forms.TabPage();
            this.label73 = new System.Windows.Forms.Label();
            this.cbbScreenType = new System.Windows.Forms.ComboBox();
            this.cbbScreenSize = new System.Windows.Forms.CheckBox();
            this.label79 = new System.Windows.Forms.Label();
            this.cbbScreenWidth = new TextBoxEx();
            this.label78 = new System.Windows.Forms.Label();
            this.cbbScreenHeight = new TextBoxEx();
            this.label74 = new System.Windows.Forms.Label();
            this.txtBackRed = new TextBoxEx();
            this.label75 = new System.Windows.Forms.Label();
            this.txtBackGreen = new TextBoxEx();
            this.label76 = new System.Windows.Forms.Label();
            this.txtBackBlue = new TextBoxEx();
            this.plBackGroupColor = new System.Windows.Forms.Panel();
            this.tpCustomKeys = new System.Windows.Forms.TabPage();
            this.label29 = new System.Windows.Forms.Label();
            this.btnPlu = new ButtonEx();
            this.label31 = new System.Windows.Forms.Label();
            this.btnDel = new ButtonEx();
            this.label32 = new System.Windows.Forms.Label();
            this.btnNum = new ButtonEx();
            this.label33 = new System.Windows.Forms.Label();
            this.btnPrice = new ButtonEx();
            this.label36 = new System.Windows.Forms.Label();
            this.btnDiscount = new ButtonEx();
            this.label10 = new System.Windows.Forms.Label();
            this.btnZbm = new ButtonEx();
            this.label38 = new System.Windows.Forms.Label();
            this.btnSaler = new ButtonEx();
            this.label39 = new System.Windows.Forms.Label();
            this.btnVip = new ButtonEx();
            this.label40 = new System.Windows.Forms.Label();
            this.btnHung = new ButtonEx();
            this.label44 = new System.Windows.Forms.Label();
            this.btnReturn = new ButtonEx();
            this.label46 = new System.Windows.Forms.Label();
            this.btnPresent = new ButtonEx();
            this.label47 = new System.Windows.Forms.Label();
            this.btnQuery = new ButtonEx();
            this.label48 = new System.Windows.Forms.Label();
            this.btnOperDrawer = new ButtonEx();
            this.label49 = new System.Windows.Forms.Label();
            this.btnAccount = new ButtonEx();
            this.label51 = new System.Windows.Forms.Label();
            this.btnPayWay = new ButtonEx();
            this.label52 = new System.Windows.Forms.Label();
            this.btnRmb = new ButtonEx();
            this.label53 = new System.Windows.Forms.Label();
            this.btnSavPay = new ButtonEx();
            this.label54 = new System.Windows.Forms.Label();
            this.btnPayScore = new ButtonEx();
            this.label55 = new System.Windows.Forms.Label();
            this.btnCdt = new ButtonEx();
            this.label56 = new System.Windows.Forms.Label();
            this.btnCek = new ButtonEx();
            this.label80 = new System.Windows.Forms.Label();
            this.btnVouchers = new ButtonEx();
            this.label37 = new System.Windows.Forms.Label();
            this.buttonEx1 = new ButtonEx();
            this.label81 = new System.Windows.Forms.Label();
            this.buttonEx2 = new ButtonEx();
            this.label82 = new System.Windows.Forms.Label();
            this.buttonEx3 = new ButtonEx();
            this.label77 = new System.Windows.Forms.Label();
            this.buttonEx4 = new ButtonEx();
            this.lblTips = new System.Windows.Forms.Label();
            this.tpPlukeys = new System.Windows.Forms.TabPage();
            this.label57 = new System.Windows.Forms.Label();
            this.dGVplukeys = new System.Windows.Forms.DataGridView();
            this.item_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.plu_key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxHungBills)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSystemRest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenSaveTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeaderline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEmptyline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBillPrtNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDFreshamt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDDegLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDWgtLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVSpitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVplukeys)).BeginInit();
            this.tcnMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpSafe.SuspendLayout();
            this.tpPrtHead.SuspendLayout();
            this.tpPrtDetail.SuspendLayout();
            this.tpPrtFooter.SuspendLayout();
            this.tpPrtFormat.SuspendLayout();
            this.tpPrinter.SuspendLayout();
            this.tpCashBox.SuspendLayout();
            this.tpDisplayer.SuspendLayout();
            this.tpBalance.SuspendLayout();
            this.tcnBalance.SuspendLayout();
            this.tpBalanceSet.SuspendLayout();
            this.tpBalanceItem.SuspendLayout();
            this.dGVSpitem.SuspendLayout();
            this.tpIcCard.SuspendLayout();
            this.tpWeight.SuspendLayout();
            this.tpScreen.SuspendLayout();
            this.tpCustomKeys.SuspendLayout();
            this.tpPlukeys.SuspendLayout();
            this.dGVplukeys.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvMain
            // 
            this.tvMain.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode8,
            treeNode15,
            treeNode16,
            treeNode17,
            treeNode18});
            this.tvMain.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tvMain.HideSelection = false;
            this.tvMain.Location = new System.Drawing.Point(6, 6);
            this.tvMain.Name = "tvMain";
            this.tvMain.Size = new System.Drawing.Size(180, 538);
            this.tvMain.TabIndex = 0;
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            this.tvMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvMain_KeyDown);
            // 
            // tcnMain
            // 
            this.tcnMain.Controls.Add(this.tpGeneral);
            this.tcnMain.Controls.Add(this.tpSafe);
            this.tcnMain.Controls.Add(this.tpPrtHead);
            this.tcnMain.Controls.Add(this.tpPrtDetail);
            this.tcnMain.Controls.Add(this.tpPrtFooter);
            this.tcnMain.Controls.Add(this.tpPrtFormat);
            this.tcnMain.Controls.Add(this.tpPrinter);
            this.tcnMain.Controls.Add(this.tpCashBox);
            this.tcnMain.Controls.Add(this.tpDisplayer);
            this.tcnMain.Controls.Add(this.tpBalance);
            this.tcnMain.Controls.Add(this.tpIcCard);
            this.tcnMain.Controls.Add(this.tpWeight);
            this.tcnMain.Controls.Add(this.tpScreen);
            this.tcnMain.Controls.Add(this.tpCustomKeys);
            this.tcnMain.Controls.Add(this.tpPlukeys);
            this.tcnMain.Location = new System.Drawing.Point(192, 6);
            this.tcnMain.Name = "tcnMain";
            this.tcnMain.SelectedIndex = 0;
            this.tcnMain.Size = new System.Drawing.Size(600, 490);
            this.tcnMain.TabIndex = 1;
            this.tcnMain.SelectedIndexChanged += new System.EventHandler(this.tcnMain_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(600, 508);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 32);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.Location = new System.Drawing.Point(700, 508);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(90, 32);
            this.btnEsc.TabIndex = 3;
            this.btnEsc.Text = "退出(&C)";
            this.btnEsc.UseVisualStyleBackColor = true;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkEnableStudyMode);
            this.tpGeneral.Controls.Add(this.chkNotAllowDot);
            this.tpGeneral.Controls.Add(this.chkNotAllowChangeNum);
            this.tpGeneral.Controls.Add(this.chkEAN13Check);
            this.tpGeneral.Controls.Add(this.chkCusPlayShowAmt);
            this.tpGeneral.Controls.Add(this.chkOpenDrawerAftPay);
            this.tpGeneral.Controls.Add(this.chkChooseDisPrcWay);
            this.tpGeneral.Controls.Add(this.chkItemNotExistComfirm);
            this.tpGeneral.Controls.Add(this.chkSaleNumAdd);
            this.tpGeneral.Controls.Add(this.chkDelItemByPlu);
            this.tpGeneral.Controls.Add(this.chkBanExitWithHungBill);
            this.tpGeneral.Controls.Add(this.chkItemStockQty);
            this.tpGeneral.Controls.Add(this.chkDisplayMinPrice);
            this.tpGeneral.Controls.Add(this.chkAddWeight);
            this.tpGeneral.Controls.Add(this.chkQtyToKg);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.nudMaxHungBills);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(592, 462);
            this.tpGeneral.Text = "通用设置";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkEnableStudyMode
            // 
            this.chkEnableStudyMode.AutoSize = true;
            this.chkEnableStudyMode.Location = new System.Drawing.Point(12, 16);
            this.chkEnableStudyMode.Name = "chkEnableStudyMode";
            this.chkEnableStudyMode.TabIndex = 1;
            this.chkEnableStudyMode.Text = "启用学习模式";
            this.chkEnableStudyMode.UseVisualStyleBackColor = true;
            // 
            // chkNotAllowDot
            // 
            this.chkNotAllowDot.AutoSize = true;
            this.chkNotAllowDot.Location = new System.Drawing.Point(12, 46);
            this.chkNotAllowDot.Name = "chkNotAllowDot";
            this.chkNotAllowDot.TabIndex = 2;
            this.chkNotAllowDot.Text = "数量不允许输入小数";
            this.chkNotAllowDot.UseVisualStyleBackColor = true;
            // 
            // chkNotAllowChangeNum
            // 
            this.chkNotAllowChangeNum.AutoSize = true;
            this.chkNotAllowChangeNum.Location = new System.Drawing.Point(12, 76);
            this.chkNotAllowChangeNum.Name = "chkNotAllowChangeNum";
            this.chkNotAllowChangeNum.TabIndex = 3;
            this.chkNotAllowChangeNum.Text = "不允许修改数量";
            this.chkNotAllowChangeNum.UseVisualStyleBackColor = true;
            // 
            // chkEAN13Check
            // 
            this.chkEAN13Check.AutoSize = true;
            this.chkEAN13Check.Location = new System.Drawing.Point(12, 106);
            this.chkEAN13Check.Name = "chkEAN13Check";
            this.chkEAN13Check.TabIndex = 4;
            this.chkEAN13Check.Text = "校验EAN13条码";
            this.chkEAN13Check.UseVisualStyleBackColor = true;
            // 
            // chkCusPlayShowAmt
            // 
            this.chkCusPlayShowAmt.AutoSize = true;
            this.chkCusPlayShowAmt.Location = new System.Drawing.Point(12, 136);
            this.chkCusPlayShowAmt.Name = "chkCusPlayShowAmt";
            this.chkCusPlayShowAmt.TabIndex = 5;
            this.chkCusPlayShowAmt.Text = "客显显示金额说明";
            this.chkCusPlayShowAmt.UseVisualStyleBackColor = true;
            // 
            // chkOpenDrawerAftPay
            // 
            this.chkOpenDrawerAftPay.AutoSize = true;
            this.chkOpenDrawerAftPay.Location = new System.Drawing.Point(12, 166);
            this.chkOpenDrawerAftPay.Name = "chkOpenDrawerAftPay";
            this.chkOpenDrawerAftPay.TabIndex = 6;
            this.chkOpenDrawerAftPay.Text = "付款后打开钱箱";
            this.chkOpenDrawerAftPay.UseVisualStyleBackColor = true;
            // 
            // chkChooseDisPrcWay
            // 
            this.chkChooseDisPrcWay.AutoSize = true;
            this.chkChooseDisPrcWay.Location = new System.Drawing.Point(12, 196);
            this.chkChooseDisPrcWay.Name = "chkChooseDisPrcWay";
            this.chkChooseDisPrcWay.TabIndex = 7;
            this.chkChooseDisPrcWay.Text = "改价时选择折扣或改价方式";
            this.chkChooseDisPrcWay.UseVisualStyleBackColor = true;
            // 
            // chkItemNotExistComfirm
            // 
            this.chkItemNotExistComfirm.AutoSize = true;
            this.chkItemNotExistComfirm.Location = new System.Drawing.Point(12, 226);
            this.chkItemNotExistComfirm.Name = "chkItemNotExistComfirm";
            this.chkItemNotExistComfirm.TabIndex = 8;
            this.chkItemNotExistComfirm.Text = "商品不存在时提示";
            this.chkItemNotExistComfirm.UseVisualStyleBackColor = true;
            // 
            // chkSaleNumAdd
            // 
            this.chkSaleNumAdd.AutoSize = true;
            this.chkSaleNumAdd.Location = new System.Drawing.Point(12, 256);
            this.chkSaleNumAdd.Name = "chkSaleNumAdd";
            this.chkSaleNumAdd.TabIndex = 9;
            this.chkSaleNumAdd.Text = "相同商品数量累加";
            this.chkSaleNumAdd.UseVisualStyleBackColor = true;
            // 
            // chkDelItemByPlu
            // 
            this.chkDelItemByPlu.AutoSize = true;
            this.chkDelItemByPlu.Location = new System.Drawing.Point(300, 16);
            this.chkDelItemByPlu.Name = "chkDelItemByPlu";
            this.chkDelItemByPlu.TabIndex = 10;
            this.chkDelItemByPlu.Text = "按商品编码删除商品";
            this.chkDelItemByPlu.UseVisualStyleBackColor = true;
            // 
            // chkBanExitWithHungBill
            // 
            this.chkBanExitWithHungBill.AutoSize = true;
            this.chkBanExitWithHungBill.Location = new System.Drawing.Point(300, 46);
            this.chkBanExitWithHungBill.Name = "chkBanExitWithHungBill";
            this.chkBanExitWithHungBill.TabIndex = 11;
            this.chkBanExitWithHungBill.Text = "有挂单时禁止退出";
            this.chkBanExitWithHungBill.UseVisualStyleBackColor = true;
            // 
            // chkItemStockQty
            // 
            this.chkItemStockQty.AutoSize = true;
            this.chkItemStockQty.Location = new System.Drawing.Point(300, 76);
            this.chkItemStockQty.Name = "chkItemStockQty";
            this.chkItemStockQty.TabIndex = 12;
            this.chkItemStockQty.Text = "检查商品库存";
            this.chkItemStockQty.UseVisualStyleBackColor = true;
            // 
            // chkDisplayMinPrice
            // 
            this.chkDisplayMinPrice.AutoSize = true;
            this.chkDisplayMinPrice.Location = new System.Drawing.Point(300, 106);
            this.chkDisplayMinPrice.Name = "chkDisplayMinPrice";
            this.chkDisplayMinPrice.TabIndex = 13;
            this.chkDisplayMinPrice.Text = "显示最低售价";
            this.chkDisplayMinPrice.UseVisualStyleBackColor = true;
            // 
            // chkAddWeight
            // 
            this.chkAddWeight.AutoSize = true;
            this.chkAddWeight.Location = new System.Drawing.Point(300, 136);
            this.chkAddWeight.Name = "chkAddWeight";
            this.chkAddWeight.TabIndex = 14;
            this.chkAddWeight.Text = "称重商品不累加";
            this.chkAddWeight.UseVisualStyleBackColor = true;
            // 
            // chkQtyToKg
            // 
            this.chkQtyToKg.AutoSize = true;
            this.chkQtyToKg.Location = new System.Drawing.Point(300, 166);
            this.chkQtyToKg.Name = "chkQtyToKg";
            this.chkQtyToKg.TabIndex = 15;
            this.chkQtyToKg.Text = "数量按公斤显示";
            this.chkQtyToKg.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(300, 199);
            this.label1.Name = "label1";
            this.label1.Text = "最大挂单数:";
            // 
            // nudMaxHungBills
            // 
            this.nudMaxHungBills.Location = new System.Drawing.Point(420, 195);
            this.nudMaxHungBills.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudMaxHungBills.Name = "nudMaxHungBills";
            this.nudMaxHungBills.Size = new System.Drawing.Size(80, 21);
            this.nudMaxHungBills.TabIndex = 16;
            // 
            // tpSafe
            // 
            this.tpSafe.Controls.Add(this.chkEnableLocalLog);
            this.tpSafe.Controls.Add(this.chkEnableBillPrtLog);
            this.tpSafe.Controls.Add(this.chkEnableBillFlowLog);
            this.tpSafe.Controls.Add(this.chkEnablePOSStartLog);
            this.tpSafe.Controls.Add(this.label45);
            this.tpSafe.Controls.Add(this.nudSystemRest);
            this.tpSafe.Controls.Add(this.label17);
            this.tpSafe.Controls.Add(this.nudScreenSaveTime);
            this.tpSafe.Name = "tpSafe";
            this.tpSafe.Padding = new System.Windows.Forms.Padding(3);
            this.tpSafe.Size = new System.Drawing.Size(592, 462);
            this.tpSafe.Text = "安全设置";
            this.tpSafe.UseVisualStyleBackColor = true;
            // 
            // chkEnableLocalLog
            // 
            this.chkEnableLocalLog.AutoSize = true;
            this.chkEnableLocalLog.Location = new System.Drawing.Point(12, 16);
            this.chkEnableLocalLog.Name = "chkEnableLocalLog";
            this.chkEnableLocalLog.TabIndex = 1;
            this.chkEnableLocalLog.Text = "启用系统日志";
            this.chkEnableLocalLog.UseVisualStyleBackColor = true;
            // 
            // chkEnableBillPrtLog
            // 
            this.chkEnableBillPrtLog.AutoSize = true;
            this.chkEnableBillPrtLog.Location = new System.Drawing.Point(12, 46);
            this.chkEnableBillPrtLog.Name = "chkEnableBillPrtLog";
            this.chkEnableBillPrtLog.TabIndex = 2;
            this.chkEnableBillPrtLog.Text = "启用小票打印日志";
            this.chkEnableBillPrtLog.UseVisualStyleBackColor = true;
            // 
            // chkEnableBillFlowLog
            // 
            this.chkEnableBillFlowLog.AutoSize = true;
            this.chkEnableBillFlowLog.Location = new System.Drawing.Point(12, 76);
            this.chkEnableBillFlowLog.Name = "chkEnableBillFlowLog";
            this.chkEnableBillFlowLog.TabIndex = 3;
            this.chkEnableBillFlowLog.Text = "启用销售流水日志";
            this.chkEnableBillFlowLog.UseVisualStyleBackColor = true;
            // 
            // chkEnablePOSStartLog
            // 
            this.chkEnablePOSStartLog.AutoSize = true;
            this.chkEnablePOSStartLog.Location = new System.Drawing.Point(12, 106);
            this.chkEnablePOSStartLog.Name = "chkEnablePOSStartLog";
            this.chkEnablePOSStartLog.TabIndex = 4;
            this.chkEnablePOSStartLog.Text = "启用开机日志";
            this.chkEnablePOSStartLog.UseVisualStyleBackColor = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(12, 139);
            this.label45.Name = "label45";
            this.label45.Text = "锁屏时间(分钟):";
            // 
            // nudSystemRest
            // 
            this.nudSystemRest.Location = new System.Drawing.Point(132, 135);
            this.nudSystemRest.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudSystemRest.Name = "nudSystemRest";
            this.nudSystemRest.Size = new System.Drawing.Size(80, 21);
            this.nudSystemRest.TabIndex = 5;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 169);
            this.label17.Name = "label17";
            this.label17.Text = "屏保时间(分钟):";
            // 
            // nudScreenSaveTime
            // 
            this.nudScreenSaveTime.Location = new System.Drawing.Point(132, 165);
            this.nudScreenSaveTime.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudScreenSaveTime.Name = "nudScreenSaveTime";
            this.nudScreenSaveTime.Size = new System.Drawing.Size(80, 21);
            this.nudScreenSaveTime.TabIndex = 6;
            // 
            // tpPrtHead
            // 
            this.tpPrtHead.Controls.Add(this.label58);
            this.tpPrtHead.Controls.Add(this.numHeaderline);
            this.tpPrtHead.Controls.Add(this.label3);
            this.tpPrtHead.Controls.Add(this.txtTitle);
            this.tpPrtHead.Controls.Add(this.cbxTitleBigFont);
            this.tpPrtHead.Controls.Add(this.label4);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle1);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign1);
            this.tpPrtHead.Controls.Add(this.label2);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle2);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign2);
            this.tpPrtHead.Controls.Add(this.label6);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle3);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign3);
            this.tpPrtHead.Controls.Add(this.label5);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle4);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign4);
            this.tpPrtHead.Controls.Add(this.chkPosBranchNo);
            this.tpPrtHead.Controls.Add(this.chkPosBranchName);
            this.tpPrtHead.Controls.Add(this.chkPosStoreNo);
            this.tpPrtHead.Controls.Add(this.chkPosStoreName);
            this.tpPrtHead.Controls.Add(this.chkPosSaleManNo);
            this.tpPrtHead.Controls.Add(this.chkPosSaleManName);
            this.tpPrtHead.Controls.Add(this.chkPosOperNo);
            this.tpPrtHead.Controls.Add(this.chkPosOperName);
            this.tpPrtHead.Controls.Add(this.chkPosSheetNo);
            this.tpPrtHead.Controls.Add(this.chkPosTime);
            this.tpPrtHead.Controls.Add(this.chkPosTimeSecond);
            this.tpPrtHead.Name = "tpPrtHead";
            this.tpPrtHead.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtHead.Size = new System.Drawing.Size(592, 462);
            this.tpPrtHead.Text = "表头";
            this.tpPrtHead.UseVisualStyleBackColor = true;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(12, 19);
            this.label58.Name = "label58";
            this.label58.Text = "表头空行数:";
            // 
            // numHeaderline
            // 
            this.numHeaderline.Location = new System.Drawing.Point(132, 15);
            this.numHeaderline.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numHeaderline.Name = "numHeaderline";
            this.numHeaderline.Size = new System.Drawing.Size(80, 21);
            this.numHeaderline.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 49);
            this.label3.Name = "label3";
            this.label3.Text = "标题:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(132, 45);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(250, 21);
            this.txtTitle.TabIndex = 2;
            // 
            // cbxTitleBigFont
            // 
            this.cbxTitleBigFont.AutoSize = true;
            this.cbxTitleBigFont.Location = new System.Drawing.Point(12, 76);
            this.cbxTitleBigFont.Name = "cbxTitleBigFont";
            this.cbxTitleBigFont.TabIndex = 3;
            this.cbxTitleBigFont.Text = "标题大字体";
            this.cbxTitleBigFont.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 109);
            this.label4.Name = "label4";
            this.label4.Text = "附加标题1:";
            // 
            // txtMoreTitle1
            // 
            this.txtMoreTitle1.Location = new System.Drawing.Point(132, 105);
            this.txtMoreTitle1.Name = "txtMoreTitle1";
            this.txtMoreTitle1.Size = new System.Drawing.Size(250, 21);
            this.txtMoreTitle1.TabIndex = 4;
            // 
            // cbbTitleAlign1
            // 
            this.cbbTitleAlign1.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign1.FormattingEnabled = true;
            this.cbbTitleAlign1.Location = new System.Drawing.Point(392, 105);
            this.cbbTitleAlign1.Name = "cbbTitleAlign1";
            this.cbbTitleAlign1.Size = new System.Drawing.Size(80, 21);
            this.cbbTitleAlign1.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 139);
            this.label2.Name = "label2";
            this.label2.Text = "附加标题2:";
            // 
            // txtMoreTitle2
            // 
            this.txtMoreTitle2.Location = new System.Drawing.Point(132, 135);
            this.txtMoreTitle2.Name = "txtMoreTitle2";
            this.txtMoreTitle2.Size = new System.Drawing.Size(250, 21);
            this.txtMoreTitle2.TabIndex = 6;
            // 
            // cbbTitleAlign2
            // 
            this.cbbTitleAlign2.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign2.FormattingEnabled = true;
            this.cbbTitleAlign2.Location = new System.Drawing.Point(392, 135);
            this.cbbTitleAlign2.Name = "cbbTitleAlign2";
            this.cbbTitleAlign2.Size = new System.Drawing.Size(80, 21);
            this.cbbTitleAlign2.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 169);
            this.label6.Name = "label6";
            this.label6.Text = "附加标题3:";
            // 
            // txtMoreTitle3
            // 
            this.txtMoreTitle3.Location = new System.Drawing.Point(132, 165);
            this.txtMoreTitle3.Name = "txtMoreTitle3";
            this.txtMoreTitle3.Size = new System.Drawing.Size(250, 21);
            this.txtMoreTitle3.TabIndex = 8;
            // 
            // cbbTitleAlign3
            // 
            this.cbbTitleAlign3.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign3.FormattingEnabled = true;
            this.cbbTitleAlign3.Location = new System.Drawing.Point(392, 165);
            this.cbbTitleAlign3.Name = "cbbTitleAlign3";
            this.cbbTitleAlign3.Size = new System.Drawing.Size(80, 21);
            this.cbbTitleAlign3.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 199);
            this.label5.Name = "label5";
            this.label5.Text = "附加标题4:";
            // 
            // txtMoreTitle4
            // 
            this.txtMoreTitle4.Location = new System.Drawing.Point(132, 195);
            this.txtMoreTitle4.Name = "txtMoreTitle4";
            this.txtMoreTitle4.Size = new System.Drawing.Size(250, 21);
            this.txtMoreTitle4.TabIndex = 10;
            // 
            // cbbTitleAlign4
            // 
            this.cbbTitleAlign4.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign4.FormattingEnabled = true;
            this.cbbTitleAlign4.Location = new System.Drawing.Point(392, 195);
            this.cbbTitleAlign4.Name = "cbbTitleAlign4";
            this.cbbTitleAlign4.Size = new System.Drawing.Size(80, 21);
            this.cbbTitleAlign4.TabIndex = 11;
            // 
            // chkPosBranchNo
            // 
            this.chkPosBranchNo.AutoSize = true;
            this.chkPosBranchNo.Location = new System.Drawing.Point(12, 226);
            this.chkPosBranchNo.Name = "chkPosBranchNo";
            this.chkPosBranchNo.TabIndex = 12;
            this.chkPosBranchNo.Text = "打印分店编码";
            this.chkPosBranchNo.UseVisualStyleBackColor = true;
            // 
            // chkPosBranchName
            // 
            this.chkPosBranchName.AutoSize = true;
            this.chkPosBranchName.Location = new System.Drawing.Point(12, 256);
            this.chkPosBranchName.Name = "chkPosBranchName";
            this.chkPosBranchName.TabIndex = 13;
            this.chkPosBranchName.Text = "打印分店名称";
            this.chkPosBranchName.UseVisualStyleBackColor = true;
            // 
            // chkPosStoreNo
            // 
            this.chkPosStoreNo.AutoSize = true;
            this.chkPosStoreNo.Location = new System.Drawing.Point(12, 286);
            this.chkPosStoreNo.Name = "chkPosStoreNo";
            this.chkPosStoreNo.TabIndex = 14;
            this.chkPosStoreNo.Text = "打印仓库编码";
            this.chkPosStoreNo.UseVisualStyleBackColor = true;
            // 
            // chkPosStoreName
            // 
            this.chkPosStoreName.AutoSize = true;
            this.chkPosStoreName.Location = new System.Drawing.Point(12, 316);
            this.chkPosStoreName.Name = "chkPosStoreName";
            this.chkPosStoreName.TabIndex = 15;
            this.chkPosStoreName.Text = "打印仓库名称";
            this.chkPosStoreName.UseVisualStyleBackColor = true;
            // 
            // chkPosSaleManNo
            // 
            this.chkPosSaleManNo.AutoSize = true;
            this.chkPosSaleManNo.Location = new System.Drawing.Point(300, 256);
            this.chkPosSaleManNo.Name = "chkPosSaleManNo";
            this.chkPosSaleManNo.TabIndex = 16;
            this.chkPosSaleManNo.Text = "打印营业员编码";
            this.chkPosSaleManNo.UseVisualStyleBackColor = true;
            // 
            // chkPosSaleManName
            // 
            this.chkPosSaleManName.AutoSize = true;
            this.chkPosSaleManName.Location = new System.Drawing.Point(300, 286);
            this.chkPosSaleManName.Name = "chkPosSaleManName";
            this.chkPosSaleManName.TabIndex = 17;
            this.chkPosSaleManName.Text = "打印营业员名称";
            this.chkPosSaleManName.UseVisualStyleBackColor = true;
            // 
            // chkPosOperNo
            // 
            this.chkPosOperNo.AutoSize = true;
            this.chkPosOperNo.Location = new System.Drawing.Point(300, 316);
            this.chkPosOperNo.Name = "chkPosOperNo";
            this.chkPosOperNo.TabIndex = 18;
            this.chkPosOperNo.Text = "打印收银员编码";
            this.chkPosOperNo.UseVisualStyleBackColor = true;
            // 
            // chkPosOperName
            // 
            this.chkPosOperName.AutoSize = true;
            this.chkPosOperName.Location = new System.Drawing.Point(300, 346);
            this.chkPosOperName.Name = "chkPosOperName";
            this.chkPosOperName.TabIndex = 19;
            this.chkPosOperName.Text = "打印收银员名称";
            this.chkPosOperName.UseVisualStyleBackColor = true;
            // 
            // chkPosSheetNo
            // 
            this.chkPosSheetNo.AutoSize = true;
            this.chkPosSheetNo.Location = new System.Drawing.Point(300, 376);
            this.chkPosSheetNo.Name = "chkPosSheetNo";
            this.chkPosSheetNo.TabIndex = 20;
            this.chkPosSheetNo.Text = "打印小票单号";
            this.chkPosSheetNo.UseVisualStyleBackColor = true;
            // 
            // chkPosTime
            // 
            this.chkPosTime.AutoSize = true;
            this.chkPosTime.Location = new System.Drawing.Point(300, 406);
            this.chkPosTime.Name = "chkPosTime";
            this.chkPosTime.TabIndex = 21;
            this.chkPosTime.Text = "打印时间";
            this.chkPosTime.UseVisualStyleBackColor = true;
            // 
            // chkPosTimeSecond
            // 
            this.chkPosTimeSecond.AutoSize = true;
            this.chkPosTimeSecond.Location = new System.Drawing.Point(300, 436);
            this.chkPosTimeSecond.Name = "chkPosTimeSecond";
            this.chkPosTimeSecond.TabIndex = 22;
            this.chkPosTimeSecond.Text = "时间精确到秒";
            this.chkPosTimeSecond.UseVisualStyleBackColor = true;
            // 
            // tpPrtDetail
            // 
            this.tpPrtDetail.Controls.Add(this.rbSubNO);
            this.tpPrtDetail.Controls.Add(this.rbNo);
            this.tpPrtDetail.Controls.Add(this.rbFullNo);
            this.tpPrtDetail.Controls.Add(this.rbSubName);
            this.tpPrtDetail.Controls.Add(this.cbPrtCnLine);
            this.tpPrtDetail.Controls.Add(this.cbGifItem);
            this.tpPrtDetail.Controls.Add(this.cbItemNo);
            this.tpPrtDetail.Controls.Add(this.chkPrtSource);
            this.tpPrtDetail.Controls.Add(this.ckhPrtRowDicount);
            this.tpPrtDetail.Controls.Add(this.chkIsPromotionFlag);
            this.tpPrtDetail.Controls.Add(this.ckhPrtMemo);
            this.tpPrtDetail.Name = "tpPrtDetail";
            this.tpPrtDetail.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtDetail.Size = new System.Drawing.Size(592, 462);
            this.tpPrtDetail.Text = "表体";
            this.tpPrtDetail.UseVisualStyleBackColor = true;
            // 
            // rbSubNO
            // 
            this.rbSubNO.AutoSize = true;
            this.rbSubNO.Location = new System.Drawing.Point(12, 16);
            this.rbSubNO.Name = "rbSubNO";
            this.rbSubNO.TabIndex = 1;
            this.rbSubNO.Text = "打印商品自编码";
            this.rbSubNO.UseVisualStyleBackColor = true;
            // 
            // rbNo
            // 
            this.rbNo.AutoSize = true;
            this.rbNo.Location = new System.Drawing.Point(12, 46);
            this.rbNo.Name = "rbNo";
            this.rbNo.TabIndex = 2;
            this.rbNo.Text = "打印商品编码";
            this.rbNo.UseVisualStyleBackColor = true;
            // 
            // rbFullNo
            // 
            this.rbFullNo.AutoSize = true;
            this.rbFullNo.Location = new System.Drawing.Point(12, 76);
            this.rbFullNo.Name = "rbFullNo";
            this.rbFullNo.TabIndex = 3;
            this.rbFullNo.Text = "打印商品全称";
            this.rbFullNo.UseVisualStyleBackColor = true;
            // 
            // rbSubName
            // 
            this.rbSubName.AutoSize = true;
            this.rbSubName.Location = new System.Drawing.Point(12, 106);
            this.rbSubName.Name = "rbSubName";
            this.rbSubName.TabIndex = 4;
            this.rbSubName.Text = "打印商品简称";
            this.rbSubName.UseVisualStyleBackColor = true;
            // 
            // cbPrtCnLine
            // 
            this.cbPrtCnLine.AutoSize = true;
            this.cbPrtCnLine.Location = new System.Drawing.Point(300, 16);
            this.cbPrtCnLine.Name = "cbPrtCnLine";
            this.cbPrtCnLine.TabIndex = 5;
            this.cbPrtCnLine.Text = "打印中文行";
            this.cbPrtCnLine.UseVisualStyleBackColor = true;
            // 
            // cbGifItem
            // 
            this.cbGifItem.AutoSize = true;
            this.cbGifItem.Location = new System.Drawing.Point(300, 46);
            this.cbGifItem.Name = "cbGifItem";
            this.cbGifItem.TabIndex = 6;
            this.cbGifItem.Text = "打印赠品标记";
            this.cbGifItem.UseVisualStyleBackColor = true;
            // 
            // cbItemNo
            // 
            this.cbItemNo.AutoSize = true;
            this.cbItemNo.Location = new System.Drawing.Point(300, 76);
            this.cbItemNo.Name = "cbItemNo";
            this.cbItemNo.TabIndex = 7;
            this.cbItemNo.Text = "打印商品编码";
            this.cbItemNo.UseVisualStyleBackColor = true;
            // 
            // chkPrtSource
            // 
            this.chkPrtSource.AutoSize = true;
            this.chkPrtSource.Location = new System.Drawing.Point(300, 106);
            this.chkPrtSource.Name = "chkPrtSource";
            this.chkPrtSource.TabIndex = 8;
            this.chkPrtSource.Text = "打印原价";
            this.chkPrtSource.UseVisualStyleBackColor = true;
            // 
            // ckhPrtRowDicount
            // 
            this.ckhPrtRowDicount.AutoSize = true;
            this.ckhPrtRowDicount.Location = new System.Drawing.Point(300, 136);
            this.ckhPrtRowDicount.Name = "ckhPrtRowDicount";
            this.ckhPrtRowDicount.TabIndex = 9;
            this.ckhPrtRowDicount.Text = "打印行折扣";
            this.ckhPrtRowDicount.UseVisualStyleBackColor = true;
            // 
            // chkIsPromotionFlag
            // 
            this.chkIsPromotionFlag.AutoSize = true;
            this.chkIsPromotionFlag.Location = new System.Drawing.Point(300, 166);
            this.chkIsPromotionFlag.Name = "chkIsPromotionFlag";
            this.chkIsPromotionFlag.TabIndex = 10;
            this.chkIsPromotionFlag.Text = "打印促销标记";
            this.chkIsPromotionFlag.UseVisualStyleBackColor = true;
            // 
            // ckhPrtMemo
            // 
            this.ckhPrtMemo.AutoSize = true;
            this.ckhPrtMemo.Location = new System.Drawing.Point(300, 196);
            this.ckhPrtMemo.Name = "ckhPrtMemo";
            this.ckhPrtMemo.TabIndex = 11;
            this.ckhPrtMemo.Text = "打印备注";
            this.ckhPrtMemo.UseVisualStyleBackColor = true;
            // 
            // tpPrtFooter
            // 
            this.tpPrtFooter.Controls.Add(this.label13);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot1);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign1);
            this.tpPrtFooter.Controls.Add(this.label12);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot2);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign2);
            this.tpPrtFooter.Controls.Add(this.label11);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot3);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign3);
            this.tpPrtFooter.Controls.Add(this.label9);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot4);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign4);
            this.tpPrtFooter.Controls.Add(this.label15);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot5);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign5);
            this.tpPrtFooter.Controls.Add(this.label14);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot6);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign6);
            this.tpPrtFooter.Controls.Add(this.label20);
            this.tpPrtFooter.Controls.Add(this.numEmptyline);
            this.tpPrtFooter.Controls.Add(this.chkPrtNoSpec);
            this.tpPrtFooter.Controls.Add(this.chkPrtAllAmt);
            this.tpPrtFooter.Controls.Add(this.chkPosPrtChange);
            this.tpPrtFooter.Controls.Add(this.chkIsPrtDis);
            this.tpPrtFooter.Controls.Add(this.chkPosPrintChg);
            this.tpPrtFooter.Controls.Add(this.cbbPayOtherZh);
            this.tpPrtFooter.Controls.Add(this.cbbPrtEVMETOR);
            this.tpPrtFooter.Name = "tpPrtFooter";
            this.tpPrtFooter.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtFooter.Size = new System.Drawing.Size(592, 462);
            this.tpPrtFooter.Text = "表尾";
            this.tpPrtFooter.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 19);
            this.label13.Name = "label13";
            this.label13.Text = "表尾1:";
            // 
            // txtMoreFoot1
            // 
            this.txtMoreFoot1.Location = new System.Drawing.Point(132, 15);
            this.txtMoreFoot1.Name = "txtMoreFoot1";
            this.txtMoreFoot1.Size = new System.Drawing.Size(250, 21);
            this.txtMoreFoot1.TabIndex = 1;
            // 
            // cbbFootAlign1
            // 
            this.cbbFootAlign1.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign1.FormattingEnabled = true;
            this.cbbFootAlign1.Location = new System.Drawing.Point(392, 15);
            this.cbbFootAlign1.Name = "cbbFootAlign1";
            this.cbbFootAlign1.Size = new System.Drawing.Size(80, 21);
            this.cbbFootAlign1.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 49);
            this.label12.Name = "label12";
            this.label12.Text = "表尾2:";
            // 
            // txtMoreFoot2
            // 
            this.txtMoreFoot2.Location = new System.Drawing.Point(132, 45);
            this.txtMoreFoot2.Name = "txtMoreFoot2";
            this.txtMoreFoot2.Size = new System.Drawing.Size(250, 21);
            this.txtMoreFoot2.TabIndex = 3;
            // 
            // cbbFootAlign2
            // 
            this.cbbFootAlign2.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign2.FormattingEnabled = true;
            this.cbbFootAlign2.Location = new System.Drawing.Point(392, 45);
            this.cbbFootAlign2.Name = "cbbFootAlign2";
            this.cbbFootAlign2.Size = new System.Drawing.Size(80, 21);
            this.cbbFootAlign2.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 79);
            this.label11.Name = "label11";
            this.label11.Text = "表尾3:";
            // 
            // txtMoreFoot3
            // 
            this.txtMoreFoot3.Location = new System.Drawing.Point(132, 75);
            this.txtMoreFoot3.Name = "txtMoreFoot3";
            this.txtMoreFoot3.Size = new System.Drawing.Size(250, 21);
            this.txtMoreFoot3.TabIndex = 5;
            // 
            // cbbFootAlign3
            // 
            this.cbbFootAlign3.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign3.FormattingEnabled = true;
            this.cbbFootAlign3.Location = new System.Drawing.Point(392, 75);
            this.cbbFootAlign3.Name = "cbbFootAlign3";
            this.cbbFootAlign3.Size = new System.Drawing.Size(80, 21);
            this.cbbFootAlign3.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 109);
            this.label9.Name = "label9";
            this.label9.Text = "表尾4:";
            // 
            // txtMoreFoot4
            // 
            this.txtMoreFoot4.Location = new System.Drawing.Point(132, 105);
            this.txtMoreFoot4.Name = "txtMoreFoot4";
            this.txtMoreFoot4.Size = new System.Drawing.Size(250, 21);
            this.txtMoreFoot4.TabIndex = 7;
            // 
            // cbbFootAlign4
            // 
            this.cbbFootAlign4.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign4.FormattingEnabled = true;
            this.cbbFootAlign4.Location = new System.Drawing.Point(392, 105);
            this.cbbFootAlign4.Name = "cbbFootAlign4";
            this.cbbFootAlign4.Size = new System.Drawing.Size(80, 21);
            this.cbbFootAlign4.TabIndex = 8;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 139);
            this.label15.Name = "label15";
            this.label15.Text = "表尾5:";
            // 
            // txtMoreFoot5
            // 
            this.txtMoreFoot5.Location = new System.Drawing.Point(132, 135);
            this.txtMoreFoot5.Name = "txtMoreFoot5";
            this.txtMoreFoot5.Size = new System.Drawing.Size(250, 21);
            this.txtMoreFoot5.TabIndex = 9;
            // 
            // cbbFootAlign5
            // 
            this.cbbFootAlign5.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign5.FormattingEnabled = true;
            this.cbbFootAlign5.Location = new System.Drawing.Point(392, 135);
            this.cbbFootAlign5.Name = "cbbFootAlign5";
            this.cbbFootAlign5.Size = new System.Drawing.Size(80, 21);
            this.cbbFootAlign5.TabIndex = 10;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 169);
            this.label14.Name = "label14";
            this.label14.Text = "表尾6:";
            // 
            // txtMoreFoot6
            // 
            this.txtMoreFoot6.Location = new System.Drawing.Point(132, 165);
            this.txtMoreFoot6.Name = "txtMoreFoot6";
            this.txtMoreFoot6.Size = new System.Drawing.Size(250, 21);
            this.txtMoreFoot6.TabIndex = 11;
            // 
            // cbbFootAlign6
            // 
            this.cbbFootAlign6.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign6.FormattingEnabled = true;
            this.cbbFootAlign6.Location = new System.Drawing.Point(392, 165);
            this.cbbFootAlign6.Name = "cbbFootAlign6";
            this.cbbFootAlign6.Size = new System.Drawing.Size(80, 21);
            this.cbbFootAlign6.TabIndex = 12;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 199);
            this.label20.Name = "label20";
            this.label20.Text = "表尾空行数:";
            // 
            // numEmptyline
            // 
            this.numEmptyline.Location = new System.Drawing.Point(132, 195);
            this.numEmptyline.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numEmptyline.Name = "numEmptyline";
            this.numEmptyline.Size = new System.Drawing.Size(80, 21);
            this.numEmptyline.TabIndex = 13;
            // 
            // chkPrtNoSpec
            // 
            this.chkPrtNoSpec.AutoSize = true;
            this.chkPrtNoSpec.Location = new System.Drawing.Point(12, 226);
            this.chkPrtNoSpec.Name = "chkPrtNoSpec";
            this.chkPrtNoSpec.TabIndex = 14;
            this.chkPrtNoSpec.Text = "打印原价合计";
            this.chkPrtNoSpec.UseVisualStyleBackColor = true;
            // 
            // chkPrtAllAmt
            // 
            this.chkPrtAllAmt.AutoSize = true;
            this.chkPrtAllAmt.Location = new System.Drawing.Point(12, 256);
            this.chkPrtAllAmt.Name = "chkPrtAllAmt";
            this.chkPrtAllAmt.TabIndex = 15;
            this.chkPrtAllAmt.Text = "打印合计金额";
            this.chkPrtAllAmt.UseVisualStyleBackColor = true;
            // 
            // chkPosPrtChange
            // 
            this.chkPosPrtChange.AutoSize = true;
            this.chkPosPrtChange.Location = new System.Drawing.Point(12, 286);
            this.chkPosPrtChange.Name = "chkPosPrtChange";
            this.chkPosPrtChange.TabIndex = 16;
            this.chkPosPrtChange.Text = "打印找零";
            this.chkPosPrtChange.UseVisualStyleBackColor = true;
            // 
            // chkIsPrtDis
            // 
            this.chkIsPrtDis.AutoSize = true;
            this.chkIsPrtDis.Location = new System.Drawing.Point(12, 316);
            this.chkIsPrtDis.Name = "chkIsPrtDis";
            this.chkIsPrtDis.TabIndex = 17;
            this.chkIsPrtDis.Text = "打印优惠金额";
            this.chkIsPrtDis.UseVisualStyleBackColor = true;
            // 
            // chkPosPrintChg
            // 
            this.chkPosPrintChg.AutoSize = true;
            this.chkPosPrintChg.Location = new System.Drawing.Point(300, 256);
            this.chkPosPrintChg.Name = "chkPosPrintChg";
            this.chkPosPrintChg.TabIndex = 18;
            this.chkPosPrintChg.Text = "打印找赎";
            this.chkPosPrintChg.UseVisualStyleBackColor = true;
            // 
            // cbbPayOtherZh
            // 
            this.cbbPayOtherZh.AutoSize = true;
            this.cbbPayOtherZh.Location = new System.Drawing.Point(300, 286);
            this.cbbPayOtherZh.Name = "cbbPayOtherZh";
            this.cbbPayOtherZh.TabIndex = 19;
            this.cbbPayOtherZh.Text = "其它付款方式找零";
            this.cbbPayOtherZh.UseVisualStyleBackColor = true;
            // 
            // cbbPrtEVMETOR
            // 
            this.cbbPrtEVMETOR.AutoSize = true;
            this.cbbPrtEVMETOR.Location = new System.Drawing.Point(300, 316);
            this.cbbPrtEVMETOR.Name = "cbbPrtEVMETOR";
            this.cbbPrtEVMETOR.TabIndex = 20;
            this.cbbPrtEVMETOR.Text = "打印机直接输出";
            this.cbbPrtEVMETOR.UseVisualStyleBackColor = true;
            // 
            // tpPrtFormat
            // 
            this.tpPrtFormat.Controls.Add(this.lblPrtWidth);
            this.tpPrtFormat.Controls.Add(this.combPrtWidth);
            this.tpPrtFormat.Controls.Add(this.lblItemHeader);
            this.tpPrtFormat.Controls.Add(this.cbItemName);
            this.tpPrtFormat.Controls.Add(this.emItemName);
            this.tpPrtFormat.Controls.Add(this.cbItemNum);
            this.tpPrtFormat.Controls.Add(this.emItemNum);
            this.tpPrtFormat.Controls.Add(this.cbItemPrice);
            this.tpPrtFormat.Controls.Add(this.emItemPrice);
            this.tpPrtFormat.Controls.Add(this.cbItemAmt);
            this.tpPrtFormat.Controls.Add(this.emItemAmt);
            this.tpPrtFormat.Controls.Add(this.label7);
            this.tpPrtFormat.Controls.Add(this.cbPayTips);
            this.tpPrtFormat.Controls.Add(this.emPayTips);
            this.tpPrtFormat.Controls.Add(this.cbPayName);
            this.tpPrtFormat.Controls.Add(this.emPayName);
            this.tpPrtFormat.Controls.Add(this.cbPayAmt);
            this.tpPrtFormat.Controls.Add(this.emPayAmt);
            this.tpPrtFormat.Controls.Add(this.chkIsPrintAtOnce);
            this.tpPrtFormat.Controls.Add(this.chkIsPrtAfterPay);
            this.tpPrtFormat.Controls.Add(this.chkIsPrtHangBill);
            this.tpPrtFormat.Controls.Add(this.label16);
            this.tpPrtFormat.Controls.Add(this.nudBillPrtNum);
            this.tpPrtFormat.Controls.Add(this.label83);
            this.tpPrtFormat.Controls.Add(this.numDropDown);
            this.tpPrtFormat.Name = "tpPrtFormat";
            this.tpPrtFormat.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtFormat.Size = new System.Drawing.Size(592, 462);
            this.tpPrtFormat.Text = "格式";
            this.tpPrtFormat.UseVisualStyleBackColor = true;
            // 
            // lblPrtWidth
            // 
            this.lblPrtWidth.AutoSize = true;
            this.lblPrtWidth.Location = new System.Drawing.Point(12, 19);
            this.lblPrtWidth.Name = "lblPrtWidth";
            this.lblPrtWidth.Text = "纸宽:";
            // 
            // combPrtWidth
            // 
            this.combPrtWidth.Items.AddRange(new object[] {
            "40个字符(大于70mm)",
            "32个字符(58mm)"});
            this.combPrtWidth.FormattingEnabled = true;
            this.combPrtWidth.Location = new System.Drawing.Point(132, 15);
            this.combPrtWidth.Name = "combPrtWidth";
            this.combPrtWidth.Size = new System.Drawing.Size(160, 21);
            this.combPrtWidth.TabIndex = 1;
            this.combPrtWidth.SelectedIndexChanged += new System.EventHandler(this.combPrtWidth_SelectedIndexChanged);
            // 
            // lblItemHeader
            // 
            this.lblItemHeader.AutoSize = true;
            this.lblItemHeader.Location = new System.Drawing.Point(12, 49);
            this.lblItemHeader.Name = "lblItemHeader";
            this.lblItemHeader.Text = "商品行(打印/宽度):";
            // 
            // cbItemName
            // 
            this.cbItemName.AutoSize = true;
            this.cbItemName.Location = new System.Drawing.Point(24, 76);
            this.cbItemName.Name = "cbItemName";
            this.cbItemName.TabIndex = 2;
            this.cbItemName.Text = "品名";
            this.cbItemName.UseVisualStyleBackColor = true;
            // 
            // emItemName
            // 
            this.emItemName.Location = new System.Drawing.Point(132, 75);
            this.emItemName.Mask = "99";
            this.emItemName.Name = "emItemName";
            this.emItemName.Size = new System.Drawing.Size(40, 21);
            this.emItemName.TabIndex = 3;
            // 
            // cbItemNum
            // 
            this.cbItemNum.AutoSize = true;
            this.cbItemNum.Location = new System.Drawing.Point(24, 106);
            this.cbItemNum.Name = "cbItemNum";
            this.cbItemNum.TabIndex = 4;
            this.cbItemNum.Text = "数量";
            this.cbItemNum.UseVisualStyleBackColor = true;
            // 
            // emItemNum
            // 
            this.emItemNum.Location = new System.Drawing.Point(132, 105);
            this.emItemNum.Mask = "99";
            this.emItemNum.Name = "emItemNum";
            this.emItemNum.Size = new System.Drawing.Size(40, 21);
            this.emItemNum.TabIndex = 5;
            // 
            // cbItemPrice
            // 
            this.cbItemPrice.AutoSize = true;
            this.cbItemPrice.Location = new System.Drawing.Point(24, 136);
            this.cbItemPrice.Name = "cbItemPrice";
            this.cbItemPrice.TabIndex = 6;
            this.cbItemPrice.Text = "单价";
            this.cbItemPrice.UseVisualStyleBackColor = true;
            // 
            // emItemPrice
            // 
            this.emItemPrice.Location = new System.Drawing.Point(132, 135);
            this.emItemPrice.Mask = "99";
            this.emItemPrice.Name = "emItemPrice";
            this.emItemPrice.Size = new System.Drawing.Size(40, 21);
            this.emItemPrice.TabIndex = 7;
            // 
            // cbItemAmt
            // 
            this.cbItemAmt.AutoSize = true;
            this.cbItemAmt.Location = new System.Drawing.Point(24, 166);
            this.cbItemAmt.Name = "cbItemAmt";
            this.cbItemAmt.TabIndex = 8;
            this.cbItemAmt.Text = "金额";
            this.cbItemAmt.UseVisualStyleBackColor = true;
            // 
            // emItemAmt
            // 
            this.emItemAmt.Location = new System.Drawing.Point(132, 165);
            this.emItemAmt.Mask = "99";
            this.emItemAmt.Name = "emItemAmt";
            this.emItemAmt.Size = new System.Drawing.Size(40, 21);
            this.emItemAmt.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 199);
            this.label7.Name = "label7";
            this.label7.Text = "付款行(打印/宽度):";
            // 
            // cbPayTips
            // 
            this.cbPayTips.AutoSize = true;
            this.cbPayTips.Location = new System.Drawing.Point(24, 226);
            this.cbPayTips.Name = "cbPayTips";
            this.cbPayTips.TabIndex = 10;
            this.cbPayTips.Text = "提示";
            this.cbPayTips.UseVisualStyleBackColor = true;
            // 
            // emPayTips
            // 
            this.emPayTips.Location = new System.Drawing.Point(132, 225);
            this.emPayTips.Mask = "99";
            this.emPayTips.Name = "emPayTips";
            this.emPayTips.Size = new System.Drawing.Size(40, 21);
            this.emPayTips.TabIndex = 11;
            // 
            // cbPayName
            // 
            this.cbPayName.AutoSize = true;
            this.cbPayName.Location = new System.Drawing.Point(24, 256);
            this.cbPayName.Name = "cbPayName";
            this.cbPayName.TabIndex = 12;
            this.cbPayName.Text = "付款方式";
            this.cbPayName.UseVisualStyleBackColor = true;
            // 
            // emPayName
            // 
            this.emPayName.Location = new System.Drawing.Point(132, 255);
            this.emPayName.Mask = "99";
            this.emPayName.Name = "emPayName";
            this.emPayName.Size = new System.Drawing.Size(40, 21);
            this.emPayName.TabIndex = 13;
            // 
            // cbPayAmt
            // 
            this.cbPayAmt.AutoSize = true;
            this.cbPayAmt.Location = new System.Drawing.Point(24, 286);
            this.cbPayAmt.Name = "cbPayAmt";
            this.cbPayAmt.TabIndex = 14;
            this.cbPayAmt.Text = "金额";
            this.cbPayAmt.UseVisualStyleBackColor = true;
            // 
            // emPayAmt
            // 
            this.emPayAmt.Location = new System.Drawing.Point(132, 285);
            this.emPayAmt.Mask = "99";
            this.emPayAmt.Name = "emPayAmt";
            this.emPayAmt.Size = new System.Drawing.Size(40, 21);
            this.emPayAmt.TabIndex = 15;
            // 
            // chkIsPrintAtOnce
            // 
            this.chkIsPrintAtOnce.AutoSize = true;
            this.chkIsPrintAtOnce.Location = new System.Drawing.Point(300, 16);
            this.chkIsPrintAtOnce.Name = "chkIsPrintAtOnce";
            this.chkIsPrintAtOnce.TabIndex = 16;
            this.chkIsPrintAtOnce.Text = "逐行即时打印";
            this.chkIsPrintAtOnce.UseVisualStyleBackColor = true;
            this.chkIsPrintAtOnce.CheckedChanged += new System.EventHandler(this.chkIsPrintAtOnce_CheckedChanged);
            // 
            // chkIsPrtAfterPay
            // 
            this.chkIsPrtAfterPay.AutoSize = true;
            this.chkIsPrtAfterPay.Location = new System.Drawing.Point(300, 46);
            this.chkIsPrtAfterPay.Name = "chkIsPrtAfterPay";
            this.chkIsPrtAfterPay.TabIndex = 17;
            this.chkIsPrtAfterPay.Text = "付款后打印";
            this.chkIsPrtAfterPay.UseVisualStyleBackColor = true;
            this.chkIsPrtAfterPay.CheckedChanged += new System.EventHandler(this.chkIsPrtAfterPay_CheckedChanged);
            // 
            // chkIsPrtHangBill
            // 
            this.chkIsPrtHangBill.AutoSize = true;
            this.chkIsPrtHangBill.Location = new System.Drawing.Point(300, 76);
            this.chkIsPrtHangBill.Name = "chkIsPrtHangBill";
            this.chkIsPrtHangBill.TabIndex = 18;
            this.chkIsPrtHangBill.Text = "挂单时打印";
            this.chkIsPrtHangBill.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(300, 109);
            this.label16.Name = "label16";
            this.label16.Text = "打印份数:";
            // 
            // nudBillPrtNum
            // 
            this.nudBillPrtNum.Location = new System.Drawing.Point(420, 105);
            this.nudBillPrtNum.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.nudBillPrtNum.Name = "nudBillPrtNum";
            this.nudBillPrtNum.Size = new System.Drawing.Size(60, 21);
            this.nudBillPrtNum.TabIndex = 19;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(300, 139);
            this.label83.Name = "label83";
            this.label83.Text = "数量小数位:";
            // 
            // numDropDown
            // 
            this.numDropDown.Location = new System.Drawing.Point(420, 135);
            this.numDropDown.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numDropDown.Name = "numDropDown";
            this.numDropDown.Size = new System.Drawing.Size(60, 21);
            this.numDropDown.TabIndex = 20;
            // 
            // tpPrinter
            // 
            this.tpPrinter.Controls.Add(this.label19);
            this.tpPrinter.Controls.Add(this.combPrintName);
            this.tpPrinter.Controls.Add(this.btnPrinterAdd);
            this.tpPrinter.Controls.Add(this.btnPrinterEdit);
            this.tpPrinter.Controls.Add(this.label18);
            this.tpPrinter.Controls.Add(this.combPrintPort);
            this.tpPrinter.Controls.Add(this.chkWinPriner);
            this.tpPrinter.Controls.Add(this.label21);
            this.tpPrinter.Controls.Add(this.combWinPriner);
            this.tpPrinter.Controls.Add(this.label22);
            this.tpPrinter.Controls.Add(this.numFontSize);
            this.tpPrinter.Controls.Add(this.chkWinPrinerCashBox);
            this.tpPrinter.Controls.Add(this.btnPrintTest);
            this.tpPrinter.Name = "tpPrinter";
            this.tpPrinter.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrinter.Size = new System.Drawing.Size(592, 462);
            this.tpPrinter.Text = "打印机";
            this.tpPrinter.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 19);
            this.label19.Name = "label19";
            this.label19.Text = "打印机:";
            // 
            // combPrintName
            // 
            this.combPrintName.Items.AddRange(new object[] {
            "NONE"});
            this.combPrintName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPrintName.FormattingEnabled = true;
            this.combPrintName.Location = new System.Drawing.Point(132, 15);
            this.combPrintName.Name = "combPrintName";
            this.combPrintName.Size = new System.Drawing.Size(150, 21);
            this.combPrintName.TabIndex = 1;
            // 
            // btnPrinterAdd
            // 
            this.btnPrinterAdd.Location = new System.Drawing.Point(290, 15);
            this.btnPrinterAdd.Name = "btnPrinterAdd";
            this.btnPrinterAdd.Size = new System.Drawing.Size(60, 28);
            this.btnPrinterAdd.TabIndex = 2;
            this.btnPrinterAdd.Text = "新增";
            this.btnPrinterAdd.UseVisualStyleBackColor = true;
            this.btnPrinterAdd.Click += new System.EventHandler(this.btnPrinterAdd_Click);
            // 
            // btnPrinterEdit
            // 
            this.btnPrinterEdit.Location = new System.Drawing.Point(356, 15);
            this.btnPrinterEdit.Name = "btnPrinterEdit";
            this.btnPrinterEdit.Size = new System.Drawing.Size(60, 28);
            this.btnPrinterEdit.TabIndex = 3;
            this.btnPrinterEdit.Text = "修改";
            this.btnPrinterEdit.UseVisualStyleBackColor = true;
            this.btnPrinterEdit.Click += new System.EventHandler(this.btnPrinterEdit_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 49);
            this.label18.Name = "label18";
            this.label18.Text = "端口:";
            // 
            // combPrintPort
            // 
            this.combPrintPort.Items.AddRange(new object[] {
            "NONE",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "LPT1"});
            this.combPrintPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPrintPort.FormattingEnabled = true;
            this.combPrintPort.Location = new System.Drawing.Point(132, 45);
            this.combPrintPort.Name = "combPrintPort";
            this.combPrintPort.Size = new System.Drawing.Size(150, 21);
            this.combPrintPort.TabIndex = 4;
            // 
            // chkWinPriner
            // 
            this.chkWinPriner.AutoSize = true;
            this.chkWinPriner.Location = new System.Drawing.Point(12, 76);
            this.chkWinPriner.Name = "chkWinPriner";
            this.chkWinPriner.TabIndex = 5;
            this.chkWinPriner.Text = "使用Windows打印机";
            this.chkWinPriner.UseVisualStyleBackColor = true;
            this.chkWinPriner.CheckedChanged += new System.EventHandler(this.chkWinPriner_CheckedChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(12, 109);
            this.label21.Name = "label21";
            this.label21.Text = "Windows打印机:";
            // 
            // combWinPriner
            // 
            this.combWinPriner.Items.AddRange(new object[] {
});
            this.combWinPriner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combWinPriner.FormattingEnabled = true;
            this.combWinPriner.Location = new System.Drawing.Point(132, 105);
            this.combWinPriner.Name = "combWinPriner";
            this.combWinPriner.Size = new System.Drawing.Size(250, 21);
            this.combWinPriner.TabIndex = 6;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 139);
            this.label22.Name = "label22";
            this.label22.Text = "字体大小:";
            // 
            // numFontSize
            // 
            this.numFontSize.Location = new System.Drawing.Point(132, 135);
            this.numFontSize.Maximum = new decimal(new int[] {
            72,
            0,
            0,
            0});
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.Size = new System.Drawing.Size(60, 21);
            this.numFontSize.TabIndex = 7;
            // 
            // chkWinPrinerCashBox
            // 
            this.chkWinPrinerCashBox.AutoSize = true;
            this.chkWinPrinerCashBox.Location = new System.Drawing.Point(12, 166);
            this.chkWinPrinerCashBox.Name = "chkWinPrinerCashBox";
            this.chkWinPrinerCashBox.TabIndex = 8;
            this.chkWinPrinerCashBox.Text = "钱箱接在Windows打印机上";
            this.chkWinPrinerCashBox.UseVisualStyleBackColor = true;
            // 
            // btnPrintTest
            // 
            this.btnPrintTest.Location = new System.Drawing.Point(12, 195);
            this.btnPrintTest.Name = "btnPrintTest";
            this.btnPrintTest.Size = new System.Drawing.Size(90, 28);
            this.btnPrintTest.TabIndex = 9;
            this.btnPrintTest.Text = "打印测试";
            this.btnPrintTest.UseVisualStyleBackColor = true;
            this.btnPrintTest.Click += new System.EventHandler(this.btnPrintTest_Click);
            // 
            // tpCashBox
            // 
            this.tpCashBox.Controls.Add(this.label23);
            this.tpCashBox.Controls.Add(this.combDrawerPort);
            this.tpCashBox.Controls.Add(this.label24);
            this.tpCashBox.Controls.Add(this.txtDrawerCommand);
            this.tpCashBox.Controls.Add(this.btnDefautCMD);
            this.tpCashBox.Controls.Add(this.btnTest);
            this.tpCashBox.Name = "tpCashBox";
            this.tpCashBox.Padding = new System.Windows.Forms.Padding(3);
            this.tpCashBox.Size = new System.Drawing.Size(592, 462);
            this.tpCashBox.Text = "钱箱";
            this.tpCashBox.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(12, 19);
            this.label23.Name = "label23";
            this.label23.Text = "钱箱端口:";
            // 
            // combDrawerPort
            // 
            this.combDrawerPort.Items.AddRange(new object[] {
            "NONE",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "LPT1"});
            this.combDrawerPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDrawerPort.FormattingEnabled = true;
            this.combDrawerPort.Location = new System.Drawing.Point(132, 15);
            this.combDrawerPort.Name = "combDrawerPort";
            this.combDrawerPort.Size = new System.Drawing.Size(150, 21);
            this.combDrawerPort.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(12, 49);
            this.label24.Name = "label24";
            this.label24.Text = "开钱箱指令:";
            // 
            // txtDrawerCommand
            // 
            this.txtDrawerCommand.Location = new System.Drawing.Point(132, 45);
            this.txtDrawerCommand.Name = "txtDrawerCommand";
            this.txtDrawerCommand.Size = new System.Drawing.Size(250, 21);
            this.txtDrawerCommand.TabIndex = 2;
            // 
            // btnDefautCMD
            // 
            this.btnDefautCMD.Location = new System.Drawing.Point(12, 75);
            this.btnDefautCMD.Name = "btnDefautCMD";
            this.btnDefautCMD.Size = new System.Drawing.Size(90, 28);
            this.btnDefautCMD.TabIndex = 3;
            this.btnDefautCMD.Text = "默认指令";
            this.btnDefautCMD.UseVisualStyleBackColor = true;
            this.btnDefautCMD.Click += new System.EventHandler(this.btnDefautCMD_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(120, 75);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(90, 28);
            this.btnTest.TabIndex = 4;
            this.btnTest.Text = "测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // tpDisplayer
            // 
            this.tpDisplayer.Controls.Add(this.label25);
            this.tpDisplayer.Controls.Add(this.combDisplayer);
            this.tpDisplayer.Controls.Add(this.btnDisplayerAdd);
            this.tpDisplayer.Controls.Add(this.btnDisplayerEdit);
            this.tpDisplayer.Controls.Add(this.label26);
            this.tpDisplayer.Controls.Add(this.combCustPort);
            this.tpDisplayer.Controls.Add(this.btnDispTest);
            this.tpDisplayer.Name = "tpDisplayer";
            this.tpDisplayer.Padding = new System.Windows.Forms.Padding(3);
            this.tpDisplayer.Size = new System.Drawing.Size(592, 462);
            this.tpDisplayer.Text = "客显";
            this.tpDisplayer.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(12, 19);
            this.label25.Name = "label25";
            this.label25.Text = "客显型号:";
            // 
            // combDisplayer
            // 
            this.combDisplayer.Items.AddRange(new object[] {
            "NONE"});
            this.combDisplayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDisplayer.FormattingEnabled = true;
            this.combDisplayer.Location = new System.Drawing.Point(132, 15);
            this.combDisplayer.Name = "combDisplayer";
            this.combDisplayer.Size = new System.Drawing.Size(150, 21);
            this.combDisplayer.TabIndex = 1;
            // 
            // btnDisplayerAdd
            // 
            this.btnDisplayerAdd.Location = new System.Drawing.Point(290, 15);
            this.btnDisplayerAdd.Name = "btnDisplayerAdd";
            this.btnDisplayerAdd.Size = new System.Drawing.Size(60, 28);
            this.btnDisplayerAdd.TabIndex = 2;
            this.btnDisplayerAdd.Text = "新增";
            this.btnDisplayerAdd.UseVisualStyleBackColor = true;
            this.btnDisplayerAdd.Click += new System.EventHandler(this.btnDisplayerAdd_Click);
            // 
            // btnDisplayerEdit
            // 
            this.btnDisplayerEdit.Location = new System.Drawing.Point(356, 15);
            this.btnDisplayerEdit.Name = "btnDisplayerEdit";
            this.btnDisplayerEdit.Size = new System.Drawing.Size(60, 28);
            this.btnDisplayerEdit.TabIndex = 3;
            this.btnDisplayerEdit.Text = "修改";
            this.btnDisplayerEdit.UseVisualStyleBackColor = true;
            this.btnDisplayerEdit.Click += new System.EventHandler(this.btnDisplayerEdit_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(12, 49);
            this.label26.Name = "label26";
            this.label26.Text = "客显端口:";
            // 
            // combCustPort
            // 
            this.combCustPort.Items.AddRange(new object[] {
            "NONE",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "LPT1"});
            this.combCustPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combCustPort.FormattingEnabled = true;
            this.combCustPort.Location = new System.Drawing.Point(132, 45);
            this.combCustPort.Name = "combCustPort";
            this.combCustPort.Size = new System.Drawing.Size(150, 21);
            this.combCustPort.TabIndex = 4;
            // 
            // btnDispTest
            // 
            this.btnDispTest.Location = new System.Drawing.Point(12, 75);
            this.btnDispTest.Name = "btnDispTest";
            this.btnDispTest.Size = new System.Drawing.Size(90, 28);
            this.btnDispTest.TabIndex = 5;
            this.btnDispTest.Text = "测试";
            this.btnDispTest.UseVisualStyleBackColor = true;
            this.btnDispTest.Click += new System.EventHandler(this.btnDispTest_Click);
            // 
            // tpBalance
            // 
            this.tpBalance.Controls.Add(this.tcnBalance);
            this.tpBalance.Name = "tpBalance";
            this.tpBalance.Padding = new System.Windows.Forms.Padding(3);
            this.tpBalance.Size = new System.Drawing.Size(592, 462);
            this.tpBalance.Text = "条码秤";
            this.tpBalance.UseVisualStyleBackColor = true;
            // 
            // tcnBalance
            // 
            this.tcnBalance.Controls.Add(this.tpBalanceSet);
            this.tcnBalance.Controls.Add(this.tpBalanceItem);
            this.tcnBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcnBalance.Name = "tcnBalance";
            this.tcnBalance.SelectedIndex = 0;
            this.tcnBalance.TabIndex = 0;
            // 
            // tpBalanceSet
            // 
            this.tpBalanceSet.Controls.Add(this.label30);
            this.tpBalanceSet.Controls.Add(this.cbBBarscale);
            this.tpBalanceSet.Controls.Add(this.label64);
            this.tpBalanceSet.Controls.Add(this.cbBPartNo);
            this.tpBalanceSet.Controls.Add(this.label65);
            this.tpBalanceSet.Controls.Add(this.tBxFilename);
            this.tpBalanceSet.Controls.Add(this.cBxPlu);
            this.tpBalanceSet.Controls.Add(this.cBxFreshno);
            this.tpBalanceSet.Controls.Add(this.cBxTh);
            this.tpBalanceSet.Controls.Add(this.rBnFullname);
            this.tpBalanceSet.Controls.Add(this.rBnSubname);
            this.tpBalanceSet.Controls.Add(this.label59);
            this.tpBalanceSet.Controls.Add(this.tBxFreshno);
            this.tpBalanceSet.Controls.Add(this.label60);
            this.tpBalanceSet.Controls.Add(this.nUDFreshamt);
            this.tpBalanceSet.Controls.Add(this.label34);
            this.tpBalanceSet.Controls.Add(this.nUDDegLen);
            this.tpBalanceSet.Controls.Add(this.CBxCodefmt);
            this.tpBalanceSet.Controls.Add(this.label35);
            this.tpBalanceSet.Controls.Add(this.nUDWgtLen);
            this.tpBalanceSet.Controls.Add(this.btnGet);
            this.tpBalanceSet.Name = "tpBalanceSet";
            this.tpBalanceSet.Padding = new System.Windows.Forms.Padding(3);
            this.tpBalanceSet.Size = new System.Drawing.Size(592, 462);
            this.tpBalanceSet.Text = "参数";
            this.tpBalanceSet.UseVisualStyleBackColor = true;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(12, 19);
            this.label30.Name = "label30";
            this.label30.Text = "条码秤类型:";
            // 
            // cbBBarscale
            // 
            this.cbBBarscale.Items.AddRange(new object[] {
            "1:顶尖",
            "3",
            "6",
            "7:太航"});
            this.cbBBarscale.FormattingEnabled = true;
            this.cbBBarscale.Location = new System.Drawing.Point(132, 15);
            this.cbBBarscale.Name = "cbBBarscale";
            this.cbBBarscale.Size = new System.Drawing.Size(150, 21);
            this.cbBBarscale.TabIndex = 1;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(12, 49);
            this.label64.Name = "label64";
            this.label64.Text = "部门号:";
            // 
            // cbBPartNo
            // 
            this.cbBPartNo.Items.AddRange(new object[] {
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29"});
            this.cbBPartNo.FormattingEnabled = true;
            this.cbBPartNo.Location = new System.Drawing.Point(132, 45);
            this.cbBPartNo.Name = "cbBPartNo";
            this.cbBPartNo.Size = new System.Drawing.Size(80, 21);
            this.cbBPartNo.TabIndex = 2;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(12, 79);
            this.label65.Name = "label65";
            this.label65.Text = "导出文件:";
            // 
            // tBxFilename
            // 
            this.tBxFilename.Location = new System.Drawing.Point(132, 75);
            this.tBxFilename.Name = "tBxFilename";
            this.tBxFilename.Size = new System.Drawing.Size(160, 21);
            this.tBxFilename.TabIndex = 3;
            // 
            // cBxPlu
            // 
            this.cBxPlu.AutoSize = true;
            this.cBxPlu.Location = new System.Drawing.Point(12, 106);
            this.cBxPlu.Name = "cBxPlu";
            this.cBxPlu.TabIndex = 4;
            this.cBxPlu.Text = "商品编码作为PLU号";
            this.cBxPlu.UseVisualStyleBackColor = true;
            this.cBxPlu.CheckedChanged += new System.EventHandler(this.cBxPlu_CheckedChanged);
            // 
            // cBxFreshno
            // 
            this.cBxFreshno.AutoSize = true;
            this.cBxFreshno.Location = new System.Drawing.Point(12, 136);
            this.cBxFreshno.Name = "cBxFreshno";
            this.cBxFreshno.TabIndex = 5;
            this.cBxFreshno.Text = "PLU号加生鲜码";
            this.cBxFreshno.UseVisualStyleBackColor = true;
            // 
            // cBxTh
            // 
            this.cBxTh.AutoSize = true;
            this.cBxTh.Location = new System.Drawing.Point(12, 166);
            this.cBxTh.Name = "cBxTh";
            this.cBxTh.TabIndex = 6;
            this.cBxTh.Text = "文本格式";
            this.cBxTh.UseVisualStyleBackColor = true;
            // 
            // rBnFullname
            // 
            this.rBnFullname.AutoSize = true;
            this.rBnFullname.Location = new System.Drawing.Point(12, 196);
            this.rBnFullname.Name = "rBnFullname";
            this.rBnFullname.TabIndex = 7;
            this.rBnFullname.Text = "导出商品全称";
            this.rBnFullname.UseVisualStyleBackColor = true;
            // 
            // rBnSubname
            // 
            this.rBnSubname.AutoSize = true;
            this.rBnSubname.Location = new System.Drawing.Point(12, 226);
            this.rBnSubname.Name = "rBnSubname";
            this.rBnSubname.TabIndex = 8;
            this.rBnSubname.Text = "导出商品简称";
            this.rBnSubname.UseVisualStyleBackColor = true;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(300, 19);
            this.label59.Name = "label59";
            this.label59.Text = "生鲜码:";
            // 
            // tBxFreshno
            // 
            this.tBxFreshno.Location = new System.Drawing.Point(420, 15);
            this.tBxFreshno.Name = "tBxFreshno";
            this.tBxFreshno.Size = new System.Drawing.Size(80, 21);
            this.tBxFreshno.TabIndex = 9;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(300, 49);
            this.label60.Name = "label60";
            this.label60.Text = "金额长度:";
            // 
            // nUDFreshamt
            // 
            this.nUDFreshamt.Location = new System.Drawing.Point(420, 45);
            this.nUDFreshamt.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nUDFreshamt.Name = "nUDFreshamt";
            this.nUDFreshamt.Size = new System.Drawing.Size(60, 21);
            this.nUDFreshamt.TabIndex = 10;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(300, 79);
            this.label34.Name = "label34";
            this.label34.Text = "重量精确度:";
            // 
            // nUDDegLen
            // 
            this.nUDDegLen.Location = new System.Drawing.Point(420, 75);
            this.nUDDegLen.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nUDDegLen.Name = "nUDDegLen";
            this.nUDDegLen.Size = new System.Drawing.Size(60, 21);
            this.nUDDegLen.TabIndex = 11;
            // 
            // CBxCodefmt
            // 
            this.CBxCodefmt.AutoSize = true;
            this.CBxCodefmt.Location = new System.Drawing.Point(300, 106);
            this.CBxCodefmt.Name = "CBxCodefmt";
            this.CBxCodefmt.TabIndex = 12;
            this.CBxCodefmt.Text = "重量码格式";
            this.CBxCodefmt.UseVisualStyleBackColor = true;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(300, 139);
            this.label35.Name = "label35";
            this.label35.Text = "重量长度:";
            // 
            // nUDWgtLen
            // 
            this.nUDWgtLen.Location = new System.Drawing.Point(420, 135);
            this.nUDWgtLen.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nUDWgtLen.Name = "nUDWgtLen";
            this.nUDWgtLen.Size = new System.Drawing.Size(60, 21);
            this.nUDWgtLen.TabIndex = 13;
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(300, 165);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(90, 28);
            this.btnGet.TabIndex = 14;
            this.btnGet.Text = "导出文件";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // tpBalanceItem
            // 
            this.tpBalanceItem.Controls.Add(this.dGVSpitem);
            this.tpBalanceItem.Controls.Add(this.btnItemSelect);
            this.tpBalanceItem.Controls.Add(this.btnDelItem);
            this.tpBalanceItem.Controls.Add(this.btnSavItem);
            this.tpBalanceItem.Name = "tpBalanceItem";
            this.tpBalanceItem.Padding = new System.Windows.Forms.Padding(3);
            this.tpBalanceItem.Size = new System.Drawing.Size(592, 462);
            this.tpBalanceItem.Text = "商品";
            this.tpBalanceItem.UseVisualStyleBackColor = true;
            // 
            // dGVSpitem
            // 
            this.dGVSpitem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.flow,
            this.partno,
            this.id,
            this.item_no_t,
            this.item_subno,
            this.item_name_t,
            this.item_subname,
            this.usedate,
            this.weighing,
            this.bartype,
            this.unit,
            this.tare,
            this.packtype,
            this.packweight,
            this.packerror,
            this.base_price,
            this.price,
            this.sale_price,
            this.account,
            this.other1,
            this.other2,
            this.other3,
            this.other4,
            this.other5,
            this.other6,
            this.other7,
            this.other8});
            this.dGVSpitem.AllowUserToAddRows = false;
            this.dGVSpitem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVSpitem.Location = new System.Drawing.Point(6, 6);
            this.dGVSpitem.Name = "dGVSpitem";
            this.dGVSpitem.Size = new System.Drawing.Size(570, 380);
            this.dGVSpitem.TabIndex = 0;
            // 
            // flow
            // 
            this.flow.DataPropertyName = "flow";
            this.flow.HeaderText = "序号";
            this.flow.Name = "flow";
            // 
            // partno
            // 
            this.partno.DataPropertyName = "partno";
            this.partno.HeaderText = "部门";
            this.partno.Name = "partno";
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "PLU";
            this.id.Name = "id";
            // 
            // item_no_t
            // 
            this.item_no_t.DataPropertyName = "item_no";
            this.item_no_t.HeaderText = "商品编码";
            this.item_no_t.Name = "item_no_t";
            // 
            // item_subno
            // 
            this.item_subno.DataPropertyName = "item_subno";
            this.item_subno.HeaderText = "自编码";
            this.item_subno.Name = "item_subno";
            // 
            // item_name_t
            // 
            this.item_name_t.DataPropertyName = "item_name";
            this.item_name_t.HeaderText = "商品名称";
            this.item_name_t.Name = "item_name_t";
            // 
            // item_subname
            // 
            this.item_subname.DataPropertyName = "item_subname";
            this.item_subname.HeaderText = "简称";
            this.item_subname.Name = "item_subname";
            // 
            // usedate
            // 
            this.usedate.DataPropertyName = "usedate";
            this.usedate.HeaderText = "保质期";
            this.usedate.Name = "usedate";
            // 
            // weighing
            // 
            this.weighing.DataPropertyName = "weighing";
            this.weighing.HeaderText = "称重";
            this.weighing.Name = "weighing";
            // 
            // bartype
            // 
            this.bartype.DataPropertyName = "bartype";
            this.bartype.HeaderText = "条码类型";
            this.bartype.Name = "bartype";
            // 
            // unit
            // 
            this.unit.DataPropertyName = "unit";
            this.unit.HeaderText = "单位";
            this.unit.Name = "unit";
            // 
            // tare
            // 
            this.tare.DataPropertyName = "tare";
            this.tare.HeaderText = "皮重";
            this.tare.Name = "tare";
            // 
            // packtype
            // 
            this.packtype.DataPropertyName = "packtype";
            this.packtype.HeaderText = "包装类型";
            this.packtype.Name = "packtype";
            // 
            // packweight
            // 
            this.packweight.DataPropertyName = "packweight";
            this.packweight.HeaderText = "包装重量";
            this.packweight.Name = "packweight";
            // 
            // packerror
            // 
            this.packerror.DataPropertyName = "packerror";
            this.packerror.HeaderText = "包装误差";
            this.packerror.Name = "packerror";
            // 
            // base_price
            // 
            this.base_price.DataPropertyName = "base_price";
            this.base_price.HeaderText = "进价";
            this.base_price.Name = "base_price";
            // 
            // price
            // 
            this.price.DataPropertyName = "price";
            this.price.HeaderText = "原价";
            this.price.Name = "price";
            // 
            // sale_price
            // 
            this.sale_price.DataPropertyName = "sale_price";
            this.sale_price.HeaderText = "售价";
            this.sale_price.Name = "sale_price";
            // 
            // account
            // 
            this.account.DataPropertyName = "account";
            this.account.HeaderText = "折扣";
            this.account.Name = "account";
            // 
            // other1
            // 
            this.other1.DataPropertyName = "other1";
            this.other1.HeaderText = "其它1";
            this.other1.Name = "other1";
            // 
            // other2
            // 
            this.other2.DataPropertyName = "other2";
            this.other2.HeaderText = "其它2";
            this.other2.Name = "other2";
            // 
            // other3
            // 
            this.other3.DataPropertyName = "other3";
            this.other3.HeaderText = "其它3";
            this.other3.Name = "other3";
            // 
            // other4
            // 
            this.other4.DataPropertyName = "other4";
            this.other4.HeaderText = "其它4";
            this.other4.Name = "other4";
            // 
            // other5
            // 
            this.other5.DataPropertyName = "other5";
            this.other5.HeaderText = "其它5";
            this.other5.Name = "other5";
            // 
            // other6
            // 
            this.other6.DataPropertyName = "other6";
            this.other6.HeaderText = "其它6";
            this.other6.Name = "other6";
            // 
            // other7
            // 
            this.other7.DataPropertyName = "other7";
            this.other7.HeaderText = "其它7";
            this.other7.Name = "other7";
            // 
            // other8
            // 
            this.other8.DataPropertyName = "other8";
            this.other8.HeaderText = "其它8";
            this.other8.Name = "other8";
            // 
            // btnItemSelect
            // 
            this.btnItemSelect.Location = new System.Drawing.Point(6, 395);
            this.btnItemSelect.Name = "btnItemSelect";
            this.btnItemSelect.Size = new System.Drawing.Size(90, 28);
            this.btnItemSelect.TabIndex = 1;
            this.btnItemSelect.Text = "选择商品";
            this.btnItemSelect.UseVisualStyleBackColor = true;
            this.btnItemSelect.Click += new System.EventHandler(this.btnItemSelect_Click);
            // 
            // btnDelItem
            // 
            this.btnDelItem.Location = new System.Drawing.Point(106, 395);
            this.btnDelItem.Name = "btnDelItem";
            this.btnDelItem.Size = new System.Drawing.Size(90, 28);
            this.btnDelItem.TabIndex = 2;
            this.btnDelItem.Text = "删除";
            this.btnDelItem.UseVisualStyleBackColor = true;
            this.btnDelItem.Click += new System.EventHandler(this.btnDelItem_Click);
            // 
            // btnSavItem
            // 
            this.btnSavItem.Location = new System.Drawing.Point(206, 395);
            this.btnSavItem.Name = "btnSavItem";
            this.btnSavItem.Size = new System.Drawing.Size(90, 28);
            this.btnSavItem.TabIndex = 3;
            this.btnSavItem.Text = "保存";
            this.btnSavItem.UseVisualStyleBackColor = true;
            this.btnSavItem.Click += new System.EventHandler(this.btnSavItem_Click);
            // 
            // tpIcCard
            // 
            this.tpIcCard.Controls.Add(this.label41);
            this.tpIcCard.Controls.Add(this.combRWName);
            this.tpIcCard.Controls.Add(this.label42);
            this.tpIcCard.Controls.Add(this.combRWPort);
            this.tpIcCard.Controls.Add(this.label43);
            this.tpIcCard.Controls.Add(this.combRWBaudRate);
            this.tpIcCard.Name = "tpIcCard";
            this.tpIcCard.Padding = new System.Windows.Forms.Padding(3);
            this.tpIcCard.Size = new System.Drawing.Size(592, 462);
            this.tpIcCard.Text = "读卡器";
            this.tpIcCard.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(12, 19);
            this.label41.Name = "label41";
            this.label41.Text = "读卡器:";
            // 
            // combRWName
            // 
            this.combRWName.Items.AddRange(new object[] {
            "MW_RF35LT"});
            this.combRWName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combRWName.FormattingEnabled = true;
            this.combRWName.Location = new System.Drawing.Point(132, 15);
            this.combRWName.Name = "combRWName";
            this.combRWName.Size = new System.Drawing.Size(150, 21);
            this.combRWName.TabIndex = 1;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(12, 49);
            this.label42.Name = "label42";
            this.label42.Text = "端口:";
            // 
            // combRWPort
            // 
            this.combRWPort.Items.AddRange(new object[] {
            "NONE",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "LPT1"});
            this.combRWPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combRWPort.FormattingEnabled = true;
            this.combRWPort.Location = new System.Drawing.Point(132, 45);
            this.combRWPort.Name = "combRWPort";
            this.combRWPort.Size = new System.Drawing.Size(150, 21);
            this.combRWPort.TabIndex = 2;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(12, 79);
            this.label43.Name = "label43";
            this.label43.Text = "波特率:";
            // 
            // combRWBaudRate
            // 
            this.combRWBaudRate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.combRWBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combRWBaudRate.FormattingEnabled = true;
            this.combRWBaudRate.Location = new System.Drawing.Point(132, 75);
            this.combRWBaudRate.Name = "combRWBaudRate";
            this.combRWBaudRate.Size = new System.Drawing.Size(150, 21);
            this.combRWBaudRate.TabIndex = 3;
            // 
            // tpWeight
            // 
            this.tpWeight.Controls.Add(this.chkPricingScale);
            this.tpWeight.Controls.Add(this.label66);
            this.tpWeight.Controls.Add(this.combMachine);
            this.tpWeight.Controls.Add(this.label67);
            this.tpWeight.Controls.Add(this.combPort);
            this.tpWeight.Controls.Add(this.label68);
            this.tpWeight.Controls.Add(this.combBaudrate);
            this.tpWeight.Controls.Add(this.label69);
            this.tpWeight.Controls.Add(this.combDatabit);
            this.tpWeight.Controls.Add(this.label70);
            this.tpWeight.Controls.Add(this.combStopbit);
            this.tpWeight.Controls.Add(this.label71);
            this.tpWeight.Controls.Add(this.combCheck);
            this.tpWeight.Controls.Add(this.label72);
            this.tpWeight.Controls.Add(this.combBuf);
            this.tpWeight.Controls.Add(this.btnWeightText);
            this.tpWeight.Name = "tpWeight";
            this.tpWeight.Padding = new System.Windows.Forms.Padding(3);
            this.tpWeight.Size = new System.Drawing.Size(592, 462);
            this.tpWeight.Text = "计价秤";
            this.tpWeight.UseVisualStyleBackColor = true;
            // 
            // chkPricingScale
            // 
            this.chkPricingScale.AutoSize = true;
            this.chkPricingScale.Location = new System.Drawing.Point(12, 16);
            this.chkPricingScale.Name = "chkPricingScale";
            this.chkPricingScale.TabIndex = 1;
            this.chkPricingScale.Text = "启用计价秤取重";
            this.chkPricingScale.UseVisualStyleBackColor = true;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(12, 49);
            this.label66.Name = "label66";
            this.label66.Text = "计价秤型号:";
            // 
            // combMachine
            // 
            this.combMachine.Items.AddRange(new object[] {
            "NONE",
            "迪宝G100"});
            this.combMachine.FormattingEnabled = true;
            this.combMachine.Location = new System.Drawing.Point(132, 45);
            this.combMachine.Name = "combMachine";
            this.combMachine.Size = new System.Drawing.Size(150, 21);
            this.combMachine.TabIndex = 2;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(12, 79);
            this.label67.Name = "label67";
            this.label67.Text = "端口:";
            // 
            // combPort
            // 
            this.combPort.Items.AddRange(new object[] {
            "NONE",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "LPT1"});
            this.combPort.FormattingEnabled = true;
            this.combPort.Location = new System.Drawing.Point(132, 75);
            this.combPort.Name = "combPort";
            this.combPort.Size = new System.Drawing.Size(150, 21);
            this.combPort.TabIndex = 3;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(12, 109);
            this.label68.Name = "label68";
            this.label68.Text = "波特率:";
            // 
            // combBaudrate
            // 
            this.combBaudrate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600"});
            this.combBaudrate.FormattingEnabled = true;
            this.combBaudrate.Location = new System.Drawing.Point(132, 105);
            this.combBaudrate.Name = "combBaudrate";
            this.combBaudrate.Size = new System.Drawing.Size(150, 21);
            this.combBaudrate.TabIndex = 4;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(12, 139);
            this.label69.Name = "label69";
            this.label69.Text = "数据位:";
            // 
            // combDatabit
            // 
            this.combDatabit.Items.AddRange(new object[] {
            "6",
            "7",
            "8"});
            this.combDatabit.FormattingEnabled = true;
            this.combDatabit.Location = new System.Drawing.Point(132, 135);
            this.combDatabit.Name = "combDatabit";
            this.combDatabit.Size = new System.Drawing.Size(150, 21);
            this.combDatabit.TabIndex = 5;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(12, 169);
            this.label70.Name = "label70";
            this.label70.Text = "停止位:";
            // 
            // combStopbit
            // 
            this.combStopbit.Items.AddRange(new object[] {
            "1",
            "2"});
            this.combStopbit.FormattingEnabled = true;
            this.combStopbit.Location = new System.Drawing.Point(132, 165);
            this.combStopbit.Name = "combStopbit";
            this.combStopbit.Size = new System.Drawing.Size(150, 21);
            this.combStopbit.TabIndex = 6;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(12, 199);
            this.label71.Name = "label71";
            this.label71.Text = "校验:";
            // 
            // combCheck
            // 
            this.combCheck.Items.AddRange(new object[] {
            "NONE",
            "ODD",
            "EVEN"});
            this.combCheck.FormattingEnabled = true;
            this.combCheck.Location = new System.Drawing.Point(132, 195);
            this.combCheck.Name = "combCheck";
            this.combCheck.Size = new System.Drawing.Size(150, 21);
            this.combCheck.TabIndex = 7;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(12, 229);
            this.label72.Name = "label72";
            this.label72.Text = "缓冲区:";
            // 
            // combBuf
            // 
            this.combBuf.Items.AddRange(new object[] {
            "255"});
            this.combBuf.FormattingEnabled = true;
            this.combBuf.Location = new System.Drawing.Point(132, 225);
            this.combBuf.Name = "combBuf";
            this.combBuf.Size = new System.Drawing.Size(150, 21);
            this.combBuf.TabIndex = 8;
            // 
            // btnWeightText
            // 
            this.btnWeightText.Location = new System.Drawing.Point(12, 255);
            this.btnWeightText.Name = "btnWeightText";
            this.btnWeightText.Size = new System.Drawing.Size(90, 28);
            this.btnWeightText.TabIndex = 9;
            this.btnWeightText.Text = "测试";
            this.btnWeightText.UseVisualStyleBackColor = true;
            this.btnWeightText.Click += new System.EventHandler(this.btnWeightText_Click);
            // 
            // tpScreen
            // 
            this.tpScreen.Controls.Add(this.label73);
            this.tpScreen.Controls.Add(this.cbbScreenType);
            this.tpScreen.Controls.Add(this.cbbScreenSize);
            this.tpScreen.Controls.Add(this.label79);
            this.tpScreen.Controls.Add(this.cbbScreenWidth);
            this.tpScreen.Controls.Add(this.label78);
            this.tpScreen.Controls.Add(this.cbbScreenHeight);
            this.tpScreen.Controls.Add(this.label74);
            this.tpScreen.Controls.Add(this.txtBackRed);
            this.tpScreen.Controls.Add(this.label75);
            this.tpScreen.Controls.Add(this.txtBackGreen);
            this.tpScreen.Controls.Add(this.label76);
            this.tpScreen.Controls.Add(this.txtBackBlue);
            this.tpScreen.Controls.Add(this.plBackGroupColor);
            this.tpScreen.Name = "tpScreen";
            this.tpScreen.Padding = new System.Windows.Forms.Padding(3);
            this.tpScreen.Size = new System.Drawing.Size(592, 462);
            this.tpScreen.Text = "双屏";
            this.tpScreen.UseVisualStyleBackColor = true;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(12, 19);
            this.label73.Name = "label73";
            this.label73.Text = "双屏类型:";
            // 
            // cbbScreenType
            // 
            this.cbbScreenType.Items.AddRange(new object[] {
            "NONE"});
            this.cbbScreenType.FormattingEnabled = true;
            this.cbbScreenType.Location = new System.Drawing.Point(132, 15);
            this.cbbScreenType.Name = "cbbScreenType";
            this.cbbScreenType.Size = new System.Drawing.Size(150, 21);
            this.cbbScreenType.TabIndex = 1;
            // 
            // cbbScreenSize
            // 
            this.cbbScreenSize.AutoSize = true;
            this.cbbScreenSize.Location = new System.Drawing.Point(12, 46);
            this.cbbScreenSize.Name = "cbbScreenSize";
            this.cbbScreenSize.TabIndex = 2;
            this.cbbScreenSize.Text = "自定义屏幕大小";
            this.cbbScreenSize.UseVisualStyleBackColor = true;
            this.cbbScreenSize.CheckedChanged += new System.EventHandler(this.cbbScreenSize_CheckedChanged);
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(12, 79);
            this.label79.Name = "label79";
            this.label79.Text = "宽度:";
            // 
            // cbbScreenWidth
            // 
            this.cbbScreenWidth.Location = new System.Drawing.Point(132, 75);
            this.cbbScreenWidth.Name = "cbbScreenWidth";
            this.cbbScreenWidth.Size = new System.Drawing.Size(80, 21);
            this.cbbScreenWidth.TabIndex = 3;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(12, 109);
            this.label78.Name = "label78";
            this.label78.Text = "高度:";
            // 
            // cbbScreenHeight
            // 
            this.cbbScreenHeight.Location = new System.Drawing.Point(132, 105);
            this.cbbScreenHeight.Name = "cbbScreenHeight";
            this.cbbScreenHeight.Size = new System.Drawing.Size(80, 21);
            this.cbbScreenHeight.TabIndex = 4;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(12, 139);
            this.label74.Name = "label74";
            this.label74.Text = "背景色 红:";
            // 
            // txtBackRed
            // 
            this.txtBackRed.Location = new System.Drawing.Point(132, 135);
            this.txtBackRed.Name = "txtBackRed";
            this.txtBackRed.Size = new System.Drawing.Size(60, 21);
            this.txtBackRed.TabIndex = 5;
            this.txtBackRed.TextChanged += new System.EventHandler(this.txtBackRed_TextChanged);
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(12, 169);
            this.label75.Name = "label75";
            this.label75.Text = "背景色 绿:";
            // 
            // txtBackGreen
            // 
            this.txtBackGreen.Location = new System.Drawing.Point(132, 165);
            this.txtBackGreen.Name = "txtBackGreen";
            this.txtBackGreen.Size = new System.Drawing.Size(60, 21);
            this.txtBackGreen.TabIndex = 6;
            this.txtBackGreen.TextChanged += new System.EventHandler(this.txtBackRed_TextChanged);
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(12, 199);
            this.label76.Name = "label76";
            this.label76.Text = "背景色 蓝:";
            // 
            // txtBackBlue
            // 
            this.txtBackBlue.Location = new System.Drawing.Point(132, 195);
            this.txtBackBlue.Name = "txtBackBlue";
            this.txtBackBlue.Size = new System.Drawing.Size(60, 21);
            this.txtBackBlue.TabIndex = 7;
            this.txtBackBlue.TextChanged += new System.EventHandler(this.txtBackRed_TextChanged);
            // 
            // plBackGroupColor
            // 
            this.plBackGroupColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plBackGroupColor.Location = new System.Drawing.Point(300, 160);
            this.plBackGroupColor.Name = "plBackGroupColor";
            this.plBackGroupColor.Size = new System.Drawing.Size(60, 60);
            // 
            // tpCustomKeys
            // 
            this.tpCustomKeys.Controls.Add(this.label29);
            this.tpCustomKeys.Controls.Add(this.btnPlu);
            this.tpCustomKeys.Controls.Add(this.label31);
            this.tpCustomKeys.Controls.Add(this.btnDel);
            this.tpCustomKeys.Controls.Add(this.label32);
            this.tpCustomKeys.Controls.Add(this.btnNum);
            this.tpCustomKeys.Controls.Add(this.label33);
            this.tpCustomKeys.Controls.Add(this.btnPrice);
            this.tpCustomKeys.Controls.Add(this.label36);
            this.tpCustomKeys.Controls.Add(this.btnDiscount);
            this.tpCustomKeys.Controls.Add(this.label10);
            this.tpCustomKeys.Controls.Add(this.btnZbm);
            this.tpCustomKeys.Controls.Add(this.label38);
            this.tpCustomKeys.Controls.Add(this.btnSaler);
            this.tpCustomKeys.Controls.Add(this.label39);
            this.tpCustomKeys.Controls.Add(this.btnVip);
            this.tpCustomKeys.Controls.Add(this.label40);
            this.tpCustomKeys.Controls.Add(this.btnHung);
            this.tpCustomKeys.Controls.Add(this.label44);
            this.tpCustomKeys.Controls.Add(this.btnReturn);
            this.tpCustomKeys.Controls.Add(this.label46);
            this.tpCustomKeys.Controls.Add(this.btnPresent);
            this.tpCustomKeys.Controls.Add(this.label47);
            this.tpCustomKeys.Controls.Add(this.btnQuery);
            this.tpCustomKeys.Controls.Add(this.label48);
            this.tpCustomKeys.Controls.Add(this.btnOperDrawer);
            this.tpCustomKeys.Controls.Add(this.label49);
            this.tpCustomKeys.Controls.Add(this.btnAccount);
            this.tpCustomKeys.Controls.Add(this.label51);
            this.tpCustomKeys.Controls.Add(this.btnPayWay);
            this.tpCustomKeys.Controls.Add(this.label52);
            this.tpCustomKeys.Controls.Add(this.btnRmb);
            this.tpCustomKeys.Controls.Add(this.label53);
            this.tpCustomKeys.Controls.Add(this.btnSavPay);
            this.tpCustomKeys.Controls.Add(this.label54);
            this.tpCustomKeys.Controls.Add(this.btnPayScore);
            this.tpCustomKeys.Controls.Add(this.label55);
            this.tpCustomKeys.Controls.Add(this.btnCdt);
            this.tpCustomKeys.Controls.Add(this.label56);
            this.tpCustomKeys.Controls.Add(this.btnCek);
            this.tpCustomKeys.Controls.Add(this.label80);
            this.tpCustomKeys.Controls.Add(this.btnVouchers);
            this.tpCustomKeys.Controls.Add(this.label37);
            this.tpCustomKeys.Controls.Add(this.buttonEx1);
            this.tpCustomKeys.Controls.Add(this.label81);
            this.tpCustomKeys.Controls.Add(this.buttonEx2);
            this.tpCustomKeys.Controls.Add(this.label82);
            this.tpCustomKeys.Controls.Add(this.buttonEx3);
            this.tpCustomKeys.Controls.Add(this.label77);
            this.tpCustomKeys.Controls.Add(this.buttonEx4);
            this.tpCustomKeys.Controls.Add(this.lblTips);
            this.tpCustomKeys.Name = "tpCustomKeys";
            this.tpCustomKeys.Padding = new System.Windows.Forms.Padding(3);
            this.tpCustomKeys.Size = new System.Drawing.Size(592, 462);
            this.tpCustomKeys.Text = "自定义功能键";
            this.tpCustomKeys.UseVisualStyleBackColor = true;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(12, 19);
            this.label29.Name = "label29";
            this.label29.Text = "PLU:";
            // 
            // btnPlu
            // 
            this.btnPlu.Location = new System.Drawing.Point(122, 15);
            this.btnPlu.Name = "btnPlu";
            this.btnPlu.Size = new System.Drawing.Size(120, 26);
            this.btnPlu.TabIndex = 1;
            this.btnPlu.Tag = "plu";
            this.btnPlu.Text = "未设置";
            this.btnPlu.UseVisualStyleBackColor = true;
            this.btnPlu.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(12, 49);
            this.label31.Name = "label31";
            this.label31.Text = "删除:";
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(122, 45);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(120, 26);
            this.btnDel.TabIndex = 2;
            this.btnDel.Tag = "can";
            this.btnDel.Text = "未设置";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(12, 79);
            this.label32.Name = "label32";
            this.label32.Text = "数量:";
            // 
            // btnNum
            // 
            this.btnNum.Location = new System.Drawing.Point(122, 75);
            this.btnNum.Name = "btnNum";
            this.btnNum.Size = new System.Drawing.Size(120, 26);
            this.btnNum.TabIndex = 3;
            this.btnNum.Tag = "num";
            this.btnNum.Text = "未设置";
            this.btnNum.UseVisualStyleBackColor = true;
            this.btnNum.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(12, 109);
            this.label33.Name = "label33";
            this.label33.Text = "单价:";
            // 
            // btnPrice
            // 
            this.btnPrice.Location = new System.Drawing.Point(122, 105);
            this.btnPrice.Name = "btnPrice";
            this.btnPrice.Size = new System.Drawing.Size(120, 26);
            this.btnPrice.TabIndex = 4;
            this.btnPrice.Tag = "prc";
            this.btnPrice.Text = "未设置";
            this.btnPrice.UseVisualStyleBackColor = true;
            this.btnPrice.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(12, 139);
            this.label36.Name = "label36";
            this.label36.Text = "折扣:";
            // 
            // btnDiscount
            // 
            this.btnDiscount.Location = new System.Drawing.Point(122, 135);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new System.Drawing.Size(120, 26);
            this.btnDiscount.TabIndex = 5;
            this.btnDiscount.Tag = "dct";
            this.btnDiscount.Text = "未设置";
            this.btnDiscount.UseVisualStyleBackColor = true;
            this.btnDiscount.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 169);
            this.label10.Name = "label10";
            this.label10.Text = "自编码:";
            // 
            // btnZbm
            // 
            this.btnZbm.Location = new System.Drawing.Point(122, 165);
            this.btnZbm.Name = "btnZbm";
            this.btnZbm.Size = new System.Drawing.Size(120, 26);
            this.btnZbm.TabIndex = 6;
            this.btnZbm.Tag = "zbm";
            this.btnZbm.Text = "未设置";
            this.btnZbm.UseVisualStyleBackColor = true;
            this.btnZbm.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(12, 199);
            this.label38.Name = "label38";
            this.label38.Text = "营业员:";
            // 
            // btnSaler
            // 
            this.btnSaler.Location = new System.Drawing.Point(122, 195);
            this.btnSaler.Name = "btnSaler";
            this.btnSaler.Size = new System.Drawing.Size(120, 26);
            this.btnSaler.TabIndex = 7;
            this.btnSaler.Tag = "dou";
            this.btnSaler.Text = "未设置";
            this.btnSaler.UseVisualStyleBackColor = true;
            this.btnSaler.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(12, 229);
            this.label39.Name = "label39";
            this.label39.Text = "会员:";
            // 
            // btnVip
            // 
            this.btnVip.Location = new System.Drawing.Point(122, 225);
            this.btnVip.Name = "btnVip";
            this.btnVip.Size = new System.Drawing.Size(120, 26);
            this.btnVip.TabIndex = 8;
            this.btnVip.Tag = "vip";
            this.btnVip.Text = "未设置";
            this.btnVip.UseVisualStyleBackColor = true;
            this.btnVip.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(12, 259);
            this.label40.Name = "label40";
            this.label40.Text = "挂单:";
            // 
            // btnHung
            // 
            this.btnHung.Location = new System.Drawing.Point(122, 255);
            this.btnHung.Name = "btnHung";
            this.btnHung.Size = new System.Drawing.Size(120, 26);
            this.btnHung.TabIndex = 9;
            this.btnHung.Tag = "gdj";
            this.btnHung.Text = "未设置";
            this.btnHung.UseVisualStyleBackColor = true;
            this.btnHung.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(12, 289);
            this.label44.Name = "label44";
            this.label44.Text = "退货:";
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(122, 285);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(120, 26);
            this.btnReturn.TabIndex = 10;
            this.btnReturn.Tag = "ret";
            this.btnReturn.Text = "未设置";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(12, 319);
            this.label46.Name = "label46";
            this.label46.Text = "赠送:";
            // 
            // btnPresent
            // 
            this.btnPresent.Location = new System.Drawing.Point(122, 315);
            this.btnPresent.Name = "btnPresent";
            this.btnPresent.Size = new System.Drawing.Size(120, 26);
            this.btnPresent.TabIndex = 11;
            this.btnPresent.Tag = "giv";
            this.btnPresent.Text = "未设置";
            this.btnPresent.UseVisualStyleBackColor = true;
            this.btnPresent.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(12, 349);
            this.label47.Name = "label47";
            this.label47.Text = "交易查询:";
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(122, 345);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(120, 26);
            this.btnQuery.TabIndex = 12;
            this.btnQuery.Tag = "lok";
            this.btnQuery.Text = "未设置";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(12, 379);
            this.label48.Name = "label48";
            this.label48.Text = "开钱箱:";
            // 
            // btnOperDrawer
            // 
            this.btnOperDrawer.Location = new System.Drawing.Point(122, 375);
            this.btnOperDrawer.Name = "btnOperDrawer";
            this.btnOperDrawer.Size = new System.Drawing.Size(120, 26);
            this.btnOperDrawer.TabIndex = 13;
            this.btnOperDrawer.Tag = "opd";
            this.btnOperDrawer.Text = "未设置";
            this.btnOperDrawer.UseVisualStyleBackColor = true;
            this.btnOperDrawer.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(302, 19);
            this.label49.Name = "label49";
            this.label49.Text = "结算:";
            // 
            // btnAccount
            // 
            this.btnAccount.Location = new System.Drawing.Point(412, 15);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(120, 26);
            this.btnAccount.TabIndex = 14;
            this.btnAccount.Tag = "tot";
            this.btnAccount.Text = "未设置";
            this.btnAccount.UseVisualStyleBackColor = true;
            this.btnAccount.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(302, 49);
            this.label51.Name = "label51";
            this.label51.Text = "付款方式:";
            // 
            // btnPayWay
            // 
            this.btnPayWay.Location = new System.Drawing.Point(412, 45);
            this.btnPayWay.Name = "btnPayWay";
            this.btnPayWay.Size = new System.Drawing.Size(120, 26);
            this.btnPayWay.TabIndex = 15;
            this.btnPayWay.Tag = "fkf";
            this.btnPayWay.Text = "未设置";
            this.btnPayWay.UseVisualStyleBackColor = true;
            this.btnPayWay.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(302, 79);
            this.label52.Name = "label52";
            this.label52.Text = "人民币:";
            // 
            // btnRmb
            // 
            this.btnRmb.Location = new System.Drawing.Point(412, 75);
            this.btnRmb.Name = "btnRmb";
            this.btnRmb.Size = new System.Drawing.Size(120, 26);
            this.btnRmb.TabIndex = 16;
            this.btnRmb.Tag = "rmb";
            this.btnRmb.Text = "未设置";
            this.btnRmb.UseVisualStyleBackColor = true;
            this.btnRmb.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(302, 109);
            this.label53.Name = "label53";
            this.label53.Text = "储值卡:";
            // 
            // btnSavPay
            // 
            this.btnSavPay.Location = new System.Drawing.Point(412, 105);
            this.btnSavPay.Name = "btnSavPay";
            this.btnSavPay.Size = new System.Drawing.Size(120, 26);
            this.btnSavPay.TabIndex = 17;
            this.btnSavPay.Tag = "csc";
            this.btnSavPay.Text = "未设置";
            this.btnSavPay.UseVisualStyleBackColor = true;
            this.btnSavPay.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(302, 139);
            this.label54.Name = "label54";
            this.label54.Text = "积分付款:";
            // 
            // btnPayScore
            // 
            this.btnPayScore.Location = new System.Drawing.Point(412, 135);
            this.btnPayScore.Name = "btnPayScore";
            this.btnPayScore.Size = new System.Drawing.Size(120, 26);
            this.btnPayScore.TabIndex = 18;
            this.btnPayScore.Tag = "sco";
            this.btnPayScore.Text = "未设置";
            this.btnPayScore.UseVisualStyleBackColor = true;
            this.btnPayScore.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(302, 169);
            this.label55.Name = "label55";
            this.label55.Text = "银行卡:";
            // 
            // btnCdt
            // 
            this.btnCdt.Location = new System.Drawing.Point(412, 165);
            this.btnCdt.Name = "btnCdt";
            this.btnCdt.Size = new System.Drawing.Size(120, 26);
            this.btnCdt.TabIndex = 19;
            this.btnCdt.Tag = "cdt";
            this.btnCdt.Text = "未设置";
            this.btnCdt.UseVisualStyleBackColor = true;
            this.btnCdt.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(302, 199);
            this.label56.Name = "label56";
            this.label56.Text = "支票:";
            // 
            // btnCek
            // 
            this.btnCek.Location = new System.Drawing.Point(412, 195);
            this.btnCek.Name = "btnCek";
            this.btnCek.Size = new System.Drawing.Size(120, 26);
            this.btnCek.TabIndex = 20;
            this.btnCek.Tag = "cek";
            this.btnCek.Text = "未设置";
            this.btnCek.UseVisualStyleBackColor = true;
            this.btnCek.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(302, 229);
            this.label80.Name = "label80";
            this.label80.Text = "购物券:";
            // 
            // btnVouchers
            // 
            this.btnVouchers.Location = new System.Drawing.Point(412, 225);
            this.btnVouchers.Name = "btnVouchers";
            this.btnVouchers.Size = new System.Drawing.Size(120, 26);
            this.btnVouchers.TabIndex = 21;
            this.btnVouchers.Tag = "gwq";
            this.btnVouchers.Text = "未设置";
            this.btnVouchers.UseVisualStyleBackColor = true;
            this.btnVouchers.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(302, 259);
            this.label37.Name = "label37";
            this.label37.Text = "订货:";
            // 
            // buttonEx1
            // 
            this.buttonEx1.Location = new System.Drawing.Point(412, 255);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(120, 26);
            this.buttonEx1.TabIndex = 22;
            this.buttonEx1.Tag = "ord";
            this.buttonEx1.Text = "未设置";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(302, 289);
            this.label81.Name = "label81";
            this.label81.Text = "非交易收入:";
            // 
            // buttonEx2
            // 
            this.buttonEx2.Location = new System.Drawing.Point(412, 285);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(120, 26);
            this.buttonEx2.TabIndex = 23;
            this.buttonEx2.Tag = "fjy";
            this.buttonEx2.Text = "未设置";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(302, 319);
            this.label82.Name = "label82";
            this.label82.Text = "基础数据更新:";
            // 
            // buttonEx3
            // 
            this.buttonEx3.Location = new System.Drawing.Point(412, 315);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(120, 26);
            this.buttonEx3.TabIndex = 24;
            this.buttonEx3.Tag = "dwn";
            this.buttonEx3.Text = "未设置";
            this.buttonEx3.UseVisualStyleBackColor = true;
            this.buttonEx3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(302, 349);
            this.label77.Name = "label77";
            this.label77.Text = "取重:";
            // 
            // buttonEx4
            // 
            this.buttonEx4.Location = new System.Drawing.Point(412, 345);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(120, 26);
            this.buttonEx4.TabIndex = 25;
            this.buttonEx4.Tag = "wgt";
            this.buttonEx4.Text = "未设置";
            this.buttonEx4.UseVisualStyleBackColor = true;
            this.buttonEx4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnKeyPreviewKeyDown);
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.ForeColor = System.Drawing.Color.Blue;
            this.lblTips.Location = new System.Drawing.Point(12, 412);
            this.lblTips.Name = "lblTips";
            this.lblTips.Text = "提示信息：按方向键选择功能！";
            // 
            // tpPlukeys
            // 
            this.tpPlukeys.Controls.Add(this.label57);
            this.tpPlukeys.Controls.Add(this.dGVplukeys);
            this.tpPlukeys.Name = "tpPlukeys";
            this.tpPlukeys.Padding = new System.Windows.Forms.Padding(3);
            this.tpPlukeys.Size = new System.Drawing.Size(592, 462);
            this.tpPlukeys.Text = "商品热键";
            this.tpPlukeys.UseVisualStyleBackColor = true;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(6, 8);
            this.label57.Name = "label57";
            this.label57.Text = "在快捷键列按下要设置的按键，输入商品编码后该键直接录入商品：";
            // 
            // dGVplukeys
            // 
            this.dGVplukeys.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.item_no,
            this.item_name,
            this.plu_key,
            this.memo});
            this.dGVplukeys.AllowUserToAddRows = false;
            this.dGVplukeys.AllowUserToDeleteRows = false;
            this.dGVplukeys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVplukeys.Location = new System.Drawing.Point(6, 30);
            this.dGVplukeys.Name = "dGVplukeys";
            this.dGVplukeys.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dGVplukeys.Size = new System.Drawing.Size(570, 400);
            this.dGVplukeys.TabIndex = 0;
            this.dGVplukeys.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGVplukeys_cellValueChanged);
            this.dGVplukeys.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dGVplukeys_RowPostPaint);
            // 
            // item_no
            // 
            this.item_no.DataPropertyName = "item_no";
            this.item_no.HeaderText = "商品编码";
            this.item_no.Name = "item_no";
            // 
            // item_name
            // 
            this.item_name.DataPropertyName = "item_name";
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            // 
            // plu_key
            // 
            this.plu_key.DataPropertyName = "plu_key";
            this.plu_key.HeaderText = "快捷键";
            this.plu_key.Name = "plu_key";
            // 
            // memo
            // 
            this.memo.DataPropertyName = "memo";
            this.memo.HeaderText = "备注";
            this.memo.Name = "memo";
            // 
            // FrmSetupEx
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnEsc;
            this.ClientSize = new System.Drawing.Size(800, 550);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.Controls.Add(this.tvMain);
            this.Controls.Add(this.tcnMain);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnEsc);
            this.Name = "FrmSetupEx";
            this.Load += new System.EventHandler(this.FrmSetupEx_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxHungBills)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSystemRest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScreenSaveTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeaderline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEmptyline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBillPrtNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDFreshamt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDDegLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDWgtLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVSpitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVplukeys)).EndInit();
            this.tcnMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpSafe.ResumeLayout(false);
            this.tpSafe.PerformLayout();
            this.tpPrtHead.ResumeLayout(false);
            this.tpPrtHead.PerformLayout();
            this.tpPrtDetail.ResumeLayout(false);
            this.tpPrtDetail.PerformLayout();
            this.tpPrtFooter.ResumeLayout(false);
            this.tpPrtFooter.PerformLayout();
            this.tpPrtFormat.ResumeLayout(false);
            this.tpPrtFormat.PerformLayout();
            this.tpPrinter.ResumeLayout(false);
            this.tpPrinter.PerformLayout();
            this.tpCashBox.ResumeLayout(false);
            this.tpCashBox.PerformLayout();
            this.tpDisplayer.ResumeLayout(false);
            this.tpDisplayer.PerformLayout();
            this.tpBalance.ResumeLayout(false);
            this.tpBalance.PerformLayout();
            this.tcnBalance.ResumeLayout(false);
            this.tpBalanceSet.ResumeLayout(false);
            this.tpBalanceSet.PerformLayout();
            this.tpBalanceItem.ResumeLayout(false);
            this.tpBalanceItem.PerformLayout();
            this.dGVSpitem.ResumeLayout(false);
            this.tpIcCard.ResumeLayout(false);
            this.tpIcCard.PerformLayout();
            this.tpWeight.ResumeLayout(false);
            this.tpWeight.PerformLayout();
            this.tpScreen.ResumeLayout(false);
            this.tpScreen.PerformLayout();
            this.tpCustomKeys.ResumeLayout(false);
            this.tpCustomKeys.PerformLayout();
            this.tpPlukeys.ResumeLayout(false);
            this.tpPlukeys.PerformLayout();
            this.dGVplukeys.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
