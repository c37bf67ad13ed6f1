/*
 * Shows the candidate promotions in a checkbox grid and returns the ones chosen. Load copies the
 * list into a DataTable in the same order, and grid sorting is turned off, so row i of the table
 * and grid matches item i of the list. OK collects the checked rows by that index and falls back
 * to the current row when none is checked. Cancel empties the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 整单满足的促销活动中选择要执行的活动（可多选；未勾选时取当前行）
    /// </summary>
    public partial class FrmPromotion : FrmBase
    {
        private List<t_rm_plan_master_extend> _listMaster;
        private DataTable _dtPlan;
        private List<t_rm_plan_master_extend> _retListMaster = new List<t_rm_plan_master_extend>();
        /// <summary>
        /// 选中的活动，按列表顺序
        /// </summary>
        public List<t_rm_plan_master_extend> RetListMaster { get { return _retListMaster; } }

        public FrmPromotion(List<t_rm_plan_master_extend> listMaster)
        {
            InitializeComponent();
            // A null list is treated as empty, which gives an empty grid.
            _listMaster = listMaster ?? new List<t_rm_plan_master_extend>();
        }

        #region 事件
        private void FrmPromotion_Load(object sender, EventArgs e)
        {
            _dtPlan = new DataTable();
            _dtPlan.Columns.Add("sel", typeof(bool));
            _dtPlan.Columns.Add("plan_no", typeof(string));
            _dtPlan.Columns.Add("plan_name", typeof(string));
            _dtPlan.Columns.Add("rule_name", typeof(string));
            foreach (t_rm_plan_master_extend model in _listMaster)
            {
                _dtPlan.Rows.Add(false, model.PlanModel.plan_no, model.PlanModel.plan_name,
                    RetailGlobal.Bll.GetPlanRuleName(model.PlanModel.rule_no));
            }
            gvList.DataSource = _dtPlan;
            gvList.CurrentCellDirtyStateChanged += new EventHandler(gvList_CurrentCellDirtyStateChanged);
            gvList.Focus();
        }

        /// <summary>
        /// Commits a checkbox click at once, so the sel value in the table is up to date when Space
        /// or OK reads it.
        /// </summary>
        private void gvList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (gvList.IsCurrentCellDirty)
            {
                gvList.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// 回车确定、Esc 取消、空格切换当前行勾选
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
            // Space flips the flag in the table instead of editing the grid cell, then repaints
            // that row so the grid shows the new value.
            if (keyData == Keys.Space && gvList.CurrentRow != null)
            {
                DataRow row = _dtPlan.Rows[gvList.CurrentRow.Index];
                row["sel"] = !(bool)row["sel"];
                gvList.InvalidateRow(gvList.CurrentRow.Index);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void gvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a text cell confirms; the check column is left out so that toggling
            // a box does not close the form.
            if (e.RowIndex >= 0 && e.ColumnIndex != col_sel.Index) btnOK.PerformClick();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Ends any pending edit so that a box just clicked is counted.
            gvList.EndEdit();
            _retListMaster.Clear();
            for (int i = 0; i < _dtPlan.Rows.Count; i++)
            {
                if ((bool)_dtPlan.Rows[i]["sel"]) _retListMaster.Add(_listMaster[i]);
            }
            // When nothing is checked, only the highlighted row is taken; when there are no rows
            // at all, OK does nothing and the form stays open.
            if (_retListMaster.Count == 0)
            {
                if (gvList.CurrentRow == null) return;
                _retListMaster.Add(_listMaster[gvList.CurrentRow.Index]);
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _retListMaster.Clear();
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
