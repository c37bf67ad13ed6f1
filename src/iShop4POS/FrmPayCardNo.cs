/*
 * Collects a check or credit card number, an amount and a memo in a modal dialog, and hands them
 * back through read-only properties. The constructor fills in the due amount as the default
 * payment. Enter moves the focus from number to amount to memo and then confirms; Esc cancels.
 * Confirm copies the inputs into the fields only after both checks pass, so a caller should read
 * ReturnId, payAmt and ReturnMemo only when IsCancel is false.
 */
using System;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 支票、信用卡付款：输入支票号或卡号、付款金额和备注
    /// </summary>
    public partial class FrmPayCardNo : FrmBase
    {
        private decimal _amt;
        /// <summary>
        /// Starts true so a window closed by its title bar, without going through Confirm, still
        /// reads as cancelled.
        /// </summary>
        private bool _isCancel = true;
        private string _returnId = string.Empty;
        private string _returnMemo = string.Empty;
        private decimal _payAmt;

        /// <summary>
        /// 是否取消付款（Esc 或关闭窗体时为 true）
        /// </summary>
        public bool IsCancel { get { return _isCancel; } }
        /// <summary>
        /// 支票号或卡号
        /// </summary>
        public string ReturnId { get { return _returnId; } }
        /// <summary>
        /// 备注
        /// </summary>
        public string ReturnMemo { get { return _returnMemo; } }
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal payAmt { get { return _payAmt; } }

        /// <param name="title">标题（支票付款/信用卡付款）</param>
        /// <param name="tip">号码输入提示</param>
        /// <param name="amt">待付金额</param>
        public FrmPayCardNo(string title, string tip, decimal amt)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            lblTitle.Text = title;
            lblTip.Text = tip;
            _amt = amt;
            lblDue.Text = "待付金额：" + amt.ToString(RetailGlobal.PosSaleAmtPoint);
            // Pre-filling the full due amount lets the cashier pay all of it with Enter presses
            // alone.
            txtAmt.Text = amt.ToString(RetailGlobal.PosSaleAmtPoint);
        }

        #region 事件
        private void FrmPayCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Marked handled so the key is not also processed by the focused text box.
                    e.Handled = true;
                    // 号码、金额输入框按 Enter 移到下一栏，备注栏按 Enter 确认
                    if (txtCardNo.Focused)
                    {
                        txtAmt.Focus();
                        txtAmt.SelectAll();
                    }
                    else if (txtAmt.Focused)
                    {
                        txtMemo.Focus();
                    }
                    else
                    {
                        Confirm();
                    }
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    Cancel();
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }
        #endregion

        #region 方法
        private void Confirm()
        {
            string cardNo = txtCardNo.Text.Trim();
            if (cardNo == string.Empty)
            {
                // The prompt text doubles as the error message, so it matches whichever number
                // prompt the caller passed in.
                MessageBox.Show(lblTip.Text, RetailGlobal.AppTitle);
                txtCardNo.Focus();
                return;
            }

            decimal amount;
            // 金额必须大于 0 且不超过待付金额（卡类付款不找零）
            if (!decimal.TryParse(txtAmt.Text.Trim(), out amount) || amount <= 0 || amount > _amt)
            {
                MessageBox.Show(Language.GetString("#0069"), RetailGlobal.AppTitle);
                txtAmt.Focus();
                txtAmt.SelectAll();
                return;
            }

            _returnId = cardNo;
            _payAmt = amount;
            _returnMemo = txtMemo.Text.Trim();
            _isCancel = false;
            // Setting DialogResult closes a dialog shown with ShowDialog; the fields are written
            // first so the caller sees them once it returns.
            this.DialogResult = DialogResult.OK;
        }

        private void Cancel()
        {
            _isCancel = true;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
