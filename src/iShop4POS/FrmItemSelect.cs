/*
 * Multi-select dialog over the items returned by RetailGlobal.Bll.GetItemByCls(""). An extra
 * boolean sel column is added to that table and bound to the grid's check box column. Filtering
 * sets RowFilter on the table's DefaultView, so ticks stay in place while rows are hidden. Space,
 * double-click or clicking the box toggles sel. OK scans every table row and collects the item_no
 * of each ticked row into ItemNoList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 选择条码秤商品（计重、计数商品），可多选
    /// </summary>
    public partial class FrmItemSelect : FrmBase
    {
        /// <summary>
        /// Filled in Load. The sel column exists only in this in-memory table.
        /// </summary>
        private DataTable _dtItem;
        /// <summary>
        /// The same list object is returned by ItemNoList. OK clears and refills it, and Cancel
        /// clears it.
        /// </summary>
        private List<string> _itemNoList = new List<string>();
        /// <summary>
        /// 勾选的商品编码
        /// </summary>
        public List<string> ItemNoList { get { return _itemNoList; } }

        public FrmItemSelect()
        {
            InitializeComponent();
        }

        #region 事件
        private void FrmItemSelect_Load(object sender, EventArgs e)
        {
            _dtItem = RetailGlobal.Bll.GetItemByCls("");
            // DefaultValue false starts rows unticked. btnOK_Click and ToggleRow still test "is
            // bool" before casting.
            DataColumn colSel = new DataColumn("sel", typeof(bool));
            colSel.DefaultValue = false;
            _dtItem.Columns.Add(colSel);
            // Binding to DefaultView lets RowFilter hide rows without removing them from _dtItem.
            gvList.DataSource = _dtItem.DefaultView;
            // The filter handler is attached only once _dtItem exists, because the handler
            // dereferences it.
            txtKey.TextChanged += new EventHandler(txtKey_TextChanged);
            gvList.CurrentCellDirtyStateChanged += new EventHandler(gvList_CurrentCellDirtyStateChanged);
            gvList.Focus();
        }

        /// <summary>
        /// 按编码、自编码或名称筛选（只在已载入的商品中过滤）
        /// </summary>
        private void txtKey_TextChanged(object sender, EventArgs e)
        {
            // The key is escaped before it goes inside the quoted LIKE pattern; for example,
            // typing 50% becomes 50[%] and matches a literal percent sign.
            string key = EscapeFilter(txtKey.Text.Trim());
            if (key.Length == 0)
            {
                _dtItem.DefaultView.RowFilter = string.Empty;
            }
            else
            {
                _dtItem.DefaultView.RowFilter = string.Format(
                    "item_no like '%{0}%' or item_subno like '%{0}%' or item_name like '%{0}%'", key);
            }
        }

        /// <summary>
        /// 勾选立即提交到数据行
        /// </summary>
        private void gvList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box click leaves the cell dirty until focus moves. Committing at once writes
            // the tick into the row before a filter change or OK reads it.
            if (gvList.IsCurrentCellDirty)
            {
                gvList.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// 回车确定、Esc 取消；表格中空格切换当前行的勾选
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
            // Space toggles only while the grid has focus, so spaces typed in the filter box still
            // reach it.
            if (keyData == Keys.Space && this.ActiveControl == gvList && gvList.CurrentRow != null)
            {
                ToggleRow(gvList.CurrentRow.Index);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void gvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the check box column are skipped because the clicks on the box
            // already toggle it there.
            if (e.RowIndex >= 0 && e.ColumnIndex != col_sel.Index) ToggleRow(e.RowIndex);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Any pending cell edit is pushed into the table before the rows are read.
            gvList.EndEdit();
            _itemNoList.Clear();
            // This walks _dtItem.Rows, not the filtered view, so rows ticked earlier but now
            // hidden by the filter are still returned.
            foreach (DataRow row in _dtItem.Rows)
            {
                // A DBNull or non-bool value counts as unticked.
                if (row["sel"] is bool && (bool)row["sel"])
                {
                    _itemNoList.Add(SIString.TryStr(row["item_no"]).Trim());
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _itemNoList.Clear();
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void ToggleRow(int rowIndex)
        {
            // The bound DataRowView maps the grid index to the right table row even while a filter
            // hides rows.
            DataRowView drv = gvList.Rows[rowIndex].DataBoundItem as DataRowView;
            if (drv == null) return;
            // Null or non-bool counts as false, so toggling it gives true.
            drv["sel"] = !(drv["sel"] is bool && (bool)drv["sel"]);
            // The row edit is committed so btnOK_Click sees the new value.
            drv.EndEdit();
            // The row is repainted so the check box shows the change immediately.
            gvList.InvalidateRow(rowIndex);
        }

        /// <summary>
        /// RowFilter 中的单引号和通配符转义
        /// </summary>
        private static string EscapeFilter(string value)
        {
            // The characters *, %, [ and ] are wrapped in brackets so they match literally, and a
            // single quote is doubled so it cannot end the filter's string literal; for example,
            // a'b* becomes a''b[*].
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
