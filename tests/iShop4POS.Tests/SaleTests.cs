/*
 * Drives the sale screen by typed keys and checks what it produces: the bill lines in its private
 * _listSaleFlow list, the total from GetTotalAmt, the grid, the saved sale and pay flows, and a
 * receipt file. Each test starts from a till that is reset, fully downloaded and opened as cashier
 * 1001, and Dispose empties the line list before disposing the form. Tests that change a local
 * setting write it to the init file and then call Gfunc.InitSysVar so the running till picks it
 * up. Office data changed through SQLite is put back in a finally block so the next test sees the
 * stock as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iShop4POS;
using iShop4POS.MODEL;
using Xunit;

namespace iShop4POS.Tests
{
    /// <summary>
    /// Jobs on the sale screen, on a till filled by the data download from the stand-in.
    /// </summary>
    public class SaleTests : IDisposable
    {
        /// <summary>
        /// One sale screen per test, opened as cashier 1001 in the constructor and used by every
        /// step of that test.
        /// </summary>
        private readonly FrmMain _main;

        public SaleTests()
        {
            // The reset comes before the download so the download fills an empty till.
            // Ui.Unanswered is cleared so that dialogs left over from an earlier test cannot fail
            // this test's Assert.Empty checks.
            TestStore.Reset();
            TestStore.Download(true);
            Ui.Unanswered.Clear();
            _main = Ui.OpenMain("1001");
        }

        public void Dispose()
        {
            // The in-memory bill is emptied before the form is disposed.
            Ui.Field<List<t_rm_saleflow>>(_main, "_listSaleFlow").Clear();
            _main.Dispose();
        }

        private List<t_rm_saleflow> Lines
        {
            // Read by reflection on every access, so each assert sees the list as it stands after
            // the last typed key.
            get { return Ui.Field<List<t_rm_saleflow>>(_main, "_listSaleFlow"); }
        }

        [Fact]
        public void ItemCodeAndEnter_AddsALine_CanRemovesIt()
        {
            // Gets the expected price and name the same way the screen prices an item: this
            // branch, quantity 1 and the VIP price type.
            t_rm_saleflow item = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, FirstItem(), 1, false, RetailGlobal.VipPriceType);
            Ui.Type(_main, item.item_no, Keys.Enter);
            Assert.Empty(Ui.Unanswered);
            Assert.Single(Lines);
            Assert.Equal(item.item_no, Lines[0].item_no);
            Assert.Equal(item.sale_price, Lines[0].sale_price);
            // With one unit on the bill, the total equals that unit's sale price.
            Assert.Equal(item.sale_price, Ui.Call<decimal>(_main, "GetTotalAmt"));
            DataGridView grid = Ui.Field<DataGridView>(_main, "GvSaleFlow");
            // Compares the grid's item_name cell with the line's name, which checks that the list
            // is bound through to the grid.
            Assert.Equal(Lines[0].last_item_name, grid.Rows[0].Cells["item_name"].FormattedValue);

            // No line number is typed here, so can removes the selected line, which is the only
            // line.
            Ui.Type(_main, "u");      // "can" sits on the key u
            Assert.Empty(Lines);
        }

        [Fact]
        public void SameItemAgain_WithMergingOn_RaisesItsOwnLine()
        {
            // With sum_item set to 1 and reloaded, the second 10001 should join the first line, so
            // the bill holds 10001 with quantity 2 followed by 10002 with quantity 1.
            Gfunc.SetLocalSysParam("pos", "sum_item", "1", RetailGlobal.InitFile);
            Gfunc.InitSysVar();
            foreach (string item in new[] { "10001", "10002", "10001" })
                Ui.Type(_main, item, Keys.Enter);
            Assert.Empty(Ui.Unanswered);
            // The quantity is formatted with "0", so a decimal 2 compares as the text "2".
            Assert.Equal(new[] { "10001:2", "10002:1" }, Lines.Select(l => l.item_no + ":" + l.sale_qnty.ToString("0")));
        }

        [Fact]
        public void TypedLineNumberAndCan_RemovesThatLine()
        {
            foreach (string item in new[] { "10001", "10002", "20001" })
                Ui.Type(_main, item, Keys.Enter);
            Ui.Type(_main, "2u");
            Assert.Equal(new[] { "10001", "20001" }, Lines.Select(l => l.item_no));
            // Moves the selection to the first line, 10001, which the next can removes.
            Ui.Field<BindingSource>(_main, "bindingSaleFlow").Position = 0;
            Ui.Type(_main, "u");      // the typed 2 is spent: the selected line goes
            Assert.Equal(new[] { "20001" }, Lines.Select(l => l.item_no));
        }

        [Fact]
        public void ComboItem_IsSoldAsItsNamedParts_AtTheComboPrice()
        {
            // 90001 (9.90) is 2 × 10001 and 1 × 10002; the office's IsPrtComplexItem splits it
            Ui.Type(_main, "90001", Keys.Enter);
            // The combo line itself is not on the bill; only its two parts are.
            Assert.Equal(new[] { "10001", "10002" }, Lines.Select(l => l.item_no));
            Assert.All(Lines, l => Assert.NotEmpty(l.last_item_name));
            Assert.All(Lines, l => Assert.Equal(new[] { RetailGlobal.SaleMan, RetailGlobal.CashierNo, RetailGlobal.PosId }, new[] { l.sale_man, l.oper_id, l.posid }));   // a held bill's salesman comes from its last line
            // The total is the combo's price of 9.90, not the sum of the parts' own prices.
            Assert.Equal(9.9m, Ui.Call<decimal>(_main, "GetTotalAmt"));

            // a part short of stock where selling short is allowed (the office's nonstock_sale): told, then sold
            Gfunc.SetLocalSysParam("pos", "pos_chk_stock_qty", "1", RetailGlobal.InitFile);
            // pos_chk_stock_qty set to 1 turns the stock check on. IsNonStockAlert is saved here,
            // forced to true and restored in the finally block.
            Gfunc.InitSysVar();
            bool alert = RetailGlobal.IsNonStockAlert;
            RetailGlobal.IsNonStockAlert = true;
            string msg = null, shortMsg = null;
            // Taking 1000 off the office stock of 10002 makes that part short. The finally block
            // adds the 1000 back.
            Office("update t_im_branch_stock set stock_qty = stock_qty - 1000 where item_no = '10002'");
            try
            {
                // Records the message text and answers OK, so the sale goes on despite the
                // shortage.
                Ui.Answer(f => { msg = Ui.Field<string>(f, "msgbox_text"); f.DialogResult = DialogResult.OK; });
                Ui.Type(_main, "90001", Keys.Enter);
                // The expected text is built inside the try block, while the stock is still
                // lowered. It fills #0017 with the combo, the short part and the office stock
                // shown with two decimals.
                shortMsg = string.Format(Language.GetString("#0017"), "90001", "10002", RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, "10002").ToString("0.00"));
            }
            finally
            {
                Office("update t_im_branch_stock set stock_qty = stock_qty + 1000 where item_no = '10002'");
                RetailGlobal.IsNonStockAlert = alert;
            }
            Assert.Equal(shortMsg, msg);
            // Four lines in all: two parts from the first sale and the same two parts again.
            Assert.Equal(4, Lines.Count);
        }

        [Fact]
        public void SaleTakesCash_SavesTheBillAndPrintsTheReceipt()
        {
            // A unique temporary file is mapped to COM1 in the ports section, so whatever is
            // printed to the printer port can be read back as text.
            string receipt = Path.Combine(Path.GetTempPath(), "receipt-" + Guid.NewGuid().ToString("N") + ".out");
            Gfunc.SetLocalSysParam("ports", "COM1", receipt, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "PrinterName", "Epson TM88III", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "PrinterPort", "COM1", RetailGlobal.InitFile);
            Gfunc.InitSysVar();
            // The flow number is read before the sale because the bill is saved under it.
            string flowNo = Gfunc.GetFlowNo();

            Ui.Type(_main, FirstItem(), Keys.Enter);
            decimal total = Ui.Call<decimal>(_main, "GetTotalAmt");
            // tot with no typed amount moves the screen to payment. The next entry of 100 with
            // Enter pays in cash.
            Ui.Type(_main, "", Keys.Add);                 // tot
            Ui.Type(_main, "100", Keys.Enter);            // cash
            Assert.Empty(Ui.Unanswered);

            List<t_rm_payflow> pays = RetailGlobal.Bll.GetListPayFlow(RetailGlobal.BranchNo, flowNo);
            Assert.Contains(pays, p => p.pay_way == "RMB" && p.pay_amount == total);
            Assert.Equal(total, RetailGlobal.Bll.GetListSaleFlow(RetailGlobal.BranchNo, flowNo)[0].sale_money);
            // The receipt was written to the file mapped to COM1.
            string printed = File.ReadAllText(receipt);
            Assert.Contains(flowNo, printed);
            Assert.Contains(total.ToString("0.00"), printed);
        }

        [Fact]
        public void ItemOnPromotion_SellsAtTheSpecialPrice()
        {
            // the office's plan PL0001: special price 7.5 for item 10002 (8.50)
            Ui.Type(_main, "10002", Keys.Enter);
            // The item is entered twice: every line is priced 7.5, so the total is 2 × 7.5 = 15,
            // and the saving is 2 × (8.50 − 7.50) = 2.00.
            Ui.Type(_main, "10002", Keys.Enter);
            Assert.Empty(Ui.Unanswered);
            Assert.All(Lines, l => Assert.Equal(7.5m, l.sale_price));
            Assert.Equal(15m, Ui.Call<decimal>(_main, "GetTotalAmt"));
            Assert.Equal("2.00", Ui.Field<Label>(_main, "lbBPrefAmt").Text);   // 优惠金额 on the pay panel
        }

        /// <summary>
        /// Opens a fresh connection to the office database for each statement, runs it without
        /// parameters, and disposes the connection.
        /// </summary>
        private static void Office(string sql)
        {
            using (System.Data.SQLite.SQLiteConnection office = new System.Data.SQLite.SQLiteConnection("Data Source=" + TestStore.OfficeDb))
            {
                office.Open();
                new System.Data.SQLite.SQLiteCommand(sql, office).ExecuteNonQuery();
            }
        }

        private static string FirstItem()
        {
            // Returns the lowest item_no whose measure_flag is not '1' or '2', or is null, trimmed
            // of spaces.
            return RetailGlobal.Bll.dbPosItem.GetSingle("select item_no from t_bd_item_info where measure_flag not in ('1','2') or measure_flag is null order by item_no limit 1").ToString().Trim();
        }
    }
}
