/*
 * Asks for a quantity in a modal dialog and parses it as a decimal. Enter and Escape click OK or
 * Cancel. OK closes the dialog only after a successful parse; otherwise it warns and keeps the
 * text selected for retyping.
 */
using System;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 输入商品数量
    /// </summary>
    public partial class FrmNum : FrmBase
    {
        /// <summary>
        /// Stays 0 after Cancel, and zero is also valid input, so callers must check DialogResult.
        /// </summary>
        private decimal _num = 0;
        /// <summary>
        /// 输入的数量
        /// </summary>
        public decimal Num { get { return _num; } }

        public FrmNum()
        {
            InitializeComponent();
        }

        #region 事件
        private void FrmNum_KeyDown(object sender, KeyEventArgs e)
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
            // Input is trimmed, then parsed with the current culture. No range is checked, so "-2"
            // yields -2.
            if (!decimal.TryParse(txtNumber.Text.Trim(), out num))
            {
                MessageBox.Show("请输入正确的数量！", RetailGlobal.AppTitle);
                txtNumber.SelectAll();
                txtNumber.Focus();
                return;
            }
            _num = num;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
