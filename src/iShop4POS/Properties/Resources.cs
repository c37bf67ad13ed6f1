/*
 * Loads the program's images from PNG resources embedded in the assembly, building each resource
 * name as iShop4POS.Resources.<name>.png. Each property reads the stream afresh on every access,
 * so every get returns a new Bitmap or Icon that the caller owns; nothing is cached.
 */
using System.Drawing;
using System.IO;

namespace iShop4POS.Properties
{
    /// <summary>
    /// 程序图片资源，取自嵌入的 iShop4POS.Resources.*.png。
    /// </summary>
    internal class Resources
    {
        #region 读取

        /// <summary>
        /// A name with no matching embedded resource makes GetManifestResourceStream return null,
        /// so CopyTo throws NullReferenceException; the source stream is disposed after copying,
        /// while the memory stream stays with the Bitmap.
        /// </summary>
        private static Bitmap GetBitmap(string name)
        {
            using (Stream s = typeof(Resources).Assembly.GetManifestResourceStream("iShop4POS.Resources." + name + ".png"))
            {
                // 复制到内存流，Bitmap 需要流一直打开。
                MemoryStream ms = new MemoryStream();
                s.CopyTo(ms);
                return new Bitmap(ms);
            }
        }

        #endregion

        #region 图片

        /// <summary>
        /// 程序图标
        /// </summary>
        internal static Icon Main64
        {
            get
            {
                // The Bitmap is disposed as soon as GetHicon has produced the icon handle, and the
                // returned Icon wraps that handle.
                using (Bitmap bmp = GetBitmap("Main64"))
                {
                    return Icon.FromHandle(bmp.GetHicon());
                }
            }
        }

        internal static Bitmap login_back
        {
            get { return GetBitmap("login_back"); }
        }

        internal static Bitmap login_input
        {
            get { return GetBitmap("login_input"); }
        }

        internal static Bitmap login_input_disable
        {
            get { return GetBitmap("login_input_disable"); }
        }

        internal static Bitmap login_input_enable
        {
            get { return GetBitmap("login_input_enable"); }
        }

        internal static Bitmap login_setup
        {
            get { return GetBitmap("login_setup"); }
        }

        internal static Bitmap login_setup_2
        {
            get { return GetBitmap("login_setup_2"); }
        }

        internal static Bitmap login_title
        {
            get { return GetBitmap("login_title"); }
        }

        #endregion
    }
}
