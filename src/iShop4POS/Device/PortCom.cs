/*
 * Gives printer, cash drawer and scale code one byte-level port, backed by a serial device, a raw
 * libc terminal handle or a plain file. Open maps the logical name to a path, then sets at most
 * one of _serial, _fd or _file, together with _opened. Write and ReadAll pick the backend by
 * checking _file first, then _fd, then the serial port. Every Open begins with Close, so reopening
 * an object drops its previous backend. Close works from any state and resets all of them.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace iShop4POS.Device
{
    /// <summary>
    /// 串口/并口封装。端口名(COM1、LPT1…)由 ini 的 [ports] 节映射到本机路径:
    /// /dev/ 下的设备用 SerialPort 打开(打不开的终端如 /dev/pts/N 经 libc 直接读写),
    /// 其它路径当作文件(写入追加到文件末尾);未映射时用程序目录下的 ports/端口名.out 文件。
    /// </summary>
    public class PortCom
    {
        #region 字段

        /// <summary>
        /// Non-null only while a SerialPort created by Open is in use; a failed serial open is
        /// disposed and set back to null.
        /// </summary>
        private SerialPort _serial;

        /// <summary>
        /// 文件替身的路径;为 null 时表示用串口。
        /// </summary>
        private string _file;

        /// <summary>
        /// True once any backend is ready; Write and ReadAll do nothing until then.
        /// </summary>
        private bool _opened;

        /// <summary>
        /// SerialPort 打不开的终端设备(如 /dev/pts/N,Mono 设置 DTR 时报错)用 libc 直接读写的句柄
        /// </summary>
        private int _fd = -1;

        /// <summary>
        /// Flag bits combined for libc open: read-write, no controlling terminal, and non-blocking,
        /// so read and write return at once instead of waiting.
        /// </summary>
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const int O_NONBLOCK = 0x800;

        /// <summary>
        /// libc calls used only on the _fd path; read and write return a byte count as IntPtr, zero
        /// or negative when nothing was transferred.
        /// </summary>
        [DllImport("libc")]
        private static extern int open(string path, int flags);
        [DllImport("libc")]
        private static extern int close(int fd);
        [DllImport("libc")]
        private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")]
        private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")]
        private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")]
        private static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);

        #endregion

        #region 属性

        /// <summary>
        /// 端口是否已打开
        /// </summary>
        public bool Opened
        {
            get { return _opened; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 打开串口 COM{portNo}
        /// </summary>
        /// <param name="portNo">串口号,3 表示 COM3</param>
        /// <param name="baud">波特率</param>
        /// <param name="parity">校验位 n/o/e/m/s</param>
        /// <param name="dataBits">数据位</param>
        /// <param name="stopBits">停止位 1 或 2</param>
        public bool Open(int portNo, int baud, char parity, byte dataBits, byte stopBits)
        {
            // 3 becomes "COM3", which MapPort then resolves. Parity comes from the char via
            // ToParity, and any stopBits other than 2 means one stop bit.
            return Open("COM" + portNo, baud, ToParity(parity.ToString()), dataBits, stopBits == 2 ? StopBits.Two : StopBits.One);
        }

        /// <summary>
        /// 写数据;端口未打开时什么也不做。
        /// </summary>
        public void Write(byte[] data)
        {
            // Nothing is written while closed or for empty data, so callers need not check Opened
            // first.
            if (!_opened || data == null || data.Length == 0)
            {
                return;
            }

            if (_file != null)
            {
                // The file is opened in append mode and closed again on every call, so it
                // accumulates all output while others can still read it.
                using (FileStream fs = new FileStream(_file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    fs.Write(data, 0, data.Length);
                }
            }
            else if (_fd >= 0)
            {
                // 非阻塞写,对方暂时不收时最多等 1 秒
                int done = 0;
                // Makes up to 100 attempts, sleeping 10 ms after each one that writes nothing. A
                // partial write copies the unsent tail: 10 bytes with 6 accepted leaves a 4-byte
                // array for the next attempt. Bytes still unsent after the last attempt are not
                // reported.
                for (int i = 0; done < data.Length && i < 100; i++)
                {
                    byte[] rest = new byte[data.Length - done];
                    Array.Copy(data, done, rest, 0, rest.Length);
                    int n = (int)write(_fd, rest, (IntPtr)rest.Length);
                    if (n > 0)
                    {
                        done += n;
                    }
                    else
                    {
                        Thread.Sleep(10);
                    }
                }
            }
            else
            {
                _serial.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// 关闭端口,可重复调用。
        /// </summary>
        public void Close()
        {
            // Each backend is released on its own, so Close works whether Open succeeded, failed
            // halfway or never ran.
            if (_serial != null)
            {
                if (_serial.IsOpen)
                {
                    _serial.Close();
                }
                _serial.Dispose();
                _serial = null;
            }
            if (_fd >= 0)
            {
                close(_fd);
                _fd = -1;
            }
            _file = null;
            _opened = false;
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 按端口名打开(COMn、LPTn 等),打印机、钱箱、电子秤共用。
        /// </summary>
        internal bool Open(string portName, int baud, Parity parity, int dataBits, StopBits stopBits)
        {
            // Starting with Close lets one PortCom be reopened under a different name.
            Close();

            string path = MapPort(portName);
            // /dev/ 下(/dev/shm/ 除外)是设备,用串口打开;其它都是文件
            if (path.StartsWith("/dev/") && !path.StartsWith("/dev/shm/"))
            {
                // If SerialPort cannot open the device, the catch falls back to a raw libc handle;
                // Close there first disposes the half-built SerialPort.
                try
                {
                    _serial = new SerialPort(path, baud, parity, dataBits, stopBits);
                    _serial.Open();
                    _opened = true;
                }
                catch (Exception)
                {
                    Close();
                    _fd = open(path, O_RDWR | O_NOCTTY | O_NONBLOCK);
                    if (_fd >= 0)
                    {
                        // A 256-byte buffer receives the termios structure. cfmakeraw switches it
                        // to raw mode, with no line editing, echo or character translation, and
                        // tcsetattr writes it back. If tcgetattr fails, the handle is used with
                        // its current settings.
                        byte[] termios = new byte[256];
                        if (tcgetattr(_fd, termios) == 0)
                        {
                            cfmakeraw(termios);
                            tcsetattr(_fd, 0, termios);
                        }
                        // The port counts as opened even if the raw-mode setup failed; only a
                        // failed libc open leaves _opened false.
                        _opened = true;
                    }
                }
            }
            else
            {
                try
                {
                    // Only the directory is created here. The file itself appears on the first
                    // Write, because Append mode creates it.
                    string dir = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    _file = path;
                    _opened = true;
                }
                catch (Exception)
                {
                    Close();
                }
            }
            return _opened;
        }

        /// <summary>
        /// 读出当前可读的全部数据:串口读缓冲区,文件替身读整个文件。
        /// </summary>
        internal byte[] ReadAll()
        {
            // Returns an empty array rather than null when closed or when nothing is pending.
            if (!_opened)
            {
                return new byte[0];
            }

            if (_file != null)
            {
                if (!File.Exists(_file))
                {
                    return new byte[0];
                }
                using (FileStream fs = new FileStream(_file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The array size is the file length at the moment the stream opens.
                    byte[] data = new byte[fs.Length];
                    int n = 0;
                    while (n < data.Length)
                    {
                        int r = fs.Read(data, n, data.Length - n);
                        if (r <= 0)
                        {
                            break;
                        }
                        n += r;
                    }
                    return data;
                }
            }

            if (_fd >= 0)
            {
                // The non-blocking handle is drained in 4096-byte chunks until read returns 0 or
                // less, meaning no more data is ready right now.
                MemoryStream ms = new MemoryStream();
                byte[] chunk = new byte[4096];
                int n;
                while ((n = (int)read(_fd, chunk, (IntPtr)chunk.Length)) > 0)
                {
                    ms.Write(chunk, 0, n);
                }
                return ms.ToArray();
            }

            // Only bytes already buffered are read. Read may return fewer than requested, so the
            // array is shrunk to the count actually read.
            int count = _serial.BytesToRead;
            byte[] buf = new byte[count];
            if (count > 0)
            {
                count = _serial.Read(buf, 0, count);
                Array.Resize(ref buf, count);
            }
            return buf;
        }

        /// <summary>
        /// 是否是文件替身(数据一次读完,不用等待)
        /// </summary>
        internal bool IsFile
        {
            // PricingScale uses this to skip waiting for further data.
            get { return _file != null; }
        }

        /// <summary>
        /// 端口名映射为本机路径:[ports] 节的 端口名=路径,没有则为程序目录下 ports/端口名.out。
        /// </summary>
        internal static string MapPort(string portName)
        {
            // Queried with section "ports", key portName and an empty default.
            string path = Gfunc.GetLocalSysParam("ports", portName, "", RetailGlobal.InitFile);
            if (string.IsNullOrEmpty(path) || path.Trim().Length == 0)
            {
                // LPT1 with no entry maps to the program directory's ports/LPT1.out. That path is
                // not under /dev/, so Open treats it as a file.
                path = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ports"), portName + ".out");
            }
            // Trimmed so that spaces around an ini value do not break the /dev/ prefix test in
            // Open.
            return path.Trim();
        }

        /// <summary>
        /// 校验位文字转 Parity:n/无、o/奇、e/偶、m、s,其它为无校验。
        /// </summary>
        internal static Parity ToParity(string parity)
        {
            // Only the leading character after trimming and upper-casing decides. "odd", "o" and
            // "奇" give Odd; "even" and "偶" give Even; "Mark" gives Mark; "Space" gives Space.
            // null, "", "n", "None", "无" and anything else give None.
            string p = (parity ?? "").Trim().ToUpper();
            if (p.StartsWith("O") || p.StartsWith("奇"))
            {
                return Parity.Odd;
            }
            if (p.StartsWith("E") || p.StartsWith("偶"))
            {
                return Parity.Even;
            }
            if (p.StartsWith("M"))
            {
                return Parity.Mark;
            }
            if (p.StartsWith("S"))
            {
                return Parity.Space;
            }
            return Parity.None;
        }

        #endregion
    }
}
