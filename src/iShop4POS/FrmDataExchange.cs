/*
 * Downloads reference data from a server and imports it into the local store, either as a full
 * sync or as an incremental one from saved per-table break points. Either button first checks this
 * POS's download rights, then starts DownLoadData on a worker thread. For each table the worker
 * asks the web service for a zip name, DownloadFile fetches and checksums it into the zip folder,
 * the archive is unpacked, and the matching .db file is imported. The worker reports back through
 * ShowMessageProg and EventThreadStart, which move the work to the UI thread, and it hands the
 * downloaded path over in _theCurrentZipFile. In auto mode Load starts the sync itself, and a
 * successful sync closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace iShop4POS
{
	/// <summary>
	/// 同步数据窗口
	/// </summary>
	public class FrmDataExchange : FrmBase
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.ProgressBar prbPrecent;
		private System.Windows.Forms.Label lblTips;
		private System.Windows.Forms.Label lblNotice;
		private ButtonEx btnGetAll;
		private ButtonEx btnGetInc;
		private ButtonEx btnExit;

		/// <summary>
		/// 同步数据是否成功
		/// </summary> 
		public bool IsSucces
		{
			get{ return _isSucces; }
			set{ _isSucces = value; }
		}

        /// <summary>
        /// 是否自动下载数据
        /// </summary>
        public bool IsAutoDownload
        {
            get { return _isAutoDownload; }
            set { _isAutoDownload = value; }
        }

		/// <summary>
		/// Chooses which click handler Load runs when auto download is on: the full sync if true,
		/// the incremental one otherwise. It is ignored when auto download is off.
		/// </summary>
		private bool _isAutoGetAll;//是否自动同步全部信息

        /// <summary>
        /// Set true by the worker only after every step has imported. Nothing in this class sets it
        /// back to false. EventThreadStart reads it to decide whether to close the dialog.
        /// </summary>
        private bool _isSucces;//是否同步数据成功

        private bool _isAutoDownload;//是否自动下载数据

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//用来保存压缩文件的地址
		private string _zipPath = string.Empty;

		//解压文件时候使用的密码
		private string _zipPassword = "ZIP_PASSWORD_PLACEHOLDER";

		//WEB服务的调用对象
		private iShop4POS.WebServiceDownload.DownloadService _ws = new iShop4POS.WebServiceDownload.DownloadService();

		//当前的压缩文件路径
		private string _theCurrentZipFile = string.Empty;

		private string _threadErrorMessage = string.Empty;
		/// <summary>
		/// Filled by reference by CheckPosInfo and shown in the refusal message.
		/// </summary>
		private string _retMsg = string.Empty;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="isAutoDownload">是否自动下载</param>
		/// <param name="isGetAll">是否一开始就同步全部资料</param>
		public FrmDataExchange(bool isAutoDownload, bool isGetAll)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_isAutoDownload = isAutoDownload;
			_isAutoGetAll = isGetAll;
			// Overrides the designer's starting value of 50 so the bar starts empty.
			prbPrecent.Value = 0;
		}

		/// <summary>
		/// 加载窗体
		/// </summary>
		private void FrmDataExchange_Load(object sender, System.EventArgs e)
		{
			Text = RetailGlobal.AppTitle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			// With no control box, the only ways out are the exit button and Esc.
			this.ControlBox = false;
			// Every downloaded zip and its extracted .db land in this folder, and DownloadFile
			// rejects any name that would resolve outside it.
			_zipPath = Application.StartupPath + "\\zip";
			if (!Directory.Exists(_zipPath))
			{
				Directory.CreateDirectory(_zipPath);
			}
			
			// Set before the auto start below, because the worker calls the service straight away.
			_ws.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);
			if (_isAutoDownload)
			{
				if (_isAutoGetAll)
				{
					// Called directly with a null sender and null args, which the handlers never
					// use.
					this.btnGetAll_Click(null, null);
				}
				else
				{
					this.btnGetInc_Click(null, null);
				}
			}
		}

		/// <summary>
		/// F1键：同步全部；F2键：增量同步
		/// </summary>
		private void FrmDataExchange_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so the form sees F1 and F2 before the focused control does.
			if (e.KeyCode == Keys.F1)
			{
				// PerformClick goes through the button, so while a sync has the buttons disabled
				// the key does nothing.
				btnGetAll.PerformClick();
			}
			else if (e.KeyCode == Keys.F2)
			{
				btnGetInc.PerformClick();
			}
		}

		/// <summary>
		/// 窗体关闭
		/// </summary>
		private void FrmDataExchange_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_ws != null)
			{
				_ws.Dispose();
			}
		}

		/// <summary>
		/// 网络同步数据
		/// </summary>
		private void btnGetAll_Click(object sender, System.EventArgs e)
		{
			// A result of zero or less means the server refused this branch, POS and MAC. The
			// worker is then not started, and _retMsg holds the reason.
			if (RetailGlobal.ServerBll.CheckPosInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, RetailGlobal.LocalMac, ref _retMsg) <= 0)
			{
				MessageBox.Show("下载权限不足，详细信息如下：\r\n\r\n" + _retMsg, RetailGlobal.AppTitle);
				return;
			}
			// The sync runs on its own thread so the dialog keeps painting. The start argument
			// true selects a full sync.
			ParameterizedThreadStart getOutworker = new ParameterizedThreadStart(DownLoadData);
			Thread threadGetInfo = new Thread(getOutworker);
			threadGetInfo.Start(true);
		}

		/// <summary>
		/// 增量同步数据
		/// </summary>
		private void btnGetInc_Click(object sender, System.EventArgs e)
		{
			if (RetailGlobal.ServerBll.CheckPosInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, RetailGlobal.LocalMac, ref _retMsg) <= 0)
			{
				MessageBox.Show("下载权限不足，详细信息如下：\r\n\r\n" + _retMsg, RetailGlobal.AppTitle);
				return;
			}
			ParameterizedThreadStart getOutworker = new ParameterizedThreadStart(DownLoadData);
			Thread threadGetInfo = new Thread(getOutworker);
			// The start argument false selects an incremental sync, where each step sends its
			// saved break point.
			threadGetInfo.Start(false);
		}

		/// <summary>
		/// 关闭
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// Ends the whole application, not only this dialog, unless the sale screen under it
			// refuses (an open bill). Esc triggers this too, because btnExit is the CancelButton.
			// Mono's Application.Exit closes each form as soon as it has asked it, the login and the
			// background before the sale screen, so the sale screen is asked first, as .NET asks
			// every form before closing any. The forms that opened this dialog wait in message loops
			// of their own, which the quit of Application.Exit does not end: once every form is
			// closed, the process ends here.
			Close();
			// The sale screen's closing handler is run by hand with an exit reason, and it may set
			// Cancel to keep the application open.
			FormClosingEventArgs ask = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
			if (Owner is FrmMain) ((FrmMain)Owner).FormMain_FormClosing(this, ask);
			// Setting DialogResult ends only this dialog, and the application stays up.
			if (ask.Cancel) { DialogResult = DialogResult.Cancel; return; }
			Application.Exit();
			if (Application.OpenForms.Count == 0) Environment.Exit(0);
		}

		/// <summary>
		/// 线程事件处理
		/// </summary>
		private delegate void MyThreadEvent(bool flag);

		/// <summary>
		/// 线程事件处理
		/// </summary>
		private void EventThreadStart(bool flag)
		{
			// InvokeRequired on any control of this form tells whether the call came from the
			// worker thread.
			if (btnGetAll.InvokeRequired == true)
			{  //如果从非UI线程调用，则转到UI线程执行
				MyThreadEvent multyThreadEvent = new MyThreadEvent(EventThreadStart);
				// BeginInvoke only queues the call, so the worker goes on without waiting for the
				// buttons to change.
				this.BeginInvoke(multyThreadEvent, new object[] { flag });
			}
			else
			{  //如果从UI线程调用，直接设置控件
				btnGetAll.Enabled = flag;
				btnGetInc.Enabled = flag;
				btnExit.Enabled = flag;
				// In auto mode a failed sync leaves only the full sync available, and a successful
				// one closes the dialog. DialogResult ends it even while the form under it is the
				// active form, where Mono drops the Close. This check runs every time the buttons
				// are switched back on.
				if (_isAutoDownload && _isSucces == false)
				{
					btnGetInc.Enabled = false;
				}
				if (_isAutoDownload && _isSucces)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}

		/// <summary>
		/// 线程事件处理
		/// </summary>
		private delegate void MyThreadMessageProg(string message, int vale);

		/// <summary>
		/// 显示同步提示信息
		/// </summary>
		private void ShowMessageProg(string message, int value)
		{
			if (prbPrecent.InvokeRequired == true)
			{  //如果从非UI线程调用，则转到UI线程执行
				MyThreadMessageProg multyThreadEvent = new MyThreadMessageProg(ShowMessageProg);
				// Queued like the button update, so messages appear in the order sent but after
				// the worker has already moved on.
				this.BeginInvoke(multyThreadEvent, new object[] { message, value });
			}
			else
			{  //如果从UI线程调用，直接设置控件

				lblTips.Text = message;
				// Every value passed here lies between 0 and 100, the progress bar's default
				// range.
				prbPrecent.Value = value;
			}
		}

		/// <summary>
		/// 网络同步数据
		/// </summary>
		private void DownLoadData(object parm)
		{
			// Counts failed attempts, and at most three runs are made. A failure anywhere restarts
			// the whole sequence from the POS step, so tables imported before the failure are
			// fetched and imported again.
			int retryTimes = 0;             //出现错误时重试的次数
			//出现错误时，重试三次，如果第三次也不成功，则放弃
			//因为发生错误，有时是网络繁忙，有时是需要重新连接远程服务器
			while (retryTimes < 3)
			{
				// Calling these delegates directly runs them on this thread, and the target
				// methods do their own marshalling to the UI.
				MyThreadEvent setButtonEnabled = new MyThreadEvent(EventThreadStart);
				MyThreadMessageProg showMsgProg = new MyThreadMessageProg(ShowMessageProg);
				_threadErrorMessage = string.Empty;
				try
				{
					setButtonEnabled(false);
					// The thread argument is the boxed bool passed in by the click handler.
					bool isAll = Convert.ToBoolean(parm);
					string ziFile = string.Empty;
					string dbFile = string.Empty;
					long breakPoint = 0;
					// Per-table break points from the local store, keyed by table name. A table
					// with no entry gets 0.
					Dictionary<string, long> breakPointList = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);
					showMsgProg("下载POS机基本信息...", 3);
					// Timeout is in milliseconds, so 180000 is three minutes per call. Item info
					// and branch prices get 300000, which is five minutes.
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_sys_pos_status") ? breakPointList["t_sys_pos_status"] : 0;
					// The returned string is a 32-character MD5 followed by the zip file name on
					// the server, and DownloadFile splits the two.
					ziFile = _ws.GetZipPosInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "POS机", 3);
					// _theCurrentZipFile was just set by DownloadFile, and only after its checksum
					// matched. If the download throws, this line is never reached.
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					// Drops the last four characters and adds ".db", so "...\zip\pos.zip" becomes
					// "...\zip\pos.db".
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新POS机基本信息...", 4);
					RetailGlobal.Bll.ImportPosInfo(dbFile, isAll);

					//下载收银员/操作员信息
					showMsgProg("下载收银员/操作员信息...", 5);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_sys_operator") ? breakPointList["t_sys_operator"] : 0;
					ziFile = _ws.GetZipCashierInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "收银员/操作员", 5);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新收银员/操作员信息...", 6);
					RetailGlobal.Bll.ImportCashierInfo(dbFile, isAll);

					//下载POS后台设置信息
					showMsgProg("下载POS后台设置信息...", 15);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_sys_system") ? breakPointList["t_sys_system"] : 0;
					ziFile = _ws.GetZipSysParam(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "POS后台设置", 15);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新POS后台设置信息...", 16);
					RetailGlobal.Bll.ImportSysParm(dbFile, isAll);

					//下载公司机构信息
					showMsgProg("下载机构信息...", 25);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_bd_branch_info") ? breakPointList["t_bd_branch_info"] : 0;
					ziFile = _ws.GetZipBranchInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "机构", 25);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新机构信息...", 26);
					RetailGlobal.Bll.ImportBranchInfo(dbFile, isAll);

					//下载商品类型信息
					showMsgProg("下载商品类别信息...", 30);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_bd_item_cls") ? breakPointList["t_bd_item_cls"] : 0;
					ziFile = _ws.GetZipItemCls(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "商品类别", 30);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新商品类别信息...", 31);
					RetailGlobal.Bll.ImportItemCls(dbFile, isAll);

					//下载商品档案信息
					showMsgProg("下载商品档案信息...", 45);
					_ws.Timeout = 300000;
					breakPoint = breakPointList.ContainsKey("t_bd_item_info") ? breakPointList["t_bd_item_info"] : 0;
					ziFile = _ws.GetZipItemInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "商品档案", 45);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新商品档案信息...", 46);
					RetailGlobal.Bll.ImportItemInfo(dbFile, isAll);

					//下载POS机对应的价格（机构） 
					showMsgProg("下载机构价格信息...", 60);
					_ws.Timeout = 300000;
					breakPoint = breakPointList.ContainsKey("t_pc_branch_price") ? breakPointList["t_pc_branch_price"] : 0;
					ziFile = _ws.GetZipBranchPrice(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "机构价格", 60);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新机构价格信息...", 61);
					RetailGlobal.Bll.ImportBranchItemInfo(dbFile, isAll);

					//下载商品条码信息
					showMsgProg("下载商品条码信息...", 70);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_bd_item_barcode") ? breakPointList["t_bd_item_barcode"] : 0;
					ziFile = _ws.GetZipItemBarCode(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "商品条码", 70);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新商品条码信息...", 71);
					RetailGlobal.Bll.ImportItemBarcode(dbFile, isAll);

					//下载商品组合信息
					showMsgProg("下载商品组合信息...", 75);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_bd_item_combsplit") ? breakPointList["t_bd_item_combsplit"] : 0;
					ziFile = _ws.GetZipItemComb(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "商品组合", 75);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新商品组合信息...", 76);
					RetailGlobal.Bll.ImportItemComb(dbFile, isAll);

					//下载促销规则信息
					showMsgProg("下载促销规则信息...", 83);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_rm_plan_master") ? breakPointList["t_rm_plan_master"] : 0;
					ziFile = _ws.GetZipPromotionInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "促销规则", 83);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新促销规则信息...", 84);
					RetailGlobal.Bll.ImportPromotionRule(dbFile, isAll);

					//下载付款方式信息
					showMsgProg("下载付款方式信息...", 85);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_bd_payment_info") ? breakPointList["t_bd_payment_info"] : 0;
					ziFile = _ws.GetZipPayMentInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "付款方式", 85);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新付款方式信息...", 86);
					RetailGlobal.Bll.ImportPaymentInfo(dbFile, isAll);

					//下载基础代码
					showMsgProg("下载基础代码...", 90);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_bd_base_code") ? breakPointList["t_bd_base_code"] : 0;
					ziFile = _ws.GetZipBaseCode(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "基础代码", 90);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新基础代码信息...", 91);
					RetailGlobal.Bll.ImportBaseCode(dbFile, isAll);

					//下载会员类型设置/会员积分折扣
					showMsgProg("下载会员卡等级/会员积分折扣...", 95);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_rm_vip_type") ? breakPointList["t_rm_vip_type"] : 0;
					ziFile = _ws.GetZipVipTypeInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "会员卡等级/会员积分折扣", 95);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新会员卡等级/会员积分折扣...", 96);
					RetailGlobal.Bll.ImportVipTypeInfo(dbFile, isAll);

					//下载会员信息
					breakPoint = breakPointList.ContainsKey("t_rm_vip_info") ? breakPointList["t_rm_vip_info"] : 0;
					// This step has no zip, because the service returns a DataTable directly. The
					// dbFile passed along still names the file from the member-level step above,
					// and the timeout is still the 180000 set there.
					DataTable vipInfo = _ws.GetZipVipInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					RetailGlobal.Bll.ImportVipInfo(dbFile, isAll, vipInfo);

					//下载系统公告信息
					showMsgProg("下载系统公告...", 98);
					_ws.Timeout = 180000;
					breakPoint = breakPointList.ContainsKey("t_sys_mailmsg_info") ? breakPointList["t_sys_mailmsg_info"] : 0;
					ziFile = _ws.GetZipMailMsgInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAll, breakPoint);
					DownloadFile(ziFile, showMsgProg, "系统公告", 98);
					UnZipClass.UnZip(_theCurrentZipFile, _zipPath, _zipPassword);
					dbFile = _theCurrentZipFile.Substring(0, _theCurrentZipFile.Length - 4) + ".db";
					showMsgProg("更新系统公告...", 98);
					RetailGlobal.Bll.ImportMailMsgInfo(dbFile, isAll);

					showMsgProg(Language.GetString("#040D"), 99);
					showMsgProg(Language.GetString("#040A"), 100);
					// Reached only when every step has imported, and the break then ends the retry
					// loop.
					_isSucces = true;
					RetailGlobal.CenterDataChanged = false;
					break;
				}
				catch (System.Exception ex)
				{
					// Each failed attempt is logged with the time and the message before any
					// prompt.
					RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DownloadExpLogFile, DateTime.Now.ToString() + "：\r\n" + ex.Message);
					// An authentication failure is recognised only by this text in the exception
					// message. The notice is shown in addition to the retry prompt below.
					if (ex.Message.IndexOf("WebService认证失败") >= 0)
					{
						MessageBox.Show(Language.GetString("#703"), RetailGlobal.AppTitle);
					}
					retryTimes = retryTimes + 1;
					if (retryTimes < 3)     					//如果重试次数还不够3次，就提示是否重试
					{
						// Cancel stops retrying. After the third failure the loop ends with no
						// prompt, and _isSucces keeps its old value.
						if (MessageBox.Show(Language.GetString("#707"), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
							MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
						{
							break;
						}
					}
				}
				finally
				{
					//设置按钮恢复正常
					setButtonEnabled(true);
				}
			}
		}

		//从服务器上转载一个压缩文件
		private void DownloadFile(string fileName, MyThreadMessageProg showMsgProg, string dispalyName, int displayPercent)
		{
			// All three are closed in finally whatever happens. On success the streams are closed
			// a second time, which Stream allows.
			HttpWebResponse webResponse = null;
			Stream rsm = null;
			Stream lsm = null;
			try
			{
				// A string shorter than 32 characters throws here, and the catch below then
				// reports it with the name unsplit.
				string md5Value = fileName.Substring(0, 32);
				fileName = fileName.Substring(32);

				// The download URL is the server root plus "webservice/zip/" plus the bare file
				// name.
				string serverUrl = RetailGlobal.ServerBll.ServerUrl + "webservice/zip/";
				string url = serverUrl + fileName.ToString();
				//本地文件路径
				string file = _zipPath + "\\" + fileName.ToString();
				// The resolved local path must lie inside the zip folder, so a name with ".." or a
				// rooted path is rejected before any request is made. The trailing separator stops a
				// sibling folder such as "zip2" from matching the prefix "zip".
				string zipRoot = Path.GetFullPath(_zipPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				if (!Path.GetFullPath(file).StartsWith(zipRoot, StringComparison.OrdinalIgnoreCase))
				{
					throw new Exception("文件名无效！");
				}

				HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
				// An error status throws a WebException from GetResponse, which the catch below
				// wraps.
				webResponse = (HttpWebResponse)webRequest.GetResponse();
				long contentLength = webResponse.ContentLength;

				rsm = webResponse.GetResponseStream();
				// FileMode.Create overwrites any file of the same name left by an earlier run.
				lsm = new FileStream(file, FileMode.Create);
				
				long currLength = 0;
				byte[] ldBytes = new byte[1024];
				int readCount = rsm.Read(ldBytes, 0, ldBytes.Length);
				long showLength = 0;
				// Total in whole kilobytes: 5000 bytes gives 4. A missing length is reported as
				// -1, which also gives 0.
				long allShowLength = contentLength / 1024;
				while (readCount > 0)
				{
					currLength = currLength + readCount;
					Application.DoEvents();
					lsm.Write(ldBytes, 0, readCount);
					readCount = rsm.Read(ldBytes, 0, ldBytes.Length);
					// Counts reads rather than bytes and is capped at the total. With a total of
					// 4, the text stops at "4KB/4KB" even while reading goes on.
					showLength = showLength + 1;
					if (showLength > allShowLength)
					{
						showLength = allShowLength;
					}
					// The bar keeps the step's percent during the download, and only the text
					// changes.
					showMsgProg("正在下载[" + dispalyName + "]信息[" + showLength + "KB/" + allShowLength + "KB]....", displayPercent);
				}
				lsm.Close();
				rsm.Close();
				string readMd5Value = FileMD5.GetFileMD5(file);
				// Equals is ordinal and case-sensitive, so FileMD5 must produce the hex digits in
				// the same case as the server.
				if (!readMd5Value.Equals(md5Value))
				{
					throw new Exception("下载的文件与服务器的不一致！");
				}
				// Set only after the checksum matches, and this is the path the caller's unzip
				// step reads.
				_theCurrentZipFile = file;
			}
			catch (Exception ex)
			{
				// Every failure, including the path and checksum checks, reaches the worker's
				// retry loop as one Exception whose message names the file.
				throw new Exception("下载文件(" + fileName + ")失败：" + ex.Message);
			}
			finally
			{
				if (lsm != null)
				{
					lsm.Close();
				}
				if (rsm != null)
				{
					rsm.Close();
				}
				if (webResponse != null)
				{
					webResponse.Close();
				}
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns the three ButtonEx controls built with it in
			// InitializeComponent.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDataExchange));
            this.lblTitle = new System.Windows.Forms.Label();
            this.prbPrecent = new System.Windows.Forms.ProgressBar();
            this.lblTips = new System.Windows.Forms.Label();
            this.lblNotice = new System.Windows.Forms.Label();
            this.btnGetAll = new ButtonEx(this.components);
            this.btnGetInc = new ButtonEx(this.components);
            this.btnExit = new ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.Location = new System.Drawing.Point(-1, -1);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(388, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "数据传输";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.UseWaitCursor = true;
            // 
            // prbPrecent
            // 
            this.prbPrecent.Location = new System.Drawing.Point(12, 68);
            this.prbPrecent.Name = "prbPrecent";
            this.prbPrecent.Size = new System.Drawing.Size(356, 20);
            this.prbPrecent.Step = 1;
            this.prbPrecent.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prbPrecent.TabIndex = 1;
            this.prbPrecent.UseWaitCursor = true;
            this.prbPrecent.Value = 50;
            // 
            // lblTips
            // 
            this.lblTips.Location = new System.Drawing.Point(12, 47);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(358, 14);
            this.lblTips.TabIndex = 2;
            this.lblTips.UseWaitCursor = true;
            // 
            // lblNotice
            // 
            this.lblNotice.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNotice.ForeColor = System.Drawing.Color.Blue;
            this.lblNotice.Location = new System.Drawing.Point(11, 97);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(359, 40);
            this.lblNotice.TabIndex = 3;
            this.lblNotice.Text = "注意：系统正在传输数据，可能需要比较长的时间，在此期间不要关闭电脑，以免造成数据混乱，请耐心等待...";
            this.lblNotice.UseWaitCursor = true;
            // 
            // btnGetAll
            // 
            this.btnGetAll.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetAll.Location = new System.Drawing.Point(86, 140);
            this.btnGetAll.Name = "btnGetAll";
            this.btnGetAll.Size = new System.Drawing.Size(88, 26);
            this.btnGetAll.TabIndex = 4;
            this.btnGetAll.Text = "同步下传(F1)";
            this.btnGetAll.UseVisualStyleBackColor = true;
            this.btnGetAll.UseWaitCursor = true;
            this.btnGetAll.Click += new System.EventHandler(this.btnGetAll_Click);
            // 
            // btnGetInc
            // 
            this.btnGetInc.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetInc.Location = new System.Drawing.Point(193, 140);
            this.btnGetInc.Name = "btnGetInc";
            this.btnGetInc.Size = new System.Drawing.Size(88, 26);
            this.btnGetInc.TabIndex = 5;
            this.btnGetInc.Text = "增量下传(F2)";
            this.btnGetInc.UseVisualStyleBackColor = true;
            this.btnGetInc.UseWaitCursor = true;
            this.btnGetInc.Click += new System.EventHandler(this.btnGetInc_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.ForeColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(298, 140);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(72, 26);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "返回(Esc)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.UseWaitCursor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // FrmDataExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(385, 174);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnGetInc);
            this.Controls.Add(this.btnGetAll);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.prbPrecent);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmDataExchange";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.UseWaitCursor = true;
            this.Load += new System.EventHandler(this.FrmDataExchange_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDataExchange_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDataExchange_KeyDown);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
