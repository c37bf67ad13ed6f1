/*
 * Builds the cashier's reconciliation and handover report. On load, the period runs from midnight
 * today to the moment the window opened. LoadAccount queries RetailGlobal.Bll for each payment
 * method's amount, the non-trade income and outgo records, stored-value top-ups and cash-drawer
 * opens. Each figure goes through AddLine into both the grid and _prtLines, and the expected cash
 * is kept in _cashAmt. Typing a counted amount shows the difference against that expected cash.
 * PrintAccount prints a copy of _prtLines plus the counted cash, and logging out confirms, prints,
 * then sets IsLogout before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 收银对账与交班：按付款方式汇总本收银员当天的收款（sale.db），可打印，交班后退出
    /// </summary>
    public partial class FrmAccount : FrmBase
    {
        /// <summary>
        /// Stays false unless btnLogout_Click gets confirmation; cancel resets it to false, so a
        /// caller sees true only after a confirmed handover.
        /// </summary>
        private bool _isLogout = false;
        /// <summary>
        /// 是否已交班（调用方据此回到登录界面）
        /// </summary>
        public bool IsLogout { get { return _isLogout; } }

        /// <summary>
        /// Both bounds are fixed once in Load, and LoadAccount uses them for every query and for
        /// the printed header.
        /// </summary>
        private DateTime _dtFrom;
        private DateTime _dtTo;
        /// <summary>
        /// 应交现金
        /// </summary>
        private decimal _cashAmt = 0m;
        /// <summary>
        /// 打印用的对账行
        /// </summary>
        private List<string> _prtLines = new List<string>();

        public FrmAccount()
        {
            InitializeComponent();
        }

        #region 事件
        private void FrmAccount_Load(object sender, EventArgs e)
        {
            // A sale made after the window opened falls outside the period.
            _dtFrom = DateTime.Today;
            _dtTo = DateTime.Now;
            // A load failure is shown but does not close the window; rows added before the
            // exception stay in the grid, and _cashAmt stays 0 if the failure came before it was
            // computed.
            try
            {
                LoadAccount();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            txtCash.Focus();
        }

        private void FrmAccount_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter goes to handover (which still asks for confirmation), Esc cancels, and F5
            // prints without leaving.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                btnLogout.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnPrint.PerformClick();
            }
        }

        private void txtCash_TextChanged(object sender, EventArgs e)
        {
            decimal cash;
            // The difference is counted minus expected, so counting 480 against an expected 500
            // shows -20.00; empty or non-numeric text leaves only the label prefix.
            if (decimal.TryParse(txtCash.Text.Trim(), out cash))
                lblDiff.Text = "差额：" + (cash - _cashAmt).ToString("0.00");
            else
                lblDiff.Text = "差额：";
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintAccount();
        }

        private void btnLogout_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定交班并退出当前收银员吗？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // Printing runs before the result is set; a print error is shown inside PrintAccount
            // and the handover still completes.
            PrintAccount();
            _isLogout = true;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _isLogout = false;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 读本地销售库，填对账表
        /// </summary>
        private void LoadAccount()
        {
            string branchNo = RetailGlobal.BranchNo;
            string cashierId = RetailGlobal.CashierNo;
            gvAccount.Rows.Clear();
            // Both lists are cleared first so a repeated call does not duplicate rows; the four
            // header lines added next go only to the printout, never to the grid.
            _prtLines.Clear();
            _prtLines.Add("收银员：" + cashierId + " " + RetailGlobal.CashierName);
            _prtLines.Add("从：" + _dtFrom.ToString("yyyy-MM-dd HH:mm"));
            _prtLines.Add("到：" + _dtTo.ToString("yyyy-MM-dd HH:mm"));
            // The separator is PrtLen characters long, or 32 when PrtLen is zero or negative.
            _prtLines.Add(new string('-', RetailGlobal.PrtLen > 0 ? RetailGlobal.PrtLen : 32));

            // 各付款方式净收款（销售减退货）
            decimal rmbAmt = 0m;
            foreach (t_bd_payment_info pay in RetailGlobal.Bll.GetPaymentInfo(""))
            {
                decimal amt = RetailGlobal.Bll.GetPayWayAmount(branchNo, cashierId, pay.pay_way, _dtFrom, _dtTo);
                // The cash amount is captured before the zero check, so it always feeds _cashAmt;
                // any method whose amount is zero, cash included, gets no line.
                if (pay.pay_way == "RMB") rmbAmt = amt;
                if (amt == 0m) continue;
                AddLine(pay.pay_name, amt.ToString("0.00"));
            }

            // 非交易收支（现金）
            decimal fjyIn = 0m, fjyOut = 0m;
            foreach (TempModel tm in RetailGlobal.Bll.FJYRecord(branchNo, cashierId, _dtFrom, _dtTo))
            {
                // A record whose SellWay is "-" is outgo, added to fjyOut and shown negated (50
                // prints as -50.00); every other SellWay counts as income.
                if (tm.SellWay == "-")
                {
                    fjyOut += tm.Sale_Money;
                    AddLine("支出:" + tm.PayWay + "(" + tm.PayCount.ToString() + ")", (-tm.Sale_Money).ToString("0.00"));
                }
                else
                {
                    fjyIn += tm.Sale_Money;
                    AddLine("收入:" + tm.PayWay + "(" + tm.PayCount.ToString() + ")", tm.Sale_Money.ToString("0.00"));
                }
            }

            // Both lines appear even when zero. The drawer-open count is taken for DateTime.Today
            // rather than for the period bounds.
            AddLine("储值卡充值", RetailGlobal.Bll.GetMOYAmount(branchNo, cashierId, _dtFrom, _dtTo).ToString("0.00"));
            AddLine("开钱箱次数", RetailGlobal.Bll.GetOpenCashBoxNumber(cashierId, DateTime.Today).ToString());

            // Expected cash is cash sales plus non-trade income minus non-trade outgo, e.g. 1200 +
            // 100 - 50 = 1250.00; top-ups are not included.
            _cashAmt = rmbAmt + fjyIn - fjyOut;
            AddLine("应交现金", _cashAmt.ToString("0.00"));

            // 联网时取后台记录的现金，便于核对
            if (ThreadPosOnline.IsOnline)
            {
                // Any error from the server is swallowed, so a failed fetch only omits the line;
                // SumRMB is read from the first row only when that table exists and has rows.
                try
                {
                    DataSet ds = RetailGlobal.ServerBll.GetPayCash(branchNo, cashierId, _dtFrom, _dtTo);
                    if (ds != null && ds.Tables.Contains("t_rm_rmbcash_info") && ds.Tables["t_rm_rmbcash_info"].Rows.Count > 0)
                    {
                        AddLine("后台现金", SIString.TryDec(ds.Tables["t_rm_rmbcash_info"].Rows[0]["SumRMB"]).ToString("0.00"));
                    }
                }
                catch
                {
                }
            }
            // Only the end time is shown because the period always starts today.
            lblInfo.Text = "收银员：" + cashierId + " " + RetailGlobal.CashierName + "    " + _dtFrom.ToString("yyyy-MM-dd HH:mm") + " 至 " + _dtTo.ToString("HH:mm");
        }

        /// <summary>
        /// Every report line after the header passes through here, which keeps the grid and the
        /// printout in the same order.
        /// </summary>
        private void AddLine(string name, string value)
        {
            gvAccount.Rows.Add(name, value);
            _prtLines.Add(name + "：" + value);
        }

        /// <summary>
        /// 打印对账单
        /// </summary>
        private void PrintAccount()
        {
            try
            {
                // Works on a copy so that adding counted cash and the print time never grows
                // _prtLines; F5 followed by handover prints two reports from the same base lines.
                List<string> lines = new List<string>(_prtLines);
                // Counted cash and the difference are printed only when something was typed. The
                // difference is copied from lblDiff as shown, so unparsable text prints a blank
                // value.
                if (txtCash.Text.Trim() != "")
                {
                    lines.Add("实点现金：" + txtCash.Text.Trim());
                    lines.Add(lblDiff.Text);
                }
                lines.Add("打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // Open, clear, header, lines, send and close run in this order; an exception at
                // any step jumps to the message box and skips ClosePrinter.
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader("收银对账单");
                Gfunc.PrintAtOnce(lines);
                Gfunc.SendToPrint();
                RetailGlobal.PosPrinter.ClosePrinter();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }
        #endregion
    }
}
