/*
 * Copies configuration tables from a SQLite settings file into the local database reached through
 * dbPosItem: POS status, operators and salesmen, system and branch parameters, payment methods,
 * and base codes. Each Import method gets a connection string from GetLocalConnStr, opens the
 * source through its own SqlLiteHelper, and begins a transaction on dbPosItem.Conn. Inside that
 * transaction it clears the target table when required, then replays each source row as a
 * parameterised insert or ignore with the same column names. After the last commit it calls
 * UpdateBreakPoint with a table name and the still-open helper, and the finally block closes the
 * source. On failure, a transaction that was started and not yet committed is rolled back, and a
 * new Exception carrying only the original message is thrown.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data.Common;

namespace iShop4POS.DAL
{
    public partial class PosDal:DalBase
    {
        /// <summary>
        /// 获取本地服务器连接的连接字符串
        /// </summary>
        public string GetLocalConnStr(string sqliteFile)
        {
            // The string is built by plain concatenation, so sqliteFile C:\pos\setting.db gives
            // Data Source=C:\pos\setting.db;NewDatabase=False;Emulator=True;Encoding=UTF8;. All
            // five Import methods below pass their sqliteFile through here before opening the
            // source.
            return "Data Source=" + sqliteFile + ";NewDatabase=False;Emulator=True;Encoding=UTF8;";
        }

        /// <summary>
        /// POS信息导入（店铺，机号，等）
        /// </summary>
        /// <param name="sqliteFile">本地服务器终端设置文件</param>
        /// <param name="isAll">是否全表导入</param>
        public void ImportPosInfo(string sqliteFile,bool isAll)
        {
            string localConn = GetLocalConnStr(sqliteFile);
            // A fresh helper is created for each call, so each import owns its source connection
            // and closes it in its own finally block.
            SqlLiteHelper sqlLitehelper=new SqlLiteHelper();
            // This stays null until the transaction starts and is set back to null after a commit.
            // The catch block relies on that null to know there is nothing left to roll back.
            SQLiteTransaction sqlLiteTrans = null;
            try
            {
                sqlLitehelper.ConnectionString = localConn;
                // The source is opened before the target transaction begins. If opening fails, the
                // catch runs with sqlLiteTrans still null, no rollback is attempted, and nothing
                // local has been deleted.
                sqlLitehelper.OpenLite();
                // The transaction belongs to dbPosItem's connection, not to the source. The delete
                // and every insert below run in it, so a failure part-way through restores the
                // local table to its previous rows.
                sqlLiteTrans = dbPosItem.Conn.BeginTransaction();

                // In incremental mode the local table is cleared only when the source table has at
                // least one row, so an empty source leaves local rows untouched. In full mode the
                // table is cleared regardless, so an empty source leaves the local table empty.
                if (!isAll)
                {
                    // Only HasRows is read from this reader, so the query serves as an existence
                    // check on the source table.
                    SQLiteDataReader liteReader = sqlLitehelper.QueryReader("select 1 from t_sys_pos_status");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_sys_pos_status");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_sys_pos_status");
                }
                // The same source table is queried again for full rows. The using block disposes
                // this reader once every row has been replayed.
                using (SQLiteDataReader sdr = sqlLitehelper.QueryReader("select * from t_sys_pos_status"))
                {
                    StringBuilder strBuilder = new StringBuilder();
                    // insert or ignore makes SQLite skip a row that would violate a unique or
                    // primary key constraint on the target instead of failing. If two source rows
                    // share such a key, the first one read is kept.
                    strBuilder.Append("insert or ignore into t_sys_pos_status(flow_id,branch_no,pos_id,pos_mac,pos_desc,pos_store,host_ip,host_name,oper_date,amount,order_qty,last_time,last_cashier,status,other)");
                    strBuilder.Append(" values (@flow_id,@branch_no,@pos_id,@pos_mac,@pos_desc,@pos_store,@host_ip,@host_name,@oper_date,@amount,@order_qty,@last_time,@last_cashier,@status,@other)");
                    while (sdr.Read())
                    {
                        // Each named parameter takes the value of the source column with the same
                        // name, so the source must contain every listed column. A missing column
                        // makes the reader's indexer throw, and the whole transaction rolls back.
                        SQLiteParameter[] inputparameters = new SQLiteParameter[] { new SQLiteParameter("@flow_id",sdr["flow_id"]),
                            new SQLiteParameter("@branch_no",sdr["branch_no"]),new SQLiteParameter("@pos_id",sdr["pos_id"]),
                            new SQLiteParameter("@pos_mac",sdr["pos_mac"]),new SQLiteParameter("@pos_desc",sdr["pos_desc"]),
                            new SQLiteParameter("@pos_store",sdr["pos_store"]),new SQLiteParameter("@host_ip",sdr["host_ip"]),
                            new SQLiteParameter("@host_name",sdr["host_name"]),new SQLiteParameter("@oper_date",sdr["oper_date"]),
                            new SQLiteParameter("@amount",sdr["amount"]),new SQLiteParameter("@order_qty",sdr["order_qty"]),
                            new SQLiteParameter("@last_time",sdr["last_time"]),new SQLiteParameter("@last_cashier",sdr["last_cashier"]),
                            new SQLiteParameter("@status",sdr["status"]),new SQLiteParameter("@other",sdr["other"])};
                        // The SQL text is rebuilt from the builder for each row; only the
                        // parameter values change between calls.
                        dbPosItem.ExecuteSql(sqlLiteTrans,strBuilder.ToString(),inputparameters);
                    }
                }
                // The commit happens before UpdateBreakPoint, so the imported rows stay even if
                // that call throws.
                sqlLiteTrans.Commit();
                // Clearing the reference stops the catch block from rolling back a transaction
                // that has already been committed.
                sqlLiteTrans = null;
                // This is called while the helper is still open, because the finally block closes
                // the source only afterwards.
                UpdateBreakPoint("t_sys_pos_status", sqlLitehelper);
            }
            catch(Exception ex)
            {
                // A rollback happens only when a transaction was begun and has not been committed.
                if (sqlLiteTrans!=null)
                    sqlLiteTrans.Rollback();
                // Callers receive a plain Exception with the original message only; the original
                // exception type is not passed on.
                throw new Exception(ex.Message);
            }
            finally
            {
                // This runs on success and on failure, closing the source connection opened above.
                sqlLitehelper.CloseLite();
            }
        }

        /// <summary>
        /// 收银员信息导入
        /// </summary>
        /// <param name="sqliteFile">sqlLite服务器端设置信息文件</param>
        public void ImportCashierInfo(string sqliteFile,bool isAll)
        {
            string localConn = GetLocalConnStr(sqliteFile);
            SqlLiteHelper sqlLitehelper=new SqlLiteHelper();
            SQLiteTransaction sqlLiteTrans = null;
            try
            {
                sqlLitehelper.ConnectionString = localConn;
                sqlLitehelper.OpenLite();
                // This first transaction covers t_sys_operator only; the salesman table gets its
                // own transaction further down.
                sqlLiteTrans = dbPosItem.Conn.BeginTransaction();

                // The same rule applies as in ImportPosInfo: incremental mode clears local
                // operators only if the source has any, and full mode always clears them.
                if (!isAll)
                {
                    SQLiteDataReader liteReader = sqlLitehelper.QueryReader("select 1 from t_sys_operator");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_sys_operator");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_sys_operator");
                }
                using (SQLiteDataReader sdr = sqlLitehelper.QueryReader("select * from t_sys_operator"))
                {
                    StringBuilder strBuilder = new StringBuilder();
                    // There are twenty columns here, and each must exist in the source
                    // t_sys_operator, because the parameters below read them by name.
                    strBuilder.Append("insert or ignore into t_sys_operator (oper_id,oper_name,oper_pw,oper_status,oper_type,last_time,output_rate,branch_no,cashier_flag,data_grant,confirm_pw,");
                    strBuilder.Append("cashier_grant,limit_discount,save_discount,contral_center,price_grant,cashier_dct_one,cashier_dct_all,area_no,discount_rate) ");
                    strBuilder.Append("values (@oper_id,@oper_name,@oper_pw,@oper_status,@oper_type,@last_time,@output_rate,@branch_no,@cashier_flag,@data_grant,@confirm_pw,");
                    strBuilder.Append("@cashier_grant,@limit_discount,@save_discount,@contral_center,@price_grant,@cashier_dct_one,@cashier_dct_all,@area_no,@discount_rate) ");
                    while (sdr.Read())
                    {
                        SQLiteParameter[] inputparameters = new SQLiteParameter[] { 
                            new SQLiteParameter("@oper_id",sdr["oper_id"]),new SQLiteParameter("@oper_name",sdr["oper_name"]),new SQLiteParameter("@oper_pw",sdr["oper_pw"]),
                            new SQLiteParameter("@oper_status",sdr["oper_status"]),new SQLiteParameter("@oper_type",sdr["oper_type"]),new SQLiteParameter("@last_time",sdr["last_time"]),
                            new SQLiteParameter("@output_rate",sdr["output_rate"]),new SQLiteParameter("@branch_no",sdr["branch_no"]),new SQLiteParameter("@cashier_flag",sdr["cashier_flag"]),
                            new SQLiteParameter("@data_grant",sdr["data_grant"]),new SQLiteParameter("@confirm_pw",sdr["confirm_pw"]),new SQLiteParameter("@cashier_grant",sdr["cashier_grant"]),
                            new SQLiteParameter("@limit_discount",sdr["limit_discount"]),new SQLiteParameter("@save_discount",sdr["save_discount"]),new SQLiteParameter("@contral_center",sdr["contral_center"]),
                            new SQLiteParameter("@price_grant",sdr["price_grant"]),new SQLiteParameter("@cashier_dct_one",sdr["cashier_dct_one"]),new SQLiteParameter("@cashier_dct_all",sdr["cashier_dct_all"]),
                            new SQLiteParameter("@area_no",sdr["area_no"]),new SQLiteParameter("@discount_rate",sdr["discount_rate"])};
                        dbPosItem.ExecuteSql(sqlLiteTrans, strBuilder.ToString(), inputparameters);
                    }
                }
                // Operators are committed on their own. If the salesman import below fails,
                // t_sys_operator keeps its new rows and only the t_rm_saleman changes are rolled
                // back.
                sqlLiteTrans.Commit();
                sqlLiteTrans = null;
                // A second transaction starts on the same target connection for t_rm_saleman, and
                // the reference is non-null again so the catch can roll it back.
                sqlLiteTrans = dbPosItem.Conn.BeginTransaction();
                //售货员表导入
                if (!isAll)
                {
                    // This is the existence check for salesmen, with the same incremental rule as
                    // for operators.
                    SQLiteDataReader liteReader = sqlLitehelper.QueryReader("select 1 from t_rm_saleman");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_rm_saleman");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_rm_saleman");
                }
                using (SQLiteDataReader sdr = sqlLitehelper.QueryReader("select * from t_rm_saleman"))
                {
                    StringBuilder strBuilder = new StringBuilder();
                    // Eight salesman columns are copied one to one from the source table.
                    strBuilder.Append("insert or ignore into t_rm_saleman (branch_no,sale_id,sale_name,sale_status,memo,return_rate,sale_duty,sale_duty_rate)");
                    strBuilder.Append(" values (@branch_no,@sale_id,@sale_name,@sale_status,@memo,@return_rate,@sale_duty,@sale_duty_rate)");
                    while (sdr.Read())
                    {
                        SQLiteParameter[] inputparameters = new SQLiteParameter[] { 
                            new SQLiteParameter("@branch_no",sdr["branch_no"]),new SQLiteParameter("@sale_id",sdr["sale_id"]),new SQLiteParameter("@sale_name",sdr["sale_name"]),
                            new SQLiteParameter("@sale_status",sdr["sale_status"]),new SQLiteParameter("@memo",sdr["memo"]),new SQLiteParameter("@return_rate",sdr["return_rate"]),
                            new SQLiteParameter("@sale_duty",sdr["sale_duty"]),new SQLiteParameter("@sale_duty_rate",sdr["sale_duty_rate"])};
                        dbPosItem.ExecuteSql(sqlLiteTrans, strBuilder.ToString(), inputparameters);
                    }
                }
                sqlLiteTrans.Commit();
                sqlLiteTrans = null;
                // UpdateBreakPoint is called once, with t_sys_operator, after both the operator
                // and salesman transactions have committed.
                UpdateBreakPoint("t_sys_operator", sqlLitehelper);
            }
            catch (Exception ex)
            {
                if (sqlLiteTrans!=null)
                    sqlLiteTrans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                sqlLitehelper.CloseLite();
            }
        }

        /// <summary>
        /// 系统参数
        /// </summary>
        /// <param name="sqliteFile">sqlLite端设置信息文件</param>
        /// <param name="isAll">是否全量导入</param>
        public void ImportSysParm(string sqliteFile,bool isAll)
        {
            string localConn = GetLocalConnStr(sqliteFile);
            SqlLiteHelper sqlLitehelper=new SqlLiteHelper();
            SQLiteTransaction sqlLiteTrans = null;
            try
            {
                sqlLitehelper.ConnectionString = localConn;
                sqlLitehelper.OpenLite();
                // The first transaction covers the system-wide parameters in t_sys_system.
                sqlLiteTrans = dbPosItem.Conn.BeginTransaction();

                if (!isAll)
                {
                    SQLiteDataReader liteReader = sqlLitehelper.QueryReader("select 1 from t_sys_system");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_sys_system");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_sys_system");
                }
                using (SQLiteDataReader sdr = sqlLitehelper.QueryReader("select * from t_sys_system"))
                {
                    StringBuilder strBuilder = new StringBuilder();
                    // Rows are copied as plain id/value pairs, so a parameter is replaced
                    // wholesale by the source row with the same id.
                    strBuilder.Append("insert or ignore into t_sys_system (sys_var_id,sys_var_value) ");
                    strBuilder.Append("values (@sys_var_id,@sys_var_value)");
                    while (sdr.Read())
                    {
                        SQLiteParameter[] inputparameters = new SQLiteParameter[] { 
                            new SQLiteParameter("@sys_var_id",sdr["sys_var_id"]),new SQLiteParameter("@sys_var_value",sdr["sys_var_value"])};
                        dbPosItem.ExecuteSql(sqlLiteTrans, strBuilder.ToString(), inputparameters);
                    }
                }
                // Committing here makes t_sys_system independent of the branch options import. A
                // later failure rolls back only t_sys_branch_option.
                sqlLiteTrans.Commit();
                sqlLiteTrans = null;
                // A new transaction is opened for branch options, using the same clear-then-insert
                // steps.
                sqlLiteTrans = dbPosItem.Conn.BeginTransaction();

                //门店参数
                if (!isAll)
                {
                    // In incremental mode local branch options are cleared only when the source
                    // table has rows.
                    SQLiteDataReader liteReader = sqlLitehelper.QueryReader("select 1 from t_sys_branch_option");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_sys_branch_option");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_sys_branch_option");
                }
                using (SQLiteDataReader sdr = sqlLitehelper.QueryReader("select * from t_sys_branch_option"))
                {
                    StringBuilder strBuilder = new StringBuilder();
                    // Branch options are also plain var_id/var_value pairs copied unchanged.
                    strBuilder.Append("insert or ignore into t_sys_branch_option (var_id,var_value) ");
                    strBuilder.Append("values (@var_id,@var_value)");
                    while (sdr.Read())
                    {
                        SQLiteParameter[] inputparameters = new SQLiteParameter[] { 
                            new SQLiteParameter("@var_id",sdr["var_id"]),new SQLiteParameter("@var_value",sdr["var_value"])};
                        dbPosItem.ExecuteSql(sqlLiteTrans, strBuilder.ToString(), inputparameters);
                    }
                }
                sqlLiteTrans.Commit();
                sqlLiteTrans = null;
                // UpdateBreakPoint is called with t_sys_system once both parameter tables have
                // committed.
                UpdateBreakPoint("t_sys_system", sqlLitehelper);
            }
            catch(Exception ex)
            {
                if (sqlLiteTrans!=null)
                    sqlLiteTrans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                sqlLitehelper.CloseLite();
            }
        }

        /// <summary>
        /// 支付方式导入
        /// </summary>
        /// <param name="sqliteFile">local soft data infomation</param>
        /// <param name="isAll">是否全量导入</param>
        public void ImportPaymentInfo(string sqliteFile,bool isAll)
        {
            string localConn = GetLocalConnStr(sqliteFile);
            SqlLiteHelper sqlLitehelper=new SqlLiteHelper();
            SQLiteTransaction sqlLiteTrans = null;
            try
            {
                sqlLitehelper.ConnectionString = localConn;
                sqlLitehelper.OpenLite();
                // A single transaction covers the delete and all payment inserts.
                sqlLiteTrans = dbPosItem.Conn.BeginTransaction();

                // Incremental mode keeps local payment methods when the source table is empty;
                // full mode clears them in every case.
                if (!isAll)
                {
                    SQLiteDataReader liteReader = sqlLitehelper.QueryReader("select 1 from t_bd_payment_info");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_bd_payment_info");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_bd_payment_info ");
                }
                using (SQLiteDataReader sdr = sqlLitehelper.QueryReader("select * from t_bd_payment_info"))
                {
                    StringBuilder strBuilder = new StringBuilder();
                    // Eight payment columns are read by name from the source rows and written
                    // unchanged.
                    strBuilder.Append("insert or ignore into t_bd_payment_info (pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo) ");
                    strBuilder.Append(" values (@pay_way,@pay_flag,@pay_name,@rate,@default_amt,@acc_flag,@jf_flag,@pay_memo) ");
                    while (sdr.Read())
                    {
                        SQLiteParameter[] inputparameters = new SQLiteParameter[] { 
                            new SQLiteParameter("@pay_way",sdr["pay_way"]),new SQLiteParameter("@pay_flag",sdr["pay_flag"]),new SQLiteParameter("@pay_name",sdr["pay_name"]),
                            new SQLiteParameter("@rate",sdr["rate"]),new SQLiteParameter("@default_amt",sdr["default_amt"]),new SQLiteParameter("@acc_flag",sdr["acc_flag"]),
                            new SQLiteParameter("@jf_flag",sdr["jf_flag"]),new SQLiteParameter("@pay_memo",sdr["pay_memo"])};
                        dbPosItem.ExecuteSql(sqlLiteTrans, strBuilder.ToString(), inputparameters);
                    }
                }
                // After this commit the imported payment methods persist, whatever
                // UpdateBreakPoint does next.
                sqlLiteTrans.Commit();
                // The breakpoint is recorded under t_bd_payment_info while the source helper is
                // still open.
                UpdateBreakPoint("t_bd_payment_info", sqlLitehelper);
            }
            catch(Exception ex)
            {
                if (sqlLiteTrans!=null)
                    sqlLiteTrans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                sqlLitehelper.CloseLite();
            }
        }
        /// <summary>
        /// 基本编码导入
        /// </summary>
        public void ImportBaseCode(string sqliteFile,bool isAll)
        {
            string localConn = GetLocalConnStr(sqliteFile);
            SqlLiteHelper sqlLitehelper=new SqlLiteHelper();
            SQLiteTransaction sqlLiteTrans = null;
            try
            {
                sqlLitehelper.ConnectionString = localConn;
                sqlLitehelper.OpenLite();
                // One transaction covers the whole base-code import, so a failed row leaves the
                // previous local codes in place.
                sqlLiteTrans = dbPosItem.Conn.BeginTransaction();

                // Incremental mode deletes local codes only when the source has at least one row.
                if (!isAll)
                {
                    SQLiteDataReader liteReader = sqlLitehelper.QueryReader("select 1 from t_bd_base_code");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_bd_base_code");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(sqlLiteTrans, "delete from t_bd_base_code ");
                }
                using (SQLiteDataReader sdr = sqlLitehelper.QueryReader("select * from t_bd_base_code"))
                {
                    StringBuilder strBuilder = new StringBuilder();
                    // Six columns are copied; type_no and code_id come first, matching the
                    // parameter order below, but binding is by name rather than position.
                    strBuilder.Append("insert or ignore into t_bd_base_code (type_no,code_id,code_name,english_name,code_type,memo) ");
                    strBuilder.Append("values (@type_no,@code_id,@code_name,@english_name,@code_type,@memo)");
                    while (sdr.Read())
                    {
                        SQLiteParameter[] inputparameters = new SQLiteParameter[] { 
                            new SQLiteParameter("@type_no",sdr["type_no"]),new SQLiteParameter("@code_id",sdr["code_id"]),new SQLiteParameter("@code_name",sdr["code_name"]),
                            new SQLiteParameter("@english_name",sdr["english_name"]),new SQLiteParameter("@code_type",sdr["code_type"]),new SQLiteParameter("@memo",sdr["memo"])};
                        dbPosItem.ExecuteSql(sqlLiteTrans, strBuilder.ToString(), inputparameters);
                    }
                }
                // The commit precedes the breakpoint update, and the reference is cleared so the
                // catch cannot roll back committed work.
                sqlLiteTrans.Commit();
                sqlLiteTrans = null;
                // UpdateBreakPoint receives t_bd_base_code and the still-open helper; the finally
                // block closes the source afterwards.
                UpdateBreakPoint("t_bd_base_code", sqlLitehelper);
            }
            catch (Exception ex)
            {
                if (sqlLiteTrans!=null)
                    sqlLiteTrans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                sqlLitehelper.CloseLite();
            }
        }
    }
}
