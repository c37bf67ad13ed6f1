/*
 * Asks for the original receipt number of a return and hands it back through FlowNo.
 */
using System;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 输入退货所依据的原小票号
    /// </summary>
    public partial class FrmRetInputFlowNo : FrmBase
    {
        private string _flowNo = "";
        /// <summary>
        /// 原小票号；取消时为空串
        /// </summary>
        public string FlowNo { get { return _flowNo; } }

        public FrmRetInputFlowNo()
        {
            InitializeComponent();
        }

        #region 事件
        private void FrmRetInputFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                btnOk.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The trimmed text is returned as typed. An empty entry still closes with OK, so
            // callers check FlowNo as well as the dialog result.
            _flowNo = txtFlowNo.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cleared so that a cancelled dialog always reports an empty number.
            _flowNo = "";
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
