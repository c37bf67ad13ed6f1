/*
 * Shows the parked bills in a grid so the cashier can take one back or delete it. The constructor
 * loads the bill list and preselects the first bill. BindBills builds a DataTable whose rows
 * follow _hungBills in order, so CurrentBill can map the grid row index straight back to the list.
 * After the dialog closes, the caller reads GetHungBill, ListSaleFlows and BillCount.
 * ListSaleFlows loads lazily, so each change of _selBill clears the cached rows, and cancel resets
 * the selection and count so callers see nothing picked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 挂单列表：取回或删除一张挂单。
    /// 构造时即读出挂单，默认选中第一张（只有一张时调用方不显示窗口直接取回）；
    /// 取消时 BillCount 置 0。
    /// </summary>
    public partial class FrmHungBill : FrmBase
    {
        /// <summary>
        /// Grid row i shows _hungBills[i]; deletes remove from this list so the two stay aligned
        /// after the next BindBills.
        /// </summary>
        private List<t_rm_hungbill> _hungBills;
        private t_rm_hungbill _selBill;
        /// <summary>
        /// Cache behind ListSaleFlows; null means the rows are loaded again on the next read.
        /// </summary>
        private List<t_rm_saleflow> _listSaleFlows;

        /// <summary>
        /// Set from the list count at construction and after each bind; btnCancel_Click forces it
        /// to 0.
        /// </summary>
        private int _billCount;
        /// <summary>
        /// 挂单数；取消选择后为 0
        /// </summary>
        public int BillCount { get { return _billCount; } }

        /// <summary>
        /// 选中挂单的销售行
        /// </summary>
        public List<t_rm_saleflow> ListSaleFlows
        {
            get
            {
                // Loaded once per selection; btnOK_Click and btnCancel_Click clear the cache so
                // rows of a previously selected bill are not returned.
                if (_listSaleFlows == null)
                {
                    // With no selection, for example after cancel or with zero bills, an empty
                    // list is returned instead of null.
                    _listSaleFlows = _selBill == null ? new List<t_rm_saleflow>() : RetailGlobal.Bll.GetHungBillSaleRow(_selBill.Flow_no);
                }
                return _listSaleFlows;
            }
        }

        public FrmHungBill()
        {
            InitializeComponent();
            _hungBills = RetailGlobal.Bll.GetHungBills();
            _billCount = _hungBills.Count;
            // Preselecting the first bill lets a caller read GetHungBill and ListSaleFlows without
            // showing the form; with zero bills _selBill stays null.
            if (_billCount > 0) _selBill = _hungBills[0];
        }

        /// <summary>
        /// 选中的挂单主档
        /// </summary>
        public t_rm_hungbill GetHungBill()
        {
            return _selBill;
        }

        /// <summary>
        /// 删除选中的挂单（取回后调用）
        /// </summary>
        public int DelHungBill()
        {
            // Returns 0 without calling the business layer when nothing is selected; otherwise it
            // passes on the value DelHungBill returns.
            if (_selBill == null) return 0;
            return RetailGlobal.Bll.DelHungBill(_selBill.Flow_no);
        }

        #region 事件
        private void FrmHungBill_Load(object sender, EventArgs e)
        {
            BindBills();
            gvList.Focus();
        }

        /// <summary>
        /// Enter, Esc and Delete are mapped to the three buttons here; returning true stops the
        /// grid from also acting on the key.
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
            if (keyData == Keys.Delete)
            {
                btnDelete.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void gvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the column header was double-clicked; only data rows take
            // a bill back.
            if (e.RowIndex >= 0) btnOK.PerformClick();
        }

        /// <summary>
        /// 取回当前行的挂单
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            t_rm_hungbill bill = CurrentBill();
            if (bill == null) return;
            _selBill = bill;
            // Drops rows cached for the bill preselected at construction, so ListSaleFlows reloads
            // for the row actually chosen.
            _listSaleFlows = null;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 删除当前行的挂单
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            t_rm_hungbill bill = CurrentBill();
            if (bill == null) return;
            // The default button is No (Button2), so an Enter pressed in the prompt does not
            // delete.
            if (MessageBox.Show(string.Format("确定删除挂单[{0}]吗？", bill.Flow_no), RetailGlobal.AppTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            RetailGlobal.Bll.DelHungBill(bill.Flow_no);
            string logStr = string.Format("删除挂单[{0}]", bill.Flow_no);
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, logStr, logStr, 1);
            // Removing from the list after the delete call keeps list and grid indexes in step
            // once BindBills runs.
            _hungBills.Remove(bill);
            if (_hungBills.Count == 0)
            {
                // With no bills left the dialog closes as Cancel, which also zeroes BillCount.
                btnCancel.PerformClick();
                return;
            }
            BindBills();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _billCount = 0;
            _selBill = null;
            _listSaleFlows = null;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// 挂单列表（数量、金额由挂单明细汇总）
        /// </summary>
        private void BindBills()
        {
            // Rebuilt from _hungBills on each call; qty and amt are sums over each bill's sale
            // rows, e.g. rows of 1 and 2 pieces worth 5.00 and 8.00 give qty 3.00 and amt 13.00.
            DataTable dt = new DataTable();
            dt.Columns.Add("flow_no", typeof(string));
            dt.Columns.Add("sale_man", typeof(string));
            dt.Columns.Add("vip_cardid", typeof(string));
            dt.Columns.Add("qty", typeof(decimal));
            dt.Columns.Add("amt", typeof(decimal));
            foreach (t_rm_hungbill bill in _hungBills)
            {
                decimal qty = 0, amt = 0;
                // One sale-row lookup per bill on every bind.
                foreach (t_rm_saleflow sf in RetailGlobal.Bll.GetHungBillSaleRow(bill.Flow_no))
                {
                    qty += sf.sale_qnty;
                    amt += sf.sale_money;
                }
                dt.Rows.Add(bill.Flow_no, bill.Sale_man, bill.Vip_cardid, qty, amt);
            }
            gvList.DataSource = dt;
            _billCount = _hungBills.Count;
        }

        private t_rm_hungbill CurrentBill()
        {
            // Returns null when there is no current row or its index falls outside the list, so
            // callers just return.
            if (gvList.CurrentRow == null || gvList.CurrentRow.Index < 0 || gvList.CurrentRow.Index >= _hungBills.Count)
            {
                return null;
            }
            return _hungBills[gvList.CurrentRow.Index];
        }
    }
}
