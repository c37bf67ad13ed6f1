/*
 * Parses a comma-separated list of byte values into a command and sends it to a cash drawer. The
 * port is either a PortCom borrowed from another device, such as the printer, or one that Open
 * opens itself. Open must run before OpenCashBox. A port that Open opened is closed after one
 * send, so the next send needs another Open. A borrowed port is left open for its owner.
 */
using System;
using System.IO.Ports;

namespace iShop4POS.Device
{
    /// <summary>
    /// 钱箱:把开钱箱命令(逗号分隔的字节值,如 "27,112,0,128,128")经 PortCom 发到钱箱端口。
    /// </summary>
    public class CashBox
    {
        #region 字段

        private byte[] _cmd;

        private PortCom _com;

        /// <summary>
        /// 端口是 Open 自己打开的,发完命令即关闭
        /// </summary>
        private bool _ownPort;

        #endregion

        #region 公共方法

        /// <summary>
        /// 打开钱箱端口
        /// </summary>
        /// <param name="cmd">开钱箱命令</param>
        /// <param name="port">钱箱端口,如 COM1、LPT1</param>
        /// <param name="com">已打开的端口(如打印机端口),为 null 时打开 port</param>
        /// <returns>命令有效且端口已打开返回true</returns>
        public bool Open(string cmd, string port, PortCom com)
        {
            // Releases a port left from an earlier Open, but only if this object opened it; a
            // borrowed port belongs to its caller.
            if (_ownPort && _com != null)
            {
                _com.Close();
            }
            // Clearing both fields first means every failed return below leaves OpenCashBox with
            // nothing to send.
            _cmd = null;
            _com = null;
            if (string.IsNullOrEmpty(cmd))
            {
                return false;
            }
            try
            {
                string[] tmp = cmd.Split(',');
                _cmd = new byte[tmp.Length];
                for (int i = 0; i < tmp.Length; i++)
                {
                    // Each entry is trimmed, parsed as Int16 and narrowed to byte, so " 128" gives
                    // 128. "300", "-1", "" and "x" all throw, and Open then returns false.
                    _cmd[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                }
            }
            catch (Exception)
            {
                _cmd = null;
                return false;
            }
            if (com != null)
            {
                _com = com;
                _ownPort = false;
                // For a borrowed port, success depends only on whether its owner already has it
                // open.
                return _com.Opened;
            }
            if (string.IsNullOrEmpty(port) || port == "NONE")
            {
                return false;
            }
            _com = new PortCom();
            _ownPort = true;
            // Settings are fixed at 9600 baud, no parity, 8 data bits and one stop bit;
            // upper-casing makes "com1" map like "COM1".
            return _com.Open(port.Trim().ToUpper(), 9600, Parity.None, 8, StopBits.One);
        }

        /// <summary>
        /// 发送开钱箱命令;自己打开的端口用完即关。
        /// </summary>
        public void OpenCashBox()
        {
            if (_com == null)
            {
                return;
            }
            if (_cmd != null)
            {
                _com.Write(_cmd);
            }
            if (_ownPort)
            {
                _com.Close();
                _com = null;
            }
        }

        #endregion
    }
}
