/*
 * Polls a connection test in a loop and stores the result in one static flag shared by every
 * instance and caller. It writes a log line whenever that state flips. doWork blocks until
 * IsWorking is set false, so it needs its own thread.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
namespace iShop4POS
{
    public class ThreadPosOnline
    {
        /// <summary>
        /// Starts true, so a failed first test is logged as a change, while a successful one is
        /// not.
        /// </summary>
        private static bool _isOnline = true;
        private bool _isWorking;

        public ThreadPosOnline()
        {
        }

        public static bool IsOnline
        {
            get { return ThreadPosOnline._isOnline; }
            set { ThreadPosOnline._isOnline = value; }
        }

        public bool IsWorking
        {
            get { return this._isWorking; }
            set { this._isWorking = value; }
        }

        public bool PosRegister()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                ThreadPosOnline.IsOnline = false;
                throw ex;
            }
        }


        public void doWork()
        {
            // 每 30 秒测一次总部连接，状态变化时记日志；IsWorking 置 false 时退出
            this._isWorking = true;
            while (this._isWorking)
            {
                bool online = RetailGlobal.ServerBll.TestConnection();
                if (online != ThreadPosOnline.IsOnline)
                {
                    // The conditional binds looser than +, so ErrMsg is appended only to the
                    // offline message.
                    WriteLog(online ? "online" : "offline " + RetailGlobal.ErrMsg);
                }
                ThreadPosOnline.IsOnline = online;
                // A stop request is seen only after this sleep ends, up to 30 seconds later.
                System.Threading.Thread.Sleep(30000);
            }
        }

        public void WriteLog(String message)
        {
            try
            {

                // Appends to a file named by today's date, giving one log per day; any write error
                // is swallowed below.
                using (StreamWriter swLogFile = new StreamWriter(Application.StartupPath + "\\\\log\\\\online" + System.DateTime.Now.ToString("yyyyMMdd") + ".txt", true, Encoding.UTF8))
                {
                    swLogFile.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message);
                    swLogFile.Close();
                }
            }
            catch { }
        }
    }
}
