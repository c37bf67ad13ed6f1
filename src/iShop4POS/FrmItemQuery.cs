/*
 * Search dialog over the local item table that matches the typed key against item code, name and
 * barcode. The chosen row's item_no is exposed through itemF5. If the form opens with text already
 * set, Load runs the search straight away. ProcessCmdKey routes Enter, Escape and the arrow keys
 * so the cashier can search, move through the results and confirm without leaving the text box.
 * _lastKey remembers the last searched text, so a second Enter on unchanged text confirms instead
 * of querying again.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 商品查询：按编码、条码或名称模糊查找，选中的商品编码交回收银界面
    /// </summary>
    public partial class FrmItemQuery : FrmBase
    {
        /// <summary>
        /// Only btnOK_Click sets this, and btnCancel_Click resets it to empty.
        /// </summary>
        private string _itemF5 = string.Empty;
        /// <summary>
        /// 选中的商品编码，未选择为 string.Empty
        /// </summary>
        public string itemF5 { get { return _itemF5; } }

        /// <summary>
        /// Starts as null so the first Enter in the text box always queries, even for empty text,
        /// because null never equals "".
        /// </summary>
        private string _lastKey = null;

        public FrmItemQuery()
        {
            InitializeComponent();
        }

        /// <param name="text">打开时即查询的内容</param>
        public FrmItemQuery(string text)
        {
            InitializeComponent();
            // The text is set before Load runs, which is what lets FrmItemQuery_Load search
            // immediately.
            txtKey.Text = text;
        }

        #region 事件
        private void FrmItemQuery_Load(object sender, EventArgs e)
        {
            if (txtKey.Text.Trim().Length > 0)
            {
                QueryItems();
            }
            // With results, focus moves to the grid, so the next Enter takes the confirm branch.
            if (gvList.Rows.Count > 0)
            {
                gvList.Focus();
            }
            else
            {
                txtKey.Focus();
            }
        }

        /// <summary>
        /// 输入框中回车为查询（内容未变且有结果时为选择），表格中回车为选择；上下键在输入框中移动表格行
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                // Enter in the text box queries when the text changed since the last query or when
                // there are no rows. Example: type "abc" and press Enter, which queries and
                // returns 3 rows; pressing Enter again on "abc" then confirms the current row.
                // With zero rows, every Enter queries again.
                if (this.ActiveControl == txtKey && (txtKey.Text.Trim() != _lastKey || gvList.Rows.Count == 0))
                {
                    QueryItems();
                    if (gvList.Rows.Count > 0) gvList.Focus();
                }
                else
                {
                    // This is also reached from the grid. If there is no current row, btnOK_Click
                    // just puts focus back in the text box.
                    btnOK.PerformClick();
                }
                return true;
            }
            if (keyData == Keys.Escape)
            {
                btnCancel.PerformClick();
                return true;
            }
            if ((keyData == Keys.Down || keyData == Keys.Up) && this.ActiveControl == txtKey && gvList.Rows.Count > 0)
            {
                // With no current row the step starts at row 0; otherwise it moves by one.
                // Example: on row 0, Up gives -1, which the range check below ignores, so the
                // selection stays on the first row.
                int row = gvList.CurrentRow == null ? 0 : gvList.CurrentRow.Index + (keyData == Keys.Down ? 1 : -1);
                if (row >= 0 && row < gvList.Rows.Count)
                {
                    gvList.CurrentCell = gvList.Rows[row].Cells["col_item_no"];
                }
                // The key is consumed even at either end of the list, so the caret in the text box
                // never moves on Up or Down.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void gvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a header gives RowIndex -1, which is ignored.
            if (e.RowIndex >= 0) btnOK.PerformClick();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (gvList.CurrentRow == null)
            {
                txtKey.Focus();
                return;
            }
            _itemF5 = SIString.TryStr(gvList.CurrentRow.Cells["col_item_no"].Value).Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _itemF5 = string.Empty;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 查询
        /// <summary>
        /// 商品编码、条码、名称包含输入内容的商品（最多 500 行）
        /// </summary>
        private void QueryItems()
        {
            string key = txtKey.Text.Trim();
            // The key is recorded before querying so ProcessCmdKey can compare the next Enter
            // against it.
            _lastKey = key;
            string sql = "select item_no, item_name, unit_no, sale_price from t_bd_item_info " +
                         "where trim(item_no) like @key or item_name like @key " +
                         "or item_no in (select item_no from t_bd_item_barcode where trim(item_barcode) like @key) " +
                         "order by item_no limit 500";
            // The key is wrapped in % on both sides, giving a contains-match on code, name and
            // barcode. An empty key matches every item, up to the 500-row limit.
            DataTable dt = RetailGlobal.Bll.dbPosItem.GetData(sql, new SQLiteParameter("@key", "%" + key + "%"));
            gvList.DataSource = dt;
            // The count shown is the number of rows returned, so it never exceeds 500.
            lblTitle.Text = string.Format("商品查询：共 {0} 个商品（输入编码、条码或名称后回车）", dt.Rows.Count);
        }
        #endregion
    }
}
