using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using iShop4POS;
using iShop4POS.MODEL;
using Xunit;

namespace iShop4POS.Tests
{
    /// <summary>
    /// Member, card, voucher, order and office jobs on the sale screen, checked at the office stand-in.
    /// </summary>
    public class MemberPayTests : IDisposable
    {
        private readonly FrmMain _main;
        /// <summary>
        /// Holds the names of answered forms and the bracketed message texts, in answer order. Seen
        /// reports them.
        /// </summary>
        private readonly List<string> _answered = new List<string>();

        public MemberPayTests()
        {
            // Each test gets a reset, downloaded store and a new sale screen.
            TestStore.Reset();
            TestStore.Download(true);
            Ui.Unanswered.Clear();
            _main = Ui.OpenMain("1001");
        }

        public void Dispose()
        {
            Ui.Field<List<t_rm_saleflow>>(_main, "_listSaleFlow").Clear();
            _main.Dispose();
        }

        #region 辅助

        /// <summary>
        /// One value read from the office stand-in's database.
        /// </summary>
        private static object Office(string sql, params object[] args)
        {
            // Opened read-only, so checks cannot change the office data. Each query uses a new
            // connection.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + TestStore.OfficeDb + ";Read Only=True"))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                // Parameters arrive as name, value pairs. An odd last entry is skipped.
                for (int i = 0; i + 1 < args.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
                // Returns the first column of the first row, or null when the query finds no row.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// A stored-value balance as the office reports it.
        /// </summary>
        private static decimal Balance(string cardId)
        {
            // Takes the first row's residual_amt. A card with no row makes Rows[0] throw.
            DataTable dt = RetailGlobal.ServerBll.GetSingleVipCard(cardId, true, "");
            return Convert.ToDecimal(dt.Rows[0]["residual_amt"]);
        }

        /// <summary>
        /// Answers the next dialog: sets text boxes, then runs its own methods after the answer returns
        /// (so dialogs they open are answered in turn).
        /// </summary>
        private void Answer(Dictionary<string, string> texts, params string[] calls)
        {
            Answer(null, texts, calls);
        }

        /// <summary>
        /// As above, then <paramref name="then"/> (reads the dialog, closes it).
        /// </summary>
        private void Answer(Action<Form> then, Dictionary<string, string> texts, params string[] calls)
        {
            Ui.Answer(f => f.BeginInvoke((Action)(() =>
            {
                // Recorded before anything is set, so Seen lists the form even if a later step
                // throws.
                _answered.Add(f.GetType().Name);
                foreach (KeyValuePair<string, string> t in texts)
                    Ui.Field<Control>(f, t.Key).Text = t.Value;
                foreach (string call in calls)
                    f.GetType().GetMethod(call, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(f, null);
                // Runs last, after the calls, so it sees the dialog's final state and can close
                // it.
                if (then != null) then(f);
            })));
        }

        private static Dictionary<string, string> Texts(params string[] pairs)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            // A repeated name keeps its last value.
            for (int i = 0; i + 1 < pairs.Length; i += 2) d[pairs[i]] = pairs[i + 1];
            return d;
        }

        /// <summary>
        /// Answers the next message box with OK, noting its text.
        /// </summary>
        private void Ok()
        {
            Ui.Answer(f =>
            {
                // Message boxes hold their text in a private msgbox_text field. Other forms fall
                // back to the texts of their controls.
                System.Reflection.FieldInfo text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // The brackets tell a message box apart from a form's type name in Seen.
                _answered.Add("[" + (text != null ? text.GetValue(f) : TextOf(f)) + "]");
                f.DialogResult = DialogResult.OK;
            });
        }

        private static string TextOf(Control c)
        {
            // The form's own caption is left out, and each child control's text is added depth
            // first.
            string s = c is Form ? string.Empty : c.Text;
            foreach (Control child in c.Controls) s += TextOf(child);
            return s;
        }

        /// <summary>
        /// The dialogs answered so far and the sale screen's last message (for a failing assertion).
        /// </summary>
        private string Seen
        {
            // Has three parts split by " | ": answers, the screen message and unanswered entries.
            // Matching a prefix up to the first bar pins the exact answered sequence.
            get { return string.Join(",", _answered) + " | " + Ui.Field<Label>(_main, "lbMessage").Text + " | " + string.Join(";", Ui.Unanswered); }
        }

        private void Sell(string itemNo)
        {
            Ui.Type(_main, itemNo, Keys.Enter);
        }

        private decimal Total
        {
            get { return Ui.Call<decimal>(_main, "GetTotalAmt"); }
        }

        #endregion

        [Fact]
        public void StoredValueCard_PaysTheSale_LowersTheBalanceAtTheOffice()
        {
            // The office balance is read before and after the sale, so the test does not depend on
            // the stored amount.
            decimal before = Balance("V0002");
            Sell("10001");
            decimal total = Total;
            Ui.Type(_main, "", Keys.Add);                                  // tot
            // Queued in the order the dialogs open: the card form first, then the password form.
            Answer(Texts("txtCardNo", "V0002"), "FindCard", "Confirm");     // csc → FrmPaySavCard
            Answer(Texts("txtPwd", "123456"), "CheckPwd");                  // the office's IsVipSavPosNeedPwd: FrmInputPwd
            Ui.Type(_main, "c");
            Assert.True(Seen.StartsWith("FrmPaySavCard,FrmInputPwd |") && Ui.Unanswered.Count == 0, Seen);
            // The card is charged the whole bill total.
            Assert.Equal(before - total, Balance("V0002"));
        }

        [Fact]
        public void StoredValueCard_TheOfficeRefusesAWrongPassword()
        {
            decimal before = Balance("V0002");
            Sell("10001");
            Ui.Type(_main, "", Keys.Add);
            Answer(f => f.DialogResult = DialogResult.Cancel, Texts("txtCardNo", "V0002"), "FindCard", "Confirm");
            // a wrong password past the till's own check (as if changed at the office meanwhile)
            Ui.Answer(f => { Ui.Field<Control>(f, "txtPwd").Text = "654321"; f.DialogResult = DialogResult.OK; });
            // The password answer is queued with Ui.Answer directly, so it is not recorded. Seen
            // therefore expects the message box's bracketed text straight after FrmPaySavCard.
            Ok();                                                           // 密码错误
            Ui.Type(_main, "c");
            Assert.True(Seen.StartsWith("FrmPaySavCard,[") && Ui.Unanswered.Count == 0, Seen);
            // A refused password leaves the office balance unchanged.
            Assert.Equal(before, Balance("V0002"));
        }

        [Fact]
        public void Voucher_PaysPartOfTheSale_IsMarkedUsedAtTheOffice()
        {
            // Five of 20001 make the bill. The 50.00 voucher leaves 10 to pay in cash.
            for (int i = 0; i < 5; i++) Sell("20001");                      // 60.00, G0001 is 50.00
            Ui.Type(_main, "", Keys.Add);
            Answer(Texts("txtInput", "G0001"), "Confirm");                  // gwq → FrmPayGWQ
            Ui.Type(_main, "", Keys.Oemplus);
            Ui.Type(_main, "10", Keys.Enter);                               // the rest in cash
            Assert.True(Seen.StartsWith("FrmPayGWQ |") && Ui.Unanswered.Count == 0, Seen);
            // The status is compared as the text "1" from the office's voucher table.
            Assert.Equal("1", Office("select status from t_rm_gift_certificate where giftcert_no = 'G0001'"));
        }

        [Fact]
        public void MemberSale_PaidWithPoints_LowersThePointsAtTheOffice()
        {
            const string points = "select dec_num from t_rm_vip_info where card_id = 'V0001'";   // 已用积分
            // dec_num is read before the sale. Paying the whole total with points must raise it by
            // exactly that total.
            decimal before = Convert.ToDecimal(Office(points));
            // The member is entered with the key m before any item is sold.
            Answer(Texts("txtCardNo", "V0001"), "GetCardNo");               // vip → FrmInputVip
            Ui.Type(_main, "m");
            Sell("10001");
            decimal total = Total;
            Ui.Type(_main, "", Keys.Add);
            Answer(Texts(), "Confirm");                                     // sco → FrmPayScore
            Ui.Type(_main, "f");
            Assert.True(Seen.StartsWith("FrmInputVip,FrmPayScore |") && Ui.Unanswered.Count == 0, Seen);
            Assert.Equal(before + total, Convert.ToDecimal(Office(points)));
        }

        [Fact]
        public void MemberCard_ChosenAsAChipCard_GoesToTheReader_AndIsTakenInAReturn()
        {
            // This is a global setting, so the finally block sets it back to false even if the key
            // handling throws.
            RetailGlobal.IsVipMultiType = true;                             // several card types: "No" is the chip card
            try
            {
                // No picks the chip card at the card-type question. The two Ok answers take the
                // two messages that follow.
                Ui.Answer(f => f.DialogResult = DialogResult.No);
                Ok();                                                       // #0440: put the card on the reader
                Ok();                                                       // #0441: this till has no reader
                Ui.Type(_main, "m");
            }
            finally
            {
                RetailGlobal.IsVipMultiType = false;
            }
            // Both message texts must appear, in order, at the start of Seen.
            Assert.True(Seen.StartsWith("[" + Language.GetString("#0440") + "],[" + Language.GetString("#0441") + "] |"), Seen);

            // Presses btnOk on FrmReturnMemo, so the cash refund way is confirmed.
            Answer(f => Ui.Field<Button>(f, "btnOk").PerformClick(), Texts()); // a return: FrmReturnMemo, cash
            Ui.Answer(f => f.DialogResult = DialogResult.No);              // without a receipt
            Ui.Type(_main, "a");
            Sell("10001");
            Answer(Texts("txtCardNo", "V0001"), "GetCardNo");
            Ui.Type(_main, "m");
            // Checked on the screen's own fields: the member sale state is on, and the returned
            // item is still the only line.
            Assert.True(Ui.Field<bool>(_main, "_vipSaleState") && Ui.Field<List<t_rm_saleflow>>(_main, "_listSaleFlow").Count == 1 && Ui.Unanswered.Count == 0, Seen);
        }

        [Fact]
        public void TopUp_FromTheMemberMenu_RaisesTheBalanceAtTheOffice()
        {
            decimal before = Balance("V0002");
            // SaveCardAdd on the member menu opens the top-up form that the next answer fills in.
            Answer(Texts(), "SaveCardAdd");                                 // F4 → FrmVipQueryChoose, 储值卡充值
            // SaveAdd brings up a confirmation and a success message, taken by the two Ok calls
            // queued next.
            Answer(f => f.DialogResult = DialogResult.Cancel, Texts("txtCardNo", "V0002", "txtAmt", "100"), "SaveAdd");
            Ok();                                                           // 确认充值
            Ok();                                                           // 充值成功
            Ui.Type(_main, "", Keys.F4);
            Assert.True(Seen.StartsWith("FrmVipQueryChoose,FrmSavCardAdd,[确认") && Seen.Contains(",[充值成功") && Ui.Unanswered.Count == 0, Seen);
            // The balance must rise by exactly the 100 topped up.
            Assert.Equal(before + 100, Balance("V0002"));
        }

        [Fact]
        public void StockQuery_ListsTheOfficesStock()
        {
            DataTable shown = null;
            // The grid's DataSource is captured before cancelling, so its rows can still be
            // checked after the dialog closes.
            Answer(f => { shown = (DataTable)Ui.Field<DataGridView>(f, "gvStock").DataSource; f.DialogResult = DialogResult.Cancel; },
                Texts("txtItemNo", "10001"), "Query");                       // F6 → FrmStockQuery(本店)
            Ui.Type(_main, "", Keys.F6);
            Assert.True(Seen.StartsWith("FrmStockQuery |") && Ui.Unanswered.Count == 0, Seen);
            Assert.Single(shown.Rows);
            // The single row's stock_qty must equal the office's stock for this store and item
            // 10001.
            Assert.Equal(Convert.ToDecimal(Office("select stock_qty from t_im_branch_stock where branch_no = @b and item_no = '10001'", "@b", RetailGlobal.StoreNo)),
                Convert.ToDecimal(shown.Rows[0]["stock_qty"]));
        }

        [Fact]
        public void CustomerOrder_IsSavedAtTheOffice_ThenPickedUpByTheNumberOnItsSlip()
        {
            // The receipt printer is pointed at a fresh temp file, so the order slip can be read
            // back.
            string receipt = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "receipt-" + Guid.NewGuid().ToString("N") + ".out");
            Gfunc.SetLocalSysParam("ports", "COM1", receipt, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "PrinterName", "Epson TM88III", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "PrinterPort", "COM1", RetailGlobal.InitFile);
            Gfunc.InitSysVar();
            // A time-based phone number, HHmmssfff, identifies this run's order in the office
            // table.
            string tel = DateTime.Now.ToString("HHmmssfff");
            Sell("10001");
            Answer(Texts("txtCusName", "王五", "txtCusTel", tel), "Confirm"); // ord → FrmCustomerOrder
            Ui.Type(_main, "z");
            // The order number is the digits after NO. on the printed slip. It is an empty string
            // if the slip has no such text.
            string orderNo = System.Text.RegularExpressions.Regex.Match(System.IO.File.ReadAllText(receipt), @"NO\.(\d+)").Groups[1].Value;
            // The slip's number must be the one the office stored for this phone with status 0.
            Assert.True(orderNo.Equals(Office("select flow_no from t_rm_cusorder where cus_tel = @t and status = '0'", "@t", tel)), Seen);

            // Queries the order by that number and takes the goods, which must move it to status
            // 1.
            Answer(Texts("txtFlowNo", orderNo), "QueryOrder", "TakeGoods"); // ord → FrmCusOrderDetail
            Ui.Type(_main, "z");
            Assert.True(Seen.StartsWith("FrmCustomerOrder,FrmCusOrderDetail |") && Ui.Unanswered.Count == 0, Seen);
            Assert.Equal("1", Office("select status from t_rm_cusorder where flow_no = @f", "@f", orderNo));
        }

        [Fact]
        public void CustomerOrderDeposit_AndItsRefund_AreInTheCashCount()
        {
            string tel = DateTime.Now.ToString("HHmmssfff");
            RetailGlobal.FlowNo = 900;                                      // the office keeps other tests' order numbers
            Sell("10001");
            Answer(Texts("txtCusName", "赵六", "txtCusTel", tel, "txtOrdAmt", "1.50"), "Confirm");
            Ui.Type(_main, "z");
            // The unpaid item sale adds no cash, so the 1.50 deposit is all the count shows.
            Assert.True(1.50m == CashDue(), Seen);

            object orderNo = Office("select flow_no from t_rm_cusorder where cus_tel = @t", "@t", tel);
            // ReturnDeposit refunds the deposit. The OK answer queued next takes the dialog it
            // brings up.
            Answer(Texts("txtFlowNo", orderNo.ToString()), "QueryOrder", "ReturnDeposit"); // 退订金
            Ui.Answer(f => f.DialogResult = DialogResult.OK);
            Ui.Type(_main, "z");
            // The order must be in status 2 at the office, and the cash due falls back to 0 after
            // the refund.
            Assert.True(Ui.Unanswered.Count == 0 && "2".Equals(Office("select status from t_rm_cusorder where flow_no = @f", "@f", orderNo)), Seen);
            Assert.True(0m == CashDue(), Seen);

            Answer(f => Ui.Field<Button>(f, "btnOk").PerformClick(), Texts());                       // FrmReturnMemo: cash
            Ui.Answer(f => f.DialogResult = DialogResult.OK);                                         // by receipt
            // A return against the order's number must be refused with message #0142, formatted
            // with that number.
            Answer(f => Ui.Field<Button>(f, "btnOk").PerformClick(), Texts("txtFlowNo", orderNo.ToString())); // FrmRetInputFlowNo: the order's number
            Ui.Type(_main, "a");
            Assert.True(Ui.Unanswered.Count == 0 && Seen.Contains(string.Format(Language.GetString("#0142"), orderNo)), Seen);
        }

        /// <summary>
        /// 应交现金 as the cash count (F8) shows it.
        /// </summary>
        private decimal CashDue()
        {
            // cash stays -1 if the cash count never opens, so a missing dialog fails the
            // comparison.
            decimal cash = -1;
            Ui.Answer(f => { cash = Ui.Field<decimal>(f, "_cashAmt"); f.DialogResult = DialogResult.Cancel; });
            Ui.Type(_main, "", Keys.F8);
            return cash;
        }

        [Fact]
        public void OtherPayWay_PaysPartOfTheSale()
        {
            Sell("20001");
            Ui.Type(_main, "", Keys.Add);
            // btnOk_Click is called directly after 5.00 is entered. The test expects the payment
            // to be recorded with pay way RMB.
            Answer(f => Ui.Call<object>(f, "btnOk_Click", null, EventArgs.Empty), Texts("txtAmount", "5.00"));   // fkf → FrmPayWay
            Ui.Type(_main, "", Keys.Oemcomma);
            Assert.True(Seen.StartsWith("FrmPayWay |") && Ui.Unanswered.Count == 0, Seen);
            // The 5.00 is looked for among the screen's pay lines, not at the office.
            Assert.Contains(Ui.Field<List<t_rm_payflow>>(_main, "_listPayFlow"), p => p.pay_way == "RMB" && p.pay_amount == 5m);
        }

        [Fact]
        public void PointsRedemption_WithNoGift_ReportsDone()
        {
            Answer(Texts(), "VipDec");                                      // F4 → FrmVipQueryChoose, 积分兑换
            // Looks up the card, enters 10 in tbxAcc and runs SaveAcc. The Yes and Ok queued next
            // take the confirmation and the result message.
            Answer(f => { Ui.Call<object>(f, "GetCardId", false); Ui.Field<Control>(f, "tbxAcc").Text = "10"; Ui.Call<object>(f, "SaveAcc"); f.Close(); },
                Texts("tbxVipno", "V0001"));
            Ui.Answer(f => f.DialogResult = DialogResult.Yes);             // 是否确认兑换
            Ok();
            Ui.Type(_main, "", Keys.F4);
            // The result message must be the language text #03591.
            Assert.True(Seen.Contains("[" + Language.GetString("#03591")) && Ui.Unanswered.Count == 0, Seen);
        }

        [Fact]
        public void NonSaleIncome_ReachesTheOffice()
        {
            // A time-stamped item name makes this bill's memo unique in the office table.
            string item = "押金" + DateTime.Now.ToString("HHmmssfff");
            Answer(f => f.DialogResult = DialogResult.OK, Texts("txtItem", item, "txtAmt", "12.34"), "SaveBill"); // fjy → FrmFJYBill
            Ok();                                                           // 保存成功
            Ui.Type(_main, "t");
            Assert.True(Seen.StartsWith("FrmFJYBill,[保存成功") && Ui.Unanswered.Count == 0, Seen);
            // The office's pay_amount for that memo must be 12.34.
            Assert.Equal(12.34m, Convert.ToDecimal(Office("select pay_amount from t_rm_fjybill where memo = @m", "@m", item)));
        }
    }
}
