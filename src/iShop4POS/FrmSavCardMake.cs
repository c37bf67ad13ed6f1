// IC 储值卡发卡：按总部卡资料把卡号、余额、密码写入空白 IC 卡
using System;
using System.Data;
using System.Windows.Forms;
using iShop4POS.MODEL;
using iShop4POS.Commen;
using iShop4POS.Device;

namespace iShop4POS
{
    public partial class FrmSavCardMake : FrmBase
    {
        #region 字段

        /// <summary>
        /// 当前查到的储值卡，未查到时为 null
        /// </summary>
        private t_rm_vip_info _vipInfo = null;

        /// <summary>
        /// Balance taken from the queried card's residual_amt and written onto the IC card by
        /// MakeCard. It is cleared together with _vipInfo, so the two always describe the same
        /// card.
        /// </summary>
        private decimal _balance = 0m;

        #endregion

        public FrmSavCardMake()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        #region 事件

        private void FrmSavCardMake_Load(object sender, EventArgs e)
        {
            // The form opens with no card selected, so the first Enter or write runs a query
            // before anything is written.
            CleanDisplay();
            txtCardNo.Focus();
        }

        private void FrmSavCardMake_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    QueryCard();
                    break;
                case Keys.Enter:
                    // With KeyPreview on, the form sees Enter first. Marking it handled and
                    // suppressed keeps the focused control from acting on it as well.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    // Enter in the card-number box only queries and moves focus to the write
                    // button on success. Enter anywhere else writes the card.
                    if (txtCardNo.Focused)
                    {
                        if (QueryCard())
                        {
                            btnOK.Focus();
                        }
                    }
                    else
                    {
                        MakeCard();
                    }
                    break;
                case Keys.Escape:
                    // Setting DialogResult on a modal form closes it.
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryCard();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MakeCard();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void txtCardNo_TextChanged(object sender, EventArgs e)
        {
            // Any edit after a successful query drops the loaded card. This stops a write from
            // using details that belong to a different number.
            if (_vipInfo != null)
            {
                CleanDisplay();
            }
        }

        #endregion

        #region 方法

        private void CleanDisplay()
        {
            _vipInfo = null;
            _balance = 0m;
            lblVipName.Text = string.Empty;
            lblCardType.Text = string.Empty;
            lblBalance.Text = string.Empty;
        }

        /// <summary>
        /// 到总部查储值卡资料
        /// </summary>
        private bool QueryCard()
        {
            // Clearing first means every failed return below leaves _vipInfo null, so MakeCard
            // will query again.
            CleanDisplay();
            string strNum = txtCardNo.Text.Trim();
            if (strNum == string.Empty)
            {
                MessageBox.Show(Language.GetString("#0352"), RetailGlobal.AppTitle);
                txtCardNo.Focus();
                return false;
            }
            // The trimmed input is converted by CommonMethod.GetCardNo before the lookup, so the
            // query may use a different string than the one typed.
            strNum = CommonMethod.GetCardNo(strNum);

            DataTable dtVip = null;
            try
            {
                // A server error is shown to the user and treated as not found.
                dtVip = RetailGlobal.ServerBll.GetListVipCard(strNum, true, "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }
            if (dtVip == null || dtVip.Rows.Count == 0)
            {
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                txtCardNo.SelectAll();
                return false;
            }

            string cardId;
            // When several rows match, the user picks one in FrmVipSelect. Cancelling that dialog
            // aborts with no card loaded.
            if (dtVip.Rows.Count > 1)
            {
                FrmVipSelect frm = new FrmVipSelect(dtVip, true);
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                cardId = frm.CardNo;
            }
            else
            {
                cardId = dtVip.Rows[0]["card_id"].ToString();
            }

            // Builds the model from the row whose card id was chosen. A null result is reported as
            // not found.
            t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(cardId, dtVip);
            if (vipInfo == null)
            {
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                return false;
            }
            // Only status '0' is accepted; every other status refuses the card.
            if (vipInfo.card_status != '0')
            {
                MessageBox.Show("该卡不是正常状态，不能发卡！", RetailGlobal.AppTitle);
                return false;
            }

            _vipInfo = vipInfo;
            _balance = SIString.TryDec(vipInfo.residual_amt);
            lblVipName.Text = SIString.TryStr(vipInfo.vip_name).Trim();
            lblCardType.Text = SIString.TryStr(vipInfo.type_name).Trim();
            // The balance is shown with two decimals; for example, 12.5 is displayed as "12.50".
            lblBalance.Text = _balance.ToString("0.00");
            return true;
        }

        /// <summary>
        /// 制卡并写入卡号、余额、密码
        /// </summary>
        private void MakeCard()
        {
            // The query only runs when no card is loaded yet, because of the short-circuit. If it
            // fails, nothing is written.
            if (_vipInfo == null && !QueryCard())
            {
                return;
            }
            if (RetailGlobal.CardReadWirter == null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }

            string cardId = _vipInfo.card_id.Trim();
            try
            {
                // Pending UI messages are processed after the confirmation box closes, before the
                // device calls block the thread.
                Application.DoEvents();
                IReadWriter rw = RetailGlobal.CardReadWirter;
                // Device writes run in this order: make the card, card id, balance, then the
                // password only if one is set. An exception at any step skips the remaining steps
                // and the log entry.
                rw.MakCard(cardId);
                rw.SetCardId(cardId);
                rw.SetCardAmt(cardId, _balance);
                if (!string.IsNullOrEmpty(_vipInfo.card_pass))
                {
                    rw.SetCardPass(cardId, _vipInfo.card_pass);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("发卡失败：" + ex.Message, RetailGlobal.AppTitle);
                return;
            }

            // The log entry is written only after every device call returns. It records
            // card_flowno rather than card_id.
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, string.Empty,
                string.Format("IC卡发卡 卡号{0} 余额{1}", _vipInfo.card_flowno, _balance.ToString("0.00")), 1);
            MessageBox.Show("发卡成功！", RetailGlobal.AppTitle);

            // Clearing the box resets the form for the next blank card. The explicit CleanDisplay
            // covers the case where the text was already empty, since no TextChanged event fires
            // then.
            txtCardNo.Text = string.Empty;
            CleanDisplay();
            txtCardNo.Focus();
        }

        #endregion
    }
}
