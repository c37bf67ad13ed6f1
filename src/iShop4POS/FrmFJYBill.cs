// 非交易收支单：现金收入(+)/支出(-)记入本机 t_rm_payflow，并上传总部
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    public partial class FrmFJYBill : FrmBase
    {
        public FrmFJYBill()
        {
            InitializeComponent();
            // Replaces the designer's placeholder caption with the application title.
            this.Text = RetailGlobal.AppTitle;
        }

        #region 事件

        private void FrmFJYBill_Load(object sender, EventArgs e)
        {
            // Input starts in the item box; the income option is already checked by the designer.
            txtItem.Focus();
        }

        private void FrmFJYBill_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Handled plus SuppressKeyPress keeps Enter from reaching the focused control
                    // as a key press.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    // Enter saves only from the amount box or the OK button. Elsewhere it moves
                    // forward in tab order, e.g. from txtItem (tab index 5) to txtAmt (7), since
                    // labels take no focus.
                    if (txtAmt.Focused || btnOK.Focused)
                    {
                        SaveBill();
                    }
                    else
                    {
                        this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    }
                    break;
                case Keys.Escape:
                    // Esc cancels without saving, the same as the exit button.
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveBill();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region 方法

        private void SaveBill()
        {
            // Study mode blocks the save before any input is checked.
            if (RetailGlobal.IsStudyFlag)
            {
                MessageBox.Show(string.Format(Language.GetString("#813"), "非交易收入"), RetailGlobal.AppTitle);
                return;
            }
            string item = txtItem.Text.Trim();
            if (item == string.Empty)
            {
                MessageBox.Show("请输入收支项目！", RetailGlobal.AppTitle);
                txtItem.Focus();
                return;
            }
            decimal amt;
            // The amount must parse and be positive. Direction comes from sell_way, so an expense
            // is entered as a positive number.
            if (!decimal.TryParse(txtAmt.Text.Trim(), out amt) || amt <= 0)
            {
                MessageBox.Show("请输入正确的金额！", RetailGlobal.AppTitle);
                txtAmt.Focus();
                txtAmt.SelectAll();
                return;
            }
            // Math.Round on a decimal uses banker's rounding: 12.345 becomes 12.34 and 12.346
            // becomes 12.35.
            amt = Math.Round(amt, 2);

            t_rm_payflow pay = new t_rm_payflow();
            // All amount fields get the same value because the single currency used has coin_rate
            // 1.
            pay.flow_id = 1;
            // flow_no ties the local row, the log entry and the upload together.
            pay.flow_no = Gfunc.GetFlowNo();
            pay.branch_no = RetailGlobal.StoreNo;
            pay.sell_way = rbOut.Checked ? '-' : '+';
            pay.sale_amount = amt;
            pay.pay_way = "RMB";
            pay.pay_name = "人民币";
            pay.coin_no = "RMB";
            pay.coin_rate = 1;
            pay.pay_amount = amt;
            pay.convert_amt = amt;
            pay.card_id = string.Empty;
            pay.card_no = string.Empty;
            pay.vip_no = string.Empty;
            pay.oper_date = DateTime.Now;
            pay.oper_id = RetailGlobal.CashierNo;
            pay.counter_no = SIString.TryStr(RetailGlobal.CounterNo).Trim();
            pay.sale_man = SIString.TryStr(RetailGlobal.SaleMan).Trim();
            pay.memo = item;
            pay.voucher_no = string.Empty;
            pay.shift_no = RetailGlobal.ShiftNumber;
            pay.posid = RetailGlobal.PosId;

            try
            {
                // The local save must succeed first. On failure the method returns before
                // SetFlowNo runs and before anything is uploaded.
                RetailGlobal.Bll.SaveFJYBill(pay);
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败：" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            Gfunc.SetFlowNo();
            // The log line reads like "非交易支出 <item> 12.34", keyed by the saved flow number.
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, pay.flow_no,
                string.Format("非交易{0} {1} {2}", pay.sell_way == '-' ? "支出" : "收入", item, amt.ToString("0.00")), 1);

            // 上传总部；失败时本机记录仍在
            string msg = "保存成功！";
            try
            {
                // A false return and an exception are both reported as partial success; the local
                // row is kept.
                if (!RetailGlobal.ServerBll.SaveFJYBill(ToTable(pay)))
                {
                    msg = "已保存到本机，上传总部失败！";
                }
            }
            catch (Exception ex)
            {
                msg = "已保存到本机，上传总部失败：" + ex.Message;
            }
            MessageBox.Show(msg, RetailGlobal.AppTitle);

            // Past the local save, the form clears and stays open for the next bill; a save never
            // sets DialogResult to OK.
            txtItem.Text = string.Empty;
            txtAmt.Text = string.Empty;
            rbIn.Checked = true;
            txtItem.Focus();
        }

        /// <summary>
        /// 上传用的一行表，列名同 t_rm_payflow
        /// </summary>
        private static DataTable ToTable(t_rm_payflow pay)
        {
            // Only the listed columns are sent; pay_name, convert_amt, card_id, card_no, vip_no
            // and voucher_no are left out.
            DataTable dt = new DataTable("t_rm_payflow");
            dt.Columns.Add("flow_id", typeof(decimal));
            dt.Columns.Add("flow_no", typeof(string));
            dt.Columns.Add("branch_no", typeof(string));
            dt.Columns.Add("sell_way", typeof(string));
            dt.Columns.Add("sale_amount", typeof(decimal));
            dt.Columns.Add("pay_way", typeof(string));
            dt.Columns.Add("coin_no", typeof(string));
            dt.Columns.Add("coin_rate", typeof(decimal));
            dt.Columns.Add("pay_amount", typeof(decimal));
            dt.Columns.Add("oper_date", typeof(DateTime));
            dt.Columns.Add("oper_id", typeof(string));
            dt.Columns.Add("counter_no", typeof(string));
            dt.Columns.Add("sale_man", typeof(string));
            dt.Columns.Add("memo", typeof(string));
            dt.Columns.Add("shift_no", typeof(string));
            dt.Columns.Add("posid", typeof(string));
            // Values must follow the column order above. sell_way is turned into a string to fit
            // its string column.
            dt.Rows.Add(pay.flow_id, pay.flow_no, pay.branch_no, pay.sell_way.ToString(), pay.sale_amount, pay.pay_way, pay.coin_no,
                pay.coin_rate, pay.pay_amount, pay.oper_date, pay.oper_id, pay.counter_no, pay.sale_man, pay.memo, pay.shift_no, pay.posid);
            return dt;
        }

        #endregion
    }
}
