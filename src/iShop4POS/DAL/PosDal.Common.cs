/*
 * Serves as the point-of-sale data layer over two local SQLite stores, dbPosItem for item and
 * master data and dbPosSale for sale flows and breakpoints. The two import methods open a
 * downloaded SQLite file, copy one table into dbPosItem inside a transaction, commit, and then
 * call UpdateBreakPoint to record the file's bk_flow in dbPosSale for this branch and pos.
 * GetBreakPoint reads those values back as a table-to-flow map. UpdateItemNo reads old-to-new item
 * number pairs from a file, resolves chains through GetUpdateItemNoList and rewrites recent or not
 * yet uploaded sale and promotion rows. The remaining methods are single queries for cashiers,
 * salespersons, counters, branches, item classes and item checks, plus SaveBalance, which replaces
 * the scale table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections;
using System.Collections.Generic;

using iShop4POS;
using iShop4POS.MODEL;
using System.Text;

namespace iShop4POS.DAL
{
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// 条码信息导入
        /// </summary>
        public void ImportItemBarcode(string sqliteFile, bool isGetAll)
        {
            // A new helper is created for each call and points at the downloaded file; it is only
            // read from here and is closed in finally on every path.
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction tran = null;

            try
            {
                sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();

                // The transaction belongs to the local item database, not to the file, so every
                // delete and insert below either lands together or is rolled back together.
                tran = dbPosItem.Conn.BeginTransaction();

                // In incremental mode only the changed pairs are touched; in full mode the local
                // table is emptied first and refilled from the file.
                if (isGetAll == false)
                {
                    //如果不是全取 则先去掉变更记录里面记录的商品信息 再。。
                    string getTmpSql = "select key1,key2 from t_sys_cm_data";
                    using (SQLiteDataReader reader = sqliteHelper.QueryReader(getTmpSql))
                    {
                        while (reader.Read())
                        {
                            // In the file's change table, key1 carries item_no and key2 carries
                            // item_barcode; both sides are trimmed, so stored values with padding
                            // still match.
                            dbPosItem.ExecuteSql(tran, "delete from t_bd_item_barcode where trim(item_no) = @item_no and trim(item_barcode) = @item_barcode", new SQLiteParameter[] { new SQLiteParameter("@item_no", reader[0].ToString().Trim()), new SQLiteParameter("@item_barcode", reader[1].ToString().Trim()) });
                        }
                        reader.Close();
                    }
                }
                else
                {
                    //清空数据
                    dbPosItem.ExecuteSql(tran, "delete from t_bd_item_barcode");
                }

                //全取的时候  取表数据  插入数据
                //非全取的时候 取表数据  再删除原数据后插入数据
                using (SQLiteDataReader reader = sqliteHelper.QueryReader("select * from t_bd_item_barcode"))
                {
                    StringBuilder sb = new StringBuilder();
                    // "insert or ignore" makes SQLite skip a row that hits a constraint conflict
                    // instead of failing the whole import.
                    sb.Append("insert or ignore into t_bd_item_barcode (item_no,item_barcode)");
                    sb.Append("values (@item_no,@item_barcode)");
                    while (reader.Read())
                    {
                        if (isGetAll == false)
                        {
                            // Deleting each incoming pair before inserting it means a pair already
                            // present locally is replaced even when it was not listed in
                            // t_sys_cm_data; in full mode the table is already empty, so this step
                            // is skipped.
                            dbPosItem.ExecuteSql(tran, "delete from t_bd_item_barcode where trim(item_no) = @item_no and trim(item_barcode) = @item_barcode", new SQLiteParameter[] { new SQLiteParameter("@item_no", reader["item_no"].ToString().Trim()), new SQLiteParameter("@item_barcode", reader["item_barcode"].ToString().Trim()) });
                        }
                        // The inserted values are taken untrimmed from the file, unlike the
                        // trimmed values used for the deletes.
                        SQLiteParameter[] sqliteParameter = 
                        {
                            new SQLiteParameter("@item_no", reader["item_no"]),
                            new SQLiteParameter("@item_barcode", reader["item_barcode"])
                        };
                        dbPosItem.ExecuteSql(tran, sb.ToString(), sqliteParameter);
                    }
                    reader.Close();
                }

                // Commit happens before the breakpoint is written, so the breakpoint only moves
                // forward after the imported rows are stored.
                tran.Commit();

                //更新断点
                UpdateBreakPoint("t_bd_item_barcode", sqliteHelper);

            }
            catch (Exception ee)
            {
                if (tran != null)
                {
                    // tran stays null if opening the file or starting the transaction failed, so
                    // rollback is attempted only once a transaction exists.
                    tran.Rollback();
                }
                // Only the message is carried into the new exception; the original exception type
                // and stack are not.
                throw new Exception(ee.Message);
            }
            finally
            {
                // Runs on both success and failure so the downloaded file is released.
                sqliteHelper.CloseLite();
            }
        }

        /// <summary>
        /// 组合拆分信息导入
        /// </summary>
        public void ImportItemComb(string sqliteFile, bool isGetAll)
        {
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction tran = null;

            try
            {
                sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();

                // Same flow as ImportItemBarcode, applied to t_bd_item_combsplit with the pair
                // comb_item_no and item_no as the key.
                tran = dbPosItem.Conn.BeginTransaction();

                if (isGetAll == false)
                {
                    //如果不是全取 则先去掉变更记录里面记录的商品信息 再。。
                    string getTmpSql = "select key1,key2 from t_sys_cm_data";
                    using (SQLiteDataReader reader = sqliteHelper.QueryReader(getTmpSql))
                    {
                        while (reader.Read())
                        {
                            // Here key1 is the combination item number and key2 the component item
                            // number.
                            dbPosItem.ExecuteSql(tran, "delete from t_bd_item_combsplit where trim(comb_item_no) = @comb_item_no and trim(item_no) = @item_no", new SQLiteParameter[] { new SQLiteParameter("@comb_item_no", reader[0].ToString().Trim()), new SQLiteParameter("@item_no", reader[1].ToString().Trim()) });
                        }
                        reader.Close();
                    }
                }
                else
                {
                    //清空数据
                    dbPosItem.ExecuteSql(tran, "delete from t_bd_item_combsplit");
                }

                //全取的时候  取表数据  插入数据
                //非全取的时候 取表数据  再删除原数据后插入数据
                using (SQLiteDataReader reader = sqliteHelper.QueryReader("select * from t_bd_item_combsplit"))
                {
                    StringBuilder sb = new StringBuilder();
                    // item_qty and relation_px are copied as read; conflicting rows are skipped by
                    // "or ignore".
                    sb.Append("insert or ignore into t_bd_item_combsplit (comb_item_no,item_no,item_qty,relation_px) ");
                    sb.Append("values (@comb_item_no,@item_no,@item_qty,@relation_px)");
                    while (reader.Read())
                    {
                        if (isGetAll == false)
                        {
                            // Clears the incoming pair first so the insert replaces any existing
                            // row with the same two numbers.
                            dbPosItem.ExecuteSql(tran, "delete from t_bd_item_combsplit where trim(comb_item_no) = @comb_item_no and trim(item_no) = @item_no", new SQLiteParameter[] { new SQLiteParameter("@comb_item_no", reader["comb_item_no"].ToString().Trim()), new SQLiteParameter("@item_no", reader["item_no"].ToString().Trim()) });
                        }
                        SQLiteParameter[] sqliteParameter = 
                        {
                            new SQLiteParameter("@comb_item_no", reader["comb_item_no"]),
                            new SQLiteParameter("@item_no", reader["item_no"]),
                            new SQLiteParameter("@item_qty", reader["item_qty"]),
                            new SQLiteParameter("@relation_px", reader["relation_px"])
                        };
                        dbPosItem.ExecuteSql(tran, sb.ToString(), sqliteParameter);
                    }
                    reader.Close();
                }

                tran.Commit();

                //更新断点
                UpdateBreakPoint("t_bd_item_combsplit", sqliteHelper);
            }
            catch (Exception ee)
            {
                if (tran != null)
                {
                    tran.Rollback();
                }
                throw new Exception(ee.Message);
            }
            finally
            {
                sqliteHelper.CloseLite();
            }
        }

        /// <summary>
        /// Reads pending item number changes from the downloaded file and rewrites matching rows in
        /// the local sale and promotion flows, one mapping chain per loop pass; every exception is
        /// swallowed.
        /// </summary>
        public void UpdateItemNo(SqlLiteHelper sqliteHelper)
        {
            int rowCount = 0;
            object objReslut = null;
            try
            {
                // A count above zero is the only trigger for the rewrite; the count is read again
                // after each pass to drive the loop.
                string strSql = "select count(1) from t_bd_item_update_flow";
                objReslut = sqliteHelper.GetObjectSingle(strSql);
                if (!Equals(objReslut, null) && !Equals(objReslut, System.DBNull.Value))
                {
                    rowCount = Convert.ToInt32(objReslut);
                    if (rowCount > 0)
                    {
                        // Every running process named transfer.net is terminated before the flow
                        // tables are rewritten.
                        System.Diagnostics.Process[] allProcess = System.Diagnostics.Process.GetProcessesByName("transfer.net");
                        foreach (System.Diagnostics.Process item in allProcess)
                        {
                            item.Kill();
                        }

                        ArrayList itemNoList = new ArrayList();
                        StringBuilder sb = new StringBuilder();
                        // Both statements run as one command with shared parameters; only rows not
                        // yet uploaded (com_flag '0') or dated after the cutoff are changed, so
                        // older uploaded history keeps the old number.
                        sb.Append("update t_rm_saleflow set item_no = @new_itemno where item_no = @old_itemno and (com_flag = '0' or oper_date > @oper_date);");
                        sb.Append("update t_rm_promotion_flow set item_no = @new_itemno where item_no = @old_itemno and (com_flag = '0' or oper_date > @oper_date)");

                        // The cutoff is midnight seven days ago: at 14:30 on the 15th it becomes
                        // 00:00 on the 8th.
                        DateTime operDate = Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddDays(-7);
                        //更新历史数据
                        SQLiteCommand mSQLComandUpdateSaleFlow = new SQLiteCommand(sb.ToString(), dbPosSale);
                        while (rowCount > 0)
                        {
                            // Any single pending row is taken; the order in which mappings are
                            // handled is not fixed.
                            strSql = "select old_itemno from t_bd_item_update_flow limit 1";
                            objReslut = null;
                            objReslut = sqliteHelper.GetObjectSingle(strSql);
                            if (!Equals(objReslut, null) && !Equals(objReslut, System.DBNull.Value))
                            {
                                itemNoList.Add(objReslut);
                                // Extends the list with the whole chain: with rows A→B and B→C,
                                // starting from A the list becomes [A, B, C].
                                GetUpdateItemNoList(sqliteHelper, itemNoList, objReslut.ToString());
                                if (itemNoList.Count > 0)
                                {
                                    // The first list element is the starting number and the last
                                    // is the end of the chain, so in the example above rows with A
                                    // are set directly to C.
                                    SQLiteParameter[] parameter =
                                    {
                                        new SQLiteParameter("@old_itemno", itemNoList[0]),
                                        new SQLiteParameter("@new_itemno", itemNoList[itemNoList.Count-1]),
                                        new SQLiteParameter("@oper_date", operDate)
                                    };
                                    mSQLComandUpdateSaleFlow.Parameters.AddRange(parameter);
                                    mSQLComandUpdateSaleFlow.ExecuteNonQuery();
                                    parameter = null;
                                    // Only the starting mapping is removed; the B→C row stays and
                                    // gets its own pass, which moves any B rows to C as well.
                                    strSql = "delete from t_bd_item_update_flow where trim(old_itemno) = @old_itemno";
                                    sqliteHelper.ExecuteSql(strSql, new SQLiteParameter[] { new SQLiteParameter("@old_itemno", itemNoList[0].ToString().Trim()) });

                                    // The list is cleared so the next pass starts a new chain.
                                    itemNoList.Clear();
                                    rowCount = 0;
                                    objReslut = null;
                                    // The loop ends when this recount reaches zero, that is, once
                                    // every mapping row in the file has been processed.
                                    strSql = "select count(1) from t_bd_item_update_flow";
                                    objReslut = sqliteHelper.GetObjectSingle(strSql);
                                    if (!Equals(objReslut, null) && !Equals(objReslut, System.DBNull.Value))
                                    {
                                        rowCount = Convert.ToInt32(objReslut);
                                    }
                                }
                            }
                        }
                    }

                    //更新后通知司令接口 通知数据接口立即取数
                    RetailGlobal.ServerBll.UpdateItemFlag();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows old→new links recursively, appending each new number to itemNoList; the Contains
        /// check stops on a loop, so with A→B and B→A the list ends as [A, B].
        /// </summary>
        public void GetUpdateItemNoList(SqlLiteHelper sqliteHelper, ArrayList itemNoList, string itemNo)
        {
            string strSql = "select new_itemno from t_bd_item_update_flow where trim(old_itemno) = @old_itemno";
            // Old numbers are compared after trimming on both sides; if several rows share one old
            // number, only the value GetObjectSingle returns is followed.
            object objResult = sqliteHelper.GetObjectSingle(strSql, new SQLiteParameter("@old_itemno", itemNo.Trim()));
            if (!Equals(objResult, null) && !Equals(objResult, System.DBNull.Value) && !itemNoList.Contains(objResult))
            {
                itemNoList.Add(objResult);
                GetUpdateItemNoList(sqliteHelper, itemNoList, objResult.ToString());
            }
        }

        //get BreakPoint
        public Dictionary<string, long> GetBreakPoint(string branchNo, string posId)
        {
            // Maps each com_table name to its last imported bk_flow for the given branch and pos;
            // tables never imported are absent from the map.
            Dictionary<string, long> bkDic = new Dictionary<string, long>();
            string sql = "select com_table,bk_flow from t_sys_cm_breakpoint where branch_no=@branch_no and pos_id=@pos_id ";
            SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
            cmd.Parameters.AddWithValue("@branch_no", branchNo);
            cmd.Parameters.AddWithValue("@pos_id", posId);
            SQLiteDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Dictionary.Add throws if the same com_table appears twice for one branch and
                // pos.
                bkDic.Add(reader[0].ToString(), Convert.ToInt64(reader[1]));
            }
            return bkDic;
        }

        //更新断点
        private void UpdateBreakPoint(string tableName, SqlLiteHelper db)
        {
            // This reads the breakpoint stored inside the import file itself, not the local one;
            // with no filter, the value of whichever row comes back first is used.
            object objRtn = db.GetSingle("select bk_flow from t_sys_cm_breakpoint");
            long bkFlow = Convert.ToInt64(objRtn);            //当前导入文件中退书点

            // Checks whether dbPosSale already holds a breakpoint for this table under the current
            // branch and pos from RetailGlobal.
            string sql = "select bk_flow from t_sys_cm_breakpoint where branch_no=@branch_no and pos_id=@pos_id and com_table=@com_table ";
            SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
            cmd.Parameters.AddWithValue("@branch_no", RetailGlobal.BranchNo);
            cmd.Parameters.AddWithValue("@pos_id", RetailGlobal.PosId);
            cmd.Parameters.AddWithValue("@com_table", tableName);
            SQLiteDataReader reader = cmd.ExecuteReader();

            //update or insert bk_flow;
            if (reader.HasRows)
            {
                sql = "update t_sys_cm_breakpoint set bk_flow=@bk_flow where branch_no=@branch_no and pos_id=@pos_id and com_table=@com_table ";
            }
            else
            {
                sql = "insert into t_sys_cm_breakpoint(branch_no,pos_id,com_table,bk_flow) values(@branch_no,@pos_id,@com_table,@bk_flow) ";
            }
            // The reader is closed before the same command is run again with new text.
            reader.Close();
            reader = null;
            cmd.CommandText = sql;
            // The three key parameters added earlier are reused by both the update and the insert;
            // only @bk_flow is added here.
            cmd.Parameters.AddWithValue("@bk_flow", bkFlow);
            cmd.ExecuteNonQuery();
        }

        #region 公共类
        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetServerDateTime()
        {
            // Returns the local machine clock; no server or database is queried.
            return System.DateTime.Now;
        }
     /// <summary>
        /// 获取最后一笔销售的时间
        /// 用于与客户输入时间比较
        /// </summary>
        /// <returns></returns>
        public DateTime GetLastSaleTime()
        {
            try
            {
                object obj = null;
                // Latest sale time in the sale database, for comparison with a date the user
                // enters.
                string strSql = "select max(oper_date) from t_rm_saleflow";
                SQLiteCommand mySQLCommand = new SQLiteCommand(strSql, dbPosSale);
                obj = mySQLCommand.ExecuteScalar();
                mySQLCommand.Dispose();
                if (!Equals(obj, null) && !Equals(obj, System.DBNull.Value))
                {
                    return Convert.ToDateTime(obj);
                }
                // With no sales, max() yields NULL and the fallback is today at midnight.
                return Convert.ToDateTime(System.DateTime.Now.ToShortDateString());
            }
            catch (Exception ee)
            {
                throw new Exception(ee.Message);
            }
        }

        public t_sys_chk_value GetCheckValue()
        {
            try
            {
                // Stays null when the query returns no row.
                t_sys_chk_value checkValue = null;
                //校验总数信息
                string strSql = @"select chk_count, chk_avg 
                from (select ((select count(1) from t_bd_item_info) + (select count(1) from t_pc_branch_price)+(select count(1) from t_rm_plan_master)) as chk_count) as a,
                             (select((select avg(sale_price) from t_pc_branch_price))/2 as chk_avg) as b";
                // chk_count adds three table row counts and chk_avg halves the average branch sale
                // price; for example 100 + 200 + 5 rows gives 305, and an average price of 10
                // gives 5.
                SQLiteDataReader reader = dbPosItem.QueryReader(strSql);
                if (reader.HasRows && reader.Read())
                {
                    checkValue = new t_sys_chk_value();
                    checkValue.chkCount = SIString.TryInt(reader["chk_count"]);           //校验总数信息
                    checkValue.chkAvg = SIString.TryDec(reader["chk_avg"]);            //取品牌专区商品定价一半平均值 原来vip_priceavg
                }
                reader.Close();
                return checkValue;
            }
            catch (Exception ee)
            {
                throw new Exception(ee.Message);
            }
        }

        #endregion

        #region 收银员登录
        /// <summary>
        /// 收银员登录
        /// </summary>
        /// <returns></returns>
        public t_sys_operator GetCashierInfo(string operID, string branchNo)
        {
            t_sys_operator cashier = null;
            string sqlSourceCmdText = string.Empty;

            try
            {
                SQLiteDataReader reader = null;
                // Operator "1001" is looked up by id alone, with no branch or cashier_flag
                // condition.
                if (operID.Equals("1001"))
                {
                    sqlSourceCmdText = "select * from t_sys_operator  where trim(oper_id) = @operID";
                    reader = dbPosItem.QueryReader(sqlSourceCmdText, new SQLiteParameter("@operID", operID));
                }
                else
                {
                    // Other operators must belong to the given branch and have cashier_flag '1';
                    // ids and branches are trimmed before comparison.
                    sqlSourceCmdText = "select * from t_sys_operator where trim(oper_id) = @operID and (trim(branch_no) = @branchNo or trim(branch_no) = @branchNo) and trim(cashier_flag) = '1' ";
                    reader = dbPosItem.QueryReader(sqlSourceCmdText, new SQLiteParameter("@operID", operID), new SQLiteParameter("@branchNo", branchNo));
                }

                //判断记录是否存在
                if (!reader.Read())
                {
                    // A missing operator returns null rather than throwing.
                    reader.Close();
                    return cashier;
                }

                cashier = new t_sys_operator();
                string strCashierGrant = reader["cashier_grant"].ToString().Trim();
                cashier.oper_id = reader["oper_id"].ToString().Trim();
                cashier.oper_name = reader["oper_name"].ToString().Trim();
                // cash_grant is filled from the cashier_grant column.
                cashier.cash_grant = reader["cashier_grant"].ToString().Trim();
                cashier.oper_pw = reader["oper_pw"].ToString().Trim();
                cashier.oper_status = reader["oper_status"].ToString().Trim();
                reader.Close();
            }
            catch (Exception ee)
            {
                throw new Exception(ee.Message);
            }
            return cashier;
        }

        /// <summary>
        /// 取得收银员姓名
        /// </summary>
        /// <returns></returns>
        public string GetCashierName(string operID)
        {
            // Unlike GetCashierInfo, oper_id is compared untrimmed here; limit 1 takes a single
            // name if several rows match.
            string sqlText = "  select  oper_name from t_sys_operator where oper_id = @operID  limit  1";
            object obj = dbPosItem.GetObjectSingle(sqlText, new SQLiteParameter("@operID", operID));
            return SIString.TryStr(obj).Trim();
        }

        //修改收银员密码
        public int SetCashierPwd(string cashierId, string nPwd)
        {
            try
            {
                // nPwd is stored exactly as passed; GetCashierInfo later reads this column into
                // oper_pw after trimming.
                string sqlText = "UPDATE t_sys_operator SET oper_pw = @oper_pw WHERE oper_id = @oper_id";
                SQLiteParameter[] parameter =
                            {
                                new SQLiteParameter("@oper_id", cashierId),
                                new SQLiteParameter("@oper_pw", nPwd)
                            };

                int returnValue = dbPosItem.ExecuteSql(sqlText, parameter);
                parameter = null;
                return returnValue;
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }
        #endregion

        #region 小票重打功能

        public int GetSaleBillItemNum(string strBranchno, string strSaleBill, string strItemNo)
        {
            object obj = new object();
            // The bill number is matched against FLOW_NO, and quantities for the same item on that
            // bill are added together.
            string strSql = "SELECT SUM(SALE_QNTY) FROM T_RM_SALEFLOW WHERE BRANCH_NO = @branch_no "
                                        + "AND ITEM_NO = @item_no AND FLOW_NO = @flow_no";
            try
            {
                SQLiteCommand command = new SQLiteCommand(strSql, dbPosSale);
                command.Parameters.AddWithValue("@branch_no", strBranchno);
                command.Parameters.AddWithValue("@item_no", strItemNo);
                command.Parameters.AddWithValue("@flow_no", strSaleBill);
                obj = command.ExecuteScalar();

            }
            catch (Exception ee)
            {
                throw ee;
            }
            if (Equals(obj, null) || Equals(obj, System.DBNull.Value))
            {
                // No matching rows makes SUM return NULL, reported as 0.
                return 0;
            }
            // Convert.ToInt32 rounds a fractional total to the nearest even integer at halves, so
            // 2.5 becomes 2 and 3.5 becomes 4.
            return Convert.ToInt32(obj);
        }

        #endregion
        #region 门店商品类型

        /// <summary>
        /// 取门店商品类型信息
        /// </summary>
        /// <returns></returns>
        public List<t_bd_item_cls> GetItemClsInfo()
        {
            // Six columns are selected but only item_clsno, item_clsname and cls_parent are copied
            // into each object.
            string sqlText = " SELECT  item_clsno,item_clsname,item_flag,cls_parent,display_flag,return_rate  From  t_bd_item_cls order by item_clsno asc ";
            List<t_bd_item_cls> returnList = new List<t_bd_item_cls>();
            try
            {
                SQLiteDataReader reader = dbPosItem.QueryReader(sqlText);
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        t_bd_item_cls itemCls = new t_bd_item_cls();
                        //商品类别编码
                        itemCls.item_clsno = reader["item_clsno"].ToString().Trim();
                        //商品类别名称
                        itemCls.item_clsname = reader["item_clsname"].ToString().Trim();
                        //上级商品类别
                        itemCls.cls_parent = reader["cls_parent"].ToString().Trim();
                        returnList.Add(itemCls);

                    }
                }
                reader.Close();
            }
            catch (System.Data.SqlClient.SqlException ee)
            {
                // Only these two database exception types are rewrapped, keeping just their
                // message; any other exception passes up unchanged.
                throw new Exception(ee.Message);
            }
            catch (System.Data.SQLite.SQLiteException ee)
            {
                throw new Exception(ee.Message);
            }
            return returnList;
        }

        /// <summary>
        ///取门店商品信息
        /// clsNo : 商品定位班级编码
        /// </summary>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        public System.Data.DataTable GetItemByCls(string clsNo)
        {
            // Turns the class code into a prefix pattern: "01" becomes "01%", matching classes
            // "01" and "0102"; an empty code matches every class.
            clsNo = clsNo + "%" ;
            string sqlText = " select item_no,item_name,item_subno,item_subname,price,base_price,sale_price," +
                                                          "vip_price,item_clsno,main_supcust,unit_no  from t_bd_item_info " +
                                                          "where ( measure_flag = '1' or measure_flag = '2' )  "  +
                                                             "  and ( item_clsno like @clsNo ) ";
            DataTable returnDatatable = new DataTable();
            try
            {
                // Only items whose measure_flag is '1' or '2' are returned.
                returnDatatable = dbPosItem.GetData(sqlText, new SQLiteParameter("@clsNo", clsNo));
            }
            catch (System.Data.SqlClient.SqlException ee)
            {
                throw new Exception(ee.Message);
            }
            catch (System.Data.SQLite.SQLiteException ee)
            {
                throw new Exception(ee.Message);
            }
            return returnDatatable;
        }
        #endregion 
        #region 电子秤交易保存    
         /// <summary>
         /// Replaces the whole scale table with the rows in dt and returns the row count the table
         /// had before the replacement.
         /// </summary>
         public int SaveBalance(DataTable dt)
        {
            int result = 0;
            string insertSql = @" INSERT INTO t_rm_balance(flow,partno,id,item_no,weighing,usedate,bartype,unit,tare,
                               packtype,packweight,packerror,account,other1,other2,other3,other4,other5,other6,
                               other7,other8) 
                               VALUES(@flow,@partno,@id,@item_no,@weighing,@usedate,@bartype,@unit,@tare,
                               @packtype,@packweight,@packerror,@account,@other1,@other2,@other3,@other4,@other5,@other6,
                               @other7,@other8) ";

            if (dt.Rows.Count < 0)
            {
                return 0;
            }

            List<SqlLiteTranParam> tranList = new List<SqlLiteTranParam>();
            string tStr = "";

            try
            {
                // The count is taken before the delete, so the value returned describes the old
                // contents.
                result = Convert.ToInt32(dbPosItem.GetObjectSingle("SELECT COUNT(1) FROM t_rm_balance"));
                SqlLiteTranParam delSt = new SqlLiteTranParam();
                // The delete is queued first, so ExecuteSqlTran receives it together with all
                // inserts in one list.
                delSt.sql = "DELETE FROM t_rm_balance";
                delSt.param = new SQLiteParameter[0];
                tranList.Add(delSt);
                foreach (DataRow dr in dt.Rows)
                {
                    // Rows marked Deleted are skipped; reading their fields would throw
                    // DeletedRowInaccessibleException.
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        //生成事务列表
                        SqlLiteTranParam st = new SqlLiteTranParam();
                        // tare and packweight are parsed as decimals from text, so an empty or
                        // non-numeric value throws FormatException; that is not an
                        // SQLiteException, so it passes up unchanged. Every other column is sent
                        // as text.
                        SQLiteParameter[] parameter =
                            {
                                new SQLiteParameter("@flow", dr["flow"].ToString()),
                                new SQLiteParameter("@partno", dr["partno"].ToString()),
                                new SQLiteParameter("@id", dr["id"].ToString()),
                                new SQLiteParameter("@item_no", dr["item_no"].ToString()),
                                null, //weighing
                                new SQLiteParameter("@usedate", dr["usedate"].ToString()),
                                new SQLiteParameter("@bartype", dr["bartype"].ToString()),
                                new SQLiteParameter("@unit", dr["unit"].ToString()),
                                new SQLiteParameter("@tare", Convert.ToDecimal(dr["tare"].ToString())),
                                new SQLiteParameter("@packtype",dr["packtype"].ToString()),
                                new SQLiteParameter("@packweight", Convert.ToDecimal(dr["packweight"].ToString())),
                                new SQLiteParameter("@packerror",dr["packerror"].ToString()),
                                new SQLiteParameter("@account",dr["account"].ToString()),
                                new SQLiteParameter("@other1", dr["other1"].ToString()),
                                new SQLiteParameter("@other2", dr["other2"].ToString()),
                                new SQLiteParameter("@other3", dr["other3"].ToString()),
                                new SQLiteParameter("@other4", dr["other4"].ToString()),
                                new SQLiteParameter("@other5", dr["other5"].ToString()),
                                new SQLiteParameter("@other6", dr["other6"].ToString()),
                                new SQLiteParameter("@other7", dr["other7"].ToString()),
                                new SQLiteParameter("@other8", dr["other8"].ToString())
                            };
                        // A weighing value of "计数" is stored as "2" and every other value as "1".
                        if (dr["weighing"].ToString().Equals("计数"))
                        {
                            tStr = "2";
                        }
                        else
                        {
                            tStr = "1";
                        }
                        // Fills the slot left empty at index 4 once the weighing code is known.
                        parameter[4] = new SQLiteParameter("@weighing", tStr);
                        st.sql = insertSql;
                        st.param = parameter;
                        tranList.Add(st);
                    }
                }
                dbPosItem.ExecuteSqlTran(tranList);
            }
            catch (System.Data.SQLite.SQLiteException ee)
            {
                throw ee;
            }
            return result;
        }
         #endregion

        #region 收银员界面、柜台、营业员信息
        public int CheckCounter(string counterNo)
        {
            try
            {
                // Returns 1 only for a counter whose sale_status is '正常', otherwise 0.
                string strSql = "SELECT counter_id FROM t_rm_counter WHERE counter_id = @counter_id and sale_status='正常'";
                object cashObj = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@counter_id", counterNo));
                if (Equals(cashObj, null) || Equals(cashObj, System.DBNull.Value))
                {
                    return 0;
                }
                return 1;
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }
        /// <summary>
        /// 检验营业员是否存在，存在则返回营业员姓名
        /// </summary>
        /// <returns></returns>
        public string CheckSaler(string saleMan, string branchNo)
        {
            try
            {
                // A salesperson must have status '0' and belong either to the given branch or to
                // 'ALL'; an empty string means no match.
                string strSql = "SELECT sale_name FROM t_rm_saleman WHERE sale_id = @sale_id and sale_status = '0' and (branch_no = @branchNo or branch_no = 'ALL') ";
                object saleObj = null;
                SQLiteParameter[] spt = new SQLiteParameter[2];
                spt[0] = new SQLiteParameter("@sale_id", saleMan);
                spt[1] = new SQLiteParameter("@branchNo", branchNo);
                saleObj = dbPosItem.GetObjectSingle(strSql, spt);
                if (Equals(saleObj, null) || Equals(saleObj, System.DBNull.Value))
                {
                    return "";
                }
                return saleObj.ToString().Trim();
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }

        public System.Data.DataTable getSaleManList(string branch_no, string condition)
        {
            try
            {
                // The status codes are turned into display text in SQL, but the filter keeps only
                // status '0', so every returned row shows '正常'.
                System.Data.DataTable dt = new System.Data.DataTable();
                string strSql = @" select sale_id,
                                          sale_name,
                                          (case sale_status when '0' then '正常' when '1' then '失效'
                                                            when '2' then '登录' else ' ' end )as sale_status from t_rm_saleman
                                    where (branch_no=@branch_no or branch_no='ALL') and (sale_id like @condition or sale_name like @condition) and sale_status='0' ";

                // The condition is wrapped for a substring match on id or name: "12" becomes
                // "%12%".
                dt = dbPosItem.GetData(strSql, new SQLiteParameter("@branch_no", branch_no), new SQLiteParameter("@condition", "%" + condition + "%"));
                return dt;
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// 获取营业员折扣百分比
        /// </summary>
        /// <returns></returns>
        public decimal GetSalerSaleRate(string saleMan)
        {
            try
            {
                object obj;
                // No branch or status filter is applied here, unlike CheckSaler; a missing
                // salesperson or a NULL rate gives 0.
                string strSql = "SELECT return_rate FROM t_rm_saleman WHERE sale_id = @sale_id ";
                obj = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@sale_id", saleMan));
                if (Equals(obj, null) || Equals(obj, System.DBNull.Value))
                {
                    return 0;
                }
                return Convert.ToDecimal(obj.ToString());
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }
        #endregion

        #region 首页  公用方法（判断收银机门店  门店名称  取库存查询门店信息）

        //取收银机可销售的门店列表
        //isPosBranch 若为true 取收银机存在的门店列表 若为false  取店中店门店列表
        public List<t_bd_branch_info> GetPosStoreList(bool isPosBranch)
        {
            List<t_bd_branch_info> returnList = new List<t_bd_branch_info>();
            string strSql = "";
            if (isPosBranch)
            {
                // With isPosBranch true, branches of property '3' are returned only when their
                // parent, found from the first two characters, has property '0' and trade_type
                // '4'; for example "4101" qualifies if branch "41" has trade type '4'.
                strSql = "SELECT branchinfo_1.branch_no, branchinfo_1.branch_name FROM t_bd_branch_info branchinfo_1 WHERE branchinfo_1.property='3' ";

                //强制限制调拨单据只能调取4开头（连锁超市收银机）的关联门店
                strSql += " AND (SELECT branchinfo_2.trade_type FROM t_bd_branch_info branchinfo_2 WHERE branchinfo_2.property = '0' ";
                strSql += " AND branchinfo_2.branch_no = substring(branchinfo_1.branch_no,1,2)) = '4' ";
            }
            else
            {
                // With isPosBranch false, property '2' branches are returned in ascending
                // branch_no order.
                strSql = "SELECT branch_no, branch_name FROM t_bd_branch_info WHERE property='2' ORDER BY t_bd_branch_info.branch_no ASC ";
            }

            try
            {
                SQLiteDataReader reader = dbPosItem.QueryReader(strSql);
                while (reader.Read())
                {
                    // branch_no is kept untrimmed while branch_name is trimmed.
                    returnList.Add(new t_bd_branch_info() { branch_no = reader["branch_no"].ToString(), branch_name = reader["branch_name"].ToString().Trim() });
                }
                reader.Close();
            }
            catch (Exception ee)
            {
                throw ee;
            }
            return returnList;
        }

        /// <summary>
        ///取门店名称
        /// </summary>
        /// <returns></returns>
        public string GetBranchName(string branchNo)
        {
            // Both sides are trimmed for comparison, but the stored name is returned untrimmed; an
            // unknown branch gives "".
            string strSql = "select branch_name from t_bd_branch_info where trim(branch_no) = @branchNo";
            object objReturn = null;
            try
            {
                objReturn = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@branchNo", branchNo));
            }
            catch (System.Data.SQLite.SQLiteException ee)
            {
                throw new Exception(ee.Message);
            }
            if (Equals(objReturn, null) || Equals(System.DBNull.Value, objReturn))
            {
                return "";
            }

            return objReturn.ToString();
        }

        //取收银机关联门店 
        public string GetPosStore(string posId)
        {
            // Reads the store linked to this pos from t_sys_pos_status; limit 1 picks a single row
            // if several match.
            string strSql = "select pos_store from t_sys_pos_status where pos_id = @pos_id limit 1 ";
            object objReturn = null;
            try
            {
                objReturn = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@pos_id", posId));
            }
            catch (System.Data.SQLite.SQLiteException ee)
            {
                throw new Exception(ee.Message);
            }
            return SIString.TryStr(objReturn).Trim();
        }

        //取当前机构库存查询的可查询的机构列表
        //当机构号为00时  取旗下 连锁超市和便利店的门店
        //当机构号为11时  取旗下 自营门店的门店（超市、便利店、仓储、百货）
        public List<t_bd_branch_info> GetStockOfBranchList(string branchNo)
        {
            // Matches branches whose first two characters equal branchNo, so "00" matches "0001"
            // and "00" itself, while a code of any other length never matches.
            string strSql = "select branch_no ,branch_name from t_bd_branch_info where substr(branch_no,1,2) = @branchNo ";

            List<t_bd_branch_info> returnList = new List<t_bd_branch_info>();
            try
            {
                SQLiteDataReader reader = dbPosItem.QueryReader(strSql, new SQLiteParameter("@branchNo", branchNo));
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        returnList.Add(new t_bd_branch_info() { branch_no = reader["branch_no"].ToString().Trim(), branch_name = reader["branch_name"].ToString().Trim() });
                    }
                }
                reader.Close();
            }
            catch (Exception ee)
            {
                throw ee;
            }
            if (returnList.Count == 0)
            {
                // An empty result is returned as null, not as an empty list.
                returnList = null;
            }
            return returnList;
        }

        //取当前机构库存查询的可查询的机构列表
        //当机构号为00时  取旗下 连锁超市和便利店的门店
        //当机构号为11时  取旗下 自营门店的门店（超市、便利店、仓储、百货）
        public DataTable GetStockList(string branchNo)
        {
            String strSql = "select branch_no,branch_name from t_bd_branch_info where branch_no like @branchNo ";
            // Unlike GetStockOfBranchList, this is a prefix match of any length ("11" becomes
            // "11%"), and an empty result comes back as an empty table rather than null.
            DataTable dt = dbPosItem.GetData(strSql, new SQLiteParameter("@branchNo", branchNo + "%"));
            return dt;
        }
        #endregion
    }
}
