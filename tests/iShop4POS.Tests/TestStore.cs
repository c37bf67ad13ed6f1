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
            string ini = Path.Combine(Path.GetTempPath(), "ishop4pos-test-" + Guid.NewGuid().ToString("N") + ".ini");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(TestStore).Assembly.Location), "iShop4POS.ini"), ini);
            RetailGlobal.CashierNo = string.Empty;
            Ui.Reset();
            Program.Init(ini);
        }

        /// <summary>
        /// The office stand-in's database (tests/run starts it with HEADOFFICE_DATA), for changes made at the office.
        /// </summary>
        public static string OfficeDb
        {
            get { return Path.Combine(Environment.GetEnvironmentVariable("HEADOFFICE_DATA") ?? string.Empty, "headoffice.db"); }
        }

        /// <summary>
        /// Runs the data download as the program does (FrmDataExchange, automatic), until the form closes.
        /// </summary>
        public static void Download(bool isAll)
        {
            FrmDataExchange frm = new FrmDataExchange(true, isAll);
            Timer guard = new Timer { Interval = 60000 };
            guard.Tick += (s, e) => { guard.Stop(); frm.Close(); };
            guard.Start();
            Application.Run(frm);
            guard.Stop();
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
