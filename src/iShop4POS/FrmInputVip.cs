/*
 * Dialog that turns the typed text into a member card id held in CardNo. Enter and the OK button
 * both run GetCardNo, while Escape and Cancel close with DialogResult.Cancel. GetCardNo first
 * passes the input through CommonMethod.GetCardNo and looks up the result. It then closes with OK
 * on every path except when the cashier cancels the multi-match picker.
 */
using System;
using System.Data;
using System.Windows.Forms;
using iShop4POS.Commen;

namespace iShop4POS
{
    /// <summary>
    /// 会员卡号输入：输入卡号、卡面号或手机号，查出会员卡 ID 放在 CardNo
    /// </summary>
    public partial class FrmInputVip : FrmBase
    {
        /// <summary>
        /// Only GetCardNo writes this, so it stays empty if the dialog is cancelled before any
        /// lookup has run.
        /// </summary>
        private string _cardNo = string.Empty;

        /// <summary>
        /// 会员卡 ID；没有输入时为空，总部查询出错时为 "断网状态"
        /// </summary>
        public string CardNo
        {
            get { return _cardNo; }
        }

        public FrmInputVip()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        #region 事件
        private void FrmInputVip_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = true;
                    GetCardNo();
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            GetCardNo();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 按输入查会员卡：一张直接取，几张时选择，没有时原样返回输入（由调用处提示未找到）
        /// </summary>
        private void GetCardNo()
        {
            // Empty input counts as "no member": the dialog still closes with OK and CardNo is
            // empty, so callers must check the value, not just DialogResult.
            string strInput = CommonMethod.GetCardNo(txtCardNo.Text.Trim());
            if (string.IsNullOrEmpty(strInput))
            {
                _cardNo = string.Empty;
                this.DialogResult = DialogResult.OK;
                return;
            }

            try
            {
                // 在线时查总部，断网时 ServerBll 改查本机会员资料
                DataTable dtVip = RetailGlobal.ServerBll.GetListVipCard(strInput, false, "");
                // When several cards match, the cashier picks one. Cancelling the picker selects
                // the text for retyping and leaves this dialog open.
                if (dtVip != null && dtVip.Rows.Count > 1)
                {
                    FrmVipSelect frm = new FrmVipSelect(dtVip, false);
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        txtCardNo.SelectAll();
                        return;
                    }
                    _cardNo = frm.CardNo;
                }
                else if (dtVip != null && dtVip.Rows.Count == 1)
                {
                    // With exactly one match, the trimmed card_id column becomes the result.
                    _cardNo = dtVip.Rows[0]["card_id"].ToString().Trim();
                }
                else
                {
                    // With a null table or no rows, CardNo holds the normalized input itself
                    // rather than an id that was looked up.
                    _cardNo = strInput;
                }
            }
            catch
            {
                // Any exception ends up here and the dialog still closes with OK, so callers
                // compare CardNo with this marker string to tell a failed lookup apart.
                _cardNo = "断网状态";
            }
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
