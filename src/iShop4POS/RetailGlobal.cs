/*
 * Holds the point-of-sale terminal's process-wide settings and session state as static fields
 * behind get/set properties, so any form, device wrapper or worker thread can read or change them
 * without passing objects around. Every setter stores its value exactly as given, with no
 * validation, event or persistence, so the last write wins and the field initializers are the only
 * built-in defaults. The receipt printer, customer display, cash box and the two business-logic
 * objects are created once during type initialization and handed out through getters.
 * Dictionaries, the card reader and the thread handles start null and stay null until some caller
 * assigns them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iShop4POS.MODEL;
using iShop4POS.BLL;
using iShop4POS.Device;

namespace iShop4POS
{
    /// <summary>
    /// Being static, the class cannot be instantiated or inherited, and its fields exist once per
    /// application domain and are shared by every thread. Nothing here locks or marks a field
    /// volatile. Callers that write a setting on a worker thread and read it on the UI thread, or
    /// the other way round, have to arrange that ordering themselves.
    /// </summary>
    public static class RetailGlobal
    {
        #region 初始化参数

        /// <summary>
        /// As a const, the value "RMB" is copied into each calling assembly when that assembly is
        /// compiled. Changing it here only takes effect in code that is rebuilt against this class;
        /// already built callers keep the old text.
        /// </summary>
        public const string COIN_RMB = "RMB";                               //币种
        /// <summary>
        /// Has no initializer. ProductCode, InitFile, AppTitle, AppName, Version and
        /// InternalVersion therefore all read as null until a startup routine assigns them, and
        /// calling a string method on any of them before then throws NullReferenceException.
        /// </summary>
        static string _productCode;
        static string _initFile;
        /// <summary>
        /// AppTitle reads and writes this field, and AppName uses _appName on the next line. They
        /// are two independent strings, so setting one never fills in the other.
        /// </summary>
        static string _appTitle;                                            //应用程序名称
        static string _appName;                                             //程序标题
        static string _version;                                             //版本
        static string _internalVersion;                                     //内部版本号
        /// <summary>
        /// Defaults to false. IsDemo only reports what a caller stored here; nothing in this class
        /// derives demo mode from the product code or version.
        /// </summary>
        static bool _isDemo;                                                //是否是演示版本
        /// <summary>
        /// Starts as string.Empty rather than null, so PosId.Length and string comparisons work
        /// before configuration runs, and string.IsNullOrEmpty treats an unset id the same as a
        /// blank one.
        /// </summary>
        static string _posId = string.Empty;
        /// <summary>
        /// Both service paths start as string.Empty. They are held as given, so any trailing slash
        /// or scheme must already be part of the assigned value; nothing here joins or normalizes
        /// them.
        /// </summary>
        static string _webPosServicePath = string.Empty;                    //WebServicePath
        static string _webDownloadServicePath = string.Empty;               //WebServicePath
        /// <summary>
        /// Exposed as HttpAddress rather than under its own name. LocalIpAddress uses
        /// _ipAddressLocal, and ComputerIP further down keeps a third separate string, so writing
        /// one of the three addresses never updates the others.
        /// </summary>
        static string _ipAddress;                                           //http服务器地址
        /// <summary>
        /// Null until assigned; nothing here reads the network adapter, so LocalMac holds only what
        /// startup code puts in it.
        /// </summary>
        static string _localMac;                                            //本地Mac地址
        static string _ipAddressLocal;                                      //本地IP地址
        /// <summary>
        /// Defaults to false; IsBranch is independent of BranchNo, so changing the branch code does
        /// not set or clear this flag.
        /// </summary>
        static bool _isBranch;                                              //是否是分部
        /// <summary>
        /// Starts true, one of the few flags here with that default. Nothing in this class clears
        /// it, so it stays true until some caller assigns false through StartFirst.
        /// </summary>
        static bool _startFirst = true;
        /// <summary>
        /// The branch and store codes are strings, so leading zeros survive: "0001" stays four
        /// characters where an int would print 1. These defaults remain in effect until
        /// configuration overwrites them through BranchNo and StoreNo.
        /// </summary>
        static string _branchNo = "00";                                     //分部编码
        static string _storeNo = "0001";                                    //门店编号

        public static string ProductCode
        {
            set { RetailGlobal._productCode = value; }
            get { return RetailGlobal._productCode; }
        }

        public static string InitFile
        {
            set { RetailGlobal._initFile = value; }
            get { return RetailGlobal._initFile; }
        }

        public static string AppTitle
        {
            set { RetailGlobal._appTitle = value; }
            get { return RetailGlobal._appTitle; }
        }

        public static string AppName
        {
            set { RetailGlobal._appName = value; }
            get { return RetailGlobal._appName; }
        }

        public static string Version
        {
            set { RetailGlobal._version = value; }
            get { return RetailGlobal._version; }
        }

        public static string InternalVersion
        {
            set { RetailGlobal._internalVersion = value; }
            get { return RetailGlobal._internalVersion; }
        }

        public static bool IsDemo
        {
            set { RetailGlobal._isDemo = value; }
            get { return RetailGlobal._isDemo; }
        }

        public static string HttpAddress
        {
            set { RetailGlobal._ipAddress = value; }
            get { return RetailGlobal._ipAddress; }
        }

        public static string LocalMac
        {
            set { RetailGlobal._localMac = value; }
            get { return RetailGlobal._localMac; }
        }

        public static string LocalIpAddress
        {
            set { RetailGlobal._ipAddressLocal = value; }
            get { return RetailGlobal._ipAddressLocal; }
        }

        public static bool IsBranch
        {
            set { RetailGlobal._isBranch = value; }
            get { return RetailGlobal._isBranch; }
        }

        /// <summary>
        /// Plain pass-through to _posId; the setter accepts null as well, which would undo the
        /// string.Empty default given to the field.
        /// </summary>
        public static string PosId
        {
            set { RetailGlobal._posId = value; }
            get { return RetailGlobal._posId; }
        }

        public static string WebPosServicePath
        {
            set { RetailGlobal._webPosServicePath = value; }
            get { return RetailGlobal._webPosServicePath; }
        }

        public static string WebDownloadServicePath
        {
            set { RetailGlobal._webDownloadServicePath = value; }
            get { return RetailGlobal._webDownloadServicePath; }
        }
        #endregion 初始化参数

        #region 初始化变量

        /// <summary>
        /// A single shared slot. A later failure overwrites an earlier message and nothing in this
        /// class resets it, so code that wants only the message of its own operation has to clear
        /// it first.
        /// </summary>
        static string _errMsg;
        /// <summary>
        /// 错误消息
        /// </summary>
        public static string ErrMsg
        {
            set { RetailGlobal._errMsg = value; }
            get { return RetailGlobal._errMsg; }
        }

        public static bool StartFirst
        {
            set { RetailGlobal._startFirst = value; }
            get { return RetailGlobal._startFirst; }
        }

        /// <summary>
        /// Null until a caller assigns a dictionary. The setter stores the reference itself, so
        /// entries added or removed through SaleParm change the one dictionary every other reader
        /// holds. The indexer throws KeyNotFoundException for a missing key while TryGetValue
        /// returns false.
        /// </summary>
        static Dictionary<string, string> _saleParm;
        /// <summary>
        /// 销售参数
        /// </summary>
        public static Dictionary<string, string> SaleParm
        {
            set { RetailGlobal._saleParm = value; }
            get { return RetailGlobal._saleParm; }
        }

        /// <summary>
        /// A string with no initializer, so CompStopPos reads null until set.
        /// </summary>
        static string _compStopPos;
        /// <summary>
        /// 转账设备编号
        /// </summary>
        public static string CompStopPos
        {
            set { RetailGlobal._compStopPos = value; }
            get { return RetailGlobal._compStopPos; }
        }

        /// <summary>
        /// Defaults to false, so switching transactions does not trigger automatic transfer unless
        /// configuration turns it on.
        /// </summary>
        static bool _isSwitchDataAuto;
        /// <summary>
        /// 切换交易是否自动转账
        /// </summary>
        public static bool IsSwitchDataAuto
        {
            set { RetailGlobal._isSwitchDataAuto = value; }
            get { return RetailGlobal._isSwitchDataAuto; }
        }

        /// <summary>
        /// Every bool field below that has no initializer starts false, the C# default, so each
        /// feature it guards is off until configuration sets it.
        /// </summary>
        static bool _isBeeping;
        /// <summary>
        /// 是否提示音
        /// </summary>
        public static bool IsBeeping
        {
            set { RetailGlobal._isBeeping = value; }
            get { return RetailGlobal._isBeeping; }
        }

        /// <summary>
        /// IsStudyFlag and IsDispStudy below are separate fields; turning one on leaves the other
        /// as it was.
        /// </summary>
        static bool _isStudyFlag;
        /// <summary>
        /// 是否学习模式
        /// </summary>
        public static bool IsStudyFlag
        {
            set { RetailGlobal._isStudyFlag = value; }
            get { return RetailGlobal._isStudyFlag; }
        }

        /// <summary>
        /// Defaults to false; SaleAfterPay only stores the choice and does not itself change the
        /// sale flow.
        /// </summary>
        static bool _saleAfterPay;
        /// <summary>
        /// 付完款后可继续销售
        /// </summary>
        public static bool SaleAfterPay
        {
            set { RetailGlobal._saleAfterPay = value; }
            get { return RetailGlobal._saleAfterPay; }
        }

        /// <summary>
        /// ChkStockQty is separate from IsNonStockAlert and IsNonStockSale further down; each is
        /// its own field, and none of them is derived from another.
        /// </summary>
        static bool _chkStockQty;
        /// <summary>
        /// 檢測庫存量
        /// </summary>
        public static bool ChkStockQty
        {
            set { RetailGlobal._chkStockQty = value; }
            get { return RetailGlobal._chkStockQty; }
        }

        /// <summary>
        /// Stored as a plain int with no enum or range check, so any integer is accepted; it starts
        /// at 0.
        /// </summary>
        static int _sysState;
        /// <summary>
        /// 系统状态
        /// </summary>
        public static int SysState
        {
            set { RetailGlobal._sysState = value; }
            get { return RetailGlobal._sysState; }
        }

        /// <summary>
        /// The bill-print log flag and the day-log flag below are independent; neither one sets a
        /// log file path, which lives in the file path region.
        /// </summary>
        static bool _isBillPrintLog;
        /// <summary>
        /// 小票打印日志标志
        /// </summary>
        public static bool IsBillPrintLog
        {
            set { RetailGlobal._isBillPrintLog = value; }
            get { return RetailGlobal._isBillPrintLog; }
        }

        static bool _isDayLog;
        /// <summary>
        /// 建立日志文件,按天拆分
        /// </summary>
        public static bool IsDayLog
        {
            set { RetailGlobal._isDayLog = value; }
            get { return RetailGlobal._isDayLog; }
        }

        /// <summary>
        /// Defaults to false and is stored independently of IsStudyFlag.
        /// </summary>
        static bool _isDispStudy;
        /// <summary>
        /// 学习模式下允许POS销售,数据库中的信息不变
        /// </summary>
        public static bool IsDispStudy
        {
            set { RetailGlobal._isDispStudy = value; }
            get { return RetailGlobal._isDispStudy; }
        }

        /// <summary>
        /// A long that starts at 0. Nothing here converts units or compares it with a clock; the
        /// reader decides how to interpret the number.
        /// </summary>
        static long _systemRest;
        /// <summary>
        /// 解除系统屏幕保护时间
        /// </summary>
        public static long SystemRest
        {
            set { RetailGlobal._systemRest = value; }
            get { return RetailGlobal._systemRest; }
        }

        /// <summary>
        /// Also a long starting at 0, kept separately from SystemRest.
        /// </summary>
        static long _screenTime;
        /// <summary>
        /// 背景屏幕巡视时间
        /// </summary>
        public static long ScreenTime
        {
            set { RetailGlobal._screenTime = value; }
            get { return RetailGlobal._screenTime; }
        }

        /// <summary>
        /// Defaults to false; IsLockNo does not read or alter PosId.
        /// </summary>
        static bool _isLockNo;
        /// <summary>
        /// 是否锁机号
        /// </summary>
        public static bool IsLockNo
        {
            set { RetailGlobal._isLockNo = value; }
            get { return RetailGlobal._isLockNo; }
        }

        /// <summary>
        /// BranchName reads and writes this field and no other property touches it, so the branch
        /// name is stored under this field name. It is null until set.
        /// </summary>
        static string _customerName;
        /// <summary>
        /// 客户名称
        /// </summary>
        public static string BranchName
        {
            set { RetailGlobal._customerName = value; }
            get { return RetailGlobal._customerName; }
        }

        /// <summary>
        /// 分部编码
        /// </summary>
        public static string BranchNo
        {
            // Backed by _branchNo, whose default is the string "00".
            set { RetailGlobal._branchNo = value; }
            get { return RetailGlobal._branchNo; }
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public static string StoreNo
        {
            // Backed by _storeNo, whose default is the string "0001".
            set { RetailGlobal._storeNo = value; }
            get { return RetailGlobal._storeNo; }
        }

        /// <summary>
        /// An int rather than a bool, so it can hold more than two states; it starts at 0 and the
        /// setter accepts any integer.
        /// </summary>
        static int _dataBaseLog = 0;
        /// <summary>
        /// 是否启动数据库操作日志
        /// </summary>
        public static int DataBaseLog
        {
            set { RetailGlobal._dataBaseLog = value; }
            get { return RetailGlobal._dataBaseLog; }
        }

        /// <summary>
        /// A long starting at 0; nothing in this class measures elapsed time or updates it.
        /// </summary>
        static long _startUpTime = 0;
        /// <summary>
        /// 开机持续时间
        /// </summary>
        public static long StartUpTime
        {
            set { RetailGlobal._startUpTime = value; }
            get { return RetailGlobal._startUpTime; }
        }

        /// <summary>
        /// Both customer grouping settings are strings with no initializer, so they read null until
        /// configuration fills them.
        /// </summary>
        static string _custAgeLevel;
        /// <summary>
        /// 顾客年龄段划分
        /// </summary>
        public static string CustAgeLevel
        {
            set { RetailGlobal._custAgeLevel = value; }
            get { return RetailGlobal._custAgeLevel; }
        }

        static string _custSex;
        /// <summary>
        /// 顾客性别区分方式
        /// </summary>
        public static string CustSex
        {
            set { RetailGlobal._custSex = value; }
            get { return RetailGlobal._custSex; }
        }
        /// <summary>
        /// 控制收银员登录刷新销售统计显示方式
        /// </summary>
        static string _salesCtrl = "0";
        /// <summary>
        /// A string flag that defaults to "0" rather than a bool. It is unrelated to SalesCtrlDB
        /// further down, which is a real bool with its own field, so comparisons here are text
        /// comparisons in which "0" and "00" differ.
        /// </summary>
        public static string SalesCtrl
        {
            set { RetailGlobal._salesCtrl = value; }
            get { return RetailGlobal._salesCtrl; }
        }

        /// <summary>
        /// Both the machine name and machine IP start as empty strings; nothing here queries the
        /// operating system, so they hold only what a caller assigns.
        /// </summary>
        static string _computerName = "";
        /// <summary>
        /// 取本机名
        /// </summary>
        public static string ComputerName
        {
            set { RetailGlobal._computerName = value; }
            get { return RetailGlobal._computerName; }
        }

        static string _computerIP = "";
        /// <summary>
        /// 本机IP
        /// </summary>
        public static string ComputerIP
        {
            set { RetailGlobal._computerIP = value; }
            get { return RetailGlobal._computerIP; }
        }

        /// <summary>
        /// Defaults to false. It is stored independently of the return options such as IsReturnMore
        /// and RetInSales.
        /// </summary>
        static bool _isTotRollBack;
        /// <summary>
        /// 全部退货
        /// </summary>
         public static bool IsTotRollBack
        {
            set { RetailGlobal._isTotRollBack = value; }
            get { return RetailGlobal._isTotRollBack; }
        }

        /// <summary>
        /// Initialized explicitly to false, the same value the C# default would give.
        /// </summary>
        static bool _vipMustUse = false;
        /// <summary>
        /// 会员使用限制
        /// </summary>
        public static bool VipMustUse
        {
            set { RetailGlobal._vipMustUse = value; }
            get { return RetailGlobal._vipMustUse; }
        }

        /// <summary>
        /// Backs RecordGivChg only. IsRecordGivChg further down has its own field, _isRecordGivChg,
        /// so setting one of these two similarly named flags leaves the other unchanged.
        /// </summary>
        static bool _recordGivChg = false;

        public static bool RecordGivChg
        {
            set { _recordGivChg = value; }
            get { return _recordGivChg; }
        }

        /// <summary>
        /// Defaults to false; IsPayAll is separate from IsCancelPay and IsReturnPay.
        /// </summary>
        static bool _isPayAll = false;
        /// <summary>
        /// 一次性付款
        /// </summary>
        public static bool IsPayAll
        {
            set { RetailGlobal._isPayAll = value; }
            get { return RetailGlobal._isPayAll; }
        }
        /// <summary>
        /// POS机是否连接钱箱驱动柜
        /// </summary>
        static bool _isPosDrawOpen = false;

        /// <summary>
        /// Defaults to false. It is stored separately from IsWinPrtCashBox and
        /// IsOpenDrawerAfterPay, so none of the three drawer flags implies another.
        /// </summary>
        public static bool IsPosDrawOpen
        {
            set { _isPosDrawOpen = value; }
            get { return _isPosDrawOpen; }
        }
        /// <summary>
        /// POS查询分部数据
        /// </summary>
        static bool _isPosBranchSaleQuery = false;

        public static bool IsPosBranchSaleQuery
        {
            set { _isPosBranchSaleQuery = value; }
            get { return _isPosBranchSaleQuery; }
        }
        /// <summary>
        /// POS机存取借记卡
        /// </summary>
        static bool _isPosGrantByCard = false;

        public static bool IsPosGrantByCard
        {
            set { _isPosGrantByCard = value; }
            get { return _isPosGrantByCard; }
        }
        /// <summary>
        /// 业务流水日志
        /// </summary>
        static bool _isBillflowLog = false;

        public static bool IsBillflowLog
        {
            set { RetailGlobal._isBillflowLog = value; }
            get { return RetailGlobal._isBillflowLog; }
        }
        /// <summary>
        /// POS机是否多柜台
        /// </summary>
        static string _multeCcounter = "0";

        /// <summary>
        /// A string with default "0", not a bool, so checks against it compare text. The property
        /// name MulteCounter differs from the field spelling _multeCcounter, but both refer to this
        /// one value.
        /// </summary>
        public static string MulteCounter
        {
            set { _multeCcounter = value; }
            get { return _multeCcounter; }
        }
        /// <summary>
        /// 达到限定的交易笔数自动上传数据
        /// </summary>
        static int _transCount = 0;

        /// <summary>
        /// An int threshold that starts at 0; nothing in this class counts transactions or compares
        /// them with it.
        /// </summary>
        public static int TransCount
        {
            set { _transCount = value; }
            get { return _transCount; }
        }
        /// <summary>
        /// 当pos本机日期和數據庫日期小于此秒數時關機(0表示不關機)
        /// </summary>
        static bool _shutdownWindows = false;

        /// <summary>
        /// Holds only true or false and starts false; it carries no number of seconds itself.
        /// </summary>
        public static bool ShutdownWindows
        {
            set { _shutdownWindows = value; }
            get { return _shutdownWindows; }
        }

        #region 文件路径
        /// <summary>
        /// The log and flow file paths in this region all start null and are stored as given.
        /// Nothing here creates the files, checks that their folders exist or combines them with a
        /// base directory.
        /// </summary>
        static string _errorFile;
        /// <summary>
        /// 销售异常日志
        /// </summary>
        public static string ErrorFile
        {
            set { RetailGlobal._errorFile = value; }
            get { return RetailGlobal._errorFile; }
        }

        static string _billFile;
        /// <summary>
        /// POS机销售日志文件
        /// </summary>
        public static string BillFile
        {
            set { RetailGlobal._billFile = value; }
            get { return RetailGlobal._billFile; }
        }

        /// <summary>
        /// The bill flow file and the flow number file below are separate paths; setting one does
        /// not derive the other.
        /// </summary>
        static string _billFlowFile;
        /// <summary>
        /// 交易流水号文件
        /// </summary>
        public static string BillFlowFile
        {
            set { RetailGlobal._billFlowFile = value; }
            get { return RetailGlobal._billFlowFile; }
        }

        static string _flowNoFile;
        /// <summary>
        /// 流水号参数文件
        /// </summary>
        public static string FlowNoFile
        {
            set { RetailGlobal._flowNoFile = value; }
            get { return RetailGlobal._flowNoFile; }
        }

        /// <summary>
        /// Null until set, like the other paths; the network, upload and download logs each have
        /// their own field.
        /// </summary>
        static string _logFile;
        /// <summary>
        /// 网络通信日志文件
        /// </summary>
        public static string LogFile
        {
            set { RetailGlobal._logFile = value; }
            get { return RetailGlobal._logFile; }
        }

        static string _dateExpLogFile;
        /// <summary>
        /// 数据上传检测日志文件
        /// </summary>
        public static string DateExpLogFile
        {
            set { RetailGlobal._dateExpLogFile = value; }
            get { return RetailGlobal._dateExpLogFile; }
        }

        static string _downloadExpLogFile;
        /// <summary>
        /// 数据下载日志文件
        /// </summary>
        public static string DownloadExpLogFile
        {
            set { RetailGlobal._downloadExpLogFile = value; }
            get { return RetailGlobal._downloadExpLogFile; }
        }
        #endregion

        #region 打印
        /// <summary>
        /// Created during type initialization and exposed without a setter, so the whole
        /// application shares this one printer object for its lifetime. Callers can configure it
        /// but cannot replace it through this class.
        /// </summary>
        static PosPrint _posPrinter = new PosPrint();
        /// <summary>
        /// 小票打印机
        /// </summary>
        public static PosPrint PosPrinter
        {
            get { return RetailGlobal._posPrinter; }
        }

        /// <summary>
        /// Name and port are plain strings held apart from PosPrinter. Assigning them does not
        /// reconfigure the printer object, so the code that opens the device has to read them
        /// itself.
        /// </summary>
        static string _printerName;
        /// <summary>
        /// 打印设备名称
        /// </summary>
        public static string PrinterName
        {
            set { RetailGlobal._printerName = value; }
            get { return RetailGlobal._printerName; }
        }

        static string _printerPort;
        /// <summary>
        /// 打印设备COM口
        /// </summary>
        public static string PrinterPort
        {
            set { RetailGlobal._printerPort = value; }
            get { return RetailGlobal._printerPort; }
        }

        /// <summary>
        /// Created once during type initialization like the printer. There is no setter, so every
        /// caller reaches the same customer display instance.
        /// </summary>
        static CustDisplay _posDisplay = new CustDisplay();
        /// <summary>
        /// 顾客显示屏
        /// </summary>
        public static CustDisplay PosDisplay
        {
            get { return RetailGlobal._posDisplay; }
        }

        /// <summary>
        /// Unlike the printer and display, the cash box has a setter, so the initial instance can
        /// be replaced. Code that kept a reference to the old instance keeps using that old object.
        /// </summary>
        static CashBox _posCashBox = new CashBox();

        public static CashBox PosCashBox
        {
            set { RetailGlobal._posCashBox = value; }
            get { return RetailGlobal._posCashBox; }
        }
        /// <summary>
        /// 钱箱是否通过打印机弹出
        /// </summary>
        static bool _isWinPrtCashBox = false;

        /// <summary>
        /// Defaults to false and is stored independently of PosCashBox; the flag does not change
        /// which object opens the drawer.
        /// </summary>
        public static bool IsWinPrtCashBox
        {
            set { _isWinPrtCashBox = value; }
            get { return _isWinPrtCashBox; }
        }

        /// <summary>
        /// 是否双媒体
        /// </summary>
        static bool _isDoubleModule = false;

        public static bool IsDoubleModule
        {
            set { _isDoubleModule = value; }
            get { return _isDoubleModule; }
        }
        /// <summary>
        /// 视频播放文件
        /// </summary>
        static string _playFile;

        /// <summary>
        /// Null until assigned; nothing here checks that the file exists.
        /// </summary>
        public static string PlayFile
        {
            set { _playFile = value; }
            get { return _playFile; }
        }

        /// <summary>
        /// 背景色R
        /// </summary>
        static int _intColorR;

        /// <summary>
        /// The three colour channels are stored with no range check, so values outside 0 to 255 are
        /// accepted here. Each starts at 0, so an unset colour reads as 0, 0, 0.
        /// </summary>
        public static int IntColorR
        {
            set { _intColorR = value; }
            get { return _intColorR; }
        }

        /// <summary>
        /// 背景色G
        /// </summary>
        static int _intColorG;

        public static int IntColorG
        {
            set { _intColorG = value; }
            get { return _intColorG; }
        }

        /// <summary>
        /// 背景色B
        /// </summary>
        static int _intColorB;

        public static int IntColorB
        {
            set { _intColorB = value; }
            get { return _intColorB; }
        }
        #endregion 打印

        #region 等待POS登录信息

        /// <summary>
        /// The login fields start as empty strings, not null, so before anyone logs in the cashier
        /// number and name read as blank and a comparison with "" succeeds.
        /// </summary>
        static string _cashierNo = "";
        /// <summary>
        /// 收银员编号
        /// </summary>
        public static string CashierNo
        {
            set { RetailGlobal._cashierNo = value; }
            get { return RetailGlobal._cashierNo; }
        }

        static string _cashierName = "";
        /// <summary>
        /// 收银员名称
        /// </summary>
        public static string CashierName
        {
            set { RetailGlobal._cashierName = value; }
            get { return RetailGlobal._cashierName; }
        }

        /// <summary>
        /// Starts as string.Empty, and the setter stores the text exactly as given without
        /// transforming it.
        /// </summary>
        static string _cashierPassword = string.Empty;
        /// <summary>
        /// 营业员密码
        /// </summary>
        public static string CashierPassword
        {
            get { return _cashierPassword; }
            set { _cashierPassword = value; }
        }

        /// <summary>
        /// The counter and salesperson codes both start as "9999" until a login or configuration
        /// step assigns other codes. They are strings, so "9999" and "09999" count as different
        /// values.
        /// </summary>
        static string _counterNo = "9999";
        /// <summary>
        /// 柜台号
        /// </summary>
        public static string CounterNo
        {
            set { RetailGlobal._counterNo = value; }
            get { return RetailGlobal._counterNo; }
        }

        static string _saleMan = "9999";
        /// <summary>
        /// 营业员编号
        /// </summary>
        public static string SaleMan
        {
            set { RetailGlobal._saleMan = value; }
            get { return RetailGlobal._saleMan; }
        }

        /// <summary>
        /// Starts at 1 and changes only through the setter. Any increment is done by callers, and
        /// in unchecked C# arithmetic 2147483647 + 1 becomes -2147483648.
        /// </summary>
        static int _flowNo = 1;
        /// <summary>
        /// 交易流水号
        /// </summary>
        public static int FlowNo
        {
            set { RetailGlobal._flowNo = value; }
            get { return RetailGlobal._flowNo; }
        }

        /// <summary>
        /// A decimal starting at 0; the setter accepts any value, including negatives.
        /// </summary>
        static decimal _posDctMax = 0;
        /// <summary>
        /// 收银员授权
        /// </summary>
        public static decimal PosDctMax
        {
            set { RetailGlobal._posDctMax = value; }
            get { return RetailGlobal._posDctMax; }
        }

        /// <summary>
        /// Starts true, unlike most flags in this region, so member discounts apply until
        /// configuration turns them off.
        /// </summary>
        static bool _vipDctItem = true;
        /// <summary>
        /// 会员身份享受打折
        /// </summary>
        public static bool VipDctItem
        {
            set { RetailGlobal._vipDctItem = value; }
            get { return RetailGlobal._vipDctItem; }
        }

        /// <summary>
        /// Defaults to false; DctItemBill is independent of IsSheetDctAmt on the next field.
        /// </summary>
        static bool _dctItemBill = false;
        /// <summary>
        /// 整单打折
        /// </summary>
        public static bool DctItemBill
        {
            set { RetailGlobal._dctItemBill = value; }
            get { return RetailGlobal._dctItemBill; }
        }

        /// <summary>
        /// Defaults to false; IsLessDctAmt only records the sign convention and does not convert
        /// any amount itself.
        /// </summary>
        static bool _isLessDctAmt = false;
        /// <summary>
        /// 金额优惠,打折是否输入负数
        /// </summary>
        public static bool IsLessDctAmt
        {
            set { RetailGlobal._isLessDctAmt = value; }
            get { return RetailGlobal._isLessDctAmt; }
        }

        /// <summary>
        /// Starts true, so whole-bill discount amounts are allowed until configuration disables
        /// them.
        /// </summary>
        static bool _isSheetDctAmt = true;
        /// <summary>
        /// 是否允许整单优惠金额
        /// </summary>
        public static bool IsSheetDctAmt
        {
            set { RetailGlobal._isSheetDctAmt = value; }
            get { return RetailGlobal._isSheetDctAmt; }
        }

        /// <summary>
        /// The percentage options for special prices and gifts are separate fields that both
        /// default to false.
        /// </summary>
        static bool _isDctSpecPrc = false;
        /// <summary>
        /// 特价优惠是否可按百分比
        /// </summary>
        public static bool IsDctSpecPrc
        {
            set { RetailGlobal._isDctSpecPrc = value; }
            get { return RetailGlobal._isDctSpecPrc; }
        }

        static bool _isDctZbPrc = false;
        /// <summary>
        /// 赠送是否可按百分比
        /// </summary>
        public static bool IsDctZbPrc
        {
            set { RetailGlobal._isDctZbPrc = value; }
            get { return RetailGlobal._isDctZbPrc; }
        }

        /// <summary>
        /// Defaults to false; IsPromotionBySource is stored separately from IsPromotionFlag, so
        /// enabling one does not enable the other.
        /// </summary>
        static bool _isPromotionBySource = false;
        /// <summary>
        /// 促销原价计算
        /// </summary>
        public static bool IsPromotionBySource
        {
            set { RetailGlobal._isPromotionBySource = value; }
            get { return RetailGlobal._isPromotionBySource; }
        }

        static bool _isSpePriceJoinFull = false;
        /// <summary>
        /// 特价商品是否可参与满赠返券
        /// </summary>
        public static bool IsSpePriceJoinFull
        {
            set { RetailGlobal._isSpePriceJoinFull = value; }
            get { return RetailGlobal._isSpePriceJoinFull; }
        }

        /// <summary>
        /// Defaults to false; IsVipKeyInput and IsVipKeyInputSave below each have their own field.
        /// </summary>
        static bool _isVipKeyInput = false;
        /// <summary>
        /// 会员可人工输入优惠
        /// </summary>
        public static bool IsVipKeyInput
        {
            set { RetailGlobal._isVipKeyInput = value; }
            get { return RetailGlobal._isVipKeyInput; }
        }

        static bool _isVipSavKeyInput = false;
        /// <summary>
        /// 会员储值是否可人工输入优惠
        /// </summary>
        public static bool IsVipKeyInputSave
        {
            set { RetailGlobal._isVipSavKeyInput = value; }
            get { return RetailGlobal._isVipSavKeyInput; }
        }

        /// <summary>
        /// A bool defaulting to false, unrelated to the string SalesCtrl defined earlier.
        /// </summary>
        static bool _salesCtrlDB = false;
        /// <summary>
        /// 是否控制收银员销售额
        /// </summary>
        public static bool SalesCtrlDB
        {
            set { RetailGlobal._salesCtrlDB = value; }
            get { return RetailGlobal._salesCtrlDB; }
        }

        static bool _saleManMore = false;
        /// <summary>
        /// 销售小票允许多品牌
        /// </summary>
        public static bool SaleManMore
        {
            set { RetailGlobal._saleManMore = value; }
            get { return RetailGlobal._saleManMore; }
        }

        /// <summary>
        /// Defaults to false; IsSaleKeyInput and IsSaleZeroPrice below are checked and set
        /// independently.
        /// </summary>
        static bool _isSaleKeyInput = false;
        /// <summary>
        /// 销售价格是否允许手工输入
        /// </summary>
        public static bool IsSaleKeyInput
        {
            set { RetailGlobal._isSaleKeyInput = value; }
            get { return RetailGlobal._isSaleKeyInput; }
        }

        static bool _isSaleZeroPrice = false;
        /// <summary>
        /// 是否允许0元销售
        /// </summary>
        public static bool IsSaleZeroPrice
        {
            set { RetailGlobal._isSaleZeroPrice = value; }
            get { return RetailGlobal._isSaleZeroPrice; }
        }

        /// <summary>
        /// The low-price alert, the zero-stock alert and the no-stock sale block are three separate
        /// flags, all false by default; none is derived from another.
        /// </summary>
        static bool _isNegPrcAlert = false;
        /// <summary>
        /// 售价低于进价时提示
        /// </summary>
        public static bool IsNegPrcAlert
        {
            set { RetailGlobal._isNegPrcAlert = value; }
            get { return RetailGlobal._isNegPrcAlert; }
        }

        static bool _isNonStockAlert = false;
        /// <summary>
        /// 库存为零时提示
        /// </summary>
        public static bool IsNonStockAlert
        {
            set { RetailGlobal._isNonStockAlert = value; }
            get { return RetailGlobal._isNonStockAlert; }
        }

        static bool _isNonStockSale = false;
        /// <summary>
        /// 库存不足时不允许销售
        /// </summary>
        public static bool IsNonStockSale
        {
            set { RetailGlobal._isNonStockSale = value; }
            get { return RetailGlobal._isNonStockSale; }
        }

        /// <summary>
        /// No initializer, so it starts false.
        /// </summary>
        static bool _isRiOpenWindow;
        /// <summary>
        /// 退货时小票窗口自动打开
        /// </summary>
        public static bool IsRiOpenWindow
        {
            set { RetailGlobal._isRiOpenWindow = value; }
            get { return RetailGlobal._isRiOpenWindow; }
        }

        /// <summary>
        /// Defaults to false; IsReturnMore, RetInSales and IsReturnWash are separate settings.
        /// </summary>
        static bool _isReturnMore = false;
        /// <summary>
        /// 允许多流水位退货
        /// </summary>
        public static bool IsReturnMore
        {
            set { RetailGlobal._isReturnMore = value; }
            get { return RetailGlobal._isReturnMore; }
        }

        static bool _retInSales = false;
        /// <summary>
        /// 退货商品必须存于销售表
        /// </summary>
        public static bool RetInSales
        {
            set { RetailGlobal._retInSales = value; }
            get { return RetailGlobal._retInSales; }
        }

        static bool _isReturnWash;
        /// <summary>
        /// 退货退预售
        /// </summary>
        public static bool IsReturnWash
        {
            set { RetailGlobal._isReturnWash = value; }
            get { return RetailGlobal._isReturnWash; }
        }

        /// <summary>
        /// Defaults to false, like the other return options.
        /// </summary>
        static bool _isShpPayChg = false;
        /// <summary>
        /// 退货超付可拿出去
        /// </summary>
        public static bool IsShpPayChg
        {
            set { RetailGlobal._isShpPayChg = value; }
            get { return RetailGlobal._isShpPayChg; }
        }

        /// <summary>
        /// 是否需要证件
        /// </summary>
        static bool _isCertUse = false;

        /// <summary>
        /// Reads and writes _isCertUse, which starts false.
        /// </summary>
        public static bool IsCertUse
        {
            set { RetailGlobal._isCertUse = value; }
            get { return RetailGlobal._isCertUse; }
        }

        /// <summary>
        /// No initializer, so scale quantities start as not modifiable.
        /// </summary>
        static bool _isScalQtyModify;
        /// <summary>
        /// 商品电子秤数量是否允许修改
        /// </summary>
        public static bool IsScalQtyModify
        {
            set { RetailGlobal._isScalQtyModify = value; }
            get { return RetailGlobal._isScalQtyModify; }
        }

        /// <summary>
        /// Backs EAN13CheckPlu and starts false, while the public field EAN13_CheckPlu below starts
        /// true. The two are independent, so a caller has to read the same one it writes.
        /// </summary>
        static bool _eAN13CheckPlu;

        public static bool EAN13CheckPlu
        {
            set { RetailGlobal._eAN13CheckPlu = value; }
            get { return RetailGlobal._eAN13CheckPlu; }
        }

        /// <summary>
        /// A public field rather than a property, with its own storage that defaults to true;
        /// setting EAN13CheckPlu never changes it.
        /// </summary>
        public static bool EAN13_CheckPlu = true;

        /// <summary>
        /// 扫描同货号商品是否合并数量
        /// </summary>
        static bool _isSumItem = false;

        /// <summary>
        /// Defaults to false; IsSumItem only records the choice and does no merging itself.
        /// </summary>
        public static bool IsSumItem
        {
            set { _isSumItem = value; }
            get { return _isSumItem; }
        }

        /// <summary>
        /// 单价小数位数
        /// </summary>
        static string _posSalePrcPoint = "N2";

        /// <summary>
        /// Holds a .NET numeric format string, not a digit count. With "N2", 1234.5m.ToString("N2")
        /// gives 1,234.50 (the group separator depends on the current culture); assigning "N3"
        /// gives 1,234.500, and an invalid string throws FormatException when it is used.
        /// </summary>
        public static string PosSalePrcPoint
        {
            set { RetailGlobal._posSalePrcPoint = value; }
            get { return RetailGlobal._posSalePrcPoint; }
        }

        /// <summary>
        /// 数量小数位数
        /// </summary>
        static string _posSaleNumPoint = "N2";

        /// <summary>
        /// Same format-string convention as PosSalePrcPoint and also "N2" by default, so a quantity
        /// of 3 prints as 3.00.
        /// </summary>
        public static string PosSaleNumPoint
        {
            set { RetailGlobal._posSaleNumPoint = value; }
            get { return RetailGlobal._posSaleNumPoint; }
        }

        /// <summary>
        /// 金额小数位数
        /// </summary>
        static string _posSaleAmtPoint = "N2";

        /// <summary>
        /// Amount format string with default "N2"; it is separate from the two above, so changing
        /// the price format leaves amounts at two decimals.
        /// </summary>
        public static string PosSaleAmtPoint
        {
            set { RetailGlobal._posSaleAmtPoint = value; }
            get { return RetailGlobal._posSaleAmtPoint; }
        }
        /// <summary>
        /// 数量是否是0.1,0.2格式
        /// </summary>
        static bool _isSaleNumFloat = false;

        /// <summary>
        /// Defaults to false and is stored apart from the format strings above; changing it does
        /// not change PosSaleNumPoint.
        /// </summary>
        public static bool IsSaleNumFloat
        {
            set { _isSaleNumFloat = value; }
            get { return _isSaleNumFloat; }
        }

        /// <summary>
        /// No initializer, so cancelling a payment starts out not allowed.
        /// </summary>
        static bool _isCancelPay;
        /// <summary>
        /// 是否允许中断付款,中断付款将回到销售状态
        /// </summary>
        public static bool IsCancelPay
        {
            set { RetailGlobal._isCancelPay = value; }
            get { return RetailGlobal._isCancelPay; }
        }

        /// <summary>
        /// An int limit that starts at 99. The setter accepts any integer, including 0 or
        /// negatives, and nothing here counts held bills.
        /// </summary>
        static int _hungBillMaxNo = 99;
        /// <summary>
        /// 允许最大的挂单数
        /// </summary>
        public static int HungBillMaxNo
        {
            set { RetailGlobal._hungBillMaxNo = value; }
            get { return RetailGlobal._hungBillMaxNo; }
        }

        /// <summary>
        /// Backs IsRecordGivChg, which is distinct from RecordGivChg and its _recordGivChg field.
        /// The setter writes the field without the class prefix and the getter uses it, but both
        /// refer to this same field.
        /// </summary>
        static bool _isRecordGivChg = false;
        /// <summary>
        /// 超付金额是否需要记录现金缴款表
        /// </summary>
        public static bool IsRecordGivChg
        {
            set { _isRecordGivChg = value; }
            get { return RetailGlobal._isRecordGivChg; }
        }

        /// <summary>
        /// 会员卡金额显示方式
        /// </summary>
        static string _moneyDispWay = "0";

        /// <summary>
        /// A string mode code defaulting to "0", compared as text by its readers.
        /// </summary>
        public static string MoneyDispWay
        {
            set { RetailGlobal._moneyDispWay = value; }
            get { return RetailGlobal._moneyDispWay; }
        }

        /// <summary>
        /// One running total shared by the whole terminal. Nothing here adds to it or resets it, so
        /// a total of 50 after payments of 30 and 20 exists only if each caller adds its own
        /// amount, and the value carries over to the next sale unless someone sets it back to 0.
        /// </summary>
        static decimal _payAmt = 0;
        /// <summary>
        /// 同一时间的付款金额总数,暂时只用于会员卡，同一时间多次支付累计会员卡金额不足
        /// </summary>
        public static decimal PayAmt
        {
            set { RetailGlobal._payAmt = value; }
            get { return RetailGlobal._payAmt; }
        }

        /// <summary>
        /// 支付过程中取消
        /// </summary>
        static bool _isReturnPay = false;

        /// <summary>
        /// Defaults to false; IsReturnPay is the cancel state itself, while IsRollbackSales below
        /// is the option that decides what happens to the sales table.
        /// </summary>
        public static bool IsReturnPay
        {
            set { _isReturnPay = value; }
            get { return RetailGlobal._isReturnPay; }
        }

        /// <summary>
        /// Defaults to false; it is stored separately from IsReturnPay.
        /// </summary>
        static bool _isRollbackSales = false;
        /// <summary>
        /// POS支付过程中取消时是否回退POS销售表
        /// </summary>
        public static bool IsRollbackSales
        {
            set { RetailGlobal._isRollbackSales = value; }
            get { return RetailGlobal._isRollbackSales; }
        }

        /// <summary>
        /// No initializer, so the drawer does not open automatically after payment until this is
        /// set.
        /// </summary>
        static bool _isOpenDrawerAfterPay;
        /// <summary>
        /// 付款后是否自动打开钱箱
        /// </summary>
        public static bool IsOpenDrawerAfterPay
        {
            set { RetailGlobal._isOpenDrawerAfterPay = value; }
            get { return RetailGlobal._isOpenDrawerAfterPay; }
        }

        /// <summary>
        /// 退货屏蔽会员判断（默认 "0"：不屏蔽）
        /// </summary>
        static string _posRetVip = "0";

        /// <summary>
        /// A string code that defaults to "0", held as text like the other mode settings.
        /// </summary>
        public static string PosRetVip
        {
            set { RetailGlobal._posRetVip = value; }
            get { return RetailGlobal._posRetVip; }
        }

        /// <summary>
        /// POS系统售价类型
        /// </summary>
        static string _posPriceType = "0";

        /// <summary>
        /// A string price-type code defaulting to "0"; the setter accepts any text.
        /// </summary>
        public static string PosPriceType
        {
            set { _posPriceType = value; }
            get { return RetailGlobal._posPriceType; }
        }

        /// <summary>
        /// 是否允许补差价
        /// </summary>
        static bool _is100 = false;

        /// <summary>
        /// Reads and writes _is100, which starts false.
        /// </summary>
        public static bool Is100
        {
            set { _is100 = value; }
            get { return _is100; }
        }

        /// <summary>
        /// 单品项最大销售个数（默认 10000）
        /// </summary>
        static long _maxSaleQty = 10000;

        /// <summary>
        /// A long cap starting at 10000. Nothing here compares quantities with it, and the setter
        /// also accepts zero or negative values.
        /// </summary>
        public static long MaxSaleQty
        {
            get { return RetailGlobal._maxSaleQty; }
            set { RetailGlobal._maxSaleQty = value; }
        }

        /// <summary>
        /// A decimal limit starting at 100; the setter stores any value without a range check.
        /// </summary>
        static decimal _givChgMaxAmt = 100;
        /// <summary>
        /// 超付最大额
        /// </summary>
        public static decimal GivChgMaxAmt
        {
            set { RetailGlobal._givChgMaxAmt = value; }
            get { return RetailGlobal._givChgMaxAmt; }
        }

        /// <summary>
        /// Defaults to false, stored apart from IsSumItem.
        /// </summary>
        static bool _isQtyMultiply = false;
        /// <summary>
        /// 数量是否可相乘
        /// </summary>
        public static bool IsQtyMultiply
        {
            set { RetailGlobal._isQtyMultiply = value; }
            get { return RetailGlobal._isQtyMultiply; }
        }

        static bool _isRetSavAmt = false;
        /// <summary>
        /// 进入储值退货状态是否可以输入储值
        /// </summary>
        public static bool IsRetSavAmt
        {
            set { RetailGlobal._isRetSavAmt = value; }
            get { return RetailGlobal._isRetSavAmt; }
        }

        /// <summary>
        /// Promotions and special prices are switched by two separate fields without initializers,
        /// so both start false and neither implies the other.
        /// </summary>
        static bool _isPromotionFlag;
        /// <summary>
        /// 是否启动促销
        /// </summary>
        public static bool IsPromotionFlag
        {
            set { RetailGlobal._isPromotionFlag = value; }
            get { return RetailGlobal._isPromotionFlag; }
        }

        static bool _isSpecPriceFlag;
        /// <summary>
        /// 是否启动特价
        /// </summary>
        public static bool IsSpecPriceFlag
        {
            set { RetailGlobal._isSpecPriceFlag = value; }
            get { return RetailGlobal._isSpecPriceFlag; }
        }

        /// <summary>
        /// 是否提示商品是否存在
        /// </summary>
        static bool _isItemNotExistTip = false;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool IsItemNotExistTip
        {
            set { _isItemNotExistTip = value; }
            get { return _isItemNotExistTip; }
        }
        /// <summary>
        /// 电子秤重计算销售金额
        /// </summary>
        static bool _isScalCptSaleAmt = false;
        
        /// <summary>
        /// Defaults to false and is independent of PricingScaleGetWeight.
        /// </summary>
        public static bool IsScalCptSaleAmt
        {
            set { _isScalCptSaleAmt = value; }
            get { return _isScalCptSaleAmt; }
        }
        /// <summary>
        /// 是否按商品类型分类删除
        /// </summary>
        static bool _isDelItemType = false;

        public static bool IsDelItemType
        {
            set { _isDelItemType = value; }
            get { return _isDelItemType; }
        }
        /// <summary>
        /// 成交价与原价不一致时提示
        /// </summary>
        static bool _isPromptWhenDiff;

        public static bool IsPromptWhenDiff
        {
            set { _isPromptWhenDiff = value; }
            get { return _isPromptWhenDiff; }
        }
        /// <summary>
        /// 修改动录入时账期
        /// </summary>
        static bool _isModifyAccTime = false;

        public static bool IsModifyAccTime
        {
            set { _isModifyAccTime = value; }
            get { return _isModifyAccTime; }
        }
        /// <summary>
        /// 收银员登录后是否允许22登录
        /// </summary>
        static bool _isNoOtherLogin = false;

        /// <summary>
        /// Defaults to false; the flag only records the choice and does not check who is logged in.
        /// </summary>
        public static bool IsNoOtherLogin
        {
            set { _isNoOtherLogin = value; }
            get { return _isNoOtherLogin; }
        }
        /// <summary>
        /// 储值时会员身份是否需与主卡一致
        /// </summary>
        static bool _isVipSavSameUse = false;

        public static bool IsVipSavSameUse
        {
            set { _isVipSavSameUse = value; }
            get { return _isVipSavSameUse; }
        }
        /// <summary>
        /// 显示最低售价
        /// </summary>
        static bool _isDisplayMinPrice;

        public static bool IsDisplayMinPrice
        {
            set { _isDisplayMinPrice = value; }
            get { return _isDisplayMinPrice; }
        }
        /// <summary>
        /// 会员打折类型
        /// </summary>
        static string _vipdctType = "0";

        /// <summary>
        /// A string type code with default "0"; VipPriceType further down is a separate string with
        /// the same default.
        /// </summary>
        public static string VipdctType
        {
            set { _vipdctType = value; }
            get { return _vipdctType; }
        }
        /// <summary>
        /// 控制会员积分为零时不算积分
        /// </summary>
        static bool _vipJfZero = false;

        /// <summary>
        /// Defaults to false; VipJfZero and IsSavePlus below are separate point-related flags.
        /// </summary>
        public static bool VipJfZero
        {
            set { RetailGlobal._vipJfZero = value; }
            get { return RetailGlobal._vipJfZero; }
        }
        /// <summary>
        /// 是否积分>支付储值
        /// </summary>
        static bool _IsSavePlus = false;

        public static bool IsSavePlus
        {
            set { RetailGlobal._IsSavePlus = value; }
            get { return RetailGlobal._IsSavePlus; }
        }
        /// <summary>
        /// POS会员卡赠送商品计算数量与金额的方式
        /// </summary>
        static string _vipPriceType = "0";

        public static string VipPriceType
        {
            set { RetailGlobal._vipPriceType = value; }
            get { return RetailGlobal._vipPriceType; }
        }
        /// <summary>
        /// 当前收银员登录状态
        /// </summary>
        static string _cashierStatus = "";

        /// <summary>
        /// Starts as an empty string and holds whatever status text the login code assigns; nothing
        /// here restricts it to a set of values.
        /// </summary>
        public static string CashierStatus
        {
            set { _cashierStatus = value; }
            get { return _cashierStatus; }
        }
        /// <summary>
        /// 赠送商品数量是否允许手工改变
        /// </summary>
        static bool _isGiftNumModify = false;

        /// <summary>
        /// Gift quantity editing and special-price editing are separate flags, both false by
        /// default.
        /// </summary>
        public static bool IsGiftNumModify
        {
            set { RetailGlobal._isGiftNumModify = value; }
            get { return RetailGlobal._isGiftNumModify; }
        }
        /// <summary>
        /// 特价成交价是否允许手工改变
        /// </summary>
        static bool _isNegotiatePrcBill = false;

        public static bool IsNegotiatePrcBill
        {
            set { RetailGlobal._isNegotiatePrcBill = value; }
            get { return RetailGlobal._isNegotiatePrcBill; }
        }
        /// <summary>
        /// 是否计算包装薄膜
        /// </summary>
        static bool _isNoAddWeight = false;

        /// <summary>
        /// Defaults to false; it is stored apart from IsOrderAmt and the weight-rounding settings.
        /// </summary>
        public static bool IsNoAddWeight
        {
            set { RetailGlobal._isNoAddWeight = value; }
            get { return RetailGlobal._isNoAddWeight; }
        }
        /// <summary>
        /// 手工优惠打折输入金额时是否计算为打折
        /// </summary>
        static bool _isManualDctPrc = false;

        public static bool IsManualDctPrc
        {
            set { RetailGlobal._isManualDctPrc = value; }
            get { return RetailGlobal._isManualDctPrc; }
        }
        /// <summary>
        /// 是否自动组合促成销
        /// </summary>
        static bool _isAutoCombSale;

        /// <summary>
        /// No initializer, so automatic combination promotions start off.
        /// </summary>
        public static bool IsAutoCombSale
        {
            set { RetailGlobal._isAutoCombSale = value; }
            get { return RetailGlobal._isAutoCombSale; }
        }

        /// <summary>
        /// POS登录第二步操作
        /// </summary>
        static bool _isInitLogin = true;
        /// <summary>
        /// Starts true, like StartFirst; nothing in this class sets it back, so it stays true until
        /// a caller assigns false.
        /// </summary>
        public static bool IsInitLogin
        {
            set { RetailGlobal._isInitLogin = value; }
            get { return RetailGlobal._isInitLogin; }
        }

        /// <summary>
        /// 金额大于此数时要求储值
        /// </summary>
        static decimal _saveMinAmt = 0;
        /// <summary>
        /// A decimal threshold starting at 0. VipSavPosNeedAmt in the member region is a separate
        /// decimal with the same default, so the two have to be kept in step by whoever sets them.
        /// </summary>
        public static decimal SaveMinAmt
        {
            set { RetailGlobal._saveMinAmt = value; }
            get { return RetailGlobal._saveMinAmt; }
        }

        /// <summary>
        /// 电子秤取商品重量
        /// </summary>
        public static bool PricingScaleGetWeight
        {
            // Auto-implemented, so its hidden backing field starts false like the explicit flags.
            set;
            get;
        }
        
        #endregion 等待POS登录信息

        #region 打印

        /// <summary>
        /// The header lines Title through TitleAlpha4 all start null, so a receipt header built
        /// before configuration loads sees null rather than empty text.
        /// </summary>
        static string _title;
        /// <summary>
        /// 打印小票头信息1
        /// </summary>
        public static string Title
        {
            set { RetailGlobal._title = value; }
            get { return RetailGlobal._title; }
        }

        static string _titleAlpha1;
        /// <summary>
        /// 小票头信息2
        /// </summary>
        public static string TitleAlpha1
        {
            set { RetailGlobal._titleAlpha1 = value; }
            get { return RetailGlobal._titleAlpha1; }
        }

        static string _titleAlpha2;
        /// <summary>
        /// 打印小票头信息3
        /// </summary>
        public static string TitleAlpha2
        {
            set { RetailGlobal._titleAlpha2 = value; }
            get { return RetailGlobal._titleAlpha2; }
        }

        static string _titleAlpha3;
        /// <summary>
        /// 打印小票头信息4
        /// </summary>
        public static string TitleAlpha3
        {
            set { RetailGlobal._titleAlpha3 = value; }
            get { return RetailGlobal._titleAlpha3; }
        }

        static string _titleAlpha4;
        /// <summary>
        /// 打印小票头信息5
        /// </summary>
        public static string TitleAlpha4
        {
            set { RetailGlobal._titleAlpha4 = value; }
            get { return RetailGlobal._titleAlpha4; }
        }

        /// <summary>
        /// The field is named _prtOption but it backs PrtBigFont; no other property reads it.
        /// </summary>
        static bool _prtOption = false;
        /// <summary>
        /// 是否打印小票头信息
        /// </summary>
        public static bool PrtBigFont
        {
            set { RetailGlobal._prtOption = value; }
            get { return RetailGlobal._prtOption; }
        }

        /// <summary>
        /// Footer through Footer6 start null, whereas FootInfo further down starts as an empty
        /// string.
        /// </summary>
        static string _footer;
        /// <summary>
        /// 打印小票尾信息1
        /// </summary>
        public static string Footer
        {
            set { RetailGlobal._footer = value; }
            get { return RetailGlobal._footer; }
        }

        static string _footer2;
        /// <summary>
        /// 打印小票尾信息2
        /// </summary>
        public static string Footer2
        {
            set { RetailGlobal._footer2 = value; }
            get { return RetailGlobal._footer2; }
        }

        static string _footer3;
        /// <summary>
        /// 打印小票尾信息3
        /// </summary>
        public static string Footer3
        {
            set { RetailGlobal._footer3 = value; }
            get { return RetailGlobal._footer3; }
        }

        static string _footer4;
        /// <summary>
        /// 打印小票尾信息4
        /// </summary>
        public static string Footer4
        {
            set { RetailGlobal._footer4 = value; }
            get { return RetailGlobal._footer4; }
        }

        static string _footer5;
        /// <summary>
        /// 打印小票尾信息5
        /// </summary>
        public static string Footer5
        {
            set { RetailGlobal._footer5 = value; }
            get { return RetailGlobal._footer5; }
        }

        static string _footer6;
        /// <summary>
        /// 打印小票尾信息6
        /// </summary>
        public static string Footer6
        {
            set { RetailGlobal._footer6 = value; }
            get { return RetailGlobal._footer6; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        static bool _prtAllAmt = false;
        public static bool PrtAllAmt
        {
            set { RetailGlobal._prtAllAmt = value; }
            get { return RetailGlobal._prtAllAmt; }
        }

        /// <summary>
        /// Backs PosPrtChange. PosPrtChg on the next field and IsPosPrtChange further down each
        /// have their own storage, so these three print options never change one another.
        /// </summary>
        static bool _posPrtChange = false;
        /// <summary>
        /// 是否打印超付金额
        /// </summary>
        public static bool PosPrtChange
        {
            set { RetailGlobal._posPrtChange = value; }
            get { return RetailGlobal._posPrtChange; }
        }

        static bool _posPrtChg = false;
        /// <summary>
        /// 是否打印超付,欠款金额
        /// </summary>
        public static bool PosPrtChg
        {
            set { RetailGlobal._posPrtChg = value; }
            get { return RetailGlobal._posPrtChg; }
        }

        /// <summary>
        /// Defaults to false; OtherPayZh is stored separately from IsPrtOtherChange.
        /// </summary>
        static bool _otherPayZh = false;
        /// <summary>
        /// 打印超付金额是否为找零
        /// </summary>
        public static bool OtherPayZh
        {
            set { RetailGlobal._otherPayZh = value; }
            get { return RetailGlobal._otherPayZh; }
        }

        /// <summary>
        /// A bool defaulting to false.
        /// </summary>
        static bool _prtSISS = false;
        /// <summary>
        /// ISS小票进入方式
        /// </summary>
        public static bool PrtSISS
        {
            set { RetailGlobal._prtSISS = value; }
            get { return RetailGlobal._prtSISS; }
        }

        /// <summary>
        /// The header and blank-line counts are ints that start at 0 and accept any value,
        /// including negatives.
        /// </summary>
        static int _numHeaderNL = 0;
        /// <summary>
        /// 小票头打印行数
        /// </summary>
        public static int NumHeaderNL
        {
            set { RetailGlobal._numHeaderNL = value; }
            get { return RetailGlobal._numHeaderNL; }
        }

        static int _numPrinterNL = 0;
        /// <summary>
        /// 打印空行数
        /// </summary>
        public static int NumPrinterNL
        {
            set { RetailGlobal._numPrinterNL = value; }
            get { return RetailGlobal._numPrinterNL; }
        }

        /// <summary>
        /// The widths in this group all start at 0, and nothing here checks that the column widths
        /// fit the total. ItemLen 16 plus QtyLen 6 plus PrcLen 8 makes 30 and is accepted even when
        /// PrtLen is 24.
        /// </summary>
        static int _prtLen = 0;
        /// <summary>
        /// 打印总长度
        /// </summary>
        public static int PrtLen
        {
            set { RetailGlobal._prtLen = value; }
            get { return RetailGlobal._prtLen; }
        }

        static int _itemLen = 0;
        /// <summary>
        /// 打印项目长度
        /// </summary>
        public static int ItemLen
        {
            set { RetailGlobal._itemLen = value; }
            get { return RetailGlobal._itemLen; }
        }

        static int _qtyLen = 0;
        /// <summary>
        /// 打印数量长度
        /// </summary>
        public static int QtyLen
        {
            set { RetailGlobal._qtyLen = value; }
            get { return RetailGlobal._qtyLen; }
        }

        static int _prcLen = 0;
        /// <summary>
        /// 打印单价长度
        /// </summary>
        public static int PrcLen
        {
            set { RetailGlobal._prcLen = value; }
            get { return RetailGlobal._prcLen; }
        }

        /// <summary>
        /// Like the other widths, CntLen, PayWayLen, CoinLen, PayLen and InfoLen each start at 0
        /// and are stored as given.
        /// </summary>
        static int _cntLen = 0;
        /// <summary>
        /// 打印折扣长度
        /// </summary>
        public static int CntLen
        {
            set { RetailGlobal._cntLen = value; }
            get { return RetailGlobal._cntLen; }
        }

        static int _payWayLen = 0;
        /// <summary>
        /// 打印支付方式长度
        /// </summary>
        public static int PayWayLen
        {
            set { RetailGlobal._payWayLen = value; }
            get { return RetailGlobal._payWayLen; }
        }

        static int _coinLen = 0;
        /// <summary>
        /// 打印币种长度
        /// </summary>
        public static int CoinLen
        {
            set { RetailGlobal._coinLen = value; }
            get { return RetailGlobal._coinLen; }
        }

        static int _payLen = 0;
        /// <summary>
        /// 打印金额长度
        /// </summary>
        public static int PayLen
        {
            set { RetailGlobal._payLen = value; }
            get { return RetailGlobal._payLen; }
        }

        static int _infoLen = 0;
        /// <summary>
        /// 页脚长度
        /// </summary>
        public static int InfoLen
        {
            set { RetailGlobal._infoLen = value; }
            get { return RetailGlobal._infoLen; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        static bool _isPrtMode = false;
        public static bool IsPrtMode
        {
            set { RetailGlobal._isPrtMode = value; }
            get { return RetailGlobal._isPrtMode; }
        }

        /// <summary>
        /// No initializer, so printing after the sale starts off; IsPrintAtOnce and
        /// IsAdvancePrintTitle are separate print-timing flags.
        /// </summary>
        static bool _isPrtAfterPay;
        /// <summary>
        /// 销售完成后打印小票
        /// </summary>
        public static bool IsPrtAfterPay
        {
            set { RetailGlobal._isPrtAfterPay = value; }
            get { return RetailGlobal._isPrtAfterPay; }
        }

        static bool _isAdvancePrintTitle = false;
        /// <summary>
        /// 是否即时打印销售标题
        /// </summary>
        public static bool IsAdvancePrintTitle
        {
            set { RetailGlobal._isAdvancePrintTitle = value; }
            get { return RetailGlobal._isAdvancePrintTitle; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        static bool _isCardPrtTwich = false;
        /// <summary>
        /// 是否打印会员卡两联小票
        /// </summary>
        public static bool IsCardPrtTwich
        {
            set { RetailGlobal._isCardPrtTwich = value; }
            get { return RetailGlobal._isCardPrtTwich; }
        }

        static bool _isOrderAmt = false;
        /// <summary>
        /// 打印包装后重量和金额
        /// </summary>
        public static bool IsOrderAmt
        {
            set { RetailGlobal._isOrderAmt = value; }
            get { return RetailGlobal._isOrderAmt; }
        }

        /// <summary>
        /// No initializer, so weight rounding starts off; RoundWght on the next field is a separate
        /// int that also starts at 0.
        /// </summary>
        static bool _isPluRoundWght;
        /// <summary>
        /// 电子秤称重是否需要四舍五入
        /// </summary>
        public static bool IsPluRoundWght
        {
            set { RetailGlobal._isPluRoundWght = value; }
            get { return RetailGlobal._isPluRoundWght; }
        }

        /// <summary>
        /// An int with the C# default of 0; the setter accepts any integer.
        /// </summary>
        static int _roundWght;
        public static int RoundWght
        {
            set { RetailGlobal._roundWght = value; }
            get { return RetailGlobal._roundWght; }
        }

        /// <summary>
        /// An unsigned 64-bit value starting at 0. Being a ulong it cannot hold a negative number,
        /// and nothing here opens or validates the handle.
        /// </summary>
        static ulong _custHandle = 0;
        public static ulong CustHandle
        {
            set { RetailGlobal._custHandle = value; }
            get { return RetailGlobal._custHandle; }
        }

        static bool _isPrintAtOnce = false;
        /// <summary>
        /// 是否即时打印销售信息
        /// </summary>
        public static bool IsPrintAtOnce
        {
            set { RetailGlobal._isPrintAtOnce = value; }
            get { return RetailGlobal._isPrintAtOnce; }
        }

        /// <summary>
        /// The employee, original-price and per-line discount print options all start false and are
        /// independent.
        /// </summary>
        static bool _prtSec = false;
        /// <summary>
        /// 是否打印雇员号
        /// </summary>
        public static bool PrtSec
        {
            set { _prtSec = value; }
            get { return _prtSec; }
        }

        static bool _prtSource = false;
        /// <summary>
        /// 是否打印原价行
        /// </summary>
        public static bool PrtSource
        {
            set { _prtSource = value; }
            get { return _prtSource; }
        }

        static bool _prtRowDicount = false;
        /// <summary>
        /// 是否打印单行优惠行
        /// </summary>
        public static bool PrtRowDicount
        {
            set { _prtRowDicount = value; }
            get { return _prtRowDicount; }
        }
        /// <summary>
        /// 打印套装为一行
        /// </summary>
        static bool _isPrtComplexItem = false;

        /// <summary>
        /// Reads and writes _isPrtComplexItem, which starts false.
        /// </summary>
        public static bool IsPrtComplexItem
        {
            set { _isPrtComplexItem = value; }
            get { return _isPrtComplexItem; }
        }

        /// <summary>
        /// Defaults to false, separate from IsExitHangBill on the next field.
        /// </summary>
        static bool _isPrtHangBill = false;

        public static bool IsPrtHangBill
        {
            set { RetailGlobal._isPrtHangBill = value; }
            get { return RetailGlobal._isPrtHangBill; }
        }

        static bool _isExitHangBill = false;
        /// <summary>
        /// 销售完成后门店自动取出挂单
        /// </summary>
        public static bool IsExitHangBill
        {
            set { RetailGlobal._isExitHangBill = value; }
            get { return RetailGlobal._isExitHangBill; }
        }

        static bool _isPrtReturn = false;
        /// <summary>
        /// 是否打印退货流水位
        /// </summary>
        public static bool IsPrtReturn
        {
            set { RetailGlobal._isPrtReturn = value; }
            get { return RetailGlobal._isPrtReturn; }
        }

        static bool _isPrtDis = false;
        /// <summary>
        /// 是否打印优惠金额
        /// </summary>
        public static bool IsPrtDis
        {
            set { _isPrtDis = value; }
            get { return _isPrtDis; }
        }

        /// <summary>
        /// The field _isNoSpec backs PrtNoSpec; no other property reads it.
        /// </summary>
        static bool _isNoSpec = false;
        /// <summary>
        /// 小票商品前不打货号
        /// </summary>
        public static bool PrtNoSpec
        {
            set { _isNoSpec = value; }
            get { return _isNoSpec; }
        }

        static bool _prtCnLineFlag = false;
        /// <summary>
        /// 是否打印中文货号
        /// </summary>
        public static bool PrtCnLineFlag
        {
            set { _prtCnLineFlag = value; }
            get { return _prtCnLineFlag; }
        }

        /// <summary>
        /// A string that starts as "1", not a bool, so readers compare it as text.
        /// </summary>
        static string _itemName = "1";
        /// <summary>
        /// 打印小票条目名称
        /// </summary>
        public static string PrtItemName
        {
            set { _itemName = value; }
            get { return _itemName; }
        }

        /// <summary>
        /// The field _vipPriceFlag backs PrtPromoteFlag, not a member price setting; no other
        /// property reads it.
        /// </summary>
        static bool _vipPriceFlag = false;
        /// <summary>
        /// 小票是否有终端优惠标识
        /// </summary>
        public static bool PrtPromoteFlag
        {
            set { _vipPriceFlag = value; }
            get { return _vipPriceFlag; }
        }

        static bool _gifItemFlag = false;
        /// <summary>
        /// 小票是否有赠品商品标识
        /// </summary>
        public static bool PrtGifItemFlag
        {
            set { _gifItemFlag = value; }
            get { return _gifItemFlag; }
        }

        static bool _itemNoZBM = false;
        /// <summary>
        /// POS预留货号区别于主条码
        /// </summary>
        public static bool PrtItemNoZBM
        {
            set { _itemNoZBM = value; }
            get { return _itemNoZBM; }
        }

        /// <summary>
        /// Null until set.
        /// </summary>
        static string _prtKeySet;
        /// <summary>
        /// 打印小票显示货号方式
        /// </summary>
        public static string PrtKeySet
        {
            set { _prtKeySet = value; }
            get { return _prtKeySet; }
        }

        /// <summary>
        /// Starts as an empty string, unlike the Footer fields, which start null.
        /// </summary>
        static string _footInfo = "";
        /// <summary>
        /// 打印小票尾信息1
        /// </summary>
        public static string FootInfo
        {
            set { RetailGlobal._footInfo = value; }
            get { return RetailGlobal._footInfo; }
        }

        /// <summary>
        /// An int count starting at 0; the setter accepts any integer.
        /// </summary>
        static int _billPrtNum = 0;
        /// <summary>
        /// 打印小票张数
        /// </summary>
        public static int BillPrtNum
        {
            set { _billPrtNum = value; }
            get { return _billPrtNum; }
        }

        /// <summary>
        /// An int decimal-place count with default 0. It is separate from the string format
        /// PosSaleNumPoint, so changing one does not update the other.
        /// </summary>
        static int _qytDecDigts;
        /// <summary>
        /// 打印小票数量小数位
        /// </summary>
        public static int QytDecDigts
        {
            set { _qytDecDigts = value; }
            get { return _qytDecDigts; }
        }

        static bool _isPrtItemNo = false;
        /// <summary>
        /// 是否打印货号
        /// </summary>
        public static bool IsPrtItemNo
        {
            set { _isPrtItemNo = value; }
            get { return _isPrtItemNo; }
        }

        /// <summary>
        /// A decimal starting at 0, exposed as SecLimit; the setter stores any value.
        /// </summary>
        static decimal _secLimit;

        public static decimal SecLimit
        {
            set { RetailGlobal._secLimit = value; }
            get { return RetailGlobal._secLimit; }
        }

        static bool _isPrtUseValid = false;
        /// <summary>
        /// 是否打印使用期限
        /// </summary>
        public static bool IsPrtUseValid
        {
            set { RetailGlobal._isPrtUseValid = value; }
            get { return RetailGlobal._isPrtUseValid; }
        }

        /// <summary>
        /// 小票上是否打印门店余额
        /// </summary>
        public static bool IsPrtStoreMoney
        {
            // Auto-implemented, so it starts false.
            get;
            set;
        }
        /// <summary>
        /// Backs IsPosPrtChange, which has its own storage apart from PosPrtChange and PosPrtChg
        /// above.
        /// </summary>
        static bool _isPosPrtChange = false;
        /// <summary>
        /// 是否打印找零
        /// </summary>
        public static bool IsPosPrtChange
        {
            set { RetailGlobal._isPosPrtChange = value; }
            get { return RetailGlobal._isPosPrtChange; }
        }

        static bool _isPrtOtherChange = false;
        /// <summary>
        /// 是否打印找零其他币种
        /// </summary>
        public static bool IsPrtOtherChange
        {
            set { RetailGlobal._isPrtOtherChange = value; }
            get { return RetailGlobal._isPrtOtherChange; }
        }

        /// <summary>
        /// A plain string that is null until set. Nothing here restricts it to the letters N, B or
        /// E, so any text reaches the reader.
        /// </summary>
        static string _prtFont;
        /// <summary>
        /// 打印号码显示位置N为正常,B为头,E为尾
        /// </summary>
        public static string PrtFont
        {
            set { RetailGlobal._prtFont = value; }
            get { return RetailGlobal._prtFont; }
        }

        static bool _isPrtSaveName = false;
        /// <summary>
        /// 是否打印储值主卡名称
        /// </summary>
        public static bool IsPrtSaveName
        {
            set { RetailGlobal._isPrtSaveName = value; }
            get { return RetailGlobal._isPrtSaveName; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        static bool _isSpecNoVip = false;
        /// <summary>
        /// 特价是否不享受会员折扣
        /// </summary>
        public static bool IsSpecNoVip
        {
            set { _isSpecNoVip = value; }
            get { return _isSpecNoVip; }
        }
        /// <summary>
        /// 小票头打印分部
        /// </summary>
        static bool _printBranchNo = false;

        /// <summary>
        /// The header print options from PrintBranchNo through PrintSheetNo are independent bools
        /// that all start false, so an unconfigured receipt header prints none of these items.
        /// </summary>
        public static bool PrintBranchNo
        {
            set { _printBranchNo = value; }
            get { return _printBranchNo; }
        }

        static bool _printBranchName = false;
        /// <summary>
        /// 小票头打印分部名称
        /// </summary>
        public static bool PrintBranchName
        {
            set { _printBranchName = value; }
            get { return _printBranchName; }
        }

        static bool _printStoreNo = false;
        /// <summary>
        /// 小票头打印门店
        /// </summary>
        public static bool PrintStoreNo
        {
            set { _printStoreNo = value; }
            get { return _printStoreNo; }
        }

        static bool _printStoreName = false;
        /// <summary>
        /// 小票头打印门店名称
        /// </summary>
        public static bool PrintStoreName
        {
            set { _printStoreName = value; }
            get { return _printStoreName; }
        }

        static bool _printSaleManNo = false;
        /// <summary>
        /// 小票头打印营业员
        /// </summary>
        public static bool PrintSaleManNo
        {
            set { _printSaleManNo = value; }
            get { return _printSaleManNo; }
        }

        static bool _printSaleManName = false;
        /// <summary>
        /// 小票头打印营业员名称
        /// </summary>
        public static bool PrintSaleManName
        {
            set { _printSaleManName = value; }
            get { return _printSaleManName; }
        }

        static bool _printCounterNo = false;
        /// <summary>
        /// 小票头打印柜组
        /// </summary>
        public static bool PrintCounterNo
        {
            set { _printCounterNo = value; }
            get { return _printCounterNo; }
        }

        static bool _printCounterName = false;
        /// <summary>
        /// 小票头打印柜组名称
        /// </summary>
        public static bool PrintCounterName
        {
            set { _printCounterName = value; }
            get { return _printCounterName; }
        }

        static bool _printPosNo = false;
        /// <summary>
        /// 小票头打印机号
        /// </summary>
        public static bool PrintPosNo
        {
            set { _printPosNo = value; }
            get { return _printPosNo; }
        }

        static bool _printPosName = false;
        /// <summary>
        /// 小票头打印机号名称
        /// </summary>
        public static bool PrintPosName
        {
            set { _printPosName = value; }
            get { return _printPosName; }
        }

        static bool _printOperNo = false;
        /// <summary>
        /// 是否打印收银员编号
        /// </summary>
        public static bool PrintOperNo
        {
            set { _printOperNo = value; }
            get { return _printOperNo; }
        }

        static bool _printOperName = false;
        /// <summary>
        /// 是否打印收银员名称
        /// </summary>
        public static bool PrintOperName
        {
            set { _printOperName = value; }
            get { return _printOperName; }
        }

        /// <summary>
        /// PrintTime and PrintTimeSecond on the next field are separate; setting the seconds flag
        /// does not turn on the time flag.
        /// </summary>
        static bool _printTime = false;
        /// <summary>
        /// 小票头打印交易时间
        /// </summary>
        public static bool PrintTime
        {
            set { _printTime = value; }
            get { return _printTime; }
        }

        static bool _printTimeSecond = false;
        /// <summary>
        /// 小票头打印交易时间秒
        /// </summary>
        public static bool PrintTimeSecond
        {
            set { _printTimeSecond = value; }
            get { return _printTimeSecond; }
        }

        static bool _printSheetNo = false;
        /// <summary>
        /// 打印申请单号
        /// </summary>
        public static bool PrintSheetNo
        {
            set { _printSheetNo = value; }
            get { return _printSheetNo; }
        }

        /// <summary>
        /// Null until set.
        /// </summary>
        static string _pluFreshNo;
        /// <summary>
        /// 称重商品货号
        /// </summary>
        public static string PluFreshNo
        {
            set { RetailGlobal._pluFreshNo = value; }
            get { return RetailGlobal._pluFreshNo; }
        }

        /// <summary>
        /// A decimal threshold starting at 0; the setter accepts any value.
        /// </summary>
        static decimal _pluFreshAmt = 0;
        /// <summary>
        /// 打印称重商品金额起点
        /// </summary>
        public static decimal PluFreshAmt
        {
            set { RetailGlobal._pluFreshAmt = value; }
            get { return RetailGlobal._pluFreshAmt; }
        }

        /// <summary>
        /// Defaults to false and is stored apart from PluFreshEan13Chk.
        /// </summary>
        static bool _isPluBarWght = false;
        /// <summary>
        /// 是否電子稱商品(POS打印时指示符)
        /// </summary>
        public static bool IsPluBarWght
        {
            set { _isPluBarWght = value; }
            get { return _isPluBarWght; }
        }

        /// <summary>
        /// An int starting at 0.
        /// </summary>
        static int _weightLen;
        /// <summary>
        /// 商品称重长度
        /// </summary>
        public static int WeightLen
        {
            set { _weightLen = value; }
            get { return RetailGlobal._weightLen; }
        }

        /// <summary>
        /// Declared as a decimal even though it holds a count of decimal places, so a value such as
        /// 2.5 would be accepted; it starts at 0.
        /// </summary>
        static decimal _weightDec;
        /// <summary>
        /// 打印重量小数位数
        /// </summary>
        public static decimal WeightDec
        {
            set { _weightDec = value; }
            get { return RetailGlobal._weightDec; }
        }

        /// <summary>
        /// Defaults to false and is independent of EAN13CheckPlu and EAN13_CheckPlu.
        /// </summary>
        static bool _pluFreshEan13Chk = false;
        /// <summary>
        /// 称重商品EAN13码是否检验
        /// </summary>
        public static bool PluFreshEan13Chk
        {
            set { _pluFreshEan13Chk = value; }
            get { return _pluFreshEan13Chk; }
        }

        /// <summary>
        /// Defaults to false; ShiftNumber and the shift times below are stored whether or not this
        /// is on.
        /// </summary>
        static bool _isShiftCtrl = false;
        /// <summary>
        /// POS上班签到控制
        /// </summary>
        public static bool IsShiftCtrl
        {
            set { _isShiftCtrl = value; }
            get { return _isShiftCtrl; }
        }

        /// <summary>
        /// Starts as an empty string.
        /// </summary>
        static string _shiftNumber = "";
        /// <summary>
        /// 上印签到交班编号
        /// </summary>
        public static string ShiftNumber
        {
            set { _shiftNumber = value; }
            get { return _shiftNumber; }
        }

        /// <summary>
        /// Each shift boundary starts as default(DateTime), which equals DateTime.MinValue, so an
        /// unset time compares earlier than any real time. Nothing here checks that a start comes
        /// before its end.
        /// </summary>
        static DateTime _shiftStartTimeM;
        /// <summary>
        /// POS早班上班时间
        /// </summary>
        public static DateTime ShiftStartTimeM
        {
            set { _shiftStartTimeM = value; }
            get { return _shiftStartTimeM; }
        }
        static DateTime _shiftEndTimeM;
        /// <summary>
        /// POS早班下班时间
        /// </summary>
        public static DateTime ShiftEndTimeM
        {
            set { _shiftEndTimeM = value; }
            get { return _shiftEndTimeM; }
        }
        /// <summary>
        /// Same default and no ordering check as the morning shift fields.
        /// </summary>
        static DateTime _shiftStartTimeA;
        /// <summary>
        /// POS中班上班时间
        /// </summary>
        public static DateTime ShiftStartTimeA
        {
            set { _shiftStartTimeA = value; }
            get { return _shiftStartTimeA; }
        }
        static DateTime _shiftEndTimeA;
        /// <summary>
        /// POS中班下班时间
        /// </summary>
        public static DateTime ShiftEndTimeA
        {
            set { _shiftEndTimeA = value; }
            get { return _shiftEndTimeA; }
        }

        /// <summary>
        /// Same default as the other shift fields.
        /// </summary>
        static DateTime _shiftStartTimeN;
        /// <summary>
        /// POS晚班上班时间
        /// </summary>
        public static DateTime ShiftStartTimeN
        {
            set { _shiftStartTimeN = value; }
            get { return _shiftStartTimeN; }
        }
        static DateTime _shiftEndTimeN;
        /// <summary>
        /// POS晚班下班时间
        /// </summary>
        public static DateTime ShiftEndTimeN
        {
            set { _shiftEndTimeN = value; }
            get { return _shiftEndTimeN; }
        }

        /// <summary>
        /// Same default as the other shift fields; setting this pair does not fill in the separate
        /// shifts.
        /// </summary>
        static DateTime _shiftStartTimeR;
        /// <summary>
        /// POS全日上班时间
        /// </summary>
        public static DateTime ShiftStartTimeR
        {
            set { _shiftStartTimeR = value; }
            get { return _shiftStartTimeR; }
        }

        static DateTime _shiftEndTimeR;
        /// <summary>
        /// POS全日下班时间
        /// </summary>
        public static DateTime ShiftEndTimeR
        {
            set { _shiftEndTimeR = value; }
            get { return _shiftEndTimeR; }
        }

        /// <summary>
        /// The shift date is held as a string rather than a DateTime, so its format is whatever the
        /// caller stores; it starts null.
        /// </summary>
        static string _shiftDate;
        public static string ShiftDate
        {
            set { _shiftDate = value; }
            get { return _shiftDate; }
        }

        /// <summary>
        /// Null until a device implementation is assigned. Calling a member through CardReadWirter
        /// before then throws NullReferenceException, so readers check for null first.
        /// </summary>
        static IReadWriter _devReadWirter = null;
        /// <summary>
        /// 会员卡读卡器接口
        /// </summary>
        public static IReadWriter CardReadWirter
        {
            set { _devReadWirter = value; }
            get { return _devReadWirter; }
        }
        #endregion 打印

        #region 会员
        /// <summary>
        /// POS是否允许储值
        /// </summary>
        static bool _isVipSav = false;

        /// <summary>
        /// Defaults to false and is stored separately from the card type strings below.
        /// </summary>
        public static bool IsVipSav
        {
            set { _isVipSav = value; }
            get { return _isVipSav; }
        }

        /// <summary>
        /// Both card type settings are strings with no initializer, so they read null until
        /// configuration loads.
        /// </summary>
        static string _vipSavCardType;
        /// <summary>
        /// POS允许储值会员卡类型
        /// </summary>
        public static string VipSavCardType
        {
            set { _vipSavCardType = value; }
            get { return _vipSavCardType; }
        }

        static string _vipCardType;
        /// <summary>
        /// POS允许消费卡支付会员卡类型
        /// </summary>
        public static string VipCardType
        {
            set { _vipCardType = value; }
            get { return _vipCardType; }
        }

        /// <summary>
        /// Starts as the text "NONE" rather than null or empty.
        /// </summary>
        static string _vipIcCardType = "NONE";
        /// <summary>
        /// 读ID卡和IC卡
        /// </summary>
        public static string VipIcCardType
        {
            set { _vipIcCardType = value; }
            get { return _vipIcCardType; }
        }

        /// <summary>
        /// The prefix and the postfix below both start as empty strings and are stored as given,
        /// with no length or character check.
        /// </summary>
        static string _vipNoPrefix = "";
        /// <summary>
        /// 会员卡号起始字母
        /// </summary>
        public static string VipNoPrefix
        {
            set { _vipNoPrefix = value; }
            get { return _vipNoPrefix; }
        }
        /// <summary>
        /// 会员卡号其它字母
        /// </summary>
        static string _vipNoPostfix = "";

        public static string VipNoPostfix
        {
            set { _vipNoPostfix = value; }
            get { return _vipNoPostfix; }
        }

        /// <summary>
        /// A decimal starting at 0.
        /// </summary>
        static decimal _vipScore = 0;
        /// <summary>
        /// 会员消费返积分
        /// </summary>
        public static decimal VipScore
        {
            set { _vipScore = value; }
            get { return _vipScore; }
        }

        /// <summary>
        /// The receipt-footer member options from PrtVipNo through PrtVipSavCount are independent
        /// bools that all start false, so nothing member-related prints until they are configured.
        /// </summary>
        static bool _prtVipNo = false;
        /// <summary>
        /// 小票尾打印会员号
        /// </summary>
        public static bool PrtVipNo
        {
            set { _prtVipNo = value; }
            get { return _prtVipNo; }
        }

        static bool _prtVipName = false;
        /// <summary>
        /// 小票尾打印会员姓名
        /// </summary>
        public static bool PrtVipName
        {
            set { _prtVipName = value; }
            get { return _prtVipName; }
        }

        static bool _prtVipUseNum = false;
        /// <summary>
        /// 小票尾打印会员卡内余额
        /// </summary>
        public static bool PrtVipUseNum
        {
            set { _prtVipUseNum = value; }
            get { return _prtVipUseNum; }
        }

        static bool _prtVipValiadDate = false;
        /// <summary>
        /// 小票尾打印会员卡有效期
        /// </summary>
        public static bool PrtVipValiadDate
        {
            set { _prtVipValiadDate = value; }
            get { return _prtVipValiadDate; }
        }

        static bool _prtVipAddress = false;
        /// <summary>
        /// 小票尾打印会员地址
        /// </summary>
        public static bool PrtVipAddress
        {
            set { _prtVipAddress = value; }
            get { return _prtVipAddress; }
        }

        static bool _prtVipTel = false;
        /// <summary>
        /// 小票尾打印会员电话
        /// </summary>
        public static bool PrtVipTel
        {
            set { _prtVipTel = value; }
            get { return _prtVipTel; }
        }

        static bool _prtVipConsumePoints = false;
        /// <summary>
        /// 小票尾打印会员消费积分
        /// </summary>
        public static bool PrtVipConsumePoints
        {
            set { _prtVipConsumePoints = value; }
            get { return _prtVipConsumePoints; }
        }

        static bool _prtVipCurPoints = false;
        /// <summary>
        /// 小票尾打印会员目前积分
        /// </summary>
        public static bool PrtVipCurPoints
        {
            set { _prtVipCurPoints = value; }
            get { return _prtVipCurPoints; }
        }
        /// <summary>
        /// 小票尾打印会员储值卡卡号
        /// </summary>
        static bool _prtVipSavNo = false;

        public static bool PrtVipSavNo
        {
            set { _prtVipSavNo = value; }
            get { return _prtVipSavNo; }
        }

        static bool _prtVipSavName = false;
        /// <summary>
        /// 小票尾打印会员储值卡名称
        /// </summary>
        public static bool PrtVipSavName
        {
            set { _prtVipSavName = value; }
            get { return _prtVipSavName; }
        }

        static bool _prtVipSavBranch = false;
        /// <summary>
        /// 小票尾打印分部
        /// </summary>
        public static bool PrtVipSavBranch
        {
            set { _prtVipSavBranch = value; }
            get { return _prtVipSavBranch; }
        }

        static bool _prtVipSavCount = false;
        /// <summary>
        /// 小票尾打印会员储值卡剩余金额
        /// </summary>
        public static bool PrtVipSavCount
        {
            set { _prtVipSavCount = value; }
            get { return _prtVipSavCount; }
        }

        /// <summary>
        /// A string type code with default "0".
        /// </summary>
        static string _vipSavAmtType = "0";
        /// <summary>
        /// 储值卡合计显示类型
        /// </summary>
        public static string VipSavAmtType
        {
            set { _vipSavAmtType = value; }
            get { return _vipSavAmtType; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        static bool _isVipNoInvisible = false;

        public static bool IsVipNoInvisible
        {
            set { _isVipNoInvisible = value; }
            get { return _isVipNoInvisible; }
        }

        /// <summary>
        /// The password requirement for member use and the one for stored-value top-ups below are
        /// separate flags, both false by default.
        /// </summary>
        static bool _isVipNeedPwd = false;
        /// <summary>
        /// 会员使用是否需要密码
        /// </summary>
        public static bool IsVipNeedPwd
        {
            set { _isVipNeedPwd = value; }
            get { return _isVipNeedPwd; }
        }

        static bool _isVipSavPosNeedPwd = false;
        /// <summary>
        /// POS储值是否需要密码
        /// </summary>
        public static bool IsVipSavPosNeedPwd
        {
            set { _isVipSavPosNeedPwd = value; }
            get { return _isVipSavPosNeedPwd; }
        }

        /// <summary>
        /// A decimal threshold starting at 0, stored separately from SaveMinAmt.
        /// </summary>
        static decimal _vipSavPosNeedAmt = 0;
        /// <summary>
        /// 金额大于此数时是否强制储值
        /// </summary>
        public static decimal VipSavPosNeedAmt
        {
            set { _vipSavPosNeedAmt = value; }
            get { return _vipSavPosNeedAmt; }
        }
        /// <summary>
        /// 小票打印会员卡信息
        /// </summary>
        static bool _isVipMultiType = false;

        /// <summary>
        /// Reads and writes _isVipMultiType, which starts false.
        /// </summary>
        public static bool IsVipMultiType
        {
            set { _isVipMultiType = value; }
            get { return _isVipMultiType; }
        }
        /// <summary>
        /// Defaults to false.
        /// </summary>
        static bool _isVipSmallPay = false;
        /// <summary>
        /// POS会员不足是否分开支付
        /// </summary>
        public static bool IsVipSmallPay
        {
            set { RetailGlobal._isVipSmallPay = value; }
            get { return RetailGlobal._isVipSmallPay; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        static bool _isPrtAddressAndMemo = false;
        /// <summary>
        /// 销售负单标签是否要打印退货地址和退货理由
        /// </summary>
        public static bool IsPrtAddressAndMemo
        {
            set { _isPrtAddressAndMemo = value; }
            get { return _isPrtAddressAndMemo; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Null until a caller assigns a dictionary. The setter stores the reference, so every
        /// reader shares that one dictionary, and its indexer throws KeyNotFoundException for a
        /// missing key.
        /// </summary>
        static Dictionary<string, t_rm_function> _FunKeys = null;

        public static Dictionary<string, t_rm_function> FunKeys
        {
            set { _FunKeys = value; }
            get { return _FunKeys; }
        }

        /// <summary>
        /// Same ownership rules as FunKeys: null at first, shared by reference once assigned.
        /// </summary>
        static Dictionary<string, t_sys_plukey> _PluKeys = null;

        public static Dictionary<string, t_sys_plukey> PluKeys
        {
            set { _PluKeys = value; }
            get { return _PluKeys; }
        }


        #region 公共数据业务
        /// <summary>
        /// Created during type initialization and exposed without a setter, so all callers share
        /// one PosBll instance for the life of the application.
        /// </summary>
        static PosBll _bll = new PosBll();

        public static PosBll Bll
        {
            get { return _bll; }
        }

        /// <summary>
        /// Also created once during type initialization and read-only through ServerBll, so it is
        /// shared the same way as Bll.
        /// </summary>
        static ServerBll _serverbll = new ServerBll();

        public static ServerBll ServerBll
        {
            get { return RetailGlobal._serverbll; }
        }
        #endregion

        #region 上传数据线程
        /// <summary>
        /// The thread handle is a public field that starts null, while its worker object on the
        /// next line is built during type initialization. Whoever starts the thread assigns the
        /// handle, so code that joins or checks it must test for null first.
        /// </summary>
        public static System.Threading.Thread threadPosOnline = null;//在线操作相关数据的线程
        public static ThreadPosOnline tpWorkPosOnline = new ThreadPosOnline();
        #endregion
        #region 检查中心或门店数据线程
        /// <summary>
        /// A plain public bool with no lock or volatile. Setting it raises no event and only takes
        /// effect when some code later reads it.
        /// </summary>
        public static bool CenterDataChanged = false;//中心（门店）数据是否变化（变化后触发检查线程下载参数）
        /// <summary>
        /// Starts null like threadPosOnline; its worker object on the next line is created during
        /// type initialization.
        /// </summary>
        public static System.Threading.Thread threadDataCheck = null;
        public static ThreadDataCheck workDataCheck = new ThreadDataCheck();
        #endregion

        /// <summary>
        /// Auto-implemented, so it starts false.
        /// </summary>
        public static bool IsPrintMemo { get; set; }

        /// <summary>
        /// An auto-property that starts null and is separate from the public field threadPosOnline;
        /// assigning one does not change the other.
        /// </summary>
        public static System.Threading.Thread ThreadOnline { get; set; }

        /// <summary>
        /// 开扣锁
        /// </summary>
        public static bool OpenLcok { get; set; }
    }
}
