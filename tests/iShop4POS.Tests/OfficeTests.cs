using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using iShop4POS;
using iShop4POS.Commen;
using iShop4POS.MODEL;
using Xunit;

namespace iShop4POS.Tests
{
    /// <summary>
    /// Jobs that reach the head office, against the running stand-in (tests/run starts it).
    /// </summary>
    public class OfficeTests
    {
        public OfficeTests()
        {
            TestStore.Reset();
        }

        private static long Count(string table)
        {
            // Counts the rows of a table in the till's item database; the boxed result goes
            // through Convert to become a long.
            return Convert.ToInt64(RetailGlobal.Bll.dbPosItem.GetSingle("select count(*) from " + table));
        }

        [Fact]
        public void Download_FillsAnEmptyTill_ThenBringsOnlyAChange()
        {
            Assert.Equal(0L, Count("t_sys_operator"));
            // A full download (isAll true) into the freshly reset till. Afterwards the cashier
            // 1001, using 1001 as the password, must get 0 from UserLogin.
            TestStore.Download(true);
            Assert.True(Count("t_sys_operator") >= 2);
            Assert.True(Count("t_bd_item_info") > 0);
            Assert.True(Count("t_pc_branch_price") > 0);
            Assert.True(Count("t_bd_payment_info") > 0);
            Assert.Equal(0, RetailGlobal.Bll.UserLogin("1001", "1001", string.Empty));

            // a price changed at the office (put back afterwards: the stand-in serves the whole run)
            string itemNo = OfficeScalar("select item_no from t_pc_branch_price where branch_no = '0001' order by item_no limit 1").ToString();
            // The price changed is the first item, by number, in branch 0001's office price list;
            // its old price is kept for the finally block.
            object oldPrice = OfficeScalar("select sale_price from t_pc_branch_price where branch_no = '0001' and item_no = @item", "@item", itemNo);
            OfficeScalar("update t_pc_branch_price set sale_price = 77.7 where branch_no = '0001' and item_no = @item", "@item", itemNo);
            try
            {
                long prices = Count("t_pc_branch_price");
                // An incremental download (isAll false) must bring 77.7 across and leave the row
                // count unchanged, so the changed price replaces the existing row instead of
                // adding one.
                TestStore.Download(false);
                Assert.Equal(77.7m, Convert.ToDecimal(RetailGlobal.Bll.dbPosItem.GetSingle("select sale_price from t_pc_branch_price where item_no = @item", new SQLiteParameter("@item", itemNo))));
                Assert.Equal(prices, Count("t_pc_branch_price"));
            }
            finally
            {
                OfficeScalar("update t_pc_branch_price set sale_price = @price where branch_no = '0001' and item_no = @item", "@price", oldPrice, "@item", itemNo);
            }
        }

        private static object OfficeScalar(string sql, params object[] args)
        {
            using (SQLiteConnection office = new SQLiteConnection("Data Source=" + TestStore.OfficeDb))
            {
                office.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, office);
                for (int i = 0; i + 1 < args.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void CheckPosInfo_RefusesAPosTheOfficeDoesNotKnow()
        {
            string msg = string.Empty;
            // Expects a positive result for this till's own branch, POS id and MAC, and zero or
            // less when only the POS id is changed to 99.
            Assert.True(RetailGlobal.ServerBll.CheckPosInfo(RetailGlobal.BranchNo, RetailGlobal.PosId, RetailGlobal.LocalMac, ref msg) > 0);
            Assert.True(RetailGlobal.ServerBll.CheckPosInfo(RetailGlobal.BranchNo, "99", RetailGlobal.LocalMac, ref msg) <= 0);
        }

        [Fact]
        public void MemberCard_ComesBackWithItsStoredValue()
        {
            TestStore.Download(true);
            t_rm_vip_info vip = CommonMethod.GetVipInfo("V0002", false, RetailGlobal.VipdctType);
            Assert.NotNull(vip);
            Assert.Equal("V0002", vip.card_id.Trim());
            // the office keeps the balance as Encrypt(amount × 10000)
            string stored = OfficeScalar("select residual_amt from t_rm_vip_info where card_id = 'V0002'").ToString();
            // The office value is decrypted and divided by 10000 before the comparison, so a
            // stored 1234500 would have to match 123.45 on the till.
            Assert.Equal(Convert.ToDecimal(Gfunc.Decrypt(stored)) / 10000, Convert.ToDecimal(vip.residual_amt));
            Assert.True(Convert.ToDecimal(vip.residual_amt) > 0);
        }

        [Fact]
        public void Register_ReportsTheLicenceServersRefusal()
        {
            string msg = string.Empty;
            // LOGIN must return false and put a non-empty reason in msg.
            Assert.False(Register.LOGIN(RetailGlobal.LocalMac, RetailGlobal.LocalIpAddress, ref msg));
            Assert.NotEqual(string.Empty, msg);
        }
    }
}
