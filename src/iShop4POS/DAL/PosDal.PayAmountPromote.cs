/*
 * Queries the point-of-sale SQLite databases for cashier shift reports, counter sales, pending
 * uploads, scale-item data, plu_key definitions and promotion plans. Sales and payment queries run
 * on the dbPosSale connection. They read either the t_rm_* or the t_cur_* flow tables, filter by a
 * branch prefix and a cashier, and turn a NULL sum into 0 in most places. Item, plu_key and
 * promotion queries go through the dbPosItem helper. Each promotion SQL builder filters approved
 * plans that are valid today and on today's weekday, adds a VIP clause from
 * GetVipTypeStringForPromote and a range-specific clause, and the matching GetPromoteMasterOf*
 * method adds ordering and runs the query.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Collections.Generic;
using iShop4POS.MODEL;

namespace iShop4POS.DAL
{
    /// <summary>
    /// 数据访问层PosDal类
    /// </summary>
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// 获取指定收款员在指定日期区间内，各种付款方式的明细
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="payWay"></param>
        /// <param name="sellWay"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns>付款方式明细</returns>
        public DataTable GetPayWayAmount(string branchNo, string cashierId,
            string payWay, string sellWay, DateTime dtFrom, DateTime dtTo)
        {
            // A single aggregate with no GROUP BY, so the result always has exactly one row. When
            // nothing matches, count is 0 and amount is NULL. Both ends of the time range are
            // inclusive.
            string strSql = @"SELECT Count(distinct flow_no) as count, Sum(pay_amount) as amount
                             FROM t_rm_payflow 
                            WHERE branch_no like @branchNo
                              and pay_way = @payWay
                              and sell_way = @sellway 
							  and oper_id = @cashierId
                              and oper_date >= @begintime
                              AND oper_date <= @endtime ";

            DataTable dt = new DataTable();
            SQLiteCommand dbCmd = new SQLiteCommand(strSql, dbPosSale);
            // The branch is matched as a prefix with LIKE: "001" becomes "001%" and matches both
            // "001" and "0012". The other values must match exactly.
            SQLiteParameter[] paramList = new SQLiteParameter[] {         
                     new SQLiteParameter("@branchNo", branchNo.Trim() + "%"),
                     new SQLiteParameter("@payWay", payWay),
                     new SQLiteParameter("@sellway", sellWay),
                     new SQLiteParameter("@cashierId", cashierId),
                     new SQLiteParameter("@begintime", dtFrom),
                     new SQLiteParameter("@endtime", dtTo)
                                   };
            dbCmd.Parameters.AddRange(paramList);
            SQLiteDataAdapter dbAdp = new SQLiteDataAdapter(dbCmd);
            // The filled table has the columns count and amount. amount holds DBNull when no
            // payment row matched, so callers must check it before converting.
            dbAdp.Fill(dt);
            paramList = null;
            dbAdp.Dispose();
            dbCmd.Dispose();
            return dt;
        }

        /// <summary>
        /// 获取指定收款员指定收款方式在指定日期的各种付款方式汇总
        /// </summary>
        /// <param name="cashierId"></param>
        /// <param name="payWay"></param>
        /// <param name="sellWay"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetPayWayAmount(string branchNo, string cashierId,
            string payWay, string sellWay, DateTime date)
        {
            try
            {
                // Reads t_cur_payflow rather than t_rm_payflow and matches one calendar day. The
                // date is written into the SQL text as yyyy-MM-dd and compared with the day part
                // of oper_date, so the time of day is ignored.
                string strSql = @"SELECT Count(distinct flow_no) as count, Sum(pay_amount) as amount
                             FROM t_cur_payflow 
                            WHERE branch_no like @branchNo
                              and pay_way = @payWay
                              and sell_way = @sellway 
							  and oper_id = @cashierId
                              and strftime('%Y-%m-%d',oper_date) = '" + date.ToString("yyyy-MM-dd") + "' ";
                // The columns are created with fixed types so the returned table always has an int
                // count and a decimal amount, whatever types the reader reports.
                DataTable _dt = new DataTable();
                _dt.Columns.Add("count", typeof(int));
                _dt.Columns.Add("amount", typeof(decimal));
                SQLiteCommand dbCmd = new SQLiteCommand(strSql, dbPosSale);
                // Unlike the date-range overload, branchNo is not trimmed here, so trailing spaces
                // become part of the LIKE prefix.
                dbCmd.Parameters.Add(new SQLiteParameter("@branchNo", DbType.AnsiString, branchNo + "%"));
                dbCmd.Parameters.Add(new SQLiteParameter("@payWay", DbType.AnsiString, payWay));
                dbCmd.Parameters.Add(new SQLiteParameter("@sellway", DbType.AnsiString, sellWay));
                dbCmd.Parameters.Add(new SQLiteParameter("@cashierId", DbType.AnsiString, cashierId));
                SQLiteDataReader rdr = dbCmd.ExecuteReader(CommandBehavior.SingleResult);
                // An aggregate without GROUP BY returns one row, so this branch runs once. A NULL
                // sum is stored as 0, so amount is never DBNull here, unlike the first overload.
                if (rdr.Read())
                {
                    DataRow newrow = _dt.NewRow();
                    newrow["count"] = rdr[0];
                    if (Equals(rdr[1], null) || Equals(rdr[1], DBNull.Value))
                    {
                        newrow["amount"] = 0.0m;
                    }
                    else
                    {
                        newrow["amount"] = rdr[1];
                    }
                    _dt.Rows.Add(newrow);
                }
                rdr.Close();
                return _dt;
            }
            catch (SQLiteException se)
            {
                // Only the message is carried over. Callers receive a plain Exception, not a
                // SQLiteException, so they lose the SQLite error code and the original stack.
                throw new Exception(se.Message);
            }
        }

        /// <summary>
        /// 获取指定收款员在指定日期区间内，指定付款方式的付款方式的金额
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="payWay"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public decimal GetPayWayAmount(string branchNo, string cashierId,
            string payWay, DateTime dtFrom, DateTime dtTo)
        {            
            //线上支付的金额一进一出，应该抵消
            string strSql = "SELECT Sum(CASE sell_way when 'A' THEN pay_amount when 'B' THEN -pay_amount when 'D' THEN -pay_amount ELSE 0 END) FROM t_rm_payflow Where branch_no like @branchNo and (pay_way = @payWay or instr(',' || @payfjy || ',', ',' || pay_way || ',') > 0) and oper_id = @cashierId and oper_date >= @begintime AND oper_date <= @endtime and sell_way In ('A', 'B', 'D')";
            // The query above nets amounts by sell_way: 'A' adds, and 'B' and 'D' subtract. Rows
            // with any other sell_way are excluded by the IN list. Example: A 100 and B 30 gives
            // 70.
            object val = new object();
            SQLiteCommand dbCmd = new SQLiteCommand(strSql, dbPosSale);
            string fjy = "";
            // Builds a comma list of every pay_way flagged pay_flag='1' in the item database. For
            // codes X and Y the loop yields "X,Y," before the trim.
            SQLiteDataReader reader = dbPosItem.QueryReader("select pay_way from t_bd_payment_info where pay_flag='1'");
            while (reader.Read())
            {
                fjy += reader["pay_way"].ToString().Trim() + ",";
            }
            if (reader != null)
            {
                reader.Close();
                reader = null;
            }
            // Removes the trailing comma. If no payment type is flagged, fjy stays empty and only
            // the exact payWay match can select rows.
            fjy = fjy.TrimEnd(',');
            SQLiteParameter[] paramList = new SQLiteParameter[] {         
                     new SQLiteParameter("@branchNo", branchNo.Trim() + "%"),
                     new SQLiteParameter("@payWay", payWay),
                     new SQLiteParameter("@payfjy", fjy),
                     new SQLiteParameter("@cashierId", cashierId),
                     new SQLiteParameter("@begintime", dtFrom),
                     new SQLiteParameter("@endtime", dtTo)
                                   };
            dbCmd.Parameters.AddRange(paramList);
            val = dbCmd.ExecuteScalar();
            paramList = null;
            dbCmd.Dispose();
            // SUM over no rows yields NULL, and ExecuteScalar returns DBNull for it. Both null and
            // DBNull map to 0.
            if (Equals(val, null) || Equals(val, System.DBNull.Value))
            {
                return 0.0m;
            }
            else
            {
                return Convert.ToDecimal(val);
            }
        }

        /// <summary>
        /// 获取指定收款员在指定日期，指定付款方式的付款方式的金额
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="payWay"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public decimal GetPayWayAmount(string branchNo, string cashierId,
            string payWay, DateTime date)
        {
            try
            {
                // Same netting rule as the date-range overload, but for one calendar day. It
                // counts only the exact payWay and not the pay_flag list.
                string strSql = "SELECT Sum(CASE sell_way when 'A' THEN pay_amount when 'B' THEN -pay_amount when 'D' THEN -pay_amount ELSE 0 END) FROM t_rm_payflow Where branch_no like @branchNo and pay_way = @payWay and oper_id = @cashierId and strftime('%Y-%m-%d',oper_date) = '" + date.ToString("yyyy-MM-dd") + "' and sell_way In ('A', 'B', 'D')";
                SQLiteCommand dbCmd = new SQLiteCommand(strSql, dbPosSale);
                dbCmd.Parameters.Add(new SQLiteParameter("@branchNo", DbType.AnsiString, branchNo + "%"));
                dbCmd.Parameters.Add(new SQLiteParameter("@payWay", DbType.AnsiString, payWay));
                dbCmd.Parameters.Add(new SQLiteParameter("@cashierId", DbType.AnsiString, cashierId));
                object val = dbCmd.ExecuteScalar();
                // NULL from an empty sum becomes 0, so a cashier with no matching rows gets 0
                // rather than an exception.
                if (Equals(val, null) || Equals(val, System.DBNull.Value))
                {
                    return 0.0m;
                }
                else
                {
                    return Convert.ToDecimal(val);
                }
            }
            catch (SQLiteException se)
            {
                throw new Exception(se.Message);
            }
        }

        /// <summary>
        /// Returns one TempModel per (memo, sell_way) group of cash rows whose sell_way is '+' or
        /// '-', within the inclusive time range for one cashier and branch prefix.
        /// </summary>
        public List<TempModel> FJYRecord(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            List<TempModel> dataList = new List<TempModel>();//返回值
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select memo,sell_way,count(1) as count1,sum(pay_amount) as payamount from t_rm_payflow ");
            strSql.Append("where pay_way='RMB' and oper_date >= @begintime AND oper_date <= @endtime and oper_id = @cashierno and branch_no like @branchNo and (sell_way='+' or sell_way='-') ");
            // Grouping also by sell_way keeps '+' and '-' totals with the same memo in separate
            // entries.
            strSql.Append(" group by memo,sell_way ");      //加上sell_way为了后续汇总dataset数据进行收支核对
            SQLiteCommand dbCmd = new SQLiteCommand(strSql.ToString(), dbPosSale);
            SQLiteParameter[] paramList = new SQLiteParameter[] {         
                     new SQLiteParameter("@begintime", dtFrom),
                     new SQLiteParameter("@endtime", dtTo),
                     new SQLiteParameter("@cashierno", cashierId),
                     new SQLiteParameter("@branchNo", branchNo + "%")
                                   };
            dbCmd.Parameters.AddRange(paramList);
            SQLiteDataReader dr = dbCmd.ExecuteReader();
            while (dr.Read())
            {
                TempModel tm = new TempModel();
                // The memo text, not a payment code, goes into PayWay. SellWay keeps '+' or '-' so
                // the caller can tell the two directions apart.
                tm.PayWay = dr["memo"].ToString();
                tm.SellWay = dr["sell_way"].ToString();
                tm.PayCount = Convert.ToInt32(dr["count1"]);
                decimal amount = 0m;
                // The sum can be NULL when every pay_amount in a group is NULL, so the amount
                // falls back to 0.
                if (dr["payamount"] != null && dr["payamount"] != System.DBNull.Value)
                {
                    amount = Convert.ToDecimal(dr["payamount"]);
                }
                tm.Sale_Money = amount;
                dataList.Add(tm);
            }
            dr.Close();
            return dataList;
        }

        /// <summary>
        /// 判断某个收款员在指定的日期，指定的柜台上班时，
        /// 是否存在上班时的操作
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="counter"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public bool ExistsCounterSell(string branchNo, string cashierId,
            string counter, DateTime date)
        {
            try
            {
                // Joins sale and payment rows of the same flow and branch. Only payment rows with
                // flow_id 1 on the given day are considered, and the sale line must be on the
                // given counter. Any joined row means the cashier worked that counter that day.
                string strSql = @"select count(1) as cnt
                              from t_rm_saleflow s, t_rm_payflow p 
                                where s.flow_no = p.flow_no
                                  and s.branch_no = p.branch_no 
                                  and s.branch_no like @branchNo 
                                  and s.oper_id = @cashierId 
                                  and p.oper_id = @cashierId 
                                  and strftime('%Y-%m-%d',p.oper_date) = '" + date.ToString("yyyy-MM-dd") + @"'
                                  and p.flow_id = 1 
                                  and s.counter_no = @counter";
                SQLiteCommand dbCmd = new SQLiteCommand(strSql, dbPosSale);
                dbCmd.Parameters.Add(new SQLiteParameter("@branchNo", DbType.AnsiString, branchNo + "%"));
                dbCmd.Parameters.Add(new SQLiteParameter("@cashierId", DbType.AnsiString, cashierId));
                dbCmd.Parameters.Add(new SQLiteParameter("@counter", DbType.AnsiString, counter));
                object val = dbCmd.ExecuteScalar();
                // count(1) always returns a number, so the comparison decides the result and no
                // null check is needed.
                return Convert.ToInt32(val) > 0;
            }
            catch (SQLiteException se)
            {
                // Wrapped like the other handlers, so the caller sees a plain Exception.
                throw new Exception(se.Message);
            }
        }

        /// <summary>
        /// 查询指定收款员在指定的日期，某柜台的上班次数和销售金额
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="counter"></param>
        /// <param name="sellWay"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetCounterSellAmt(string branchNo, string cashierId,
            string counter, string sellWay, DateTime date)
        {
            try
            {
                DataTable _dt = new DataTable();
                _dt.Columns.Add("count", typeof(int));
                _dt.Columns.Add("total", typeof(decimal));
                // count(distinct s.flow_no) counts transactions. sum(s.sale_money) adds sale lines
                // of the given sell_way. Joining only payment rows with flow_id 1 keeps a sale
                // line from being added once per payment row of its flow.
                string strSql = @"select count(distinct s.flow_no), sum(s.sale_money) 
                              from t_cur_saleflow s, t_cur_payflow p 
                                where s.flow_no = p.flow_no
                                  and s.branch_no = p.branch_no 
                                  and s.branch_no like @branchNo 
                                  and s.oper_id = @cashierId 
                                  and p.oper_id = @cashierId 
                                  and strftime('%Y-%m-%d',p.oper_date) = '" + date.ToString("yyyy-MM-dd") + @"'
                                  and p.flow_id = 1
                                  and s.counter_no = @counter
                                  and s.sell_way = @sellway";
                SQLiteCommand dbCmd = new SQLiteCommand(strSql, dbPosSale);
                dbCmd.Parameters.Add(new SQLiteParameter("@branchNo", DbType.AnsiString, branchNo + "%"));
                dbCmd.Parameters.Add(new SQLiteParameter("@cashierId", DbType.AnsiString, cashierId));
                dbCmd.Parameters.Add(new SQLiteParameter("@counter", DbType.AnsiString, counter));
                dbCmd.Parameters.Add(new SQLiteParameter("@sellway", DbType.AnsiString, sellWay));
                SQLiteDataReader rdr = dbCmd.ExecuteReader();
                while (rdr.Read())
                {
                    DataRow newrow = _dt.NewRow();
                    newrow["count"] = rdr[0];
                    // The aggregate returns one row. When nothing matches, count is 0 and total is
                    // NULL, which is stored as DBNull in the decimal column, so callers must check
                    // it.
                    newrow["total"] = rdr[1];
                    _dt.Rows.Add(newrow);
                }
                rdr.Close();
                return _dt;
            }
            catch (SQLiteException se)
            {
                throw new Exception(se.Message);
            }
        }

        /// <summary>
        /// 判断本机是否还有销售记录需要上传
        /// </summary>
        /// <returns></returns>
        public bool ExistsLocalSells()
        {
            try
            {
                // Any row in t_cur_saleflow counts as a local sale still waiting, regardless of
                // branch or cashier.
                string strSql = @"select count(1) from t_cur_saleflow";
                SQLiteCommand dbCmd = new SQLiteCommand(strSql, dbPosSale);
                object val = dbCmd.ExecuteScalar();
                if (Convert.ToInt32(val) == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (SQLiteException se)
            {
                throw new Exception(se.Message);
            }
        }

        /// <summary>
        /// 获取储值卡充值金额
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public decimal GetMOYAmount(string branchNo, string cashierId,
            DateTime dtFrom, DateTime dtTo)
        {
            // Sums cash (RMB) payment rows whose memo starts with the stored-value card recharge
            // text, within the inclusive time range, for one cashier and branch prefix.
            string strSql = "select sum(pay_amount) from t_rm_payflow  where memo like '储值卡充值%' and pay_way='RMB'  and oper_date >= @begintime AND oper_date <= @endtime  and oper_id = @cashierno and branch_no like @branchNo";
            object val = new object();
            SQLiteCommand dbCmd = new SQLiteCommand(strSql, dbPosSale);
            SQLiteParameter[] paramList = new SQLiteParameter[] {         
                     new SQLiteParameter("@begintime", dtFrom),
                     new SQLiteParameter("@endtime", dtTo),
                     new SQLiteParameter("@cashierno", cashierId),
                     new SQLiteParameter("@branchNo", branchNo + "%")
                                   };
            dbCmd.Parameters.AddRange(paramList);
            val = dbCmd.ExecuteScalar();
            paramList = null;
            dbCmd.Dispose();
            // No matching rows gives NULL, which is returned as 0.
            if (Equals(val, null) || Equals(System.DBNull.Value, val))
            {
                return 0.0m;
            }
            else
            {
                return Convert.ToDecimal(val);
            }
        }


        /// <summary>
        /// 获取卖场条码功能来定义
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, t_sys_plukey> GetPluKey()
        {
            Dictionary<string, t_sys_plukey> dict = new Dictionary<string, t_sys_plukey>();
            t_sys_plukey model = null;
            string sql = "SELECT item_no,item_name,plu_key,memo from t_sys_plukey";
            try
            {
                // Reads every plu_key definition from the item database. Values are trimmed as
                // they are copied.
                SQLiteDataReader reader = dbPosItem.QueryReader(sql);
                while (reader.Read())
                {
                    model = new t_sys_plukey();
                    model.item_no = reader["item_no"].ToString().Trim();
                    model.item_name = reader["item_name"].ToString().Trim();
                    // Keys are upper-cased on read, while SetPluKey stores them lower-cased.
                    // Lookups in the returned dictionary must use upper case.
                    model.plu_key = reader["plu_key"].ToString().Trim().ToUpper();
                    model.memo = reader["memo"].ToString().Trim();
                    if (model.item_no.ToString() != null)
                    {
                        // Dictionary.Add throws ArgumentException when two rows give the same key
                        // after trimming and upper-casing, such as "a1" and "A1 ". That exception
                        // is not a SQLiteException, so it passes through the catch below
                        // unchanged.
                        dict.Add(model.plu_key, model);
                    }
                }
                reader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return dict;
        }


        /// <summary>
        /// 函数名称：SetPluKey
        /// 功能说　：将参数定义保存到本地上，返回已成功保存及需要更新的笔数
        /// 参数说明：参数列表
        /// </summary>
        /// <returns>已保存的笔数</returns>
        public int SetPluKey(List<t_sys_plukey> PluKeys)
        {
            // The INSERT text is shared by every row; each queued entry carries its own parameter
            // array.
            string sql = "INSERT INTO t_sys_plukey(item_no,item_name,plu_key,memo)";
            sql += "VALUES(@item_no,@item_name,@plu_key,@memo) ";
            // All existing definitions are deleted by a separate call before the insert batch is
            // built. After this point the table is replaced, not merged.
            dbPosItem.ExecuteSql("DELETE FROM t_sys_plukey");
            int resultCount = 0;
            List<SqlLiteTranParam> sqlTranInfos = new List<SqlLiteTranParam>();

            try
            {
                foreach (t_sys_plukey model in PluKeys)
                {
                    SqlLiteTranParam sqlParams = new SqlLiteTranParam();
                    SQLiteParameter[] cmdParms = new SQLiteParameter[]{
						new SQLiteParameter("@item_no",model.item_no),
						new SQLiteParameter("@item_name",model.item_name),
						new SQLiteParameter("@plu_key",model.plu_key.ToLower()),
						new SQLiteParameter("@memo",model.memo),
                   };
                    sqlParams.sql = sql;
                    sqlParams.param = cmdParms;
                    sqlTranInfos.Add(sqlParams);
                }
                // All inserts are handed to ExecuteSqlTran together as one batch.
                dbPosItem.ExecuteSqlTran(sqlTranInfos);
                // The result is the size of the input list, not a count of affected rows. An empty
                // list clears the table and returns 0.
                resultCount += PluKeys.Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultCount;
        }


        /// <summary>
        /// 获取散装商品的信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemOfWgt()
        {
            try
            {
                // Joins each scale (t_rm_balance) row to its item on trimmed item_no, so codes
                // padded with spaces still match. measure_flag is returned under the column name
                // weighing.
                string sql = @"   SELECT a.flow,a.id,b.measure_flag as weighing,a.partno,a.item_no,   
                                     a.usedate, a.bartype,a.unit, a.tare, a.packtype, a.packweight,a.packerror,  
                                     a.other1,a.other2,a.other3,a.other4,a.account,a.other5,a.other6,a.other7,
                                     a.other8, b.item_name,  b.item_subname, b.price, b.base_price,   b.sale_price,  
                                     b.item_subno   
                                     FROM t_rm_balance a,t_bd_item_info b  
                                     WHERE ( trim(a.item_no) = trim(b.item_no) ) ";
                DataTable dt = dbPosItem.GetData(sql);

                return dt;
            }
            catch (SQLiteException e)
            {
                throw e;
            }
        }


        #region 促销规则读取 sql 版本
        /// <summary>
        /// Returns the VIP-type clause that fills placeholder {1} of every promotion query.
        /// </summary>
        public string GetVipTypeStringForPromote(string vipType)
        {
            if (SIString.TryStr(vipType).Trim() == string.Empty)
            {
                // With no VIP type, only plans whose vip_type is empty, NULL, 'ALL' or 'N'
                // qualify.
                return " (t_rm_plan_master.vip_type = '' or t_rm_plan_master.vip_type ='ALL' or t_rm_plan_master.vip_type is null  or t_rm_plan_master.vip_type = 'N' ) ";
            }
            else
            {
                // With a VIP type, plans for that exact type, 'ALL' or 'Y' qualify. Single quotes
                // are doubled so the value stays inside the SQL literal.
                return " (t_rm_plan_master.vip_type = '" + SIString.TryStr(vipType).Trim().Replace("'", "''") + "' or t_rm_plan_master.vip_type ='ALL'  or t_rm_plan_master.vip_type = 'Y' ) ";
            }
        }

        public string GetPromoteSQLOfALL(string branchNo, string vipType, string pluFlag)
        {
            // Shared filters: the plan is approved, and today lies between begin_date and end_date
            // by date only. The week string must have '1' at today's position. %w gives 0 for
            // Sunday, mapped to 7, so position 1 is Monday and 7 is Sunday. On a Wednesday, %w is
            // 3 and week character 3 is tested.
            string strSQL = @" select distinct  t_rm_plan_master.plan_no as plan_no,
                                        t_rm_plan_master.plan_name,
                                        t_rm_plan_master.plan_memo,
                                        t_rm_plan_master.vip_type,
                                        t_rm_plan_master.rule_no,
                                        t_rm_plan_master.range_flag,
                                        t_rm_plan_rule.rule_describe,
                                        t_rm_plan_rule.rule_condition,
                                        t_rm_plan_rule.rule_result,
                                        t_rm_plan_rule.plu_flag,
                                        t_rm_plan_detail.row_id
                                from t_rm_plan_master left join t_rm_plan_rule on 
                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and
                                      ( substr(t_rm_plan_master.week,case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and
                                      ( date('now','localtime') between date(begin_date) and date(end_date)) and
                                      ( t_rm_plan_master.range_flag = 'A' ) and 
                                      {1}  and
                                      ( t_rm_plan_detail.row_id != 0) and
                                      ( t_rm_plan_rule.plu_flag = '{2}' ) ";

            // Arguments fill {1} with the VIP clause and {2} with pluFlag, with quotes doubled. A
            // null pluFlag becomes an empty string.
            return string.Format(strSQL, branchNo, GetVipTypeStringForPromote(vipType), (pluFlag ?? string.Empty).Replace("'", "''"));
        }
        #region 促销规划中范围是全部可以使用的
        public DataTable GetPromoteMasterOfALL(string branchNo, string vipType, string pluFlag)
        {
            string strSql = GetPromoteSQLOfALL(branchNo, vipType, pluFlag);

            // Plans come back ordered by plan_no ascending. DISTINCT in the builder removes
            // duplicate joined rows.
            strSql += " order by t_rm_plan_master.plan_no asc  ";
            return dbPosItem.GetData(strSql);
        }
        #endregion

        #region 促销规划中范围是类的
        /// <summary>
        /// Builds the query for class-range plans (range_flag 'C', rule_para starting with CLS).
        /// The matching class clause is appended to the end of the template.
        /// </summary>
        public string GetPromoteSQLOfCLS(string branchNo, string vipType, string pluFlag, string clsNo, List<string> listCls)
        {
            string strSQL = @" select  distinct t_rm_plan_master.plan_no,
                                        t_rm_plan_master.plan_name,
                                        t_rm_plan_master.plan_memo,
                                        t_rm_plan_master.vip_type,
                                        t_rm_plan_master.rule_no,
                                        t_rm_plan_master.range_flag,
                                        t_rm_plan_rule.rule_describe,
                                        t_rm_plan_rule.rule_condition,
                                        t_rm_plan_rule.rule_result,
                                        t_rm_plan_rule.plu_flag,
                                        t_rm_plan_detail.row_id
                                from t_rm_plan_master left join t_rm_plan_rule on 
                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and
                                      ( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and
                                      ( date('now','localtime') between date(begin_date) and date(end_date)) and
                                      ( t_rm_plan_master.range_flag = 'C' ) and 
                                      {1}  and
                                      ( t_rm_plan_rule.plu_flag = '{2}' )  and
                                      ( t_rm_plan_detail.row_id != 0) and
                                      ( t_rm_plan_detail.rule_para like 'CLS%' ) and ";

            // A null or empty list uses clsNo. A single entry replaces clsNo. Two or more entries
            // build an OR of per-class tests, skipping blank ones.
            if (listCls != null)
            {
                if (listCls.Count == 1)
                {
                    clsNo = listCls[0];
                }
                else if (listCls.Count > 1)
                {
                    string strCls = string.Empty;
                    int idx = -1;
                    foreach (string _cls in listCls)
                    {
                        if (SIString.TryStr(_cls).Trim() == string.Empty)
                        {
                            continue;
                        }
                        // rule_val matches when it is a prefix of the class number. With rule_val
                        // '01' and class '0103', substr('0103', 1, 2) is '01', so a plan on a
                        // parent class also covers its subclasses.
                        strCls += " t_rm_plan_detail.rule_val = substr('" + SIString.TryStr(_cls).Trim().Replace("'", "''") + "', 1, length(t_rm_plan_detail.rule_val)) or ";
                    }
                    if (strCls != string.Empty)
                    {
                        // Every term ends in "or ", so the last "or" is the trailing one. Cutting
                        // there leaves "t1 or t2" inside the parentheses.
                        idx = strCls.LastIndexOf("or");
                        if (idx >= 0 && idx + 1 <= strCls.Length)
                        {
                            strCls = strCls.Substring(0, idx);
                            strSQL += " ( " + strCls + " ) ";

                            return string.Format(strSQL, branchNo, GetVipTypeStringForPromote(vipType), (pluFlag ?? string.Empty).Replace("'", "''"));
                        }
                    }
                }
            }

            // Fallback clause, used when the list is null, empty, has one entry, or only blank
            // entries. It applies the same prefix test to clsNo through placeholder {3}.
            strSQL += @"(	t_rm_plan_detail.rule_val = substr('{3}', 1, length(t_rm_plan_detail.rule_val))) ";

            return string.Format(strSQL, branchNo, GetVipTypeStringForPromote(vipType), (pluFlag ?? string.Empty).Replace("'", "''"), (clsNo ?? string.Empty).Replace("'", "''"));
        }
        /// <summary>
        /// Adds plan_no ordering to the class query and runs it on the item database.
        /// </summary>
        public DataTable GetPromoteMasterOfCLS(string branchNo, string vipType, string pluFlag, string clsNo, List<string> listCls)
        {
            string strSql = GetPromoteSQLOfCLS(branchNo, vipType, pluFlag, clsNo, listCls);
            strSql += " order by t_rm_plan_master.plan_no asc  ";
            return dbPosItem.GetData(strSql);
        }
        #endregion

        #region 促销规则范围是品牌的
        /// <summary>
        /// Builds the query for brand-range plans (range_flag 'B', rule_para starting with BRAND).
        /// List handling is the same as for classes.
        /// </summary>
        public string GetPromoteSQLOfBRAND(string branchNo, string vipType, string pluFlag, string brandNo, List<string> listBrand)
        {
            string strSQL = @" select  distinct t_rm_plan_master.plan_no,
                                        t_rm_plan_master.plan_name,
                                        t_rm_plan_master.plan_memo,
                                        t_rm_plan_master.vip_type,
                                        t_rm_plan_master.rule_no,
                                        t_rm_plan_master.range_flag,
                                        t_rm_plan_rule.rule_describe,
                                        t_rm_plan_rule.rule_condition,
                                        t_rm_plan_rule.rule_result,
                                        t_rm_plan_rule.plu_flag,
                                        t_rm_plan_detail.row_id
                                from t_rm_plan_master left join t_rm_plan_rule on 
                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and
                                      ( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and
                                      ( date('now','localtime') between date(begin_date) and date(end_date)) and
                                      ( t_rm_plan_master.range_flag = 'B' ) and 
                                      {1}  and
                                      ( t_rm_plan_rule.plu_flag = '{2}' )  and 
                                      ( t_rm_plan_detail.row_id != 0) and
                                      ( t_rm_plan_detail.rule_para like 'BRAND%' ) and ";

            if (listBrand != null)
            {
                if (listBrand.Count == 1)
                {
                    brandNo = listBrand[0];
                }
                else if (listBrand.Count > 1)
                {
                    string strBrand = string.Empty;
                    int idx = -1;
                    foreach (string _brad in listBrand)
                    {
                        if (SIString.TryStr(_brad).Trim() == string.Empty)
                        {
                            continue;
                        }
                        // Brands are compared with LIKE instead of a prefix test. Without '%' or
                        // '_' in the value this is a whole-value match, case-insensitive for ASCII
                        // letters.
                        strBrand += " t_rm_plan_detail.rule_val like '" + SIString.TryStr(_brad).Trim().Replace("'", "''") + "' or ";

                    }
                    if (strBrand != string.Empty)
                    {
                        idx = strBrand.LastIndexOf("or");
                        if (idx >= 0 && idx + 1 <= strBrand.Length)
                        {
                            strBrand = strBrand.Substring(0, idx);
                            strSQL += " ( " + strBrand + " ) ";
                            return string.Format(strSQL, branchNo, GetVipTypeStringForPromote(vipType), (pluFlag ?? string.Empty).Replace("'", "''"));
                        }
                    }
                }
            }

            // Fallback for a null, empty, single-entry or all-blank list. brandNo fills
            // placeholder {3} with quotes doubled.
            strSQL += @" (	t_rm_plan_detail.rule_val like '{3}')  ";

            return string.Format(strSQL, branchNo, GetVipTypeStringForPromote(vipType), (pluFlag ?? string.Empty).Replace("'", "''"), (brandNo ?? string.Empty).Replace("'", "''"));
        }
        /// <summary>
        /// Runs the brand query ordered by plan_no.
        /// </summary>
        public DataTable GetPromoteMasterOfBRAND(string branchNo, string vipType, string pluFlag, string brandNo, List<string> listBrand)
        {
            string strSql = GetPromoteSQLOfBRAND(branchNo, vipType, pluFlag, brandNo, listBrand);

            strSql += " order by t_rm_plan_master.plan_no asc  ";
            return dbPosItem.GetData(strSql);
        }
        #endregion

        #region 促销规则范围是单品的
        /// <summary>
        /// Builds the query for single-item plans (range_flag 'I', rule_para starting with ITEM).
        /// List handling is the same as for brands.
        /// </summary>
        public string GetPromoteSQLOfITEM(string branchNo, string vipType, string pluFlag, string itemNo, List<string> listItem)
        {
            string strSQL = @" select  distinct t_rm_plan_master.plan_no,
                                        t_rm_plan_master.plan_name,
                                        t_rm_plan_master.plan_memo,
                                        t_rm_plan_master.vip_type,
                                        t_rm_plan_master.rule_no,
                                        t_rm_plan_master.range_flag,
                                        t_rm_plan_rule.rule_describe,
                                        t_rm_plan_rule.rule_condition,
                                        t_rm_plan_rule.rule_result,
                                        t_rm_plan_rule.plu_flag,
                                        t_rm_plan_detail.row_id
                                from t_rm_plan_master left join t_rm_plan_rule on 
                                ( t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                     left join t_rm_plan_detail on ( t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no)
                                where ( t_rm_plan_master.approve_flag = '1' ) and
                                      ( substr(t_rm_plan_master.week, case strftime('%w', 'now','localtime') when '0' then 7 else strftime('%w', 'now','localtime') end, 1) = '1') and
                                      ( date('now','localtime') between date(begin_date) and date(end_date)) and
                                      ( t_rm_plan_master.range_flag = 'I' ) and 
                                      {1}  and
                                      ( t_rm_plan_rule.plu_flag = '{2}' )  and
                                      ( t_rm_plan_detail.row_id != 0) and
                                      ( t_rm_plan_detail.rule_para like 'ITEM%' ) and  ";
            if (listItem != null)
            {
                if (listItem.Count == 1)
                {
                    itemNo = listItem[0];
                }
                else if (listItem.Count > 1)
                {
                    string strItemNo = string.Empty;
                    int idx = -1;
                    foreach (string _Item in listItem)
                    {
                        if (SIString.TryStr(_Item).Trim() == string.Empty)
                        {
                            continue;
                        }
                        // Each non-blank item number becomes a LIKE test joined by "or". The
                        // trailing "or" is cut below, as in the other builders.
                        strItemNo += " t_rm_plan_detail.rule_val like '" + SIString.TryStr(_Item).Trim().Replace("'", "''") + "' or ";

                    }
                    if (strItemNo != string.Empty)
                    {
                        idx = strItemNo.LastIndexOf("or");
                        if (idx >= 0 && idx + 1 <= strItemNo.Length)
                        {
                            strItemNo = strItemNo.Substring(0, idx);
                            strSQL += " ( " + strItemNo + " ) ";
                            return string.Format(strSQL, branchNo, GetVipTypeStringForPromote(vipType), (pluFlag ?? string.Empty).Replace("'", "''"));
                        }
                    }
                }
            }

            // Fallback for a null, empty, single-entry or all-blank list. itemNo fills placeholder
            // {3} with quotes doubled.
            strSQL += @"  (	t_rm_plan_detail.rule_val like '{3}')  ";

            return string.Format(strSQL, branchNo, GetVipTypeStringForPromote(vipType), (pluFlag ?? string.Empty).Replace("'", "''"), (itemNo ?? string.Empty).Replace("'", "''"));
        }
        #endregion
        #endregion
    }
}
