/*
 * Computes the MD5 hash of a file and returns it as a 32-character uppercase hex string; for
 * example, bytes 0xAB,0x01 become "AB01" once the dashes from BitConverter.ToString are removed.
 * The file is opened read-only with FileShare.Read, and any error is rethrown with a prefixed
 * message.
 */
using System;
using System.IO;
using System.Security.Cryptography;
namespace iShop4POS
{
    public class FileMD5
    {
        public static string GetFileMD5(string path)
        {
            try
            {
                FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                string md5Str = BitConverter.ToString(retVal);
                md5.Clear();
                file.Close();
                return md5Str.Replace("-", "");
            }
            catch (Exception ex)
            {
                throw new Exception("获取文件MD5值出错！详细信息：\r\n\r\n" + ex.Message);
            }
        }
    }
}
