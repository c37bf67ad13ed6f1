/*
 * Handles stored-value card tenders in three modes: paying, reversing a payment on the current
 * sale, and refunding a return to the card. In pay mode the cashier types or reads a card number.
 * FindCard looks the card up on the server, SetCard records its id, number and balance, and
 * Confirm charges the amount. In the other two modes the constructor fixes the card id and amount,
 * and the Shown handler loads the card through LoadCard. Confirm sends one signed amount to
 * SavCardPlusAmt and reports the absolute result through SavCardAmt and SavMoney. The _cardId,
 * _cardNo and _balance fields are shared by all these methods, and in pay mode TextChanged clears
 * them whenever the card number is edited.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using iShop4POS.Commen;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 储值卡付款、取消储值卡付款、退货退回储值卡：余额和扣款都在总部（ServerBll.SavCardPlusAmt）
    /// </summary>
    public partial class FrmPaySavCard : FrmBase
    {
        /// <summary>
        /// Set once in the constructor; decides the title, whether the inputs are editable, the
        /// sign of the amount sent and which checks Confirm runs.
        /// </summary>
        private SavPayState _state;
        /// <summary>
        /// Upper limit for a payment; in cancel and refund modes it is only the fixed amount shown.
        /// </summary>
        private decimal _amt;
        private string _cardId = string.Empty;
        private string _cardNo = string.Empty;
        private decimal _balance;
        /// <summary>
        /// Filled only after a successful password prompt in FindCard and reset on each lookup; it
        /// stays empty in cancel and refund modes.
        /// </summary>
        private string _password = string.Empty;
        private decimal _savCardAmt;
        private string _savCardId = string.Empty;
        private decimal _savMoney;
        private decimal _svpMoney;

        /// <summary>
        /// 本次储值卡发生金额（正数）；取消或失败时为 0
        /// </summary>
        public decimal SavCardAmt { get { return _savCardAmt; } }
        /// <summary>
        /// 储值卡 ID
        /// </summary>
        public string SavCardId { get { return _savCardId; } }
        /// <summary>
        /// 储值余额部分的金额
        /// </summary>
        public decimal SavMoney { get { return _savMoney; } }
        /// <summary>
        /// 储值项目部分的金额（总部只返回一个发生额，这里为 0）
        /// </summary>
        public decimal SvpMoney { get { return _svpMoney; } }

        /// <param name="state">PayAmt 付款；PayCancel 取消本单付款；BackAmt 退货退回</param>
        /// <param name="amt">金额</param>
        /// <param name="cardNo">PayCancel、BackAmt 时的储值卡 ID</param>
        /// <param name="saleFlows">本单商品</param>
        public FrmPaySavCard(SavPayState state, decimal amt, string cardNo, List<t_rm_saleflow> saleFlows)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            // _state must be set before txtCardNo.Text is assigned below, so that TextChanged sees
            // a non-pay mode and leaves _cardId alone.
            _state = state;
            _amt = amt;
            txtAmt.Text = amt.ToString(RetailGlobal.PosSaleAmtPoint);
            switch (state)
            {
                case SavPayState.PayCancel:
                    lblTitle.Text = "取消储值卡付款";
                    break;
                case SavPayState.BackAmt:
                    lblTitle.Text = "退回储值卡";
                    break;
                default:
                    lblTitle.Text = "储值卡付款";
                    break;
            }
            if (state != SavPayState.PayAmt)
            {
                // 取消和退回只针对原来的卡和金额
                _cardId = SIString.TryStr(cardNo).Trim();
                txtCardNo.Text = _cardId;
                txtCardNo.ReadOnly = true;
                txtAmt.ReadOnly = true;
            }
        }

        #region 事件
        private void FrmPaySavCard_Shown(object sender, EventArgs e)
        {
            if (_state != SavPayState.PayAmt)
            {
                // Loading waits for Shown so the form is already visible while the server call
                // runs.
                LoadCard();
                btnOK.Focus();
            }
            else
            {
                txtCardNo.Focus();
            }
        }

        private void FrmPaySavCard_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = true;
                    // In pay mode, Enter in the card box looks the card up; anywhere else it
                    // confirms, and Confirm itself falls back to a lookup if no card is held yet.
                    if (_state == SavPayState.PayAmt && txtCardNo.Focused)
                    {
                        FindCard();
                    }
                    else
                    {
                        Confirm();
                    }
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    CancelPay();
                    break;
            }
        }

        private void txtCardNo_TextChanged(object sender, EventArgs e)
        {
            // 改了卡号就要重新查卡
            if (_state == SavPayState.PayAmt && _cardId != string.Empty)
            {
                _cardId = string.Empty;
                _cardNo = string.Empty;
                _balance = 0;
                lblInfo.Text = string.Empty;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelPay();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 付款：按输入（IC 卡时为空则读卡）查总部储值卡，几张时选择，需要时验密码
        /// </summary>
        private void FindCard()
        {
            string strInput = txtCardNo.Text.Trim();
            // When the box is empty and the configured card type is IC card, the number is read
            // from the card reader instead.
            if (strInput == string.Empty && RetailGlobal.VipSavCardType == "IC卡")
            {
                if (RetailGlobal.CardReadWirter == null)
                {
                    MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                    return;
                }
                try
                {
                    // Lets pending window messages run before the reader call.
                    Application.DoEvents();
                    strInput = SIString.TryStr(RetailGlobal.CardReadWirter.GetCardId()).Trim();
                }
                catch (Exception ex)
                {
                    // After a reader error strInput is still empty, so the no-card message below
                    // is shown as well.
                    MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                }
                if (strInput == string.Empty)
                {
                    MessageBox.Show(Language.GetString("#0110"), RetailGlobal.AppTitle);
                    return;
                }
            }
            strInput = CommonMethod.GetCardNo(strInput);
            if (string.IsNullOrEmpty(strInput))
            {
                MessageBox.Show(Language.GetString("#0352"), RetailGlobal.AppTitle);
                return;
            }

            DataTable dtCard;
            try
            {
                dtCard = RetailGlobal.ServerBll.GetListVipCard(strInput, true, "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetString("#0111") + "\n" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (dtCard == null)
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (dtCard.Rows.Count == 0)
            {
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                txtCardNo.SelectAll();
                return;
            }

            DataRow row = dtCard.Rows[0];
            // Several matching cards go to a selection dialog and the chosen card_id is matched
            // back to its row. A cancelled choice, or an id with no row, ends the lookup with no
            // card set.
            if (dtCard.Rows.Count > 1)
            {
                List<t_rm_vip_info> listVipInfo = new List<t_rm_vip_info>();
                foreach (DataRow dr in dtCard.Rows)
                {
                    t_rm_vip_info vipInfo = new t_rm_vip_info();
                    vipInfo.card_id = dr["card_id"].ToString().Trim();
                    vipInfo.card_flowno = dr["card_no"].ToString().Trim();
                    vipInfo.vip_name = dr["vip_name"].ToString();
                    vipInfo.social_id = dr["social_id"].ToString();
                    vipInfo.residual_amt = dr["residual_amt"].ToString();
                    listVipInfo.Add(vipInfo);
                }
                FrmSavCardSelect frmSelect = new FrmSavCardSelect(listVipInfo);
                if (frmSelect.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(frmSelect.CardId))
                {
                    return;
                }
                row = null;
                foreach (DataRow dr in dtCard.Rows)
                {
                    if (dr["card_id"].ToString().Trim() == frmSelect.CardId)
                    {
                        row = dr;
                        break;
                    }
                }
                if (row == null)
                {
                    return;
                }
            }

            if (!SetCard(row))
            {
                return;
            }

            // 储值卡付款需要密码时，在本机验证卡密码，扣款时总部再验输入的密码
            string cardPass = SIString.TryStr(row["card_pass"]).Trim();
            _password = string.Empty;
            if (RetailGlobal.IsVipSavPosNeedPwd && cardPass != string.Empty)
            {
                FrmInputPwd frmPwd = new FrmInputPwd(cardPass);
                if (frmPwd.ShowDialog() != DialogResult.OK)
                {
                    // Clearing the box fires TextChanged, which drops the card SetCard just
                    // stored, so a cancelled password prompt leaves no card selected.
                    txtCardNo.Text = string.Empty;
                    txtCardNo.Focus();
                    return;
                }
                _password = frmPwd.Password;
            }
            // Focus moves to the amount only after the card is fully accepted.
            txtAmt.Focus();
            txtAmt.SelectAll();
        }

        /// <summary>
        /// 取消和退回：按卡 ID 取总部储值卡
        /// </summary>
        private void LoadCard()
        {
            DataTable dtCard = null;
            try
            {
                // If the call throws, dtCard stays null and the label then shows the same
                // server-error text as a null result.
                dtCard = RetailGlobal.ServerBll.GetSingleVipCard(_cardId, true, "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetString("#0111") + "\n" + ex.Message, RetailGlobal.AppTitle);
            }
            if (dtCard == null || dtCard.Rows.Count == 0)
            {
                lblInfo.Text = dtCard == null ? Language.GetString("#0111") : Language.GetString("#0353");
                // An empty _cardNo makes Confirm return without doing anything, so the dialog can
                // then only be cancelled.
                _cardNo = string.Empty;
                return;
            }
            _cardNo = dtCard.Rows[0]["card_no"].ToString().Trim();
            _balance = SIString.TryDec(dtCard.Rows[0]["residual_amt"]);
            ShowCard(dtCard.Rows[0]);
        }

        /// <summary>
        /// 记下选中的卡（状态须为正常）并显示
        /// </summary>
        private bool SetCard(DataRow row)
        {
            // Only status "0" is accepted; any other status rejects the row before anything is
            // stored.
            if (row["card_status"].ToString().Trim() != "0")
            {
                MessageBox.Show(Language.GetString("#0357"), RetailGlobal.AppTitle);
                return false;
            }
            string cardId = row["card_id"].ToString().Trim();
            string cardNo = row["card_no"].ToString().Trim();
            txtCardNo.Text = cardNo;
            // TextChanged 会清空卡信息，所以在改完输入框后再记
            _cardId = cardId;
            _cardNo = cardNo;
            _balance = SIString.TryDec(row["residual_amt"]);
            ShowCard(row);
            return true;
        }

        private void ShowCard(DataRow row)
        {
            lblInfo.Text = string.Format("姓名：{0}\n{1}{2}", row["vip_name"].ToString().Trim(),
                Language.GetString("#0299"), _balance.ToString(RetailGlobal.PosSaleAmtPoint));
        }

        /// <summary>
        /// 付款扣卡（正数），取消和退回加回卡里（负数）
        /// </summary>
        private void Confirm()
        {
            // In pay mode with no card held yet, the card is looked up first instead of being
            // charged.
            if (_state == SavPayState.PayAmt && _cardId == string.Empty)
            {
                FindCard();
                return;
            }
            if (_cardNo == string.Empty)
            {
                return;
            }

            decimal amount;
            // In pay mode with 100.00 due and a balance of 80.00, "120" fails the due-amount
            // check, "90" fails the balance check and "50" passes; cancel and refund skip both
            // limits.
            if (!decimal.TryParse(txtAmt.Text.Trim(), out amount) || amount <= 0)
            {
                MessageBox.Show(Language.GetString("#0069"), RetailGlobal.AppTitle);
                txtAmt.SelectAll();
                return;
            }
            if (_state == SavPayState.PayAmt)
            {
                if (amount > _amt)
                {
                    MessageBox.Show(Language.GetString("#0069"), RetailGlobal.AppTitle);
                    txtAmt.SelectAll();
                    return;
                }
                if (amount > _balance)
                {
                    MessageBox.Show("储值卡余额不足", RetailGlobal.AppTitle);
                    txtAmt.SelectAll();
                    return;
                }
            }

            // A payment of 50 sends +50 to deduct from the card; a cancel or refund of 30 sends
            // −30 to add it back.
            decimal plusAmt = _state == SavPayState.PayAmt ? amount : -amount;
            string mess = string.Empty;
            decimal result;
            try
            {
                DataTable dtTendVipInfo = RetailGlobal.ServerBll.GetTendVipInfo(_cardId);
                // The server checks the password only in pay mode and only when the POS setting
                // asks for it; cancel and refund send an empty password with that flag false.
                result = RetailGlobal.ServerBll.SavCardPlusAmt(RetailGlobal.BranchNo, _cardId, _cardNo, _password,
                    plusAmt, _state == SavPayState.PayAmt && RetailGlobal.IsVipSavPosNeedPwd, Gfunc.GetFlowNo(), RetailGlobal.CashierNo, RetailGlobal.IsStudyFlag, dtTendVipInfo, ref mess);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetString("#0111") + "\n" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            // -1000 为卡密码错误，0 为没有记账（原因在 mess）
            if (result == -1000)
            {
                MessageBox.Show(Language.GetString("#0262"), RetailGlobal.AppTitle);
                return;
            }
            if (result == 0)
            {
                MessageBox.Show(mess, RetailGlobal.AppTitle);
                return;
            }

            // Abs turns a refund result of −30 into 30, so SavCardAmt stays positive in every
            // mode; SvpMoney is always 0 here, so SavCardAmt equals SavMoney.
            _savMoney = Math.Abs(result);
            _svpMoney = 0;
            _savCardAmt = _savMoney + _svpMoney;
            _savCardId = _cardId;
            this.DialogResult = DialogResult.OK;
        }

        private void CancelPay()
        {
            // Resetting the outputs means a caller reading them after a cancel sees zero amounts
            // and an empty card id.
            _savCardAmt = 0;
            _savMoney = 0;
            _svpMoney = 0;
            _savCardId = string.Empty;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
