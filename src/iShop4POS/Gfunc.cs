/*
 * Static helpers for the till, sharing state through RetailGlobal. They read and write ini
 * settings, keep the daily receipt sequence in those settings, check cashier permissions (asking
 * another cashier to approve through a modal dialog), map key presses to shortcut text, XOR-encode
 * passwords, queue receipt lines, open the cash drawer and append sale and payment logs.
 * LoadFlowNo sets RetailGlobal.FlowNo from the ini file, GetFlowNo reads it, and SetFlowNo
 * advances and saves it. Print lines collect in one static list: PrintHeader and PrintAtOnce add
 * to it, and SendToPrint sends and empties it, so each receipt must be sent before the next one is
 * built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 公共函数：配置文件、流水号、权限、按键、打印、钱箱、加解密
    /// </summary>
    public static partial class Gfunc
    {
        #region 配置文件（ini）

        /// <summary>
        /// 读 ini 文件 [section] key=value；文件、节或键不存在时返回默认值
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string defValue, string iniFile)
        {
            // A null or empty path and a missing file both give the default without touching the
            // disk.
            if (string.IsNullOrEmpty(iniFile) || !File.Exists(iniFile)) return defValue;
            // Stays null until the first header, so a key above every header is matched only when
            // section is null.
            string curSection = null;
            foreach (string raw in File.ReadAllLines(iniFile, Encoding.UTF8))
            {
                string line = raw.Trim();
                // Headers are recognised on the trimmed line, so "[ pos ]" selects section "pos".
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    curSection = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                // The line splits at the first '=', so "a=b=c" gives key "a" and value "b=c". The
                // i > 0 test skips lines with no '=' and lines that start with '='.
                int i = line.IndexOf('=');
                if (i > 0 && string.Equals(curSection, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, i).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    // The first match wins; a repeated key later in the same section is never
                    // read.
                    return line.Substring(i + 1).Trim();
                }
            }
            return defValue;
        }

        /// <summary>
        /// 写 ini 文件：替换已有的键，否则加到节末尾（节不存在则新建）
        /// </summary>
        public static void SetLocalSysParam(string section, string key, string value, string iniFile)
        {
            // The whole file is held in memory and rewritten in full on every call.
            List<string> lines = File.Exists(iniFile) ? new List<string>(File.ReadAllLines(iniFile, Encoding.UTF8)) : new List<string>();
            // CR and LF become spaces so the value stays on one line; a null value writes "key=".
            string entry = key + "=" + (value ?? string.Empty).Replace("\r", " ").Replace("\n", " ");
            string curSection = null;
            // Points just past the last non-blank line inside the matching section; it stays -1
            // when no such line is seen.
            int insertAt = -1;
            for (int n = 0; n < lines.Count; n++)
            {
                string line = lines[n].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    curSection = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                // Lines outside the target section are passed over, whatever they contain.
                if (!string.Equals(curSection, section, StringComparison.OrdinalIgnoreCase)) continue;
                int i = line.IndexOf('=');
                if (i > 0 && string.Equals(line.Substring(0, i).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    // The whole line is replaced, so "  flowno = x" becomes "flowno=<new>" and
                    // loses its spacing.
                    lines[n] = entry;
                    File.WriteAllLines(iniFile, lines.ToArray(), Encoding.UTF8);
                    return;
                }
                // Blank lines do not move insertAt, so a new key goes right after the section's
                // last entry, before any blank separator lines.
                if (line.Length > 0) insertAt = n + 1;
            }
            // With no usable position, a new header and the entry are appended at the end of the
            // file.
            if (insertAt < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(entry);
            }
            else
            {
                lines.Insert(insertAt, entry);
            }
            File.WriteAllLines(iniFile, lines.ToArray(), Encoding.UTF8);
        }

        #endregion

        #region 流水号

        /// <summary>
        /// 当前小票号：PosId + yyyyMMdd + 4 位序号
        /// </summary>
        public static string GetFlowNo()
        {
            // Uses today's clock date, not the date saved with the counter; FlowNo 7 gives PosId +
            // today's yyyyMMdd + "0007".
            return RetailGlobal.PosId + DateTime.Now.ToString("yyyyMMdd") + RetailGlobal.FlowNo.ToString("0000");
        }

        /// <summary>
        /// 序号加一并记入 ini 文件（[pos] flowno = 日期/序号）
        /// </summary>
        public static void SetFlowNo()
        {
            // Wraps 9999 to 1, so the increment never yields 0 or five digits.
            RetailGlobal.FlowNo = RetailGlobal.FlowNo >= 9999 ? 1 : RetailGlobal.FlowNo + 1;
            // Saved as "yyyyMMdd/n" so LoadFlowNo can tell whether the counter belongs to today.
            SetLocalSysParam("pos", "flowno", DateTime.Now.ToString("yyyyMMdd") + "/" + RetailGlobal.FlowNo.ToString(), RetailGlobal.InitFile);
        }

        /// <summary>
        /// 读入 ini 中保存的序号；换了日期从 0 开始（下一笔为 1）
        /// </summary>
        public static void LoadFlowNo()
        {
            // A missing value splits into one empty element, fails the length check and gives 0.
            string[] saved = GetLocalSysParam("pos", "flowno", string.Empty, RetailGlobal.InitFile).Split('/');
            // A saved count that isn't a number also falls back to 0 through TryInt's default.
            RetailGlobal.FlowNo = (saved.Length == 2 && saved[0] == DateTime.Now.ToString("yyyyMMdd")) ? SIString.TryInt(saved[1], 0) : 0;
        }

        #endregion

        #region 权限

        /// <summary>
        /// 检查 operId 是否有 grant 权限（cashier_grant 第 (int)grant 位为 '1'，1001 拥有全部权限）。
        /// 没有权限或 operId 为空时，请有权限的收银员输入工号和密码授权，operId 换成授权人。
        /// </summary>
        public static bool PosCheckGrant(ref string operId, PosGrant grant, ref string msg)
        {
            // When the current operator already holds the grant, no dialog is shown.
            if (HasGrant(operId, grant)) return true;
            string authId, authPwd;
            // Repeats until the dialog is cancelled, the ID is left blank, or someone who holds
            // the grant signs in; a bad password or a missing grant shows a message and asks
            // again.
            while (AskAuthorizer(grant, out authId, out authPwd))
            {
                t_sys_operator oper = RetailGlobal.Bll.GetCashierInfo(authId, RetailGlobal.BranchNo);
                // The stored oper_pw matches if it equals either the Encrypt form of the typed
                // password or the typed text itself.
                if (oper == null || (oper.oper_pw != Encrypt(authPwd) && oper.oper_pw != authPwd))
                {
                    MessageBox.Show("工号或密码错误！", RetailGlobal.AppTitle);
                    continue;
                }
                if (HasGrant(authId, grant))
                {
                    // The caller's operId becomes the approving cashier, so the action is recorded
                    // under that ID.
                    operId = authId;
                    return true;
                }
                MessageBox.Show("该收银员没有此权限！", RetailGlobal.AppTitle);
            }
            // msg is written only on failure; on success it keeps the caller's value.
            msg = "没有权限！";
            return false;
        }

        /// <summary>
        /// A grant with enum value N checks character N-1 of cash_grant; value 3 reads
        /// cash_grant[2]. A null or too-short string means no grant, and "1001" passes without any
        /// lookup.
        /// </summary>
        private static bool HasGrant(string operId, PosGrant grant)
        {
            if (string.IsNullOrEmpty(operId)) return false;
            if (operId.Trim() == "1001") return true;
            t_sys_operator oper = RetailGlobal.Bll.GetCashierInfo(operId.Trim(), RetailGlobal.BranchNo);
            if (oper == null || oper.cash_grant == null) return false;
            int pos = (int)grant - 1;
            return pos < oper.cash_grant.Length && oper.cash_grant[pos] == '1';
        }

        /// <summary>
        /// 授权窗口：工号、密码；确定返回 true
        /// </summary>
        private static bool AskAuthorizer(PosGrant grant, out string operId, out string pwd)
        {
            // The using block disposes the form and its child controls once the dialog closes.
            using (Form frm = new Form())
            {
                frm.Text = "授权 - " + grant.ToString();
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ClientSize = new System.Drawing.Size(260, 110);
                frm.MaximizeBox = frm.MinimizeBox = false;
                TextBox txtId = new TextBox { Name = "txtOperId", Left = 90, Top = 12, Width = 150 };
                TextBox txtPwd = new TextBox { Name = "txtPwd", Left = 90, Top = 42, Width = 150, PasswordChar = '*' };
                Button btnOk = new Button { Text = "确定", Left = 90, Top = 75, DialogResult = DialogResult.OK };
                Button btnCancel = new Button { Text = "取消", Left = 170, Top = 75, DialogResult = DialogResult.Cancel };
                frm.Controls.AddRange(new Control[] { new Label { Text = "工号", Left = 12, Top = 15, Width = 70 }, txtId,
                    new Label { Text = "密码", Left = 12, Top = 45, Width = 70 }, txtPwd, btnOk, btnCancel });
                frm.AcceptButton = btnOk;
                frm.CancelButton = btnCancel;
                // OK with a blank ID counts as a cancel, which ends PosCheckGrant's loop. Enter
                // and Esc trigger the accept and cancel buttons.
                bool ok = frm.ShowDialog() == DialogResult.OK && txtId.Text.Trim().Length > 0;
                // The out values are filled even on cancel, as C# requires.
                operId = txtId.Text.Trim();
                pwd = txtPwd.Text;
                return ok;
            }
        }

        #endregion

        #region 按键

        /// <summary>
        /// 按键转成 t_rm_function.pos_key 的写法：字母小写、数字、符号、f1..f12；不认识的键（如回车）返回空串
        /// </summary>
        public static string ParseKeyCode(bool shift, Keys key)
        {
            // Letter keys are consecutive in Keys, so the offset gives the letter: Keys.C is "c".
            // Shift is ignored.
            if (key >= Keys.A && key <= Keys.Z) return ((char)('a' + (key - Keys.A))).ToString();
            // Keys.F5 gives "f5".
            if (key >= Keys.F1 && key <= Keys.F12) return "f" + (key - Keys.F1 + 1).ToString();
            // With Shift, the symbol at the digit's index is used: D1 gives "!", D0 gives ")".
            if (key >= Keys.D0 && key <= Keys.D9) return shift ? ")!@#$%^&*(".Substring(key - Keys.D0, 1) : ((char)('0' + (key - Keys.D0))).ToString();
            // Numpad digits ignore Shift.
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9) return ((char)('0' + (key - Keys.NumPad0))).ToString();
            switch (key)
            {
                case Keys.Multiply: return "*";
                case Keys.Add: return "+";
                case Keys.Subtract: return "-";
                case Keys.Divide: return "/";
                case Keys.Decimal: return ".";
                case Keys.Oemcomma: return shift ? "<" : ",";
                case Keys.OemPeriod: return shift ? ">" : ".";
                case Keys.OemMinus: return shift ? "_" : "-";
                case Keys.Oemplus: return shift ? "+" : "=";
                case Keys.OemQuestion: return shift ? "?" : "/";
                case Keys.OemSemicolon: return shift ? ":" : ";";
                case Keys.OemQuotes: return shift ? "\"" : "'";
                case Keys.OemOpenBrackets: return shift ? "{" : "[";
                case Keys.OemCloseBrackets: return shift ? "}" : "]";
                case Keys.OemPipe: return shift ? "|" : "\\";
                case Keys.Oemtilde: return shift ? "~" : "`";
                case Keys.Space: return "space";
                case Keys.Insert: return "insert";
                case Keys.Delete: return "delete";
                case Keys.Home: return "home";
                case Keys.End: return "end";
                case Keys.PageUp: return "pageup";
                case Keys.PageDown: return "pagedown";
            }
            // Any other key, such as Enter, arrows or a bare modifier, gives an empty string.
            return string.Empty;
        }

        #endregion

        #region 转换

        public static int TypeToInt(string value, int defValue)
        {
            return SIString.TryInt(value, defValue);
        }

        public static decimal TypeToDecimal(string value)
        {
            return SIString.TryDec(value, 0);
        }

        /// <summary>
        /// 密码和储值余额的存储格式：UTF-8 字节与 "iShop4POS" 逐字节异或，写成大写十六进制
        /// </summary>
        public static string Encrypt(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
            byte[] key = Encoding.ASCII.GetBytes("iShop4POS");
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
                sb.Append(((byte)(data[i] ^ key[i % key.Length])).ToString("X2"));
            return sb.ToString();
        }

        public static string Decrypt(string hex)
        {
            // XOR undoes itself, so Decrypt(Encrypt(s)) returns s. An odd trailing digit is
            // dropped by the halving, and non-hex text makes Convert.ToByte throw FormatException.
            hex = SIString.TryStr(hex).Trim();
            byte[] key = Encoding.ASCII.GetBytes("iShop4POS");
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)(Convert.ToByte(hex.Substring(i * 2, 2), 16) ^ key[i % key.Length]);
            return Encoding.UTF8.GetString(data);
        }

        public static string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #endregion

        #region 打印

        /// <summary>
        /// One buffer shared by every caller. It is emptied only by SendToPrint and
        /// ListWinPrtStrClear.
        /// </summary>
        private static List<t_pos_printer_out> _listWinPrtStr = new List<t_pos_printer_out>();

        /// <summary>
        /// 按字节宽度对齐：超长截断，不足补空格
        /// </summary>
        public static string PrintStrAlign(string str, int len, TextAlign align)
        {
            // Width is counted in bytes of Encoding.Default, so a character that takes two bytes
            // there fills two columns.
            str = SIString.SubChar(SIString.TryStr(str), len);
            // pad is measured after truncation; zero or negative means the text already fills the
            // width.
            int pad = len - Encoding.Default.GetByteCount(str);
            if (pad <= 0) return str;
            switch (align)
            {
                case TextAlign.Right: return new string(' ', pad) + str;
                // An odd pad leaves the extra space on the right: pad 5 gives 2 left and 3 right.
                case TextAlign.Center: return new string(' ', pad / 2) + str + new string(' ', pad - pad / 2);
                default: return str + new string(' ', pad);
            }
        }

        /// <summary>
        /// 表尾设置 "文字/对齐"（1 左，2 中，3 右）中的文字
        /// </summary>
        public static string GetRealString(string str)
        {
            str = SIString.TryStr(str).Trim();
            // LastIndexOf keeps earlier slashes in the text: "Thanks/see you/2" gives "Thanks/see
            // you". The part after the last '/' is removed even when it is not 1, 2 or 3.
            int i = str.LastIndexOf('/');
            return i < 0 ? str : str.Substring(0, i);
        }

        public static TextAlign GetTextAlign(string str)
        {
            str = SIString.TryStr(str).Trim();
            int i = str.LastIndexOf('/');
            // A flag of "1", a missing flag or any other value gives Left.
            string flag = i < 0 ? string.Empty : str.Substring(i + 1);
            if (flag == "2") return TextAlign.Center;
            if (flag == "3") return TextAlign.Right;
            return TextAlign.Left;
        }

        public static void ListWinPrtStrClear()
        {
            _listWinPrtStr.Clear();
        }

        /// <summary>
        /// 小票头：店名标题居中（大字），再加一行标题（可空）
        /// </summary>
        public static void PrintHeader(string title)
        {
            // An empty store title or empty title line is skipped, not printed blank.
            if (!string.IsNullOrEmpty(RetailGlobal.Title))
                _listWinPrtStr.Add(new t_pos_printer_out { BigFont = true, Text = PrintStrAlign(RetailGlobal.Title, RetailGlobal.PrtLen, TextAlign.Center) });
            if (!string.IsNullOrEmpty(title))
                _listWinPrtStr.Add(new t_pos_printer_out { BigFont = false, Text = PrintStrAlign(title, RetailGlobal.PrtLen, TextAlign.Center) });
        }

        public static void PrintAtOnce(List<string> lines)
        {
            // Lines are added unaligned and in normal font; nothing is printed until SendToPrint.
            foreach (string line in lines)
                _listWinPrtStr.Add(new t_pos_printer_out { BigFont = false, Text = line });
        }

        /// <summary>
        /// 送出累积的行并切纸
        /// </summary>
        public static void SendToPrint()
        {
            // Order: body lines, footer blank lines, cut, then clear. If PrintOut throws, the
            // buffer keeps its lines.
            RetailGlobal.PosPrinter.PrintOut(_listWinPrtStr);
            RetailGlobal.PosPrinter.FooterEmptyLine();
            RetailGlobal.PosPrinter.PrintCut();
            _listWinPrtStr.Clear();
        }

        #endregion

        #region 钱箱、日志

        /// <summary>
        /// 按 ini [pos] drawer / drawer_ord 的端口和指令打开钱箱，并记开钱箱次数
        /// </summary>
        public static void OpenCash()
        {
            string port = GetLocalSysParam("pos", "drawer", "NONE", RetailGlobal.InitFile);
            string cmd = GetLocalSysParam("pos", "drawer_ord", string.Empty, RetailGlobal.InitFile);
            // A missing drawer setting defaults to "NONE", and "NONE" or empty turns the drawer
            // off.
            if (port == string.Empty || port == "NONE") return;
            // The drawer is opened and the opening counted for the cashier only when Open
            // succeeds.
            if (RetailGlobal.PosCashBox.Open(cmd, port, null))
            {
                RetailGlobal.PosCashBox.OpenCashBox();
                RetailGlobal.Bll.OpenCashBoxNumberAdd(RetailGlobal.CashierNo);
            }
        }

        /// <summary>
        /// 销售、付款流水写入日志目录（log\saleflowyyyyMMdd.txt），供掉电后核对
        /// </summary>
        public static void WriteSaleFlowLog(List<t_rm_saleflow> listSaleFlow)
        {
            StringBuilder sb = new StringBuilder();
            foreach (t_rm_saleflow s in listSaleFlow)
                sb.AppendLine(string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), s.flow_no, s.item_no, s.sale_price.ToString(), s.sale_qnty.ToString(), s.sale_money.ToString()));
            WriteLog("saleflow", sb.ToString());
        }

        public static void WritePayFlowLog(List<t_rm_payflow> listPayFlow)
        {
            StringBuilder sb = new StringBuilder();
            foreach (t_rm_payflow p in listPayFlow)
                sb.AppendLine(string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), p.flow_no, p.pay_way, p.pay_amount.ToString(), p.card_no));
            WriteLog("payflow", sb.ToString());
        }

        private static void WriteLog(string name, string text)
        {
            // Logs sit in "log" under the program folder, one file per name and day, always
            // appended.
            string dir = Path.Combine(Application.StartupPath, "log");
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            // AppendAllText creates the file if needed; an empty list appends nothing but still
            // creates it.
            File.AppendAllText(Path.Combine(dir, name + DateTime.Now.ToString("yyyyMMdd") + ".txt"), text, Encoding.UTF8);
        }

        #endregion
    }
}
