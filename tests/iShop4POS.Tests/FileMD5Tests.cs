/*
 * Checks FileMD5.GetFileMD5 on a known input and on a path that does not exist.
 */
using System;
using System.IO;
using System.Text;
using iShop4POS;
using Xunit;

namespace iShop4POS.Tests
{
    /// <summary>
    /// The data download checks each package it fetches against the MD5 the office sends.
    /// </summary>
    public class FileMD5Tests
    {
        [Fact]
        public void GetFileMD5_GivesUpperCaseHexWithoutDashes()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, Encoding.ASCII.GetBytes("abc"));
                // The three ASCII bytes abc must come back as this 32-character upper-case hex
                // digest, with no separators.
                Assert.Equal("900150983CD24FB0D6963F7D28E17F72", FileMD5.GetFileMD5(path));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void GetFileMD5_MissingFile_Throws()
        {
            // Assert.Throws needs the exact type, so the method must wrap the failure in a plain
            // Exception, not a subclass.
            Exception ex = Assert.Throws<Exception>(() => FileMD5.GetFileMD5(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))));
            Assert.StartsWith("获取文件MD5值出错", ex.Message);
        }
    }
}
