/*
 * Turns loosely typed values from data rows and text into strings, decimals, ints and dates,
 * returning a default instead of throwing when the value is null, DBNull or does not parse. The
 * string helpers count width in Encoding.Default bytes rather than in characters, and
 * ReplaceEndChar builds on SubChar to swap the tail of a text while keeping its byte width.
 */
using System;
using System.Text;

namespace iShop4POS
{
    /// <summary>
    /// 字符串与数值转换：数据库值、界面文本转成字符串、数字、日期，转换失败时给默认值。
    /// 打印宽度按 Encoding.Default 的字节数计算（中文占两个字节）。
    /// </summary>
    public static class SIString
    {
        #region 类型转换

        public static string TryStr(object value)
        {
            return TryStr(value, string.Empty);
        }

        public static string TryStr(object value, string defValue)
        {
            if (value == null || value == DBNull.Value) return defValue;
            return value.ToString();
        }

        public static decimal TryDec(object value)
        {
            return TryDec(value, 0);
        }

        public static decimal TryDec(object value, decimal defValue)
        {
            decimal result;
            if (value == null || value == DBNull.Value) return defValue;
            if (value is decimal) return (decimal)value;
            // NumberStyles.Any with a null provider parses by the current culture and accepts
            // currency symbols, group separators, exponents and parentheses, so for example
            // "(12.5)" gives -12.5.
            if (decimal.TryParse(value.ToString().Trim(), System.Globalization.NumberStyles.Any, null, out result)) return result;
            return defValue;
        }

        public static int TryInt(object value)
        {
            return TryInt(value, 0);
        }

        public static int TryInt(object value, int defValue)
        {
            decimal result;
            if (value == null || value == DBNull.Value) return defValue;
            // Parses as decimal and then casts, so fractions are truncated toward zero ("3.7"
            // gives 3, "-3.7" gives -3), and a parsed value outside the int range makes the cast
            // throw OverflowException instead of returning defValue.
            if (decimal.TryParse(value.ToString().Trim(), System.Globalization.NumberStyles.Any, null, out result)) return (int)result;
            return defValue;
        }

        public static DateTime TryDateTime(object value, DateTime defValue)
        {
            DateTime result;
            if (value == null || value == DBNull.Value) return defValue;
            if (value is DateTime) return (DateTime)value;
            // Text is parsed with the current culture, so the same string can give different dates
            // on machines with different regional settings.
            if (DateTime.TryParse(value.ToString().Trim(), out result)) return result;
            return defValue;
        }

        #endregion

        #region 字符串处理

        /// <summary>
        /// 两个编码（去空格后）相同
        /// </summary>
        public static bool CheckString(string str1, string str2)
        {
            // TryStr maps null first, so null and an all-space string compare equal; the
            // comparison is ordinal and case-sensitive.
            return TryStr(str1).Trim() == TryStr(str2).Trim();
        }

        /// <summary>
        /// 按字节截取：不超过 byteLen 个字节，不截断半个汉字
        /// </summary>
        public static string SubChar(string str, int byteLen)
        {
            if (string.IsNullOrEmpty(str) || byteLen <= 0) return string.Empty;
            StringBuilder sb = new StringBuilder();
            int len = 0;
            foreach (char c in str)
            {
                // Each char is measured on its own. With a double-byte code page, "ab中文" and
                // byteLen 4 gives "ab中" (1+1+2 bytes), while byteLen 3 stops before 中 and gives
                // "ab", so half a character is never kept.
                int cLen = Encoding.Default.GetByteCount(c.ToString());
                if (len + cLen > byteLen) break;
                sb.Append(c);
                len += cLen;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 按字节截取，isPad 为 true 时不足部分补空格
        /// </summary>
        public static string SubChar(string str, int byteLen, bool isPad)
        {
            string result = SubChar(str, byteLen);
            return isPad ? result + new string(' ', Math.Max(0, byteLen - Encoding.Default.GetByteCount(result))) : result;
        }

        /// <summary>
        /// 用 endStr 覆盖 str 的末尾，字节宽度不变（如赠品标记）
        /// </summary>
        public static string ReplaceEndChar(string str, string endStr)
        {
            str = TryStr(str);
            endStr = TryStr(endStr);
            int width = Encoding.Default.GetByteCount(str);
            int keep = width - Encoding.Default.GetByteCount(endStr);
            if (keep <= 0) return endStr;
            string head = SubChar(str, keep);
            // SubChar can stop one byte short of keep when a double-byte character would straddle
            // it, so PadRight adds the missing spaces. For example, "苹果汁" with "*" gives keep 5
            // and head "苹果" (4 bytes); one space is added, then "*", for 6 bytes in all.
            return head.PadRight(head.Length + keep - Encoding.Default.GetByteCount(head)) + endStr;
        }

        /// <summary>
        /// 金额四舍五入到两位小数
        /// </summary>
        public static decimal Round(decimal value)
        {
            // AwayFromZero rounds 2.345 to 2.35 and -2.345 to -2.35, where the default banker's
            // rounding would give 2.34 and -2.34.
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        #endregion
    }

    /// <summary>
    /// 商品录入结果：NoFind 为找不到商品（FunKeyPLU / FunKeyZBM 返回 -2）
    /// </summary>
    public static class EMyResult
    {
        public const int NoFind = -2;
    }
}
