/*
 * Stores a finished point-of-sale bill in the local SQLite sale database and reads bills back,
 * with item lines in t_rm_saleflow and payment lines in t_rm_payflow. SavePosBill reuses one
 * command for every row, and the PrepareCommandFor… helpers clear and refill its parameters before
 * each execute. SaveFJYBill writes a single payment row on its own. GetVipCurConsumeAcc reads a
 * bill's local rows and, when the server answers a connection test, hands them to the server for a
 * member's running total. GetListSaleFlow loads a bill's lines net of later bills from the
 * dbPosSale connection, adds item details from dbPosItem, and falls back to the server when
 * nothing is stored locally.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using iShop4POS.MODEL;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace iShop4POS.DAL
{
    /// <summary>
    /// POS机小票数据处理
    /// </summary>
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// prepare t_rm_saleflow line
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="saleflow"></param>
        private void PrepareCommandForSaleRow(SqlCommand cmd, t_rm_saleflow saleflow)
        {
            // Clearing first lets one command be reused row after row; without it the previous
            // row's parameters would stay in the collection and the same names would be added a
            // second time.
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@flow_id", saleflow.flow_id);
            cmd.Parameters.AddWithValue("@flow_no", saleflow.flow_no);
            cmd.Parameters.AddWithValue("@branch_no", saleflow.branch_no);
            cmd.Parameters.AddWithValue("@item_no", saleflow.item_no);
            cmd.Parameters.AddWithValue("@sale_qnty", saleflow.sale_qnty);
            cmd.Parameters.AddWithValue("@source_price", saleflow.source_price);
            cmd.Parameters.AddWithValue("@sale_price", saleflow.sale_price);
            cmd.Parameters.AddWithValue("@discount", saleflow.discount);
            cmd.Parameters.AddWithValue("@sale_money", saleflow.sale_money);
            cmd.Parameters.AddWithValue("@sell_way", saleflow.sell_way);
            cmd.Parameters.AddWithValue("@oper_id", saleflow.oper_id);
            cmd.Parameters.AddWithValue("@sale_man", saleflow.sale_man);
            cmd.Parameters.AddWithValue("@sale_rate", saleflow.sale_rate);
            cmd.Parameters.AddWithValue("@oper_date", saleflow.oper_date);
            cmd.Parameters.AddWithValue("@shift_no", saleflow.shift_no);
            cmd.Parameters.AddWithValue("@item_flag", saleflow.item_flag);
            cmd.Parameters.AddWithValue("@spec_flag", saleflow.spec_flag);
            cmd.Parameters.AddWithValue("@pref_amt", saleflow.pref_amt);
            cmd.Parameters.AddWithValue("@vip_price", saleflow.vip_price);
            cmd.Parameters.AddWithValue("@in_price", saleflow.in_price);
            // Unlike the other fields, the cost price is not taken from the row: it is bound as
            // the text "0.00", so AddWithValue infers a string type for it.
            cmd.Parameters.AddWithValue("@cost_price", "0.00");
            cmd.Parameters.AddWithValue("@acc_num", saleflow.acc_num);
            cmd.Parameters.AddWithValue("@dec_rate", saleflow.dec_rate);
            cmd.Parameters.AddWithValue("@card_id", saleflow.card_id);
            cmd.Parameters.AddWithValue("@card_no", saleflow.card_no);
            cmd.Parameters.AddWithValue("@pro_id", saleflow.pro_id);
           
        }
        /// <summary>
        /// prepare t_rm_payflow line
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="payflow"></param>
        private void PrepareCommandForPayRow(SqlCommand cmd, t_rm_payflow payflow)
        {
            // Same reuse rule as the sale helper: clearing first keeps one command usable for
            // every payment row in turn.
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@flow_id", payflow.flow_id);
            cmd.Parameters.AddWithValue("@flow_no", payflow.flow_no);
            cmd.Parameters.AddWithValue("@branch_no", payflow.branch_no);
            cmd.Parameters.AddWithValue("@sell_way", payflow.sell_way);
            cmd.Parameters.AddWithValue("@sale_amount", payflow.sale_amount);
            cmd.Parameters.AddWithValue("@pay_way", payflow.pay_way);
            // Parameter names and model fields do not line up one to one: pay_card takes the
            // model's card_no, @card_no below takes vip_no, and @cashier_no repeats oper_id.
            cmd.Parameters.AddWithValue("@pay_card", payflow.card_no); //卡号
            cmd.Parameters.AddWithValue("@coin_no", payflow.coin_no);
            cmd.Parameters.AddWithValue("@coin_rate", payflow.coin_rate);
            cmd.Parameters.AddWithValue("@pay_amount", payflow.pay_amount);
            cmd.Parameters.AddWithValue("@card_id", payflow.card_id);
            cmd.Parameters.AddWithValue("@card_no", payflow.vip_no);
            cmd.Parameters.AddWithValue("@oper_date", payflow.oper_date);
            cmd.Parameters.AddWithValue("@oper_id", payflow.oper_id);
            cmd.Parameters.AddWithValue("@counter_no", payflow.counter_no);
            cmd.Parameters.AddWithValue("@sale_man", payflow.sale_man);
            cmd.Parameters.AddWithValue("@cashier_no", payflow.oper_id);
            cmd.Parameters.AddWithValue("@memo", payflow.memo);
            cmd.Parameters.AddWithValue("@voucher_no", payflow.voucher_no);
            cmd.Parameters.AddWithValue("@shift_no", payflow.shift_no);
            // pay_flag is bound as "1" for every payment row rather than read from the model.
            cmd.Parameters.AddWithValue("@pay_flag", "1");
        }
        #region 离线数据保存部分
        /// <summary>
        /// prepare t_rm_saleflow line
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="saleFlow"></param>
        private void PrepareCommandForSaleRow(SQLiteCommand cmd, t_rm_saleflow saleFlow)
        {
            // Binds the same columns as the SQL Server overload plus plan_no, memo and item_sn,
            // which SavePosBill's insert needs; overload resolution picks this version there
            // because that method passes a SQLiteCommand.
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SQLiteParameter("@flow_id", saleFlow.flow_id));
            // Text fields go through SIString.TryStr and are then trimmed, and numeric fields go
            // through SIString.TryDec; flow_id and oper_date are passed as they are.
            cmd.Parameters.Add(new SQLiteParameter("@flow_no", SIString.TryStr(saleFlow.flow_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@branch_no", SIString.TryStr(saleFlow.branch_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@item_no", SIString.TryStr(saleFlow.item_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@sale_qnty", SIString.TryDec(saleFlow.sale_qnty)));
            cmd.Parameters.Add(new SQLiteParameter("@source_price", SIString.TryDec(saleFlow.source_price)));
            cmd.Parameters.Add(new SQLiteParameter("@sale_price", SIString.TryDec(saleFlow.sale_price)));
            cmd.Parameters.Add(new SQLiteParameter("@discount", SIString.TryDec(saleFlow.discount)));
            cmd.Parameters.Add(new SQLiteParameter("@sale_money", SIString.TryDec(saleFlow.sale_money)));
            // sell_way is a char on the model (it is read back with Convert.ToChar), so ToString
            // stores it as a one-character text value.
            cmd.Parameters.Add(new SQLiteParameter("@sell_way", saleFlow.sell_way.ToString()));
            cmd.Parameters.Add(new SQLiteParameter("@oper_id", SIString.TryStr(saleFlow.oper_id).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@sale_man", SIString.TryStr(saleFlow.sale_man).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@sale_rate", SIString.TryDec(saleFlow.sale_rate)));
            cmd.Parameters.Add(new SQLiteParameter("@oper_date", saleFlow.oper_date));
            cmd.Parameters.Add(new SQLiteParameter("@shift_no", SIString.TryStr(saleFlow.shift_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@item_flag", SIString.TryStr(saleFlow.item_flag).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@spec_flag", SIString.TryStr(saleFlow.spec_flag).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@pref_amt", SIString.TryDec(saleFlow.pref_amt)));
            cmd.Parameters.Add(new SQLiteParameter("@vip_price", SIString.TryDec(saleFlow.vip_price)));
            cmd.Parameters.Add(new SQLiteParameter("@in_price", SIString.TryDec(saleFlow.in_price)));
            // Here cost_price is filled from in_price, so both columns receive the same value.
            cmd.Parameters.Add(new SQLiteParameter("@cost_price", SIString.TryDec(saleFlow.in_price)));
            cmd.Parameters.Add(new SQLiteParameter("@acc_num", SIString.TryDec(saleFlow.acc_num)));
            cmd.Parameters.Add(new SQLiteParameter("@dec_rate", SIString.TryDec(saleFlow.dec_rate)));
            cmd.Parameters.Add(new SQLiteParameter("@card_id", SIString.TryStr(saleFlow.card_id).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@card_no", SIString.TryStr(saleFlow.card_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@pro_id", SIString.TryStr(saleFlow.pro_id).Trim()));
            // A line with no current plan stores an empty plan_no; when CurPlan is set, its
            // PlanModel must also be non-null or this line throws.
            cmd.Parameters.Add(new SQLiteParameter("@plan_no", saleFlow.CurPlan == null ? string.Empty : saleFlow.CurPlan.PlanModel.plan_no));
            cmd.Parameters.Add(new SQLiteParameter("@memo", SIString.TryStr(saleFlow.memo).Trim()));
            // A null or empty serial number is bound as an empty string, so item_sn receives text
            // and not a null value.
            if (string.IsNullOrEmpty(saleFlow.Item_Sn_No))
            {
                cmd.Parameters.Add(new SQLiteParameter("@item_sn", ""));
            }
            else
            {
                cmd.Parameters.Add(new SQLiteParameter("@item_sn", saleFlow.Item_Sn_No));
            }
            
        }
        /// <summary>
        /// prepare t_rm_payflow line
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="payFlow"></param>
        private void PrepareCommandForPayRow(SQLiteCommand cmd, t_rm_payflow payFlow)
        {
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SQLiteParameter("@pay_flag", "1"));
            cmd.Parameters.Add(new SQLiteParameter("@flow_id", payFlow.flow_id));
            cmd.Parameters.Add(new SQLiteParameter("@flow_no", SIString.TryStr(payFlow.flow_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@branch_no", SIString.TryStr(payFlow.branch_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@sell_way", payFlow.sell_way.ToString()));
            cmd.Parameters.Add(new SQLiteParameter("@sale_amount", SIString.TryDec(payFlow.sale_amount)));
            cmd.Parameters.Add(new SQLiteParameter("@pay_way", SIString.TryStr(payFlow.pay_way).Trim()));
            // As in the SQL Server overload, pay_card comes from card_no, @card_no from vip_no and
            // @cashier_no from oper_id.
            cmd.Parameters.Add(new SQLiteParameter("@pay_card", SIString.TryStr(payFlow.card_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@coin_no", SIString.TryStr(payFlow.coin_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@coin_rate", SIString.TryDec(payFlow.coin_rate)));
            cmd.Parameters.Add(new SQLiteParameter("@pay_amount", SIString.TryDec(payFlow.pay_amount)));
            cmd.Parameters.Add(new SQLiteParameter("@card_id", SIString.TryStr(payFlow.card_id).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@card_no", SIString.TryStr(payFlow.vip_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@oper_date", payFlow.oper_date));
            cmd.Parameters.Add(new SQLiteParameter("@oper_id", SIString.TryStr(payFlow.oper_id).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@counter_no", SIString.TryStr(payFlow.counter_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@sale_man", SIString.TryStr(payFlow.sale_man).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@cashier_no", SIString.TryStr(payFlow.oper_id).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@memo", SIString.TryStr(payFlow.memo).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@voucher_no", SIString.TryStr(payFlow.voucher_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@shift_no", SIString.TryStr(payFlow.shift_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@pay_flag", "1"));
        }
        #endregion

        /// <summary>
        /// 离线数据保存部分，保存小票单
        /// </summary>
        /// <param name="listSaleflow">t_rm_saleflow</param>
        /// <param name="listPayflow">t_rm_payflow</param>
        /// <param name="objTrans">SQLiteTransaction本地数据库对象事务处理</param>
        public void SavePosBill(List<t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow, IDbTransaction objTrans)
        {
            // The column list and parameter names must stay in step with
            // PrepareCommandForSaleRow(SQLiteCommand, ...): every @name used here is one that
            // helper adds.
            System.Text.StringBuilder strSql1 = new System.Text.StringBuilder();
            strSql1.Append(" Insert into t_rm_saleflow( ");
            strSql1.Append(" flow_id, flow_no, branch_no, item_no,sale_qnty, source_price, sale_price, ");
            strSql1.Append(" discount, sale_money, sell_way, oper_id, sale_man, sale_rate,oper_date,shift_no,item_flag,spec_flag, ");
            strSql1.Append(" pref_amt , vip_price, in_price , cost_price, acc_num ,dec_rate,card_id,card_no,pro_id,plan_no,memo,item_sn) values ( ");
            strSql1.Append(" @flow_id, @flow_no, @branch_no, @item_no, @sale_qnty,@source_price, @sale_price, ");
            strSql1.Append(" @discount, @sale_money, @sell_way, @oper_id, @sale_man, @sale_rate,@oper_date,@shift_no,@item_flag,@spec_flag, ");
            strSql1.Append(" @pref_amt, @vip_price, @in_price, @cost_price, @acc_num ,@dec_rate,@card_id,@card_no,@pro_id,@plan_no,@memo,@item_sn )");

            // The payment insert likewise depends on the parameter names added by
            // PrepareCommandForPayRow(SQLiteCommand, ...).
            System.Text.StringBuilder strSql2 = new System.Text.StringBuilder();
            strSql2.Append(" Insert into t_rm_payflow ( ");
            strSql2.Append(" flow_id, flow_no, branch_no, sell_way,sale_amount,pay_way,pay_card, ");
            strSql2.Append(" coin_no, coin_rate, pay_amount, card_id, card_no, oper_date , oper_id, ");
            strSql2.Append(" counter_no, sale_man, cashier_no,memo, voucher_no, shift_no, pay_flag) ");
            strSql2.Append(" values ( ");
            strSql2.Append(" @flow_id, @flow_no, @branch_no, @sell_way, @sale_amount, @pay_way,@pay_card, ");
            strSql2.Append(" @coin_no, @coin_rate, @pay_amount, @card_id, @card_no, @oper_date, @oper_id, ");
            strSql2.Append(" @counter_no, @sale_man, @cashier_no, @memo,@voucher_no, @shift_no, @pay_flag) ");
            try
            {
                // One command object serves both inserts; only its text changes between the two
                // loops, and its parameters are rebuilt for every row.
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = this.dbPosSale;
                // The transaction is cast with as, so an IDbTransaction of another kind becomes
                // null here and the inserts run without a transaction; this method never commits
                // or rolls back, leaving that to whoever owns objTrans.
                cmd.Transaction = objTrans as SQLiteTransaction;
                cmd.CommandText = strSql1.ToString();
                // Sale lines are written before payment lines; an exception on any row stops at
                // that row, and the rows already inserted stay unless the caller rolls back its
                // transaction.
                foreach (t_rm_saleflow row in listSaleflow)
                {
                    PrepareCommandForSaleRow(cmd, row);
                    cmd.ExecuteNonQuery();
                }
                //写销售收货
                cmd.CommandText = strSql2.ToString();
                // An empty list writes no payment rows; a null list throws, and that exception is
                // handled by the catch blocks below.
                foreach (t_rm_payflow row in listPayflow)
                {
                    PrepareCommandForPayRow(cmd, row);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SQLiteException e)
            {
                // Both handlers replace the exception with a new one whose message is the
                // localized text for key "#0096" followed by the original message, so callers
                // always receive a plain Exception.
                throw new Exception(Language.GetString("#0096") + e.Message);

            }
            catch (Exception e)
            {
                throw new Exception(Language.GetString("#0096") + e.Message);
            }
        }

        /// <summary>
        /// 离线数据保存部分，保存收货流水（暂时使用）
        /// </summary>
        /// <param name="model"></param>
        public void SaveFJYBill(t_rm_payflow model)
        {
            // Writes one payment row built from the model straight through the dbPosSale
            // connection, with no transaction set on the command.
            System.Text.StringBuilder strSql2 = new System.Text.StringBuilder();
            strSql2.Append(" Insert into t_rm_payflow ( ");
            strSql2.Append(" flow_id, flow_no, branch_no, sell_way, sale_amount, pay_way, pay_card, ");
            strSql2.Append(" coin_no, coin_rate, pay_amount, card_id, card_no, oper_date, oper_id, ");
            // Unlike the payment insert in SavePosBill, this one also writes com_flag.
            strSql2.Append(" counter_no, sale_man, cashier_no, memo, voucher_no, shift_no, pay_flag, com_flag) ");
            strSql2.Append(" values ( ");
            strSql2.Append(" @flow_id, @flow_no, @branch_no, @sell_way, @sale_amount, @pay_way, @pay_card, ");
            strSql2.Append(" @coin_no, @coin_rate, @pay_amount, @card_id, @card_no, @oper_date, @oper_id, ");
            strSql2.Append(" @counter_no, @sale_man, @cashier_no, @memo, @voucher_no, @shift_no, @pay_flag, @com_flag) ");
            try
            {
                // Several values are fixed rather than read from the model: pay_card and
                // voucher_no are empty, coin_no is "RMB", pay_flag and com_flag are "1", and
                // shift_no comes from RetailGlobal.ShiftNumber instead of model.shift_no. The
                // model's text fields are passed untrimmed, unlike in the SQLite row helpers.
                SQLiteParameter[] values = new SQLiteParameter[]{
                  new SQLiteParameter("@flow_id", model.flow_id),
                  new SQLiteParameter("@flow_no", model.flow_no),
                  new SQLiteParameter("@branch_no", model.branch_no),
                  new SQLiteParameter("@sell_way", model.sell_way.ToString()),
                  new SQLiteParameter("@sale_amount", model.sale_amount),
                  new SQLiteParameter("@pay_way", model.pay_way),
                  new SQLiteParameter("@pay_card", ""),
                  new SQLiteParameter("@coin_no", "RMB"),
                  new SQLiteParameter("@coin_rate", model.coin_rate),
                  new SQLiteParameter("@pay_amount", model.pay_amount),
                  new SQLiteParameter("@card_id", model.card_id),
                  new SQLiteParameter("@card_no", model.vip_no),
                  new SQLiteParameter("@oper_date", model.oper_date),
                  new SQLiteParameter("@oper_id", model.oper_id),
                  new SQLiteParameter("@counter_no", model.counter_no),
                  new SQLiteParameter("@sale_man", model.sale_man),
                  new SQLiteParameter("@cashier_no", model.oper_id),
                  new SQLiteParameter("@memo", model.memo),
                  new SQLiteParameter("@voucher_no", ""),
                  new SQLiteParameter("@shift_no", RetailGlobal.ShiftNumber),
                  new SQLiteParameter("@pay_flag","1"),
                  new SQLiteParameter("@com_flag","1"),
			    };
                // The command is created for this single execute and disposed right after it
                // succeeds.
                SQLiteCommand cmd = new SQLiteCommand(strSql2.ToString(), this.dbPosSale);
                cmd.Parameters.AddRange(values);
                cmd.ExecuteNonQuery();
                //清理
                cmd.Dispose();
                cmd = null;
                values = null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取当前卡（department)的累计消费额
        /// </summary>
        /// <param name="flowNo">单号</param>
        /// <param name="isStore">门店还是微商城发过来的订单</param>
        /// <returns>累计消费额</returns>
        public decimal GetVipCurConsumeAcc(string flowNo,bool isStore)
        {
            // Stays zero when the server is unreachable, when either table for the bill is empty,
            // or when any step throws, because the catch below swallows every exception.
            decimal curConsumion = 0.0m;
            //调用服务器端(如连接上服务器，先上传本单销售数据到服务器后调用）
            if (RetailGlobal.ServerBll.TestConnection())
            {
                try
                {
                    // Reads the bill's rows by flow_no alone, with no branch filter, and copies
                    // every column into a DataTable that is sent to the server as it is.
                    string strSql = "SELECT * FROM t_rm_saleflow WHERE flow_no = @flow_no";
                    SQLiteParameter param = new SQLiteParameter("@flow_no", flowNo);
                    SQLiteCommand cmd = new SQLiteCommand(strSql, this.dbPosSale);
                    cmd.Parameters.Add(param);
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                    DataTable dtSaleFlow = new DataTable();
                    sda.Fill(dtSaleFlow);
                    //清理
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    sda.Dispose();
                    strSql = "SELECT * FROM t_rm_payflow WHERE flow_no = @flow_no";
                    cmd = new SQLiteCommand(strSql, this.dbPosSale);
                    // The same parameter object is reused for the second query after the first
                    // command's collection has been cleared.
                    cmd.Parameters.Add(param);
                    sda = new SQLiteDataAdapter(cmd);
                    DataTable dtPayFlow = new DataTable();
                    sda.Fill(dtPayFlow);
                    //清理
                    param = null;
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    sda.Dispose();
                    // The server is called only for a bill that has both item lines and payment
                    // lines stored locally.
                    if (dtSaleFlow != null && dtSaleFlow.Rows.Count > 0 && dtPayFlow != null && dtPayFlow.Rows.Count > 0)
                    {
                        DataSet dsSalePos = new DataSet();
                        dsSalePos.Tables.Add(dtSaleFlow);
                        dsSalePos.Tables.Add(dtPayFlow);
                        // The server computes the total from the sale table and the pay table,
                        // added to the set in that order, together with isStore; this method only
                        // passes back what the server returns.
                        curConsumion = RetailGlobal.ServerBll.GetVipCurConsumeAcc(dsSalePos, isStore);
                        if (dsSalePos != null)
                        {
                            dsSalePos.Dispose();
                        }
                    }
                }
                catch (Exception e)
                {

                }
            }
            return curConsumion;
        }
        /// <summary>
        /// 选择某笔流水价格体现在页面
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="flowNo">单号</param>
        public List<t_rm_saleflow> GetListSaleFlow(string branchNo, string flowNo)
        {
            // Returns the bill's lines with quantities net of later bills, ready to show. The list
            // is empty when neither the local store nor the server supplies the bill.
            List<t_rm_saleflow> saleflows = new List<t_rm_saleflow>();
            try
            {
                // Groups the bill's lines by item, prices and the other listed fields. From each
                // group's quantity it subtracts the total quantity of that item on every bill
                // whose payment row has voucher_no equal to this flow_no; ifnull makes that total
                // zero when no such bill exists. Example: 5 sold at 3.00 and a later bill
                // referencing this one with 2 of the item gives sale_qnty 5 - 2 = 3 and sale_money
                // 3.00 * 3 = 9.00. The subtracted total is matched by item_no alone, so it is
                // taken from every group row of that item.
                string strSql = @"select flow_no,branch_no,item_no,source_price,sale_price,      (sum(sale_qnty) - ifnull((select sum(sale_qnty) from t_rm_saleflow where flow_no in      (select distinct flow_no from t_rm_payflow where voucher_no = @flow_no) and item_no = a.item_no), 0)) as sale_qnty,      (sale_price * (sum(sale_qnty) - ifnull((select sum(sale_qnty) from t_rm_saleflow where flow_no in      (select distinct flow_no from t_rm_payflow where voucher_no = @flow_no) and item_no = a.item_no), 0))) as sale_money,      sell_way,sale_man,oper_id,spec_flag,sum(pref_amt) as pref_amt,card_id,oper_date,shift_no,item_sn from t_rm_saleflow a where branch_no = @branch_no and flow_no = @flow_no group by flow_no,branch_no,item_no,source_price,sale_price, sell_way,sale_man,oper_id,spec_flag,card_id,oper_date,shift_no,item_sn ";
                SQLiteParameter[] values = { new SQLiteParameter("@branch_no", branchNo),  new SQLiteParameter("@flow_no",flowNo)  };
                SQLiteCommand cmd = new SQLiteCommand(strSql, this.dbPosSale);
                cmd.Parameters.AddRange(values);
                SQLiteDataReader readerMaster = cmd.ExecuteReader();
                values = null;
                // HasRows decides the source: any grouped local row, even one netted down to zero,
                // keeps the method on the local path, and the server is then never asked.
                if (readerMaster.HasRows)
                {
                    int index = 0;
                    while (readerMaster.Read())
                    {
                        // Lines whose net quantity is zero or below are left out, and flow_id
                        // numbering starts at 1 and counts only the lines that are kept.
                        if (Convert.ToDecimal(readerMaster["sale_qnty"]) > 0)
                        {
                            t_rm_saleflow obj = new t_rm_saleflow();
                            obj.flow_id = ++index;
                            obj.flow_no = readerMaster["flow_no"].ToString().Trim();
                            obj.branch_no = readerMaster["branch_no"].ToString().Trim();
                            obj.item_no = readerMaster["item_no"].ToString().Trim();
                            obj.source_price = Convert.ToDecimal(readerMaster["source_price"]);
                            obj.sale_price = Convert.ToDecimal(readerMaster["sale_price"]);
                            obj.sale_qnty = Convert.ToDecimal(readerMaster["sale_qnty"]);
                            obj.source_qnty = obj.sale_qnty; //write for print note use
                            obj.sale_money = Convert.ToDecimal(readerMaster["sale_money"]);
                            obj.sell_way = Convert.ToChar(readerMaster["sell_way"]);
                            obj.oper_id = readerMaster["oper_id"].ToString().Trim();
                            obj.sale_man = readerMaster["sale_man"].ToString().Trim();
                            obj.oper_date = Convert.ToDateTime(readerMaster["oper_date"]);
                            obj.shift_no = readerMaster["shift_no"].ToString().Trim();
                            obj.spec_flag = readerMaster["spec_flag"].ToString().Trim();
                            obj.pref_amt = Convert.ToDecimal(readerMaster["pref_amt"]);
                            obj.card_id = readerMaster["card_id"].ToString().Trim();
                            // A DBNull item_sn is not null, so it passes this check and becomes an
                            // empty string through ToString.
                            if (readerMaster["item_sn"] != null)
                            {
                                obj.Item_Sn_No = readerMaster["item_sn"].ToString();
                            }
                            saleflows.Add(obj);
                        }
                    }
                    readerMaster.Close();
                    
                    #region 增加商品基本信息（如商品名称等）
                    // Each kept line is enriched from the item table in dbPosItem, matched on the
                    // trimmed item_no; when no item row exists, the name and the other item fields
                    // stay unset and last_item_name is not built.
                    if (saleflows.Count > 0)
                    {
                        for (int i = 0; i < saleflows.Count; i++)
                        {
                            strSql = "select item_name,combine_sta,measure_flag as measure_type,item_subno,item_clsno,item_brand from t_bd_item_info where trim(item_no) = @item_no";
                            SQLiteParameter[] pItems = {
                                                           new SQLiteParameter("@item_no", saleflows[i].item_no.Trim())
                                                           };
                            // Only the first matching item row is read, and each reader is closed
                            // before the next line's lookup.
                            SQLiteDataReader reader = this.dbPosItem.QueryReader(strSql, pItems);
                            pItems = null;
                            if (reader.HasRows)
                            {
                                reader.Read();
                                saleflows[i].item_name = reader["item_name"].ToString().Trim();
                                saleflows[i].measure_type = reader["measure_type"].ToString().Trim();
                                saleflows[i].combine_sta = reader["combine_sta"].ToString().Trim();
                                saleflows[i].item_subno = reader["item_subno"].ToString().Trim();
                                saleflows[i].item_clsno = reader["item_clsno"].ToString().Trim();
                                saleflows[i].item_brand = reader["item_brand"].ToString().Trim();
                                // last_item_name is the display name that
                                // RetailGlobal.Bll.ItemNameFormat builds from the item number and
                                // the name just loaded.
                                saleflows[i].last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflows[i].item_no, saleflows[i].item_name);
                            }
                            reader.Close();
                        }
                    }
                    #endregion
                }
                else
                {
                    //本地数据没有从服务器端调用，这是离速数据，未上传完无法销售退货
                    try
                    {
                        // Server fallback: the returned table already carries item details, so no
                        // local item lookup follows. Unlike the local path, rows are not filtered
                        // by quantity, and any failure in the call or in a conversion is
                        // swallowed, keeping the rows added before it.
                        DataTable dt = RetailGlobal.ServerBll.GetListSaleFlow(branchNo, flowNo);
                        t_rm_saleflow obj;
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            int i = 0;
                            foreach (DataRow dr in dt.Rows)
                            {
                                obj = new t_rm_saleflow();
                                obj.flow_id = ++i;
                                obj.flow_no = dr["flow_no"].ToString().Trim();
                                obj.branch_no = dr["branch_no"].ToString().Trim();
                                obj.item_no = dr["item_no"].ToString().Trim();
                                obj.source_price = Convert.ToDecimal(dr["source_price"]);
                                obj.sale_price = Convert.ToDecimal(dr["sale_price"]);
                                obj.sale_qnty = Convert.ToDecimal(dr["sale_qnty"]);
                                obj.source_qnty = obj.sale_qnty; //write for print note use
                                obj.sale_money = Convert.ToDecimal(dr["sale_money"]);
                                obj.sell_way = Convert.ToChar(dr["sell_way"]);
                                obj.oper_id = dr["oper_id"].ToString().Trim();
                                obj.sale_man = dr["sale_man"].ToString().Trim();
                                obj.oper_date = Convert.ToDateTime(dr["oper_date"]);
                                obj.shift_no = dr["shift_no"].ToString().Trim();
                                obj.spec_flag = dr["spec_flag"].ToString().Trim();
                                obj.pref_amt = Convert.ToDecimal(dr["pref_amt"]);
                                obj.card_id = dr["card_id"].ToString().Trim();
                                obj.item_name = dr["item_name"].ToString().Trim();
                                obj.measure_type = dr["measure_type"].ToString();
                                obj.combine_sta = dr["combine_sta"].ToString();
                                obj.item_subno = dr["item_subno"].ToString().Trim();
                                obj.item_clsno = dr["item_clsno"].ToString().Trim();
                                obj.item_brand = dr["item_brand"].ToString().Trim();
                                obj.last_item_name = RetailGlobal.Bll.ItemNameFormat(obj.item_no, obj.item_name);
                                // As on the local path, a DBNull serial passes this check and is
                                // stored as an empty string.
                                if (dr["item_sn"] != null)
                                {
                                    obj.Item_Sn_No = dr["item_sn"].ToString();
                                }
                                saleflows.Add(obj);
                            }
                            dt.Dispose();
                            dt = null;
                        }
                    }
                    catch
                    {
                    }
                }
                // Runs on both paths once reading is done; an exception raised earlier skips it
                // and is rethrown to the caller.
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Runs for every line from either source after the try block, so each returned line
            // gets item_subname from GetItemSubName on its trimmed item number.
            foreach (t_rm_saleflow item in saleflows)
            {
                item.item_subname = GetItemSubName(item.item_no.Trim());

            }

            // The returned list does not show whether its lines came from the local store or from
            // the server.
            return saleflows;
        }

    };
}
