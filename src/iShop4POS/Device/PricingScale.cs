/*
 * Reads one weight from a scale that sends frames continuously. SetupCom opens the port through
 * PortCom and leaves _com null on failure. GetDibaoData then polls ReadAll until a complete line
 * arrives, parses the last one with a regular expression and returns kilograms. Every GetDibaoData
 * call closes the port in its finally block, so SetupCom must run again before each reading.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using iShop4POS.Device;

namespace iShop4POS
{
    /// <summary>
    /// 计价秤(连续发送方式)。串口收不到 DataReceived 事件,取重量时轮询读取。
    /// </summary>
    public class PricingScale
    {
        #region 字段

        private PortCom _com;

        #endregion

        #region 公共方法

        /// <summary>
        /// 打开计价秤串口 COM{port}
        /// </summary>
        /// <param name="port">串口号</param>
        /// <param name="baudRate">波特率</param>
        /// <param name="check">校验位(无/奇/偶 或 None/Odd/Even)</param>
        /// <param name="dataBits">数据位</param>
        /// <param name="stopBits">停止位 1、1.5、2</param>
        /// <param name="threshold">缓冲字符数(未用)</param>
        public void SetupCom(short port, long baudRate, string check, int dataBits, decimal stopBits, short threshold)
        {
            if (_com != null)
            {
                _com.Close();
            }
            StopBits sb = StopBits.One;
            // Only 1.5 and 2 are matched exactly; any other value, including 1, means one stop
            // bit.
            if (stopBits == 1.5M)
            {
                sb = StopBits.OnePointFive;
            }
            else if (stopBits == 2M)
            {
                sb = StopBits.Two;
            }
            _com = new PortCom();
            // Port 2 becomes "COM2", which MapPort resolves; the baud rate is narrowed to int.
            if (!_com.Open("COM" + port, (int)baudRate, PortCom.ToParity(check), dataBits, sb))
            {
                _com = null;
            }
        }

        /// <summary>
        /// 取当前重量(kg),读后关闭串口。
        /// </summary>
        /// <param name="err">失败原因,成功时为空串</param>
        public decimal GetDibaoData(out string err)
        {
            err = "";
            if (_com == null || !_com.Opened)
            {
                err = "计价秤端口打开失败！";
                return 0;
            }
            try
            {
                string text = Encoding.ASCII.GetString(_com.ReadAll());
                // 串口:最多等 1 秒,直到收到一整帧(以回车或换行结束)
                for (int i = 0; i < 20 && !_com.IsFile && text.IndexOfAny(new char[] { '\r', '\n' }) < 0; i++)
                {
                    Thread.Sleep(50);
                    text += Encoding.ASCII.GetString(_com.ReadAll());
                }
                if (!_com.IsFile)
                {
                    // 串口最后一段可能是半帧,丢弃
                    int end = text.LastIndexOfAny(new char[] { '\r', '\n' });
                    text = end < 0 ? "" : text.Substring(0, end);
                }
                string[] lines = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                string frame = null;
                // The newest frame is the last non-blank line. From "ST,GS,+ 1.200kg\r\nST,GS,+
                // 1.234kg\r\nST,GS", the half frame after the last break was already dropped, and
                // "ST,GS,+ 1.234kg" is chosen.
                for (int i = lines.Length - 1; i >= 0 && frame == null; i--)
                {
                    if (lines[i].Trim().Length > 0)
                    {
                        frame = lines[i].Trim();
                    }
                }
                if (frame == null)
                {
                    err = "计价秤无数据！";
                    return 0;
                }
                // 帧格式(常见连续输出):"ST,GS,+  1.234kg",状态 ST 稳定/US 不稳,GS 毛重/NT 净重,单位 kg 或 g
                Match m = Regex.Match(frame, @"^(ST|US),(GS|NT),([+-]?)\s*(\d+(?:\.\d+)?)\s*(kg|g)?$", RegexOptions.IgnoreCase);
                if (!m.Success)
                {
                    err = "计价秤数据格式错误！";
                    return 0;
                }
                // Group 4 holds the digits, group 3 the sign and group 5 the optional unit;
                // "US,NT,-  250g" gives -250, then -0.25 kg. An unstable US frame is returned the
                // same way as a stable one.
                decimal weight = decimal.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture);
                if (m.Groups[3].Value == "-")
                {
                    weight = -weight;
                }
                if (m.Groups[5].Value.Equals("g", StringComparison.OrdinalIgnoreCase))
                {
                    weight = weight / 1000M;
                }
                return weight;
            }
            finally
            {
                // The port is closed on every path, including error returns and exceptions.
                _com.Close();
                _com = null;
            }
        }

        #endregion
    }
}
