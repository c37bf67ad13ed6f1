/*
 * Dialog for picking which lines of an original sale to return, and how many of each. Load adds
 * one grid row per list entry, in list order and all ticked, and starts each return quantity at
 * the line's sale_qnty. OK checks every ticked row against its source_qnty. Only after all rows
 * pass does it write flags and quantities back into the caller's list objects, which the caller
 * reads together with IsCancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 单据退货：选择要退的商品行和数量。
    /// 直接改传入的列表：选中的行 item_flag = "1"、sale_qnty = 退货数量，未选的行 item_flag = "0"（调用方跳过）。
    /// </summary>
    public partial class FrmReturnSelectPLU : FrmBase
    {
        /// <summary>
        /// This is the caller's own list, changed in place by btnOk_Click; list item i must stay
        /// grid row i.
        /// </summary>
        private List<t_rm_saleflow> _listFlow;

        /// <summary>
        /// Stays true unless OK succeeds.
        /// </summary>
        private bool _isCancel = true;
        /// <summary>
        /// 是否取消
        /// </summary>
        public bool IsCancel { get { return _isCancel; } }

        public FrmReturnSelectPLU(List<t_rm_saleflow> listFlow)
        {
            InitializeComponent();
            _listFlow = listFlow;
        }

        #region 事件
        private void FrmReturnSelectPLU_Load(object sender, EventArgs e)
        {
            foreach (t_rm_saleflow flow in _listFlow)
            {
                // 原单行没有商品名称，按商品编码从本地商品资料取
                string itemName = flow.item_name;
                if (string.IsNullOrEmpty(itemName))
                {
                    // A failed lookup is swallowed and the row shows an empty name.
                    try
                    {
                        t_rm_saleflow item = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, flow.item_no, 1, false, "0");
                        if (item != null) itemName = item.item_name;
                    }
                    catch
                    {
                    }
                }
                // Cells follow the column order; quantities show up to three decimals, so 3
                // displays as "3" and 2.5 as "2.5".
                gvFlow.Rows.Add(true, flow.item_no, itemName, flow.sale_price.ToString("0.00"),
                    flow.source_qnty.ToString("0.###"), flow.sale_qnty.ToString("0.###"));
            }
            if (gvFlow.Rows.Count > 0)
            {
                gvFlow.CurrentCell = gvFlow.Rows[0].Cells[colQty.Index];
            }
            gvFlow.Focus();
        }

        /// <summary>
        /// 表格自己会吃掉回车（编辑时提交并下移），所以回车、Esc 在这里先截下
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                btnOk.PerformClick();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                btnCancel.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            // 全选/全不选切换
            gvFlow.EndEdit();
            // EndEdit commits a pending checkbox edit so it is counted. If every row is ticked,
            // all are cleared; if any row is unticked, all get ticked.
            bool allChecked = true;
            foreach (DataGridViewRow row in gvFlow.Rows)
            {
                if (!Convert.ToBoolean(row.Cells[colSel.Index].Value)) allChecked = false;
            }
            foreach (DataGridViewRow row in gvFlow.Rows)
            {
                row.Cells[colSel.Index].Value = !allChecked;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            gvFlow.EndEdit();
            // Quantities are gathered first, so one bad row returns before any list item is
            // touched.
            decimal[] qntys = new decimal[_listFlow.Count];
            bool anySel = false;
            for (int i = 0; i < _listFlow.Count; i++)
            {
                DataGridViewRow row = gvFlow.Rows[i];
                if (!Convert.ToBoolean(row.Cells[colSel.Index].Value)) continue;
                decimal qty;
                // 退货数量须大于 0 且不超过可退数量
                if (!decimal.TryParse(Convert.ToString(row.Cells[colQty.Index].Value), out qty)
                    || qty <= 0 || qty > _listFlow[i].source_qnty)
                {
                    // The message shows a 1-based row number. For example, with source_qnty 2, an
                    // entry of 0.5 or 2 passes, while 0, 2.5 or unparsable text stops here and
                    // puts the cursor in that cell.
                    MessageBox.Show("第 " + (i + 1).ToString() + " 行退货数量不对，应在 0 与可退数量之间。", RetailGlobal.AppTitle);
                    gvFlow.CurrentCell = row.Cells[colQty.Index];
                    return;
                }
                qntys[i] = qty;
                anySel = true;
            }
            if (!anySel)
            {
                MessageBox.Show("请选择要退货的商品。", RetailGlobal.AppTitle);
                return;
            }
            for (int i = 0; i < _listFlow.Count; i++)
            {
                // Every ticked row passed qty > 0 and unticked rows kept 0, so a positive value
                // means the row is ticked.
                if (qntys[i] > 0)
                {
                    _listFlow[i].item_flag = "1";
                    _listFlow[i].sale_qnty = qntys[i];
                }
                else
                {
                    _listFlow[i].item_flag = "0";
                }
            }
            _isCancel = false;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _isCancel = true;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
