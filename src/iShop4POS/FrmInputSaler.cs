/*
 * Resolves a salesperson for the caller as a code and a name. A typed code that the business layer
 * accepts closes the dialog at once. Otherwise the text, possibly empty, filters a salesperson
 * list shown in FrmSalerList, and the row picked there supplies SaleMan and SaleName. Both stay
 * null unless the dialog ends with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 输入或选择营业员
    /// </summary>
    public partial class FrmInputSaler : FrmBase
    {
        private string _saleMan;
        /// <summary>
        /// 营业员编号
        /// </summary>
        public string SaleMan { get { return _saleMan; } }

        private string _saleName;
        /// <summary>
        /// 营业员姓名
        /// </summary>
        public string SaleName { get { return _saleName; } }

        public FrmInputSaler()
        {
            InitializeComponent();
        }

        #region 事件
        private void FrmInputSaler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // SuppressKeyPress keeps the Enter or Esc from also reaching the text box.
                e.SuppressKeyPress = true;
                btnOK.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                btnCancel.PerformClick();
            }
        }

        /// <summary>
        /// 编号存在则直接确定；为空或不存在时列出匹配的营业员供选择
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string input = txtSaler.Text.Trim();
            if (input.Length > 0)
            {
                // A non-empty name means the code was accepted for the current branch; the code is
                // used exactly as typed after trimming.
                string name = RetailGlobal.Bll.CheckSaler(input, RetailGlobal.BranchNo);
                if (name.Length > 0)
                {
                    _saleMan = input;
                    _saleName = name;
                    this.DialogResult = DialogResult.OK;
                    return;
                }
            }
            // Reached with empty input or an unaccepted code; the same text is passed as a filter
            // for the branch.
            DataTable dt = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, input);
            // With no matches the dialog stays open and the text is selected for retyping.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show(string.Format("营业员[{0}]不存在！", input), RetailGlobal.AppTitle);
                txtSaler.SelectAll();
                txtSaler.Focus();
                return;
            }
            using (FrmSalerList frm = new FrmSalerList(dt))
            {
                // Closing the list without a choice returns to the text box instead of cancelling
                // the whole dialog.
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    txtSaler.SelectAll();
                    txtSaler.Focus();
                    return;
                }
                // Values are copied before the using block disposes the list form.
                _saleMan = frm.SaleMan;
                _saleName = frm.SaleName;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
