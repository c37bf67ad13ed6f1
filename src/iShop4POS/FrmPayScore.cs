/*
 * Lets a cashier pay part of a bill with member points, or give points back on a return, and
 * records the change through the server call. The constructor works out the available points and
 * fills in a suggested amount. Enter or the OK button runs Confirm, which checks the input and
 * calls UpdateVipInfo. Only when that call returns true does it fill ReturnId, ReturnMoney and
 * ReturnMemo and close with OK. Escape or Cancel closes with Cancel and leaves those three at
 * their empty defaults.
 */
using System;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 会员积分付款：输入抵用积分（1 分抵 1 元），在总部冲减会员积分；退货时把积分退回
    /// </summary>
    public partial class FrmPayScore : FrmBase
    {
        private t_rm_vip_info _vipInfo;
        private decimal _amt;
        private PosSaleWay _saleWay;
        /// <summary>
        /// Points available before this payment, fixed at construction; Confirm checks sales
        /// against it and works out the new balance from it.
        /// </summary>
        private decimal _balance;
        private string _returnId = string.Empty;
        private string _returnMemo = string.Empty;
        private decimal _returnMoney;

        /// <summary>
        /// 会员卡 ID
        /// </summary>
        public string ReturnId { get { return _returnId; } }
        /// <summary>
        /// 备注（使用的积分）
        /// </summary>
        public string ReturnMemo { get { return _returnMemo; } }
        /// <summary>
        /// 积分抵用金额
        /// </summary>
        public decimal ReturnMoney { get { return _returnMoney; } }

        /// <param name="vipInfo">当前会员</param>
        /// <param name="amt">待付金额</param>
        /// <param name="saleWay">销售或退货</param>
        public FrmPayScore(t_rm_vip_info vipInfo, decimal amt, PosSaleWay saleWay)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _vipInfo = vipInfo;
            _amt = amt;
            _saleWay = saleWay;
            // 可用积分 = 累计积分 - 已用积分
            _balance = vipInfo.acc_num - vipInfo.dec_num;
            lblTitle.Text = saleWay == PosSaleWay.Return ? "退回会员积分" : "会员积分付款";
            lblInput.Text = "使用积分：";
            lblInfo.Text = string.Format("会员：{0} {1}\n可用积分：{2}\n待付金额：{3}",
                RetailGlobal.IsVipNoInvisible ? "*******" : vipInfo.card_flowno, vipInfo.vip_name,
                _balance.ToString(RetailGlobal.PosSaleAmtPoint), amt.ToString(RetailGlobal.PosSaleAmtPoint));
            // On a sale the suggestion is the smaller of the amount due and the balance, so amt 50
            // with balance 30 gives 30; on a return it is the full amount. A result that is not
            // positive, such as from a balance of -5, is shown as 0.
            decimal defScore = saleWay == PosSaleWay.Return ? amt : Math.Min(amt, _balance);
            txtInput.Text = (defScore > 0 ? defScore : 0).ToString(RetailGlobal.PosSaleAmtPoint);
        }

        #region 事件
        /// <summary>
        /// KeyPreview is set in the designer, so Enter and Escape reach this handler even while the
        /// text box has focus.
        /// </summary>
        private void FrmPayScore_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = true;
                    Confirm();
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void FrmPayScore_Shown(object sender, EventArgs e)
        {
            // Selecting the suggested value lets the first typed digits replace it.
            txtInput.Focus();
            txtInput.SelectAll();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 销售：积分不超过可用积分和待付金额，总部冲减；退货：积分不超过退款金额，总部退回
        /// </summary>
        private void Confirm()
        {
            decimal score;
            // Text that does not parse, zero, negatives and anything above the amount due are
            // refused in both modes, and the form stays open for another try.
            if (!decimal.TryParse(txtInput.Text.Trim(), out score) || score <= 0 || score > _amt)
            {
                MessageBox.Show(Language.GetString("#0359"), RetailGlobal.AppTitle);
                txtInput.SelectAll();
                return;
            }

            bool isReturn = _saleWay == PosSaleWay.Return;
            if (!isReturn && score > _balance)
            {
                MessageBox.Show(Language.GetString("#0358"), RetailGlobal.AppTitle);
                txtInput.SelectAll();
                return;
            }

            // 冲减为正，退回为负
            decimal decNum = isReturn ? -score : score;
            bool result;
            try
            {
                result = RetailGlobal.ServerBll.UpdateVipInfo(_vipInfo.card_id, _vipInfo.card_flowno, _vipInfo.card_type,
                    _balance - decNum, decNum, RetailGlobal.BranchNo, RetailGlobal.CashierNo);
            }
            catch (Exception ex)
            {
                // A thrown error here, or a false result below, leaves the return values unset and
                // the dialog open.
                MessageBox.Show(Language.GetString("#0579") + "\n" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (!result)
            {
                MessageBox.Show(Language.GetString("#03592"), RetailGlobal.AppTitle);
                return;
            }

            _returnId = _vipInfo.card_id;
            _returnMoney = score;
            _returnMemo = string.Format("{0}积分{1}", isReturn ? "退回" : "使用", score.ToString(RetailGlobal.PosSaleAmtPoint));
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
