/*
 * Background worker that keeps the local POS data in step with the server. doWork loops until
 * IsWorking is cleared, and each pass sleeps 15 minutes, tests the server connection and then
 * calls DownLoadData. DownLoadData takes the stored breakpoint of every table and asks the
 * download web service for a zip file for that table. DownloadFile fetches the zip over HTTP and
 * checks its MD5 before it is unzipped and imported into the local database. Errors are written to
 * two daily text logs and never stop the loop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using iShop4POS.WebServiceDownload;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Threading;

namespace iShop4POS
{
    public class ThreadDataCheck
    {
        /// <summary>
        /// Stop flag shared with the thread that owns this object. doWork sets it true on entry,
        /// and clearing it through IsWorking is the only way to end the loop.
        /// </summary>
        private bool _isWorking=false;

        public bool IsWorking
        {
            get { return _isWorking; }
            set { _isWorking = value; }
        }

        /// <summary>
        /// Runs until IsWorking becomes false, so it blocks whatever thread calls it.
        /// </summary>
        public void doWork()
        {
            _isWorking = true;
            while (_isWorking)
            {
                //检测退出进程标志
                if (!_isWorking)
                {
                    break;
                }

                // 900000 ms is 15 minutes. The first sync therefore starts only after one full
                // wait, and clearing IsWorking during the sleep takes effect only when the sleep
                // ends.
                Thread.Sleep(900000);//15分钟
                try
                {
                    // When the server cannot be reached, this pass does nothing and the loop
                    // sleeps again.
                    bool isConnection = RetailGlobal.ServerBll.TestConnection();
                    if (isConnection)
                    {
                        //下载数据              
                        DownLoadData();
                    }

                    //检测退出进程标志
                    if (!_isWorking)
                    {
                        break;
                    }

                }
                catch(Exception ex)
                {
                    // Only errors that escape DownLoadData reach this handler, such as those from
                    // GetBreakPoint or GetWebUrl; per-table errors are caught inside it. The loop
                    // goes on after logging.
                    WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// 属于后台静默升级
        /// </summary>
        private void DownLoadData()
        {
            // Always false here, so every service call and import runs in non-full mode and
            // depends on the breakpoint of each table.
            bool isAllDownLoad = false;
            string fileName = string.Empty;
            string dbFileName = string.Empty;
            long breakPoint = 0;
            string downLoadFileName = string.Empty;

            string zipPath;
            zipPath = zipPath = string.Format("{0}\\zip", Application.StartupPath);
            // Password passed to UnZip for every archive this worker downloads.
            string password = "<zip-password>";       

            // Maps table names to the breakpoint stored locally for this branch and POS. Its keys
            // set which tables are fetched and in what order.
            Dictionary<string, long> downLoadTable = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);

            DownloadService webServerDown = new DownloadService();

            webServerDown.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);
            // The stop flag is checked between tables, so a stop request lets the current table
            // finish first.
            foreach (string key in downLoadTable.Keys)
            {
                fileName = string.Empty;
                //检测退出程序线程标志
                if (!_isWorking)
                {
                    break;//退出线程
                }

                try
                {
                    WriteBackGround(string.Format("下载【{0}】数据：时间{1}", key, DateTime.Now));
                    // 180000 ms, or 3 minutes, for each web service call.
                    webServerDown.Timeout = 180000;
                    // The table's stored breakpoint goes to the service with the branch number and
                    // POS id.
                    breakPoint = downLoadTable.ContainsKey(key) ? downLoadTable[key] : 0;

                    // Table names are matched in lower case, so key case does not matter. A table
                    // with no case here leaves fileName empty and is skipped.
                    switch (key.ToLower())
                    {
                        case "t_sys_operator":
                            fileName = webServerDown.GetZipCashierInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAllDownLoad, breakPoint);
                            break;
                        case "t_sys_system":
                            fileName = webServerDown.GetZipSysParam(RetailGlobal.BranchNo, RetailGlobal.PosId, isAllDownLoad, breakPoint);
                            break;
                        case "t_bd_item_cls":
                            fileName = webServerDown.GetZipItemCls(RetailGlobal.BranchNo, RetailGlobal.PosId, isAllDownLoad, breakPoint);
                            break;
                        case "t_bd_item_info":
                            fileName = webServerDown.GetZipItemInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAllDownLoad, breakPoint);
                            break;
                        case "t_pc_branch_price":
                            fileName = webServerDown.GetZipBranchPrice(RetailGlobal.BranchNo, RetailGlobal.PosId, isAllDownLoad, breakPoint);
                            break;
                        case "t_bd_item_barcode":
                            fileName = webServerDown.GetZipItemBarCode(RetailGlobal.BranchNo, RetailGlobal.PosId, isAllDownLoad, breakPoint);
                            break;
                        case "t_rm_plan_master":
                            fileName = webServerDown.GetZipPromotionInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAllDownLoad, breakPoint);
                            break;
                        case "t_sys_mailmsg_info":
                            fileName = webServerDown.GetZipMailMsgInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, isAllDownLoad, breakPoint);
                            break;
                        default:
                            break;
                    }

                    // An empty reply from the service means there is nothing to fetch for this
                    // table.
                    if (string.IsNullOrEmpty(fileName))
                    {
                        continue;
                    }

                    //下载后的处理
                    downLoadFileName = DownloadFile(fileName, zipPath);
                    // DownloadFile returns an empty string on any failure, including an MD5
                    // mismatch, so nothing is unzipped or imported for that table.
                    if (!string.IsNullOrEmpty(downLoadFileName))
                    {
                        //解压文件
                        UnZipClass.UnZip(downLoadFileName, zipPath, password);
                        // The code expects the archive to hold a .db file with the zip's base
                        // name. It drops the last four characters (".zip") and adds ".db", so
                        // "...\zip\items.zip" becomes "...\zip\items.db".
                        dbFileName = downLoadFileName.Substring(0, downLoadFileName.Length - 4) + ".db";

                        switch (key.ToLower())
                        {
                            case "t_sys_pos_status":
                                RetailGlobal.Bll.ImportPosInfo(dbFileName, isAllDownLoad);
                                break;
                            case "t_sys_operator":
                                RetailGlobal.Bll.ImportCashierInfo(dbFileName, isAllDownLoad);
                                break;
                            case "t_sys_system":
                                RetailGlobal.Bll.ImportSysParm(dbFileName, isAllDownLoad);
                                break;
                            case "t_bd_branch_info":
                                RetailGlobal.Bll.ImportBranchInfo(dbFileName, isAllDownLoad);
                                break;
                            case "t_bd_item_cls":
                                RetailGlobal.Bll.ImportItemCls(dbFileName, isAllDownLoad);
                                break;
                            case "t_bd_item_info":
                                RetailGlobal.Bll.ImportItemInfo(dbFileName, isAllDownLoad);
                                break;
                            case "t_pc_branch_price":
                                RetailGlobal.Bll.ImportBranchItemInfo(dbFileName, isAllDownLoad);
                                break;
                            case "t_bd_item_barcode":
                                RetailGlobal.Bll.ImportItemBarcode(dbFileName, isAllDownLoad);
                                break;
                            case "t_bd_item_combsplit":
                                RetailGlobal.Bll.ImportItemComb(dbFileName, isAllDownLoad);
                                break;
                            case "t_rm_plan_master":
                                RetailGlobal.Bll.ImportPromotionRule(dbFileName, isAllDownLoad);
                                break;
                            case "t_bd_payment_info":
                                RetailGlobal.Bll.ImportPaymentInfo(dbFileName, isAllDownLoad);
                                break;
                            case "t_bd_base_code":
                                RetailGlobal.Bll.ImportBaseCode(dbFileName, isAllDownLoad);
                                break;
                            case "t_rm_vip_type":
                                RetailGlobal.Bll.ImportVipTypeInfo(dbFileName, isAllDownLoad);
                                break;
                            case "t_sys_mailmsg_info":
                                RetailGlobal.Bll.ImportMailMsgInfo(dbFileName, isAllDownLoad);
                                break;
                            default:
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in one table is logged to the mutexLog file and the loop moves on
                    // to the next table.
                    WriteBackGround(string.Format("下载【{0}】异常：时间{1}，{2}", key, DateTime.Now, ex.Message.ToString()));
                }
            }
            webServerDown = null;
        }

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="_zipPath"></param>
        /// <returns></returns>
        private string DownloadFile(string fileName, string _zipPath)
        {
            // Any exception from parsing, the HTTP request or file I/O is logged, and the method
            // returns an empty string.
            try
            {
                //文件打包标志,数值加在文件名前面
                string fileMD5 = fileName.Substring(0, 32);
                // The service reply is a 32-character MD5 hex string followed by the file name.
                // For example, 32 hex characters followed by "items.zip" give the hash and
                // "items.zip".
                fileName = fileName.Substring(32);

                //文件名只能是zip目录下的文件名
                if (string.IsNullOrEmpty(fileName) || fileName != Path.GetFileName(fileName) || fileName == "." || fileName == "..")
                {
                    // The check above rejects any name that holds a directory part, or that is "."
                    // or "..". This keeps the file name and the URL inside the zip folder.
                    WriteBackGround(string.Format("下载文件名无效：时间{0}，{1}", DateTime.Now, fileName));
                    return "";
                }

                // The file is fetched by name from the server's webservice/zip/ folder, not
                // through the web service.
                string uri = RetailGlobal.ServerBll.ServerUrl + "webservice/zip/" + fileName.ToString();

                //声明本地文件存储
                string zipFileName = _zipPath + "\\" + fileName.ToString();

                //根据URL创建文件下载的Request对象
                HttpWebRequest myRequest = (HttpWebRequest)HttpWebRequest.Create(uri);

                //获得文件下载的响应对象
                HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse();

                //根据响应对象创建文件流对象
                long totalSize = myResponse.ContentLength;
                Stream myStream = myResponse.GetResponseStream();
                // FileMode.Create overwrites a file of the same name left by an earlier download.
                Stream myFile = new FileStream(zipFileName, FileMode.Create);

                long downSize = 0;

                //设置文件传输的字节流数组大小
                byte[] buffer = new byte[1024];
                // Copies the response in 1024-byte chunks until Read returns 0, which marks the
                // end of the stream.
                int i = myStream.Read(buffer, 0, buffer.Length);

                //循环传输文件
                while (i > 0)
                {
                    downSize = i + downSize;
                    Application.DoEvents();

                    myFile.Write(buffer, 0, i);
                    i = myStream.Read(buffer, 0, buffer.Length);
                }

                // Both streams must be closed before hashing, so that every byte is flushed and
                // the file can be opened again.
                myFile.Close();
                myStream.Close();

                //检查下载的文件与服务器上的是否一致
                string dMD5 = FileMD5.GetFileMD5(zipFileName);
                // The comparison is exact and case-sensitive, so FileMD5.GetFileMD5 must produce
                // text in the same form as the server's prefix.
                if (!dMD5.Equals(fileMD5))
                {
                    WriteBackGround(string.Format("下载的文件与服务器的不一致：时间{0}", DateTime.Now));
                    return "";
                }

                // Returns the full local path, which DownLoadData later turns into the .db path.
                return zipFileName;
            }
            catch (Exception ex)
            {
                WriteBackGround(string.Format("下载文件失败：时间{0}，{1}", DateTime.Now, ex.Message.ToString()));
                return "";
            }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="message"></param>
        public void WriteLog(string message)
        {
            try
            {
                // Appends to a daily file named datacheck plus yyyyMMdd under the log folder. This
                // method does not create the folder, and any exception, including a missing
                // folder, is swallowed.
                using (StreamWriter _writer = new StreamWriter(Application.StartupPath + "\\\\log\\\\datacheck" + DateTime.Now.ToString("yyyyMMdd") + ".txt", true, System.Text.Encoding.UTF8))
                {
                    _writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message);
                    _writer.Close();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Appends one line to a daily file under mutexLog. The message carries its own timestamp
        /// because this method adds none.
        /// </summary>
        private void WriteBackGround(string message)
        {
            try
            {
                // Creates the mutexLog folder on first use, so the file can be opened even on a
                // fresh install.
                if (!System.IO.Directory.Exists(string.Format("{0}\\{1}", Application.StartupPath, "mutexLog")))
                {
                    System.IO.Directory.CreateDirectory(string.Format("{0}\\{1}", Application.StartupPath, "mutexLog"));
                }

                string fileMutex = string.Format("{0}\\mutexLog\\{1}.txt", Application.StartupPath, DateTime.Now.ToString("yyyyMMdd"));
                StreamWriter sw = new StreamWriter(fileMutex, true);
                sw.WriteLine("{0}", message);
                sw.Close();
            }
            catch(Exception ex)
            {
                // Logging errors are caught and discarded so that a logging failure never breaks
                // the download loop.
                string m = ex.Message;
            }
        }
    }
}
