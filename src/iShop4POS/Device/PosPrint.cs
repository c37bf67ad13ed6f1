/*
 * Drives a receipt printer in one of two modes, chosen by an ini flag read on every call. In port
 * mode, OpenPrinter loads the printer row by name, picks an encoding, parses the big-font and cut
 * commands, opens a PortCom and sends the init command. The print methods then encode text and
 * write it through WriteBytes, which pauses for printer_delay after each write. In Windows-printer
 * mode, text is only queued in _listWin and handed to WinPrinter in one batch by FlushWin.
 * PrintCut, ClosePrinter and the list overload of PrintOut trigger that flush. Until OpenPrinter
 * succeeds, port-mode output is discarded.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;
using iShop4POS.MODEL;

namespace iShop4POS.Device
{
    /// <summary>
    /// 小票打印机。串口/并口打印机按 t_sys_pos_printer 中的设置和命令(逗号分隔的字节值,
    /// "d" 为文字位置)经 PortCom 输出;ini 选了 Windows 打印机时经 WinPrinter 输出。
    /// </summary>
    public class PosPrint
    {
        #region 字段

        /// <summary>
        /// 是否汉字打印机(printer_hz),是则文字按 GB2312 编码
        /// </summary>
        public bool _isHzPrinter = false;

        /// <summary>
        /// Row loaded by OpenPrinter; supplies the port settings, the commands and the
        /// printer_delay used by WriteBytes.
        /// </summary>
        private t_sys_pos_printer _printer;

        private PortCom _com;

        /// <summary>
        /// Encoding for all port-mode text: GB2312 for a Chinese-capable printer, otherwise the
        /// platform default.
        /// </summary>
        private Encoding _encoding = Encoding.Default;

        /// <summary>
        /// Parsed printer_big, possibly holding the placeholder byte 100 where PrintOutBig inserts
        /// the text; null when the setting is empty.
        /// </summary>
        private byte[] _cmdBig;

        /// <summary>
        /// Parsed printer_cut; when null, PrintCut sends nothing.
        /// </summary>
        private byte[] _cmdCut;

        /// <summary>
        /// Windows 打印机方式下 PrintOut(string) 等积攒的行,切纸或关闭时一起打印
        /// </summary>
        private List<t_pos_printer_out> _listWin = new List<t_pos_printer_out>();

        #endregion

        #region 属性

        /// <summary>
        /// 是否使用 Windows 打印机(ini [pos] select_win_print=1)
        /// </summary>
        public bool IsWindowPrinter
        {
            get { return Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile) == "1"; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 打开小票打印机
        /// </summary>
        /// <param name="name">打印机名称(t_sys_pos_printer.dev_name)</param>
        /// <param name="port">端口,如 COM1、LPT1</param>
        /// <returns>打开成功返回true</returns>
        public bool OpenPrinter(string name, string port)
        {
            // Closing first flushes queued Windows lines and releases any earlier port, so
            // OpenPrinter can be called again to switch printers.
            ClosePrinter();

            if (IsWindowPrinter)
            {
                // Windows mode needs neither a port nor a database row, so name and port are
                // ignored.
                return true;
            }

            // The literal NONE for either name or port means no printer is configured.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(port) || name == "NONE" || port == "NONE")
            {
                return false;
            }

            _printer = RetailGlobal.Bll.GetPosPrinter(name);
            if (_printer == null)
            {
                return false;
            }

            // printer_hz counts as set for "1" or "Y" in either case; anything else, including
            // null, means not set.
            _isHzPrinter = _printer.printer_hz == "1" || string.Equals(_printer.printer_hz, "Y", StringComparison.OrdinalIgnoreCase);
            _encoding = Encoding.Default;
            if (_isHzPrinter)
            {
                try
                {
                    // GetEncoding throws if GB2312 is not available on the runtime, and the
                    // default encoding is kept then.
                    _encoding = Encoding.GetEncoding("GB2312");
                }
                catch (Exception)
                {
                    _encoding = Encoding.Default;
                }
            }

            // Commands are parsed once here. An entry that is neither d nor a number from 0 to 255
            // makes ParseCmd throw, and the exception leaves OpenPrinter.
            _cmdBig = ParseCmd(_printer.printer_big);
            _cmdCut = ParseCmd(_printer.printer_cut);

            _com = new PortCom();
            // The trimmed, upper-cased port name is the key PortCom.MapPort looks up, for example
            // COM1.
            if (!_com.Open(port.Trim().ToUpper(), _printer.baudrate, PortCom.ToParity(_printer.parity), _printer.databit,
                           _printer.stopbit == 2 ? StopBits.Two : StopBits.One))
            {
                _com = null;
                return false;
            }

            // Init goes through WriteBytes, so it is also followed by printer_delay; an empty init
            // sends nothing.
            WriteBytes(ParseCmd(_printer.printer_init));
            return true;
        }

        /// <summary>
        /// 关闭打印机;Windows 打印机方式下先打印积攒的行。
        /// </summary>
        public void ClosePrinter()
        {
            // Flushing before closing prints queued Windows-mode lines even if PrintCut was never
            // called.
            FlushWin();
            if (_com != null)
            {
                _com.Close();
                _com = null;
            }
        }

        /// <summary>
        /// 打印文字
        /// </summary>
        public void PrintOut(string text)
        {
            // Windows mode queues even null or empty text as a normal-size line, to be printed at
            // the next flush.
            if (IsWindowPrinter)
            {
                _listWin.Add(new t_pos_printer_out { BigFont = false, Text = text });
                return;
            }
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            WriteBytes(_encoding.GetBytes(text));
        }

        /// <summary>
        /// 打印多行,每行后换行
        /// </summary>
        public void PrintOut(List<t_pos_printer_out> listPrint)
        {
            if (listPrint == null)
            {
                return;
            }
            // The list is appended to any single lines already queued, and all of them are flushed
            // together at once.
            if (IsWindowPrinter)
            {
                _listWin.AddRange(listPrint);
                FlushWin();
                return;
            }
            // Port mode appends the newline itself, while Windows mode passes lines without one.
            foreach (t_pos_printer_out line in listPrint)
            {
                if (line.BigFont)
                {
                    PrintOutBig(line.Text + "\n");
                }
                else
                {
                    PrintOut(line.Text + "\n");
                }
            }
        }

        /// <summary>
        /// 大字打印:printer_big 中的 d 换成文字,没有大字命令时照常打印。
        /// </summary>
        public void PrintOutBig(string text)
        {
            if (IsWindowPrinter)
            {
                _listWin.Add(new t_pos_printer_out { BigFont = true, Text = text });
                return;
            }
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            byte[] data = _encoding.GetBytes(text);
            // Without a printer_big command the text prints at normal size.
            if (_cmdBig == null)
            {
                WriteBytes(data);
                return;
            }
            // Byte 100 marks where the text goes. Take 27,33,d,27,20, parsed to [27,33,100,27,20],
            // with text bytes [65,66]: buf gets length 5-1+2=6 and becomes [27,33,65,66,27,20].
            int index = Array.IndexOf(_cmdBig, (byte)100);
            if (index < 0)
            {
                // With no placeholder, the command is sent as a prefix and the text follows.
                WriteBytes(_cmdBig);
                WriteBytes(data);
                return;
            }
            byte[] buf = new byte[_cmdBig.Length - 1 + data.Length];
            Array.Copy(_cmdBig, 0, buf, 0, index);
            Array.Copy(data, 0, buf, index, data.Length);
            Array.Copy(_cmdBig, index + 1, buf, index + data.Length, _cmdBig.Length - index - 1);
            WriteBytes(buf);
        }

        /// <summary>
        /// 切纸;Windows 打印机方式下打印积攒的行。
        /// </summary>
        public void PrintCut()
        {
            if (IsWindowPrinter)
            {
                FlushWin();
                return;
            }
            // With no printer_cut configured, _cmdCut is null and WriteBytes ignores it.
            WriteBytes(_cmdCut);
        }

        /// <summary>
        /// 小票头空行(RetailGlobal.NumHeaderNL 行)
        /// </summary>
        public void HeaderEmptyLine()
        {
            EmptyLine(RetailGlobal.NumHeaderNL);
        }

        /// <summary>
        /// 小票尾空行(RetailGlobal.NumPrinterNL 行),便于撕纸
        /// </summary>
        public void FooterEmptyLine()
        {
            EmptyLine(RetailGlobal.NumPrinterNL);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Each blank line goes through PrintOut, so in Windows mode it becomes a queued line
        /// holding only a newline; a count of zero or less prints nothing.
        /// </summary>
        private void EmptyLine(int count)
        {
            for (int i = 0; i < count; i++)
            {
                PrintOut("\n");
            }
        }

        private void WriteBytes(byte[] data)
        {
            // Data is dropped when no port is open, which covers Windows mode and a failed
            // OpenPrinter.
            if (_com == null || data == null || data.Length == 0)
            {
                return;
            }
            _com.Write(data);
            // The pause follows every write, including each line of a list and each blank line.
            if (_printer != null && _printer.printer_delay > 0)
            {
                Thread.Sleep(_printer.printer_delay);
            }
        }

        private void FlushWin()
        {
            if (_listWin.Count == 0)
            {
                return;
            }
            // The queue is copied and cleared before it is handed to WinPrinter, so a later flush
            // never resends these lines.
            List<t_pos_printer_out> list = new List<t_pos_printer_out>(_listWin);
            _listWin.Clear();
            // The target printer name comes from ini key pos/win_printer, with an empty default.
            new WinPrinter().PrintOut(Gfunc.GetLocalSysParam("pos", "win_printer", "", RetailGlobal.InitFile), list);
        }

        /// <summary>
        /// "27,33,d,27,20" 转为字节,d 记为 100(文字位置);空串返回 null。
        /// </summary>
        private static byte[] ParseCmd(string cmd)
        {
            // Whitespace-only input counts as empty. The d test ignores case and surrounding
            // spaces, so " D " becomes 100.
            if (string.IsNullOrEmpty(cmd) || cmd.Trim().Length == 0)
            {
                return null;
            }
            string[] tmp = cmd.Split(',');
            byte[] bytes = new byte[tmp.Length];
            for (int i = 0; i < tmp.Length; i++)
            {
                if (tmp[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                {
                    bytes[i] = 100;
                }
                else
                {
                    bytes[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                }
            }
            return bytes;
        }

        #endregion
    }
}
