/*
 * Holds the state and event handling of the point-of-sale main window, which is a full-screen form
 * with a sale-line grid, a payment-line grid and a payment panel that pops up over them. The
 * constructor lays out the form, then builds both grids' columns from their current widths, then
 * hooks a reset click handler onto every non-button control. On Load, the sale and payment lists
 * come from RetailGlobal.Bll and are bound through bindingSaleFlow and bindingPayFlow. The timers
 * start, and a shared background worker thread starts if none is running yet. The formatting,
 * paging and click handlers all read the same lists, binding positions and sale mode, so row
 * indexes in the grids must match list indexes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Drawing.Printing;
using System.Management;
using System.Threading;
using iShop4POS.MODEL;
using System.Data;

namespace iShop4POS
{
    public partial class FrmMain : Form
    {
        #region 控件变量

        public string System_Version_Id = "iShop20111102";
        private int _inputDisplayMax = 13;//最大输入长度
        private int _inputPayDisplayMax = 15;//最大输入金额长度
        private string _inputText = "";//键盘输入的字符
        private string _msgString = "";//消息字符窜
        private string _lastKeyFunId = "";//最后按下的功能键状态
        private decimal _defaultItemQnty = 1;//缺省数量
        #endregion

        #region 公共变量

        /// <summary>
        /// Read-write wrapper over _inputText, so a value set through the property is the same
        /// buffer the field-based code reads.
        /// </summary>
        public string InputText
        {
            get { return _inputText; }
            set { _inputText = value; }
        }//按键临时保存值
        /// <summary>
        /// Starts in Sale mode, and CurSaleWay has no setter, so only code inside FrmMain can
        /// switch modes; GvPayFlow_CellFormatting reads it to show every payment amount as negative
        /// in Return mode.
        /// </summary>
        private PosSaleWay _curSaleWay = PosSaleWay.Sale;//销售方式：SALE = "1", Exchange = "2", Gift = "3", Return = "4"
        private string _lookBillFlowNo = "";
        public PosSaleWay CurSaleWay
        {
            get { return _curSaleWay; }
        }//方式 5查小票
        public string LookBillFlowNo
        {
            get { return _lookBillFlowNo; }
        }//要查的小票单号

        /// <summary>
        /// Created up front, so VipInfo starts as an empty instance rather than null.
        /// </summary>
        private iShop4POS.MODEL.t_rm_vip_info _vipInfo = new iShop4POS.MODEL.t_rm_vip_info();
        public iShop4POS.MODEL.t_rm_vip_info VipInfo
        {
            get { return _vipInfo; }
        }//当前会员信息
        #endregion

        #region 窗体变量

        /// <summary>
        /// This and the getters below give read-only access to the reference-return state; the
        /// backing strings all start empty.
        /// </summary>
        private bool IsReturnBySheet//是否退货参考单据退货  
        {
            get { return _IsReturnBySheet; }
        }
        private string _returnSrcFlowNo = "";//参考退货的原单号
        private string ReturnSrcFlowNo
        {
            get { return _returnSrcFlowNo; }
        }
        private string _returnMemo = "";//参考退货的原流水说明
        private string ReturnMemo
        {
            get { return _returnMemo; }
        }
        private string _returnPayWay = "";//参考退货的原支付方式        
        private string ReturnPayWay
        {
            get { return _returnPayWay; }
        }
        private string _returnSavCardNo = "";//参考退货的原储值卡号        
        private string ReturnSavCardNo
        {
            get { return _returnSavCardNo; }
        }

        /// <summary>
        /// SaleTotalAmt and BalancePayAmt can only be read from outside, while SaleTotalPreAmt can
        /// also be set through its property.
        /// </summary>
        public decimal SaleTotalAmt
        {
            get { return _saleTotalAmt; }
        } //小票总额
        public decimal SaleTotalPreAmt
        {
            get { return _saleTotalPreAmt; }
            set { _saleTotalPreAmt = value; }
        } //消费前总额
        public decimal BalancePayAmt
        {
            get { return _balancePayAmt; }
        } //付款总额

        List<t_pos_printer_out> _listWinPrtStr = new List<t_pos_printer_out>();
        /// <summary>
        /// Every column style in both grids uses these two colors, so a selected row is only
        /// lightly shaded; GridColor is also set to the background so grid lines don't show.
        /// </summary>
        Color _colorGridBackGround = Color.White;
        Color _colorGridRowSelected = Color.FromArgb(237, 237, 237);
        #endregion

        /// <summary>
        /// FrmMain_Load writes the "entering system" log entry only when this is false.
        /// </summary>
        public bool IsLock
        {
            get { return _isLock; }
            set { _isLock = value; }
        }
        public FrmMain(FrmLogin frmLogin)
        {
            InitializeComponent();
            // Batches the size and color changes below into one layout pass, which ResumeLayout
            // then performs.
            this.SuspendLayout();

            _frmLogin = frmLogin;
            // Lets the form see key events before the focused control does.
            this.KeyPreview = true;
            this.tblMain.Dock = DockStyle.Fill;

            this.StartPosition = FormStartPosition.Manual;
            // Width comes from the working area, which leaves out the taskbar, but height comes
            // from the full screen bounds, so the form starts at the top-left corner and spans the
            // whole screen height.
            this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.Bounds.Height);
            this.BackColor = Color.FromArgb(219, 235, 248);//底色

            // The payment panel stays hidden until it is shown explicitly; its visibility also
            // drives tblPanelBalance_VisibleChanged.
            this.tblPanelBalance.Visible = false;
            this.lbCursor.Visible = false;

            this.lbTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.tblPanelBalance.Visible = false;
            this.lbCursor.Visible = false;
            this.ResumeLayout();
            // Runs after ResumeLayout because the column widths are fractions of GvSaleFlow.Width
            // and GvPayFlow.Width, which must already reflect the final layout.
            SetGridViewColumns();

            //弹出支付信息窗体 
            if (GvSaleFlow.Width >= tblPanelBalance.Width)
            {
                // Centers the panel horizontally and nudges it 5 pixels right when the sale grid
                // is at least as wide as the panel; for example, form width 1024 and panel 600
                // give (1024-600)/2+5 = 217.
                tblPanelBalance.Left = (this.Width - tblPanelBalance.Width) / 2 + 5;
            }
            else
            {
                tblPanelBalance.Left = (this.Width - tblPanelBalance.Width) / 2;
            }
            // Centers the panel vertically on the form.
            tblPanelBalance.Top = (this.Height - tblPanelBalance.Height) / 2;

            this.Text = RetailGlobal.AppTitle;
            this.Icon = iShop4POS.Properties.Resources.Main64;

            // Runs last so the recursive walk reaches every control that InitializeComponent
            // created.
            MouseClickReset(this);
        }

        #region 键盘事件

        string GlobalNum = "0";

        #endregion

        #region 方法

        #region 控件属性

        /// <summary>
        /// Appearance values for touch buttons: a bold 15-point font, 80×80 pixel size, two grey
        /// shades, and spacing values of 2 and 5.
        /// </summary>
        private Font _myButtonFont = new Font("宋体", 15, FontStyle.Bold);
        private Size _myButtonSize = new Size(80, 80);
        private Color _itemColor = Color.FromArgb(210, 210, 215);
        private Color _clsColor = Color.FromArgb(232, 232, 234);
        private int _spaceLen = 2;
        private int _spaceItemLen = 5;

        //控件处理
        private void MouseClickReset(Control father)
        {

            // Walks the control tree depth-first and subscribes all_MouseClick on each control
            // that is neither a Button nor a ButtonForPos. Those buttons and everything inside
            // them are skipped, so pressing a button never triggers the reset. Each call adds
            // another subscription, so it should run once per control.
            if (father.Controls.Count > 0)
            {
                foreach (Control a in father.Controls)
                {
                    if ((!(a is Button)) && (!(a is ButtonForPos)))
                    {
                        a.MouseClick += new MouseEventHandler(all_MouseClick);
                        if (a.Controls.Count > 0)//递归下一层
                        {
                            MouseClickReset(a);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置商品GRID列数
        /// </summary>
        private void SetGridViewColumns()
        {
            /// GvSaleFlow
            DataGridViewCellStyle dataGridViewCellStyle = null;

            // One font instance is shared by every column style and both header styles, so
            // changing it here changes both grids.
            Font myCellFont = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

            //行号 
            DataGridViewTextBoxColumn flow_id = new DataGridViewTextBoxColumn();
            flow_id.HeaderText = "行号";
            flow_id.Name = "flow_id";
            flow_id.DataPropertyName = "flow_id";
            flow_id.ReadOnly = true;
            flow_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The row-number column has a fixed 50-pixel width; the other sale columns share what
            // is left.
            flow_id.Width = 50;
            flow_id.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = _colorGridBackGround;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _colorGridRowSelected;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            dataGridViewCellStyle.Font = myCellFont;
            flow_id.DefaultCellStyle = dataGridViewCellStyle;

            //品名
            DataGridViewTextBoxColumn item_name = new DataGridViewTextBoxColumn();
            item_name.HeaderText = "品名";
            item_name.Name = "item_name";
            // The column's Name is "item_name", but it binds to the last_item_name property, so
            // code that looks the column up by name and code that binds data use different
            // strings.
            item_name.DataPropertyName = "last_item_name";
            item_name.ReadOnly = true;
            item_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_name.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = _colorGridBackGround;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _colorGridRowSelected;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            dataGridViewCellStyle.Font = myCellFont;
            // Lets long names wrap, which is why GvSaleFlow_RowsAdded gives rows a minimum height
            // instead of a fixed single-line one.
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            item_name.DefaultCellStyle = dataGridViewCellStyle;
            //数量
            DataGridViewTextBoxColumn sale_qnty = new DataGridViewTextBoxColumn();
            sale_qnty.HeaderText = "数量";
            sale_qnty.Name = "sale_qnty";
            sale_qnty.DataPropertyName = "sale_qnty";
            sale_qnty.ReadOnly = true;
            sale_qnty.SortMode = DataGridViewColumnSortMode.NotSortable;
            // This provisional 12% width is replaced later by the 20% share; a 650-pixel grid
            // would give (650-50)×0.12 = 72 here.
            sale_qnty.Width = (int)(((decimal)(GvSaleFlow.Width - flow_id.Width)) * 0.12M);
            sale_qnty.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _colorGridBackGround;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _colorGridRowSelected;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            // Quantity, price and amount take their display formats from RetailGlobal settings
            // instead of a fixed pattern.
            dataGridViewCellStyle.Format = RetailGlobal.PosSaleNumPoint;
            dataGridViewCellStyle.Font = myCellFont;
            sale_qnty.DefaultCellStyle = dataGridViewCellStyle;

            //价格
            DataGridViewTextBoxColumn sale_price = new DataGridViewTextBoxColumn();
            sale_price.HeaderText = "售价";
            sale_price.Name = "sale_price";
            sale_price.DataPropertyName = "sale_price";
            sale_price.ReadOnly = true;
            sale_price.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_price.Width = (int)(((decimal)(GvSaleFlow.Width - flow_id.Width)) * 0.13M);
            sale_price.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _colorGridBackGround;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _colorGridRowSelected;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            dataGridViewCellStyle.Format = RetailGlobal.PosSalePrcPoint;
            dataGridViewCellStyle.Font = myCellFont;
            sale_price.DefaultCellStyle = dataGridViewCellStyle;

            //金额
            DataGridViewTextBoxColumn sale_money = new DataGridViewTextBoxColumn();
            sale_money.HeaderText = "小计";
            sale_money.Name = "sale_money";
            sale_money.DataPropertyName = "sale_money";
            sale_money.ReadOnly = true;
            sale_money.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_money.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _colorGridBackGround;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _colorGridRowSelected;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            dataGridViewCellStyle.Format = RetailGlobal.PosSaleAmtPoint;
            dataGridViewCellStyle.Font = myCellFont;
            sale_money.DefaultCellStyle = dataGridViewCellStyle;

            flow_id.Width = 50;
            // The four shares add up to 100% of the width left after the 50-pixel row column; for
            // a 650-pixel grid that is 210, 120, 120 and 150. The int casts round down, so the
            // total can fall a pixel or two short.
            item_name.Width = (int)(((decimal)(GvSaleFlow.Width - flow_id.Width)) * 0.35M);
            sale_qnty.Width = (int)(((decimal)(GvSaleFlow.Width - flow_id.Width)) * 0.2M);
            sale_price.Width = (int)(((decimal)(GvSaleFlow.Width - flow_id.Width)) * 0.2M);
            sale_money.Width = (int)(((decimal)(GvSaleFlow.Width - flow_id.Width)) * 0.25M);

            GvSaleFlow.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 4);
            columnHeaderStyle.Font = myCellFont;
            GvSaleFlow.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            GvSaleFlow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // Headers and row headers are hidden, so the header style only takes effect if headers
            // are turned on later.
            GvSaleFlow.ColumnHeadersVisible = false;
            GvSaleFlow.RowHeadersVisible = false;
            GvSaleFlow.Columns.AddRange(new DataGridViewColumn[] { flow_id, item_name, sale_qnty, sale_price, sale_money });
            // This is set before FrmMain_Load assigns the data source, so only these five columns
            // appear and they bind by DataPropertyName.
            GvSaleFlow.AutoGenerateColumns = false;
            GvSaleFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GvSaleFlow.Enabled = true;
            GvSaleFlow.CellBorderStyle = DataGridViewCellBorderStyle.None;
            GvSaleFlow.BackgroundColor = _colorGridBackGround;
            // Gridlines drawn in the background color are invisible, which, together with
            // CellBorderStyle None, leaves rows separated only by spacing.
            GvSaleFlow.GridColor = _colorGridBackGround;


            /// GvPayFlow
            //行号 
            DataGridViewTextBoxColumn line_id = new DataGridViewTextBoxColumn();
            line_id.HeaderText = "行号";
            // Column names are unique only within their own grid, so this reuses "flow_id" from
            // the sale grid.
            line_id.Name = "flow_id";
            line_id.DataPropertyName = "flow_id";
            line_id.ReadOnly = true;
            line_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            line_id.Width = 50;
            line_id.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = _colorGridBackGround;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _colorGridRowSelected;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            dataGridViewCellStyle.Font = myCellFont;
            line_id.DefaultCellStyle = dataGridViewCellStyle;

            //付款方式
            DataGridViewTextBoxColumn pay_way = new DataGridViewTextBoxColumn();
            pay_way.HeaderText = "付款方式";
            pay_way.Name = "pay_name";
            pay_way.DataPropertyName = "pay_name";
            pay_way.ReadOnly = true;
            pay_way.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Payment-way, rate and payment-amount columns take 25%, 20% and 20% of the width left
            // after the 50-pixel row column.
            pay_way.Width = (int)(((decimal)(GvPayFlow.Width - line_id.Width)) * 0.25M);
            pay_way.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = _colorGridBackGround;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _colorGridRowSelected;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            dataGridViewCellStyle.Font = myCellFont;
            pay_way.DefaultCellStyle = dataGridViewCellStyle;

            //汇率
            DataGridViewTextBoxColumn coin_rate = new DataGridViewTextBoxColumn();
            coin_rate.HeaderText = "汇率";
            coin_rate.Name = "coin_rate";
            coin_rate.DataPropertyName = "coin_rate";
            coin_rate.ReadOnly = true;
            coin_rate.SortMode = DataGridViewColumnSortMode.NotSortable;
            coin_rate.Width = (int)(((decimal)(GvPayFlow.Width - line_id.Width)) * 0.2M);
            coin_rate.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _colorGridBackGround;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _colorGridRowSelected;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            // Rate and amounts in the payment grid always show two decimals, unlike the sale grid,
            // which uses the global format settings.
            dataGridViewCellStyle.Format = "N2";
            dataGridViewCellStyle.Font = myCellFont;
            coin_rate.DefaultCellStyle = dataGridViewCellStyle;

            //金额
            DataGridViewTextBoxColumn pay_amount = new DataGridViewTextBoxColumn();
            pay_amount.HeaderText = "付款金额";
            pay_amount.Name = "pay_amount";
            pay_amount.DataPropertyName = "pay_amount";
            pay_amount.ReadOnly = true;
            pay_amount.SortMode = DataGridViewColumnSortMode.NotSortable;
            pay_amount.Width = (int)(((decimal)(GvPayFlow.Width - line_id.Width)) * 0.2M);
            pay_amount.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _colorGridBackGround;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _colorGridRowSelected;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            dataGridViewCellStyle.Format = "N2";
            dataGridViewCellStyle.Font = myCellFont;
            pay_amount.DefaultCellStyle = dataGridViewCellStyle;

            //币种折算汇率后金额
            DataGridViewTextBoxColumn convert_amt = new DataGridViewTextBoxColumn();
            convert_amt.HeaderText = "折算金额";
            convert_amt.Name = "convert_amt";
            convert_amt.DataPropertyName = "convert_amt";
            convert_amt.ReadOnly = true;
            convert_amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The converted-amount column gets the leftover width less another 50 pixels; for a
            // 600-pixel grid that is 600-50-137-110-110-50 = 143.
            convert_amt.Width = GvPayFlow.Width - line_id.Width - pay_way.Width - coin_rate.Width - pay_amount.Width - 50;
            convert_amt.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _colorGridBackGround;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _colorGridRowSelected;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            dataGridViewCellStyle.Format = "N2";
            dataGridViewCellStyle.Font = myCellFont;
            convert_amt.DefaultCellStyle = dataGridViewCellStyle;

            GvPayFlow.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            DataGridViewCellStyle payColumnStyle = new DataGridViewCellStyle();
            payColumnStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            payColumnStyle.Padding = new Padding(0, 4, 0, 4);
            payColumnStyle.Font = myCellFont;
            GvPayFlow.ColumnHeadersDefaultCellStyle = payColumnStyle;
            GvSaleFlow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            GvPayFlow.RowHeadersVisible = false;
            // Display order follows this array, so payment amount appears before the rate even
            // though the rate column was built first.
            GvPayFlow.Columns.AddRange(new DataGridViewColumn[] { line_id, pay_way, pay_amount, coin_rate, convert_amt });
            // Only vertical scrolling is offered, so the column widths above must fit the grid
            // width.
            GvPayFlow.ScrollBars = ScrollBars.Vertical;
            GvPayFlow.AutoGenerateColumns = false;
            GvPayFlow.BackgroundColor = _colorGridBackGround;
            GvPayFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GvPayFlow.Enabled = true;
            GvPayFlow.CellBorderStyle = DataGridViewCellBorderStyle.None;
        }
        #endregion

        #region 主菜单

        int checkNumber = 1;//对账次数

        #endregion

        #region //系统功能键定义
        //S#
        string _storeNum = "";
        int _testNetWorkTime = 600;
        #endregion

        #endregion

        #region 初始化
        /// <summary>  
        /// 初始化
        /// </summary>  
        /// <param name="e"></param>  
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                //----------------------初始化Panel控件

                this.tblClsAndItem.Dock = DockStyle.Fill;
                // Both panels fill the same area, and tblNum's visibility is the inverse of
                // tblClsAndItem's, so only one of them shows at a time.
                this.tblClsAndItem.Visible = true;
                this.tblNum.Dock = DockStyle.Fill;
                this.tblNum.Visible = !this.tblClsAndItem.Visible;
                InitTouchScreen();

                // Puts the panel at 8/10 of the bottom table's width, using integer division
                // (1024/10×8 = 816), and just above the bottom table, measured from the screen's
                // full height.
                this.plOtherFunc.Location = new Point(tblBottom.Width / 10 * 8, Screen.PrimaryScreen.Bounds.Height - tblBottom.Height - this.plOtherFunc.Height);

                // Cursors are reset before the lists are bound.
                ResetSaleCursor();//初始化销售行隐光标
                ResetPayCursor();

                // The grids show these exact list objects through the binding sources, and the
                // columns are not sortable, so a grid row index matches the list index that the
                // CellFormatting handlers use.
                _listSaleFlow = RetailGlobal.Bll.GetTempSaleRow();
                _listPayFlow = RetailGlobal.Bll.GetTempPayRow();
                bindingSaleFlow.DataSource = _listSaleFlow;
                this.GvSaleFlow.DataSource = bindingSaleFlow;
                bindingPayFlow.DataSource = _listPayFlow;
                this.GvPayFlow.DataSource = bindingPayFlow;

                // Called only after binding, so the state reset works against the loaded lists.
                ResetSaleState(true, false);
                Gfunc.SetFlowNo();

                //闲置
                timerIdle.Enabled = true;

                //cursor
                timer_cursor.Start();

                // A locked session does not write the entry log line.
                if (!IsLock)
                {
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "开始进入系统", "开始进入系统", 2);

                }

                #region 判断是否已经启动后台数据服务线程

                // The thread reference is kept on RetailGlobal, so reopening the form does not
                // start a second worker. IsBackground means the worker does not keep the process
                // alive once the foreground threads end.
                if (RetailGlobal.threadDataCheck == null)
                {
                    RetailGlobal.threadDataCheck = new Thread(RetailGlobal.workDataCheck.doWork);
                    RetailGlobal.threadDataCheck.IsBackground = true;
                    RetailGlobal.threadDataCheck.Start();
                }
                #endregion
            }
            catch (Exception exp)
            {
                // Any failure during loading shows message #0002 with the exception text and
                // closes the form.
                MessageBox.Show(Language.GetString("#0002") + "\r\n" + exp.Message, RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }

        }

        #endregion

        #region 事件
        private void FrmMain_Deactivate(object sender, EventArgs e)
        {
            // The blinking input cursor is hidden while the window is inactive and shown again
            // when it is activated.
            HideCursor();
        }

        private void FrmMain_Activated(object sender, EventArgs e)
        {
            ShowCursor();
        }

        internal void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 锁屏、屏保只是回到登录界面，不是退出
            if (_frmLogin.LoginParm == "LOCK" || _frmLogin.LoginParm == "SCREEN")
                return;
            // With any sale line pending, the close is cancelled and message #0313 is shown;
            // LoginParm is cleared first. The LOCK and SCREEN cases return before this check, so
            // they close even with lines pending.
            if (bindingSaleFlow.Count > 0)//有商品时不能退出
            {
                _frmLogin.LoginParm = "";
                ShowMessage(Language.GetString("#0313"));

                e.Cancel = true;
            }
            else
            {
                // On a real close, the idle counter is zeroed and the idle timer stops.
                _intIdle = 0;
                timerIdle.Enabled = false;
            }
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Processes any window messages still queued once the form has closed.
            Application.DoEvents();
        }

        #region Grid

        private void GvSaleFlow_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //数量金额格式化
            ImeMode = ImeMode.Close;
            // Only quantity and amount cells are changed, and only for lines whose sell_way is
            // 'B'.
            if (GvSaleFlow.Columns[e.ColumnIndex].Name == "sale_qnty" || GvSaleFlow.Columns[e.ColumnIndex].Name == "sale_money")
            {
                //退货行显示负数
                t_rm_saleflow sale = _listSaleFlow[e.RowIndex];
                // A missing list entry leaves the cell to the grid's normal formatting.
                if (sale == null)
                    return;

                if (sale.sell_way == 'B')
                {
                    if (e.Value == null)
                        e.Value = "0.00";

                    // A positive value is shown negated with two decimals, so 3 becomes "-3.00"
                    // instead of using the configured format. Zero or already negative values are
                    // left to normal formatting, and a null value is first replaced by "0.00".
                    if (SIString.TryDec(e.Value, 0) > 0)
                    {
                        e.Value = "-" + SIString.TryDec(e.Value.ToString(), 0).ToString("0.00");
                        e.FormattingApplied = true;
                    }
                }
            }
        }
        private void GvPayFlow_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //数量金额格式化
            if (GvPayFlow.Columns[e.ColumnIndex].Name == "pay_amount" || GvPayFlow.Columns[e.ColumnIndex].Name == "convert_amt")
            {
                // In Return mode, both amount columns get a minus sign prepended to the raw value.
                // Because FormattingApplied is set, the N2 format is skipped, so 12.5 shows as
                // "-12.5".
                if (CurSaleWay == PosSaleWay.Return)
                {
                    e.Value = "-" + e.Value;
                    e.FormattingApplied = true;
                }
                else
                {
                    //找赎回的找零是负值,银联找零是负数,而储值卡的是正数
                    t_rm_payflow pay = _listPayFlow[e.RowIndex];
                    // Outside Return mode, only rows with sell_way "D" change. For pay_way "SHC",
                    // the converted amount shows as a formatted zero while its paid amount is
                    // still negated; every other "D" row has both columns negated.
                    if (pay.sell_way.Equals("D"))
                    {
                        if (pay.pay_way == "SHC" && GvPayFlow.Columns[e.ColumnIndex].Name == "convert_amt")
                            e.Value = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                        else
                            e.Value = "-" + e.Value;
                        e.FormattingApplied = true;
                    }
                }
            }
        }
        private void GvSaleFlow_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            //小票行行距(修改DataGridView行高)
            for (int i = 0; i < GvSaleFlow.RowCount; i++)
            {
                // Every row, not just the added ones, is raised to at least one eighth of the grid
                // height (a 400-pixel grid gives 50), so about eight rows fit, matching the page
                // size of 8 used by the up and down buttons.
                if (GvSaleFlow.Rows[i].Height < GvSaleFlow.Height / 8)
                    GvSaleFlow.Rows[i].Height = GvSaleFlow.Height / 8;
            }
        }
        private void GvSaleFlow_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Paints every part except Focus, so the dotted focus rectangle is never drawn on sale
            // rows.
            e.PaintParts = DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.SelectionBackground;
        }
        #endregion

        //actData向上箭头
        private void btnSaleUp_Click(object sender, EventArgs e)
        {
            // Nothing to page through on an empty ticket.
            if (bindingSaleFlow.Count == 0)
                return;

            int intRowCount = 8;
            if (intRowCount < 0)
                intRowCount = 8;

            if (bindingSaleFlow.Count <= intRowCount)
                bindingSaleFlow.MoveFirst();

            // Moves up one page of 8 rows: position 20 goes to 12, while position 5 would give -3
            // and falls back to the first row, as does a result of exactly 0.
            int newPosition = bindingSaleFlow.Position - intRowCount;
            if (newPosition > 0)
                bindingSaleFlow.Position = newPosition;
            else
                bindingSaleFlow.MoveFirst();
            this.GvSaleFlow.Refresh();
        }

        //actData向下箭头
        private void btnSaleDown_Click(object sender, EventArgs e)
        {
            if (bindingSaleFlow.Count == 0)
                return;

            int intRowCount = 8;
            if (intRowCount < 0)
                intRowCount = 8;

            if (bindingSaleFlow.Count <= intRowCount)
                bindingSaleFlow.MoveLast();

            // Moves down one page of 8 rows: with 20 lines, position 3 goes to 11, while position
            // 15 would give 23, which is past the end, so it goes to the last row (19).
            int newPosition = bindingSaleFlow.Position + intRowCount;
            if (bindingSaleFlow.Count > newPosition)
                bindingSaleFlow.Position = newPosition;
            else
                bindingSaleFlow.MoveLast();

            this.GvSaleFlow.Refresh();
        }

        //支付信息窗口
        private void GvPayFlow_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Like the sale grid, leaves out the focus rectangle when painting.
            e.PaintParts = DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.SelectionBackground;
        }

        private void tblPanelBalance_VisibleChanged(object sender, EventArgs e)
        {
            // While the payment panel is open, the main button panel and both paging buttons are
            // disabled; they are enabled again when it hides.
            if (tblPanelBalance.Visible)
            {
                this.plButton.Enabled = false;
                btnSaleUp.Enabled = false;
                btnSaleDown.Enabled = false;
            }
            else
            {
                this.plButton.Enabled = true;
                btnSaleUp.Enabled = true;
                btnSaleDown.Enabled = true;
            }
        }

        private void all_MouseClick(object sender, MouseEventArgs e)
        {

            //所有控件单击时ResetSaleState()
            if (tblPanelBalance.Visible && _posState == PosOpState.CHG && !_isCHG)
            {
                ResetSaleState();
            }

            // _isCHG is cleared on every click, so when it is true, it suppresses only the next
            // qualifying reset.
            _isCHG = false;
        }
        #endregion
    }
}
