using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using iShop4POS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iShop4POS.Tests
{
    /// <summary>
    /// Fresh item.db / sale.db beside the program (DalBase keeps them under Application.StartupPath)
    /// and a fresh ini file, opened as the program opens them.
    /// </summary>
    public static class TestStore
    {
        public static void Reset()
        {
            RetailGlobal.Bll.dbClose();
            SQLiteConnection.ClearAllPools();
            foreach (string name in new[] { "item.db", "sale.db" })
                File.Delete(Path.Combine(Application.StartupPath, name));
            RetailGlobal.InitFile = Path.Combine(Path.GetTempPath(), "ishop4pos-test-" + Guid.NewGuid().ToString("N") + ".ini");
            RetailGlobal.BranchNo = "0001";
            RetailGlobal.PosId = "01";
            RetailGlobal.CashierNo = string.Empty;
            RetailGlobal.Bll.dbOpen();
        }

        /// <summary>
        /// A cashier row as the data download writes it (password in Gfunc.Encrypt form).
        /// </summary>
        public static void AddCashier(string id, string name, string pwd, string grant)
        {
            RetailGlobal.Bll.dbPosItem.ExecuteSql(
                "insert into t_sys_operator(oper_id, oper_name, oper_pw, oper_status, branch_no, cashier_flag, cashier_grant) values(@id, @name, @pw, '0', @branch, '1', @grant)",
                new SQLiteParameter("@id", id), new SQLiteParameter("@name", name), new SQLiteParameter("@pw", Gfunc.Encrypt(pwd)),
                new SQLiteParameter("@branch", RetailGlobal.BranchNo), new SQLiteParameter("@grant", grant));
        }
    }
}
