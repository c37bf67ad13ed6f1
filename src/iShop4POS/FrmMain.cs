/*
 * Declares the controls and working state of a Windows Forms window: labels, data grids, binding
 * sources, custom panels, tables, buttons, picture boxes, two Windows Forms timers, lists of sale
 * and payment flow records, running totals and print flags. Every field is a private instance
 * member except _isCancel, which is public. Most fields start at their type default or at an
 * explicit zero, false or empty list. Dispose releases the component container before handing the
 * rest of the cleanup to the base form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Timers;
using iShop4POS.DAL;
using iShop4POS.MODEL;
using Timer = System.Windows.Forms.Timer;

namespace iShop4POS
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Holds the components that Dispose releases; it may be null, and Dispose checks for that
        /// before using it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Timer here resolves to System.Windows.Forms.Timer through the using alias, even though
        /// System.Timers is also imported, so its Tick handlers run on the UI thread.
        /// </summary>
        private Timer timer_cursor;
        private Label lbBTotalAmt;
        private Label lbPaedAmt;
        private Label lbChgAmt;
        private Label lbBPrefAmt;
        private BindingSource bindingPayFlow;
        private BindingSource bindingSaleFlow;
        private Label lbRemainAmt;
        private TableLayoutPanel tblPanelBalance;
        /// <summary>
        /// Uses the same Windows Forms timer alias as timer_cursor, so its handlers can touch
        /// controls without marshalling.
        /// </summary>
        private Timer timerIdle;
        private Label lbMessage;
        private DataGridView GvPayFlow;
        private Label lbTotalAmt;
        private TableLayoutPanel tableLayoutPanelMain;
        private Label lbCashier;
        private Label lbFlowNo;
        private Label lbCashierTips;
        private Label lbPosTip;
        private Label lbStockNo;
        private Label lbPosId;
        private Label lbSaleManTips;
        private Label lbMemo;
        private Label lbSaleMan;
        private TableLayoutPanelEx tblMain;
        private PanelEx plMiddleLeft;
        private TableLayoutPanelEx tblMiddleRight;
        private PanelEx plBottom;
        private TableLayoutPanelEx tblBottom;
        private ButtonForPos btnFastCan;
        private ButtonForPos btnFastNum;
        private ButtonForPos btnFastExit;
        private ButtonForPos btnFastOther;
        private ButtonForPos btnFastTot;
        private ButtonForPos btnFastDou;
        private ButtonForPos btnFastVip;
        private ButtonForPos btnFastGdj;
        private ButtonForPos btnFastDct;
        private ButtonForPos btnFastPrc;
        private PanelEx plSaleTitle;
        private ButtonForPos btnSaleDown;
        private ButtonForPos btnSaleUp;
        private TableLayoutPanelEx tblSale;
        private PanelEx plSaleDown;
        private PanelEx plQtyRight;
        private PanelEx plQtyCenter;
        private PanelEx plQtyLeft;
        private PanelEx plAmtRight;
        private PanelEx plAmtCenter;
        private PanelEx plAmtLeft;
        private Label lbBalQnty;
        private Label lbQtyTip;
        private Label lbAmtTip;
        private PanelEx plTop;
        private PictureBox picProductName;
        private PictureBox picLogo;
        private Label lbVipName;
        private Label lbVipNameTips;
        private Label lbTime;
        private PanelEx plButton;
        private TableLayoutPanelEx tblNum;
        private ButtonForPos btnSaleNum7;
        private ButtonForPos btnSaleNum4;
        private ButtonForPos btnSaleNum9;
        private ButtonForPos btnSaleNum0;
        private ButtonForPos btnSaleNumEnter;
        private ButtonForPos btnSaleNum2;
        private ButtonForPos btnSaleNum3;
        private ButtonForPos btnSaleNumDot;
        private ButtonForPos btnSaleNum1;
        private ButtonForPos btnSaleNum6;
        private ButtonForPos btnSaleNum5;
        private ButtonForPos btnSaleNum8;
        private TableLayoutPanelEx tblClsAndItem;
        private ButtonForPos btnClsSmallLeft;
        private ButtonForPos btnClsSmallRight;
        private ButtonForPos btnClsSmallUp;
        private ButtonForPos btnClsSmallDown;
        private PanelEx plItem;
        private PanelEx plClsSmall;
        private PanelEx plClsBig;
        private DataGridView GvSaleFlow;
        private Panel plOtherFunc;
        private ListBox lbxFunc;
        private PanelEx plPayTitle;
        private GroupBox gbpayinfo;
        private PanelEx plPayInfo;
        private GroupBox gbPayinput;
        private PanelEx plPayLeft;
        private Label lbPayCursor;
        private Label lbPayInput;
        private PictureBox picFuncPayEsc;
        private PictureBox picFunAllcan;
        private PictureBox picFunAllDis;
        private PictureBox picFunPayOther;
        private PictureBox picFungwq;
        private PictureBox picFunCek;
        private PictureBox picFunCsc;
        private PictureBox picFunCdt;
        private PictureBox picFunRmb;
        private PanelEx plPayInput;
        private PanelEx plPayKey;
        private PictureBox picPayNumEnter;
        private PictureBox picPayNum3;
        private PictureBox picPayNum2;
        private PictureBox picPayNum1;
        private PictureBox picPayNum0;
        private PictureBox picPayNumReset;
        private PictureBox picPayNum6;
        private PictureBox picPayNum5;
        private PictureBox picPayNum4;
        private PictureBox picPayNumBack;
        private PictureBox picPayNum9;
        private PictureBox picPayNum8;
        private PictureBox picPayDot;
        private PictureBox picPayNum7;
        private PictureBox picPayDiv;
        private PanelEx plPayListTilte;
        private PanelEx plNumInput;
        private Label lbCursor;
        private Label lbInput;
        private Label lbMsgInfo;
        private Panel plMessage;
        private ButtonForPos btnSaleNumReset;
        private ButtonForPos btnSaleNumBack;
        private ButtonForPos btnSaleNumDiv;

        /// <summary>
        /// Starts false, the bool default, until code sets it.
        /// </summary>
        private bool IsInputNum;

        /// <summary>
        /// Managed components are released only when disposing is true, which means an explicit
        /// Dispose call rather than finalization; base.Dispose runs last so the form's own
        /// resources go after its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A compile-time constant, so its value is copied into every place that reads it.
        /// </summary>
        private const int QNTY_PRECISION = 2;
        private const int PRICE_PRECISION = 4;

        #region MyInition

        /// <summary>
        /// Starts as an empty Size (0 by 0) until it is assigned.
        /// </summary>
        private Size _sizeInputText;
        private Size _sizeInputPayText;

        #endregion

        #region MyVariant

        /// <summary>
        /// Starts at PosOpState.START, not at the enum's default value.
        /// </summary>
        private PosOpState _posState = PosOpState.START;
        /// <summary>
        /// Allocated empty at construction, so it is never null before other code touches it.
        /// </summary>
        private List<t_rm_saleflow> _listSaleFlow = new List<t_rm_saleflow>();
        /// <summary>
        /// Also starts as an empty list, so it can be counted or iterated without a null check.
        /// </summary>
        private List<t_rm_payflow> _listPayFlow = new List<t_rm_payflow>();
        private bool _vipSaleState = false;
        /// <summary>
        /// Starts at zero, the decimal default.
        /// </summary>
        private decimal _vipCurPoint;
        private bool _IsReturnBySheet = false; //是否由小票退货

        private bool _bIsPrintHeader = true; //是否打印头部
        private bool _bIsPrintTitle = false; //是否打印标题
        private bool _bIsPrintAgaint = false;//是否补打

        
        /// <summary>
        /// The literal 0.00m keeps a scale of two, so 0.00m.ToString() gives "0.00" rather than "0"
        /// until arithmetic changes the scale.
        /// </summary>
        private decimal _saleTotalAmt = 0.00m; //实收正常商品金额
        private decimal _saleTotalPreAmt = 0.00m; //实收预售商品金额
        /// <summary>
        /// Starts at 0.00m like the two totals above, so it has the same scale of two.
        /// </summary>
        private decimal _balancePayAmt = 0.00m;
        public bool _isCancel = false; //不保存预售单

        #endregion

        /// <summary>
        /// 是否上锁
        /// </summary>
        private bool _isLock = false;

        
        #region Lock

        /// <summary>
        /// Null until assigned, so code that reads it must handle the null case.
        /// </summary>
        private FrmLogin _frmLogin;

        #endregion

        #region Idle

        /// <summary>
        /// Starts at zero.
        /// </summary>
        private int _intIdle = 0;

        #endregion

        #region 可变更打印条目

        /// <summary>
        /// The int literal 0 is converted implicitly to decimal, so this starts at 0 with no
        /// decimal places, unlike the 0.00m totals.
        /// </summary>
        private decimal _minusMoney = 0;

        #endregion

        
        #region 判断网络是否连通

        /// <summary>
        /// Starts null, unlike _listSaleFlow, which is allocated up front, so readers must allow
        /// for null before they iterate it.
        /// </summary>
        private List<t_rm_saleflow> _backupSalesBeforeTOT = null;

        /// <summary>
        /// Starts at zero, like _intIdle.
        /// </summary>
        private int _testNetIdle = 0;

        #endregion

        /// <summary>
        /// 是否找零
        /// </summary>
        private bool _isCHG = false;


        /// <summary>
        /// item横向数目
        /// </summary>
        private int _xItemNum = 0;

        /// <summary>
        /// item纵向数目
        /// </summary>
        private int _yItemNum = 0;

        /// <summary>
        /// 小类纵向数目
        /// </summary>
        private int _smallClsNum = 0;

        /// <summary>
        /// 大类纵向数目
        /// </summary>
        private int _bigClsNum = 0;
    }
}
