/*
 * Keeps the current sale's item lines and payment lines in the t_cur_saleflow and t_cur_payflow
 * tables on the dbPosSale connection, so an interrupted sale can be read back and the tables can
 * be cleared once it ends. It also looks up member cards and their type rows on the dbPosItem
 * connection. Payments are saved through SaveTempPayRow, which clears the table and then calls
 * InsertTempPayRow once per line; InsertTempPayRow in turn calls BuildCommandForTempPayRow. Card
 * lookups filter on today's local date, turn the encrypted residual_amt into a two-decimal amount,
 * and can lower a card's discount to the best tier its accumulated total reaches in
 * t_rm_vip_discount. Every SQLiteException is rethrown as a plain Exception that carries only the
 * message.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SQLite;

using iShop4POS.MODEL;

namespace iShop4POS.DAL
{
    public partial class PosDal : DalBase
    {
        #region Version:1.0.0.3
        /// <summary>
        /// Rebuilds the sale lines of the interrupted sale from t_cur_saleflow after a restart. An
        /// empty table returns an empty list.
        /// </summary>
        public List<t_rm_saleflow> GetTempSaleRow()
        {
            // Columns are read by name and not by position, so their order in the table does not
            // matter, but each name used below must exist in t_cur_saleflow or the reader's
            // indexer throws.
            string strSQL = "select * from t_cur_saleflow";
            List<t_rm_saleflow> listSaleFlow = new List<t_rm_saleflow>();

            try
            {
                // The restore tables live on the sale connection, dbPosSale, not on the item
                // connection that the member lookups use.
                SQLiteCommand cmd = new SQLiteCommand(strSQL, dbPosSale);

                // There is no ORDER BY, so the rebuilt list follows whatever row order SQLite
                // returns.
                SQLiteDataReader data = cmd.ExecuteReader();
                while (data.Read())
                {
                    t_rm_saleflow saleflow = new t_rm_saleflow();

                    // Numeric columns go straight through Convert. A NULL in any of them arrives
                    // as DBNull, which has no numeric conversion, so the whole restore throws.
                    saleflow.flow_id = Convert.ToInt32(data["flow_id"]);
                    // Most text columns are trimmed. measure_type, combine_sta, item_stock and the
                    // allow and pro flags further down keep their stored text as it is.
                    saleflow.flow_no = data["flow_no"].ToString().Trim();
                    saleflow.branch_no = data["branch_no"].ToString().Trim();
                    saleflow.item_no = data["item_no"].ToString().Trim();
                    saleflow.source_price = Convert.ToDecimal(data["source_price"]);
                    saleflow.sale_price = Convert.ToDecimal(data["sale_price"]);
                    saleflow.sale_qnty = Convert.ToDecimal(data["sale_qnty"]);
                    saleflow.sale_money = Convert.ToDecimal(data["sale_money"]);
                    string sell_way = data["sell_way"].ToString();
                    // sell_way must hold exactly one character, otherwise Convert.ToChar throws.
                    // The local copy above it is never used.
                    saleflow.sell_way = Convert.ToChar(data["sell_way"]);
                    saleflow.oper_id = data["oper_id"].ToString().Trim();
                    saleflow.sale_man = data["sale_man"].ToString().Trim();
                    saleflow.counter_no = data["counter_no"].ToString().Trim();
                    saleflow.shift_no = data["shift_no"].ToString().Trim();
                    saleflow.spec_flag = data["spec_flag"].ToString().Trim();
                    saleflow.pref_amt = Convert.ToDecimal(data["pref_amt"]);
                    saleflow.in_price = Convert.ToDecimal(data["in_price"]);
                    saleflow.posid = data["posid"].ToString().Trim();
                    saleflow.item_name = data["item_name"].ToString().Trim();
                    saleflow.item_flag = data["item_flag"].ToString().Trim();
                    saleflow.measure_type = data["measure_type"].ToString();
                    saleflow.combine_sta = data["combine_sta"].ToString();
                    saleflow.item_subno = data["item_subno"].ToString().Trim();
                    saleflow.item_clsno = data["item_clsno"].ToString().Trim();
                    saleflow.item_brand = data["item_brand"].ToString().Trim();
                    saleflow.item_status = data["item_status"].ToString().Trim();
                    saleflow.item_stock = data["item_stock"].ToString();
                    saleflow.vip_price = Convert.ToDecimal(data["vip_price"]);
                    saleflow.allowDiscount = data["allowdiscount"].ToString();
                    saleflow.allowChgPrice = data["allowchgprice"].ToString();
                    saleflow.pro_flag = data["pro_flag"].ToString();

                    // dec_acc is converted with no null check, so it must be stored as a number.
                    saleflow.dec_acc = Convert.ToDecimal(data["dec_acc"]);
                    // The reader returns DBNull and not null for a missing memo, and
                    // DBNull.ToString() gives "", so a null memo still ends up as an empty string.
                    saleflow.memo = (data["memo"] == null ? "" : data["memo"].ToString());
                    // The display name is rebuilt from the item number and name, not read from the
                    // table.
                    saleflow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflow.item_no, saleflow.item_name);

                    // Lines are added one per row, so the count in the list equals the row count
                    // in t_cur_saleflow.
                    listSaleFlow.Add(saleflow);
                }

                data.Close();
            }
            catch (SQLiteException e)
            {
                // Only the message is kept. Callers see a plain Exception and not a
                // SQLiteException. Errors of other types, such as a failed Convert, pass through
                // unwrapped.
                throw new Exception(e.Message);
            }

            return listSaleFlow;
        }
        /// <summary>
        /// Every parameter name here must match a placeholder in the INSERT built by
        /// InsertTempPayRow. Adding a column means changing both places, and the array size of 22
        /// as well.
        /// </summary>
        private SQLiteCommand BuildCommandForTempPayRow(string strSQL, t_rm_payflow payflow)
        {
            SQLiteCommand cmd = new SQLiteCommand(strSQL.ToString(), dbPosSale);
            SQLiteParameter[] aryParameters = new SQLiteParameter[22];

            // Each parameter is created from the command first. A second loop at the end adds
            // them, so a slot left unnamed here would still be attached.
            for (int i = 0; i < aryParameters.Length; i++)
            {
                aryParameters[i] = cmd.CreateParameter();
            }

            // The parameters are named, so SQLite binds them by name. The index order only needs
            // to fill all 22 slots and does not have to follow the INSERT's column order.
            aryParameters[0].ParameterName = "@flow_id";
            aryParameters[0].Value = payflow.flow_id;
            aryParameters[1].ParameterName = "@flow_no";
            aryParameters[1].Value = payflow.flow_no;
            aryParameters[2].ParameterName = "@sale_amount";
            aryParameters[2].Value = payflow.sale_amount;
            aryParameters[3].ParameterName = "@branch_no";
            aryParameters[3].Value = payflow.branch_no;
            aryParameters[4].ParameterName = "@pay_way";
            aryParameters[4].Value = payflow.pay_way;
            aryParameters[5].ParameterName = "@sell_way";
            // sell_way is a char in the model and is stored as a one-character string, which
            // GetTempPayRow turns back with Convert.ToChar.
            aryParameters[5].Value = payflow.sell_way.ToString();
            aryParameters[6].ParameterName = "@card_no";
            aryParameters[6].Value = payflow.card_no;
            aryParameters[7].ParameterName = "@vip_no";
            aryParameters[7].Value = payflow.vip_no;
            aryParameters[8].ParameterName = "@coin_no";
            aryParameters[8].Value = payflow.coin_no;
            aryParameters[9].ParameterName = "@coin_rate";
            aryParameters[9].Value = payflow.coin_rate;
            aryParameters[10].ParameterName = "@pay_amount";
            aryParameters[10].Value = payflow.pay_amount;
            aryParameters[11].ParameterName = "@oper_date";
            aryParameters[11].Value = payflow.oper_date;
            aryParameters[12].ParameterName = "@oper_id";
            aryParameters[12].Value = payflow.oper_id;
            aryParameters[13].ParameterName = "@counter_no";
            aryParameters[13].Value = payflow.counter_no;
            aryParameters[14].ParameterName = "@sale_man";
            aryParameters[14].Value = payflow.sale_man;
            aryParameters[15].ParameterName = "@memo";
            aryParameters[15].Value = payflow.memo;
            aryParameters[16].ParameterName = "@voucher_no";
            aryParameters[16].Value = payflow.voucher_no;
            aryParameters[17].ParameterName = "@shift_no";
            aryParameters[17].Value = payflow.shift_no;
            aryParameters[18].ParameterName = "@posid";
            aryParameters[18].Value = payflow.posid;
            aryParameters[19].ParameterName = "@pay_name";
            aryParameters[19].Value = payflow.pay_name;
            aryParameters[20].ParameterName = "@convert_amt";
            aryParameters[20].Value = payflow.convert_amt;
            aryParameters[21].ParameterName = "@chg_amt";
            aryParameters[21].Value = payflow.chg_amt;

            for (int i = 0; i < aryParameters.Length; i++)
                cmd.Parameters.Add(aryParameters[i]);

            return cmd;
        }
        /// <summary>
        /// Inserts one payment line with the fixed column list below. It runs on dbPosSale, the
        /// same connection on which SaveTempPayRow has opened its transaction.
        /// </summary>
        public int InsertTempPayRow(t_rm_payflow payflow)
        {
            StringBuilder strSQL = new StringBuilder();
            // The column list and the placeholder list are written in the same order, pair by
            // pair, so a column added to one list must be added to the other at the same place.
            strSQL.Append("Insert into t_cur_payflow (");
            strSQL.Append("flow_id,flow_no,sale_amount,branch_no,pay_way,sell_way,");
            strSQL.Append("card_no,vip_no,coin_no,coin_rate,pay_amount,oper_date,");
            strSQL.Append("oper_id,counter_no,sale_man,memo,voucher_no,shift_no,posid,");
            strSQL.Append("pay_name,convert_amt,chg_amt) values (");
            strSQL.Append("@flow_id,@flow_no,@sale_amount,@branch_no,@pay_way,@sell_way,");
            strSQL.Append("@card_no,@vip_no,@coin_no,@coin_rate,@pay_amount,@oper_date,");
            strSQL.Append("@oper_id,@counter_no,@sale_man,@memo,@voucher_no,@shift_no,@posid,");
            strSQL.Append("@pay_name,@convert_amt,@chg_amt)");

            // The command and its 22 parameters come from BuildCommandForTempPayRow, so the
            // placeholders here and the names there must stay in step.
            SQLiteCommand cmd = BuildCommandForTempPayRow(strSQL.ToString(), payflow);
            // Returns the count of rows inserted, which is 1 when the single-row insert succeeds.
            return cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Replaces all saved payment lines with the given list, so the restore table always
        /// mirrors the sale in progress. An empty list simply clears the table.
        /// </summary>
        public void SaveTempPayRow(List<t_rm_payflow> listPayflow)
        {
            // Deleting first means the table never holds lines from an earlier save next to the
            // new ones.
            string strSQL = "delete from t_cur_payflow";
            // The delete and the inserts share one transaction. A failure partway through rolls
            // it back, so the table keeps the saved payment lines it had.
            SQLiteTransaction trans = dbPosSale.BeginTransaction();
            try
            {
            // The delete command runs on the connection that owns the open transaction.
            SQLiteCommand cmd = new SQLiteCommand(strSQL, dbPosSale);
            cmd.ExecuteNonQuery();

            // With no payment lines, only the delete runs before the commit.
            if (listPayflow.Count > 0)
            {
                // The inner catch turns a SQLiteException into a plain Exception. The outer catch
                // then rolls back and rethrows that same plain Exception, so callers get the
                // message but not the SQLite type.
                try
                {
                    foreach (t_rm_payflow payflow in listPayflow)
                    {
                        // Each line is inserted as its own statement. A failure on, say, the third
                        // of five lines rolls back the delete and the first two inserts together.
                        InsertTempPayRow(payflow);
                    }
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }

            // Nothing becomes permanent until this commit, so a failure anywhere before it leaves
            // the old lines in place.
            trans.Commit();
            }
            catch
            {
                // Any exception type triggers the rollback here, not only SQLite errors.
                trans.Rollback();
                // A bare throw rethrows the caught exception object itself, which may be the
                // wrapped one from the inner catch.
                throw;
            }
            finally
            {
                // Dispose runs after either the commit or the rollback.
                trans.Dispose();
            }
        }
        public List<t_rm_payflow> GetTempPayRow()
        {
            // Restores the payment lines saved by SaveTempPayRow. oper_date is saved but not read
            // back here.
            string strSQL = "select * from t_cur_payflow";
            List<t_rm_payflow> listPayflow = new List<t_rm_payflow>();

            try
            {
                SQLiteCommand cmd = new SQLiteCommand(strSQL, dbPosSale);
                SQLiteDataReader data = cmd.ExecuteReader();
                while (data.Read())
                {
                    t_rm_payflow payflow = new t_rm_payflow();
                    // As with the sale lines, a NULL in any numeric column makes Convert throw and
                    // stops the whole restore.
                    payflow.flow_id = Convert.ToInt32(data["flow_id"]);
                    payflow.flow_no = data["flow_no"].ToString().Trim();
                    payflow.branch_no = data["branch_no"].ToString().Trim();
                    payflow.sale_amount = Convert.ToDecimal(data["sale_amount"]);
                    payflow.pay_way = data["pay_way"].ToString().Trim();
                    // The stored value must be a one-character string. An empty string makes
                    // Convert.ToChar throw a FormatException.
                    payflow.sell_way = Convert.ToChar(data["sell_way"]);
                    payflow.card_no = data["card_no"].ToString().Trim();
                    payflow.vip_no = data["vip_no"].ToString().Trim();
                    payflow.coin_no = data["coin_no"].ToString().Trim();
                    payflow.coin_rate = Convert.ToDecimal(data["coin_rate"]);
                    payflow.pay_amount = Convert.ToDecimal(data["pay_amount"]);
                    payflow.oper_id = data["oper_id"].ToString().Trim();
                    payflow.sale_man = data["sale_man"].ToString().Trim();
                    payflow.counter_no = data["counter_no"].ToString().Trim();
                    // memo is saved untrimmed but trimmed on read, so a save and restore round
                    // trip strips any padding from it.
                    payflow.memo = data["memo"].ToString().Trim();
                    // voucher_no is not trimmed, unlike the other text columns, so any padding
                    // around it is kept.
                    payflow.voucher_no = data["voucher_no"].ToString();
                    payflow.shift_no = data["shift_no"].ToString().Trim();
                    payflow.posid = data["posid"].ToString().Trim();
                    payflow.pay_name = data["pay_name"].ToString().Trim();
                    payflow.convert_amt = Convert.ToDecimal(data["convert_amt"]);
                    payflow.chg_amt = Convert.ToDecimal(data["chg_amt"]);
                    listPayflow.Add(payflow);
                }
                data.Close();
            }
            catch (SQLiteException e)
            {
                // Same handling as GetTempSaleRow: a SQLiteException comes out as a plain
                // Exception holding its message.
                throw new Exception(e.Message);
            }

            return listPayflow;
        }

        /// <summary>
        /// Clears both restore tables once a sale has finished. The two deletes are in one
        /// transaction, so either both tables are emptied or, on failure, neither is.
        /// </summary>
        public void DeleteTempData()
        {
            // The transaction starts before the command is built. One command object is reused for
            // both deletes by changing its text.
            SQLiteTransaction trans = dbPosSale.BeginTransaction();
            SQLiteCommand cmd = new SQLiteCommand();
            try
            {
                // The command is attached to the same connection that owns the transaction begun
                // above.
                cmd.Connection = dbPosSale;

                // Sale lines are cleared first and payment lines second, and both deletes are
                // committed together below.
                cmd.CommandText = "delete from t_cur_saleflow";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "delete from t_cur_payflow";
                cmd.ExecuteNonQuery();

                trans.Commit();
            }
            catch (SQLiteException e)
            {
                // The rollback here runs only when a SQLiteException is caught.
                trans.Rollback();
                // The message means that clearing the power-failure protection data failed.
                throw new Exception("清除掉电保护数据失败!\r\n" + e.Message);
            }
        }
        /// <summary>
        /// Returns a DataTable of every card whose id, number or mobile starts with cardNo and that
        /// is valid today. residual_amt is replaced in each row by a two-decimal string. No tier
        /// discount is applied here.
        /// </summary>
        public DataTable GetListVipCard(string cardNo, bool isSave, string vipAccDctType)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.AppendFormat("select b.type_name, b.sale_way, b.price_type, b.saving_flag, b.discount,a.card_id,a.card_no,a.card_type,a.use_num,a.consum_count,a.acc_num,a.dec_num,a.now_acc_num,");

            strSQL.AppendFormat("a.use_num,a.vip_name,a.card_status,a.bth_flag,a.birthday,a.vip_end_date,a.vip_tel,a.company,a.memo,a.residual_amt,a.pass as card_pass,a.mobile,a.favor,");
            strSQL.AppendFormat("a.homeplace,a.reg_place,a.live_place ");
            // The tables are joined in the WHERE clause, so a card whose card_type has no row in
            // t_rm_vip_type is never returned.
            strSQL.AppendFormat(" from t_rm_vip_info a,t_rm_vip_type b ");
            // Matches on a prefix of the card id, card number or mobile, so one input can return
            // several cards. Single quotes are doubled because the value is formatted into the SQL
            // text.
            strSQL.AppendFormat(" where b.type_id = a.card_type and (a.card_id like '{0}%' or a.card_no like '{0}%' or a.mobile like '{0}%') ", (cardNo ?? "").Replace("'", "''"));
            if (isSave)
            {
                // A stored-value lookup needs a saving-enabled type and today within the saving
                // period. Otherwise today must fall within the membership period. Both use local
                // time.
                strSQL.AppendFormat(" and b.saving_flag='1' and date(a.sav_start_date) <= date('now','localtime') and date(a.sav_end_date)>=date('now','localtime') ");
            }
            else
            {
                // date() drops the time part on both sides, so a card whose vip_end_date is today
                // still matches.
                strSQL.AppendFormat(" and date(a.vip_start_date) <= date('now','localtime') and date(a.vip_end_date) >=date('now','localtime') ");
            }

            // The query runs on the item connection. A null table is returned unchanged.
            DataTable dt = dbPosItem.GetData(strSQL.ToString());
            if (dt != null)
            {
                // Each row's balance is rewritten in place, so the caller gets display text in
                // residual_amt and not the stored encrypted value.
                foreach (DataRow rows in dt.Rows)
                {
                    if (Object.Equals(rows["residual_amt"], null) || Object.Equals(rows["residual_amt"], DBNull.Value)
                     || string.IsNullOrEmpty(rows["residual_amt"].ToString()))
                    {
                        rows["residual_amt"] = "0.00";
                    }
                    else
                    {
                        // Stored balances are encrypted and scaled by 10000. For example, a
                        // decrypted value of 1234500 shows as "123.45". A missing or empty balance
                        // shows as "0.00".
                        decimal dcamt = Convert.ToDecimal(Gfunc.Decrypt(rows["residual_amt"].ToString()));
                        // ToString("0.00") rounds to two places, so a decrypted 1234567 gives
                        // 123.4567, which shows as "123.46". The current culture's decimal
                        // separator is used.
                        rows["residual_amt"] = (dcamt / (decimal)10000.00).ToString("0.00");
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Looks up one card by exact card_id with the same validity filters as GetListVipCard and
        /// decodes its balance. When vipAccDctType is not empty, it also applies the tier discount
        /// from t_rm_vip_discount to the first row.
        /// </summary>
        public DataTable GetSingleVipCard(string cardId, bool isSave, string vipAccDctType)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.AppendFormat("select b.type_name, b.sale_way, b.price_type, b.saving_flag, b.discount,a.card_id,a.card_no,a.card_type,a.use_num,a.consum_count,a.acc_num,a.dec_num,a.now_acc_num,");
            strSQL.AppendFormat("a.use_num,a.vip_name,a.card_status,a.bth_flag,a.birthday,a.vip_end_date,a.vip_tel,a.company,a.memo,a.residual_amt,a.pass as card_pass,a.mobile,a.favor,");
            strSQL.AppendFormat("a.homeplace,a.reg_place,a.live_place ");
            strSQL.AppendFormat(" from t_rm_vip_info a,t_rm_vip_type b ");
            // An exact match on card_id. A null cardId becomes '' and matches only a card whose id
            // is empty.
            strSQL.AppendFormat(" where b.type_id = a.card_type and (a.card_id='{0}') ", (cardId ?? "").Replace("'", "''"));
            if (isSave)
            {
                // The stored-value filters are the same as in GetListVipCard. Cards of a type
                // without saving_flag '1' are left out entirely.
                strSQL.AppendFormat(" and b.saving_flag='1' and date(a.sav_start_date) <= date('now','localtime') and date(a.sav_end_date) >=date('now','localtime') ");
            }
            else
            {
                strSQL.AppendFormat(" and date(a.vip_start_date) <= date('now','localtime') and date(a.vip_end_date) >=date('now','localtime') ");
            }

            // With no matching card, both the balance step and the tier step are skipped, and the
            // empty or null table is returned as it is.
            DataTable dt = dbPosItem.GetData(strSQL.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {

                if (Object.Equals(dt.Rows[0]["residual_amt"], null) || Object.Equals(dt.Rows[0]["residual_amt"], DBNull.Value)
                     || string.IsNullOrEmpty(dt.Rows[0]["residual_amt"].ToString()))
                {
                    dt.Rows[0]["residual_amt"] = "0.00";
                }
                else
                {
                    // Only the first row is decoded. card_id is compared with '=', so at most one
                    // card is expected.
                    decimal dcamt = Convert.ToDecimal(Gfunc.Decrypt(dt.Rows[0]["residual_amt"].ToString()));
                    dt.Rows[0]["residual_amt"] = (dcamt / (decimal)10000.00).ToString("0.00");
                }

            }
            //根据会员累计金额获得该会员的折扣率
            if (dt != null && dt.Rows.Count > 0 && vipAccDctType != "")
            {
                StringBuilder strBld = new StringBuilder();
                // The card type is quoted with doubled single quotes because it is put straight
                // into the SQL text and not passed as a parameter.
                strBld.AppendFormat("select vip_type,acc_num,acc_disc from t_rm_vip_discount where vip_type='{0}' ", dt.Rows[0]["card_type"].ToString().Replace("'", "''"));
                //积分还是累计金额，取的小于当前积分的，最大值
                if (vipAccDctType.Equals("0"))
                {
                    // now_acc_num and acc_num are put into the SQL as raw text. An empty value
                    // leaves "acc_num <= " with nothing after it, and the query fails.
                    strBld.AppendFormat(" and acc_num <= {0} ", dt.Rows[0]["now_acc_num"].ToString());
                }
                else
                {
                    // Any mode other than "0", including an unknown one, compares tiers against
                    // the lifetime acc_num.
                    strBld.AppendFormat(" and acc_num <= {0} ", dt.Rows[0]["acc_num"].ToString());
                }
                // Taking the highest threshold not above the member's total picks one tier. For
                // example, with tiers at 0, 500 and 1000 and a total of 750, the 500 row is
                // chosen.
                strBld.Append(" order by acc_num desc limit 1 ");
                // The tier table is read on the item connection, like the card itself.
                DataTable dtAccDct = dbPosItem.GetData(strBld.ToString());

                if (dtAccDct != null && dtAccDct.Rows.Count > 0)
                {
                    // acc_disc is parsed from its text. A NULL acc_disc becomes "", and
                    // Convert.ToDecimal throws on an empty string.
                    decimal accDct = Convert.ToDecimal(dtAccDct.Rows[0]["acc_disc"].ToString());
                    // A tier discount replaces the type discount only when it is lower. A lower
                    // rate is taken as the better price, so a tier never raises what the card
                    // already gives.
                    if (accDct < Convert.ToDecimal(dt.Rows[0]["discount"].ToString()))
                    {
                        // Only the first row's discount column is changed, and only when the tier
                        // rate is lower.
                        dt.Rows[0]["discount"] = accDct;
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// 取得会员基本信息
        /// </summary>
        public t_rm_vip_info GetVipCardInfo(string cardNo, string vipAccDctType)
        {
            // The card id is bound as a parameter, so it is not quoted into the SQL. The date
            // filter added below is appended to this text before the query runs.
            string strSQL = "select b.type_name, b.sale_way, b.price_type, b.saving_flag, b.discount, " +
                            "a.card_id,a.card_no,a.card_type, a.acc_num, a.dec_num, a.use_num, " +
                            " a.vip_name, a.card_status, a.bth_flag, a.birthday,a.vip_end_date" +
                            " from t_rm_vip_info a,t_rm_vip_type b " +
                            " where b.type_id = a.card_type and a.card_id = @cardNo";
            object objRetVal = null;
            // vip stays null unless a valid card row is read, and null is what callers get for an
            // unknown or expired card.
            t_rm_vip_info vip = null;

            // The card must be valid today. The start date is compared with the end of today and
            // the end date with the start of today, so a card starting or ending today still
            // matches.
            strSQL += " and a.vip_start_date <= strftime('%Y-%m-%d 23:59:59', 'now','localtime') and a.vip_end_date >= strftime('%Y-%m-%d 00:00:00', 'now','localtime')";
            try
            {
                SQLiteDataReader data = dbPosItem.QueryReader(strSQL, new SQLiteParameter("@cardNo", cardNo));
                // Only the first row is read. card_id is unique in the filter, so at most one row
                // is expected.
                if (data.Read())
                {
                    vip = new t_rm_vip_info();
                    // card_id is taken from the argument, while the card's own card_no column goes
                    // into card_flowno.
                    vip.card_id = cardNo;
                    vip.card_flowno = data["card_no"].ToString().Trim();
                    vip.card_type = data["card_type"].ToString().Trim();
                    vip.type_name = data["type_name"].ToString().Trim();
                    vip.sale_way = data["sale_way"].ToString().Trim();
                    vip.price_type = data["price_type"].ToString().Trim();
                    vip.saving_flag = data["saving_flag"].ToString().Trim();
                    // discount comes from the card type row and has no null check, so a NULL there
                    // throws.
                    vip.discount = Convert.ToDecimal(data["discount"]);

                    // A NULL acc_num, dec_num or use_num is read as 0, so a new card with no
                    // totals yet gets the lowest tier.
                    objRetVal = data["acc_num"];
                    if (object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value))
                        vip.acc_num = 0;
                    else
                        vip.acc_num = Convert.ToInt32(objRetVal);

                    objRetVal = data["dec_num"];
                    if (object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value))
                        vip.dec_num = 0;
                    else
                        vip.dec_num = Convert.ToInt32(objRetVal);

                    objRetVal = data["use_num"];
                    if (object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value))
                        vip.use_num = 0;
                    else
                        vip.use_num = Convert.ToInt32(objRetVal);

                    objRetVal = data["vip_name"];
                    if (object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value))
                        vip.vip_name = "";
                    else
                        vip.vip_name = objRetVal.ToString().Trim();
                    // card_status must be a single character, otherwise Convert.ToChar throws.
                    vip.card_status = Convert.ToChar(data["card_status"]);

                    objRetVal = data["birthday"];
                    // A missing birthday leaves the model's default value.
                    if (!(object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value)))
                        vip.birthday = Convert.ToDateTime(objRetVal);

                    vip.bth_flag = data["bth_flag"].ToString().Trim();
                }

                data.Close();
            }
            catch (SQLiteException e)
            {
                throw new Exception(e.Message);
            }

            // The tier lookup runs only when a card was found. vipAccDctType must not be null,
            // because Equals is called on it.
            if (vip != null)
            {
                //根据会员累计金额获得该会员的折扣率
                strSQL = "select acc_disc from t_rm_vip_discount where vip_type = @vipType";
                // Mode "0" uses remain_num, which the model derives from acc_num less dec_num.
                // Other modes use acc_num.
                if (vipAccDctType.Equals("0"))
                {
                    // Unlike GetSingleVipCard, an empty vipAccDctType is not skipped. It falls
                    // into the acc_num branch. The number is appended as text, which is safe to do
                    // here because remain_num is numeric.
                    strSQL += " and acc_num <= " + vip.remain_num;
                }
                else
                {
                    strSQL += " and acc_num <= " + vip.acc_num;
                }
                // The tiers are sorted by threshold, highest first, so limit 1 keeps the highest
                // one at or below the member's total.
                strSQL += " order by acc_num desc limit 1";
                try
                {
                    // The card type is bound as a parameter. The result is the acc_disc value of
                    // the chosen tier row.
                    objRetVal = dbPosItem.GetObjectSingle(strSQL, new SQLiteParameter("@vipType", vip.card_type));
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
                // With no tier reached, the result is null or DBNull and the type discount stays
                // as it is.
                if (!Object.Equals(objRetVal, null) && !Object.Equals(objRetVal, DBNull.Value))
                {
                    decimal accDct = Convert.ToDecimal(objRetVal);
                    // A tier only ever lowers the discount rate. A tier rate of 0.95 against a
                    // type rate of 0.9 is ignored.
                    if (accDct < vip.discount)
                    {
                        vip.discount = accDct;
                    }
                }
            }
            // Returns null when the card is missing or not valid today.
            return vip;
        }
        /// <summary>
        /// 获得会员的详细信息（用于支付显示头信息）
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public t_rm_vip_info GetVipCardInfo(string cardNo, bool isRemote)
        {
            // Unlike the other overload, this query has no validity-date filter, so an expired
            // card is still returned. No tier discount is applied, and card_flowno is not set.
            string strSQL = "select b.type_name, b.sale_way, b.price_type, b.saving_flag, b.discount, " +
                            "a.card_type, a.acc_num, a.dec_num, a.use_num,a.pass as card_pass, a.vip_name, a.card_status, a.bth_flag, " +
                            "a.birthday,a.vip_end_date,a.favor,a.vip_tel,a.mobile,a.residual_amt " +
                            " from t_rm_vip_info a,t_rm_vip_type b " +
                            " where b.type_id = a.card_type and a.card_id = @cardNo";
            object objRetVal = null;
            t_rm_vip_info vip = null;

            try
            {
                SQLiteDataReader data = dbPosItem.QueryReader(strSQL, new SQLiteParameter("@cardNo", cardNo));
                // Only the first row is used, with the same null handling as the other overload.
                if (data.Read())
                {
                    vip = new t_rm_vip_info();
                    vip.card_id = cardNo;
                    vip.card_type = data["card_type"].ToString().Trim();
                    vip.type_name = data["type_name"].ToString().Trim();
                    vip.sale_way = data["sale_way"].ToString().Trim();
                    vip.price_type = data["price_type"].ToString().Trim();
                    vip.saving_flag = data["saving_flag"].ToString().Trim();
                    // A NULL discount on the card type throws here, as it does in the other
                    // overload.
                    vip.discount = Convert.ToDecimal(data["discount"]);

                    objRetVal = data["acc_num"];
                    if (object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value))
                        vip.acc_num = 0;
                    else
                        vip.acc_num = Convert.ToInt32(objRetVal);

                    objRetVal = data["dec_num"];
                    if (object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value))
                        vip.dec_num = 0;
                    else
                        vip.dec_num = Convert.ToInt32(objRetVal);

                    objRetVal = data["use_num"];
                    if (object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value))
                        vip.use_num = 0;
                    else
                        vip.use_num = Convert.ToInt32(objRetVal);

                    objRetVal = data["vip_name"];
                    if (object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value))
                        vip.vip_name = "";
                    else
                        vip.vip_name = objRetVal.ToString().Trim();
                    // card_status must be exactly one character, otherwise Convert.ToChar throws.
                    vip.card_status = Convert.ToChar(data["card_status"]);

                    objRetVal = data["birthday"];
                    if (!(object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value)))
                        vip.birthday = Convert.ToDateTime(objRetVal);

                    vip.bth_flag = data["bth_flag"].ToString().Trim();

                }

                data.Close();
            }
            catch (SQLiteException e)
            {
                throw new Exception(e.Message);
            }

            // Returns null only when no card has this card_id.
            return vip;
        }
        /// <summary>
        /// 途径查看会员，用于扣料前一些限制操作
        /// </summary>
        /// <param name="whereVar"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<t_rm_vip_info> GetVipCardInfoByOthers(string whereVar, int type)
        {
            // Searches the member table on one field, chosen by type. Each match comes back with
            // only its card id, name, phone, mobile and ID number filled in.
            string strSQL = " select card_id,vip_name,vip_tel,mobile,social_id from t_rm_vip_info ";
            string strWhere = string.Empty;
            // whereVar is bound as a parameter, and no wildcards are added here. A value without
            // '%' is therefore an exact match, which SQLite's LIKE makes case-insensitive for
            // ASCII letters.
            switch (type)
            {
                case 1:
                    //姓名
                    strWhere = " where vip_name like @whereVar ";
                    break;
                case 2:
                    //手机
                    strWhere = " where (vip_tel is not null and vip_tel like @whereVar) or (mobile is not null and mobile like @whereVar) ";
                    break;
                // Any type other than 1 or 2 searches by ID number.
                default:
                    //身份证
                    strWhere = " where social_id like @whereVar  ";
                    break;
            }
            strSQL += strWhere;

            object objRetVal = null;
            // An empty list is returned when nothing matches.
            List<t_rm_vip_info> listvip = new List<t_rm_vip_info>(); ;

            try
            {
                SQLiteDataReader data = dbPosItem.QueryReader(strSQL, new SQLiteParameter("@whereVar", whereVar));
                while (data.Read())
                {
                    t_rm_vip_info vip = new t_rm_vip_info();
                    // A NULL card_id, phone, mobile or ID number becomes "", because
                    // DBNull.ToString() gives an empty string.
                    vip.card_id = data["card_id"].ToString().Trim();
                    vip.vip_tel = data["vip_tel"].ToString().Trim();
                    vip.mobile = data["mobile"].ToString().Trim();
                    vip.social_id = data["social_id"].ToString().Trim();

                    objRetVal = data["vip_name"];
                    if (object.Equals(objRetVal, null) || object.Equals(objRetVal, DBNull.Value))
                        vip.vip_name = "";
                    else
                        vip.vip_name = objRetVal.ToString().Trim();

                    listvip.Add(vip);
                }
                data.Close();
            }
            catch (SQLiteException e)
            {
                // SQLite errors are rewrapped as a plain Exception, as in the other readers.
                throw new Exception(e.Message);
            }

            return listvip;
        }
        #endregion
    }
}
