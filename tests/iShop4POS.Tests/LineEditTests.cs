/*
 * Drives the sale screen as a cashier would, by typing keys into a fresh FrmMain over a downloaded
 * store. Each dialog a key opens is answered by a Ui.Answer callback queued before that key, and
 * answers are used in the order the dialogs appear. The tests cover price and quantity keys,
 * holding and recalling bills, returns with and without a receipt, reprinting from bill lookup,
 * the cash count and adding a printer in setup. Results are read from the screen's fields, the
 * local stores or a receipt file, and most tests expect Ui.Unanswered to be empty at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using iShop4POS;
using iShop4POS.MODEL;
using Xunit;

namespace iShop4POS.Tests
{
    /// <summary>
    /// Line edits, held bills, returns, bill lookup, cash count and printer setup, through the dialogs
    /// FrmMain and FrmSetupEx open.
    /// </summary>
    public class LineEditTests : IDisposable
    {
        private readonly FrmMain _main;

        /// <summary>
        /// xUnit creates the class anew for each test, so each test runs on a reset, freshly
        /// downloaded store with its own sale screen. Answers left over from an earlier test are
        /// dropped.
        /// </summary>
        public LineEditTests()
        {
            TestStore.Reset();
            TestStore.Download(true);
            Ui.Unanswered.Clear();
            _main = Ui.OpenMain("1001");
        }

        /// <summary>
        /// xUnit calls this after each test, including a failed one, so the next test's screen
        /// starts without lines.
        /// </summary>
        public void Dispose()
        {
            Lines.Clear();
            _main.Dispose();
        }

        #region 辅助

        private List<t_rm_saleflow> Lines
        {
            // Read from the screen's _listSaleFlow field by name, so renaming that field breaks
            // these tests.
            get { return Ui.Field<List<t_rm_saleflow>>(_main, "_listSaleFlow"); }
        }

        private decimal Total
        {
            get { return Ui.Call<decimal>(_main, "GetTotalAmt"); }
        }

        /// <summary>
        /// Answers the next dialog: fills the named text boxes, then clicks the button (after the answer
        /// returns, so a dialog the click opens is answered in turn).
        /// </summary>
        private static void Click(string button, params string[] texts)
        {
            Ui.Answer(f => f.BeginInvoke((Action)(() =>
            {
                // Texts come as name, value pairs. An odd last entry has no value and is skipped.
                for (int i = 0; i + 1 < texts.Length; i += 2)
                    Ui.Field<Control>(f, texts[i]).Text = texts[i + 1];
                Ui.Field<Button>(f, button).PerformClick();
            })));
        }

        private string Msg
        {
            get { return Ui.Field<Label>(_main, "lbMessage").Text; }
        }

        private static string Item(int index)
        {
            // Returns the index-th item by ascending item_no, leaving out rows whose measure_flag
            // is 1 or 2. The explicit null test keeps rows with no flag, because NOT IN is never
            // true for NULL in SQL.
            return RetailGlobal.Bll.dbPosItem.GetSingle("select item_no from t_bd_item_info where measure_flag not in ('1','2') or measure_flag is null order by item_no limit 1 offset " + index).ToString().Trim();
        }

        /// <summary>
        /// Sells one item for cash as the cashier does; returns the bill's flow number and its total.
        /// </summary>
        private string SellForCash(string itemNo, out decimal total)
        {
            // Read before the sale; the tests later look this bill up by the number.
            string flowNo = Gfunc.GetFlowNo();
            Ui.Type(_main, itemNo, Keys.Enter);
            // Read after the item is entered but before payment, so it is the bill's total.
            total = Total;
            Ui.Type(_main, "", Keys.Add);
            // The cashier tenders 100 in cash, yet the cash count test expects only the totals to
            // be counted.
            Ui.Type(_main, "100", Keys.Enter);
            Ui.Type(_main, "", Keys.Space);      // the first key after the change starts a new sale
            return flowNo;
        }

        /// <summary>
        /// The receipt printer on COM1, mapped to a temp file.
        /// </summary>
        private static string PrinterToFile()
        {
            // A new file per call, so a receipt left by an earlier test is never read.
            string receipt = Path.Combine(Path.GetTempPath(), "receipt-" + Guid.NewGuid().ToString("N") + ".out");
            Gfunc.SetLocalSysParam("ports", "COM1", receipt, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "PrinterName", "Epson TM88III", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "PrinterPort", "COM1", RetailGlobal.InitFile);
            // Reloads the settings just written, so printing goes to the file.
            Gfunc.InitSysVar();
            return receipt;
        }

        #endregion

        [Fact]
        public void PriceKey_ChangesTheLinePriceAndTotal()
        {
            Ui.Type(_main, Item(0), Keys.Enter);      // 10001: the office lets its price change
            // Queued before the key, because the price dialog opens while the key is being
            // handled. One unit at 1.50 gives 1.50 for both the line money and the total.
            Click("btnOK", "txtNumber", "1.50");
            Ui.Type(_main, "w");      // prc
            Assert.Empty(Ui.Unanswered);
            // Passing the screen message to Assert.True makes a failure show why the price was not
            // taken.
            Assert.True(1.50m == Lines[0].sale_price, Msg);
            Assert.Equal(1.50m, Lines[0].sale_money);
            Assert.Equal(1.50m, Total);
        }

        [Fact]
        public void QuantityKey_ChangesTheLineQuantityAndTotal()
        {
            Ui.Type(_main, Item(0), Keys.Enter);
            decimal price = Lines[0].sale_price;
            // The quantity dialog gets 3, so the total must be three times the price read before
            // the change.
            Click("btnOK", "txtNumber", "3");
            Ui.Type(_main, "*");      // num
            Assert.Empty(Ui.Unanswered);
            Assert.True(3m == Lines[0].sale_qnty, Msg);
            Assert.Equal(3 * price, Total);
        }

        [Fact]
        public void HeldBills_EmptyTheScreen_PickerRecallsTheChosenOne()
        {
            Ui.Type(_main, Item(0), Keys.Enter);
            Ui.Type(_main, "p");      // gdj: hold
            Assert.Empty(Lines);
            Ui.Type(_main, Item(1), Keys.Enter);
            Ui.Type(_main, "p");
            Assert.Empty(Lines);

            // The test expects row 1 of the picker to be the second bill held, the one with
            // Item(1).
            Ui.Answer(f => f.BeginInvoke((Action)(() =>
            {
                DataGridView gv = Ui.Field<DataGridView>(f, "gvList");
                gv.CurrentCell = gv.Rows[1].Cells[0];
                Ui.Field<Button>(f, "btnOK").PerformClick();
            })));
            Ui.Type(_main, "p");      // gdj with an empty screen: recall
            Assert.Empty(Ui.Unanswered);
            Assert.Single(Lines);
            Assert.Equal(Item(1), Lines[0].item_no);
            // After one bill is recalled, exactly one stays on hold.
            Assert.Single(RetailGlobal.Bll.GetHungBills());
        }

        [Fact]
        public void ReturnByReceipt_RefundsTheSoldLine()
        {
            decimal total;
            string saleNo = SellForCash(Item(0), out total);
            // Answers are queued in the order the return dialogs open: reason, receipt question,
            // flow number, then line choice.
            Click("btnOk");                                   // FrmReturnMemo: cash
            Ui.Answer(f => f.DialogResult = DialogResult.OK);  // by receipt
            Click("btnOk", "txtFlowNo", saleNo);              // FrmRetInputFlowNo
            Click("btnOk");                                   // FrmReturnSelectPLU: all lines
            Ui.Type(_main, "a");      // ret
            Assert.True(1 == Lines.Count, Msg);

            // Taken before paying, so it names the return bill the next key saves.
            string retNo = Gfunc.GetFlowNo();
            Ui.Type(_main, "", Keys.Add);      // tot pays a return back by itself
            Assert.Empty(Ui.Unanswered);
            List<t_rm_saleflow> saved = RetailGlobal.Bll.GetListSaleFlow(RetailGlobal.BranchNo, retNo);
            Assert.True(1 == saved.Count, Msg);
            // Returns are saved with sell_way B. Math.Abs makes the money checks hold whatever
            // sign the stored amounts carry.
            Assert.Equal('B', saved[0].sell_way);
            Assert.Equal(Item(0), saved[0].item_no);
            Assert.Equal(total, Math.Abs(saved[0].sale_money));
            Assert.Contains(RetailGlobal.Bll.GetListPayFlow(RetailGlobal.BranchNo, retNo), p => p.pay_way == "RMB" && Math.Abs(p.pay_amount) == total);
        }

        [Fact]
        public void ReturnByReceipt_AfterAnEarlierReturn_TakesWhatIsLeft_AndNoMore()
        {
            RetailGlobal.Bll.dbPosItem.ExecuteSql("insert or replace into t_sys_system(sys_var_id, sys_var_value) values('pos_ret_more', '1')");   // a receipt may be returned against again
            Ui.Type(_main, Item(0), Keys.Enter);
            decimal total;
            string saleNo = SellForCash(Item(0), out total);   // two of Item(0)
            // Each pass opens a return by receipt with no line chosen, so the return's lines come
            // only from scanning.
            Action byReceipt = () =>
            {
                Click("btnOk");                                   // FrmReturnMemo: cash
                Ui.Answer(f => f.DialogResult = DialogResult.OK);  // by receipt
                Click("btnOk", "txtFlowNo", saleNo);              // FrmRetInputFlowNo
                Click("btnCancel");                               // FrmReturnSelectPLU: no line, they are scanned
                Ui.Type(_main, "a");
            };
            byReceipt();
            // First return: one unit is scanned, paid back and the screen is cleared, leaving one
            // of the two sold.
            Ui.Type(_main, Item(0), Keys.Enter, Keys.Add, Keys.Space);   // one returned and paid back
            byReceipt();
            Ui.Type(_main, Item(0), Keys.Enter);
            // Second return: the remaining unit is accepted.
            Assert.True(1 == Lines.Count, Msg);                   // the one left
            Ui.Type(_main, Item(0), Keys.Enter);                  // a third would be more than was sold
            // Trace: 2 sold − 1 − 1 = 0 left, so another scan is refused with message #0148 and
            // the line count stays 1.
            Assert.True(1 == Lines.Count && Msg.EndsWith(Language.GetString("#0148")), Msg);

            Ui.Type(_main, "", Keys.Back, Keys.Back, Keys.Back, Keys.Back, Keys.Back);
            // Setting the line's quantity to 0.5 makes this return take half a unit. That leaves 2
            // − 1 − 0.5 = 0.5 on the receipt.
            Click("btnOK", "txtNumber", "0.5");                  // FrmNum: half of it, so 1.5 are returned
            Ui.Type(_main, "*", Keys.Add, Keys.Space);
            byReceipt();
            Ui.Type(_main, Item(0), Keys.Enter);                  // no whole one is left
            Assert.Empty(Ui.Unanswered);
            // With only 0.5 left, a whole unit exceeds it, so the scan is refused and no line is
            // added.
            Assert.True(0 == Lines.Count && Msg.EndsWith(Language.GetString("#0148")), Msg);
        }

        [Fact]
        public void ReturnWithoutReceipt_LeavesTheReceiptChecksOn()
        {
            decimal total;
            string saleNo = SellForCash(Item(0), out total);
            Click("btnOk");                                   // FrmReturnMemo: cash
            Ui.Answer(f => f.DialogResult = DialogResult.No);  // without a receipt
            Ui.Type(_main, "a");
            Ui.Type(_main, Item(1), Keys.Enter);
            Ui.Type(_main, "22" + Item(1) + "012505", Keys.Enter);   // a scale label of 12.50
            // Both lines are accepted. The second line's money comes from the label's amount
            // field, 01250, read as 12.50.
            Assert.True(2 == Lines.Count && 12.5m == Lines[1].sale_money, Msg);
            Ui.Type(_main, "", Keys.Add);                      // paid back
            Ui.Type(_main, "", Keys.Space);

            // A second return is made, this time against the first sale's receipt.
            Click("btnOk");
            Ui.Answer(f => f.DialogResult = DialogResult.OK);  // by receipt
            Click("btnOk", "txtFlowNo", saleNo);
            Click("btnOk");
            Ui.Type(_main, "a");
            Ui.Answer(f => f.DialogResult = DialogResult.OK);  // #0190: not on that bill
            // Item(1) was not on that sale, so its scan must be refused and only Item(0) from the
            // receipt remains. The earlier receiptless return must not have switched off this
            // check.
            Ui.Type(_main, Item(1), Keys.Enter);
            Assert.Empty(Ui.Unanswered);
            Assert.Equal(new[] { Item(0) }, Lines.ConvertAll(l => l.item_no));
        }

        [Fact]
        public void RefusedReturn_LeavesNoReceiptNumberOnTheNextSale()
        {
            decimal total;
            string saleNo = SellForCash(Item(0), out total);
            // The stored-value card is chosen as the refund way for a bill paid in cash, so the
            // return is refused.
            Click("btnOk", "combPayWay", "储值卡");            // FrmReturnMemo: stored-value card
            Ui.Answer(f => f.DialogResult = DialogResult.OK);  // by receipt
            Click("btnOk", "txtFlowNo", saleNo);
            Ui.Type(_main, "a");      // #0143: the bill was paid in cash
            Assert.Empty(Lines);

            string nextNo = SellForCash(Item(1), out total);
            // Every pay line of the next bill is checked, and a failure shows the voucher_no that
            // was found.
            Assert.All(RetailGlobal.Bll.GetListPayFlow(RetailGlobal.BranchNo, nextNo), p => Assert.True(string.IsNullOrEmpty(p.voucher_no), p.voucher_no));

            // The same receipt with cash as the refund way is then accepted, giving its one line.
            Click("btnOk");                                   // cash
            Ui.Answer(f => f.DialogResult = DialogResult.OK);
            Click("btnOk", "txtFlowNo", saleNo);
            Click("btnOk");                                   // FrmReturnSelectPLU: all lines
            Ui.Type(_main, "a");
            Assert.Empty(Ui.Unanswered);
            Assert.True(1 == Lines.Count, Msg);
        }

        [Fact]
        public void BillLookup_RePrintsTheReceipt()
        {
            string receipt = PrinterToFile();
            decimal total;
            string flowNo = SellForCash(Item(0), out total);
            // Deleted after the sale's own print, so the text read afterwards comes only from the
            // reprint.
            File.Delete(receipt);

            Ui.Answer(f => f.BeginInvoke((Action)(() =>
            {
                Ui.Field<Control>(f, "txtFlowNo").Text = flowNo;
                Ui.Field<CheckBox>(f, "chkRePrint").Checked = true;
                Ui.Field<Button>(f, "btnOk").PerformClick();
            })));
            Ui.Type(_main, "v");      // lok
            Assert.Empty(Ui.Unanswered);
            string printed = File.ReadAllText(receipt);
            Assert.Contains(flowNo, printed);
            // The total is matched in two-decimal form, for example 4.5 as 4.50.
            Assert.Contains(total.ToString("0.00"), printed);
        }

        [Fact]
        public void CashCount_SumsTheDaysCash()
        {
            decimal total1, total2;
            SellForCash(Item(0), out total1);
            SellForCash(Item(1), out total2);

            decimal cash = -1;
            // Reads the count's _cashAmt, then cancels. cash stays -1 if the dialog never opens,
            // which fails the check.
            Ui.Answer(f => { cash = Ui.Field<decimal>(f, "_cashAmt"); f.DialogResult = DialogResult.Cancel; });
            Ui.Type(_main, "", Keys.F8);
            Assert.Empty(Ui.Unanswered);
            // Each sale was tendered 100, yet the count must equal the two totals alone.
            Assert.Equal(total1 + total2, cash);
        }

        [Fact]
        public void SetupPrinterAdd_SavesTheNewPrinter()
        {
            FrmSetupEx setup = new FrmSetupEx();
            // The form is shown and events are pumped once so it loads before its handler is
            // called directly.
            setup.Show();
            Application.DoEvents();
            Ui.Answer(f => f.BeginInvoke((Action)(() =>
            {
                // The add dialog's text box is fetched by calling the dialog's Field method with
                // the column name dev_name.
                Ui.Call<TextBox>(f, "Field", "dev_name").Text = "Test Printer";
                Ui.Field<Button>(f, "btnOk").PerformClick();
            })));
            // The click handler is invoked by name with the setup form as sender. The queued
            // answer fills in and confirms the dialog it opens.
            Ui.Call<object>(setup, "btnPrinterAdd_Click", setup, EventArgs.Empty);   // "新增" on the printer page
            setup.Dispose();
            Assert.Empty(Ui.Unanswered);
            // The printer must be saved with port type COM, although only its name was entered.
            Assert.Contains(RetailGlobal.Bll.GetListPosPrinter(), p => p.dev_name == "Test Printer" && p.port_type == "COM");
        }
    }
}
