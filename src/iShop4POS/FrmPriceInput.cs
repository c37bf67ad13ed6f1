/*
 * Asks for a single decimal value under a title and label supplied by the caller, and returns it
 * through ReturnNumber when the dialog closes with OK.
 */
using System;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 输入价格、折扣率或数量金额
    /// </summary>
    public partial class FrmPriceInput : FrmBase
    {
        private decimal _returnNumber = 0;
        /// <summary>
        /// 输入的数值
        /// </summary>
        public decimal ReturnNumber { get { return _returnNumber; } }

        /// <param name="title">提示信息</param>
        /// <param name="tip">输入框前的说明</param>
        public FrmPriceInput(string title, string tip)
        {
            InitializeComponent();
            lblTitle.Text = title;
            lblTip.Text = tip;
        }

        #region 事件
        /// <summary>
        /// Enter and Escape go through the buttons' click handlers, so the keyboard and the mouse
        /// follow one path; SuppressKeyPress stops the key from reaching the text box.
        /// </summary>
        private void FrmPriceInput_KeyDown(object sender, KeyEventArgs e)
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
            decimal num;
            // Only parsing is checked, so zero and negative values are accepted; ReturnNumber
            // stays 0 if the dialog is cancelled.
            if (!decimal.TryParse(txtNumber.Text.Trim(), out num))
            {
                MessageBox.Show("请输入正确的数值！", RetailGlobal.AppTitle);
                txtNumber.SelectAll();
                txtNumber.Focus();
                return;
            }
            _returnNumber = num;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
