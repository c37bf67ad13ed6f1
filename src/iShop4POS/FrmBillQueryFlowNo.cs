/*
 * Looks up a receipt by number in two steps. QueryBill loads the store's sale lines and payment
 * lines, fills both grids and records the number in _shownFlowNo; confirming copies that number to
 * FlowNo. The first Enter queries, and a second Enter confirms if the text has not changed, while
 * any edit makes the next Enter query again. btnOk also queries when no matching receipt is shown
 * and closes only on success, and RePrint is true only after OK with the box ticked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 按小票号查单，显示单据内容，可选重打小票
    /// </summary>
    public partial class FrmBillQueryFlowNo : FrmBase
    {
        #region 属性
        private string _flowNo = "";
        /// <summary>
        /// 查到的小票号
        /// </summary>
        public string FlowNo { get { return _flowNo; } }

        /// <summary>
        /// Starts true and becomes false only when btnOk succeeds.
        /// </summary>
        private bool _isCancel = true;
        /// <summary>
        /// 是否取消
        /// </summary>
        public bool IsCancel { get { return _isCancel; } }

        /// <summary>
        /// 是否重打小票
        /// </summary>
        public bool RePrint { get { return !_isCancel && chkRePrint.Checked; } }
        #endregion

        /// <summary>
        /// 已显示在表格中的小票号；再按回车即确认
        /// </summary>
        private string _shownFlowNo = "";

        public FrmBillQueryFlowNo()
        {
            InitializeComponent();
        }

        #region 事件
        private void FrmBillQueryFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                // 第一次回车查单，单据已显示时再回车确认
                if (_shownFlowNo != "" && _shownFlowNo == txtFlowNo.Text.Trim())
                    btnOk.PerformClick();
                else
                    btnQuery.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryBill();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both sides are trimmed, so text " 123 " matches a shown "123" without querying
            // again.
            if (_shownFlowNo == "" || _shownFlowNo != txtFlowNo.Text.Trim())
            {
                if (!QueryBill()) return;
            }
            _flowNo = _shownFlowNo;
            _isCancel = false;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _isCancel = true;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// 查单并显示商品行与付款行
        /// </summary>
        private bool QueryBill()
        {
            string flowNo = txtFlowNo.Text.Trim();
            // Cleared before anything can fail, so an empty, failed or not-found query leaves no
            // stale rows and nothing Enter or OK could confirm.
            _shownFlowNo = "";
            gvSale.Rows.Clear();
            gvPay.Rows.Clear();
            if (flowNo == "")
            {
                txtFlowNo.Focus();
                return false;
            }
            List<t_rm_saleflow> listSale;
            List<t_rm_payflow> listPay;
            try
            {
                listSale = RetailGlobal.Bll.GetListSaleFlow(RetailGlobal.StoreNo, flowNo);
                listPay = RetailGlobal.Bll.GetListPayFlow(RetailGlobal.StoreNo, flowNo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }
            // A receipt needs both sale lines and payment lines; if either list is empty it counts
            // as not found, and the text is selected for retyping.
            if (listSale.Count == 0 || listPay.Count == 0)
            {
                MessageBox.Show(Language.GetString("#0189"), RetailGlobal.AppTitle);
                txtFlowNo.SelectAll();
                txtFlowNo.Focus();
                return false;
            }
            foreach (t_rm_saleflow flow in listSale)
            {
                gvSale.Rows.Add(flow.item_no, flow.sale_price.ToString("0.00"), flow.sale_qnty.ToString("0.###"), flow.sale_money.ToString("0.00"));
            }
            // The total sums payment amounts, not sale amounts; the cashier comes from the first
            // payment row, which exists because empty lists returned above.
            decimal total = 0m;
            foreach (t_rm_payflow pay in listPay)
            {
                gvPay.Rows.Add(pay.pay_way, pay.pay_amount.ToString("0.00"), pay.oper_date.ToString("yyyy-MM-dd HH:mm:ss"));
                total += pay.pay_amount;
            }
            lblInfo.Text = "收银员：" + listPay[0].oper_id + "    合计：" + total.ToString("0.00");
            // Set last, after both grids are filled, so only a fully displayed receipt can be
            // confirmed.
            _shownFlowNo = flowNo;
            return true;
        }
    }
}
