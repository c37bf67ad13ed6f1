/*
 * Copies VIP, mail message and promotion plan data from a separate SQLite package file into the
 * POS database that dbPosItem holds. Each import opens the package through a fresh SqlLiteHelper
 * and starts one transaction on dbPosItem.Conn. For each table it either clears the target first
 * (full load, or an incremental load when the package holds rows for that table) and then copies
 * every package row with INSERT OR IGNORE. All writes made by one method commit or roll back
 * together, and the helper is closed in finally whatever happens. ImportVipTypeInfo,
 * ImportMailMsgInfo and ImportPromotionRule call UpdateBreakPoint after a successful commit, while
 * the package is still open; ImportVipInfo takes its rows from a DataTable instead.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;

namespace iShop4POS.DAL
{
    public partial class PosDal : DalBase
    {
        #region 2. 前台数据库门市数据导入返回值
        /// <summary>
        /// 导入VIP类型
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isAll"></param>
        public void ImportVipTypeInfo(string sqliteFile, bool isAll)
        {
            // The helper reads the package over its own connection, while every write goes through
            // dbPosItem and the transaction st. The package is only read and never changed.
            SqlLiteHelper sqlLiteHelper = new SqlLiteHelper();
            // st stays null until the transaction exists and is set back to null after the commit.
            // This lets the catch block roll back only a transaction that is still open.
            SQLiteTransaction st = null;
            try
            {
                // The helper must be opened before any QueryReader call below; a bad path or file
                // fails here, before any transaction has been started.
                sqlLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqlLiteHelper.OpenLite();

                // One transaction covers all three VIP tables. If copying t_rm_vip_info fails, the
                // deletes and inserts already done for t_rm_vip_type and t_rm_vip_discount are
                // undone as well.
                st = dbPosItem.Conn.BeginTransaction();

                #region t_rm_vip_type  VIP类型明细表
                // In an incremental load the target is replaced only when the package carries rows
                // for it. Example: a package with no t_rm_vip_type rows leaves the existing types
                // untouched, and the copy loop below inserts nothing.
                if (!isAll)
                {
                    // select 1 is enough here because only HasRows is checked; no row is ever read
                    // from this reader.
                    SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select 1 from t_rm_vip_type");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(st, "delete from t_rm_vip_type", (SQLiteParameter[])null);
                    }
                }
                else
                {
                    // In a full load the target is emptied even when the package table is empty. A
                    // full package with zero types therefore leaves the POS with no VIP types
                    // after the commit.
                    dbPosItem.ExecuteSql(st, "delete from t_rm_vip_type ", (SQLiteParameter[])null);
                }

                // Values are copied as they are, including DBNull. Every named column must exist
                // in the package table, because the reader's name indexer throws for an unknown
                // column, and that rolls back the whole import.
                using (SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select * from t_rm_vip_type"))
                {
                    // The statement text is built once before the loop and reused for every row;
                    // only the parameter values change from row to row.
                    StringBuilder Type = new StringBuilder();
                    
                    // INSERT OR IGNORE skips a row that would break a constraint on the target,
                    // such as a duplicate key, instead of failing the import. If the package holds
                    // two rows with the same key, the one read first is kept.
                    Type.Append("insert or ignore into t_rm_vip_type (");
                    Type.Append("type_id,type_name,sale_way,discount,oper_id,oper_date,acc_flag,acc_amt,sale_amt,limit_times,");
                    Type.Append("card_type,ic_type,saving_flag,memo,price_type,item_flag,update_acc,update_amt)");
                    Type.Append("values (@type_id,@type_name,@sale_way,@discount,@oper_id,@oper_date,@acc_flag,@acc_amt,@sale_amt,@limit_times,");
                    Type.Append("@card_type,@ic_type,@saving_flag,@memo,@price_type,@item_flag,@update_acc,@update_amt)");
                    while (liteReader.Read())
                    {
                        // Each parameter name matches a placeholder in the statement. Adding a
                        // column means changing the column list, the values list and this array
                        // together.
                        SQLiteParameter[] pTypes ={    new SQLiteParameter("@type_id",         liteReader["type_id"]), 
                                                        new SQLiteParameter("@type_name",       liteReader["type_name"]), 
                                                        new SQLiteParameter("@sale_way",        liteReader["sale_way"]), 
                                                        new SQLiteParameter("@discount",        liteReader["discount"]),
                                                        new SQLiteParameter("@oper_id",         liteReader["oper_id"]), 
                                                        new SQLiteParameter("@oper_date",       liteReader["oper_date"]),
                                                        new SQLiteParameter("@acc_flag",        liteReader["acc_flag"]), 
                                                        new SQLiteParameter("@acc_amt",         liteReader["acc_amt"]),
                                                        new SQLiteParameter("@sale_amt",        liteReader["sale_amt"]), 
                                                        new SQLiteParameter("@limit_times",     liteReader["limit_times"]),
                                                        new SQLiteParameter("@card_type",       liteReader["card_type"]), 
                                                        new SQLiteParameter("@ic_type",         liteReader["ic_type"]),
                                                        new SQLiteParameter("@saving_flag",     liteReader["saving_flag"]), 
                                                        new SQLiteParameter("@memo",            liteReader["memo"]),
                                                        new SQLiteParameter("@price_type",      liteReader["price_type"]), 
                                                        new SQLiteParameter("@item_flag",       liteReader["item_flag"]),
                                                        new SQLiteParameter("@update_acc",       liteReader["update_acc"]), 
                                                        new SQLiteParameter("@update_amt",      liteReader["update_amt"])};
                        // The insert runs inside st, so the row is kept only if the commit at the
                        // end of the method is reached.
                        dbPosItem.ExecuteSql(st, Type.ToString(), pTypes);
                    }
                }

                #endregion

                #region t_rm_vip_discount VIP折扣明细表
                // The discount table gets the same replace-if-present rule, decided on its own.
                // Types can be replaced while the existing discounts are kept, or the reverse,
                // depending on which tables the package fills.
                if (!isAll)
                {
                    SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select 1 from t_rm_vip_discount");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(st, "delete from t_rm_vip_discount", (SQLiteParameter[])null);
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(st, "delete from t_rm_vip_discount ", (SQLiteParameter[])null);
                }
                using (SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select * from t_rm_vip_discount"))
                {
                    // Only vip_type, acc_num and acc_disc are written; any other column the
                    // package table may have is ignored.
                    StringBuilder Type = new StringBuilder();
                    Type.Append("insert or ignore into t_rm_vip_discount (vip_type,acc_num,acc_disc) ");
                    Type.Append("values (@vip_type,@acc_num,@acc_disc)");
                    while (liteReader.Read())
                    {
                        SQLiteParameter[] pTypes ={    new SQLiteParameter("@vip_type",       liteReader["vip_type"]), 
                                                        new SQLiteParameter("@acc_num",         liteReader["acc_num"]), 
                                                        new SQLiteParameter("@acc_disc",        liteReader["acc_disc"])};
                        dbPosItem.ExecuteSql(st, Type.ToString(), pTypes);
                    }
                }

                #endregion

                #region t_rm_vip_info VIP信息表
                // The VIP info table follows the same rule again, with its own check against the
                // package.
                if (!isAll)
                {
                    SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select 1 from t_rm_vip_info ");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(st, "delete from t_rm_vip_info", (SQLiteParameter[])null);
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(st, "delete from t_rm_vip_info ", (SQLiteParameter[])null);
                }
                // The column list here is the same one ImportVipInfo writes. A schema change to
                // t_rm_vip_info has to be made in both methods.
                using (SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select * from t_rm_vip_info "))
                {
                    StringBuilder Type = new StringBuilder();
                    Type.Append("insert or ignore into t_rm_vip_info (card_id,card_no,card_type,vip_name,vip_sex,vip_tel,mobile,vip_email,social_id,bth_flag,birthday, ");
                    Type.Append("vip_add,vip_zip,vip_tax,vip_start_date,vip_end_date,sav_start_date,sav_end_date,use_num,save_amt,residual_amt,consum_amt,consum_count,");
                    Type.Append("card_status,now_acc_num,acc_num,dec_num,branch_no,oper_date,pass,homeplace,reg_place,live_place,company,favor)");
                    Type.Append(" values (@card_id,@card_no,@card_type,@vip_name,@vip_sex,@vip_tel,@mobile,@vip_email,@social_id,@bth_flag,@birthday, ");
                    Type.Append("@vip_add,@vip_zip,@vip_tax,@vip_start_date,@vip_end_date,@sav_start_date,@sav_end_date,@use_num,@save_amt,@residual_amt,@consum_amt,@consum_count,");
                    Type.Append("@card_status,@now_acc_num,@acc_num,@dec_num,@branch_no,@oper_date,@pass,@homeplace,@reg_place,@live_place,@company,@favor)");
                    while (liteReader.Read())
                    {
                        // The values are taken by column name, so the column order in the package
                        // table does not matter, only the names.
                        SQLiteParameter[] pTypes ={    
                                                    new SQLiteParameter("@card_id",              liteReader["card_id"]),
                                                    new SQLiteParameter("@card_no",              liteReader["card_no"]),
                                                    new SQLiteParameter("@card_type",            liteReader["card_type"]),
                                                    new SQLiteParameter("@vip_name",             liteReader["vip_name"]),
                                                    new SQLiteParameter("@vip_sex",              liteReader["vip_sex"]),
                                                    new SQLiteParameter("@vip_tel",              liteReader["vip_tel"]),
                                                    new SQLiteParameter("@mobile",               liteReader["mobile"]),
                                                    new SQLiteParameter("@vip_email",            liteReader["vip_email"]),
                                                    new SQLiteParameter("@social_id",            liteReader["social_id"]),
                                                    new SQLiteParameter("@bth_flag",             liteReader["bth_flag"]),
                                                    new SQLiteParameter("@birthday",             liteReader["birthday"]),
                                                    new SQLiteParameter("@vip_add",              liteReader["vip_add"]),
                                                    new SQLiteParameter("@vip_zip",              liteReader["vip_zip"]),
                                                    new SQLiteParameter("@vip_tax",              liteReader["vip_tax"]),
                                                    new SQLiteParameter("@vip_start_date",       liteReader["vip_start_date"]),
                                                    new SQLiteParameter("@vip_end_date",         liteReader["vip_end_date"]),
                                                    new SQLiteParameter("@sav_start_date",       liteReader["sav_start_date"]),
                                                    new SQLiteParameter("@sav_end_date",         liteReader["sav_end_date"]),
                                                    new SQLiteParameter("@use_num",              liteReader["use_num"]),
                                                    new SQLiteParameter("@save_amt",             liteReader["save_amt"]),
                                                    new SQLiteParameter("@residual_amt",         liteReader["residual_amt"]),
                                                    new SQLiteParameter("@consum_amt",           liteReader["consum_amt"]),
                                                    new SQLiteParameter("@consum_count",         liteReader["consum_count"]),
                                                    new SQLiteParameter("@card_status",          liteReader["card_status"]),
                                                    new SQLiteParameter("@now_acc_num",          liteReader["now_acc_num"]),
                                                    new SQLiteParameter("@acc_num",              liteReader["acc_num"]),
                                                    new SQLiteParameter("@dec_num",              liteReader["dec_num"]),
                                                    new SQLiteParameter("@branch_no",            liteReader["branch_no"]),
                                                    new SQLiteParameter("@oper_date",            liteReader["oper_date"]),
                                                    new SQLiteParameter("@pass",                 liteReader["pass"]),
                                                    new SQLiteParameter("@homeplace",            liteReader["homeplace"]),
                                                    new SQLiteParameter("@reg_place",            liteReader["reg_place"]),
                                                    new SQLiteParameter("@live_place",           liteReader["live_place"]),
                                                    new SQLiteParameter("@company",              liteReader["company"]),
                                                    new SQLiteParameter("@favor",                liteReader["favor"]) };
                        dbPosItem.ExecuteSql(st, Type.ToString(), pTypes);
                    }
                }
                #endregion

                // st is cleared right after the commit. If UpdateBreakPoint then throws, the catch
                // block will not try to roll back a transaction that is already committed.
                st.Commit(); st = null;
                // This runs only after a successful commit and before finally closes the helper,
                // because it is handed the open helper. The key passed is t_rm_vip_type, although
                // all three tables were loaded.
                UpdateBreakPoint("t_rm_vip_type", sqlLiteHelper);
            }
            catch (Exception E)
            {
                // This undoes every delete and insert made so far in this call. Any VIP table
                // already replaced keeps its old contents.
                if (null != st) st.Rollback();
                // The same exception object is thrown on, so the caller still sees the original
                // failure type.
                throw E;
            }
            finally
            {
                // The package connection is closed on success and failure alike. The POS
                // connection in dbPosItem is not closed here.
                sqlLiteHelper.CloseLite();
            }
        }


        /// <summary>
        /// 导入VIP信息
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isAll"></param>
        public void ImportVipInfo(string sqliteFile, bool isAll, DataTable dt)
        {
            // The package file is opened as in the other imports, but the rows written to
            // t_rm_vip_info come from dt.
            SqlLiteHelper sqlLiteHelper = new SqlLiteHelper();
            SQLiteTransaction st = null;
            try
            {
                sqlLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqlLiteHelper.OpenLite();

                // Both the delete and the inserts below run in this one transaction. A failure on
                // any row therefore restores the previous VIP info.
                st = dbPosItem.Conn.BeginTransaction();

                #region t_rm_vip_info VIP信息表

                // This is the same statement as the t_rm_vip_info copy in ImportVipTypeInfo, and
                // it is built before dt is checked.
                StringBuilder Type = new StringBuilder();
                    Type.Append("insert or ignore into t_rm_vip_info (card_id,card_no,card_type,vip_name,vip_sex,vip_tel,mobile,vip_email,social_id,bth_flag,birthday, ");
                    Type.Append("vip_add,vip_zip,vip_tax,vip_start_date,vip_end_date,sav_start_date,sav_end_date,use_num,save_amt,residual_amt,consum_amt,consum_count,");
                    Type.Append("card_status,now_acc_num,acc_num,dec_num,branch_no,oper_date,pass,homeplace,reg_place,live_place,company,favor)");
                    Type.Append(" values (@card_id,@card_no,@card_type,@vip_name,@vip_sex,@vip_tel,@mobile,@vip_email,@social_id,@bth_flag,@birthday, ");
                    Type.Append("@vip_add,@vip_zip,@vip_tax,@vip_start_date,@vip_end_date,@sav_start_date,@sav_end_date,@use_num,@save_amt,@residual_amt,@consum_amt,@consum_count,");
                    Type.Append("@card_status,@now_acc_num,@acc_num,@dec_num,@branch_no,@oper_date,@pass,@homeplace,@reg_place,@live_place,@company,@favor)");
                // A null or empty dt leaves t_rm_vip_info as it is, and an empty transaction is
                // committed. Only a table with at least one row triggers the full replace.
                if (dt != null && dt.Rows.Count >0)
                {
                    // All existing rows go first. After the commit the table holds exactly the
                    // rows of dt, less any that OR IGNORE skipped.
                    dbPosItem.ExecuteSql(st, "delete from t_rm_vip_info ", (SQLiteParameter[])null);
                    SQLiteParameter[] pTypes = null;
                    // dt must contain every named column. A missing one makes the DataRow indexer
                    // throw, and the catch block then rolls back the delete as well.
                    foreach (DataRow row in dt.Rows)
                    {
                       // Each value is passed exactly as it is stored in the DataRow, including
                       // DBNull, with no trimming or conversion.
                       pTypes = new SQLiteParameter[] {    
                                                    new SQLiteParameter("@card_id",              row["card_id"]),
                                                    new SQLiteParameter("@card_no",              row["card_no"]),
                                                    new SQLiteParameter("@card_type",            row["card_type"]),
                                                    new SQLiteParameter("@vip_name",             row["vip_name"]),
                                                    new SQLiteParameter("@vip_sex",              row["vip_sex"]),
                                                    new SQLiteParameter("@vip_tel",              row["vip_tel"]),
                                                    new SQLiteParameter("@mobile",               row["mobile"]),
                                                    new SQLiteParameter("@vip_email",            row["vip_email"]),
                                                    new SQLiteParameter("@social_id",            row["social_id"]),
                                                    new SQLiteParameter("@bth_flag",             row["bth_flag"]),
                                                    new SQLiteParameter("@birthday",             row["birthday"]),
                                                    new SQLiteParameter("@vip_add",              row["vip_add"]),
                                                    new SQLiteParameter("@vip_zip",              row["vip_zip"]),
                                                    new SQLiteParameter("@vip_tax",              row["vip_tax"]),
                                                    new SQLiteParameter("@vip_start_date",       row["vip_start_date"]),
                                                    new SQLiteParameter("@vip_end_date",         row["vip_end_date"]),
                                                    new SQLiteParameter("@sav_start_date",       row["sav_start_date"]),
                                                    new SQLiteParameter("@sav_end_date",         row["sav_end_date"]),
                                                    new SQLiteParameter("@use_num",              row["use_num"]),
                                                    new SQLiteParameter("@save_amt",             row["save_amt"]),
                                                    new SQLiteParameter("@residual_amt",         row["residual_amt"]),
                                                    new SQLiteParameter("@consum_amt",           row["consum_amt"]),
                                                    new SQLiteParameter("@consum_count",         row["consum_count"]),
                                                    new SQLiteParameter("@card_status",          row["card_status"]),
                                                    new SQLiteParameter("@now_acc_num",          row["now_acc_num"]),
                                                    new SQLiteParameter("@acc_num",              row["acc_num"]),
                                                    new SQLiteParameter("@dec_num",              row["dec_num"]),
                                                    new SQLiteParameter("@branch_no",            row["branch_no"]),
                                                    new SQLiteParameter("@oper_date",            row["oper_date"]),
                                                    new SQLiteParameter("@pass",                 row["pass"]),
                                                    new SQLiteParameter("@homeplace",            row["homeplace"]),
                                                    new SQLiteParameter("@reg_place",            row["reg_place"]),
                                                    new SQLiteParameter("@live_place",           row["live_place"]),
                                                    new SQLiteParameter("@company",              row["company"]),
                                                    new SQLiteParameter("@favor",                row["favor"]) };
                       dbPosItem.ExecuteSql(st, Type.ToString(), pTypes);
                       pTypes = null;
                    }
                }
                #endregion

                // No UpdateBreakPoint call follows this commit, unlike the other three imports
                // here.
                st.Commit(); st = null;
            }
            catch (Exception E)
            {
                // Rolling back restores the rows that were deleted at the start of this call.
                if (null != st) st.Rollback();
                throw E;
            }
            finally
            {
                // The helper is closed whether dt held rows or not.
                sqlLiteHelper.CloseLite();
            }
        }
        #endregion


        #region 导入邮件信息
        /// <summary>
        /// 导入邮件信息
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isAll"></param>
        public void ImportMailMsgInfo(string sqliteFile, bool isAll)
        {
            SqlLiteHelper sqlLiteHelper = new SqlLiteHelper();
            SQLiteTransaction st = null;
            try
            {
                sqlLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqlLiteHelper.OpenLite();

                // The delete and all message inserts share this transaction, so the message table
                // is never left half replaced.
                st = dbPosItem.Conn.BeginTransaction();

                // Same rule as the VIP tables. An incremental load replaces the messages only if
                // the package has some, and a full load always clears them first.
                if (!isAll)
                {
                    SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select 1 from t_sys_mailmsg_info");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(st, "delete from t_sys_mailmsg_info", (SQLiteParameter[])null);
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(st, "delete from t_sys_mailmsg_info ", (SQLiteParameter[])null);
                }

                // Every package message is copied with all eleven named columns, unchanged.
                // Messages whose key would collide are skipped by OR IGNORE.
                using (SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select * from t_sys_mailmsg_info"))
                {
                    StringBuilder overallManage = new StringBuilder();
                    overallManage.Append("insert or ignore into t_sys_mailmsg_info(flow_id,msg_from,msg_branch,msg_oper,msg_subject,msg_detail,msg_type,msg_flag,oper_id,oper_date,com_flag)");
                    overallManage.Append("values (@flow_id,@msg_from,@msg_branch,@msg_oper,@msg_subject,@msg_detail,@msg_type,@msg_flag,@oper_id,@oper_date,@com_flag)");

                    // The loop ends when the package table runs out of rows; an empty table
                    // inserts nothing.
                    while (liteReader.Read())
                    {
                        SQLiteParameter[] overall ={ new SQLiteParameter("@flow_id",                liteReader["flow_id"]),
                                                     new SQLiteParameter("@msg_from",               liteReader["msg_from"]), 
                                                     new SQLiteParameter("@msg_branch",             liteReader["msg_branch"]), 
                                                     new SQLiteParameter("@msg_oper",               liteReader["msg_oper"]), 
                                                     new SQLiteParameter("@msg_subject",            liteReader["msg_subject"]), 
                                                     new SQLiteParameter("@msg_detail",             liteReader["msg_detail"]),
                                                     new SQLiteParameter("@msg_type",               liteReader["msg_type"]),
                                                     new SQLiteParameter("@msg_flag",               liteReader["msg_flag"]),
                                                     new SQLiteParameter("@oper_id",                liteReader["oper_id"]),
                                                     new SQLiteParameter("@oper_date",              liteReader["oper_date"]),
                                                     new SQLiteParameter("@com_flag",               liteReader["com_flag"])
                                                   };
                        // The statement text is rebuilt from the builder on each call, but its
                        // content stays the same for every row.
                        dbPosItem.ExecuteSql(st, overallManage.ToString(), overall);
                    }
                }


                st.Commit();
                // The breakpoint for t_sys_mailmsg_info is recorded only after the messages have
                // been committed.
                UpdateBreakPoint("t_sys_mailmsg_info", sqlLiteHelper);
            }
            catch (Exception E)
            {
                if (null != st) st.Rollback();
                // The original exception object is thrown on after the rollback.
                throw E;
            }
            finally
            {
                // In this method st is cleared here in finally, on every path, rather than right
                // after the commit.
                if (null != st)
                    st = null;
                sqlLiteHelper.CloseLite();
            }
        }
        #endregion

        #region 下传促销规则方案: t_rm_plan_rule, t_rm_plan_master, t_rm_plan_detail
        /// <summary>
        /// Loads promotion rules and plans into t_rm_plan_rule, t_rm_plan_master and
        /// t_rm_plan_detail within one transaction. Unlike the VIP imports, values are normalised
        /// first: text goes through SIString.TryStr and is trimmed, dates go through
        /// SIString.TryDateTime, and row_id goes through SIString.TryInt.
        /// </summary>
        public void ImportPromotionRule(string sqliteFile, bool isAll)
        {
            SqlLiteHelper sqlLiteHelper = new SqlLiteHelper();
            SQLiteTransaction st = null;
            try
            {
                sqlLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqlLiteHelper.OpenLite();

                // The deletes and inserts on all three plan tables commit or roll back together.
                st = dbPosItem.Conn.BeginTransaction();

                if (!isAll) // 不是取全部, 先判断新数据解析是否有数据过来
                {
                    // Master and detail are cleared together whenever the package has master rows,
                    // even if it has no detail rows. Example: a package with 2 plans and 0 detail
                    // lines empties both tables, inserts the 2 plans, and leaves them without
                    // detail lines.
                    SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select 1 from t_rm_plan_master");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(st, "delete from t_rm_plan_master", (SQLiteParameter[])null);
                        dbPosItem.ExecuteSql(st, "delete from t_rm_plan_detail", (SQLiteParameter[])null);
                    }
                }
                else// 取全部 先直接删除
                {
                    // Clearing detail together with master keeps old detail lines from staying
                    // behind for plans that are no longer present.
                    dbPosItem.ExecuteSql(st, "delete from t_rm_plan_master", (SQLiteParameter[])null);
                    dbPosItem.ExecuteSql(st, "delete from t_rm_plan_detail", (SQLiteParameter[])null);
                }

                // An incremental load clears the rules only when the package has rule rows. A
                // full load always clears them first.
                if (!isAll)
                {
                    SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select 1 from t_rm_plan_rule");
                    if (liteReader != null && liteReader.HasRows)
                    {
                        dbPosItem.ExecuteSql(st, "delete from t_rm_plan_rule", (SQLiteParameter[])null);
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(st, "delete from t_rm_plan_rule", (SQLiteParameter[])null);
                }

                #region t_rm_plan_rule

                // Rules are inserted first, then plans, then detail lines. Each reader is disposed
                // before the next table is read.
                using (SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select * from t_rm_plan_rule"))
                {
                    string overallManage = " INSERT OR IGNORE INTO t_rm_plan_rule(rule_no,range_flag,rule_describe,rule_condition,rule_result,plu_flag) VALUES (@rule_no,@range_flag,@rule_describe,@rule_condition,@rule_result,@plu_flag) ";
                    while (liteReader.Read())
                    {
                        // Every text value is trimmed, so padded codes such as rule_no are stored
                        // without surrounding spaces. rule_no in t_rm_plan_master is trimmed the
                        // same way.
                        SQLiteParameter[] overall ={ new SQLiteParameter("@rule_no",        SIString.TryStr(liteReader["rule_no"]).Trim()), 
                                                     new SQLiteParameter("@range_flag",     SIString.TryStr(liteReader["range_flag"]).Trim()), 
                                                     new SQLiteParameter("@rule_describe",  SIString.TryStr(liteReader["rule_describe"]).Trim()), 
                                                     new SQLiteParameter("@rule_condition", SIString.TryStr(liteReader["rule_condition"]).Trim()), 
                                                     new SQLiteParameter("@rule_result",    SIString.TryStr(liteReader["rule_result"]).Trim()),
                                                     new SQLiteParameter("@plu_flag",       SIString.TryStr(liteReader["plu_flag"]).Trim())
                                                   };
                        dbPosItem.ExecuteSql(st, overallManage.ToString(), overall);
                    }
                }

                #endregion
                #region t_rm_plan_master

                using (SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select * from t_rm_plan_master"))
                {
                    // The verbatim string spans two lines; the line break and spaces inside it do
                    // not change the SQL.
                    string overallManage = @" INSERT OR IGNORE INTO t_rm_plan_master(plan_no,plan_name,plan_memo,begin_date,end_date,week,vip_type,oper_date,oper_man,confirm_date,confirm_man,stop_date,stop_man,approve_flag,rule_no,range_flag)
                                     VALUES (@plan_no,@plan_name,@plan_memo,@begin_date,@end_date,@week,@vip_type,@oper_date,@oper_man,@confirm_date,@confirm_man,@stop_date,@stop_man,@approve_flag,@rule_no,@range_flag)";
                    while (liteReader.Read())
                    {
                        // Text columns are converted with TryStr and trimmed. The five date
                        // columns go through TryDateTime with DateTime.Now as its second argument.
                        SQLiteParameter[] overall ={new SQLiteParameter("@plan_no",        SIString.TryStr(liteReader["plan_no"]).Trim()), 
                                                     new SQLiteParameter("@plan_name",    SIString.TryStr(liteReader["plan_name"]).Trim()), 
                                                     new SQLiteParameter("@plan_memo",    SIString.TryStr(liteReader["plan_memo"]).Trim()),
                                                     new SQLiteParameter("@begin_date",         SIString.TryDateTime(liteReader["begin_date"], DateTime.Now)),
                                                     new SQLiteParameter("@end_date",           SIString.TryDateTime(liteReader["end_date"], DateTime.Now)),
                                                     new SQLiteParameter("@week",       SIString.TryStr(liteReader["week"]).Trim()),
                                                     new SQLiteParameter("@vip_type",   SIString.TryStr(liteReader["vip_type"]).Trim()),  
                                                     new SQLiteParameter("@oper_date",         SIString.TryDateTime(liteReader["oper_date"], DateTime.Now)),
                                                     new SQLiteParameter("@oper_man",   SIString.TryStr(liteReader["oper_man"]).Trim()),  
                                                     new SQLiteParameter("@confirm_date",      SIString.TryDateTime(liteReader["confirm_date"], DateTime.Now)),
                                                     new SQLiteParameter("@confirm_man",SIString.TryStr(liteReader["confirm_man"]).Trim()), 
                                                     new SQLiteParameter("@stop_date",         SIString.TryDateTime(liteReader["stop_date"], DateTime.Now)),
                                                     new SQLiteParameter("@stop_man",   SIString.TryStr(liteReader["stop_man"]).Trim()),  
                                                     new SQLiteParameter("@approve_flag", SIString.TryStr(liteReader["approve_flag"]).Trim()), 
                                                     new SQLiteParameter("@rule_no",    SIString.TryStr(liteReader["rule_no"]).Trim()),
                                                     new SQLiteParameter("@range_flag",   SIString.TryStr(liteReader["range_flag"]).Trim())
                                                   };
                        // Plans are written after the rules within the same transaction, so a
                        // failure here also undoes the rule rows already inserted.
                        dbPosItem.ExecuteSql(st, overallManage, overall);
                    }
                }

                #endregion
                #region t_rm_plan_detail

                using (SQLiteDataReader liteReader = sqlLiteHelper.QueryReader("select * from t_rm_plan_detail"))
                {
                    // Each detail line is keyed by plan_no together with row_id.
                    string overallManage = @" INSERT OR IGNORE INTO t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) VALUES (@plan_no,@row_id,@rule_para,@rule_val) ";
                    while (liteReader.Read())
                    {
                        // row_id is converted with SIString.TryInt rather than passed as text; the
                        // other three values are trimmed strings.
                        SQLiteParameter[] overall ={ new SQLiteParameter("@plan_no",        SIString.TryStr(liteReader["plan_no"]).Trim()), 
                                                     new SQLiteParameter("@row_id",       SIString.TryInt(liteReader["row_id"])), 
                                                     new SQLiteParameter("@rule_para",    SIString.TryStr(liteReader["rule_para"]).Trim()), 
                                                     new SQLiteParameter("@rule_val",     SIString.TryStr(liteReader["rule_val"]).Trim())
                                                   };
                        dbPosItem.ExecuteSql(st, overallManage.ToString(), overall);
                    }
                }

                #endregion

                // In this method st is not cleared after the commit.
                st.Commit();
                // A single breakpoint call with the key t_rm_plan_master follows the commit of all
                // three tables.
                UpdateBreakPoint("t_rm_plan_master", sqlLiteHelper);
            }
            catch (Exception E)
            {
                // A rollback here undoes the deletes as well, so the old rules and plans are
                // restored.
                if (null != st) st.Rollback();
                // Only the message is carried into the new exception. Callers receive a plain
                // Exception without the original type or stack trace.
                throw new Exception(E.Message);
            }
            finally
            {
                // The helper is closed on every path, after the breakpoint update when the import
                // succeeded.
                sqlLiteHelper.CloseLite();
            }
        }
        #endregion
    }

}
