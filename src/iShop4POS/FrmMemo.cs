/*
 * Edits a memo in a modal dialog and returns the trimmed text. Enter and Escape, caught by the
 * form's KeyDown, click OK or Cancel. Each handler stores its result before setting DialogResult,
 * which closes the dialog, so callers read IsCancel and MemoValue afterwards.
 */
using System;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 输入销售行备注
    /// </summary>
    public partial class FrmMemo : FrmBase
    {
        /// <summary>
        /// Starts true, so the dialog reads as cancelled unless OK is clicked.
        /// </summary>
        private bool _isCancel = true;
        /// <summary>
        /// 是否取消（未按确定关闭时为 true）
        /// </summary>
        public bool IsCancel { get { return _isCancel; } }

        /// <summary>
        /// Left empty unless OK is clicked, so a cancelled edit returns empty, not the original
        /// memo.
        /// </summary>
        private string _memoValue = string.Empty;
        /// <summary>
        /// 备注内容
        /// </summary>
        public string MemoValue { get { return _memoValue; } }

        /// <param name="msg">提示信息</param>
        /// <param name="memo">原备注</param>
        public FrmMemo(string msg, string memo)
        {
            InitializeComponent();
            lblTitle.Text = msg;
            txtMemo.Text = memo ?? string.Empty;
            // Preselects the old memo so that typing replaces it.
            txtMemo.SelectAll();
        }

        #region 事件
        private void FrmMemo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                btnOK.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                btnCancel.PerformClick();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _memoValue = txtMemo.Text.Trim();
            _isCancel = false;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _isCancel = true;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
