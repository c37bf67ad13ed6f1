/*
 * Wraps a server-side lock-register service. Each public method sends one command word
 * (CHECKSERVER, LOGIN, ONLINE or LOGOUT) with the machine's MAC and IP through
 * RetailGlobal.ServerBll.LockRegister, and logs each step to a daily file through WriteLcokLog. A
 * reply whose trimmed text starts with "N" counts as a refusal. LOGIN parses a tab-separated reply
 * into the shared static flags IsTest and IsDemo. ONLINE polls only while IsRunning is true, so
 * IsRunning must be set before it starts and cleared to stop it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace iShop4POS.Commen
{
	public class Register
	{
		/// <summary>
		/// Starts true, so IsDemo reads true until LOGIN parses a reply with at least five fields.
		/// </summary>
		private static bool _isDemo = true;
		//==============================================================================
		public static bool IsDemo
		{
			get
			{
				return _isDemo;
			}
			set
			{
				_isDemo = value;
			}
		}
		//==============================================================================
		public static bool IsTest { get; set; }
		//==============================================================================
		public static bool IsRunning { get; set; }
		//==============================================================================
		/// <summary>
		/// 检查是否服务器
		/// </summary>
		public static bool CHECKSERVER(string macAdd, string localIp)
		{
			string strResult = string.Empty;
			try
			{
				WriteLcokLog("检验是否服务器");
				strResult = RetailGlobal.ServerBll.LockRegister("CHECKSERVER", macAdd, localIp);
				WriteLcokLog("获取返回信息:" + strResult);
				// Only a reply starting with "N", or an exception, gives false. Any other reply,
				// including an empty one, gives true.
				if (SIString.TryStr(strResult).Trim().StartsWith("N"))
					return false;
			}
			catch (Exception ex)
			{
				WriteLcokLog("检验失败,错误信息:" + ex.Message);
				return false;
			}
			return true;
		}
		//==============================================================================
		/// <summary>
		/// 获取注册码
		/// </summary>
		public static bool LOGIN(string macAdd, string localIp, ref string retMsg)
		{
			string strResult = string.Empty;
			retMsg = string.Empty;
			try
			{
				WriteLcokLog("启动登录检测");
				strResult = RetailGlobal.ServerBll.LockRegister("LOGIN", macAdd, localIp);
				WriteLcokLog("获取返回信息:" + strResult);
				// Checks run in order: empty reply, then a reply over 1000 characters, then field
				// parsing.
				if (SIString.TryStr(strResult).Trim() == string.Empty)
				{
					retMsg = "[加密锁模块] 程序启动失败，返回信息为空，数据获取失败!";
					return false;
				}
				if (SIString.TryStr(strResult).Length > 1000)
				{
					retMsg = "[加密锁模块] 程序启动失败，网络不稳定，数据获取失败!";
					return false;
				}
				strResult = SIString.TryStr(strResult).Trim();
				// Each pair of adjacent tabs becomes one tab. An empty field between two tabs is
				// therefore dropped, and later fields shift left.
				strResult = strResult.Replace("\t\t", "\t");
				string[] strArray = strResult.Split('\t');
				// Field 0 is the status. On "N", field 1 holds the error text. Otherwise fields 1
				// and 2 are the test and demo flags, and fields 3 and 4 are the trial and lock end
				// dates.
				if (strArray.Length >= 2 && SIString.TryStr(strArray[0]).ToUpper() == "N")
				{
					retMsg = "[加密锁模块] 程序启动失败，错误信息:\r\n\r\n" + SIString.TryStr(strArray[1]);
					return false;
				}
				if (strArray.Length >= 5)
				{
					IsTest = SIString.TryStr(strArray[1]).Trim().ToUpper() == "Y";
					IsDemo = SIString.TryStr(strArray[2]).Trim().ToUpper() == "Y";

					// Demo takes precedence over test: it returns true with no date check and
					// appends the demo tag to AppTitle only once.
					if (IsDemo)
					{
						if (RetailGlobal.AppTitle.IndexOf("[演示版]") < 0)
							RetailGlobal.AppTitle += "[演示版]";
						return true;
					}
					if (IsTest)
					{
						// The date arrives as eight digits yyyyMMdd, and dashes are inserted to
						// form yyyy-MM-dd. An empty field falls back to the fixed early date in
						// code, so the span comes out negative and the trial counts as expired.
						strArray[3] = SIString.TryStr(strArray[3]).Trim();
						if (strArray[3] == string.Empty)
							strArray[3] = "1900-01-01";
						else
							strArray[3] = strArray[3].Substring(0, 4) + "-" + strArray[3].Substring(4, 2) + "-" + strArray[3].Substring(6, 2);
						DateTime dt = DateTime.Parse(SIString.TryStr(strArray[3]).Trim());
						// TimeSpan.Days truncates toward zero. An end 9.5 days ahead gives 9,
						// which passes with a warning. An end half a day past gives 0, not a
						// negative number, so it still passes with a 0-day warning.
						TimeSpan span = dt - DateTime.Now;
						if (span.Days < 0)
						{
							retMsg = "本产品试用已到期，请尽快购买正版产品！";
							return false;
						}
						else if (span.Days < 10)
						{
							retMsg = "您还有" + span.Days + "天试用期将到期,请尽快购买正版产品！";
							return true;
						}
					}
					else
					{
						// In the non-test case, field 4 (the lock end date) is checked by the same
						// rules.
						strArray[4] = SIString.TryStr(strArray[4]).Trim();
						if (strArray[4] == string.Empty)
							strArray[4] = "1900-01-01";
						else
							strArray[4] = strArray[4].Substring(0, 4) + "-" + strArray[4].Substring(4, 2) + "-" + strArray[4].Substring(6, 2);
						DateTime dt = DateTime.Parse(SIString.TryStr(strArray[4]).Trim());
						TimeSpan span = dt - DateTime.Now;
						if (span.Days < 0)
						{
							retMsg = "本产品加密锁已到期，请尽快延期！";
							return false;
						}
						else if (span.Days < 10)
						{
							retMsg = "您还有" + span.Days + "天加密锁将到期,请尽快延期！";
							return true;
						}
					}

				}
				else
				{
					retMsg = "[加密锁模块] 程序启动失败，获取加密锁信息有误！";
					return false;
				}
			}
			catch (Exception ex)
			{
				retMsg = "[加密锁模块] 程序启动失败，错误信息\r\n\r\n" + ex.Message;
				return false;
			}
			// Reaching this line means no expiry falls within ten days, so the method returns true
			// with an empty retMsg.
			return true;
		}
		//==============================================================================
		public static void ONLINE()
		{
			string macAdd = RetailGlobal.LocalMac;
			string localIp = RetailGlobal.LocalIpAddress;
			string strResult = string.Empty;
			while (IsRunning)
			{
				WriteLcokLog("在线更新启动");
				try
				{
					// Waits 10000 ms between requests. IsRunning is rechecked after the wait, so
					// clearing it during the sleep ends the loop without sending one more request.
					System.Threading.Thread.Sleep(10000);
					if (!IsRunning)
						break;
					strResult = RetailGlobal.ServerBll.LockRegister("ONLINE", macAdd, localIp);
					if (SIString.TryStr(strResult).Length > 1000)
					{
						WriteLcokLog("在线更新失败,错误信息: 网络不稳定，数据获取失败!");
						// An over-length reply or an exception skips the success log line through
						// continue.
						continue;
					}
					if (SIString.TryStr(strResult).Trim().StartsWith("N"))
					{
						WriteLcokLog("在线更新失败,错误信息:" + strResult);
					}
				}
				catch (Exception ex)
				{
					WriteLcokLog("在线更新失败,错误信息:" + ex.Message);
					continue;
				}
				WriteLcokLog("在线更新成功");
			}
		}
		//==============================================================================
		/// <summary>
		/// 释放注册码
		/// </summary>
		public static bool LOGOUT(string macAdd, string localIp)
		{
			string strResult = string.Empty;
			try
			{
				WriteLcokLog("注销启动");
				strResult = RetailGlobal.ServerBll.LockRegister("LOGOUT", macAdd, localIp);
				WriteLcokLog("获取返回信息:" + strResult);
				// Only a reply starting with "N" returns false.
				if (SIString.TryStr(strResult).Trim().StartsWith("N"))
				{
					WriteLcokLog("注销失败,错误信息:" + strResult);
					return false;
				}

			}
			catch (Exception ex)
			{
				WriteLcokLog("注销失败,错误信息:" + ex.Message);

				return true;
			}
			return true;
		}
		//==============================================================================
		/// <summary>
		/// 把信息写入日志文件
		/// </summary>
		public static bool WriteLcokLog(string strMsg)
		{
			string strPath;
			string strFilePath;
			bool returnVal;
			try
			{
				// Log files are kept under the startup folder's log directory, one file per day
				// named Lock plus yyyyMMdd. Any failure returns false instead of throwing, which
				// is why callers can use this inside their own catch blocks.
				strPath = Application.StartupPath + "\\log";
				strFilePath = strPath + "\\Lock" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
				if (!Directory.Exists(strPath))
					Directory.CreateDirectory(strPath);

				FileStream fs = new FileStream(strFilePath, FileMode.Append, FileAccess.Write);
				StreamWriter sw = new StreamWriter(fs);
				sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + strMsg);
				// Writing "\r\n" through WriteLine adds a second line break, so entries are
				// separated by blank lines.
				sw.WriteLine("\r\n");
				sw.Close();
				fs.Close();
				returnVal = true;
			}
			catch
			{
				returnVal = false;
			}
			return returnVal;
		}
		//=============================================================
	}
}
