/*
 * Extracts a zip archive into a folder, first creating that folder and any missing parent folders,
 * and sets a password only when one is given, so unprotected archives also open.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace iShop4POS
{
    /// <summary>
    /// 解压下载的数据包（可带密码）到指定目录
    /// </summary>
    public static class UnZipClass
    {
        public static void UnZip(string zipFile, string targetDir, string password)
        {
            if (!Directory.Exists(targetDir)) Directory.CreateDirectory(targetDir);
            FastZip fastZip = new FastZip();
            if (!string.IsNullOrEmpty(password)) fastZip.Password = password;
            fastZip.ExtractZip(zipFile, targetDir, null);
        }
    }
}
