// 客户订单：到总部查订单，提货（OperType = "tot"）或退订金（OperType = "ret"）
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    public partial class FrmCusOrderDetail : FrmBase
    {
        #region 字段、属性

        /// <summary>
        /// 查到且未处理的订单，为 null 时不能提货或退订金
        /// </summary>
        private DataRow _order = null;

        /// <summary>
        /// 订单号（订货时的小票号）
        /// </summary>
        public string OldFlowNo { get; private set; }

        /// <summary>
        /// "tot" 提货（订单商品转为当前销售，订金以 DJF 付款）；"ret" 退订金
        /// </summary>
        public string OperType { get; private set; }

        /// <summary>
        /// 订金金额
        /// </summary>
        public decimal OrderAmt { get; private set; }

        /// <summary>
        /// 订单商品
        /// </summary>
        public List<t_rm_saleflow> lstSaleFlow { get; private set; }

        #endregion

        /// <summary>
        /// Starts with empty order data and a non-null item list, so a caller that reads the
        /// properties after a cancel gets empty values, not null.
        /// </summary>
        public FrmCusOrderDetail()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            OldFlowNo = string.Empty;
            OperType = string.Empty;
            lstSaleFlow = new List<t_rm_saleflow>();
        }

        #region 事件

        /// <summary>
        /// Columns must be built once, before CleanDisplay, because the grid is bound by column
        /// later. Calling SetGridViewColumns again would add a second set of columns.
        /// </summary>
        private void FrmCusOrderDetail_Load(object sender, EventArgs e)
        {
            SetGridViewColumns();
            CleanDisplay();
            txtFlowNo.Focus();
        }

        /// <summary>
        /// Enter acts on whichever control has focus. A successful QueryOrder moves focus to
        /// btnTake or btnReturn, so a second Enter acts on the loaded order. F1 and F2 call the
        /// actions directly, and those actions do nothing until a query has loaded an unprocessed
        /// order.
        /// </summary>
        private void FrmCusOrderDetail_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    if (btnTake.Focused)
                    {
                        TakeGoods();
                    }
                    else if (btnReturn.Focused)
                    {
                        ReturnDeposit();
                    }
                    else
                    {
                        QueryOrder();
                    }
                    break;
                case Keys.F1:
                    TakeGoods();
                    break;
                case Keys.F2:
                    ReturnDeposit();
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryOrder();
        }

        private void btnTake_Click(object sender, EventArgs e)
        {
            TakeGoods();
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            ReturnDeposit();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Changing the order number after a successful query discards the loaded order and
        /// disables both buttons. This stops take or return from acting on an order that no longer
        /// matches the typed number. When no order is loaded, the grid and labels are left as they
        /// are.
        /// </summary>
        private void txtFlowNo_TextChanged(object sender, EventArgs e)
        {
            if (_order != null)
            {
                CleanDisplay();
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// AutoGenerateColumns is off, so only these five columns appear. Each column binds by
        /// DataPropertyName to the same-named property of t_rm_saleflow.
        /// </summary>
        private void SetGridViewColumns()
        {
            gvItems.AutoGenerateColumns = false;
            AddColumn("item_no", "商品编码", 110, DataGridViewContentAlignment.MiddleLeft, null);
            AddColumn("item_name", "商品名称", 200, DataGridViewContentAlignment.MiddleLeft, null);
            AddColumn("sale_qnty", "数量", 70, DataGridViewContentAlignment.MiddleRight, RetailGlobal.PosSaleNumPoint);
            AddColumn("sale_price", "单价", 80, DataGridViewContentAlignment.MiddleRight, RetailGlobal.PosSalePrcPoint);
            AddColumn("sale_money", "金额", 80, DataGridViewContentAlignment.MiddleRight, RetailGlobal.PosSaleAmtPoint);
        }

        /// <summary>
        /// A null or empty format leaves the grid's default cell formatting. Otherwise the
        /// RetailGlobal point setting is used as a .NET format string.
        /// </summary>
        private void AddColumn(string name, string header, int width, DataGridViewContentAlignment align, string format)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.DataPropertyName = name;
            col.HeaderText = header;
            col.Width = width;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            col.DefaultCellStyle.Alignment = align;
            if (!string.IsNullOrEmpty(format))
            {
                col.DefaultCellStyle.Format = format;
            }
            gvItems.Columns.Add(col);
        }

        /// <summary>
        /// Restores the rule that both buttons are disabled whenever _order is null. A new list
        /// replaces the old one instead of calling Clear(), so a list handed out or bound earlier
        /// is not emptied.
        /// </summary>
        private void CleanDisplay()
        {
            _order = null;
            OldFlowNo = string.Empty;
            OrderAmt = 0m;
            lstSaleFlow = new List<t_rm_saleflow>();
            lblCusName.Text = string.Empty;
            lblCusTel.Text = string.Empty;
            lblOrdAmt.Text = string.Empty;
            lblOrdDate.Text = string.Empty;
            lblStatus.Text = string.Empty;
            gvItems.DataSource = null;
            btnTake.Enabled = false;
            btnReturn.Enabled = false;
        }

        /// <summary>
        /// 到总部查订单及其商品
        /// </summary>
        private void QueryOrder()
        {
            // Clearing first means every early return below leaves no order selected and both
            // buttons disabled.
            CleanDisplay();
            string flowNo = txtFlowNo.Text.Trim();
            if (flowNo == string.Empty)
            {
                MessageBox.Show("请输入订单号！", RetailGlobal.AppTitle);
                txtFlowNo.Focus();
                return;
            }

            DataTable dt = null;
            try
            {
                dt = RetailGlobal.ServerBll.GetPosCusOrder(flowNo);
            }
            catch (Exception ex)
            {
                // On a remote failure the display stays cleared, so the user can simply query
                // again.
                MessageBox.Show("远程连接出错,详细信息如下：\r\n" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("没有找到该订单！", RetailGlobal.AppTitle);
                txtFlowNo.SelectAll();
                return;
            }

            // Only the first returned row is used as the order header.
            DataRow row = dt.Rows[0];
            lblCusName.Text = SIString.TryStr(row["cus_name"]).Trim();
            lblCusTel.Text = SIString.TryStr(row["cus_tel"]).Trim();
            decimal ordAmt = SIString.TryDec(row["ord_amt"]);
            lblOrdAmt.Text = ordAmt.ToString("0.00");
            DateTime ordDate = SIString.TryDateTime(row["ord_date"], DateTime.MinValue);
            // An unparsable or missing date becomes DateTime.MinValue and is shown blank.
            lblOrdDate.Text = ordDate == DateTime.MinValue ? string.Empty : ordDate.ToString("yyyy-MM-dd");

            // status：0 未提货，1 已提货，2 已退订金
            string status = dt.Columns.Contains("status") ? SIString.TryStr(row["status"]).Trim() : "0";
            // A missing status column, or any value other than "1" or "2", counts as not yet
            // taken.
            switch (status)
            {
                case "1": lblStatus.Text = "已提货"; break;
                case "2": lblStatus.Text = "已退订金"; break;
                default: lblStatus.Text = "未提货"; break;
            }

            string branchNo = dt.Columns.Contains("branch_no") ? SIString.TryStr(row["branch_no"]).Trim() : string.Empty;
            if (branchNo == string.Empty)
            {
                // With no branch_no in the result, items are looked up under the local store
                // number.
                branchNo = RetailGlobal.StoreNo;
            }
            // Items are loaded through RetailGlobal.Bll, not ServerBll. They are loaded before the
            // status check, so a processed order still shows its goods.
            List<t_rm_saleflow> items = RetailGlobal.Bll.GetListSaleFlow(branchNo, flowNo);
            gvItems.DataSource = items;

            // A processed order is displayed, but _order stays null, so both buttons stay disabled
            // and F1 and F2 do nothing.
            if (status == "1" || status == "2")
            {
                MessageBox.Show("该订单" + lblStatus.Text + "，不能再处理！", RetailGlobal.AppTitle);
                return;
            }

            // This is the only place the order state is set, and only for an unprocessed order.
            _order = row;
            OldFlowNo = flowNo;
            OrderAmt = ordAmt;
            lstSaleFlow = items;
            // Taking goods needs at least one item, while a deposit can always be returned. For
            // example, an order with 0 items enables only btnReturn, and focus goes there.
            btnTake.Enabled = items.Count > 0;
            btnReturn.Enabled = true;
            if (btnTake.Enabled)
            {
                btnTake.Focus();
            }
            else
            {
                btnReturn.Focus();
            }
        }

        /// <summary>
        /// 提货：总部记下提货单号（本机当前小票号），商品转为当前销售
        /// </summary>
        private void TakeGoods()
        {
            // Ignores the call, for example from F1, unless an unprocessed order with items is
            // loaded.
            if (_order == null || lstSaleFlow.Count == 0)
            {
                return;
            }
            try
            {
                // The server is updated before OperType is set. A false result is reported as
                // already processed and clears the order, leaving the dialog open.
                if (!RetailGlobal.ServerBll.UpdateCusOrder(Gfunc.GetFlowNo(), OldFlowNo, DateTime.Now))
                {
                    MessageBox.Show("该订单已被处理，不能提货！", RetailGlobal.AppTitle);
                    CleanDisplay();
                    return;
                }
            }
            catch (Exception ex)
            {
                // After a connection error the order stays loaded, so the user can retry with F1
                // or Enter.
                MessageBox.Show("远程连接出错,详细信息如下：\r\n" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            // OperType is set only after the server accepted the take. The caller then reads
            // OldFlowNo, OrderAmt and lstSaleFlow.
            OperType = "tot";
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 退订金：由调用方向总部登记退订
        /// </summary>
        private void ReturnDeposit()
        {
            // Does nothing until a query has loaded an unprocessed order.
            if (_order == null)
            {
                return;
            }
            // Choosing Cancel here leaves the dialog open with the order still loaded.
            if (MessageBox.Show(string.Format("确认退还订单 {0} 的订金 {1}？", OldFlowNo, OrderAmt.ToString("0.00")),
                RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            // No server call is made here; closing with "ret" is the whole action.
            OperType = "ret";
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
