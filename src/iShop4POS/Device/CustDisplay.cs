/*
 * Drives a serial-port customer display for the point of sale. Open looks up the named display's
 * settings record, opens the COM port with that record's line parameters, sends its initialization
 * bytes and parses each comma-separated command string into a byte array held in a field. Display
 * then replays those arrays in a fixed order, splicing text into any template that holds the
 * placeholder byte 100, and pauses after each write. The parsed arrays and the settings record are
 * shared state, so Display writes nothing until Open has created the port and loaded the record,
 * and Close or Dispose releases the port.
 */
namespace iShop4POS.Device
{
    using System;
    using System.Text;
    using System.Threading;
    using iShop4POS.MODEL;
    using System.Windows.Forms;

    public class CustDisplay : IDisposable
    {
        /// <summary>
        /// Milliseconds slept after each command write, so consecutive writes reach the device
        /// spaced apart rather than back to back.
        /// </summary>
        private const int _cmd_sleep = 30;

        /// <summary>
        /// Serial port wrapper created in Open; it stays null until Open gets past the name, port
        /// and record checks, and Display returns early while it is null or not opened.
        /// </summary>
        private PortCom _com;

        /// <summary>
        /// Settings record for the display, looked up by name in Open; it supplies the line
        /// parameters, the command strings, the line count, the language code and the display width
        /// that Display reads on every call.
        /// </summary>
        private t_sys_pos_display _displayer;

        /// <summary>
        /// Byte arrays parsed from the record's command strings; each stays null when its string is
        /// empty, and Display skips every write whose array is null. The 11, 12, 21 and 22 strings
        /// accept "d" for byte 100; Display passes only 11 and 21 through ConvertCmd, which swaps
        /// that byte for text, and writes the others as stored.
        /// </summary>
        private byte[] _cmd_line_10;

        private byte[] _cmd_line_11;

        private byte[] _cmd_line_12;

        /// <summary>
        /// Second-line command arrays, filled only when the record reports two display lines.
        /// </summary>
        private byte[] _cmd_line_20;

        private byte[] _cmd_line_21;

        private byte[] _cmd_line_22;

        /// <summary>
        /// Indicator-light command arrays, filled only when the record's light flag is 1; Display
        /// sends the black one first, then one chosen by state.
        /// </summary>
        private byte[] _cmd_light_black;

        private byte[] _cmd_light_price;

        private byte[] _cmd_light_total;

        private byte[] _cmd_light_paid;

        private byte[] _cmd_light_chge;

        /// <summary>
        /// COM port name as given to Open, such as "COM3"; the text after its first three chars
        /// becomes the port number.
        /// </summary>
        private string _port = "NONE";

        /// <summary>
        /// Gets a value indicating whether IsStandard.
        /// </summary>
        public bool IsStandard
        {
            // False until Open has loaded a settings record; afterwards true only when the
            // record's standard flag equals 1.
            get
            {
                if (this._displayer == null)
                {
                    return false;
                }

                return this._displayer.dev_std == 1;
            }
        }

        /// <summary>
        /// Only closes the port through Close; the record and the parsed commands are left in the
        /// fields.
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }

        /// <summary>
        /// Returns false without touching the port when either argument is empty or "NONE", when
        /// the port name does not start with "COM" in any case, or when no record matches the name,
        /// after a message box. Past those checks it returns true even if opening the port failed
        /// or threw, since those cases only show a message; parse errors in the command strings are
        /// not caught here and reach the caller.
        /// </summary>
        public bool Open(string name, string port)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(port))
            {
                return false;
            }

            // 不使用客显.
            if (name == "NONE" || port == "NONE")
            {
                return false;
            }

            // 串口
            if (!port.ToUpper().StartsWith("COM"))
            {
                return false;
            }

            // Stored before the record lookup, so a later false return still leaves the new port
            // name in the field.
            this._port = port;

            // A null result ends Open with false and leaves _displayer null, so Display returns at
            // once.
            this._displayer = RetailGlobal.Bll.GetPosDisplay(name);

            if (this._displayer == null)
            {
                MessageBox.Show(string.Format(Language.GetString("#0245"), name), RetailGlobal.AppTitle);
                return false;
            }

            // 串口类型.
            this._com = new PortCom();

            try
            {
                // The port number is the text after "COM", so "COM3" opens port 3; "COM" alone or
                // a non-numeric tail makes Convert.ToInt32 throw, which the catch below turns into
                // a message box. Baud rate, parity char, data bits and stop bits come straight
                // from the record.
                if (!this._com.Open(
                            Convert.ToInt32(this._port.Substring(3)),
                            Convert.ToInt32(this._displayer.baudrate),
                            Convert.ToChar(this._displayer.parity),
                            Convert.ToByte(this._displayer.databit),
                            Convert.ToByte(this._displayer.stopbit)))
                {
                    // A false return from the port's Open shows the port message but, like an
                    // exception, does not stop Open from going on to parse the commands.
                    MessageBox.Show(string.Format(Language.GetString("#0244"), this._port), RetailGlobal.AppTitle);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }

            // 初始化串口命令.
            if (!string.IsNullOrEmpty(this._displayer.init_cmd))
            {
                // Each comma-separated entry is trimmed, read as a decimal Int16 and narrowed to a
                // byte, so an entry of 300 or a negative value throws OverflowException and a
                // non-numeric entry throws FormatException.
                string[] tmp = this._displayer.init_cmd.Split(new char[] { ',' });
                if (tmp.Length > 0)
                {
                    byte[] cmd = new byte[tmp.Length];
                    for (int i = 0; i < tmp.Length; ++i)
                    {
                        cmd[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                    }

                    // The init bytes are sent once per Open, before any Display call, followed by
                    // the usual pause.
                    this._com.Write(cmd);

                    Thread.Sleep(CustDisplay._cmd_sleep);
                }
            }

            // 设置光标.
            if (!string.IsNullOrEmpty(this._displayer.disp_cmd_10))
            {
                // The cursor command takes plain numbers only, so an entry "d" here throws a
                // FormatException instead of becoming the placeholder.
                string[] tmp = this._displayer.disp_cmd_10.Split(new char[] { ',' });
                if (tmp.Length > 0)
                {
                    this._cmd_line_10 = new byte[tmp.Length];
                    for (int i = 0; i < tmp.Length; ++i)
                    {
                        this._cmd_line_10[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                    }
                }
            }

            // 设置第一行.

            if (!string.IsNullOrEmpty(this._displayer.disp_cmd_11))
            {
                // Only this string drops empty entries, so "5,,d" parses to the two bytes {5,
                // 100}; an entry "d" in any case is stored as 100, the byte ConvertCmd later
                // replaces with the line text.
                string[] tmp = this._displayer.disp_cmd_11.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (tmp.Length > 0)
                {
                    this._cmd_line_11 = new byte[tmp.Length];
                    for (int i = 0; i < tmp.Length; ++i)
                    {
                        // A numeric entry of 100 ends up the same as "d", so ConvertCmd treats it
                        // as the text slot too.
                        if (tmp[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this._cmd_line_11[i] = 100;
                        }
                        else
                        {
                            this._cmd_line_11[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                        }
                    }
                }
            }

            // 设置第二行.
            if (!string.IsNullOrEmpty(this._displayer.disp_cmd_12))
            {
                // Parsed like the first-line template, but empty entries are kept, so "5,,d"
                // throws a FormatException on the empty entry.
                string[] tmp = this._displayer.disp_cmd_12.Split(new char[] { ',' });
                if (tmp.Length > 0)
                {
                    this._cmd_line_12 = new byte[tmp.Length];
                    for (int i = 0; i < tmp.Length; ++i)
                    {
                        if (tmp[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this._cmd_line_12[i] = 100;
                        }
                        else
                        {
                            this._cmd_line_12[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                        }
                    }
                }
            }

            // Second-line commands are parsed only for a two-line record; for any other line count
            // their fields are left unset here.
            if (this._displayer.disp_lines == 2)
            {
                if (!string.IsNullOrEmpty(this._displayer.disp_cmd_20))
                {
                    string[] tmp = this._displayer.disp_cmd_20.Split(new char[] { ',' });
                    if (tmp.Length > 0)
                    {
                        this._cmd_line_20 = new byte[tmp.Length];
                        for (int i = 0; i < tmp.Length; ++i)
                        {
                            this._cmd_line_20[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(this._displayer.disp_cmd_21))
                {
                    string[] tmp = this._displayer.disp_cmd_21.Split(new char[] { ',' });
                    if (tmp.Length > 0)
                    {
                        this._cmd_line_21 = new byte[tmp.Length];
                        for (int i = 0; i < tmp.Length; ++i)
                        {
                            if (tmp[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                this._cmd_line_21[i] = 100;
                            }
                            else
                            {
                                this._cmd_line_21[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(this._displayer.disp_cmd_22))
                {
                    string[] tmp = this._displayer.disp_cmd_22.Split(new char[] { ',' });
                    if (tmp.Length > 0)
                    {
                        this._cmd_line_22 = new byte[tmp.Length];
                        for (int i = 0; i < tmp.Length; ++i)
                        {
                            if (tmp[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                this._cmd_line_22[i] = 100;
                            }
                            else
                            {
                                this._cmd_line_22[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                            }
                        }
                    }
                }
            }

            // Light commands are parsed only when the light flag is 1, the same check Display
            // makes before sending them.
            if (this._displayer.disp_light == 1)
            {
                if (!string.IsNullOrEmpty(this._displayer.disp_black))
                {
                    string[] tmp = this._displayer.disp_black.Split(new char[] { ',' });
                    if (tmp.Length > 0)
                    {
                        this._cmd_light_black = new byte[tmp.Length];
                        for (int i = 0; i < tmp.Length; ++i)
                        {
                            this._cmd_light_black[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(this._displayer.disp_price))
                {
                    string[] tmp = this._displayer.disp_price.Split(new char[] { ',' });
                    if (tmp.Length > 0)
                    {
                        this._cmd_light_price = new byte[tmp.Length];
                        for (int i = 0; i < tmp.Length; ++i)
                        {
                            this._cmd_light_price[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(this._displayer.disp_total))
                {
                    string[] tmp = this._displayer.disp_total.Split(new char[] { ',' });
                    if (tmp.Length > 0)
                    {
                        this._cmd_light_total = new byte[tmp.Length];
                        for (int i = 0; i < tmp.Length; ++i)
                        {
                            this._cmd_light_total[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(this._displayer.disp_paid))
                {
                    string[] tmp = this._displayer.disp_paid.Split(new char[] { ',' });
                    if (tmp.Length > 0)
                    {
                        this._cmd_light_paid = new byte[tmp.Length];
                        for (int i = 0; i < tmp.Length; ++i)
                        {
                            this._cmd_light_paid[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(this._displayer.disp_chge))
                {
                    string[] tmp = this._displayer.disp_chge.Split(new char[] { ',' });
                    if (tmp.Length > 0)
                    {
                        this._cmd_light_chge = new byte[tmp.Length];
                        for (int i = 0; i < tmp.Length; ++i)
                        {
                            this._cmd_light_chge[i] = Convert.ToByte(Convert.ToInt16(tmp[i].Trim()));
                        }
                    }
                }
            }

            // Reached whether or not the port opened; Display checks the port's Opened flag before
            // writing.
            return true;
        }

        /// <summary>
        /// Closes the port if one was created; _com is not cleared, so the Opened check in Display
        /// decides whether later calls write.
        /// </summary>
        public void Close()
        {
            if (this._com != null)
            {
                this._com.Close();
            }
        }

        /// <summary>
        /// Writes one screen update. In CMD state line1 is sent raw; otherwise the path depends on
        /// the record's language code: "di" sends the configured templates with line1 or line2
        /// spliced in, and any other code builds labelled, right-aligned text itself.
        /// </summary>
        public void Display(PosOpState state, string itemName, string itemQty, string line1, string line2)
        {
            if (this._com == null || this._displayer == null)
            {
                return;
            }

            if (!this._com.Opened)
            {
                return;
            }

            byte[] line2data = null;

            // CMD state treats line1 as raw command text: it is encoded with the system default
            // code page and written with no templates or labels.
            if (state == PosOpState.CMD)
            {
                this._com.Write(Encoding.Default.GetBytes(line1));
                Thread.Sleep(CustDisplay._cmd_sleep);
                return;
            }

            // The "di" code relies on the device's own templates; line text goes only into the 11
            // and 21 placeholders.
            if (this._displayer.disp_lang.Equals("di"))
            {
                // 清除光标.
                if (this._displayer.disp_light == 1)
                {
                    // Light order: the black command first, then one light chosen by state, total
                    // for PAY, change for CHG, and for other states total when MoneyDispWay is "0"
                    // and price otherwise. The pause after the chosen light happens even when its
                    // array is null.
                    if (this._cmd_light_black != null)
                    {
                        this._com.Write(this._cmd_light_black);
                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }

                    switch (state)
                    {
                        case PosOpState.PAY:

                            if (this._cmd_light_total != null)
                            {
                                this._com.Write(this._cmd_light_total);
                            }

                            Thread.Sleep(CustDisplay._cmd_sleep);

                            break;
                        case PosOpState.CHG:

                            if (this._cmd_light_chge != null)
                            {
                                this._com.Write(this._cmd_light_chge);
                            }

                            Thread.Sleep(CustDisplay._cmd_sleep);

                            break;
                        default:
                            if (RetailGlobal.MoneyDispWay.Equals("0"))
                            {
                                if (this._cmd_light_total != null)
                                {
                                    this._com.Write(this._cmd_light_total);
                                }

                                Thread.Sleep(CustDisplay._cmd_sleep);
                            }
                            else
                            {
                                if (this._cmd_light_price != null)
                                {
                                    this._com.Write(this._cmd_light_price);
                                }

                                Thread.Sleep(CustDisplay._cmd_sleep);
                            }

                            break;
                    }
                }
                
                // 设置光标.
                if (this._cmd_line_10 != null)
                {
                    this._com.Write(this._cmd_line_10);
                    Thread.Sleep(CustDisplay._cmd_sleep);
                }

                // 设置第一行.
                if (this._cmd_line_11 != null)
                {
                    // On two lines the first line shows line1, blanked in PAY and CHG by splicing
                    // an empty array so the placeholder byte just disappears. On one line it shows
                    // line1 only when MoneyDispWay is "1" outside PAY and CHG, and line2
                    // otherwise.
                    if (this._displayer.disp_lines == 2)
                    {
                        if (state == PosOpState.PAY || state == PosOpState.CHG)
                        {
                            line2data = this.ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(""));
                        }
                        else
                        {
                            line2data = this.ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(line1));
                        }
                    }
                    else
                    {
                        if (RetailGlobal.MoneyDispWay.Equals("1") && state != PosOpState.PAY && state != PosOpState.CHG)
                        {
                            line2data = this.ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(line1));
                        }
                        else
                        {
                            line2data = this.ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(line2));
                        }
                    }

                    if (line2data != null)
                    {
                        this._com.Write(line2data);
                    }

                    Thread.Sleep(CustDisplay._cmd_sleep);
                }

                // 设置第二行定位.
                if (this._cmd_line_12 != null)
                {
                    // Command 12 is sent after the first line whatever the line count.
                    this._com.Write(this._cmd_line_12);
                    Thread.Sleep(CustDisplay._cmd_sleep);
                }

                // 设置第二行.
                if (this._displayer.disp_lines == 2)
                {
                    // On a two-line record the second line follows: command 20, then template 21
                    // with line2 spliced in, then command 22.
                    if (this._cmd_line_20 != null)
                    {
                        this._com.Write(this._cmd_line_20);
                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }

                    if (this._cmd_line_21 != null)
                    {
                        line2data = this.ConvertCmd(this._cmd_line_21, Encoding.Default.GetBytes(line2));
                        if (line2data != null)
                        {
                            this._com.Write(line2data);
                        }
                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }

                    if (this._cmd_line_22 != null)
                    {
                        this._com.Write(this._cmd_line_22);
                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }
                }
            }
            else
            {
                // Every other language code builds the text here: titles are fixed labels, and
                // amounts are right-aligned to the record's display width by padding the title.
                string writedata = "";
                string title = "";
               
                // 设置光标.
                if (this._cmd_line_10 != null)
                {
                    this._com.Write(this._cmd_line_10);
                    Thread.Sleep(CustDisplay._cmd_sleep);
                }

                if (this._displayer.disp_lines == 1)
                {   // 一行显示
                    // On one line the label is English when the code is "en" and Chinese for any
                    // other code; TOT or CHG for PAY or CHG, otherwise SUB when MoneyDispWay is
                    // "1" and TOT if not.
                    if (this._displayer.disp_lang.Equals("en"))
                    {
                        if (state == PosOpState.PAY)
                        {
                            title = "TOT:";
                        }
                        else if (state == PosOpState.CHG)
                        {
                            title = "CHG:";
                        }
                        else
                        {
                            if (RetailGlobal.MoneyDispWay == "1")
                            {
                                title = "SUB:";
                            }
                            else
                            {
                                title = "TOT:";
                            }
                        }
                    }
                    else
                    {
                        if (state == PosOpState.PAY)
                        {
                            title = "合计:";
                        }
                        else if (state == PosOpState.CHG)
                        {
                            title = "找零:";
                        }
                        else
                        {
                            if (RetailGlobal.MoneyDispWay == "1")
                            {
                                title = "小计:";
                            }
                            else
                            {
                                title = "合计:";
                            }
                        }
                    }

                    // In ADD state with MoneyDispWay "1" the line shows line1, in every other case
                    // line2. Example: width 20 with "TOT:" and "12.50" gives pad 15, so "TOT:"
                    // plus 11 spaces plus "12.50" fills exactly 20 chars. When label and amount
                    // already reach the width they are joined without padding and can run past it;
                    // lengths count chars before encoding.
                    if (RetailGlobal.MoneyDispWay.Equals("1") && state == PosOpState.ADD)
                    {
                        if ((title.Length + line1.Length) >= _displayer.disp_length)
                        {
                            writedata = title + line1;
                        }
                        else
                        {
                            // pad is width minus amount length, so PadRight stretches the title
                            // until the amount ends in the last column.
                            int pad = Convert.ToInt32(_displayer.disp_length) - line1.Length;
                            writedata = title.PadRight(pad < 0 ? 0 : pad) + line1;
                        }
                    }
                    else
                    {
                        if ((title.Length + line2.Length) >= _displayer.disp_length)
                        {
                            writedata = title + line2;
                        }
                        else
                        {
                            int pad = Convert.ToInt32(_displayer.disp_length) - line2.Length;
                            writedata = title.PadRight(pad < 0 ? 0 : pad) + line2;
                        }
                    }

                    if (this._cmd_line_11 != null)
                    {
                        line2data = this.ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(writedata));
                        if (line2data != null)
                        {
                            this._com.Write(line2data);
                        }

                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }

                    if (this._cmd_line_12 != null)
                    {
                        this._com.Write(this._cmd_line_12);
                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }
                }
                else
                {   // 两行显示.
                    // With any line count other than 1, the Chinese labels are used only for code
                    // "cn" and English for any other code. The first line shows line1 under the
                    // subtotal label in ADD state and is blank in every other state.
                    if (this._displayer.disp_lang.Equals("cn"))
                    {
                        if (state == PosOpState.ADD)
                        {
                            title = "小计:";
                        }
                    }
                    else
                    {
                        if (state == PosOpState.ADD)
                        {
                            title = "SUB:";
                        }
                    }

                    if (state == PosOpState.ADD)
                    {
                        if ((title.Length + line1.Length) >= _displayer.disp_length)
                        {
                            writedata = title + line1;
                        }
                        else
                        {
                            int pad = Convert.ToInt32(_displayer.disp_length) - line1.Length;
                            writedata = title.PadRight(pad < 0 ? 0 : pad) + line1;
                        }
                    }
                    else
                    {
                        // Spliced as an empty array, this removes the placeholder so only the
                        // template's other bytes are sent.
                        writedata = "";
                    }

                    if (this._cmd_line_11 != null)
                    {
                        line2data = this.ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(writedata));
                        if (line2data != null)
                        {
                            this._com.Write(line2data);
                        }

                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }

                    // 设置第二行定位.
                    if (this._cmd_line_12 != null)
                    {
                        this._com.Write(this._cmd_line_12);
                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }

                    if (this._cmd_line_20 != null)
                    {
                        this._com.Write(this._cmd_line_20);
                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }

                    if (this._cmd_line_21 != null)
                    {
                        // The second line always shows line2, labelled change in CHG state and
                        // total in every other state, PAY and ADD included, padded to the width as
                        // on the first line.
                        if (this._displayer.disp_lang.Equals("cn"))
                        {
                            if (state == PosOpState.CHG)
                            {
                                title = "找零:";
                            }
                            else
                            {
                                title = "合计:";
                            }
                        }
                        else
                        {
                            if (state == PosOpState.CHG)
                            {
                                title = "CHG:";
                            }
                            else
                            {
                                title = "TOT:";
                            }
                        }

                        if ((title.Length + line2.Length) >= _displayer.disp_length)
                        {
                            writedata = title + line2;
                        }
                        else
                        {
                            int pad = Convert.ToInt32(_displayer.disp_length) - line2.Length;
                            writedata = title.PadRight(pad < 0 ? 0 : pad) + line2;
                        }

                        line2data = this.ConvertCmd(this._cmd_line_21, Encoding.Default.GetBytes(writedata));
                        if (line2data != null)
                        {
                            this._com.Write(line2data);
                        }

                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }

                    if (this._cmd_line_22 != null)
                    {
                        this._com.Write(this._cmd_line_22);
                        Thread.Sleep(CustDisplay._cmd_sleep);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the bytes to send from a template: the first byte equal to 100 is replaced by the
        /// whole data array, and any later 100 bytes stay as they are. With no placeholder it
        /// returns a copy of the template, or null if the template is empty. Example: cmd {5, 100,
        /// 7} and three data bytes {a, b, c} give a 3 + 3 - 1 = 5 byte result {5, a, b, c, 7}.
        /// </summary>
        private byte[] ConvertCmd(byte[] cmd, byte[] data)
        {
            int index = -1;
            byte[] datas = null;

            for (int i = 0; i < cmd.Length; ++i)
            {
                if (cmd[i] == 100)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)
            {
                if (cmd.Length > 0)
                {
                    datas = new byte[cmd.Length];
                    System.Array.Copy(cmd, 0, datas, 0, cmd.Length);
                }

                return datas;
            }
            else
            {
                // The result is one byte shorter than template plus data because the placeholder
                // is dropped; an empty data array just removes it.
                datas = new byte[cmd.Length + data.Length - 1];
                if (index > 0)
                {
                    // Template bytes before the placeholder keep their positions; nothing is
                    // copied when the placeholder is first.
                    System.Array.Copy(cmd, 0, datas, 0, index);
                }

                if (data.Length > 0)
                {
                    System.Array.Copy(data, 0, datas, index, data.Length);
                }

                // Copies the template bytes after the placeholder to follow the data; when the
                // placeholder is the last byte the count is zero and nothing is copied.
                if (index < cmd.Length)
                {
                    System.Array.Copy(cmd, index + 1, datas, index + data.Length, cmd.Length - index - 1);
                }

                return datas;
            }
        }
    }
}
