/*
 * Shows the products that share one code and lets the cashier pick one, handing back its item
 * number through ReturnItemNo. The constructor normalises the code and builds the title, Load
 * fills the grid from RetailGlobal.Bll, and Enter, Escape and a row double-click all route to the
 * OK or Cancel handlers, which set the result and DialogResult.
 */
using System;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 同一自编码（货号）对应多个商品时选择其一
    /// </summary>
    public partial class FrmSelectItem : FrmBase
    {
        private string _itemSubNo;
        private string _returnItemNo = string.Empty;
        /// <summary>
        /// 选中的商品编码，未选择为空串
        /// </summary>
        public string ReturnItemNo { get { return _returnItemNo; } }

        /// <param name="itemSubNo">自编码</param>
        public FrmSelectItem(string itemSubNo)
        {
            InitializeComponent();
            // Null becomes an empty string; the trimmed, upper-cased code is both shown in the
            // title and passed to the lookup on Load.
            _itemSubNo = (itemSubNo ?? string.Empty).Trim().ToUpper();
            lblTitle.Text = string.Format("自编码[{0}]对应多个商品，请选择", _itemSubNo);
        }

        #region 事件
        private void FrmSelectItem_Load(object sender, EventArgs e)
        {
            gvList.DataSource = RetailGlobal.Bll.GetSelectItems(_itemSubNo);
            gvList.Focus();
        }

        /// <summary>
        /// 表格会自己处理回车，所以回车和 Esc 在这里先截住
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                btnOK.PerformClick();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                btnCancel.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void gvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, so double-clicking a header does nothing.
            if (e.RowIndex >= 0) btnOK.PerformClick();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no current row the dialog stays open and ReturnItemNo keeps its previous value.
            if (gvList.CurrentRow == null) return;
            _returnItemNo = SIString.TryStr(gvList.CurrentRow.Cells["col_item_no"].Value).Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clears any earlier pick so a cancelled dialog always reports an empty string.
            _returnItemNo = string.Empty;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
