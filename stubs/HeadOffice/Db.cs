// 总部模拟服务（head-office stand-in）：总部 SQLite 库的访问与客户端相同的加密格式
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace HeadOffice
{
    public static class Db
    {
        public const string DbEnv = "HEADOFFICE_DB";
        public const string ZipEnv = "HEADOFFICE_ZIP";

        #region 连接与执行

        /// <summary>
        /// 由 data.sql 新建总部库（已有文件先删除）
        /// </summary>
        public static void Build(string dbFile, string script)
        {
            if (File.Exists(dbFile)) File.Delete(dbFile);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbFile + ";"))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(script, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static SQLiteConnection Open()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Environment.GetEnvironmentVariable(DbEnv) + ";");
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 参数按 "@名", 值, "@名", 值 … 成对给出
        /// </summary>
        public static SQLiteCommand Cmd(SQLiteConnection conn, string sql, object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                cmd.Parameters.Add(new SQLiteParameter((string)args[i], args[i + 1] ?? DBNull.Value));
            }
            return cmd;
        }

        public static DataTable Query(string tableName, string sql, params object[] args)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Cmd(conn, sql, args))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
            {
                DataTable dt = new DataTable(tableName);
                da.Fill(dt);
                return dt;
            }
        }

        public static int Exec(string sql, params object[] args)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Cmd(conn, sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Cmd(conn, sql, args))
            {
                object obj = cmd.ExecuteScalar();
                return obj == DBNull.Value ? null : obj;
            }
        }

        public static decimal Dec(object value)
        {
            if (value == null || value == DBNull.Value || value.ToString().Trim() == "") return 0;
            return Convert.ToDecimal(value);
        }

        public static string Str(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString().Trim();
        }

        /// <summary>
        /// 把客户端送来的行写入同名总部表（只取两边都有的列，自增列 com_no 除外）
        /// </summary>
        public static int InsertRows(SQLiteConnection conn, SQLiteTransaction tran, string table, DataTable dt)
        {
            List<string> tableCols = new List<string>();
            using (SQLiteCommand cmd = new SQLiteCommand("pragma table_info(" + table + ")", conn, tran))
            using (SQLiteDataReader r = cmd.ExecuteReader())
            {
                while (r.Read()) tableCols.Add(r["name"].ToString());
            }
            List<string> cols = new List<string>();
            foreach (DataColumn c in dt.Columns)
            {
                if (c.ColumnName != "com_no" && tableCols.Contains(c.ColumnName)) cols.Add(c.ColumnName);
            }
            if (cols.Count == 0) return 0;
            string sql = "insert into " + table + "(" + string.Join(",", cols) + ") values (@" + string.Join(",@", cols) + ")";
            int n = 0;
            foreach (DataRow row in dt.Rows)
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn, tran))
                {
                    foreach (string c in cols) cmd.Parameters.Add(new SQLiteParameter("@" + c, row[c]));
                    n += cmd.ExecuteNonQuery();
                }
            }
            return n;
        }

        #endregion

        #region 加密（与客户端 Gfunc.Encrypt/Decrypt 相同）

        public static string Encrypt(string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text ?? "");
            byte[] k = Encoding.ASCII.GetBytes("iShop4POS");
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < b.Length; i++) sb.Append(((byte)(b[i] ^ k[i % k.Length])).ToString("X2"));
            return sb.ToString();
        }

        public static string Decrypt(string hex)
        {
            byte[] k = Encoding.ASCII.GetBytes("iShop4POS");
            byte[] b = new byte[hex.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = (byte)(Convert.ToByte(hex.Substring(i * 2, 2), 16) ^ k[i % k.Length]);
            return Encoding.UTF8.GetString(b);
        }

        /// <summary>
        /// residual_amt：Encrypt(金额×10000)，空值为 0
        /// </summary>
        public static decimal Amount(object residual)
        {
            string s = Str(residual);
            return s == "" ? 0 : Convert.ToDecimal(Decrypt(s)) / 10000m;
        }

        public static string Residual(decimal amount)
        {
            return Encrypt(decimal.Round(amount * 10000m, 0).ToString("0"));
        }

        #endregion
    }
}
