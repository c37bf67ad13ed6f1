// FrmMain 的界面布局（字段声明在 FrmMain.cs；下列付款提示标签除外）
namespace iShop4POS
{
    partial class FrmMain
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSaleFlow = new System.Windows.Forms.BindingSource(this.components);
            this.bindingPayFlow = new System.Windows.Forms.BindingSource(this.components);
            this.timer_cursor = new System.Windows.Forms.Timer(this.components);
            this.timerIdle = new System.Windows.Forms.Timer(this.components);
            this.tblPanelBalance = new System.Windows.Forms.TableLayoutPanel();
            this.plPayTitle = new PanelEx();
            this.plPayLeft = new PanelEx();
            this.GvPayFlow = new System.Windows.Forms.DataGridView();
            this.plPayListTilte = new PanelEx();
            this.gbpayinfo = new System.Windows.Forms.GroupBox();
            this.plPayInfo = new PanelEx();
            this.lbBTotalAmtTip = new System.Windows.Forms.Label();
            this.lbBTotalAmt = new System.Windows.Forms.Label();
            this.lbBPrefAmtTip = new System.Windows.Forms.Label();
            this.lbBPrefAmt = new System.Windows.Forms.Label();
            this.lbPaedAmtTip = new System.Windows.Forms.Label();
            this.lbPaedAmt = new System.Windows.Forms.Label();
            this.lbRemainAmtTip = new System.Windows.Forms.Label();
            this.lbRemainAmt = new System.Windows.Forms.Label();
            this.lbChgAmtTip = new System.Windows.Forms.Label();
            this.lbChgAmt = new System.Windows.Forms.Label();
            this.gbPayinput = new System.Windows.Forms.GroupBox();
            this.plPayInput = new PanelEx();
            this.lbPayCursor = new System.Windows.Forms.Label();
            this.lbPayInput = new System.Windows.Forms.Label();
            this.plPayKey = new PanelEx();
            this.picPayNum7 = new System.Windows.Forms.PictureBox();
            this.picPayNum8 = new System.Windows.Forms.PictureBox();
            this.picPayNum9 = new System.Windows.Forms.PictureBox();
            this.picPayNumBack = new System.Windows.Forms.PictureBox();
            this.picPayNum4 = new System.Windows.Forms.PictureBox();
            this.picPayNum5 = new System.Windows.Forms.PictureBox();
            this.picPayNum6 = new System.Windows.Forms.PictureBox();
            this.picPayNumReset = new System.Windows.Forms.PictureBox();
            this.picPayNum1 = new System.Windows.Forms.PictureBox();
            this.picPayNum2 = new System.Windows.Forms.PictureBox();
            this.picPayNum3 = new System.Windows.Forms.PictureBox();
            this.picPayDiv = new System.Windows.Forms.PictureBox();
            this.picPayNum0 = new System.Windows.Forms.PictureBox();
            this.picPayDot = new System.Windows.Forms.PictureBox();
            this.picPayNumEnter = new System.Windows.Forms.PictureBox();
            this.picFunRmb = new System.Windows.Forms.PictureBox();
            this.picFunCdt = new System.Windows.Forms.PictureBox();
            this.picFunCsc = new System.Windows.Forms.PictureBox();
            this.picFunCek = new System.Windows.Forms.PictureBox();
            this.picFungwq = new System.Windows.Forms.PictureBox();
            this.picFunPayOther = new System.Windows.Forms.PictureBox();
            this.picFunAllDis = new System.Windows.Forms.PictureBox();
            this.picFunAllcan = new System.Windows.Forms.PictureBox();
            this.picFuncPayEsc = new System.Windows.Forms.PictureBox();
            this.plOtherFunc = new System.Windows.Forms.Panel();
            this.lbxFunc = new System.Windows.Forms.ListBox();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tblMain = new TableLayoutPanelEx();
            this.plTop = new PanelEx();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.picProductName = new System.Windows.Forms.PictureBox();
            this.lbVipNameTips = new System.Windows.Forms.Label();
            this.lbVipName = new System.Windows.Forms.Label();
            this.lbMsgInfo = new System.Windows.Forms.Label();
            this.lbTime = new System.Windows.Forms.Label();
            this.plMiddleLeft = new PanelEx();
            this.tblSale = new TableLayoutPanelEx();
            this.plSaleTitle = new PanelEx();
            this.btnSaleUp = new ButtonForPos();
            this.btnSaleDown = new ButtonForPos();
            this.GvSaleFlow = new System.Windows.Forms.DataGridView();
            this.plSaleDown = new PanelEx();
            this.plQtyLeft = new PanelEx();
            this.plQtyCenter = new PanelEx();
            this.plQtyRight = new PanelEx();
            this.plAmtLeft = new PanelEx();
            this.plAmtCenter = new PanelEx();
            this.plAmtRight = new PanelEx();
            this.lbQtyTip = new System.Windows.Forms.Label();
            this.lbBalQnty = new System.Windows.Forms.Label();
            this.lbAmtTip = new System.Windows.Forms.Label();
            this.lbTotalAmt = new System.Windows.Forms.Label();
            this.plNumInput = new PanelEx();
            this.lbCursor = new System.Windows.Forms.Label();
            this.lbInput = new System.Windows.Forms.Label();
            this.plMessage = new System.Windows.Forms.Panel();
            this.lbMessage = new System.Windows.Forms.Label();
            this.lbMemo = new System.Windows.Forms.Label();
            this.tblMiddleRight = new TableLayoutPanelEx();
            this.lbCashierTips = new System.Windows.Forms.Label();
            this.lbCashier = new System.Windows.Forms.Label();
            this.lbPosTip = new System.Windows.Forms.Label();
            this.lbPosId = new System.Windows.Forms.Label();
            this.lbSaleManTips = new System.Windows.Forms.Label();
            this.lbSaleMan = new System.Windows.Forms.Label();
            this.lbFlowNo = new System.Windows.Forms.Label();
            this.lbStockNo = new System.Windows.Forms.Label();
            this.plButton = new PanelEx();
            this.tblClsAndItem = new TableLayoutPanelEx();
            this.btnClsSmallUp = new ButtonForPos();
            this.btnClsSmallLeft = new ButtonForPos();
            this.plClsSmall = new PanelEx();
            this.btnClsSmallRight = new ButtonForPos();
            this.plClsBig = new PanelEx();
            this.btnClsSmallDown = new ButtonForPos();
            this.plItem = new PanelEx();
            this.tblNum = new TableLayoutPanelEx();
            this.btnSaleNum7 = new ButtonForPos();
            this.btnSaleNum8 = new ButtonForPos();
            this.btnSaleNum9 = new ButtonForPos();
            this.btnSaleNumBack = new ButtonForPos();
            this.btnSaleNum4 = new ButtonForPos();
            this.btnSaleNum5 = new ButtonForPos();
            this.btnSaleNum6 = new ButtonForPos();
            this.btnSaleNumReset = new ButtonForPos();
            this.btnSaleNum1 = new ButtonForPos();
            this.btnSaleNum2 = new ButtonForPos();
            this.btnSaleNum3 = new ButtonForPos();
            this.btnSaleNumDiv = new ButtonForPos();
            this.btnSaleNum0 = new ButtonForPos();
            this.btnSaleNumDot = new ButtonForPos();
            this.btnSaleNumEnter = new ButtonForPos();
            this.plBottom = new PanelEx();
            this.tblBottom = new TableLayoutPanelEx();
            this.btnFastTot = new ButtonForPos();
            this.btnFastNum = new ButtonForPos();
            this.btnFastPrc = new ButtonForPos();
            this.btnFastDct = new ButtonForPos();
            this.btnFastCan = new ButtonForPos();
            this.btnFastGdj = new ButtonForPos();
            this.btnFastVip = new ButtonForPos();
            this.btnFastDou = new ButtonForPos();
            this.btnFastOther = new ButtonForPos();
            this.btnFastExit = new ButtonForPos();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSaleFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingPayFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvPayFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNumBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNumReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayDiv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNumEnter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunRmb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCdt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFungwq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunPayOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunAllDis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunAllcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFuncPayEsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProductName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlow)).BeginInit();
            this.tblPanelBalance.SuspendLayout();
            this.plPayLeft.SuspendLayout();
            this.gbpayinfo.SuspendLayout();
            this.plPayInfo.SuspendLayout();
            this.gbPayinput.SuspendLayout();
            this.plPayInput.SuspendLayout();
            this.plPayKey.SuspendLayout();
            this.plOtherFunc.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tblMain.SuspendLayout();
            this.plTop.SuspendLayout();
            this.plMiddleLeft.SuspendLayout();
            this.tblSale.SuspendLayout();
            this.plSaleTitle.SuspendLayout();
            this.plSaleDown.SuspendLayout();
            this.plQtyLeft.SuspendLayout();
            this.plQtyCenter.SuspendLayout();
            this.plAmtLeft.SuspendLayout();
            this.plAmtCenter.SuspendLayout();
            this.plNumInput.SuspendLayout();
            this.plMessage.SuspendLayout();
            this.tblMiddleRight.SuspendLayout();
            this.plButton.SuspendLayout();
            this.tblClsAndItem.SuspendLayout();
            this.tblNum.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.tblBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSaleFlow
            // 
            // 
            // bindingPayFlow
            // 
            // 
            // timer_cursor
            // 
            this.timer_cursor.Interval = 500;
            this.timer_cursor.Tick += new System.EventHandler(this.timertimer_cursor_Tick);
            // 
            // timerIdle
            // 
            this.timerIdle.Interval = 1000;
            this.timerIdle.Tick += new System.EventHandler(this.timerIdle_Tick);
            // 
            // tblPanelBalance
            // 
            this.tblPanelBalance.Controls.Add(this.plPayTitle, 0, 0);
            this.tblPanelBalance.Controls.Add(this.plPayLeft, 0, 1);
            this.tblPanelBalance.Controls.Add(this.gbPayinput, 1, 1);
            this.tblPanelBalance.Controls.Add(this.plPayKey, 1, 2);
            this.tblPanelBalance.SetColumnSpan(this.plPayTitle, 2);
            this.tblPanelBalance.SetRowSpan(this.plPayLeft, 2);
            this.tblPanelBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 360F));
            this.tblPanelBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPanelBalance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblPanelBalance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tblPanelBalance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPanelBalance.BackColor = System.Drawing.Color.White;
            this.tblPanelBalance.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblPanelBalance.ColumnCount = 2;
            this.tblPanelBalance.Location = new System.Drawing.Point(132, 134);
            this.tblPanelBalance.Name = "tblPanelBalance";
            this.tblPanelBalance.RowCount = 3;
            this.tblPanelBalance.Size = new System.Drawing.Size(760, 500);
            this.tblPanelBalance.TabIndex = 2;
            this.tblPanelBalance.Visible = false;
            this.tblPanelBalance.VisibleChanged += new System.EventHandler(this.tblPanelBalance_VisibleChanged);
            // 
            // plPayTitle
            // 
            this.plPayTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(105)))), ((int)(((byte)(170)))));
            this.plPayTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plPayTitle.Location = new System.Drawing.Point(1, 1);
            this.plPayTitle.Margin = new System.Windows.Forms.Padding(0);
            this.plPayTitle.Name = "plPayTitle";
            this.plPayTitle.Size = new System.Drawing.Size(757, 40);
            // 
            // plPayLeft
            // 
            this.plPayLeft.Controls.Add(this.GvPayFlow);
            this.plPayLeft.Controls.Add(this.plPayListTilte);
            this.plPayLeft.Controls.Add(this.gbpayinfo);
            this.plPayLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plPayLeft.Location = new System.Drawing.Point(4, 45);
            this.plPayLeft.Name = "plPayLeft";
            this.plPayLeft.Size = new System.Drawing.Size(354, 450);
            // 
            // GvPayFlow
            // 
            this.GvPayFlow.AllowUserToAddRows = false;
            this.GvPayFlow.AllowUserToDeleteRows = false;
            this.GvPayFlow.AllowUserToResizeColumns = false;
            this.GvPayFlow.AllowUserToResizeRows = false;
            this.GvPayFlow.BackgroundColor = System.Drawing.Color.White;
            this.GvPayFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GvPayFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GvPayFlow.Location = new System.Drawing.Point(0, 200);
            this.GvPayFlow.MultiSelect = false;
            this.GvPayFlow.Name = "GvPayFlow";
            this.GvPayFlow.ReadOnly = true;
            this.GvPayFlow.RowHeadersVisible = false;
            this.GvPayFlow.RowTemplate.Height = 30;
            this.GvPayFlow.Size = new System.Drawing.Size(354, 250);
            this.GvPayFlow.TabStop = false;
            this.GvPayFlow.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GvPayFlow_CellFormatting);
            this.GvPayFlow.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.GvPayFlow_RowPrePaint);
            // 
            // plPayListTilte
            // 
            this.plPayListTilte.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(105)))), ((int)(((byte)(170)))));
            this.plPayListTilte.Dock = System.Windows.Forms.DockStyle.Top;
            this.plPayListTilte.Location = new System.Drawing.Point(0, 196);
            this.plPayListTilte.Name = "plPayListTilte";
            this.plPayListTilte.Size = new System.Drawing.Size(354, 4);
            // 
            // gbpayinfo
            // 
            this.gbpayinfo.Controls.Add(this.plPayInfo);
            this.gbpayinfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbpayinfo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gbpayinfo.Location = new System.Drawing.Point(0, 0);
            this.gbpayinfo.Name = "gbpayinfo";
            this.gbpayinfo.Size = new System.Drawing.Size(354, 196);
            this.gbpayinfo.Text = "付款信息";
            // 
            // plPayInfo
            // 
            this.plPayInfo.Controls.Add(this.lbBTotalAmtTip);
            this.plPayInfo.Controls.Add(this.lbBTotalAmt);
            this.plPayInfo.Controls.Add(this.lbBPrefAmtTip);
            this.plPayInfo.Controls.Add(this.lbBPrefAmt);
            this.plPayInfo.Controls.Add(this.lbPaedAmtTip);
            this.plPayInfo.Controls.Add(this.lbPaedAmt);
            this.plPayInfo.Controls.Add(this.lbRemainAmtTip);
            this.plPayInfo.Controls.Add(this.lbRemainAmt);
            this.plPayInfo.Controls.Add(this.lbChgAmtTip);
            this.plPayInfo.Controls.Add(this.lbChgAmt);
            this.plPayInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plPayInfo.Location = new System.Drawing.Point(3, 22);
            this.plPayInfo.Name = "plPayInfo";
            this.plPayInfo.Size = new System.Drawing.Size(348, 171);
            // 
            // lbBTotalAmtTip
            // 
            this.lbBTotalAmtTip.AutoSize = false;
            this.lbBTotalAmtTip.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBTotalAmtTip.Location = new System.Drawing.Point(6, 4);
            this.lbBTotalAmtTip.Name = "lbBTotalAmtTip";
            this.lbBTotalAmtTip.Size = new System.Drawing.Size(120, 30);
            this.lbBTotalAmtTip.Text = "应付金额:";
            this.lbBTotalAmtTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBTotalAmt
            // 
            this.lbBTotalAmt.AutoSize = false;
            this.lbBTotalAmt.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBTotalAmt.ForeColor = System.Drawing.Color.Black;
            this.lbBTotalAmt.Location = new System.Drawing.Point(130, 4);
            this.lbBTotalAmt.Name = "lbBTotalAmt";
            this.lbBTotalAmt.Size = new System.Drawing.Size(200, 30);
            this.lbBTotalAmt.Text = "0.00";
            this.lbBTotalAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBPrefAmtTip
            // 
            this.lbBPrefAmtTip.AutoSize = false;
            this.lbBPrefAmtTip.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPrefAmtTip.Location = new System.Drawing.Point(6, 38);
            this.lbBPrefAmtTip.Name = "lbBPrefAmtTip";
            this.lbBPrefAmtTip.Size = new System.Drawing.Size(120, 30);
            this.lbBPrefAmtTip.Text = "优惠金额:";
            this.lbBPrefAmtTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBPrefAmt
            // 
            this.lbBPrefAmt.AutoSize = false;
            this.lbBPrefAmt.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPrefAmt.ForeColor = System.Drawing.Color.Black;
            this.lbBPrefAmt.Location = new System.Drawing.Point(130, 38);
            this.lbBPrefAmt.Name = "lbBPrefAmt";
            this.lbBPrefAmt.Size = new System.Drawing.Size(200, 30);
            this.lbBPrefAmt.Text = "0.00";
            this.lbBPrefAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPaedAmtTip
            // 
            this.lbPaedAmtTip.AutoSize = false;
            this.lbPaedAmtTip.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPaedAmtTip.Location = new System.Drawing.Point(6, 72);
            this.lbPaedAmtTip.Name = "lbPaedAmtTip";
            this.lbPaedAmtTip.Size = new System.Drawing.Size(120, 30);
            this.lbPaedAmtTip.Text = "已付金额:";
            this.lbPaedAmtTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPaedAmt
            // 
            this.lbPaedAmt.AutoSize = false;
            this.lbPaedAmt.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPaedAmt.ForeColor = System.Drawing.Color.Black;
            this.lbPaedAmt.Location = new System.Drawing.Point(130, 72);
            this.lbPaedAmt.Name = "lbPaedAmt";
            this.lbPaedAmt.Size = new System.Drawing.Size(200, 30);
            this.lbPaedAmt.Text = "0.00";
            this.lbPaedAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbRemainAmtTip
            // 
            this.lbRemainAmtTip.AutoSize = false;
            this.lbRemainAmtTip.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRemainAmtTip.Location = new System.Drawing.Point(6, 106);
            this.lbRemainAmtTip.Name = "lbRemainAmtTip";
            this.lbRemainAmtTip.Size = new System.Drawing.Size(120, 30);
            this.lbRemainAmtTip.Text = "未付金额:";
            this.lbRemainAmtTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbRemainAmt
            // 
            this.lbRemainAmt.AutoSize = false;
            this.lbRemainAmt.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRemainAmt.ForeColor = System.Drawing.Color.Red;
            this.lbRemainAmt.Location = new System.Drawing.Point(130, 106);
            this.lbRemainAmt.Name = "lbRemainAmt";
            this.lbRemainAmt.Size = new System.Drawing.Size(200, 30);
            this.lbRemainAmt.Text = "0.00";
            this.lbRemainAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbChgAmtTip
            // 
            this.lbChgAmtTip.AutoSize = false;
            this.lbChgAmtTip.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbChgAmtTip.Location = new System.Drawing.Point(6, 140);
            this.lbChgAmtTip.Name = "lbChgAmtTip";
            this.lbChgAmtTip.Size = new System.Drawing.Size(120, 30);
            this.lbChgAmtTip.Text = "找零金额:";
            this.lbChgAmtTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbChgAmt
            // 
            this.lbChgAmt.AutoSize = false;
            this.lbChgAmt.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbChgAmt.ForeColor = System.Drawing.Color.Red;
            this.lbChgAmt.Location = new System.Drawing.Point(130, 140);
            this.lbChgAmt.Name = "lbChgAmt";
            this.lbChgAmt.Size = new System.Drawing.Size(200, 30);
            this.lbChgAmt.Text = "0.00";
            this.lbChgAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbPayinput
            // 
            this.gbPayinput.Controls.Add(this.plPayInput);
            this.gbPayinput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPayinput.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gbPayinput.Location = new System.Drawing.Point(365, 45);
            this.gbPayinput.Name = "gbPayinput";
            this.gbPayinput.Size = new System.Drawing.Size(391, 194);
            this.gbPayinput.Text = "输入金额";
            // 
            // plPayInput
            // 
            this.plPayInput.Controls.Add(this.lbPayCursor);
            this.plPayInput.Controls.Add(this.lbPayInput);
            this.plPayInput.BackColor = System.Drawing.Color.White;
            this.plPayInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plPayInput.Location = new System.Drawing.Point(3, 22);
            this.plPayInput.Name = "plPayInput";
            this.plPayInput.Size = new System.Drawing.Size(385, 169);
            // 
            // lbPayCursor
            // 
            this.lbPayCursor.AutoSize = false;
            this.lbPayCursor.BackColor = System.Drawing.Color.Black;
            this.lbPayCursor.Location = new System.Drawing.Point(10, 60);
            this.lbPayCursor.Name = "lbPayCursor";
            this.lbPayCursor.Size = new System.Drawing.Size(3, 44);
            this.lbPayCursor.Text = "";
            // 
            // lbPayInput
            // 
            this.lbPayInput.AutoSize = false;
            this.lbPayInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPayInput.Font = new System.Drawing.Font("Arial", 26F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPayInput.Location = new System.Drawing.Point(0, 0);
            this.lbPayInput.Name = "lbPayInput";
            this.lbPayInput.Size = new System.Drawing.Size(385, 169);
            this.lbPayInput.Text = "";
            this.lbPayInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plPayKey
            // 
            this.plPayKey.Controls.Add(this.picPayNum7);
            this.plPayKey.Controls.Add(this.picPayNum8);
            this.plPayKey.Controls.Add(this.picPayNum9);
            this.plPayKey.Controls.Add(this.picPayNumBack);
            this.plPayKey.Controls.Add(this.picPayNum4);
            this.plPayKey.Controls.Add(this.picPayNum5);
            this.plPayKey.Controls.Add(this.picPayNum6);
            this.plPayKey.Controls.Add(this.picPayNumReset);
            this.plPayKey.Controls.Add(this.picPayNum1);
            this.plPayKey.Controls.Add(this.picPayNum2);
            this.plPayKey.Controls.Add(this.picPayNum3);
            this.plPayKey.Controls.Add(this.picPayDiv);
            this.plPayKey.Controls.Add(this.picPayNum0);
            this.plPayKey.Controls.Add(this.picPayDot);
            this.plPayKey.Controls.Add(this.picPayNumEnter);
            this.plPayKey.Controls.Add(this.picFunRmb);
            this.plPayKey.Controls.Add(this.picFunCdt);
            this.plPayKey.Controls.Add(this.picFunCsc);
            this.plPayKey.Controls.Add(this.picFunCek);
            this.plPayKey.Controls.Add(this.picFungwq);
            this.plPayKey.Controls.Add(this.picFunPayOther);
            this.plPayKey.Controls.Add(this.picFunAllDis);
            this.plPayKey.Controls.Add(this.picFunAllcan);
            this.plPayKey.Controls.Add(this.picFuncPayEsc);
            this.plPayKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plPayKey.Location = new System.Drawing.Point(365, 246);
            this.plPayKey.Name = "plPayKey";
            this.plPayKey.Size = new System.Drawing.Size(391, 250);
            // 
            // picPayNum7
            // 
            this.picPayNum7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNum7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNum7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNum7.Location = new System.Drawing.Point(4, 4);
            this.picPayNum7.Name = "picPayNum7";
            this.picPayNum7.Size = new System.Drawing.Size(60, 58);
            this.picPayNum7.TabStop = false;
            this.picPayNum7.Tag = "7";
            this.picPayNum7.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNum8
            // 
            this.picPayNum8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNum8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNum8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNum8.Location = new System.Drawing.Point(68, 4);
            this.picPayNum8.Name = "picPayNum8";
            this.picPayNum8.Size = new System.Drawing.Size(60, 58);
            this.picPayNum8.TabStop = false;
            this.picPayNum8.Tag = "8";
            this.picPayNum8.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNum9
            // 
            this.picPayNum9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNum9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNum9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNum9.Location = new System.Drawing.Point(132, 4);
            this.picPayNum9.Name = "picPayNum9";
            this.picPayNum9.Size = new System.Drawing.Size(60, 58);
            this.picPayNum9.TabStop = false;
            this.picPayNum9.Tag = "9";
            this.picPayNum9.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNumBack
            // 
            this.picPayNumBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNumBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNumBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNumBack.Location = new System.Drawing.Point(196, 4);
            this.picPayNumBack.Name = "picPayNumBack";
            this.picPayNumBack.Size = new System.Drawing.Size(60, 58);
            this.picPayNumBack.TabStop = false;
            this.picPayNumBack.Tag = "backspace";
            this.picPayNumBack.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNum4
            // 
            this.picPayNum4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNum4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNum4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNum4.Location = new System.Drawing.Point(4, 66);
            this.picPayNum4.Name = "picPayNum4";
            this.picPayNum4.Size = new System.Drawing.Size(60, 58);
            this.picPayNum4.TabStop = false;
            this.picPayNum4.Tag = "4";
            this.picPayNum4.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNum5
            // 
            this.picPayNum5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNum5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNum5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNum5.Location = new System.Drawing.Point(68, 66);
            this.picPayNum5.Name = "picPayNum5";
            this.picPayNum5.Size = new System.Drawing.Size(60, 58);
            this.picPayNum5.TabStop = false;
            this.picPayNum5.Tag = "5";
            this.picPayNum5.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNum6
            // 
            this.picPayNum6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNum6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNum6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNum6.Location = new System.Drawing.Point(132, 66);
            this.picPayNum6.Name = "picPayNum6";
            this.picPayNum6.Size = new System.Drawing.Size(60, 58);
            this.picPayNum6.TabStop = false;
            this.picPayNum6.Tag = "6";
            this.picPayNum6.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNumReset
            // 
            this.picPayNumReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNumReset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNumReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNumReset.Location = new System.Drawing.Point(196, 66);
            this.picPayNumReset.Name = "picPayNumReset";
            this.picPayNumReset.Size = new System.Drawing.Size(60, 58);
            this.picPayNumReset.TabStop = false;
            this.picPayNumReset.Tag = "reset";
            this.picPayNumReset.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNum1
            // 
            this.picPayNum1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNum1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNum1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNum1.Location = new System.Drawing.Point(4, 128);
            this.picPayNum1.Name = "picPayNum1";
            this.picPayNum1.Size = new System.Drawing.Size(60, 58);
            this.picPayNum1.TabStop = false;
            this.picPayNum1.Tag = "1";
            this.picPayNum1.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNum2
            // 
            this.picPayNum2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNum2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNum2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNum2.Location = new System.Drawing.Point(68, 128);
            this.picPayNum2.Name = "picPayNum2";
            this.picPayNum2.Size = new System.Drawing.Size(60, 58);
            this.picPayNum2.TabStop = false;
            this.picPayNum2.Tag = "2";
            this.picPayNum2.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNum3
            // 
            this.picPayNum3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNum3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNum3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNum3.Location = new System.Drawing.Point(132, 128);
            this.picPayNum3.Name = "picPayNum3";
            this.picPayNum3.Size = new System.Drawing.Size(60, 58);
            this.picPayNum3.TabStop = false;
            this.picPayNum3.Tag = "3";
            this.picPayNum3.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayDiv
            // 
            this.picPayDiv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayDiv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayDiv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayDiv.Location = new System.Drawing.Point(196, 128);
            this.picPayDiv.Name = "picPayDiv";
            this.picPayDiv.Size = new System.Drawing.Size(60, 58);
            this.picPayDiv.TabStop = false;
            this.picPayDiv.Tag = "div";
            this.picPayDiv.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNum0
            // 
            this.picPayNum0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNum0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNum0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNum0.Location = new System.Drawing.Point(4, 190);
            this.picPayNum0.Name = "picPayNum0";
            this.picPayNum0.Size = new System.Drawing.Size(60, 58);
            this.picPayNum0.TabStop = false;
            this.picPayNum0.Tag = "0";
            this.picPayNum0.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayDot
            // 
            this.picPayDot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayDot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayDot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayDot.Location = new System.Drawing.Point(68, 190);
            this.picPayDot.Name = "picPayDot";
            this.picPayDot.Size = new System.Drawing.Size(60, 58);
            this.picPayDot.TabStop = false;
            this.picPayDot.Tag = "dot";
            this.picPayDot.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picPayNumEnter
            // 
            this.picPayNumEnter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picPayNumEnter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPayNumEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPayNumEnter.Location = new System.Drawing.Point(132, 190);
            this.picPayNumEnter.Name = "picPayNumEnter";
            this.picPayNumEnter.Size = new System.Drawing.Size(124, 58);
            this.picPayNumEnter.TabStop = false;
            this.picPayNumEnter.Tag = "enter";
            this.picPayNumEnter.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunRmb
            // 
            this.picFunRmb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picFunRmb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFunRmb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunRmb.Location = new System.Drawing.Point(262, 4);
            this.picFunRmb.Name = "picFunRmb";
            this.picFunRmb.Size = new System.Drawing.Size(60, 46);
            this.picFunRmb.TabStop = false;
            this.picFunRmb.Tag = "rmb";
            this.picFunRmb.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunCdt
            // 
            this.picFunCdt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picFunCdt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFunCdt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunCdt.Location = new System.Drawing.Point(326, 4);
            this.picFunCdt.Name = "picFunCdt";
            this.picFunCdt.Size = new System.Drawing.Size(60, 46);
            this.picFunCdt.TabStop = false;
            this.picFunCdt.Tag = "cdt";
            this.picFunCdt.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunCsc
            // 
            this.picFunCsc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picFunCsc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFunCsc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunCsc.Location = new System.Drawing.Point(262, 54);
            this.picFunCsc.Name = "picFunCsc";
            this.picFunCsc.Size = new System.Drawing.Size(60, 46);
            this.picFunCsc.TabStop = false;
            this.picFunCsc.Tag = "csc";
            this.picFunCsc.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunCek
            // 
            this.picFunCek.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picFunCek.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFunCek.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunCek.Location = new System.Drawing.Point(326, 54);
            this.picFunCek.Name = "picFunCek";
            this.picFunCek.Size = new System.Drawing.Size(60, 46);
            this.picFunCek.TabStop = false;
            this.picFunCek.Tag = "cek";
            this.picFunCek.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFungwq
            // 
            this.picFungwq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picFungwq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFungwq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFungwq.Location = new System.Drawing.Point(262, 104);
            this.picFungwq.Name = "picFungwq";
            this.picFungwq.Size = new System.Drawing.Size(60, 46);
            this.picFungwq.TabStop = false;
            this.picFungwq.Tag = "gwq";
            this.picFungwq.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunPayOther
            // 
            this.picFunPayOther.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picFunPayOther.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFunPayOther.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunPayOther.Location = new System.Drawing.Point(326, 104);
            this.picFunPayOther.Name = "picFunPayOther";
            this.picFunPayOther.Size = new System.Drawing.Size(60, 46);
            this.picFunPayOther.TabStop = false;
            this.picFunPayOther.Tag = "payother";
            this.picFunPayOther.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunAllDis
            // 
            this.picFunAllDis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picFunAllDis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFunAllDis.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunAllDis.Location = new System.Drawing.Point(262, 154);
            this.picFunAllDis.Name = "picFunAllDis";
            this.picFunAllDis.Size = new System.Drawing.Size(60, 46);
            this.picFunAllDis.TabStop = false;
            this.picFunAllDis.Tag = "alldis";
            this.picFunAllDis.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunAllcan
            // 
            this.picFunAllcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picFunAllcan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFunAllcan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunAllcan.Location = new System.Drawing.Point(326, 154);
            this.picFunAllcan.Name = "picFunAllcan";
            this.picFunAllcan.Size = new System.Drawing.Size(60, 46);
            this.picFunAllcan.TabStop = false;
            this.picFunAllcan.Tag = "allcan";
            this.picFunAllcan.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFuncPayEsc
            // 
            this.picFuncPayEsc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(214)))), ((int)(((byte)(232)))));
            this.picFuncPayEsc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFuncPayEsc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFuncPayEsc.Location = new System.Drawing.Point(262, 204);
            this.picFuncPayEsc.Name = "picFuncPayEsc";
            this.picFuncPayEsc.Size = new System.Drawing.Size(60, 46);
            this.picFuncPayEsc.TabStop = false;
            this.picFuncPayEsc.Tag = "payesc";
            this.picFuncPayEsc.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // plOtherFunc
            // 
            this.plOtherFunc.Controls.Add(this.lbxFunc);
            this.plOtherFunc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plOtherFunc.Location = new System.Drawing.Point(816, 280);
            this.plOtherFunc.Name = "plOtherFunc";
            this.plOtherFunc.Size = new System.Drawing.Size(200, 420);
            this.plOtherFunc.TabIndex = 1;
            this.plOtherFunc.Visible = false;
            // 
            // lbxFunc
            // 
            this.lbxFunc.Items.AddRange(new object[] {
            "会员查询",
            "商品查询",
            "交易查询",
            "收银对账",
            "本店库存",
            "跨店库存",
            "更改仓库",
            "更改密码",
            "自编码",
            "非交易",
            "切换键盘",
            "订货",
            "退货",
            "重量",
            "赠送"});
            this.lbxFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxFunc.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxFunc.FormattingEnabled = true;
            this.lbxFunc.ItemHeight = 20;
            this.lbxFunc.Location = new System.Drawing.Point(0, 0);
            this.lbxFunc.Name = "lbxFunc";
            this.lbxFunc.Size = new System.Drawing.Size(198, 418);
            this.lbxFunc.TabStop = false;
            this.lbxFunc.Click += new System.EventHandler(this.ListFunc_Click);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.Controls.Add(this.tblMain, 0, 0);
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1024, 768);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // tblMain
            // 
            this.tblMain.Controls.Add(this.plTop, 0, 0);
            this.tblMain.Controls.Add(this.plMiddleLeft, 0, 1);
            this.tblMain.Controls.Add(this.tblMiddleRight, 1, 1);
            this.tblMain.Controls.Add(this.plBottom, 0, 2);
            this.tblMain.SetColumnSpan(this.plTop, 2);
            this.tblMain.SetColumnSpan(this.plBottom, 2);
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tblMain.ColumnCount = 2;
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 3;
            this.tblMain.Size = new System.Drawing.Size(1024, 768);
            // 
            // plTop
            // 
            this.plTop.Controls.Add(this.picLogo);
            this.plTop.Controls.Add(this.picProductName);
            this.plTop.Controls.Add(this.lbVipNameTips);
            this.plTop.Controls.Add(this.lbVipName);
            this.plTop.Controls.Add(this.lbMsgInfo);
            this.plTop.Controls.Add(this.lbTime);
            this.plTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(105)))), ((int)(((byte)(170)))));
            this.plTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plTop.Location = new System.Drawing.Point(0, 0);
            this.plTop.Margin = new System.Windows.Forms.Padding(0);
            this.plTop.Name = "plTop";
            this.plTop.Size = new System.Drawing.Size(1024, 60);
            // 
            // picLogo
            // 
            this.picLogo.Location = new System.Drawing.Point(6, 4);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(120, 52);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabStop = false;
            // 
            // picProductName
            // 
            this.picProductName.Location = new System.Drawing.Point(132, 4);
            this.picProductName.Name = "picProductName";
            this.picProductName.Size = new System.Drawing.Size(220, 52);
            this.picProductName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picProductName.TabStop = false;
            // 
            // lbVipNameTips
            // 
            this.lbVipNameTips.AutoSize = false;
            this.lbVipNameTips.BackColor = System.Drawing.Color.Transparent;
            this.lbVipNameTips.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbVipNameTips.ForeColor = System.Drawing.Color.White;
            this.lbVipNameTips.Location = new System.Drawing.Point(360, 6);
            this.lbVipNameTips.Name = "lbVipNameTips";
            this.lbVipNameTips.Size = new System.Drawing.Size(56, 24);
            this.lbVipNameTips.Text = "会员:";
            this.lbVipNameTips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbVipName
            // 
            this.lbVipName.AutoSize = false;
            this.lbVipName.BackColor = System.Drawing.Color.Transparent;
            this.lbVipName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbVipName.ForeColor = System.Drawing.Color.White;
            this.lbVipName.Location = new System.Drawing.Point(416, 6);
            this.lbVipName.Name = "lbVipName";
            this.lbVipName.Size = new System.Drawing.Size(400, 24);
            this.lbVipName.Text = "";
            this.lbVipName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMsgInfo
            // 
            this.lbMsgInfo.AutoSize = false;
            this.lbMsgInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbMsgInfo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMsgInfo.Location = new System.Drawing.Point(360, 34);
            this.lbMsgInfo.Name = "lbMsgInfo";
            this.lbMsgInfo.Size = new System.Drawing.Size(160, 22);
            this.lbMsgInfo.Text = "您有新的消息！";
            this.lbMsgInfo.Visible = false;
            // 
            // lbTime
            // 
            this.lbTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTime.AutoSize = false;
            this.lbTime.BackColor = System.Drawing.Color.Transparent;
            this.lbTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTime.ForeColor = System.Drawing.Color.White;
            this.lbTime.Location = new System.Drawing.Point(814, 18);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(200, 26);
            this.lbTime.Text = "";
            this.lbTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // plMiddleLeft
            // 
            this.plMiddleLeft.Controls.Add(this.tblSale);
            this.plMiddleLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMiddleLeft.Location = new System.Drawing.Point(3, 63);
            this.plMiddleLeft.Name = "plMiddleLeft";
            this.plMiddleLeft.Size = new System.Drawing.Size(557, 638);
            // 
            // tblSale
            // 
            this.tblSale.Controls.Add(this.plSaleTitle, 0, 0);
            this.tblSale.Controls.Add(this.GvSaleFlow, 0, 1);
            this.tblSale.Controls.Add(this.plSaleDown, 0, 2);
            this.tblSale.Controls.Add(this.plNumInput, 0, 3);
            this.tblSale.Controls.Add(this.plMessage, 0, 4);
            this.tblSale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tblSale.ColumnCount = 1;
            this.tblSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSale.Location = new System.Drawing.Point(0, 0);
            this.tblSale.Name = "tblSale";
            this.tblSale.RowCount = 5;
            this.tblSale.Size = new System.Drawing.Size(557, 638);
            // 
            // plSaleTitle
            // 
            this.plSaleTitle.Controls.Add(this.btnSaleUp);
            this.plSaleTitle.Controls.Add(this.btnSaleDown);
            this.plSaleTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(105)))), ((int)(((byte)(170)))));
            this.plSaleTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plSaleTitle.Location = new System.Drawing.Point(3, 3);
            this.plSaleTitle.Name = "plSaleTitle";
            this.plSaleTitle.Size = new System.Drawing.Size(551, 38);
            // 
            // btnSaleUp
            // 
            this.btnSaleUp.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleUp.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSaleUp.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleUp.Location = new System.Drawing.Point(391, 0);
            this.btnSaleUp.Name = "btnSaleUp";
            this.btnSaleUp.Size = new System.Drawing.Size(80, 38);
            this.btnSaleUp.TabStop = false;
            this.btnSaleUp.Text = "▲";
            this.btnSaleUp.Click += new System.EventHandler(this.btnSaleUp_Click);
            // 
            // btnSaleDown
            // 
            this.btnSaleDown.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSaleDown.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleDown.Location = new System.Drawing.Point(471, 0);
            this.btnSaleDown.Name = "btnSaleDown";
            this.btnSaleDown.Size = new System.Drawing.Size(80, 38);
            this.btnSaleDown.TabStop = false;
            this.btnSaleDown.Text = "▼";
            this.btnSaleDown.Click += new System.EventHandler(this.btnSaleDown_Click);
            // 
            // GvSaleFlow
            // 
            this.GvSaleFlow.AllowUserToAddRows = false;
            this.GvSaleFlow.AllowUserToDeleteRows = false;
            this.GvSaleFlow.AllowUserToResizeColumns = false;
            this.GvSaleFlow.AllowUserToResizeRows = false;
            this.GvSaleFlow.BackgroundColor = System.Drawing.Color.White;
            this.GvSaleFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GvSaleFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GvSaleFlow.Location = new System.Drawing.Point(3, 47);
            this.GvSaleFlow.MultiSelect = false;
            this.GvSaleFlow.Name = "GvSaleFlow";
            this.GvSaleFlow.ReadOnly = true;
            this.GvSaleFlow.RowHeadersVisible = false;
            this.GvSaleFlow.RowTemplate.Height = 50;
            this.GvSaleFlow.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GvSaleFlow.Size = new System.Drawing.Size(551, 420);
            this.GvSaleFlow.TabStop = false;
            this.GvSaleFlow.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GvSaleFlow_CellFormatting);
            this.GvSaleFlow.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.GvSaleFlow_RowPrePaint);
            this.GvSaleFlow.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.GvSaleFlow_RowsAdded);
            // 
            // plSaleDown
            // 
            this.plSaleDown.Controls.Add(this.plQtyLeft);
            this.plSaleDown.Controls.Add(this.plQtyCenter);
            this.plSaleDown.Controls.Add(this.plQtyRight);
            this.plSaleDown.Controls.Add(this.plAmtLeft);
            this.plSaleDown.Controls.Add(this.plAmtCenter);
            this.plSaleDown.Controls.Add(this.plAmtRight);
            this.plSaleDown.BackColor = System.Drawing.Color.White;
            this.plSaleDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plSaleDown.Location = new System.Drawing.Point(3, 473);
            this.plSaleDown.Name = "plSaleDown";
            this.plSaleDown.Size = new System.Drawing.Size(551, 78);
            // 
            // plQtyLeft
            // 
            this.plQtyLeft.Controls.Add(this.lbQtyTip);
            this.plQtyLeft.Location = new System.Drawing.Point(0, 0);
            this.plQtyLeft.Name = "plQtyLeft";
            this.plQtyLeft.Size = new System.Drawing.Size(70, 78);
            // 
            // plQtyCenter
            // 
            this.plQtyCenter.Controls.Add(this.lbBalQnty);
            this.plQtyCenter.Location = new System.Drawing.Point(70, 0);
            this.plQtyCenter.Name = "plQtyCenter";
            this.plQtyCenter.Size = new System.Drawing.Size(150, 78);
            // 
            // plQtyRight
            // 
            this.plQtyRight.Location = new System.Drawing.Point(220, 0);
            this.plQtyRight.Name = "plQtyRight";
            this.plQtyRight.Size = new System.Drawing.Size(20, 78);
            // 
            // plAmtLeft
            // 
            this.plAmtLeft.Controls.Add(this.lbAmtTip);
            this.plAmtLeft.Location = new System.Drawing.Point(240, 0);
            this.plAmtLeft.Name = "plAmtLeft";
            this.plAmtLeft.Size = new System.Drawing.Size(80, 78);
            // 
            // plAmtCenter
            // 
            this.plAmtCenter.Controls.Add(this.lbTotalAmt);
            this.plAmtCenter.Location = new System.Drawing.Point(320, 0);
            this.plAmtCenter.Name = "plAmtCenter";
            this.plAmtCenter.Size = new System.Drawing.Size(220, 78);
            // 
            // plAmtRight
            // 
            this.plAmtRight.Location = new System.Drawing.Point(540, 0);
            this.plAmtRight.Name = "plAmtRight";
            this.plAmtRight.Size = new System.Drawing.Size(20, 78);
            // 
            // lbQtyTip
            // 
            this.lbQtyTip.AutoSize = false;
            this.lbQtyTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbQtyTip.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbQtyTip.Location = new System.Drawing.Point(0, 0);
            this.lbQtyTip.Name = "lbQtyTip";
            this.lbQtyTip.Size = new System.Drawing.Size(70, 78);
            this.lbQtyTip.Text = "数量:";
            this.lbQtyTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBalQnty
            // 
            this.lbBalQnty.AutoSize = false;
            this.lbBalQnty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbBalQnty.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBalQnty.Location = new System.Drawing.Point(0, 0);
            this.lbBalQnty.Name = "lbBalQnty";
            this.lbBalQnty.Size = new System.Drawing.Size(150, 78);
            this.lbBalQnty.Text = "0";
            this.lbBalQnty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAmtTip
            // 
            this.lbAmtTip.AutoSize = false;
            this.lbAmtTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAmtTip.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAmtTip.Location = new System.Drawing.Point(0, 0);
            this.lbAmtTip.Name = "lbAmtTip";
            this.lbAmtTip.Size = new System.Drawing.Size(80, 78);
            this.lbAmtTip.Text = "合计:";
            this.lbAmtTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTotalAmt
            // 
            this.lbTotalAmt.AutoSize = false;
            this.lbTotalAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTotalAmt.Font = new System.Drawing.Font("Arial", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTotalAmt.ForeColor = System.Drawing.Color.Red;
            this.lbTotalAmt.Location = new System.Drawing.Point(0, 0);
            this.lbTotalAmt.Name = "lbTotalAmt";
            this.lbTotalAmt.Size = new System.Drawing.Size(220, 78);
            this.lbTotalAmt.Text = "0.00";
            this.lbTotalAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // plNumInput
            // 
            this.plNumInput.Controls.Add(this.lbCursor);
            this.plNumInput.Controls.Add(this.lbInput);
            this.plNumInput.BackColor = System.Drawing.Color.White;
            this.plNumInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plNumInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plNumInput.Location = new System.Drawing.Point(3, 557);
            this.plNumInput.Name = "plNumInput";
            this.plNumInput.Size = new System.Drawing.Size(551, 46);
            // 
            // lbCursor
            // 
            this.lbCursor.AutoSize = false;
            this.lbCursor.BackColor = System.Drawing.Color.Black;
            this.lbCursor.Location = new System.Drawing.Point(8, 6);
            this.lbCursor.Name = "lbCursor";
            this.lbCursor.Size = new System.Drawing.Size(3, 34);
            this.lbCursor.Text = "";
            // 
            // lbInput
            // 
            this.lbInput.AutoSize = false;
            this.lbInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbInput.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInput.Location = new System.Drawing.Point(0, 0);
            this.lbInput.Name = "lbInput";
            this.lbInput.Size = new System.Drawing.Size(549, 44);
            this.lbInput.Text = "";
            this.lbInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plMessage
            // 
            this.plMessage.Controls.Add(this.lbMessage);
            this.plMessage.Controls.Add(this.lbMemo);
            this.plMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMessage.Location = new System.Drawing.Point(3, 609);
            this.plMessage.Name = "plMessage";
            this.plMessage.Size = new System.Drawing.Size(551, 26);
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = false;
            this.lbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMessage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMessage.ForeColor = System.Drawing.Color.Blue;
            this.lbMessage.Location = new System.Drawing.Point(0, 0);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(371, 26);
            this.lbMessage.Text = "提示：";
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMemo
            // 
            this.lbMemo.AutoSize = false;
            this.lbMemo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbMemo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMemo.Location = new System.Drawing.Point(371, 0);
            this.lbMemo.Name = "lbMemo";
            this.lbMemo.Size = new System.Drawing.Size(180, 26);
            this.lbMemo.Text = "";
            this.lbMemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tblMiddleRight
            // 
            this.tblMiddleRight.Controls.Add(this.lbCashierTips, 0, 0);
            this.tblMiddleRight.Controls.Add(this.lbCashier, 1, 0);
            this.tblMiddleRight.Controls.Add(this.lbPosTip, 2, 0);
            this.tblMiddleRight.Controls.Add(this.lbPosId, 3, 0);
            this.tblMiddleRight.Controls.Add(this.lbSaleManTips, 0, 1);
            this.tblMiddleRight.Controls.Add(this.lbSaleMan, 1, 1);
            this.tblMiddleRight.Controls.Add(this.lbFlowNo, 2, 1);
            this.tblMiddleRight.Controls.Add(this.lbStockNo, 3, 1);
            this.tblMiddleRight.Controls.Add(this.plButton, 0, 2);
            this.tblMiddleRight.SetColumnSpan(this.plButton, 4);
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMiddleRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblMiddleRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblMiddleRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMiddleRight.ColumnCount = 4;
            this.tblMiddleRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMiddleRight.Location = new System.Drawing.Point(566, 63);
            this.tblMiddleRight.Name = "tblMiddleRight";
            this.tblMiddleRight.RowCount = 3;
            this.tblMiddleRight.Size = new System.Drawing.Size(455, 638);
            // 
            // lbCashierTips
            // 
            this.lbCashierTips.AutoSize = false;
            this.lbCashierTips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCashierTips.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCashierTips.Location = new System.Drawing.Point(3, 0);
            this.lbCashierTips.Name = "lbCashierTips";
            this.lbCashierTips.Size = new System.Drawing.Size(64, 30);
            this.lbCashierTips.Text = "收银员:";
            this.lbCashierTips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCashier
            // 
            this.lbCashier.AutoSize = false;
            this.lbCashier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCashier.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCashier.Location = new System.Drawing.Point(73, 0);
            this.lbCashier.Name = "lbCashier";
            this.lbCashier.Size = new System.Drawing.Size(156, 30);
            this.lbCashier.Text = "";
            this.lbCashier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPosTip
            // 
            this.lbPosTip.AutoSize = false;
            this.lbPosTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPosTip.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPosTip.Location = new System.Drawing.Point(235, 0);
            this.lbPosTip.Name = "lbPosTip";
            this.lbPosTip.Size = new System.Drawing.Size(54, 30);
            this.lbPosTip.Text = "机号:";
            this.lbPosTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPosId
            // 
            this.lbPosId.AutoSize = false;
            this.lbPosId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPosId.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPosId.Location = new System.Drawing.Point(295, 0);
            this.lbPosId.Name = "lbPosId";
            this.lbPosId.Size = new System.Drawing.Size(157, 30);
            this.lbPosId.Text = "";
            this.lbPosId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSaleManTips
            // 
            this.lbSaleManTips.AutoSize = false;
            this.lbSaleManTips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSaleManTips.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSaleManTips.Location = new System.Drawing.Point(3, 30);
            this.lbSaleManTips.Name = "lbSaleManTips";
            this.lbSaleManTips.Size = new System.Drawing.Size(64, 30);
            this.lbSaleManTips.Text = "营业员:";
            this.lbSaleManTips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSaleMan
            // 
            this.lbSaleMan.AutoSize = false;
            this.lbSaleMan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSaleMan.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSaleMan.Location = new System.Drawing.Point(73, 30);
            this.lbSaleMan.Name = "lbSaleMan";
            this.lbSaleMan.Size = new System.Drawing.Size(156, 30);
            this.lbSaleMan.Text = "";
            this.lbSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbFlowNo
            // 
            this.lbFlowNo.AutoSize = false;
            this.lbFlowNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFlowNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFlowNo.Location = new System.Drawing.Point(235, 30);
            this.lbFlowNo.Name = "lbFlowNo";
            this.lbFlowNo.Size = new System.Drawing.Size(54, 30);
            this.lbFlowNo.Text = "";
            this.lbFlowNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbStockNo
            // 
            this.lbStockNo.AutoSize = false;
            this.lbStockNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbStockNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbStockNo.Location = new System.Drawing.Point(295, 30);
            this.lbStockNo.Name = "lbStockNo";
            this.lbStockNo.Size = new System.Drawing.Size(157, 30);
            this.lbStockNo.Text = "";
            this.lbStockNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plButton
            // 
            this.plButton.Controls.Add(this.tblClsAndItem);
            this.plButton.Controls.Add(this.tblNum);
            this.plButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plButton.Location = new System.Drawing.Point(3, 63);
            this.plButton.Name = "plButton";
            this.plButton.Size = new System.Drawing.Size(449, 572);
            // 
            // tblClsAndItem
            // 
            this.tblClsAndItem.Controls.Add(this.btnClsSmallUp, 0, 0);
            this.tblClsAndItem.Controls.Add(this.btnClsSmallLeft, 1, 0);
            this.tblClsAndItem.Controls.Add(this.plClsSmall, 2, 0);
            this.tblClsAndItem.Controls.Add(this.btnClsSmallRight, 3, 0);
            this.tblClsAndItem.Controls.Add(this.plClsBig, 0, 1);
            this.tblClsAndItem.Controls.Add(this.btnClsSmallDown, 0, 2);
            this.tblClsAndItem.Controls.Add(this.plItem, 1, 1);
            this.tblClsAndItem.SetColumnSpan(this.plItem, 3);
            this.tblClsAndItem.SetRowSpan(this.plItem, 2);
            this.tblClsAndItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tblClsAndItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tblClsAndItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblClsAndItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tblClsAndItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tblClsAndItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblClsAndItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tblClsAndItem.ColumnCount = 4;
            this.tblClsAndItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblClsAndItem.Location = new System.Drawing.Point(0, 0);
            this.tblClsAndItem.Name = "tblClsAndItem";
            this.tblClsAndItem.RowCount = 3;
            this.tblClsAndItem.Size = new System.Drawing.Size(449, 572);
            // 
            // btnClsSmallUp
            // 
            this.btnClsSmallUp.BackColor = System.Drawing.Color.Transparent;
            this.btnClsSmallUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsSmallUp.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsSmallUp.Location = new System.Drawing.Point(3, 3);
            this.btnClsSmallUp.Name = "btnClsSmallUp";
            this.btnClsSmallUp.Size = new System.Drawing.Size(90, 80);
            this.btnClsSmallUp.TabStop = false;
            this.btnClsSmallUp.Tag = "BigCls&PriorPage";
            this.btnClsSmallUp.Text = "▲";
            this.btnClsSmallUp.Click += new System.EventHandler(this.btnTouchScreenForBigCls_Click);
            // 
            // btnClsSmallLeft
            // 
            this.btnClsSmallLeft.BackColor = System.Drawing.Color.Transparent;
            this.btnClsSmallLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsSmallLeft.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsSmallLeft.Location = new System.Drawing.Point(99, 3);
            this.btnClsSmallLeft.Name = "btnClsSmallLeft";
            this.btnClsSmallLeft.Size = new System.Drawing.Size(50, 80);
            this.btnClsSmallLeft.TabStop = false;
            this.btnClsSmallLeft.Tag = "SmallCls&PriorPage";
            this.btnClsSmallLeft.Text = "◀";
            this.btnClsSmallLeft.Click += new System.EventHandler(this.btnTouchScreenForSmallCls_Click);
            // 
            // plClsSmall
            // 
            this.plClsSmall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plClsSmall.Location = new System.Drawing.Point(152, 0);
            this.plClsSmall.Margin = new System.Windows.Forms.Padding(0);
            this.plClsSmall.Name = "plClsSmall";
            this.plClsSmall.Size = new System.Drawing.Size(241, 86);
            // 
            // btnClsSmallRight
            // 
            this.btnClsSmallRight.BackColor = System.Drawing.Color.Transparent;
            this.btnClsSmallRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsSmallRight.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsSmallRight.Location = new System.Drawing.Point(396, 3);
            this.btnClsSmallRight.Name = "btnClsSmallRight";
            this.btnClsSmallRight.Size = new System.Drawing.Size(50, 80);
            this.btnClsSmallRight.TabStop = false;
            this.btnClsSmallRight.Tag = "SmallCls&NextPage";
            this.btnClsSmallRight.Text = "▶";
            this.btnClsSmallRight.Click += new System.EventHandler(this.btnTouchScreenForSmallCls_Click);
            // 
            // plClsBig
            // 
            this.plClsBig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plClsBig.Location = new System.Drawing.Point(0, 86);
            this.plClsBig.Margin = new System.Windows.Forms.Padding(0);
            this.plClsBig.Name = "plClsBig";
            this.plClsBig.Size = new System.Drawing.Size(96, 400);
            // 
            // btnClsSmallDown
            // 
            this.btnClsSmallDown.BackColor = System.Drawing.Color.Transparent;
            this.btnClsSmallDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsSmallDown.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsSmallDown.Location = new System.Drawing.Point(3, 489);
            this.btnClsSmallDown.Name = "btnClsSmallDown";
            this.btnClsSmallDown.Size = new System.Drawing.Size(90, 80);
            this.btnClsSmallDown.TabStop = false;
            this.btnClsSmallDown.Tag = "BigCls&NextPage";
            this.btnClsSmallDown.Text = "▼";
            this.btnClsSmallDown.Click += new System.EventHandler(this.btnTouchScreenForBigCls_Click);
            // 
            // plItem
            // 
            this.plItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plItem.Location = new System.Drawing.Point(99, 89);
            this.plItem.Name = "plItem";
            this.plItem.Size = new System.Drawing.Size(347, 480);
            // 
            // tblNum
            // 
            this.tblNum.Controls.Add(this.btnSaleNum7, 0, 0);
            this.tblNum.Controls.Add(this.btnSaleNum8, 1, 0);
            this.tblNum.Controls.Add(this.btnSaleNum9, 2, 0);
            this.tblNum.Controls.Add(this.btnSaleNumBack, 3, 0);
            this.tblNum.Controls.Add(this.btnSaleNum4, 0, 1);
            this.tblNum.Controls.Add(this.btnSaleNum5, 1, 1);
            this.tblNum.Controls.Add(this.btnSaleNum6, 2, 1);
            this.tblNum.Controls.Add(this.btnSaleNumReset, 3, 1);
            this.tblNum.Controls.Add(this.btnSaleNum1, 0, 2);
            this.tblNum.Controls.Add(this.btnSaleNum2, 1, 2);
            this.tblNum.Controls.Add(this.btnSaleNum3, 2, 2);
            this.tblNum.Controls.Add(this.btnSaleNumDiv, 3, 2);
            this.tblNum.Controls.Add(this.btnSaleNum0, 0, 3);
            this.tblNum.Controls.Add(this.btnSaleNumDot, 1, 3);
            this.tblNum.Controls.Add(this.btnSaleNumEnter, 2, 3);
            this.tblNum.SetColumnSpan(this.btnSaleNumEnter, 2);
            this.tblNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblNum.ColumnCount = 4;
            this.tblNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblNum.Location = new System.Drawing.Point(0, 0);
            this.tblNum.Name = "tblNum";
            this.tblNum.RowCount = 4;
            this.tblNum.Size = new System.Drawing.Size(449, 572);
            this.tblNum.Visible = false;
            // 
            // btnSaleNum7
            // 
            this.btnSaleNum7.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNum7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum7.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum7.Location = new System.Drawing.Point(3, 3);
            this.btnSaleNum7.Name = "btnSaleNum7";
            this.btnSaleNum7.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNum7.TabStop = false;
            this.btnSaleNum7.Tag = "7";
            this.btnSaleNum7.Text = "7";
            this.btnSaleNum7.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum8
            // 
            this.btnSaleNum8.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNum8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum8.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum8.Location = new System.Drawing.Point(115, 3);
            this.btnSaleNum8.Name = "btnSaleNum8";
            this.btnSaleNum8.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNum8.TabStop = false;
            this.btnSaleNum8.Tag = "8";
            this.btnSaleNum8.Text = "8";
            this.btnSaleNum8.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum9
            // 
            this.btnSaleNum9.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNum9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum9.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum9.Location = new System.Drawing.Point(227, 3);
            this.btnSaleNum9.Name = "btnSaleNum9";
            this.btnSaleNum9.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNum9.TabStop = false;
            this.btnSaleNum9.Tag = "9";
            this.btnSaleNum9.Text = "9";
            this.btnSaleNum9.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNumBack
            // 
            this.btnSaleNumBack.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNumBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNumBack.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNumBack.Location = new System.Drawing.Point(339, 3);
            this.btnSaleNumBack.Name = "btnSaleNumBack";
            this.btnSaleNumBack.Size = new System.Drawing.Size(107, 137);
            this.btnSaleNumBack.TabStop = false;
            this.btnSaleNumBack.Tag = "backspace";
            this.btnSaleNumBack.Text = "退格";
            this.btnSaleNumBack.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum4
            // 
            this.btnSaleNum4.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNum4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum4.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum4.Location = new System.Drawing.Point(3, 146);
            this.btnSaleNum4.Name = "btnSaleNum4";
            this.btnSaleNum4.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNum4.TabStop = false;
            this.btnSaleNum4.Tag = "4";
            this.btnSaleNum4.Text = "4";
            this.btnSaleNum4.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum5
            // 
            this.btnSaleNum5.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNum5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum5.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum5.Location = new System.Drawing.Point(115, 146);
            this.btnSaleNum5.Name = "btnSaleNum5";
            this.btnSaleNum5.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNum5.TabStop = false;
            this.btnSaleNum5.Tag = "5";
            this.btnSaleNum5.Text = "5";
            this.btnSaleNum5.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum6
            // 
            this.btnSaleNum6.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNum6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum6.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum6.Location = new System.Drawing.Point(227, 146);
            this.btnSaleNum6.Name = "btnSaleNum6";
            this.btnSaleNum6.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNum6.TabStop = false;
            this.btnSaleNum6.Tag = "6";
            this.btnSaleNum6.Text = "6";
            this.btnSaleNum6.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNumReset
            // 
            this.btnSaleNumReset.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNumReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNumReset.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNumReset.Location = new System.Drawing.Point(339, 146);
            this.btnSaleNumReset.Name = "btnSaleNumReset";
            this.btnSaleNumReset.Size = new System.Drawing.Size(107, 137);
            this.btnSaleNumReset.TabStop = false;
            this.btnSaleNumReset.Tag = "reset";
            this.btnSaleNumReset.Text = "清除";
            this.btnSaleNumReset.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum1
            // 
            this.btnSaleNum1.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum1.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum1.Location = new System.Drawing.Point(3, 289);
            this.btnSaleNum1.Name = "btnSaleNum1";
            this.btnSaleNum1.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNum1.TabStop = false;
            this.btnSaleNum1.Tag = "1";
            this.btnSaleNum1.Text = "1";
            this.btnSaleNum1.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum2
            // 
            this.btnSaleNum2.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNum2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum2.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum2.Location = new System.Drawing.Point(115, 289);
            this.btnSaleNum2.Name = "btnSaleNum2";
            this.btnSaleNum2.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNum2.TabStop = false;
            this.btnSaleNum2.Tag = "2";
            this.btnSaleNum2.Text = "2";
            this.btnSaleNum2.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum3
            // 
            this.btnSaleNum3.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNum3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum3.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum3.Location = new System.Drawing.Point(227, 289);
            this.btnSaleNum3.Name = "btnSaleNum3";
            this.btnSaleNum3.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNum3.TabStop = false;
            this.btnSaleNum3.Tag = "3";
            this.btnSaleNum3.Text = "3";
            this.btnSaleNum3.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNumDiv
            // 
            this.btnSaleNumDiv.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNumDiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNumDiv.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNumDiv.Location = new System.Drawing.Point(339, 289);
            this.btnSaleNumDiv.Name = "btnSaleNumDiv";
            this.btnSaleNumDiv.Size = new System.Drawing.Size(107, 137);
            this.btnSaleNumDiv.TabStop = false;
            this.btnSaleNumDiv.Tag = "div";
            this.btnSaleNumDiv.Text = "-";
            this.btnSaleNumDiv.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum0
            // 
            this.btnSaleNum0.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNum0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum0.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNum0.Location = new System.Drawing.Point(3, 432);
            this.btnSaleNum0.Name = "btnSaleNum0";
            this.btnSaleNum0.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNum0.TabStop = false;
            this.btnSaleNum0.Tag = "0";
            this.btnSaleNum0.Text = "0";
            this.btnSaleNum0.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNumDot
            // 
            this.btnSaleNumDot.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNumDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNumDot.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNumDot.Location = new System.Drawing.Point(115, 432);
            this.btnSaleNumDot.Name = "btnSaleNumDot";
            this.btnSaleNumDot.Size = new System.Drawing.Size(106, 137);
            this.btnSaleNumDot.TabStop = false;
            this.btnSaleNumDot.Tag = "dot";
            this.btnSaleNumDot.Text = ".";
            this.btnSaleNumDot.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNumEnter
            // 
            this.btnSaleNumEnter.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleNumEnter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNumEnter.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleNumEnter.Location = new System.Drawing.Point(227, 432);
            this.btnSaleNumEnter.Name = "btnSaleNumEnter";
            this.btnSaleNumEnter.Size = new System.Drawing.Size(219, 137);
            this.btnSaleNumEnter.TabStop = false;
            this.btnSaleNumEnter.Tag = "enter";
            this.btnSaleNumEnter.Text = "确认";
            this.btnSaleNumEnter.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.tblBottom);
            this.plBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plBottom.Location = new System.Drawing.Point(0, 704);
            this.plBottom.Margin = new System.Windows.Forms.Padding(0);
            this.plBottom.Name = "plBottom";
            this.plBottom.Size = new System.Drawing.Size(1024, 64);
            // 
            // tblBottom
            // 
            this.tblBottom.Controls.Add(this.btnFastTot, 0, 0);
            this.tblBottom.Controls.Add(this.btnFastNum, 1, 0);
            this.tblBottom.Controls.Add(this.btnFastPrc, 2, 0);
            this.tblBottom.Controls.Add(this.btnFastDct, 3, 0);
            this.tblBottom.Controls.Add(this.btnFastCan, 4, 0);
            this.tblBottom.Controls.Add(this.btnFastGdj, 5, 0);
            this.tblBottom.Controls.Add(this.btnFastVip, 6, 0);
            this.tblBottom.Controls.Add(this.btnFastDou, 7, 0);
            this.tblBottom.Controls.Add(this.btnFastOther, 8, 0);
            this.tblBottom.Controls.Add(this.btnFastExit, 9, 0);
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblBottom.ColumnCount = 10;
            this.tblBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblBottom.Location = new System.Drawing.Point(0, 0);
            this.tblBottom.Name = "tblBottom";
            this.tblBottom.RowCount = 1;
            this.tblBottom.Size = new System.Drawing.Size(1024, 64);
            // 
            // btnFastTot
            // 
            this.btnFastTot.BackColor = System.Drawing.Color.Transparent;
            this.btnFastTot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastTot.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFastTot.Location = new System.Drawing.Point(3, 3);
            this.btnFastTot.Name = "btnFastTot";
            this.btnFastTot.Size = new System.Drawing.Size(96, 58);
            this.btnFastTot.TabStop = false;
            this.btnFastTot.Tag = "tot";
            this.btnFastTot.Text = "结算";
            this.btnFastTot.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFastNum
            // 
            this.btnFastNum.BackColor = System.Drawing.Color.Transparent;
            this.btnFastNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastNum.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFastNum.Location = new System.Drawing.Point(105, 3);
            this.btnFastNum.Name = "btnFastNum";
            this.btnFastNum.Size = new System.Drawing.Size(96, 58);
            this.btnFastNum.TabStop = false;
            this.btnFastNum.Tag = "num";
            this.btnFastNum.Text = "数量";
            this.btnFastNum.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFastPrc
            // 
            this.btnFastPrc.BackColor = System.Drawing.Color.Transparent;
            this.btnFastPrc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastPrc.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFastPrc.Location = new System.Drawing.Point(207, 3);
            this.btnFastPrc.Name = "btnFastPrc";
            this.btnFastPrc.Size = new System.Drawing.Size(96, 58);
            this.btnFastPrc.TabStop = false;
            this.btnFastPrc.Tag = "prc";
            this.btnFastPrc.Text = "单价";
            this.btnFastPrc.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFastDct
            // 
            this.btnFastDct.BackColor = System.Drawing.Color.Transparent;
            this.btnFastDct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastDct.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFastDct.Location = new System.Drawing.Point(309, 3);
            this.btnFastDct.Name = "btnFastDct";
            this.btnFastDct.Size = new System.Drawing.Size(96, 58);
            this.btnFastDct.TabStop = false;
            this.btnFastDct.Tag = "dct";
            this.btnFastDct.Text = "折扣";
            this.btnFastDct.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFastCan
            // 
            this.btnFastCan.BackColor = System.Drawing.Color.Transparent;
            this.btnFastCan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastCan.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFastCan.Location = new System.Drawing.Point(411, 3);
            this.btnFastCan.Name = "btnFastCan";
            this.btnFastCan.Size = new System.Drawing.Size(96, 58);
            this.btnFastCan.TabStop = false;
            this.btnFastCan.Tag = "can";
            this.btnFastCan.Text = "删除";
            this.btnFastCan.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFastGdj
            // 
            this.btnFastGdj.BackColor = System.Drawing.Color.Transparent;
            this.btnFastGdj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastGdj.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFastGdj.Location = new System.Drawing.Point(513, 3);
            this.btnFastGdj.Name = "btnFastGdj";
            this.btnFastGdj.Size = new System.Drawing.Size(96, 58);
            this.btnFastGdj.TabStop = false;
            this.btnFastGdj.Tag = "gdj";
            this.btnFastGdj.Text = "挂单";
            this.btnFastGdj.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFastVip
            // 
            this.btnFastVip.BackColor = System.Drawing.Color.Transparent;
            this.btnFastVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastVip.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFastVip.Location = new System.Drawing.Point(615, 3);
            this.btnFastVip.Name = "btnFastVip";
            this.btnFastVip.Size = new System.Drawing.Size(96, 58);
            this.btnFastVip.TabStop = false;
            this.btnFastVip.Tag = "vip";
            this.btnFastVip.Text = "会员";
            this.btnFastVip.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFastDou
            // 
            this.btnFastDou.BackColor = System.Drawing.Color.Transparent;
            this.btnFastDou.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastDou.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFastDou.Location = new System.Drawing.Point(717, 3);
            this.btnFastDou.Name = "btnFastDou";
            this.btnFastDou.Size = new System.Drawing.Size(96, 58);
            this.btnFastDou.TabStop = false;
            this.btnFastDou.Tag = "dou";
            this.btnFastDou.Text = "营业员";
            this.btnFastDou.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFastOther
            // 
            this.btnFastOther.BackColor = System.Drawing.Color.Transparent;
            this.btnFastOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastOther.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFastOther.Location = new System.Drawing.Point(819, 3);
            this.btnFastOther.Name = "btnFastOther";
            this.btnFastOther.Size = new System.Drawing.Size(96, 58);
            this.btnFastOther.TabStop = false;
            this.btnFastOther.Tag = "other";
            this.btnFastOther.Text = "其它";
            this.btnFastOther.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFastExit
            // 
            this.btnFastExit.BackColor = System.Drawing.Color.Transparent;
            this.btnFastExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastExit.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFastExit.Location = new System.Drawing.Point(921, 3);
            this.btnFastExit.Name = "btnFastExit";
            this.btnFastExit.Size = new System.Drawing.Size(100, 58);
            this.btnFastExit.TabStop = false;
            this.btnFastExit.Tag = "exit";
            this.btnFastExit.Text = "退出";
            this.btnFastExit.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(235)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmMain";
            this.Controls.Add(this.tblPanelBalance);
            this.Controls.Add(this.plOtherFunc);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "FrmMain";
            this.Activated += new System.EventHandler(this.FrmMain_Activated);
            this.Deactivate += new System.EventHandler(this.FrmMain_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSaleFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingPayFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvPayFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNumBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNumReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayDiv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNum0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPayNumEnter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunRmb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCdt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFungwq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunPayOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunAllDis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunAllcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFuncPayEsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProductName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlow)).EndInit();
            this.tblPanelBalance.ResumeLayout(false);
            this.plPayLeft.ResumeLayout(false);
            this.plPayLeft.PerformLayout();
            this.gbpayinfo.ResumeLayout(false);
            this.gbpayinfo.PerformLayout();
            this.plPayInfo.ResumeLayout(false);
            this.plPayInfo.PerformLayout();
            this.gbPayinput.ResumeLayout(false);
            this.gbPayinput.PerformLayout();
            this.plPayInput.ResumeLayout(false);
            this.plPayInput.PerformLayout();
            this.plPayKey.ResumeLayout(false);
            this.plPayKey.PerformLayout();
            this.plOtherFunc.ResumeLayout(false);
            this.plOtherFunc.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tblMain.ResumeLayout(false);
            this.plTop.ResumeLayout(false);
            this.plTop.PerformLayout();
            this.plMiddleLeft.ResumeLayout(false);
            this.plMiddleLeft.PerformLayout();
            this.tblSale.ResumeLayout(false);
            this.plSaleTitle.ResumeLayout(false);
            this.plSaleTitle.PerformLayout();
            this.plSaleDown.ResumeLayout(false);
            this.plSaleDown.PerformLayout();
            this.plQtyLeft.ResumeLayout(false);
            this.plQtyLeft.PerformLayout();
            this.plQtyCenter.ResumeLayout(false);
            this.plQtyCenter.PerformLayout();
            this.plAmtLeft.ResumeLayout(false);
            this.plAmtLeft.PerformLayout();
            this.plAmtCenter.ResumeLayout(false);
            this.plAmtCenter.PerformLayout();
            this.plNumInput.ResumeLayout(false);
            this.plNumInput.PerformLayout();
            this.plMessage.ResumeLayout(false);
            this.plMessage.PerformLayout();
            this.tblMiddleRight.ResumeLayout(false);
            this.plButton.ResumeLayout(false);
            this.plButton.PerformLayout();
            this.tblClsAndItem.ResumeLayout(false);
            this.tblNum.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.tblBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbBTotalAmtTip;
        private System.Windows.Forms.Label lbBPrefAmtTip;
        private System.Windows.Forms.Label lbPaedAmtTip;
        private System.Windows.Forms.Label lbRemainAmtTip;
        private System.Windows.Forms.Label lbChgAmtTip;
    }
}
