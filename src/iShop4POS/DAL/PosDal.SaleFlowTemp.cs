/*
 * Reads and writes the POS sale data in two SQLite connections: dbPosSale holds sale flows,
 * payment flows and the current-sale scratch table t_cur_saleflow, and dbPosItem holds item,
 * payment-type, salesman and supplier-contract master data. Several lookups fall back to
 * RetailGlobal.ServerBll when the local database has no answer, and each method picks its own
 * order of local and server queries. The scratch-table methods share one INSERT text from
 * GetSqlInsertTempSaleRow and one parameter builder, BuildCommandForTempSaleRow, so the two must
 * stay in step. SaveTempSaleRow replaces the whole scratch table inside one transaction, while
 * InsertTempSaleRow and DeleteTempSaleRow change single rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using System.Data.SQLite;
using System.Data;

using iShop4POS.MODEL;


namespace iShop4POS.DAL
{
    //Summary:
    //     POS机数据库操作类 
    public partial class PosDal : DalBase
    {
        //Summary:
        //     获取流水商品信息 
        public List<t_rm_saleflow> GetListSaleFlowByFlowNo(string branchNo, string flowNo)
        {
            // Loads the sale lines of one bill from dbPosSale, matching branch and flow number
            // exactly (no prefix match here). An unknown bill gives an empty list, not null.
            List<t_rm_saleflow> Listsaleflow = new List<t_rm_saleflow>();
            try
            {
                string sqlText = "select * from t_rm_saleflow a where branch_no = @branch_no and flow_no = @flow_no ";
                SQLiteCommand sqlComm1 = new SQLiteCommand(sqlText, dbPosSale);
                SQLiteParameter[] sqlParams ={
                                                  new SQLiteParameter("@branch_no", branchNo)
                                                , new SQLiteParameter("@flow_no", flowNo)
                                              };
                sqlComm1.Parameters.AddRange(sqlParams);
                SQLiteDataReader dr = sqlComm1.ExecuteReader();
                sqlParams = null;
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Only lines with a positive quantity are returned, so a line stored with
                        // sale_qnty -2 or 0 is skipped; this conversion, like the ones below,
                        // throws if the column holds DBNull.
                        if (Convert.ToDecimal(dr["sale_qnty"]) > 0)
                        {
                            t_rm_saleflow saleflow = new t_rm_saleflow();
                            saleflow.flow_no = dr["flow_no"].ToString().Trim();
                            saleflow.branch_no = dr["branch_no"].ToString().Trim();
                            saleflow.item_no = dr["item_no"].ToString().Trim();
                            saleflow.source_price = Convert.ToDecimal(dr["source_price"]);
                            saleflow.sale_price = Convert.ToDecimal(dr["sale_price"]);
                            saleflow.sale_qnty = Convert.ToDecimal(dr["sale_qnty"]);
                            // source_qnty starts as a copy of the quantity read, so callers that
                            // later change sale_qnty still have the original amount.
                            saleflow.source_qnty = saleflow.sale_qnty;
                            saleflow.sale_money = Convert.ToDecimal(dr["sale_money"]);
                            saleflow.sell_way = Convert.ToChar(dr["sell_way"]);
                            saleflow.oper_id = dr["oper_id"].ToString().Trim();
                            saleflow.sale_man = dr["sale_man"].ToString().Trim();
                            saleflow.oper_date = Convert.ToDateTime(dr["oper_date"]);
                            saleflow.shift_no = dr["shift_no"].ToString().Trim();
                            saleflow.spec_flag = dr["spec_flag"].ToString().Trim();
                            saleflow.pref_amt = Convert.ToDecimal(dr["pref_amt"]);
                            saleflow.card_id = dr["card_id"].ToString().Trim();
                            Listsaleflow.Add(saleflow);
                        }
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Listsaleflow;
        }
        //Summary:
        //     获取退货过的数量 
        public int GetSellItemNum(string itemNo, string branchNo, string returnFlowNo)
        {
            // Returns the total quantity of one item on return records linked to an earlier bill,
            // or -1 when no such records exist at all.
            int returnCount = 0;
            // Payment rows with sell_way 'B' whose voucher_no equals the given flow number are
            // joined to sale rows on flow_no, and that item's sale_qnty is summed across them; the
            // branch is matched on T1 only.
            string strSql = "SELECT SUM(T2.SALE_QNTY) AS RETURNCOUNT "
                            + " FROM T_RM_PAYFLOW T1,T_RM_SALEFLOW T2 "
                            + " WHERE T1.FLOW_NO=T2.FLOW_NO AND  T1.VOUCHER_NO=@returnFlowNo"
                            + " AND T1.SELL_WAY='B' AND T2.ITEM_NO=@itemNo"
                            + " AND T1.BRANCH_NO LIKE @branchNo";

            SQLiteCommand com = new SQLiteCommand(strSql, dbPosSale);
            com.Parameters.AddRange(new SQLiteParameter[] {
                  new SQLiteParameter("@returnFlowNo", returnFlowNo)
                , new SQLiteParameter("@itemNo", itemNo)
                , new SQLiteParameter("@branchNo", branchNo + "%")
            });
            object objReturnNum = com.ExecuteScalar();
            // SUM over zero rows yields NULL rather than 0, which is how "no matching records"
            // (-1) is told apart from a real total of 0.
            if (object.Equals(objReturnNum, null) || object.Equals(objReturnNum, DBNull.Value))
            {
                returnCount = -1; //未售出
            }
            else
            {
                // A fractional total such as 1.5 is rounded to a whole number, as in
                // GetSaleBillItemNum.
                returnCount = Convert.ToInt32(objReturnNum);//已售出
            }

            return returnCount;
        }


        //Summary:
        //     获取商品简称

        public string GetItemSubName(string itemNo)
        {
            // Returns the item's short name trimmed, or an empty string when the item does not
            // exist or the column is NULL.
            try
            {
                string sqlText = " SELECT item_subname FROM t_bd_item_info "
                               + " WHERE item_no = @itemNo ";

                object objResult = dbPosItem.GetObjectSingle(sqlText
                    ,new SQLiteParameter[]{new SQLiteParameter("@itemNo", itemNo)});
                if (object.Equals(objResult, null) || object.Equals(objResult, DBNull.Value))
                {
                    return string.Empty;
                }
                return objResult.ToString().Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        //Summary:
        //     获取付款流水表

        public List<t_rm_payflow> GetListPayFlow(string branchNo, string flowNo)
        {
            // Builds the payment list of one bill: local dbPosSale rows first, and only when there
            // are none, rows from the server. A server failure is swallowed, so the caller then
            // gets an empty list instead of an exception.
            List<t_rm_payflow> payList = new List<t_rm_payflow>();
            try
            {
                #region 根据销售流水号取得付款方式

                //查询语句
                string sqlText = @"select flow_id,sale_amount,branch_no,pay_way,sell_way,card_no,card_id,coin_no,coin_rate,
                                    pay_amount,oper_date,oper_id,counter_no,sale_man,memo,voucher_no,shift_no 
                                        from t_rm_payflow 
                                        where branch_no = @branch_no and flow_no = @flowNo";
                SQLiteCommand sqlComm1 = new SQLiteCommand(sqlText, dbPosSale);
                SQLiteParameter[] sqlParams =
                {
                      new SQLiteParameter("@branch_no", branchNo)
                    , new SQLiteParameter("@flowNo", flowNo)
                };
                sqlComm1.Parameters.AddRange(sqlParams);
                SQLiteDataReader dr = sqlComm1.ExecuteReader();
                sqlParams = null;
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        t_rm_payflow payflow = new t_rm_payflow();
                        payflow.flow_id = Convert.ToInt32(dr["flow_id"]);
                        // flow_no is not in the selected column list, so it is taken from the
                        // argument instead.
                        payflow.flow_no = flowNo.Trim();
                        payflow.branch_no = dr["branch_no"].ToString().Trim();
                        payflow.sale_amount = Convert.ToDecimal(dr["sale_amount"]);
                        payflow.pay_way = dr["pay_way"].ToString().Trim();
                        payflow.sell_way = Convert.ToChar(dr["sell_way"]);
                        payflow.card_no = dr["card_no"].ToString().Trim();
                        // The table's card_id column is stored in vip_no, while card_no goes to
                        // card_no.
                        payflow.vip_no = dr["card_id"].ToString().Trim();
                        payflow.coin_no = dr["coin_no"].ToString().Trim();
                        payflow.coin_rate = Convert.ToDecimal(dr["coin_rate"]);
                        payflow.pay_amount = Convert.ToDecimal(dr["pay_amount"]);
                        payflow.oper_date = Convert.ToDateTime(dr["oper_date"]);
                        payflow.oper_id = dr["oper_id"].ToString().Trim();
                        payflow.counter_no = dr["counter_no"].ToString().Trim();
                        payflow.sale_man = dr["sale_man"].ToString().Trim();
                        payflow.memo = dr["memo"].ToString().Trim();
                        payflow.voucher_no = dr["voucher_no"].ToString().Trim();
                        payflow.shift_no = dr["shift_no"].ToString().Trim();
                        // convert_amt is the payment in base currency, rounded to two places with
                        // decimal Math.Round's default round-half-to-even: 100 at rate 0.8567
                        // gives 85.67, and 12.345 at rate 1 gives 12.34.
                        payflow.convert_amt = Math.Round(payflow.pay_amount * payflow.coin_rate, 2);

                        payList.Add(payflow);
                    }
                    dr.Close();

                    // Payment names come from dbPosItem one row at a time, only from entries with
                    // pay_flag '0'; with no such entry, pay_name falls back to the pay_way code
                    // itself.
                    if (payList.Count > 0)
                    {
                        object objPayName = null;
                        for (int i = 0; i < payList.Count; i++)
                        {
                            sqlText = "select pay_name from t_bd_payment_info where pay_flag='0' and pay_way = @pay_way";

                            SQLiteParameter[] sqlParam1 ={
                                     new SQLiteParameter("@pay_way", payList[i].pay_way)
                                 };
                            objPayName = dbPosItem.GetObjectSingle(sqlText, sqlParam1);
                            sqlParam1 = null;
                            payList[i].pay_name = object.Equals(objPayName, null) || object.Equals(objPayName, DBNull.Value) ?
                                                        payList[i].pay_way : objPayName.ToString().Trim();
                        }
                    }
                }
                else
                {
                    #region 本地没有查询到数据则到服务端查询

                    // Reached only when the local table has no rows for this bill; a null or empty
                    // server table leaves the list empty.
                    try
                    {
                        // The server's table already carries pay_name, so no local name lookup
                        // happens for these rows, and convert_amt is computed the same way as for
                        // local rows.
                        DataTable dt = RetailGlobal.ServerBll.GetListPayFlow(branchNo, flowNo);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            object objPayName = null;
                            foreach (DataRow dr1 in dt.Rows)
                            {
                                t_rm_payflow payflow = new t_rm_payflow();
                                payflow.flow_id = Convert.ToInt32(dr1["flow_id"]);
                                payflow.flow_no = flowNo.Trim();
                                payflow.branch_no = dr1["branch_no"].ToString().Trim();
                                payflow.sale_amount = Convert.ToDecimal(dr1["sale_amount"]);
                                payflow.pay_way = dr1["pay_way"].ToString().Trim();

                                objPayName = dr1["pay_name"];
                                payflow.pay_name = object.Equals(objPayName, null) || object.Equals(objPayName, DBNull.Value) ?
                                                        payflow.pay_way : objPayName.ToString().Trim();

                                payflow.sell_way = Convert.ToChar(dr1["sell_way"]);
                                payflow.card_no = dr1["card_no"].ToString().Trim();
                                payflow.vip_no = dr1["card_id"].ToString().Trim();
                                payflow.coin_no = dr1["coin_no"].ToString().Trim();
                                payflow.coin_rate = Convert.ToDecimal(dr1["coin_rate"]);
                                payflow.pay_amount = Convert.ToDecimal(dr1["pay_amount"]);
                                payflow.oper_date = Convert.ToDateTime(dr1["oper_date"]);
                                payflow.oper_id = dr1["oper_id"].ToString().Trim();
                                payflow.counter_no = dr1["counter_no"].ToString().Trim();
                                payflow.sale_man = dr1["sale_man"].ToString().Trim();
                                payflow.memo = dr1["memo"].ToString().Trim();
                                payflow.voucher_no = dr1["voucher_no"].ToString().Trim();
                                payflow.shift_no = dr1["shift_no"].ToString().Trim();
                                payflow.convert_amt = Math.Round(payflow.pay_amount * payflow.coin_rate, 2);

                                payList.Add(payflow);
                            }
                            dt.Dispose();
                            dt = null;
                        }
                    }
                    catch
                    {
                    }

                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return payList;

        }

        //Summary:
        //     获取销售流水号 
        public string GetHistoryFlowNo(bool bMaxOrMin, string branchNo, string where)
        {
            // Returns the highest (bMaxOrMin true) or lowest flow number for branches starting
            // with branchNo; flow numbers are compared as stored values, so their text form sets
            // the order.
            string sqlText = "select " + (bMaxOrMin ? "max" : "min") + "(flow_no) from t_rm_payflow where branch_no like @branchNo";
            string branchNoLike = branchNo.Trim() + "%";
            object objFlowNo = null;
            // The extra condition is appended as raw text after the branch test, so it must begin
            // with a connector such as "and ..."; the same string is also passed unchanged to the
            // server.
            if (where != null && where != "")
            {
                sqlText += " " + where;
            }
            try
            {
                // For the maximum, the local table is asked first and the server only when the
                // local answer is blank and a connection test succeeds.
                if (bMaxOrMin)
                {
                    SQLiteCommand sqlComm1 = new SQLiteCommand(sqlText, dbPosSale);
                    sqlComm1.Parameters.Add(new SQLiteParameter("@branchNo", branchNoLike));
                    objFlowNo = sqlComm1.ExecuteScalar();
                    if (SIString.TryStr(objFlowNo).Trim() == string.Empty)
                    {
                        if (RetailGlobal.ServerBll.TestConnection())
                        {
                            objFlowNo = RetailGlobal.ServerBll.GetHistoryFlowNo(bMaxOrMin, branchNo, where);
                        }
                    }

                }
                else
                {
                    // For the minimum the order is reversed: the server is asked first when
                    // reachable, and the local table only when the server gives nothing.
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        objFlowNo = RetailGlobal.ServerBll.GetHistoryFlowNo(bMaxOrMin, branchNo, where);
                    }
                    if (object.Equals(objFlowNo, null) || string.IsNullOrEmpty(objFlowNo.ToString()))
                    {
                        SQLiteCommand sqlComm1 = new SQLiteCommand(sqlText
                            , dbPosSale);
                        sqlComm1.Parameters.Add(new SQLiteParameter("@branchNo", branchNoLike));
                        objFlowNo = sqlComm1.ExecuteScalar();
                        sqlComm1.Dispose();
                    }
                }

            }
            catch (SQLiteException ex)
            {
                // Only SQLite errors are rewrapped, keeping just the message; server-side or other
                // exceptions propagate as they are.
                throw new Exception(ex.Message);
            }

            // With no answer from either side the result is an empty string, never null.
            if (object.Equals(objFlowNo, null) || object.Equals(objFlowNo, DBNull.Value))
            {
                return "";
            }
            return objFlowNo.ToString().Trim();
        }
        //Summary:
        //     获取营业员名称
        public string GetSalerName(string saleMan)
        {
            try
            {
                // Only salesmen with sale_status '0' are found, so other statuses look the same as
                // an unknown id.
                string sqlText = "SELECT sale_name FROM t_rm_saleman WHERE sale_id = @sale_id"
                              + " and sale_status='0'";
                // The helper's result is cast directly to string, so it must be a string or null
                // here; any other type, DBNull included, raises InvalidCastException.
                string objResult = (string)dbPosItem.GetObjectSingle(sqlText
                    ,new SQLiteParameter[] { new SQLiteParameter("@sale_id", saleMan) });
                return objResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        //Summary:
        //     获取商品的计量单位
        public string GetItemUnit(string ItemNo)
        {
            try
            {

                // Same pattern as GetSalerName: the unit code is cast directly to string and
                // returned untrimmed.
                string sqlText = "SELECT unit_no FROM t_bd_item_info WHERE item_no = @item_no";
                string objMeasure = (string)dbPosItem.GetObjectSingle(sqlText
                    ,new SQLiteParameter[] { new SQLiteParameter("@item_no", ItemNo) });
                return objMeasure;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        //Summary:
        //     获取商品的合同表
        public List<string> GetItemContract(string itemNo, string branchNo)
        {
            try
            {
                // Contracts recorded for this branch or under branch '00' both count, and rows
                // with an empty contract_no are excluded by length().
                string sqlText = " SELECT contract_no FROM t_bd_supcust_item "
                               + " WHERE item_no = @itemNo and (branch_no = @branchNo or branch_no = '00') "
                               + " and length(contract_no) >0";
                string objResult = string.Empty;
                List<string> list = new List<string>();
                SQLiteDataReader sqlDr = dbPosItem.QueryReader(sqlText
                   ,new SQLiteParameter[] {
                         new SQLiteParameter("@itemNo", itemNo)
                       , new SQLiteParameter("@branchNo", branchNo)
                   });
                // Only the first row the reader returns is used, so the list holds zero or one
                // contract; with no ORDER BY, which row comes first is not fixed.
                if (sqlDr.Read())
                {
                    objResult = sqlDr["contract_no"].ToString();
                    if (objResult != null)
                        list.Add(objResult);
                }
                sqlDr.Close();
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        //Summary:
        //     获取销售的合计金额 
        public decimal GetBillSaleAmt(string branchNo, string flowNo)
        {
            try
            {
                // Takes sale_amount from the first matching payment row of the bill; the branch is
                // matched as a prefix of the trimmed branchNo.
                string sqlText = "select sale_amount from t_rm_payflow "
                                + " where branch_no like @branchNo and flow_no = @flowNo"
                                + " limit 0, 1 ";
                string branchNo2 = branchNo.Trim() + "%";
                SQLiteCommand com = new SQLiteCommand(sqlText, dbPosSale);
                SQLiteParameter[] sqlParams =
                                {
                                      new SQLiteParameter("@branchNo", branchNo2)
                                    , new SQLiteParameter("@flowNo", flowNo)
                                };
                com.Parameters.AddRange(sqlParams);
                object objResult = com.ExecuteScalar();
                sqlParams = null;
                com.Dispose();
                // With no local row the server is asked, using the untrimmed branchNo; when the
                // server is unreachable the result is 0, the same value a missing bill gives.
                if (object.Equals(objResult, null) || object.Equals(objResult, DBNull.Value))
                {
                    decimal reDec = 0;
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        reDec = RetailGlobal.ServerBll.GetBillSaleAmt(branchNo, flowNo);
                    }
                    return reDec;
                }
                else
                {
                    return Convert.ToDecimal(objResult);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Summary:
        //     获取临时记录保存sql语句
        private string GetSqlInsertTempSaleRow()
        {
            // Column list and value list are positional, so a column added to one list must go to
            // the same place in the other, and each @name must also be set in
            // BuildCommandForTempSaleRow.
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("Insert into t_cur_saleflow(");
            sbSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,");
            sbSql.Append("sale_money,sell_way,oper_id,sale_man,counter_no,oper_date,shift_no, ");
            sbSql.Append("spec_flag,pref_amt, in_price, posid,");
            sbSql.Append("item_name,item_flag,measure_type,combine_sta,item_subno,item_clsno, ");
            sbSql.Append("item_brand,item_status,item_stock,vip_price,allowdiscount,");
            sbSql.Append("allowchgprice,pro_flag, specpriceflowno,dec_acc,Memo,item_sn) ");
            sbSql.Append("values(");
            sbSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,");
            sbSql.Append("@sale_money,@sell_way,@oper_id,@sale_man,@counter_no,@oper_date,@shift_no, ");
            sbSql.Append("@spec_flag,@pref_amt, @in_price, @posid,");
            sbSql.Append("@item_name,@item_flag,@measure_type,@combine_sta,@item_subno,@item_clsno,  ");
            sbSql.Append("@item_brand,@item_status,@item_stock,@vip_price,@allowdiscount,");
            sbSql.Append("@allowchgprice,@pro_flag,@specpriceflowno,@dec_acc,@memo,@item_sn)");

            return sbSql.ToString();
        }
        //Summary:
        //     获取临时记录保存sql语句
        private SQLiteCommand BuildCommandForTempSaleRow(string strSQL, t_rm_saleflow saleflow)
        {
            // Binds each field of one sale line to a named parameter of the given SQL text; names
            // are matched, so slot order in the array does not affect binding.
            SQLiteCommand cmd = new SQLiteCommand(strSQL.ToString(), dbPosSale);

            // The array length fixes how many slots exist; a new field needs the size raised and a
            // new index filled in below, or CreateParameter slots stay unnamed.
            SQLiteParameter[] paras = new SQLiteParameter[36];
            for (int i = 0; i < paras.Length; i++)
            {
                paras[i] = cmd.CreateParameter();
            }

            paras[0].ParameterName = "@flow_id";
            paras[0].Value = saleflow.flow_id;
            paras[1].ParameterName = "@flow_no";
            paras[1].Value = saleflow.flow_no;
            paras[2].ParameterName = "@branch_no";
            paras[2].Value = saleflow.branch_no;
            paras[3].ParameterName = "@item_no";
            paras[3].Value = saleflow.item_no;
            paras[4].ParameterName = "@source_price";
            paras[4].Value = saleflow.source_price;
            paras[5].ParameterName = "@sale_price";
            paras[5].Value = saleflow.sale_price;
            paras[6].ParameterName = "@sale_qnty";
            paras[6].Value = saleflow.sale_qnty;
            paras[7].ParameterName = "@sale_money";
            paras[7].Value = saleflow.sale_money;
            paras[8].ParameterName = "@sell_way";
            // sell_way is a char in the model and is bound as its one-character string.
            paras[8].Value = saleflow.sell_way.ToString();
            paras[9].ParameterName = "@oper_id";
            paras[9].Value = saleflow.oper_id;
            paras[10].ParameterName = "@sale_man";
            paras[10].Value = saleflow.sale_man;
            paras[11].ParameterName = "@counter_no";
            paras[11].Value = saleflow.counter_no;
            paras[12].ParameterName = "@oper_date";
            // The type is set before the value so the timestamp is bound as a date-time value.
            paras[12].DbType = DbType.DateTime;
            paras[12].Value = saleflow.oper_date;
            paras[13].ParameterName = "@shift_no";
            paras[13].Value = saleflow.shift_no;
            paras[14].ParameterName = "@spec_flag";
            paras[14].Value = saleflow.spec_flag;
            paras[15].ParameterName = "@pref_amt";
            paras[15].Value = saleflow.pref_amt;
            paras[16].ParameterName = "@in_price";
            paras[16].Value = saleflow.in_price;
            paras[17].ParameterName = "@posid";
            paras[17].Value = saleflow.posid;
            paras[18].ParameterName = "@item_name";
            paras[18].Value = saleflow.item_name;
            paras[19].ParameterName = "@item_flag";
            paras[19].Value = saleflow.item_flag;
            paras[20].ParameterName = "@measure_type";
            paras[20].Value = saleflow.measure_type;
            paras[21].ParameterName = "@combine_sta";
            paras[21].Value = saleflow.combine_sta;
            paras[22].ParameterName = "@item_subno";
            paras[22].Value = saleflow.item_subno;
            paras[23].ParameterName = "@item_clsno";
            paras[23].Value = saleflow.item_clsno;
            paras[24].ParameterName = "@item_brand";
            paras[24].Value = saleflow.item_brand;
            paras[25].ParameterName = "@item_status";
            paras[25].Value = saleflow.item_status;
            paras[26].ParameterName = "@item_stock";
            paras[26].Value = saleflow.item_stock;
            paras[27].ParameterName = "@vip_price";
            paras[27].Value = saleflow.vip_price;
            paras[28].ParameterName = "@allowdiscount";
            paras[28].Value = saleflow.allowDiscount;
            paras[29].ParameterName = "@allowchgprice";
            paras[29].Value = saleflow.allowChgPrice;
            paras[30].ParameterName = "@pro_flag";
            paras[30].Value = saleflow.pro_flag;

            paras[31].ParameterName = "@specpriceflowno";//行级方案流水号
            // The row-level scheme flow number column is filled from the model's pro_id.
            paras[31].Value = saleflow.pro_id;

            paras[32].ParameterName = "@dec_acc";
            paras[32].Value = saleflow.dec_acc;

            paras[33].ParameterName = "@item_subname";
            paras[33].Value = saleflow.item_subname;
            paras[34].ParameterName = "@memo";
            paras[34].Value = saleflow.memo;
            paras[35].ParameterName = "@item_sn";
            // A missing serial number is stored as an empty string rather than NULL.
            paras[35].Value = (string.IsNullOrEmpty(saleflow.Item_Sn_No) ? "" : saleflow.Item_Sn_No);

            // Every slot, named or not, is added to the command in array order.
            for (int i = 0; i < paras.Length; i++)
            {
                cmd.Parameters.Add(paras[i]);
            }

            return cmd;
        }

        /// <summary>
        ///     保存商品销售临时记录 
        /// </summary>
        /// <param name="saleflow"></param>
        /// <returns></returns>
        public int InsertTempSaleRow(t_rm_saleflow saleflow)
        {
            // Appends one line to t_cur_saleflow and returns the affected row count, 1 on success;
            // it runs outside any transaction opened in this class.
            SQLiteCommand cmd = BuildCommandForTempSaleRow(GetSqlInsertTempSaleRow(), saleflow);
            return cmd.ExecuteNonQuery();
        }

        //Summary:
        //     删除一行销售流水临时数据
        public int DeleteTempSaleRow(t_rm_saleflow saleflow)
        {
            // Rows are matched on flow_id, item number, both prices, quantity and operator
            // together, so two identical lines are removed together, and a line whose price or
            // quantity changed since it was saved is not found.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("delete from t_cur_saleflow where flow_id = @flow_id and item_no = @item_no");
            sbSql.Append(" and source_price = @source_price and sale_price = @sale_price");
            sbSql.Append(" and sale_qnty = @sale_qnty and oper_id = @oper_id");

            SQLiteCommand cmd = new SQLiteCommand(sbSql.ToString(), dbPosSale);

            SQLiteParameter[] paras = new SQLiteParameter[6];
            for (int i = 0; i < paras.Length; i++)
            {
                paras[i] = cmd.CreateParameter();
            }

            paras[0].ParameterName = "@flow_id";
            paras[0].Value = saleflow.flow_id;
            paras[1].ParameterName = "@item_no";
            paras[1].Value = saleflow.item_no;
            paras[2].ParameterName = "@source_price";
            paras[2].Value = saleflow.source_price;
            paras[3].ParameterName = "@sale_price";
            paras[3].Value = saleflow.sale_price;
            paras[4].ParameterName = "@sale_qnty";
            paras[4].Value = saleflow.sale_qnty;
            paras[5].ParameterName = "@oper_id";
            paras[5].Value = saleflow.oper_id;

            for (int i = 0; i < paras.Length; i++)
            {
                cmd.Parameters.Add(paras[i]);
            }

            // Returns how many rows were removed; 0 means nothing matched.
            return cmd.ExecuteNonQuery();

        }

        /// <summary>
        ///     保存商品销售临时记录 
        /// </summary>
        /// <param name="listSaleflow"></param>
        public void SaveTempSaleRow(List<t_rm_saleflow> listSaleflow)
        {

            // Replaces the whole scratch table with the given lines: every existing row is deleted
            // and each line is inserted again.
            string strSql = "delete from t_cur_saleflow";
            SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), dbPosSale);
            // The transaction starts before the delete, so a failure on any insert undoes the
            // delete too and the previous contents remain.
            SQLiteTransaction objTrans = dbPosSale.BeginTransaction();
            try
            {
            cmd.ExecuteNonQuery();

            // An empty list simply clears the table and commits.
            if (listSaleflow.Count > 0)
            {
                strSql = GetSqlInsertTempSaleRow();
                try
                {
                    foreach (t_rm_saleflow _saleflow in listSaleflow)
                    {
                        // A fresh command and parameter set are built for each line from the same
                        // SQL text.
                        cmd = BuildCommandForTempSaleRow(strSql, _saleflow);

                        cmd.ExecuteNonQuery();
                    }
                }
                catch (SQLiteException ex)
                {
                    // The SQLite error is rewrapped with its message only; the outer catch still
                    // rolls back before passing it on.
                    throw new Exception(ex.Message);
                }
            }

            objTrans.Commit();
            }
            catch
            {
                // Any failure, including the rewrapped one, undoes the delete and all inserts made
                // so far, then reaches the caller.
                objTrans.Rollback();
                throw;
            }
            finally
            {
                objTrans.Dispose();
            }
        }
    }
}
