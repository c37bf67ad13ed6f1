/*
 * Exercises the till's core services directly, without the sale screen: opening the local item and
 * sale stores, cashier login, saving a bill and reading it back, splitting scale barcodes, the ini
 * settings file, grant checks and the amount encryption. Each test starts from TestStore.Reset, so
 * no test relies on another's data. Results are checked through the same RetailGlobal.Bll and
 * Gfunc calls the jobs use. The grant test needs a window, and closes it with a timer.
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
    /// The core the jobs rest on: the local stores, login, saving a bill, scale barcodes, the ini file, grants.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor resets the stores before
        /// every test.
        /// </summary>
        public CoreTests()
        {
            TestStore.Reset();
        }

        [Fact]
        public void DbOpen_CreatesBothStoresWithTheirTables()
        {
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "item.db")));
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "sale.db")));
            // The freshly reset item store holds no items. The count is converted to long so both
            // sides of Assert.Equal share one type.
            Assert.Equal(0L, Convert.ToInt64(RetailGlobal.Bll.dbPosItem.GetSingle("select count(*) from t_bd_item_info")));
            // After the function keys are added, Enter must map to the plu function.
            Assert.True(RetailGlobal.Bll.AddMostPosFuncKey());
            Assert.Equal("plu", RetailGlobal.Bll.GetFuncKeys(true)["enter"].func_id);
            // A second open, with both stores already open, must still report success.
            Assert.True(RetailGlobal.Bll.dbOpen());      // again, on the open stores
        }

        [Fact]
        public void UserLogin_AnswersByCashierAndPassword()
        {
            TestStore.AddCashier("0002", "张三", "123", "1");
            // Return codes are checked in turn: -3 for an unknown cashier number, -2 for a known
            // cashier with a wrong password and 0 for a match. A match also sets the cashier's
            // name globally.
            Assert.Equal(-3, RetailGlobal.Bll.UserLogin("0009", "123", string.Empty));
            Assert.Equal(-2, RetailGlobal.Bll.UserLogin("0002", "999", string.Empty));
            Assert.Equal(0, RetailGlobal.Bll.UserLogin("0002", "123", string.Empty));
            Assert.Equal("张三", RetailGlobal.CashierName);
        }

        [Fact]
        public void SavePosBill_ReadsBackThroughTheBillLookups()
        {
            // The line sets no oper_id. The read-back expects it to take the cashier number 0002
            // passed to SavePosBill.
            t_rm_saleflow sale = new t_rm_saleflow { flow_id = 1, item_no = "1001", source_price = 5m, sale_price = 4.5m, sale_qnty = 2, sale_money = 9m, sell_way = 'A', item_flag = "0" };
            t_rm_payflow pay = new t_rm_payflow { flow_id = 1, pay_way = "RMB", sale_amount = 9m, pay_amount = 10m, coin_rate = 1, sell_way = 'A' };
            RetailGlobal.Bll.SavePosBill("01202612130001", "0001", "1", "", "1", "01", "0002", null,
                new List<t_rm_saleflow> { sale }, new List<t_rm_payflow> { pay });

            // The bill is looked up by branch 0001 and its flow number, the same pair given to
            // SavePosBill.
            List<t_rm_saleflow> sales = RetailGlobal.Bll.GetListSaleFlow("0001", "01202612130001");
            Assert.Single(sales);
            Assert.Equal("1001", sales[0].item_no);
            Assert.Equal(2m, sales[0].sale_qnty);
            Assert.Equal(9m, sales[0].sale_money);
            Assert.Equal("0002", sales[0].oper_id);
            List<t_rm_payflow> pays = RetailGlobal.Bll.GetListPayFlow("0001", "01202612130001");
            Assert.Single(pays);
            Assert.Equal(10m, pays[0].pay_amount);
        }

        [Fact]
        public void VoucherPaidOnThisTill_IsFoundUsed()
        {
            t_rm_saleflow sale = new t_rm_saleflow { flow_id = 1, item_no = "1001", source_price = 50m, sale_price = 50m, sale_qnty = 1, sale_money = 50m, sell_way = 'A', item_flag = "0" };
            // Paying with pay way SHP and card number G0009 is what CheckQwqUsed then finds. G0008
            // was never paid with, so it must come back unused.
            t_rm_payflow pay = new t_rm_payflow { flow_id = 1, pay_way = "SHP", card_no = "G0009", sale_amount = 50m, pay_amount = 50m, coin_rate = 1, sell_way = 'A' };
            RetailGlobal.Bll.SavePosBill("01202612130002", "0001", "1", "", "1", "01", "0002", null,
                new List<t_rm_saleflow> { sale }, new List<t_rm_payflow> { pay });
            Assert.True(RetailGlobal.Bll.CheckQwqUsed("0001", "G0009"));
            Assert.False(RetailGlobal.Bll.CheckQwqUsed("0001", "G0008"));
        }

        [Fact]
        public void ParseBarcode_SplitsScaleBarcodes()
        {
            // plu starts as a non-empty placeholder, so the assertions show it was overwritten.
            string plu = "x"; decimal qty = 0, amt = 0;
            // weight label: prefix 22, item 12345, 01250 (raw weight), check digit
            Assert.True(RetailGlobal.Bll.ParseBarcode("2212345012505", "22", false, true, 2, ref plu, ref qty, ref amt));
            // The 13 digits trace as 22 prefix, 12345 item, 01250 field and 5 check digit. With
            // the weight flag set, the field comes back raw as 1250.
            Assert.Equal("12345", plu);
            Assert.Equal(1250m, qty);
            // amount label: 01250 → 12.50
            qty = 0;
            // With the weight flag off, the same field is scaled by the decimals argument 2 into
            // an amount, and the quantity stays 0.
            Assert.True(RetailGlobal.Bll.ParseBarcode("2212345012505", "22", false, false, 2, ref plu, ref qty, ref amt));
            Assert.Equal(12.50m, amt);
            Assert.Equal(0m, qty);
            // 18 digits carry weight and amount
            Assert.True(RetailGlobal.Bll.ParseBarcode("221234500500012506", "22", false, true, 2, ref plu, ref qty, ref amt));
            Assert.Equal(500m, qty);
            Assert.Equal(12.50m, amt);
            // an ordinary barcode is left alone
            plu = "6901234567892";
            // The prefix 22 does not match 69..., so the call returns false and plu keeps its
            // value.
            Assert.False(RetailGlobal.Bll.ParseBarcode(plu, "22", true, true, 2, ref plu, ref qty, ref amt));
            Assert.Equal("6901234567892", plu);
            // wrong check digit with the EAN-13 check on
            Assert.Throws<Exception>(() => RetailGlobal.Bll.ParseBarcode("2212345012504", "22", true, true, 2, ref plu, ref qty, ref amt));
        }

        [Fact]
        public void IniFile_RoundTripsSettings()
        {
            // Before any write the key is absent, so the default comes back.
            Assert.Equal("dflt", Gfunc.GetLocalSysParam("pos", "testkey", "dflt", RetailGlobal.InitFile));
            Gfunc.SetLocalSysParam("pos", "testkey", "07", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("ports", "COM1", "/tmp/com1", RetailGlobal.InitFile);
            // Writing testkey a second time must replace the value, even though another section
            // was written in between.
            Gfunc.SetLocalSysParam("pos", "testkey", "08", RetailGlobal.InitFile);
            Assert.Equal("08", Gfunc.GetLocalSysParam("pos", "testkey", "dflt", RetailGlobal.InitFile));
            Assert.Equal("/tmp/com1", Gfunc.GetLocalSysParam("ports", "COM1", "", RetailGlobal.InitFile));
            // A key is looked up within its own section only: ports has no testkey, so the default
            // is returned.
            Assert.Equal("dflt", Gfunc.GetLocalSysParam("ports", "testkey", "dflt", RetailGlobal.InitFile));
        }

        [Fact]
        public void PosCheckGrant_AllowsByGrantAndRefusesWithoutIt()
        {
            // The two grant strings differ only in their first character. The test expects 1 there
            // to allow the Return grant and 0 to refuse it.
            TestStore.AddCashier("0002", "有权限", "1", "1000000000000000000000000");
            TestStore.AddCashier("0003", "无权限", "1", "0111111111111111111111111");
            string oper = "0002", msg = string.Empty;
            Assert.True(Gfunc.PosCheckGrant(ref oper, PosGrant.Return, ref msg));
            // When the grant is allowed without a window, the operator number stays the cashier's
            // own.
            Assert.Equal("0002", oper);

            // the cashier lacks the grant: the authorisation window comes up and is cancelled
            oper = "0003";
            // A Windows Forms timer ticks on the UI thread, so it still fires while the modal
            // window runs its message loop. It ticks every 300 ms until some form is open, then
            // cancels the first one found and stops.
            Timer closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms) { f.DialogResult = DialogResult.Cancel; closer.Stop(); break; } };
            closer.Start();
            Assert.False(Gfunc.PosCheckGrant(ref oper, PosGrant.Return, ref msg));
            // After the cancel, the operator is not replaced and an error message is set.
            Assert.Equal("0003", oper);
            Assert.NotEqual(string.Empty, msg);
        }

        [Fact]
        public void EncryptDecrypt_RoundTripStoredAmounts()
        {
            // 12.5 × 10000 = 125000, formatted with no decimals. The stored text must differ from
            // those plain digits, and dividing the decrypted value by 10000 restores 12.5.
            string stored = Gfunc.Encrypt((12.5m * 10000).ToString("0"));
            Assert.NotEqual("125000", stored);
            Assert.Equal(12.5m, Convert.ToDecimal(Gfunc.Decrypt(stored)) / 10000);
        }
    }
}
