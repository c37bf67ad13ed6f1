/*
 * Serves the point-of-sale screens from two SQLite connections: dbPosItem for counters,
 * function-key mapping and VIP member lookups, and dbPosSale for hung (parked) bills, operator and
 * system logs, and shift-handover payment summaries. A hung bill is a header row in t_rm_hungbill
 * plus its item rows in t_rm_hungflow, both keyed by flow_no. GetMaxHungBillFlow and CheckHungBill
 * help choose a flow number, InsertHungBill stores rows and header together, GetHungBills lists
 * headers, GetHungBillSaleRow restores one bill's rows, and DelHungBill removes both parts.
 * SetFuncKey, InsertHungBill and DelHungBill run their statements in one transaction that is
 * committed only after every statement succeeds; the other methods run single statements and
 * rethrow failures, some wrapping a SQLiteException in a plain Exception that keeps only its
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iShop4POS.MODEL;
using System.Data.SQLite;

namespace iShop4POS.DAL
{
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// 获取收银机
        /// </summary>
        /// <returns></returns>
        public List<t_rm_counter> GetListCounter()
        {
            // Every counter row is returned with id and name trimmed; there is no filter or ORDER
            // BY, so the list follows whatever order SQLite yields.
            List<t_rm_counter> listCounter = new List<t_rm_counter>();
            string strSql = "SELECT counter_id, counter_name FROM t_rm_counter ";
            System.Data.IDataReader reader = null;
            try
            {
                reader = dbPosItem.QueryReader(strSql);
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // Only the message text survives; the SQLiteException type and stack are dropped,
                // so callers can catch only a plain Exception here.
                throw new Exception(ex.Message);
            }
            while (reader.Read())
            {
                t_rm_counter counter = new t_rm_counter();
                counter.counter_id = reader["counter_id"].ToString().Trim();
                counter.counter_name = reader["counter_name"].ToString().Trim();
                listCounter.Add(counter);
            }
            reader.Close();
            return listCounter;
        }

        #region 设置
        /// <summary>
        /// Maps function ids to key names: each dictionary key is the key name and each value
        /// supplies the func_id of the row to update. Returns the summed affected-row count, so
        /// {"F2": A, "F3": B} with both ids present gives 2, while an id with no row adds 0. All
        /// updates share one transaction on dbPosItem, so one failure rolls back every key change.
        /// </summary>
        public int SetFuncKey(Dictionary<string, t_rm_function> funcKeys)
        {
            string strSql = "UPDATE t_rm_function SET pos_key = @pos_key WHERE func_id = @func_id";

            int result = 0;
            System.Data.SQLite.SQLiteTransaction trans = dbPosItem.Conn.BeginTransaction();
            try
            {
                System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand();
                cmd.Connection = dbPosItem.Conn;
                cmd.Transaction = trans;
                cmd.CommandText = strSql;

                foreach (KeyValuePair<string, t_rm_function> kvp in funcKeys)
                {
                    // The single command is reused for each pair; clearing first stops the
                    // previous pair's two parameters from piling up alongside the new ones.
                    cmd.Parameters.Clear();
                    // Key names are stored lower-cased, so "F2" and "f2" end up as the same
                    // pos_key value.
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@pos_key", kvp.Key.ToLower()));
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@func_id", kvp.Value.func_id));
                    result += cmd.ExecuteNonQuery();
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
            return result;
        }

        #endregion

        #region 会员

        /// <summary>
        /// Returns how many members hold exactly this card_id; callers can treat any value above 0
        /// as "exists". A null scalar is mapped to 0 rather than passed to Convert.
        /// </summary>
        public int CheckVipExistByCardNo(string cardNo)
        {
            object ret = null;
            string strSql = "SELECT count(card_id) FROM t_rm_vip_info WHERE card_id = @card_id";

            try
            {
                ret = dbPosItem.GetObjectSingle(strSql,
                    new System.Data.SQLite.SQLiteParameter("@card_id", cardNo)
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (ret == null)
            {
                return 0;
            }
            else
            {
                return System.Convert.ToInt32(ret);
            }
        }

        public int CheckVipExistByOther(string strInput)
        {
            object ret = null;
            string strSql = "SELECT count(card_id) FROM t_rm_vip_info WHERE vip_tel = @info OR social_id = @info OR mobile = @info";
            try
            {
                ret = dbPosItem.GetObjectSingle(strSql,
                    new SQLiteParameter("@info", strInput)
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (ret == null)
            {
                return 0;
            }
            else
            {
                return System.Convert.ToInt32(ret);
            }
        }

        /// <summary>
        /// Resolves a phone or id number to a trimmed card_id, or "" when the scalar is null. The
        /// query has no ORDER BY, so when several members match, which card id comes back is not
        /// fixed.
        /// </summary>
        public string GetVipIDByOther(string strInput)
        {
            object ret = null;
            string strSql =
              "SELECT card_id FROM t_rm_vip_info WHERE vip_tel = @info OR social_id = @info OR mobile = @info";
            try
            {
                ret = dbPosItem.GetObjectSingle(strSql,
                    new SQLiteParameter("@info", strInput)
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (ret == null)
            {
                return "";
            }
            else
            {
                return ret.ToString().Trim();
            }
        }

        public List<t_rm_vip_info> GetVipListByOther(string strInput)
        {
            List<t_rm_vip_info> vipList = new List<t_rm_vip_info>();

            string strSql = "SELECT a.card_id, a.vip_name, a.card_type, b.type_name, a.vip_tel, a.mobile, a.social_id ";
            // The join on card_type = type_id drops members whose card_type has no row in
            // t_rm_vip_type. The parentheses matter: without them AND binds tighter than OR, and a
            // social_id or mobile match would pair that member with every type row.
            strSql += "FROM t_rm_vip_info a, t_rm_vip_type b WHERE a.card_type = b.type_id AND (a.vip_tel = @info OR a.social_id = @info OR a.mobile = @info)";

            try
            {
                SQLiteDataReader reader = dbPosItem.QueryReader(strSql,
                    new SQLiteParameter("@info", strInput)
                );
                while (reader.Read())
                {
                    t_rm_vip_info vipInfo = new t_rm_vip_info();
                    vipInfo.card_id = reader["card_id"].ToString().Trim();
                    vipInfo.vip_name = reader["vip_name"].ToString().Trim();
                    vipInfo.card_type = reader["card_type"].ToString().Trim();
                    vipInfo.type_name = reader["type_name"].ToString().Trim();
                    vipInfo.social_id = reader["social_id"].ToString().Trim();
                    vipInfo.vip_tel = reader["vip_tel"].ToString().Trim();
                    vipInfo.mobile = reader["mobile"].ToString().Trim();
                    vipList.Add(vipInfo);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return vipList;
        }
        #endregion

        #region 挂单
        /// <summary>
        /// Returns the highest flow_no among parked bills, or "" when none exist: MAX over an empty
        /// table yields NULL, which arrives as DBNull and prints as an empty string, the same
        /// result as the null branch. If flow_no is stored as text, MAX compares as strings, so
        /// "99" ranks above "100".
        /// </summary>
        public string GetMaxHungBillFlow()
        {
            object ret = null;
            string strSql = "SELECT MAX(flow_no) FROM t_rm_hungbill";

            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                ret = cmd.ExecuteScalar();
                if (ret == null)
                {
                    return "";
                }
                else
                {
                    return ret.ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts header rows with this flow_no, so a non-zero result means a parked bill already
        /// uses that number; item rows in t_rm_hungflow are not consulted.
        /// </summary>
        public int CheckHungBill(string flowNo)
        {
            object ret = null;
            int count;
            string strSql = "SELECT Count(flow_no) FROM t_rm_hungbill WHERE flow_no = @flow_no";

            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowNo));

            try
            {
                ret = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (ret == null)
            {
                count = 0;
            }
            else
            {
                count = Convert.ToInt32(ret);
            }
            return count;
        }

        /// <summary>
        /// Counts distinct flow numbers among the operator's parked item rows, i.e. bills rather
        /// than lines: three rows under flow "A" and two under "B" give 2.
        /// </summary>
        public int CheckOperIdHungFlow(string operId)
        {
            object ret = null;
            int count;
            string strSql = "SELECT Count(distinct(flow_no)) FROM t_rm_hungflow WHERE oper_id = @operId";

            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            cmd.Parameters.Add(new SQLiteParameter("@operId", operId));

            try
            {
                ret = cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (ret == null)
            {
                count = 0;
            }
            else
            {
                count = Convert.ToInt32(ret);
            }
            return count;
        }

        /// <summary>
        /// Parks a sale: each sale row goes into t_rm_hungflow through BuildCommandForTempSaleRow
        /// using the column list below, then one header row goes into t_rm_hungbill. The return
        /// value is the total inserted rows, so three items give 4. Everything runs on dbPosSale
        /// inside one transaction.
        /// </summary>
        public int InsertHungBill(List<t_rm_saleflow> saleFlow, t_rm_hungbill hungbillInfo)
        {
            int result = 0;
            // The line-item INSERT text is built once and passed unchanged to
            // BuildCommandForTempSaleRow for every row.
            StringBuilder cmdText1 = new StringBuilder();

            cmdText1.Append("INSERT INTO t_rm_hungflow(");
            cmdText1.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,");
            cmdText1.Append("sale_money,sell_way,oper_id,sale_man,counter_no,oper_date,shift_no, ");
            cmdText1.Append("spec_flag,pref_amt, in_price, posid,");
            cmdText1.Append("item_name,item_subname,item_flag,measure_type,combine_sta,item_subno,item_clsno, ");
            cmdText1.Append("item_brand,item_status,item_stock,vip_price,allowdiscount,");
            cmdText1.Append("allowchgprice,pro_flag, specpriceflowno,dec_acc) ");
            cmdText1.Append("VALUES(");
            cmdText1.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,");
            cmdText1.Append("@sale_money,@sell_way,@oper_id,@sale_man,@counter_no,@oper_date,@shift_no, ");
            cmdText1.Append("@spec_flag,@pref_amt, @in_price, @posid,");
            cmdText1.Append("@item_name,@item_subname,@item_flag,@measure_type,@combine_sta,@item_subno,@item_clsno,  ");
            cmdText1.Append("@item_brand,@item_status,@item_stock,@vip_price,@allowdiscount,");
            cmdText1.Append("@allowchgprice,@pro_flag,@specpriceflowno,@dec_acc)");

            string cmdText2 = "INSERT INTO t_rm_hungbill( flow_no, counter_no, sale_man, vip_mode, vip_cardid, vip_saleway, vip_discount) ";
            cmdText2 += "VALUES(@flow_no, @counter_no, @sale_man, @vip_mode, @vip_cardid, @vip_saleway, @vip_discount) ";

            // Begun before any insert so the item rows and the header commit together at Commit
            // below.
            SQLiteTransaction trans = dbPosSale.BeginTransaction();
            try
            {
                SQLiteCommand cmd = null;
                foreach (t_rm_saleflow rm_saleflow in saleFlow)
                {
                    cmd = BuildCommandForTempSaleRow(cmdText1.ToString(), rm_saleflow);
                    result += cmd.ExecuteNonQuery();
                }
                //暂存账单
                cmd = new SQLiteCommand(cmdText2, dbPosSale);
                // The header is written after all item rows, so a failure on any item leaves no
                // header pointing at a partial bill.
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", hungbillInfo.Flow_no));
                cmd.Parameters.Add(new SQLiteParameter("@counter_no", hungbillInfo.Counter_no));
                cmd.Parameters.Add(new SQLiteParameter("@sale_man", hungbillInfo.Sale_man));
                cmd.Parameters.Add(new SQLiteParameter("@vip_mode", hungbillInfo.Vip_mode));
                cmd.Parameters.Add(new SQLiteParameter("@vip_cardid", hungbillInfo.Vip_cardid));
                cmd.Parameters.Add(new SQLiteParameter("@vip_saleway", hungbillInfo.Vip_saleway));
                cmd.Parameters.Add(new SQLiteParameter("@vip_discount", hungbillInfo.Vip_discount));
                result += cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Disposing the transaction without Commit discards the rows inserted so far; the
                // exception is then passed on to the caller.
                trans.Dispose();
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Returns every parked bill header in no fixed order; only headers are read, item rows
        /// come from GetHungBillSaleRow.
        /// </summary>
        public List<t_rm_hungbill> GetHungBills()
        {
            List<t_rm_hungbill> hungBills = new List<t_rm_hungbill>();

            string strSql = "SELECT * FROM t_rm_hungbill";
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                SQLiteDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    t_rm_hungbill billInfo = new t_rm_hungbill()
                    {
                        Flow_no = reader["flow_no"].ToString().Trim(),
                        Counter_no = reader["counter_no"].ToString().Trim(),
                        Sale_man = reader["sale_man"].ToString().Trim(),
                        Vip_mode = reader["vip_mode"].ToString().Trim(),
                        Vip_cardid = reader["vip_cardid"].ToString().Trim(),
                        Vip_saleway = reader["vip_saleway"].ToString().Trim(),
                        Vip_discount = Convert.ToDecimal(reader["vip_discount"]),
                    };
                    hungBills.Add(billInfo);
                }
                reader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return hungBills;
        }

        /// <summary>
        /// Rebuilds the sale rows of one parked bill, ordered by flow_id so lines come back in
        /// their stored sequence; an unknown flow number yields an empty list.
        /// </summary>
        public List<t_rm_saleflow> GetHungBillSaleRow(string strFlowNo)
        {
            string strSql = "SELECT * FROM t_rm_hungflow WHERE flow_no = @flow_no ORDER BY flow_id ASC";
            List<t_rm_saleflow> ret = new List<t_rm_saleflow>();

            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", strFlowNo));

                SQLiteDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    t_rm_saleflow saleflow = new t_rm_saleflow();
                    // Numeric columns go through Convert, so a NULL in any of them throws instead
                    // of giving a default.
                    saleflow.flow_id = Convert.ToInt32(reader["flow_id"]);
                    saleflow.flow_no = reader["flow_no"].ToString().Trim();
                    saleflow.branch_no = reader["branch_no"].ToString().Trim();
                    saleflow.item_no = reader["item_no"].ToString().Trim();
                    saleflow.item_subname = reader["item_subname"].ToString().Trim();
                    saleflow.source_price = Convert.ToDecimal(reader["source_price"]);
                    saleflow.sale_price = Convert.ToDecimal(reader["sale_price"]);
                    saleflow.sale_qnty = Convert.ToDecimal(reader["sale_qnty"]);
                    saleflow.sale_money = Convert.ToDecimal(reader["sale_money"]);
                    // Convert.ToChar needs a value convertible to a single character; a stored
                    // string longer than one character throws.
                    saleflow.sell_way = Convert.ToChar(reader["sell_way"]);
                    saleflow.oper_id = reader["oper_id"].ToString().Trim();
                    saleflow.sale_man = reader["sale_man"].ToString().Trim();
                    saleflow.counter_no = reader["counter_no"].ToString().Trim();
                    saleflow.shift_no = reader["shift_no"].ToString().Trim();
                    saleflow.spec_flag = reader["spec_flag"].ToString().Trim();
                    saleflow.pref_amt = Convert.ToDecimal(reader["pref_amt"]);
                    saleflow.in_price = Convert.ToDecimal(reader["in_price"]);
                    saleflow.posid = reader["posid"].ToString().Trim();
                    saleflow.item_name = reader["item_name"].ToString().Trim();
                    saleflow.item_flag = reader["item_flag"].ToString().Trim();
                    // measure_type, combine_sta, item_stock, allowdiscount, allowchgprice and
                    // pro_flag keep their raw text, unlike the trimmed columns around them.
                    saleflow.measure_type = reader["measure_type"].ToString();
                    saleflow.combine_sta = reader["combine_sta"].ToString();
                    saleflow.item_subno = reader["item_subno"].ToString().Trim();
                    saleflow.item_clsno = reader["item_clsno"].ToString().Trim();
                    saleflow.item_brand = reader["item_brand"].ToString().Trim();
                    saleflow.item_status = reader["item_status"].ToString().Trim();
                    saleflow.item_stock = reader["item_stock"].ToString();
                    saleflow.vip_price = Convert.ToDecimal(reader["vip_price"]);
                    saleflow.allowDiscount = reader["allowdiscount"].ToString();
                    saleflow.allowChgPrice = reader["allowchgprice"].ToString();
                    saleflow.pro_flag = reader["pro_flag"].ToString();
                    // oper_date and specpriceflowno are written by InsertHungBill but are not set
                    // on the restored objects here.
                    saleflow.dec_acc = Convert.ToDecimal(reader["dec_acc"]);
                    // last_item_name is not a stored column; it is derived from item number and
                    // name through RetailGlobal.Bll.ItemNameFormat each time a bill is restored.
                    saleflow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflow.item_no,saleflow.item_name);
                    ret.Add(saleflow);
                }

                reader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Removes a parked bill's header and all of its item rows in one transaction and returns
        /// the total deleted, e.g. one header plus three rows gives 4; an unknown flow number gives
        /// 0.
        /// </summary>
        public int DelHungBill(string flowNo)
        {
            int result = 0;
            string cmdText1 = "DELETE FROM t_rm_hungbill WHERE flow_no = @flow_no";
            string cmdText2 = "DELETE FROM t_rm_hungflow WHERE flow_no = @flow_no";

            SQLiteTransaction trans = dbPosSale.BeginTransaction();
            try
            {

                SQLiteCommand cmd = new SQLiteCommand(cmdText1, dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowNo));
                result = cmd.ExecuteNonQuery();

                cmd = new SQLiteCommand(cmdText2, dbPosSale);
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowNo));
                result += cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Dispose();
                throw ex;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Writes one operator log row on dbPosSale and returns the affected-row count.
        /// </summary>
        public int AddRetailLog(t_rm_operator_log retailLog)
        {
            string strSql = "INSERT INTO t_rm_operator_log (oper_type, oper_date, cashier_no, money, memo, shift, process, sheet_no, item_no, price) ";
            strSql += "VALUES (@oper_type, @oper_date, @cashier_no, @money, @memo, @shift, @process, @sheet_no, @item_no, @price) ";

            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                // CreateParameter only builds a parameter; each one is attached to the command by
                // the Parameters.Add calls below, and without those the @ names would have no
                // values.
                SQLiteParameter parameter = cmd.CreateParameter();
                parameter.ParameterName = "@oper_type";
                parameter.Value = retailLog.Oper_type;
                SQLiteParameter parameter2 = cmd.CreateParameter();
                parameter2.ParameterName = "@oper_date";
                parameter2.Value = retailLog.Oper_date;
                SQLiteParameter parameter3 = cmd.CreateParameter();
                parameter3.ParameterName = "@cashier_no";
                parameter3.Value = retailLog.Cashier_no;
                SQLiteParameter parameter4 = cmd.CreateParameter();
                parameter4.ParameterName = "@money";
                parameter4.Value = retailLog.Money;
                SQLiteParameter parameter5 = cmd.CreateParameter();
                parameter5.ParameterName = "@memo";
                parameter5.Value = retailLog.Memo;
                SQLiteParameter parameter6 = cmd.CreateParameter();
                parameter6.ParameterName = "@shift";
                parameter6.Value = retailLog.Shift;
                SQLiteParameter parameter7 = cmd.CreateParameter();
                parameter7.ParameterName = "@process";
                parameter7.Value = retailLog.Process;
                SQLiteParameter parameter8 = cmd.CreateParameter();
                parameter8.ParameterName = "@sheet_no";
                parameter8.Value = retailLog.Sheet_no;
                SQLiteParameter parameter9 = cmd.CreateParameter();
                parameter9.ParameterName = "@item_no";
                parameter9.Value = retailLog.Item_no;
                SQLiteParameter parameter10 = cmd.CreateParameter();
                parameter10.ParameterName = "@price";
                parameter10.Value = retailLog.Price;
                cmd.Parameters.Add(parameter);
                cmd.Parameters.Add(parameter2);
                cmd.Parameters.Add(parameter3);
                cmd.Parameters.Add(parameter4);
                cmd.Parameters.Add(parameter5);
                cmd.Parameters.Add(parameter6);
                cmd.Parameters.Add(parameter7);
                cmd.Parameters.Add(parameter8);
                cmd.Parameters.Add(parameter9);
                cmd.Parameters.Add(parameter10);

                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one system log row on dbPosSale and returns the affected-row count.
        /// </summary>
        public int AddSysLog(t_rm_log sysLog)
        {
            string strSql = "INSERT INTO t_rm_log (shift_no, cashier_id, cashier_name, oper_date, cash_no, flow_no, record_type, record_descrip) ";
            strSql += "VALUES (@shift_no, @cashier_id, @cashier_name, @oper_date, @cash_no, @flow_no, @record_type, @record_descrip)";

            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                SQLiteParameter parameter = cmd.CreateParameter();

                cmd.Parameters.Add(new SQLiteParameter("@shift_no", sysLog.Shift_no));
                cmd.Parameters.Add(new SQLiteParameter("@cashier_id", sysLog.Cashier_id));
                cmd.Parameters.Add(new SQLiteParameter("@cashier_name", sysLog.Cashier_name));
                // Oper_date is read through .Value, so a log entry without a date throws
                // InvalidOperationException before the insert runs.
                cmd.Parameters.Add(new SQLiteParameter("@oper_date", sysLog.Oper_date.Value));
                cmd.Parameters.Add(new SQLiteParameter("@cash_no", sysLog.Cash_no));
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", sysLog.Flow_no));
                cmd.Parameters.Add(new SQLiteParameter("@record_type", sysLog.Record_type));
                cmd.Parameters.Add(new SQLiteParameter("@record_descrip", sysLog.Record_descrip));

                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 交班打印
        /// <summary>
        /// Builds the shift-handover DataSet from t_rm_payflow: t_rm_cashier_info holds the count
        /// and first/last time of flow_id 1 payment rows, t_rm_jycash_info holds per pay_way and
        /// sell_way totals, and t_rm_rmbcash_info holds the net cash figure. All three queries
        /// share one filter: branch_no beginning with branchNo, oper_id equal to cashierId, and
        /// oper_date within [dtFrom, dtTo] inclusive at both ends.
        /// </summary>
        public System.Data.DataSet GetPayCash(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            System.Data.DataSet ds = new System.Data.DataSet();

            try
            {
                SQLiteDataAdapter adapter = null;
                StringBuilder sqlBulider = new StringBuilder();

                sqlBulider.Append("SELECT count(1) as count, min(oper_date) as min_date, max(oper_date) as max_date FROM t_rm_payflow ");
                // The dates are bound as parameters, so the provider decides how they are
                // compared with oper_date.
                sqlBulider.Append("WHERE flow_id = 1 AND branch_no like @branchNo and  oper_id = @cashierId and oper_date >= @dtFrom AND oper_date <= @dtTo ");

                System.Data.DataTable t1 = new System.Data.DataTable("t_rm_cashier_info");
                adapter = new SQLiteDataAdapter(sqlBulider.ToString(), dbPosSale);
                // The trailing % makes this a prefix match, so branchNo "01" also matches branches
                // "010" and "01A".
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@branchNo", branchNo + "%"));
                // A null cashierId is bound as "", so it matches only rows whose oper_id is the
                // empty string.
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@cashierId", cashierId ?? ""));
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@dtFrom", dtFrom));
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@dtTo", dtTo));
                adapter.Fill(t1);
                ds.Tables.Add(t1);


                sqlBulider = null;
                sqlBulider = new StringBuilder();

                // Per pay way and sell way, counts distinct flow numbers (bills) and sums
                // pay_amount; sell ways outside A to D are excluded.
                sqlBulider.Append("SELECT pay_way,sell_way,count(distinct flow_no) as count,sum(pay_amount) as amount FROM t_rm_payflow ");
                sqlBulider.Append(" WHERE branch_no like @branchNo and sell_way in ('A','B','C','D') and oper_id = @cashierId and oper_date >= @dtFrom AND oper_date <= @dtTo ");
                sqlBulider.Append(" group by pay_way,sell_way ");

                System.Data.DataTable t2 = new System.Data.DataTable("t_rm_jycash_info");
                adapter = new SQLiteDataAdapter(sqlBulider.ToString(), dbPosSale);
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@branchNo", branchNo + "%"));
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@cashierId", cashierId ?? ""));
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@dtFrom", dtFrom));
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@dtTo", dtTo));
                adapter.Fill(t2);
                ds.Tables.Add(t2);

                sqlBulider = null;
                sqlBulider = new StringBuilder();
                // Nets cash for pay ways whose pay_flag is '1' or '6' or whose code is RMB:
                // sell_way A adds, B and D subtract, anything else adds 0. A 100, B 20 and D 5
                // give 75, and ifnull turns an empty match into 0 instead of NULL.
                sqlBulider.AppendFormat("SELECT ifnull(sum(CASE sell_way when 'A' THEN pay_amount when 'B' THEN -pay_amount when 'D' THEN -pay_amount else 0 END),0) as SumRMB ", branchNo);
                sqlBulider.AppendFormat(" FROM t_rm_payflow ", branchNo);
                sqlBulider.Append("where pay_way in (select pay_way from t_bd_payment_info where pay_flag='1' or pay_flag='6' or pay_way='RMB') and branch_no like @branchNo and oper_id = @cashierId and oper_date >= @dtFrom AND oper_date <= @dtTo ");

                System.Data.DataTable t3 = new System.Data.DataTable("t_rm_rmbcash_info");
                adapter = new SQLiteDataAdapter(sqlBulider.ToString(), dbPosSale);
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@branchNo", branchNo + "%"));
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@cashierId", cashierId ?? ""));
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@dtFrom", dtFrom));
                adapter.SelectCommand.Parameters.Add(new SQLiteParameter("@dtTo", dtTo));
                adapter.Fill(t3);
                ds.Tables.Add(t3);
                sqlBulider = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        ///  获取收银员应交款
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="cashierId">收银员编码</param>
        /// <param name="dtFrom">起始日期时间</param>
        /// <param name="dtTo">结束日期时间</param>
        /// <returns>t_rm_payflow.count; t_rm_payflow.min(oper_date); t_rm_payflow.max(oper_date)</returns>
        public System.Data.DataTable GetCashierInfo(string branchNo, string cashierId, System.DateTime dtFrom, DateTime dtTo)
        {
            // Returns a one-row table of payment count and first and last oper_date for flow_id 1
            // rows in [dtFrom, dtTo]. The columns are declared up front with types, so the row has
            // the same shape whether or not anything matched.
            try
            {
                // As in GetPayCash, the range bounds here are bound as parameters, so the
                // provider decides how the DateTime is compared with oper_date.
                string strSql = "SELECT Count(1), Min(oper_date), Max(oper_date) FROM t_rm_payflow WHERE flow_id = 1 AND branch_no like @branchNo " +
                    " and  oper_id = @cashierId and oper_date >= @begintime AND oper_date <= @endtime";

                System.Data.DataTable table = new System.Data.DataTable();
                table.Columns.Add("count", typeof(Int32));
                table.Columns.Add("min_date", typeof(DateTime));
                table.Columns.Add("max_date", typeof(DateTime));

                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                // branchNo is trimmed before the % is appended, so a null branchNo throws here; a
                // null cashierId is bound as NULL, which equals no oper_id, so the count comes
                // back 0.
                SQLiteParameter[] parameters = {
                                                 new SQLiteParameter("@branchNo", branchNo.Trim() + "%"),
                                                 new SQLiteParameter("@cashierId", cashierId),
                                                 new SQLiteParameter("@begintime", dtFrom),
                                                 new SQLiteParameter("@endtime", dtTo)
                                             };
                cmd.Parameters.AddRange(parameters);

                SQLiteDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleResult);

                if (reader.Read())
                {
                    System.Data.DataRow row = table.NewRow();
                    row["count"] = reader[0];

                    // min_date and max_date are filled only when the count is positive; for an
                    // empty window they stay DBNull rather than receiving NULL aggregates.
                    if (System.Convert.ToInt32(reader[0]) > 0)
                    {
                        row["min_date"] = reader[1];
                        row["max_date"] = reader[2];
                    }
                    table.Rows.Add(row);
                }
                reader.Close();

                parameters = null;
                cmd.Dispose();
                return table;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  获取收银员应交款
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="cashierId">收银员编码</param>
        /// <param name="date">日期</param>
        /// <returns>t_rm_payflow.count; t_rm_payflow.min(oper_date); t_rm_payflow.max(oper_date)</returns>
        public System.Data.DataTable GetCashierInfo(string branchNo, string cashierId, DateTime date)
        {
            try
            {
                // Same summary as the range overload, but read from t_cur_payflow and limited to
                // one calendar day: strftime reduces oper_date to its day and compares it with the
                // date's day text, so any time of day in the argument is ignored. Rows whose
                // oper_date strftime cannot parse yield NULL and are excluded. The aliases d and x
                // do not matter because values are read by position.
                string strSql = "SELECT Count(1) as count, Min(oper_date) as d, Max(oper_date) as x FROM t_cur_payflow WHERE flow_id = 1 AND branch_no like @branchNo " +
                    " and oper_id = @cashierId   and strftime('%Y-%m-%d',oper_date) = '" + date.ToString("yyyy-MM-dd") + "'";

                System.Data.DataTable table = new System.Data.DataTable();
                table.Columns.Add("count", typeof(Int32));
                table.Columns.Add("min_date", typeof(DateTime));
                table.Columns.Add("max_date", typeof(DateTime));

                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                // Both filters are bound as AnsiString; the day is embedded as literal text rather
                // than a parameter.
                cmd.Parameters.Add(new SQLiteParameter("@branchNo", System.Data.DbType.AnsiString) { Value = branchNo + "%" });
                cmd.Parameters.Add(new SQLiteParameter("@cashierId", System.Data.DbType.AnsiString) { Value = cashierId });

                SQLiteDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleResult);

                if (reader.Read())
                {
                    System.Data.DataRow row = table.NewRow();
                    row["count"] = reader[0];

                    // As above, the date columns stay DBNull when no payment row falls on that
                    // day.
                    if (System.Convert.ToInt32(reader[0]) > 0)
                    {
                        row["min_date"] = reader[1];
                        row["max_date"] = reader[2];
                    }
                    table.Rows.Add(row);
                }
                reader.Close();
                return table;
            }
            catch (SQLiteException ex)
            {
                // Unlike the range overload, which rethrows as is, this one wraps a
                // SQLiteException in a plain Exception carrying only its message.
                throw new Exception(ex.Message);
            }
        }
        #endregion
    }
}
