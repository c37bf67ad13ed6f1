/*
 * Holds one SQLiteConnection per instance for the data layer. Every command is built by
 * CreateCommand through the Conn property, which opens the connection when it is not open, so
 * callers need not call OpenLite. The connection then stays open until CloseLite or Dispose.
 * Setting ConnectionString closes an open connection before applying the new string.
 * ExecuteSqlTran runs a list of statements in one transaction and returns the sum of their
 * affected rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace iShop4POS.DAL
{
    /// <summary>
    /// 事务中的一条语句及其参数
    /// </summary>
    public class SqlLiteTranParam
    {
        public string sql;
        /// <summary>
        /// Null entries in this array are skipped when the command is built.
        /// </summary>
        public SQLiteParameter[] param;
    }

    /// <summary>
    /// SQLite 访问：一个连接，OpenLite 打开，CloseLite 关闭；未打开时各方法自行打开。
    /// </summary>
    public class SqlLiteHelper : IDisposable
    {
        private SQLiteConnection _conn = new SQLiteConnection();
        private string _connectionString = string.Empty;

        #region 连接

        /// <summary>
        /// 连接串；Data Source 中的反斜杠在非 Windows 系统上换成 '/'（SQLite 的原生路径不认反斜杠）
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value ?? string.Empty;
                // Runs only where the directory separator is '/'; Windows strings pass unchanged.
                // For example, Data Source data\item.db becomes data/item.db.
                if (Path.DirectorySeparatorChar == '/')
                {
                    SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(_connectionString);
                    if (!string.IsNullOrEmpty(builder.DataSource))
                    {
                        builder.DataSource = builder.DataSource.Replace('\\', '/');
                        _connectionString = builder.ConnectionString;
                    }
                }
                // The string is applied only to a closed connection; the next use of Conn reopens
                // it with the new string.
                if (_conn.State != ConnectionState.Closed) _conn.Close();
                _conn.ConnectionString = _connectionString;
            }
        }

        public SQLiteConnection Conn
        {
            get
            {
                // Every read of Conn opens the connection if needed, which is how each method
                // below opens it on first use.
                OpenLite();
                return _conn;
            }
        }

        public void OpenLite()
        {
            if (_conn.State != ConnectionState.Open) _conn.Open();
        }

        public void CloseLite()
        {
            if (_conn.State != ConnectionState.Closed) _conn.Close();
        }

        public void Dispose()
        {
            CloseLite();
        }

        #endregion

        #region 执行

        private SQLiteCommand CreateCommand(SQLiteTransaction trans, string sql, SQLiteParameter[] parms)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, Conn);
            if (trans != null) cmd.Transaction = trans;
            if (parms != null)
            {
                foreach (SQLiteParameter p in parms)
                {
                    // Null parameters are left out, so callers may pass optional ones as null.
                    if (p != null) cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        public int ExecuteSql(string sql, params SQLiteParameter[] parms)
        {
            using (SQLiteCommand cmd = CreateCommand(null, sql, parms))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public int ExecuteSql(SQLiteTransaction trans, string sql, params SQLiteParameter[] parms)
        {
            using (SQLiteCommand cmd = CreateCommand(trans, sql, parms))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 在一个事务中依次执行，出错全部回滚并抛出
        /// </summary>
        public int ExecuteSqlTran(List<SqlLiteTranParam> tranList)
        {
            int count = 0;
            using (SQLiteTransaction trans = Conn.BeginTransaction())
            {
                try
                {
                    foreach (SqlLiteTranParam item in tranList)
                    {
                        // Each statement's affected-row count is added to the total. Any exception
                        // rolls back all of them and is rethrown to the caller.
                        count += ExecuteSql(trans, item.sql, item.param);
                    }
                    trans.Commit();
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            return count;
        }

        #endregion

        #region 查询

        public DataTable GetData(string sql, params SQLiteParameter[] parms)
        {
            DataTable dt = new DataTable();
            using (SQLiteCommand cmd = CreateCommand(null, sql, parms))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
            {
                // The connection is already open through Conn, so Fill leaves it open afterwards.
                adapter.Fill(dt);
            }
            return dt;
        }

        public object GetObjectSingle(string sql, params SQLiteParameter[] parms)
        {
            using (SQLiteCommand cmd = CreateCommand(null, sql, parms))
            {
                return cmd.ExecuteScalar();
            }
        }

        public object GetSingle(string sql, params SQLiteParameter[] parms)
        {
            // Same result as GetObjectSingle.
            return GetObjectSingle(sql, parms);
        }

        public bool IsExist(string sql, params SQLiteParameter[] parms)
        {
            object obj = GetObjectSingle(sql, parms);
            // A query with no rows gives null and a NULL first column gives DBNull, so both count
            // as not existing.
            return obj != null && obj != DBNull.Value;
        }

        public SQLiteDataReader QueryReader(string sql, params SQLiteParameter[] parms)
        {
            // The command and reader are not disposed here; the caller owns the reader and closes
            // it.
            return CreateCommand(null, sql, parms).ExecuteReader();
        }

        #endregion
    }
}
