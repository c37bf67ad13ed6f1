/*
 * Asks for a member card password and closes with OK only when the encrypted input equals the
 * stored card password; Esc or the Cancel button closes with Cancel. The stored value is trimmed
 * once in the constructor, while the typed text is encrypted without trimming.
 */
using System;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 会员卡密码输入：输入的密码加密后与卡密码比较，相同时返回 OK，Esc 返回 Cancel
    /// </summary>
    public partial class FrmInputPwd : FrmBase
    {
        /// <summary>
        /// 卡密码（存储格式，即 Gfunc.Encrypt 后的文字）
        /// </summary>
        private string _cardPass;

        public FrmInputPwd(string cardPass)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            // Null-safe conversion then trim, so spaces around the stored value do not cause a
            // mismatch.
            _cardPass = SIString.TryStr(cardPass).Trim();
        }

        /// <summary>
        /// 输入的密码
        /// </summary>
        public string Password
        {
            get { return txtPwd.Text; }
        }

        #region 事件
        /// <summary>
        /// KeyPreview lets the form see Enter and Esc before the text box does.
        /// </summary>
        private void FrmInputPwd_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = true;
                    CheckPwd();
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CheckPwd();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 密码正确时关闭窗体，错误时提示并清空重输
        /// </summary>
        private void CheckPwd()
        {
            // The typed text is encrypted and then compared with the stored string; an empty entry
            // is encrypted and compared the same way.
            if (Gfunc.Encrypt(txtPwd.Text) == _cardPass)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(Language.GetString("#0262"), RetailGlobal.AppTitle);
            // On a wrong password the box is cleared and refocused so the next try starts empty,
            // and the form stays open.
            txtPwd.Text = string.Empty;
            txtPwd.Focus();
        }
        #endregion
    }
}
