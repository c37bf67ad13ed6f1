/*
 * Lists the salespeople from a table given to the constructor in a read-only grid and returns the
 * chosen one's ID and name through SaleMan and SaleName. Double-click, the select button and the
 * Return key all reach selectSaleMan, which closes the dialog with OK, while the cancel button and
 * Escape close it with Cancel. Both paths set the two fields, so callers read them after
 * ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 营业员列表
    /// </summary>
    internal partial class FrmSalerList : FrmBase
    {
        /// <summary>
        /// Bound to the grid in the Load handler; it stays null when the parameterless constructor
        /// is used.
        /// </summary>
        private System.Data.DataTable dtSource;
        private string _saleMan;
        /// <summary>
        /// 营业员ID
        /// </summary>
        public string SaleMan { get { return _saleMan; } }
        private string _saleName;
        /// <summary>
        /// 营业员姓名
        /// </summary>
        public string SaleName { get { return _saleName; } }
        public FrmSalerList()
        {
            InitializeComponent();
        }

        public FrmSalerList(System.Data.DataTable dt)
        {
            InitializeComponent();
            this.dtSource = dt;
        }

        #region 事件
        private void FrmSalerList_Load(object sender, EventArgs e)
        {
            //调出明细列表显示
            gvSalerList.DataSource = dtSource;
            gvSalerList.EditMode = DataGridViewEditMode.EditOnEnter;
            // The lookups by column name expect the bound table to provide sale_id, sale_name and
            // sale_status columns.
            gvSalerList.Columns["sale_id"].HeaderCell.Value = "营业员编号";
            gvSalerList.Columns["sale_id"].MinimumWidth = 100;
            gvSalerList.Columns["sale_id"].Width = 100;

            gvSalerList.Columns["sale_name"].HeaderCell.Value = "营业员名称";
            gvSalerList.Columns["sale_name"].MinimumWidth = 120;
            gvSalerList.Columns["sale_name"].Width = 120;

            gvSalerList.Columns["sale_status"].HeaderCell.Value = "营业员状态";
            gvSalerList.Columns["sale_status"].MinimumWidth = 100;
            gvSalerList.Columns["sale_status"].Width = 100;
            //表头显示居中
            gvSalerList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            gvSalerList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // ReadOnly overrides the EditOnEnter mode set above, so no cell can be edited.
            gvSalerList.ReadOnly = true;
            foreach (DataGridViewColumn dvc in gvSalerList.Columns)
            {
                dvc.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            btn_Enter.Focus();
        }

        private void FrmSalerList_Activated(object sender, EventArgs e)
        {
            gvSalerList.ImeMode = ImeMode.Off;
        }

        /// <summary>
        /// KeyPreview is on, so Return and Escape reach this handler before the focused control
        /// sees them.
        /// </summary>
        private void FrmSalerList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btn_Enter.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btn_Cancel.PerformClick();
            }
        }

        private void gvSalerList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.selectSaleMan();
        }

        private void btn_Enter_Click(object sender, EventArgs e)
        {
            selectSaleMan();
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            //取消时去除之前的营业员选择
            this._saleMan = "9999";
            // Cancel does not keep an earlier pick: it overwrites both values with the same
            // fallback pair that selectSaleMan uses when no row is readable.
            this._saleName = "默认营业员";
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// 选择营业员
        /// </summary>
        public void selectSaleMan()
        {
            // With no current row, as with an empty table, the result falls back to the ID "9999"
            // and the default name.
            if (gvSalerList.CurrentRow != null && gvSalerList.CurrentRow.Index >= 0)
            {
                // A DBNull ID is not null, so it passes this check and ToString gives an empty
                // string.
                if (gvSalerList.Rows[gvSalerList.CurrentRow.Index].Cells["sale_id"].Value != null)
                {
                    this._saleMan = gvSalerList.Rows[gvSalerList.CurrentRow.Index].Cells["sale_id"].Value.ToString();
                    this._saleName = gvSalerList.Rows[gvSalerList.CurrentRow.Index].Cells["sale_name"].Value.ToString();

                }
                else
                {
                    this._saleMan = "9999";
                    this._saleName = "默认营业员";
                }
            }
            else
            {
                this._saleMan = "9999";
                this._saleName = "默认营业员";
            }
            // Reached on every branch, so the dialog closes with OK whether a row was read or the
            // fallback was set.
            this.DialogResult = DialogResult.OK;
        }
    }
}
