/*
 * Takes a gift voucher number and asks the head-office service for the voucher. The voucher is
 * accepted only if it exists and is neither marked used there nor already recorded in this
 * branch's local payments. The face value and class name from the server record become ReturnMoney
 * and ReturnMemo, and the entered number becomes ReturnId. These are set only on a successful
 * Confirm, so after a cancel they stay empty and zero.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 购物券付款：输入券号，总部查券面额和状态，本机查是否已用过
    /// </summary>
    public partial class FrmPayGWQ : FrmBase
    {
        private string _returnId = string.Empty;
        private string _returnMemo = string.Empty;
        private decimal _returnMoney;

        /// <summary>
        /// 购物券号
        /// </summary>
        public string ReturnId { get { return _returnId; } }
        /// <summary>
        /// 备注（券类别名称）
        /// </summary>
        public string ReturnMemo { get { return _returnMemo; } }
        /// <summary>
        /// 券面额
        /// </summary>
        public decimal ReturnMoney { get { return _returnMoney; } }

        /// <param name="amt">待付金额</param>
        /// <param name="saleFlows">本单商品</param>
        public FrmPayGWQ(decimal amt, List<t_rm_saleflow> saleFlows)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            lblTitle.Text = "购物券付款";
            lblInput.Text = "购物券号：";
            // The due amount is only displayed; Confirm returns the voucher's face value, not this
            // amount.
            lblInfo.Text = "待付金额：" + amt.ToString(RetailGlobal.PosSaleAmtPoint);
        }

        #region 事件
        private void FrmPayGWQ_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // With a single input box, Enter always confirms rather than moving focus.
                    e.Handled = true;
                    Confirm();
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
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
        /// 券须在总部存在、未使用（status 不为 "1"），本机付款流水中也没有
        /// </summary>
        private void Confirm()
        {
            string gwqNo = txtInput.Text.Trim();
            if (gwqNo == string.Empty)
            {
                MessageBox.Show("请输入购物券号", RetailGlobal.AppTitle);
                return;
            }

            WebServicePosInfo.t_rm_gift_certificate gift = null;
            // A failed service call shows the error and leaves the dialog open so the cashier can
            // retry.
            try
            {
                gift = RetailGlobal.ServerBll.GetGiftInfo(gwqNo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetString("#0111") + "\n" + ex.Message, RetailGlobal.AppTitle);
                return;
            }

            if (gift == null)
            {
                MessageBox.Show(string.Format("购物券{0}不存在", gwqNo), RetailGlobal.AppTitle);
                // Selecting the text lets the next keystrokes replace the wrong number.
                txtInput.SelectAll();
                return;
            }
            // Because of the short-circuit, the local usage check runs only when the server status
            // is not "1".
            if (SIString.TryStr(gift.status).Trim() == "1" || RetailGlobal.Bll.CheckQwqUsed(RetailGlobal.BranchNo, gwqNo))
            {
                MessageBox.Show(string.Format(Language.GetString("#0082"), gwqNo), RetailGlobal.AppTitle);
                txtInput.SelectAll();
                return;
            }

            _returnId = gwqNo;
            _returnMoney = gift.gift_money;
            _returnMemo = SIString.TryStr(gift.gift_cls_name).Trim();
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
