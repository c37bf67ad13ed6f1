// 储值卡现金充值：卡号 → 总部余额 → 充值金额 → 总部记账，打印充值小票
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using iShop4POS.MODEL;
using iShop4POS.Commen;

namespace iShop4POS
{
    public partial class FrmSavCardAdd : FrmBase
    {
        #region 字段

        /// <summary>
        /// 当前查到的储值卡，未查到时为 null
        /// </summary>
        private t_rm_vip_info _vipInfo = null;

        /// <summary>
        /// 总部余额
        /// </summary>
        private decimal _balance = 0m;

        #endregion

        /// <summary>
        /// Replaces the designer's caption with the application title.
        /// </summary>
        public FrmSavCardAdd()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        #region 事件

        private void FrmSavCardAdd_Load(object sender, EventArgs e)
        {
            // Masks the typed card number when the global setting hides member numbers.
            if (RetailGlobal.IsVipNoInvisible)
            {
                txtCardNo.UseSystemPasswordChar = true;
            }
            // Starts with no card loaded, so the first save forces a query.
            CleanDisplay();
            txtCardNo.Focus();
        }

        private void FrmSavCardAdd_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form before the focused control.
            switch (e.KeyCode)
            {
                case Keys.F1:
                    ReadIcCard();
                    break;
                case Keys.F2:
                    QueryCard();
                    break;
                // In the card box, Enter looks the card up and, on success, moves to the amount
                // with its text selected; from any other control it runs the charge.
                // SuppressKeyPress keeps the box from also receiving the key.
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    if (txtCardNo.Focused)
                    {
                        if (QueryCard())
                        {
                            txtAmt.Focus();
                            txtAmt.SelectAll();
                        }
                    }
                    else
                    {
                        SaveAdd();
                    }
                    break;
                case Keys.Escape:
                    // Closes the dialog the same way the exit button does.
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
            SaveAdd();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void txtCardNo_TextChanged(object sender, EventArgs e)
        {
            // 改了卡号要重新查询
            if (_vipInfo != null)
            {
                // Dropping the loaded card makes SaveAdd query again, so a charge never goes to a
                // card that no longer matches the box. Clearing the box at the end of SaveAdd also
                // passes through here.
                CleanDisplay();
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// A null _vipInfo marks that no valid card is loaded; SaveAdd relies on this.
        /// </summary>
        private void CleanDisplay()
        {
            _vipInfo = null;
            _balance = 0m;
            lblVipName.Text = string.Empty;
            lblCardType.Text = string.Empty;
            lblBalance.Text = string.Empty;
        }

        /// <summary>
        /// IC 卡：从读卡器读卡号
        /// </summary>
        private void ReadIcCard()
        {
            // Without the IC card setting, F1 only moves focus to the card box.
            if (RetailGlobal.VipSavCardType != "IC卡")
            {
                txtCardNo.Focus();
                return;
            }
            if (RetailGlobal.CardReadWirter == null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return;
            }
            // The cashier must confirm before the reader is used; Cancel leaves the box unchanged.
            if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            string cardNo = string.Empty;
            try
            {
                // Lets pending window messages run before the blocking reader call.
                Application.DoEvents();
                cardNo = RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            // After a reader exception cardNo is still empty, so this message follows the error
            // message.
            if (string.IsNullOrEmpty(cardNo))
            {
                MessageBox.Show(Language.GetString("#0110"), RetailGlobal.AppTitle);
                return;
            }
            // Setting the text fires TextChanged; the lookup then runs as if the number had been
            // typed.
            txtCardNo.Text = cardNo;
            if (QueryCard())
            {
                txtAmt.Focus();
                txtAmt.SelectAll();
            }
        }

        /// <summary>
        /// 到总部查储值卡及余额
        /// </summary>
        private bool QueryCard()
        {
            // Clearing first means every failed path below returns with no card loaded.
            CleanDisplay();
            string strNum = txtCardNo.Text.Trim();
            if (strNum == string.Empty)
            {
                MessageBox.Show(Language.GetString("#0352"), RetailGlobal.AppTitle);
                txtCardNo.Focus();
                return false;
            }
            // The trimmed input goes through CommonMethod.GetCardNo before the server lookup.
            strNum = CommonMethod.GetCardNo(strNum);

            DataTable dtVip = null;
            try
            {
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
            // When several cards match, the cashier picks one in FrmVipSelect; closing it without
            // OK ends the query.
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

            // Builds the card object for the chosen card_id from the table; a null result counts
            // as not found.
            t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(cardId, dtVip);
            if (vipInfo == null)
            {
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                return false;
            }
            // Only cards with status '0' can be charged.
            if (vipInfo.card_status != '0')
            {
                MessageBox.Show("该卡不是正常状态，不能充值！", RetailGlobal.AppTitle);
                return false;
            }

            _vipInfo = vipInfo;
            // The queried balance later serves as the receipt's old balance and as the base of the
            // IC card's new balance.
            _balance = SIString.TryDec(vipInfo.residual_amt);
            lblVipName.Text = SIString.TryStr(vipInfo.vip_name).Trim();
            lblCardType.Text = SIString.TryStr(vipInfo.type_name).Trim();
            lblBalance.Text = _balance.ToString("0.00");
            return true;
        }

        /// <summary>
        /// 充值：IC 卡按现金记账并把新余额写入卡内，其他卡由总部加余额
        /// </summary>
        private void SaveAdd()
        {
            // Queries on demand when no card is loaded, for example after the number was edited; a
            // failed query ends the save.
            if (_vipInfo == null && !QueryCard())
            {
                return;
            }
            decimal addAmt;
            // Rejects unparsable text and any amount of zero or below.
            if (!decimal.TryParse(txtAmt.Text.Trim(), out addAmt) || addAmt <= 0)
            {
                MessageBox.Show("请输入正确的充值金额！", RetailGlobal.AppTitle);
                txtAmt.Focus();
                txtAmt.SelectAll();
                return;
            }
            if (MessageBox.Show(string.Format("确认给卡 {0} 充值 {1}？", _vipInfo.card_flowno, addAmt.ToString("0.00")),
                RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }

            // One flow number ties together the server booking, the local pay record, the log
            // entry and the receipt.
            string flowNo = Gfunc.GetFlowNo();
            decimal oldAmt = _balance;
            decimal newAmt;
            // The IC path needs both the IC setting and a reader; otherwise the server alone
            // computes the balance.
            bool isIcCard = RetailGlobal.VipSavCardType == "IC卡" && RetailGlobal.CardReadWirter != null;
            try
            {
                if (isIcCard)
                {
                    // Example: a balance of 12.34 plus 50.00 gives 62.34, which becomes "623400"
                    // in ten-thousandths before Gfunc.Encrypt; the long cast drops anything finer.
                    newAmt = oldAmt + addAmt;
                    string strRemain = Gfunc.Encrypt(((long)(newAmt * 10000)).ToString());
                    // A false result stops the save before anything is recorded locally.
                    if (!RetailGlobal.ServerBll.SavCardAddAmtByRMB(RetailGlobal.StoreNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber,
                        flowNo, _vipInfo.card_id, _vipInfo.card_flowno, addAmt, strRemain, addAmt))
                    {
                        MessageBox.Show("充值失败！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                else
                {
                    string mess = string.Empty;
                    // Here the server returns the new balance; a non-empty mess is shown, and the
                    // save continues.
                    newAmt = RetailGlobal.ServerBll.SavCardAddAmt(RetailGlobal.BranchNo, _vipInfo.card_id, _vipInfo.card_flowno,
                        addAmt, flowNo, RetailGlobal.CashierNo, RetailGlobal.IsStudyFlag, ref mess);
                    if (!string.IsNullOrEmpty(mess))
                    {
                        MessageBox.Show(mess, RetailGlobal.AppTitle);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from either server call ends the save, so none of the local steps
                // below run.
                MessageBox.Show("远程连接出错,详细信息如下：\r\n" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            // Reached only after the server step, so the local pay record, flow number update,
            // card write, log and receipt all follow a server booking.
            SaveLocalPay(flowNo, addAmt);
            Gfunc.SetFlowNo();

            if (isIcCard)
            {
                // 卡内余额与总部同步
                try
                {
                    // Prompts before writing the card. A failed write is reported, but the server
                    // charge stays.
                    MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle);
                    Application.DoEvents();
                    RetailGlobal.CardReadWirter.SetCardAmt(_vipInfo.card_id, newAmt);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("总部已充值，写卡失败：" + ex.Message, RetailGlobal.AppTitle);
                }
            }

            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, flowNo,
                string.Format("储值卡充值 卡号{0} 金额{1}", _vipInfo.card_flowno, addAmt.ToString("0.00")), 1);

            // Print shows its own errors, so a printing failure does not undo the charge.
            Print(flowNo, addAmt, oldAmt, newAmt);

            MessageBox.Show(string.Format("充值成功！当前余额：{0}", newAmt.ToString("0.00")), RetailGlobal.AppTitle);

            // Clearing the card box fires TextChanged; the explicit CleanDisplay then resets state
            // either way, ready for the next card.
            txtAmt.Text = string.Empty;
            txtCardNo.Text = string.Empty;
            CleanDisplay();
            txtCardNo.Focus();
        }

        /// <summary>
        /// 本机记一笔现金收款（memo 以"储值卡充值"开头，对账时 GetMOYAmount 按此统计）
        /// </summary>
        private void SaveLocalPay(string flowNo, decimal addAmt)
        {
            t_rm_payflow pay = new t_rm_payflow();
            // A single cash line: sale and pay amounts both equal the charged amount at coin rate
            // 1, so a 50.00 charge records 50.00 paid.
            pay.flow_id = 1;
            pay.flow_no = flowNo;
            pay.branch_no = RetailGlobal.StoreNo;
            pay.sell_way = 'A';
            pay.sale_amount = addAmt;
            pay.pay_way = "RMB";
            pay.coin_no = "RMB";
            pay.coin_rate = 1;
            pay.pay_amount = addAmt;
            pay.card_id = _vipInfo.card_id;
            pay.vip_no = _vipInfo.card_flowno;
            pay.oper_date = DateTime.Now;
            pay.oper_id = RetailGlobal.CashierNo;
            pay.counter_no = SIString.TryStr(RetailGlobal.CounterNo).Trim();
            pay.sale_man = SIString.TryStr(RetailGlobal.SaleMan).Trim();
            pay.memo = "储值卡充值" + _vipInfo.card_flowno;
            pay.shift_no = RetailGlobal.ShiftNumber;
            // A failure is only reported; the server charge is not undone and SaveAdd carries on.
            try
            {
                RetailGlobal.Bll.SaveFJYBill(pay);
            }
            catch (Exception ex)
            {
                MessageBox.Show("总部已充值，本机记录失败：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 打印充值小票
        /// </summary>
        private void Print(string flowNo, decimal addAmt, decimal oldAmt, decimal newAmt)
        {
            List<string> lines = new List<string>();
            lines.Add("交易类型:储值卡充值");
            lines.Add("单    号:" + flowNo);
            lines.Add("卡    号:" + _vipInfo.card_flowno);
            lines.Add("会员名称:" + SIString.TryStr(_vipInfo.vip_name).Trim());
            lines.Add("充值金额:" + addAmt.ToString("0.00"));
            lines.Add("原 余 额:" + oldAmt.ToString("0.00"));
            lines.Add("现 余 额:" + newAmt.ToString("0.00"));
            lines.Add("收 银 员:" + RetailGlobal.CashierNo);
            lines.Add("时    间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            try
            {
                // Runs the Gfunc print steps in order between opening and closing the printer; an
                // error at any step is shown and skips the steps after it.
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader("储值卡充值");
                Gfunc.PrintAtOnce(lines);
                Gfunc.SendToPrint();
                RetailGlobal.PosPrinter.ClosePrinter();
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        #endregion
    }
}
