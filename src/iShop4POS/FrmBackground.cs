/*
 * Shows a borderless window filling the primary screen with a stretched background image, set up
 * entirely in the constructor. IsLogined is a plain flag with no logic of its own that other code
 * sets and reads.
 */
using System.Drawing;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 登录窗口后面的全屏背景窗口。
    /// </summary>
    public class FrmBackground : Form
    {
        private bool _isLogined;

        public FrmBackground()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;
            this.StartPosition = FormStartPosition.Manual;
            // The bounds come from the primary screen only, so on several monitors just that one
            // is covered.
            this.Bounds = Screen.PrimaryScreen.Bounds;
            this.BackColor = Color.FromArgb(58, 110, 165);
            this.BackgroundImage = iShop4POS.Properties.Resources.login_back;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Icon = iShop4POS.Properties.Resources.Main64;
            this.Text = RetailGlobal.AppTitle;
        }

        /// <summary>
        /// 是否已登录；FrmLogin 退出登录时置为 false。
        /// </summary>
        public bool IsLogined
        {
            get { return _isLogined; }
            set { _isLogined = value; }
        }
    }
}
