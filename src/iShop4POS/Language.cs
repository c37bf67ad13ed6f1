/*
 * Loads a code-to-text table once from an embedded UTF-8 resource, the first time the class is
 * used, and answers lookups from it. GetString returns the stored text or, for an unknown code,
 * the code itself, so a missing entry shows on screen as its raw code.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace iShop4POS
{
    /// <summary>
    /// 界面文字表：代码 "#nnnn" 对应的文字，来自嵌入资源 iShop4POS.Language.txt。
    /// </summary>
    public static class Language
    {
        #region 文字表

        private const string ResourceName = "iShop4POS.Language.txt";

        // 静态初始化在第一次使用时只运行一次，由 CLR 保证线程安全
        private static readonly Dictionary<string, string> _texts = Load();

        /// <summary>
        /// 取代码对应的文字；表中没有的代码原样返回，界面上可以看出缺了哪一条。
        /// </summary>
        public static string GetString(string code)
        {
            string text;
            if (_texts.TryGetValue(code, out text))
            {
                return text;
            }
            return code;
        }

        /// <summary>
        /// 每行 "#0001=文字"；空行和 // 开头的行跳过；文字中的 \r\n 或 \n 换成换行。
        /// </summary>
        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            // The name must match the embedded resource exactly, including its namespace prefix.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName))
            {
                // 没有资源时表为空，每个代码都原样返回
                if (stream == null)
                {
                    return texts;
                }
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Comment detection ignores leading spaces, so "  // note" is skipped too.
                        if (line.Trim().Length == 0 || line.TrimStart().StartsWith("//"))
                        {
                            continue;
                        }
                        int pos = line.IndexOf('=');
                        // Lines with no '=' or that start with '=' are ignored.
                        if (pos <= 0)
                        {
                            continue;
                        }
                        // 等号后的文字原样保留（含首尾空格），只换掉换行记号
                        string text = line.Substring(pos + 1).Replace("\\r\\n", "\r\n").Replace("\\n", "\n");
                        // The key is trimmed but the text is not. A repeated code overwrites the
                        // earlier one, so the last line wins.
                        texts[line.Substring(0, pos).Trim()] = text;
                    }
                }
            }
            return texts;
        }

        #endregion
    }
}
