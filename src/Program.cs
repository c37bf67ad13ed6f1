/*
 * Starts the point-of-sale client. Init reads the ini settings, takes the machine's MAC and IPv4
 * address, opens the local databases, seeds default rows and starts the background online-check
 * thread. Main then checks for at least one operator row; if none exists, it runs the data
 * exchange form before InitSysVar. A background form is the message-loop window. When it is first
 * shown it opens the login dialog modally, and when that dialog returns it closes itself, which
 * ends Application.Run.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace iShop4POS
{
    public static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Init has to come first: it opens the databases, and the operator query below reads
            // from them.
            Init(Path.Combine(Application.StartupPath, "iShop4POS.ini"));

            // 新机没有收银员：先从总部下载资料
            if (!RetailGlobal.Bll.dbPosItem.IsExist("select oper_id from t_sys_operator limit 1"))
            {
                // ShowDialog blocks until the exchange form closes, so InitSysVar runs only after
                // the download.
                new FrmDataExchange(true, true).ShowDialog();
            }
            Gfunc.InitSysVar();

            FrmBackground background = new FrmBackground();
            // Opening login from Shown keeps the background window visible behind the dialog.
            // Closing background afterwards ends the message loop and so the program.
            background.Shown += (sender, e) =>
            {
                new FrmLogin(background).ShowDialog();
                background.Close();
            };
            Application.Run(background);
        }

        /// <summary>
        /// 启动：读 ini 文件（POS 号、门店、总部地址），本机 MAC/IP，打开 item.db、sale.db 并写入默认的功能键、打印机、客显，启动在线检测线程
        /// </summary>
        public static void Init(string iniFile)
        {
            RetailGlobal.InitFile = iniFile;
            RetailGlobal.AppTitle = Gfunc.GetLocalSysParam("pos", "title", "iShop4POS", iniFile);
            RetailGlobal.PosId = Gfunc.GetLocalSysParam("pos", "posid", "01", iniFile);
            // BranchNo defaults to the current StoreNo, and StoreNo is then overwritten with
            // BranchNo, so the two always match after Init.
            RetailGlobal.BranchNo = Gfunc.GetLocalSysParam("pos", "branchno", RetailGlobal.StoreNo, iniFile);
            RetailGlobal.StoreNo = RetailGlobal.BranchNo;
            RetailGlobal.ServerBll.ServerUrl = Gfunc.GetLocalSysParam("pos", "serverurl", "http://127.0.0.1:8090/", iniFile);
            RetailGlobal.WebPosServicePath = Gfunc.GetLocalSysParam("pos", "posservice", "webservice/PosService.asmx", iniFile);
            RetailGlobal.WebDownloadServicePath = Gfunc.GetLocalSysParam("pos", "downloadservice", "webservice/DownloadService.asmx", iniFile);

            // Takes the first non-loopback interface that reports a hardware address. Its bytes
            // are written as upper-case hex pairs joined by '-', so bytes 0x0A and 0x1B give
            // "0A-1B". With no such interface the MAC is an empty string.
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
            RetailGlobal.LocalMac = nic == null ? string.Empty : string.Join("-", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
            IPAddress ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            RetailGlobal.LocalIpAddress = ip == null ? "127.0.0.1" : ip.ToString();

            // 日志文件（打印日志按 "\" 取目录）
            RetailGlobal.LogFile = Application.StartupPath + "\\log\\sys" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            // File names take the date once at startup in yyyyMMdd form, so a run that passes
            // midnight keeps writing to the first day's files.
            RetailGlobal.BillFile = Application.StartupPath + "\\log\\bill" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            RetailGlobal.DownloadExpLogFile = Application.StartupPath + "\\log\\download" + DateTime.Now.ToString("yyyyMMdd") + ".txt";

            // dbOpen must precede the AddMost* calls, which write default function keys, printers
            // and customer displays into the opened databases.
            RetailGlobal.Bll.dbOpen();
            RetailGlobal.Bll.AddMostPosFuncKey();
            RetailGlobal.Bll.AddMostPosPrinter();
            RetailGlobal.Bll.AddMostPosDisplayer();
            Gfunc.LoadFlowNo();

            // IsBackground lets the process exit when the message loop ends, without waiting for
            // this thread.
            RetailGlobal.threadPosOnline = new Thread(RetailGlobal.tpWorkPosOnline.doWork);
            RetailGlobal.threadPosOnline.IsBackground = true;
            RetailGlobal.threadPosOnline.Start();
        }
    }
}
