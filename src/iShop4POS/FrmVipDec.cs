/*
 * A Windows Forms dialog looks up a member card, shows its points balance and the gifts it can
 * buy, and deducts points through RetailGlobal.ServerBll. GetCardId fills the info labels, the two
 * private id fields, the gift grid and the isInit flag. SaveAcc relies on all of them and runs
 * GetCardId itself first when isInit is false. The info labels also act as state, because SaveAcc
 * and Print read the status, end date and balances back from their text. CountAccNum turns checked
 * gift rows into a points total in tbxAcc. After a successful deduction, Print issues a receipt
 * and GetCardId(true) reloads the card from the server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using iShop4POS.MODEL;
using iShop4POS.Commen;

namespace iShop4POS
{
    /// <summary>
    /// Outside code can read the last loaded card only through CardId and CardNo. Inside the form,
    /// GetCardId is the only method that sets their backing fields.
    /// </summary>
    public class FrmVipDec : FrmBase
    {
        /// <summary>
        /// These hold the card id and card face number of the last member loaded. They are cleared
        /// when a lookup is cancelled or finds no member info.
        /// </summary>
        private string _cardId = "";
        private string _cardNo = "";
        /// <summary>
        /// CardId is the id sent to the server with a deduction. CardNo is the card face number
        /// that goes on the receipt, in the confirmation prompt and back into tbxVipno.
        /// </summary>
        public string CardId
        {
            get { return _cardId; }
        }
        public string CardNo
        {
            get { return _cardNo; }
        }
        /// <summary>
        /// The title is set after InitializeComponent, so it replaces the designer text
        /// "FrmVipDec".
        /// </summary>
        public FrmVipDec()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmVipDec_Load(object sender, EventArgs e)
        {
            //..隐藏卡面卡号
            if (RetailGlobal.IsVipNoInvisible)
            {
                // When card numbers are hidden, the typed member number is masked as well.
                tbxVipno.UseSystemPasswordChar = true;
            }
            //..显示数据
            CleanDisplay();
            // The cashier starts in the member number box. Pressing Enter there runs the lookup
            // through FrmVipDec_KeyDown.
            tbxVipno.Focus();
        }

        private void FrmVipDec_Activated(object sender, EventArgs e)
        {
            // The input method is closed on every activation so the amount box takes plain digits.
            tbxAcc.ImeMode = ImeMode.Close;
        }

        /// <summary>
        /// Every shortcut works wherever the focus is, because InitializeComponent sets KeyPreview
        /// to true and the form sees each key before its controls do.
        /// </summary>
        private void FrmVipDec_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)  //..读卡找会员
            {
                // Only IC cards are read by the reader. Other card types are typed into the member
                // number box.
                if (RetailGlobal.VipSavCardType == "IC卡")
                {
                    // CardNoInput only fills tbxVipno and its return value is ignored here. The
                    // cashier still presses F2 or Enter to look the card up.
                    CardNoInput();
                }
                else
                {
                    tbxVipno.Focus();
                }
            }
            else if (e.KeyCode == Keys.F2)  //..查询
            {
                GetCardId(false);
            }
            else if (e.KeyCode == Keys.F3)
            {
                tbxAcc.Focus();
            }
            else if (e.KeyCode == Keys.F4)
            {
                SaveAcc();
            }
            else if (e.KeyCode == Keys.F5)
            {
                dgGoods.Focus();
            }
            else if (e.KeyCode == Keys.F6)
            {
                // Column 0 is read-only, so checks are toggled in code and then recounted.
                if (dgGoods.Rows.Count <= 0) return;
                if (dgGoods.Columns.Count <= 0) return;
                // The row index is kept before CurrentCell is moved to column 0, so the toggle
                // writes to the same row.
                int row = dgGoods.CurrentRow.Index;
                dgGoods.CurrentCell = dgGoods[0, dgGoods.CurrentRow.Index];
                Boolean isChecked = Convert.ToBoolean(dgGoods[0, dgGoods.CurrentRow.Index].Value);
                dgGoods.BeginEdit(true);
                dgGoods[0, row].Value = !isChecked; 
                dgGoods.EndEdit();
                CountAccNum();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (dgGoods.Rows.Count <= 0) return;
                if (dgGoods.Columns.Count <= 0) return;
                // This opens the quantity cell of the current row for editing. Committing a new
                // value raises CellValueChanged on vg_num, which recounts the points.
                dgGoods.CurrentCell = dgGoods["vg_num",dgGoods.CurrentRow.Index];
                dgGoods.BeginEdit(true);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Dispose();
                this.Close();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // KeyPreview routes Enter here first. In the number box it looks up the member and
                // moves to the amount. In the amount box it deducts.
                if (tbxVipno.Focused)
                {
                    GetCardId(false);
                    // Focus moves to the amount box even when the lookup found nothing or was
                    // cancelled. In that case isInit is false, so a following Enter makes SaveAcc
                    // try the lookup again.
                    tbxAcc.Focus();
                }
                else if (tbxAcc.Focused)
                {
                    SaveAcc();
                }
            }
        }

        private void tbxAcc_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            GetCardId(false);
        }

        private void btnDec_Click(object sender, EventArgs e)
        {
            SaveAcc();
        }

        /// <summary>
        /// This builds four receipt lines from CardNo, the member name label, tbxAcc and the
        /// remaining balance label. The lines are then cleared, headed, printed and sent through
        /// Gfunc while the POS printer is open, and the printer is closed at the end.
        /// </summary>
        private void Print()
        {
            string strVipno = string.Format("会员编号：{0}  ",CardNo);
            string strVipName = string.Format("会员名称：{0} ",vip_name.Text);
            // SaveAcc calls Print before GetCardId(true) resets tbxAcc, so this line still holds
            // the deducted amount, whether it was typed or summed by CountAccNum.
            string strNum = string.Format("本次冲减积分：{0}  ", tbxAcc.Text);
            // settle_acc already holds the locally reduced balance when this runs after a
            // deduction.
            string strSum = string.Format("剩余积分：{0}  ", Convert.ToDecimal(settle_acc.Text));

            List<string > strPros = new List<string>();
            strPros.Add(strVipno);
            strPros.Add(strVipName);
            strPros.Add(strNum);
            strPros.Add(strSum);

            //..打开打印机
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            
            //..构建打印信息
            Gfunc.ListWinPrtStrClear();
            Gfunc.PrintHeader(string.Empty);
            Gfunc.PrintAtOnce(strPros);
            Gfunc.SendToPrint();

            RetailGlobal.PosPrinter.ClosePrinter();
        }

        /// <summary>
        /// This is true only after a lookup that loaded a card with status '0' and uses left.
        /// SaveAcc will not deduct without it.
        /// </summary>
        bool isInit = false;

        /// <summary>
        /// Reads the card number from the IC reader into the member number box without querying it.
        /// For other card types it returns true without reading.
        /// </summary>
        private bool CardNoInput()
        {
            // The outer catch reports anything that escapes the inner handling and returns false,
            // so a failing dialog or reader never reaches the caller as an exception.
            try
            {
                string strCardNo = string.Empty;
                if (RetailGlobal.VipSavCardType == "IC卡")
                {
                    // If the cashier cancels this prompt, the method returns false and tbxVipno is
                    // left unchanged.
                    if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                    {
                        return false;
                    }
                    // With no reader object configured, a message is shown and nothing is read.
                    if (RetailGlobal.CardReadWirter == null)
                    {
                        MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                        return false;
                    }
                    try
                    {
                        // This lets the form repaint after the confirmation dialog closes and
                        // before the reader is called.
                        Application.DoEvents();    
                        strCardNo = RetailGlobal.CardReadWirter.GetCardId();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                    }
                    // A read that threw also leaves the number empty, so the cashier sees both the
                    // error and the no-card message.
                    if (string.IsNullOrEmpty(strCardNo))
                    {
                        MessageBox.Show(Language.GetString("#0110"), RetailGlobal.AppTitle);
                        return false;
                    }
                    else
                    {
                        tbxVipno.Text = strCardNo;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }
        /// <summary>
        /// This blanks every info label. It leaves the gift grid, tbxAcc, tbxVipno and the two card
        /// fields alone, so callers that drop a member reset _cardId and _cardNo themselves.
        /// </summary>
        private void CleanDisplay()
        {
            card_id.Text = string.Empty;                //..卡号
            vip_name.Text = string.Empty;               //..会员姓名
            card_type.Text = string.Empty;              //..卡种
            end_date.Text = string.Empty;               //..有效日期
            card_status.Text = string.Empty;            //..状态
            card_flowno.Text = string.Empty;            //..卡面卡号
            acc_num.Text = string.Empty;                //..积分
            dec_num.Text = string.Empty;                //..已用
            ad_num.Text = string.Empty;                 //..调整
            settle_acc.Text = string.Empty;             //..结算
        }
        /// <summary>		
        /// 描述：获取会员信息显示		
        /// 日期：2013-05-27		
        /// </summary>
        private void GetCardId(bool isDec)
        {
            //..初始化是否能冲值
            isInit = false;

            // The typed text is trimmed and then passed through CommonMethod.GetCardNo before it
            // is used in the server query.
            string strNum = tbxVipno.Text.ToString().Trim();
            bool isModCard = false;                 //..是否修改会员

            // Empty input shows a message and returns. The earlier display stays, and isInit is
            // already false.
            if (string.IsNullOrEmpty(strNum))
            {
                MessageBox.Show(Language.GetString("#0352").ToString(), RetailGlobal.AppTitle);
                return;
            }
            strNum = CommonMethod.GetCardNo(strNum);

            // isModCard is false and the third argument is empty. The result may be null or may
            // have zero, one or several card rows.
            DataTable vipTable = RetailGlobal.ServerBll.GetListVipCard(strNum, isModCard, "");

            if (vipTable != null && vipTable.Rows.Count > 0)
            {
                // Several matches open a selection dialog. Cancelling it returns without changing
                // the display.
                if (vipTable.Rows.Count > 1)
                {
                    FrmVipSelect frmVip = new FrmVipSelect(vipTable, isModCard);
                    DialogResult sldr = frmVip.ShowDialog();
                    if (sldr == DialogResult.OK)
                    {
                        strNum = frmVip.CardNo;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // A single match is used directly by its card_id, without opening the
                    // selection dialog.
                    strNum = vipTable.Rows[0]["card_id"].ToString();
                }

                // The chosen card id picks its row out of vipTable. A null result clears the
                // display and both fields, so nothing from the previous member stays usable.
                t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(strNum, vipTable);
                if (vipInfo == null)
                {
                    CleanDisplay();
                    _cardId = "";
                    _cardNo = "";
                    return;
                }
                //..判断是否需要输入会员密码
                if (RetailGlobal.IsVipNeedPwd && !isDec
                    && SIString.TryStr(vipInfo.card_pass).Trim() != string.Empty)
                {
                    // Only Cancel aborts. Any other dialog result lets the lookup continue.
                    FrmInputPwd frm = new FrmInputPwd(vipInfo.card_pass);
                    DialogResult dr = frm.ShowDialog();
                    if (dr == DialogResult.Cancel)
                    {
                        CleanDisplay();
                        _cardId = "";
                        _cardNo = "";
                        return;
                    }
                }
                card_id.Text = vipInfo.card_id;                               //..卡号
                card_flowno.Text = vipInfo.card_flowno;                       //..卡面卡号
                // The private fields always keep the real ids. Only the labels are masked, so the
                // receipt and the lookup box receive the unmasked card face number.
                _cardId = vipInfo.card_id;
                _cardNo = vipInfo.card_flowno;
                if (RetailGlobal.IsVipNoInvisible)
                {
                    card_id.Text = "*********";
                    card_flowno.Text = "*********";
                }
                // Status codes '1', '2' and '3' get named states, and any other character, '0'
                // included, shows as normal. SaveAcc compares this label text with "正常", so the
                // label carries the status check onward.
                switch (vipInfo.card_status)
                {
                    case '1': card_status.Text = "无效"; break;
                    case '2': card_status.Text = "挂失"; break;
                    case '3': card_status.Text = "作废"; break;
                    default: card_status.Text = "正常"; break;
                }
                // A card with no uses left overrides any status text, so SaveAcc rejects it even
                // if its status is '0'.
                if (vipInfo.use_num <= 0)
                {
                    card_status.Text = "超过使用次数";
                }
                vip_name.Text = vipInfo.vip_name.Trim();                      //..会员姓名
                card_type.Text = vipInfo.type_name.Trim();                    //..卡种
                // The end date is kept as yyyy-MM-dd text, which SaveAcc parses back to compare
                // with today.
                end_date.Text = Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");   //..有效日期
                // Both balances go through Convert.ToInt32 before they are formatted with
                // PosSaleAmtPoint, so they are shown and used as whole numbers.
                acc_num.Text = Convert.ToInt32(vipInfo.acc_num).ToString(RetailGlobal.PosSaleAmtPoint);       //..积分
                dec_num.Text = Convert.ToInt32(vipInfo.dec_num).ToString(RetailGlobal.PosSaleAmtPoint);       //..冲减积分
                // The remaining balance is derived from the two displayed texts. For example, 1200
                // earned and 350 used give 850.
                settle_acc.Text = (Convert.ToDecimal(acc_num.Text) - Convert.ToDecimal(dec_num.Text)).ToString(RetailGlobal.PosSaleAmtPoint);    //..结算积分
                ad_num.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);        //..增加积分

                //..显示积分可兑换的商品信息
                DataTable dtGoods;
                
                //..积分在任何情况下均可兑换商品
                dtGoods = RetailGlobal.ServerBll.GetGoodsByVip(RetailGlobal.BranchNo, Convert.ToDecimal(settle_acc.Text));
                
                // Rebinding replaces every row, so checks and edited quantities from the previous
                // list are gone.
                dgGoods.DataSource = dtGoods;            //..积分可兑换的商品信息

                //..冲减积分输入框
                tbxVipno.Text = CardNo;
                tbxAcc.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);

                // When there are gifts, focus goes to the item_no cell of the first row. Otherwise
                // the zero amount is selected so the cashier can type over it.
                if (dtGoods != null && dgGoods.RowCount > 0)
                {
                    int columnIndex = dgGoods.Columns["item_no"].Index;
                    dgGoods.Select();
                    dgGoods.CurrentCell = dgGoods[columnIndex, 0];
                }
                else
                {
                    tbxAcc.SelectAll();
                }
                // The new grid has no checked rows, so manual entry is allowed again.
                tbxAcc.Enabled = true;
                // An invalid or exhausted card stays displayed but never becomes eligible for
                // deduction.
                if (vipInfo.use_num <= 0 || vipInfo.card_status.ToString() != "0")
                {
                    return;
                }

                isInit = true;

            }
            else
            {
                // When nothing matches, the labels and card fields keep the previous member, but
                // isInit stays false, so no deduction can use them.
                MessageBox.Show(Language.GetString("#0353").ToString(), RetailGlobal.AppTitle);
            }
        }
        /// <summary>
        /// The method checks the amount against the card state shown on screen and asks for
        /// confirmation. It then applies the deduction to the labels, sends the checked gifts and
        /// the amount to the server, and on success prints and reloads.
        /// </summary>
        private void SaveAcc()
        {
            // A deduction without a successful lookup first runs one. The second check then stops
            // the deduction if that lookup failed, was cancelled, or found an unusable card.
            if (!isInit)
            {
                GetCardId(false);
            }
            if (isInit)
            {
                string strSettleAcc = tbxAcc.Text.Trim();
                // Focus is moved to the button before validation. The checks that fail move it
                // back to tbxAcc and select the text for correction.
                btnDec.Focus();
                decimal decAcc = new decimal(0);
                // The amount must parse as a decimal. If it does not, the message is shown and
                // nothing else runs.
                if (!decimal.TryParse(tbxAcc.Text, out decAcc))
                {
                    MessageBox.Show(Language.GetString("#0359"), RetailGlobal.AppTitle);
                    tbxAcc.Focus();
                    tbxAcc.SelectAll();
                    return;
                }
                decimal dec;
                if (!decimal.TryParse(tbxAcc.Text, out dec))
                {
                    MessageBox.Show(Language.GetString("#0359"), RetailGlobal.AppTitle);
                    tbxAcc.Focus();
                    tbxAcc.SelectAll();
                    return;
                }
                if (decAcc != dec)
                {
                    MessageBox.Show(Language.GetString("#0355"), RetailGlobal.AppTitle);      //..不能输入小数、特殊符号
                    return;
                }
                // The enabled state tells which source the amount came from. A typed amount must
                // be above zero. A sum from checked gifts may be zero only when VipJfZero allows
                // it.
                if (tbxAcc.Enabled)
                {
                    //..冲减积分必须大于0
                    if (decAcc <= 0)
                    {
                        MessageBox.Show(Language.GetString("#0356"), RetailGlobal.AppTitle);  //..不能小于0
                        tbxAcc.Focus();
                        tbxAcc.SelectAll();
                        return;
                    }
                }
                else
                {
                    //..兑换积分设参：0不可兑换积分
                    if (!RetailGlobal.VipJfZero && decAcc <= 0)
                    {
                        MessageBox.Show(Language.GetString("#0356"), RetailGlobal.AppTitle);  //..不能小于0
                        return;
                    }
                }
                //..会员卡失效或过期不能使用
                if (card_status.Text != "正常" || Convert.ToDateTime(end_date.Text) < DateTime.Today)
                {
                    // This is reached when the status label shows anything but normal, including
                    // the text for a card with no uses left, or when the end date is before today.
                    // A card that is valid through today still passes.
                    MessageBox.Show(Language.GetString("#0357"), RetailGlobal.AppTitle);
                    return;
                }
                //..结算积分<0,不能减少
                if (Convert.ToDecimal(settle_acc.Text) < 0)
                {
                    // A negative remaining balance blocks every deduction, whatever amount was
                    // entered.
                    MessageBox.Show(Language.GetString("#0358"), RetailGlobal.AppTitle);
                    tbxAcc.Focus();
                    tbxAcc.SelectAll();
                    return;
                }
                // The amount may not exceed the remaining balance. For example, with 500
                // remaining, a request for 600 is refused.
                if (Convert.ToDecimal(settle_acc.Text) < Convert.ToDecimal(tbxAcc.Text.Trim()))
                {
                    MessageBox.Show(Language.GetString("#0358"), RetailGlobal.AppTitle);
                    tbxAcc.Focus();
                    tbxAcc.SelectAll();
                    return;
                }
                // The prompt shows the unmasked CardNo. Answering No returns before the study-mode
                // branch and before tbxVipno is reset.
                if (MessageBox.Show(string.Format("是否确认兑换会员[{0}]积分？",CardNo), RetailGlobal.AppTitle, MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                     == DialogResult.No)
                {
                    return;
                }

                //..研究模式不执行任何操作
                if (!RetailGlobal.IsStudyFlag)
                {
                    // The display is updated locally before the server call so that Print shows
                    // the new balance. For example, 1000 earned, 200 used and 300 entered give 500
                    // used and 500 remaining. These figures are formatted with "0.00" rather than
                    // PosSaleAmtPoint.
                    if (card_id.Text != string.Empty && end_date.Text != string.Empty && card_status.Text == "正常")
                    {
                        ad_num.Text = tbxAcc.Text;
                        //..加上冲减积分
                        dec_num.Text = (Convert.ToDecimal(dec_num.Text) + Convert.ToDecimal(ad_num.Text)).ToString("0.00");
                        //..剩余积分
                        settle_acc.Text = (Convert.ToDecimal(acc_num.Text) - Convert.ToDecimal(dec_num.Text)).ToString("0.00");
                    }

                    //..插入会员礼品信息
                    DataTable vipGoods = new DataTable();
                    // The table has the three grid values for each checked gift. It gets the name
                    // t_rm_vip_goods before it is handed to the server.
                    vipGoods.Columns.Add("item_no");
                    vipGoods.Columns.Add("vg_num");
                    vipGoods.Columns.Add("vg_vip_num");

                    Boolean isCheck = false;
                    for (int i = 0; i < dgGoods.Rows.Count; i++)
                    {
                        isCheck = Convert.ToBoolean(dgGoods.Rows[i].Cells[0].Value);
                        if (isCheck)
                        {
                            decimal vgNum = 0;
                            // A null quantity is stored as 1, the same rule CountAccNum uses, so
                            // the stored rows agree with the total shown.
                            if (dgGoods.Rows[i].Cells["vg_num"].Value == DBNull.Value)
                            {
                                vgNum = 1;
                            }
                            else
                            {
                                vgNum = Convert.ToDecimal(dgGoods.Rows[i].Cells["vg_num"].Value.ToString());
                            }
                            // The points stored for each gift come from the vg_vip_num cell that
                            // CountAccNum last wrote.
                            vipGoods.Rows.Add(dgGoods.Rows[i].Cells["item_no"].Value.ToString(),
                                  vgNum,
                                  dgGoods.Rows[i].Cells["vg_vip_num"].Value.ToString());
                        }
                    }
                    // If no row is checked, the table is sent empty and the deduction is based
                    // only on decAcc.
                    vipGoods.TableName = "t_rm_vip_goods";
                    //..插入冲减流水表
                    int result = RetailGlobal.ServerBll.InserGoodsFlow(vipGoods, RetailGlobal.BranchNo,
                                       CardId, RetailGlobal.CashierNo, decAcc);
                    // The server receives the gift table, the branch, the real card id, the
                    // cashier and the parsed amount. Any result above zero counts as success.
                    if (result > 0)
                    {
                        //..打印
                        Print();
                        MessageBox.Show(Language.GetString("#03591"), RetailGlobal.AppTitle);
                        // Reloading with isDec true skips the password prompt and fetches the
                        // balance from the server. It also resets tbxAcc to zero and rebinds the
                        // gift list, which clears all checks.
                        GetCardId(true);
                    }
                    else
                    {
                        // On failure no reload runs, so the labels keep the figures worked out
                        // above until the next lookup.
                        MessageBox.Show(Language.GetString("#03592"), RetailGlobal.AppTitle);
                    }
                }
                // The number box is reset to the card face number so that the next lookup starts
                // from the same member.
                tbxVipno.Text = CardNo;
            }
        }

        /// <summary>
        /// Only edits to the quantity column trigger a recount here. Checkbox toggles are recounted
        /// by their callers. The vg_vip_num values that CountAccNum writes raise this event again,
        /// but for another column, so they do not recurse.
        /// </summary>
        private void dgGoods_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The grid may be empty, for example before any member is loaded. These guards return
            // before any cell is read.
            if (dgGoods.Rows.Count <= 0) return;
            if (dgGoods.Columns.Count <= 0) return;
            // The index of the vg_num column is found through a cell of the changed row and then
            // compared with the column that was edited.
            int columnIndex = dgGoods["vg_num", e.RowIndex].ColumnIndex;

            if (e.ColumnIndex.Equals(columnIndex))
            {
                CountAccNum();
            }
        }
        /// <summary>
        /// This recomputes the visible points column and their sum for every checked gift row. If
        /// any row is checked, the sum replaces the typed amount and tbxAcc is locked. If no row is
        /// checked, tbxAcc is unlocked but its text is kept.
        /// </summary>
        private void CountAccNum()
        {
            // isEdit becomes true as soon as any row is checked, even when that row's base
            // quantity is zero and it adds no points.
            Boolean isEdit = false;
            Boolean isCheck = false;
            decimal sumAcc = 0;
            for (int i = 0; i < dgGoods.Rows.Count; i++)
            {
                isCheck = Convert.ToBoolean(dgGoods.Rows[i].Cells[0].Value);
                if (isCheck)
                {
                    decimal itmNum = 0;
                    if (dgGoods.Rows[i].Cells["vg_num"].Value == DBNull.Value)
                    {
                        // An empty quantity counts as 1, matching the "1" the grid shows for null
                        // cells.
                        itmNum = 1;
                    }
                    else
                    {
                        itmNum = Convert.ToDecimal(dgGoods.Rows[i].Cells["vg_num"].Value.ToString());
                    }
                    // The base points and base quantity come from the hidden columns bound to
                    // vg_vip_num1 and vg_num1. They are read for every checked row.
                    decimal vgVipNum = Convert.ToDecimal(dgGoods.Rows[i].Cells["vg_vip_num1"].Value.ToString());
                    decimal vgNum = Convert.ToDecimal(dgGoods.Rows[i].Cells["vg_num1"].Value.ToString());
                    if (vgNum != 0)
                    {
                        // Points for a checked row are quantity times the base points over the
                        // base quantity, both read from hidden columns. For example, vg_vip_num1 =
                        // 100, vg_num1 = 2 and a quantity of 3 give 150. A row with a zero base
                        // quantity adds nothing but still counts as checked.
                        dgGoods.Rows[i].Cells["vg_vip_num"].Value = (itmNum * vgVipNum) / vgNum;
                        sumAcc = sumAcc + ((itmNum * vgVipNum) / vgNum);
                    }
                    isEdit = true;
                }
            }
            if (isEdit)
            {
                // For example, two checked rows worth 150 and 80 put 230 into tbxAcc, formatted
                // with PosSaleAmtPoint.
                tbxAcc.Text = sumAcc.ToString(RetailGlobal.PosSaleAmtPoint);
                tbxAcc.Enabled = false;
            }
            else
            {
                // When the last row is unchecked, the box is enabled again and still holds the old
                // total. SaveAcc then treats that total as a typed amount that must be above zero.
                tbxAcc.Enabled = true;
            }
        }

        private void dgGoods_Click(object sender, EventArgs e)
        {
            if (dgGoods.Rows.Count <= 0) return;
            if (dgGoods.Columns.Count <= 0) return;

            // The handler works on the current cell after the click, not on the exact spot that
            // was clicked.
            int col = dgGoods.CurrentCell.ColumnIndex;
            int row = dgGoods.CurrentCell.RowIndex;
            // Only clicks that land on the checkbox column toggle the row.
            if (col == 0 && row >= 0)
            {
                Boolean isChecked = Convert.ToBoolean(dgGoods[0, dgGoods.CurrentRow.Index].Value);
                dgGoods.BeginEdit(true);
                dgGoods[0, dgGoods.CurrentRow.Index].Value = !isChecked; 
                dgGoods.EndEdit();
                CountAccNum();
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// This container holds the components created with it, namely the TextBoxEx and ButtonEx
        /// controls. Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components are released only on an explicit dispose, never from a finalizer, and
        /// then base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds a top group with the number box, the query button, the amount box and the
        /// deduct button. Below it is a panel of info labels that the code also reads as state, and
        /// then the gift grid. Of the grid's seven columns, only vg_num can be edited. Its null
        /// cells display as 1. The hidden vg_num1 and vg_vip_num1 columns carry the base values
        /// that CountAccNum scales. KeyPreview is set to true, so the form-level key handler gets
        /// every key first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipDec));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbxAcc = new TextBoxEx(this.components);
            this.btnDec = new ButtonEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.btnQuery = new ButtonEx(this.components);
            this.tbxVipno = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.ad_num = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.settle_acc = new System.Windows.Forms.Label();
            this.dec_num = new System.Windows.Forms.Label();
            this.acc_num = new System.Windows.Forms.Label();
            this.card_status = new System.Windows.Forms.Label();
            this.vip_name = new System.Windows.Forms.Label();
            this.card_type = new System.Windows.Forms.Label();
            this.end_date = new System.Windows.Forms.Label();
            this.card_flowno = new System.Windows.Forms.Label();
            this.card_id = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dgGoods = new System.Windows.Forms.DataGridView();
            this.选择 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.item_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vg_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vg_vip_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vg_num1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vg_vip_num1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lbtips = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGoods)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbxAcc);
            this.groupBox1.Controls.Add(this.btnDec);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.tbxVipno);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(565, 42);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // tbxAcc
            // 
            this.tbxAcc.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxAcc.Location = new System.Drawing.Point(407, 14);
            this.tbxAcc.Name = "tbxAcc";
            this.tbxAcc.Size = new System.Drawing.Size(57, 21);
            this.tbxAcc.TabIndex = 5;
            this.tbxAcc.Text = "0.00";
            this.tbxAcc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxAcc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxAcc_KeyPress);
            // 
            // btnDec
            // 
            this.btnDec.ForeColor = System.Drawing.Color.Transparent;
            this.btnDec.Location = new System.Drawing.Point(470, 13);
            this.btnDec.Name = "btnDec";
            this.btnDec.Size = new System.Drawing.Size(86, 23);
            this.btnDec.TabIndex = 6;
            this.btnDec.Text = "冲减积分(F4)";
            this.btnDec.UseVisualStyleBackColor = true;
            this.btnDec.Click += new System.EventHandler(this.btnDec_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(322, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "使用积分[F3]：";
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(190, 13);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(86, 23);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查询(F2)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // tbxVipno
            // 
            this.tbxVipno.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxVipno.Location = new System.Drawing.Point(84, 14);
            this.tbxVipno.Name = "tbxVipno";
            this.tbxVipno.Size = new System.Drawing.Size(100, 21);
            this.tbxVipno.TabIndex = 1;
            this.tbxVipno.TextType = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "会员号[F1]：";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.ad_num);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.settle_acc);
            this.panel1.Controls.Add(this.dec_num);
            this.panel1.Controls.Add(this.acc_num);
            this.panel1.Controls.Add(this.card_status);
            this.panel1.Controls.Add(this.vip_name);
            this.panel1.Controls.Add(this.card_type);
            this.panel1.Controls.Add(this.end_date);
            this.panel1.Controls.Add(this.card_flowno);
            this.panel1.Controls.Add(this.card_id);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(12, 87);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(565, 145);
            this.panel1.TabIndex = 8;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Blue;
            this.label18.Location = new System.Drawing.Point(359, 30);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 11;
            this.label18.Text = "累计积分：";
            // 
            // ad_num
            // 
            this.ad_num.AutoSize = true;
            this.ad_num.ForeColor = System.Drawing.Color.Red;
            this.ad_num.Location = new System.Drawing.Point(430, 79);
            this.ad_num.Name = "ad_num";
            this.ad_num.Size = new System.Drawing.Size(47, 12);
            this.ad_num.TabIndex = 33;
            this.ad_num.Text = "label10";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(359, 79);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 32;
            this.label12.Text = "本次积分：";
            // 
            // settle_acc
            // 
            this.settle_acc.AutoSize = true;
            this.settle_acc.ForeColor = System.Drawing.Color.Blue;
            this.settle_acc.Location = new System.Drawing.Point(430, 104);
            this.settle_acc.Name = "settle_acc";
            this.settle_acc.Size = new System.Drawing.Size(47, 12);
            this.settle_acc.TabIndex = 31;
            this.settle_acc.Text = "label10";
            // 
            // dec_num
            // 
            this.dec_num.AutoSize = true;
            this.dec_num.ForeColor = System.Drawing.Color.Red;
            this.dec_num.Location = new System.Drawing.Point(430, 55);
            this.dec_num.Name = "dec_num";
            this.dec_num.Size = new System.Drawing.Size(47, 12);
            this.dec_num.TabIndex = 28;
            this.dec_num.Text = "label10";
            // 
            // acc_num
            // 
            this.acc_num.AutoSize = true;
            this.acc_num.ForeColor = System.Drawing.Color.Blue;
            this.acc_num.Location = new System.Drawing.Point(430, 30);
            this.acc_num.Name = "acc_num";
            this.acc_num.Size = new System.Drawing.Size(47, 12);
            this.acc_num.TabIndex = 27;
            this.acc_num.Text = "label10";
            // 
            // card_status
            // 
            this.card_status.AutoSize = true;
            this.card_status.Location = new System.Drawing.Point(224, 89);
            this.card_status.Name = "card_status";
            this.card_status.Size = new System.Drawing.Size(47, 12);
            this.card_status.TabIndex = 26;
            this.card_status.Text = "label10";
            // 
            // vip_name
            // 
            this.vip_name.AutoSize = true;
            this.vip_name.Location = new System.Drawing.Point(224, 61);
            this.vip_name.Name = "vip_name";
            this.vip_name.Size = new System.Drawing.Size(47, 12);
            this.vip_name.TabIndex = 24;
            this.vip_name.Text = "label10";
            // 
            // card_type
            // 
            this.card_type.AutoSize = true;
            this.card_type.Location = new System.Drawing.Point(224, 33);
            this.card_type.Name = "card_type";
            this.card_type.Size = new System.Drawing.Size(47, 12);
            this.card_type.TabIndex = 23;
            this.card_type.Text = "label10";
            // 
            // end_date
            // 
            this.end_date.AutoSize = true;
            this.end_date.Location = new System.Drawing.Point(96, 89);
            this.end_date.Name = "end_date";
            this.end_date.Size = new System.Drawing.Size(47, 12);
            this.end_date.TabIndex = 21;
            this.end_date.Text = "label10";
            // 
            // card_flowno
            // 
            this.card_flowno.AutoSize = true;
            this.card_flowno.Location = new System.Drawing.Point(95, 61);
            this.card_flowno.Name = "card_flowno";
            this.card_flowno.Size = new System.Drawing.Size(47, 12);
            this.card_flowno.TabIndex = 19;
            this.card_flowno.Text = "label10";
            // 
            // card_id
            // 
            this.card_id.AutoSize = true;
            this.card_id.Location = new System.Drawing.Point(96, 33);
            this.card_id.Name = "card_id";
            this.card_id.Size = new System.Drawing.Size(47, 12);
            this.card_id.TabIndex = 18;
            this.card_id.Text = "label10";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.Blue;
            this.label9.Location = new System.Drawing.Point(322, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(1, 100);
            this.label9.TabIndex = 16;
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Location = new System.Drawing.Point(359, 104);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 14;
            this.label15.Text = "剩余积分：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Red;
            this.label17.Location = new System.Drawing.Point(359, 55);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 12;
            this.label17.Text = "已用积分：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "卡面卡号：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(177, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "状态：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 89);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "有效期至：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(177, 33);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "类型：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(177, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "姓名：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(48, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "编号：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 239);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(563, 12);
            this.label10.TabIndex = 9;
            this.label10.Text = "礼品列表(F5)：                                    ( 选中取消当前行:F6  修改数量:F7 退出：ESC)";
            // 
            // dgGoods
            // 
            this.dgGoods.AllowUserToAddRows = false;
            this.dgGoods.AllowUserToDeleteRows = false;
            this.dgGoods.AllowUserToResizeColumns = false;
            this.dgGoods.AllowUserToResizeRows = false;
            this.dgGoods.BackgroundColor = System.Drawing.Color.White;
            this.dgGoods.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgGoods.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGoods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.选择,
            this.item_no,
            this.item_subname,
            this.vg_num,
            this.vg_vip_num,
            this.vg_num1,
            this.vg_vip_num1});
            this.dgGoods.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.dgGoods.Location = new System.Drawing.Point(12, 254);
            this.dgGoods.Name = "dgGoods";
            this.dgGoods.RowHeadersVisible = false;
            this.dgGoods.RowTemplate.Height = 23;
            this.dgGoods.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgGoods.Size = new System.Drawing.Size(565, 148);
            this.dgGoods.TabIndex = 10;
            this.dgGoods.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGoods_CellValueChanged);
            this.dgGoods.Click += new System.EventHandler(this.dgGoods_Click);
            // 
            // 选择
            // 
            this.选择.HeaderText = "选择";
            this.选择.Name = "选择";
            this.选择.ReadOnly = true;
            this.选择.Width = 62;
            // 
            // item_no
            // 
            this.item_no.DataPropertyName = "item_no";
            this.item_no.HeaderText = "礼品编码";
            this.item_no.Name = "item_no";
            this.item_no.ReadOnly = true;
            this.item_no.Width = 150;
            // 
            // item_subname
            // 
            this.item_subname.DataPropertyName = "item_subname";
            this.item_subname.HeaderText = "品名";
            this.item_subname.Name = "item_subname";
            this.item_subname.ReadOnly = true;
            this.item_subname.Width = 150;
            // 
            // vg_num
            // 
            this.vg_num.DataPropertyName = "vg_num";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = "1";
            this.vg_num.DefaultCellStyle = dataGridViewCellStyle2;
            this.vg_num.HeaderText = "数量";
            this.vg_num.Name = "vg_num";
            // 
            // vg_vip_num
            // 
            this.vg_vip_num.DataPropertyName = "vg_vip_num";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.vg_vip_num.DefaultCellStyle = dataGridViewCellStyle3;
            this.vg_vip_num.HeaderText = "对应积分";
            this.vg_vip_num.Name = "vg_vip_num";
            this.vg_vip_num.ReadOnly = true;
            // 
            // vg_num1
            // 
            this.vg_num1.DataPropertyName = "vg_num1";
            this.vg_num1.HeaderText = "对应数量";
            this.vg_num1.Name = "vg_num1";
            this.vg_num1.ReadOnly = true;
            this.vg_num1.Visible = false;
            // 
            // vg_vip_num1
            // 
            this.vg_vip_num1.DataPropertyName = "vg_vip_num1";
            this.vg_vip_num1.HeaderText = "对应积分1";
            this.vg_vip_num1.Name = "vg_vip_num1";
            this.vg_vip_num1.ReadOnly = true;
            this.vg_vip_num1.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.Location = new System.Drawing.Point(-8, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(611, 34);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.Text = "会员积分冲减";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbtips
            // 
            this.lbtips.AutoSize = true;
            this.lbtips.Location = new System.Drawing.Point(10, 414);
            this.lbtips.Name = "lbtips";
            this.lbtips.Size = new System.Drawing.Size(209, 12);
            this.lbtips.TabIndex = 14;
            this.lbtips.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // FrmVipDec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(593, 430);
            this.Controls.Add(this.lbtips);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.dgGoods);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmVipDec";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipDec";
            this.Load += new System.EventHandler(this.FrmVipDec_Load);
            this.Activated += new System.EventHandler(this.FrmVipDec_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipDec_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGoods)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private ButtonEx btnQuery;
        private TextBoxEx tbxVipno;
        private System.Windows.Forms.Label label1;
        private ButtonEx btnDec;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Most info labels share their names with the member-record fields they show. Their Text
        /// is overwritten by CleanDisplay at load, so the designer placeholder is never visible.
        /// </summary>
        private System.Windows.Forms.Label settle_acc;
        private System.Windows.Forms.Label dec_num;
        private System.Windows.Forms.Label acc_num;
        private System.Windows.Forms.Label card_status;
        private System.Windows.Forms.Label vip_name;
        private System.Windows.Forms.Label card_type;
        private System.Windows.Forms.Label card_flowno;
        private System.Windows.Forms.Label card_id;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label10;
        private TextBoxEx tbxAcc;
        private System.Windows.Forms.Label ad_num;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridView dgGoods;
        private System.Windows.Forms.Label end_date;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lbtips;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// The code looks these columns up by their Name values, such as vg_num, vg_vip_num and
        /// vg_vip_num1. The check column is reached only by index 0, so it has to stay first.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn 选择;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subname;
        private System.Windows.Forms.DataGridViewTextBoxColumn vg_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn vg_vip_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn vg_num1;
        private System.Windows.Forms.DataGridViewTextBoxColumn vg_vip_num1;

        #endregion

    }
}
