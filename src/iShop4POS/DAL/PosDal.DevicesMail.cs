/*
 * Data access for the partial PosDal class over two SQLite connections. dbPosItem holds
 * member-card flags, mail messages and the receipt-printer and customer-display settings;
 * dbPosSale holds per-day cash-drawer counters, stored-value recharge flow rows, and transactions
 * that callers manage themselves. Read methods copy columns one by one into model objects, and
 * write methods use parameterized commands and report success from the affected-row count.
 * OpenCashBoxNumberAdd writes the counter and GetOpenCashBoxNumber reads it, both keyed by a
 * yyyy-MM-dd day string and a cashier id. CheckNewMailMsg and GetMailMsgInfo share one three-day,
 * com_flag '0' filter, and UpdateMailMsgInfo then sets com_flag '1' on every pending row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using iShop4POS.MODEL;

namespace iShop4POS.DAL
{
    public partial class PosDal :DalBase
    {
        #region 会员卡会员数据

        /// <summary>
        /// Sets com_flag to '1' on every member row with the given card id. Returns true when at
        /// least one row changed and false when no row has that id. Any exception is rethrown to
        /// the caller.
        /// </summary>
        public bool UpdateComFlag(string cardID)
        {
            try
            {
                string sql = "update t_rm_vip_info set com_flag='1' where card_id = @cardId ";
                return dbPosItem.ExecuteSql(sql,
                                            new SQLiteParameter[] {
                                                new SQLiteParameter("@cardId", cardID)
                                            }) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 收银机钱箱数据
        /// <summary>
        /// 累计每天开钱箱次数
        /// </summary>
        public void OpenCashBoxNumberAdd(string cashierId)
        {
            // Declared outside the try so that both catch blocks can roll back whatever
            // transaction was opened.
            SQLiteTransaction tran = null;
            try
            {
                // The day key is today's date as yyyy-MM-dd, so each cashier has at most one
                // counter row per day. GetOpenCashBoxNumber must build the same string format to
                // find the row.
                string sql = "select count(1) from t_rm_opendrawer_number where oper_date = '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and cashier_id = @cashierId";
                // The count and the insert or update that follows share one transaction, so both
                // statements commit together or neither does.
                tran = dbPosSale.BeginTransaction();

                SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
                // The command must be attached to the open transaction before it runs on
                // dbPosSale.
                cmd.Transaction = tran;
                cmd.Parameters.Add(new SQLiteParameter("@cashierId", cashierId));
                object objResult = cmd.ExecuteScalar();
                // A count of 0 means the cashier has no row for today yet. Example: the first
                // drawer open of the day inserts number 1, and a third open raises an existing row
                // from 2 to 3.
                if (Convert.ToInt32(objResult) == 0)
                {
                    sql = "Insert into t_rm_opendrawer_number (oper_date,cashier_id,number) Values ('" + DateTime.Now.ToString("yyyy-MM-dd") + "', @cashierId, 1)";
                }
                else
                {
                    sql = "Update t_rm_opendrawer_number set number = number + 1  where oper_date = '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and cashier_id = @cashierId";
                }
                // A new command is built for the second statement, so the @cashierId parameter has
                // to be added again.
                cmd = new SQLiteCommand(sql, dbPosSale);
                cmd.Transaction = tran;
                cmd.Parameters.Add(new SQLiteParameter("@cashierId", cashierId));
                cmd.ExecuteNonQuery();

                tran.Commit();
            }
            catch (SQLiteException ex)
            {
                // tran is still null if BeginTransaction itself failed, and then there is nothing
                // to roll back.
                if (tran != null)
                {
                    tran.Rollback();
                }
                // SQLite errors reach the caller as a plain Exception that carries only the
                // message.
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    tran.Rollback();
                }
                throw ex;
            }
        }

        /// <summary>
        /// 取得某天当前收银员开钱箱的累计次数
        /// </summary>
        public int GetOpenCashBoxNumber(string cashierId, DateTime date)
        {
            try
            {
                // Reads the counter row that OpenCashBoxNumberAdd wrote for this cashier on the
                // given day. Only the calendar date of the date argument is used; its time of day
                // is ignored.
                string sql = "select number from t_rm_opendrawer_number where oper_date = '" + date.ToString("yyyy-MM-dd") + "' and cashier_id = @cashierId";
                SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);

                cmd.Parameters.Add(new SQLiteParameter("@cashierId", cashierId));
                object objResult = cmd.ExecuteScalar();
                // ExecuteScalar returns null when no row matches, so a day on which the drawer was
                // never opened gives 0 rather than an error.
                if (object.Equals(objResult, null) || object.Equals(objResult, DBNull.Value))
                {
                    return 0;
                }
                return Convert.ToInt32(objResult);
            }
            catch (SQLiteException ex)
            {
                // Only SQLite errors are rewrapped. Other exceptions, such as a failed conversion
                // of the stored number, propagate unchanged.
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region 数据库操作及往来帐功能

        #region  开启事务
        /// <summary>
        /// 开启事务
        /// <param name="objTrans"></param>
        /// </summary>
        /// <returns></returns>
        public bool BeginSQLTrans(ref IDbTransaction objTrans)
        {
            // Opens a transaction on dbPosSale and hands it out through the ref parameter. The
            // caller then owns it and must commit or roll it back. The method always returns true
            // when BeginTransaction does not throw.
            objTrans = dbPosSale.BeginTransaction();
            return true;
        }
        #endregion
        #endregion

        #region 购物卡数据

        /// <summary>
        /// Writes one recharge row to t_rm_payflow on dbPosSale, outside any transaction. It
        /// returns true when the row is inserted.
        /// </summary>
        public bool SavCardAddAmtByRMB(string branchNo, string cashierNO, string shiftNumber, string flowNO, string cardId, decimal payAmt)
        {
            //进行充值日志的数据
            try
            {
                // The literals fix flow_id at 1, pay_way 'CZ', sell_way 'A', currency 'RMB' at
                // rate 1, and com_flag '1'. Sale and pay amount both come from payAmt, so a
                // recharge of 100 stores 100 in both columns.
                string insSql = "insert into t_rm_payflow(flow_no,flow_id,card_id,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,shift_no,com_flag) values(@flowNO,1,@cardId,@saleAmount,@branchNo,'CZ','A','RMB',1,@payAmount,@operDate,@cashierNo,@memo,@shiftNo,'1')";
                SQLiteCommand cmd = new SQLiteCommand(insSql, dbPosSale);
                SQLiteParameter[] parm = {new SQLiteParameter("@flowNO", flowNO),
                                          new SQLiteParameter("@cardId", cardId),
                                          new SQLiteParameter("@saleAmount", payAmt),
                                          new SQLiteParameter("@payAmount", payAmt),
                                          new SQLiteParameter("@branchNo", branchNo),
                                          new SQLiteParameter("@operDate", DateTime.Now),
                                          new SQLiteParameter("@cashierNo", cashierNO),
                                          new SQLiteParameter("@memo", "储值卡充值"),
                                          new SQLiteParameter("@shiftNo", shiftNumber)
                                          };
                cmd.Parameters.AddRange(parm);
                int iRowsAffect = cmd.ExecuteNonQuery();
                //释放参数
                parm = null;

                // The command is disposed only on the success path. If ExecuteNonQuery throws, the
                // exception goes to the catch before this line runs.
                cmd.Dispose();
                cmd = null;
                return iRowsAffect > 0;

            }
            catch (Exception ex)
            {
                throw ex;
            } 
        }

        #endregion
        #region 邮件消息数据
        /// <summary>
        /// 检查是否有新的邮件信息
        /// </summary>
        /// <returns></returns>
        public int CheckNewMailMsg()
        {
            try
            {
                int iRows = 0;
                object objData = null;
                // Counts unsent messages with com_flag '0' that were stamped no earlier than the
                // cutoff date. This must stay in step with the filter in GetMailMsgInfo, so that
                // the count matches the list that is later shown.
                string strSQL = "select count(flow_id) from t_sys_mailmsg_info where oper_date>=@oper_date and com_flag='0' order by oper_date desc";
                SQLiteParameter[] arrPara ={
                                   new SQLiteParameter("@oper_date",System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).AddDays(-3))
                              };
                objData = dbPosItem.GetObjectSingle(strSQL, arrPara);
                arrPara = null;
                // A null or DBNull scalar leaves the result at 0.
                if (!object.Equals(objData, null) && !object.Equals(objData, DBNull.Value))
                    iRows = System.Convert.ToInt32(objData);
                objData = null;
                return iRows;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 取得消息信息
        /// </summary>
        /// <returns></returns>
        public List<t_sys_mailmsg_info> GetMailMsgInfo()
        {
            try
            {
                List<t_sys_mailmsg_info> mailMsgList = new List<t_sys_mailmsg_info>();
                // Same window and com_flag '0' filter as CheckNewMailMsg. Rows come back newest
                // first.
                string strSQL = "select msg_subject,msg_detail,oper_date from t_sys_mailmsg_info where oper_date>=@oper_date and com_flag='0' order by oper_date desc";
                SQLiteParameter[] arrPara ={
                                   new SQLiteParameter("@oper_date",System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).AddDays(-3))
                              };

                // The reader is opened on dbPosItem and has to be closed after reading.
                SQLiteDataReader sqlReader = dbPosItem.QueryReader(strSQL, arrPara);
                arrPara = null;
                // When no message matches, the loop is skipped and an empty list is returned,
                // never null.
                if (sqlReader.HasRows)
                {
                    while (sqlReader.Read())
                    {
                        t_sys_mailmsg_info mailMsgInfo = new t_sys_mailmsg_info();
                        mailMsgInfo.msg_subject = sqlReader["msg_subject"].ToString();
                        mailMsgInfo.msg_detail = sqlReader["msg_detail"].ToString();
                        // oper_date must convert to DateTime. A value that cannot be converted
                        // throws, and the caller gets no list.
                        mailMsgInfo.oper_date = System.Convert.ToDateTime(sqlReader["oper_date"]);
                        mailMsgList.Add(mailMsgInfo);
                    }
                }
                sqlReader.Close();
                return mailMsgList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 修改消息传送标志
        /// </summary>
        /// <returns></returns>
        public bool UpdateMailMsgInfo()
        {
            try
            {
                // Marks every pending message as sent, whatever its date. That includes messages
                // older than the three-day window used by the two read methods.
                string strSQL = "update t_sys_mailmsg_info set com_flag='1' where com_flag='0'";
                // Returns false when there was no pending message to mark.
                return dbPosItem.ExecuteSql(strSQL) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion 邮件消息数据

        #region 小票打印机设置
        /// <summary>
        /// Builds one t_sys_pos_printer per row of the printer table, in the order SQLite returns
        /// them. An empty table gives an empty list.
        /// </summary>
        public List<t_sys_pos_printer> GetListPosPrinter()
        {
            List<t_sys_pos_printer> printerList = new List<t_sys_pos_printer>();
            string strSql = "select * from t_sys_pos_printer";

            try
            {
                // Reads every column of every printer row from dbPosItem.
                SQLiteDataReader sqlRead = dbPosItem.QueryReader(strSql);
                while (sqlRead.Read())
                {
                    t_sys_pos_printer posPrinter = new t_sys_pos_printer();
                    // Text columns are trimmed, except parity, which is kept exactly as stored.
                    posPrinter.dev_name = sqlRead["dev_name"].ToString().Trim();
                    // Convert.ToInt16 and Convert.ToInt32 throw when a column is NULL or not
                    // numeric. That error is not a SQLiteException, so it escapes the catch below
                    // unchanged.
                    posPrinter.dev_std = Convert.ToInt16(sqlRead["dev_std"]);
                    posPrinter.port_type = sqlRead["port_type"].ToString().Trim();
                    posPrinter.baudrate = Convert.ToInt32(sqlRead["baudrate"]);
                    posPrinter.parity = sqlRead["parity"].ToString();
                    posPrinter.databit = Convert.ToInt16(sqlRead["databit"]);
                    posPrinter.stopbit = Convert.ToInt16(sqlRead["stopbit"]);
                    posPrinter.flag_dtr = Convert.ToInt16(sqlRead["flag_dtr"]);
                    posPrinter.flag_rts = Convert.ToInt16(sqlRead["flag_rts"]);
                    posPrinter.printer_hz = sqlRead["printer_hz"].ToString().Trim();
                    posPrinter.printer_type = Convert.ToInt16(sqlRead["printer_type"]);
                    posPrinter.printer_delay = Convert.ToInt32(sqlRead["printer_delay"]);
                    // printer_init is not read here, unlike in GetPosPrinter, so items in this
                    // list keep whatever value the model gives that field by default.
                    posPrinter.printer_big = sqlRead["printer_big"].ToString().Trim();
                    posPrinter.printer_cut = sqlRead["printer_cut"].ToString().Trim();
                    printerList.Add(posPrinter);
                }
                sqlRead.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return printerList;
        }

        /// <summary>
        /// 取单个小票打印机
        /// </summary>
        /// <returns></returns>
        public t_sys_pos_printer GetPosPrinter(string prinerName)
        {
            // Stays null when no printer has the requested name, so callers must check for null.
            t_sys_pos_printer posPrinter = null;
            string strSql = "select * from t_sys_pos_printer where dev_name = @devName";
            try
            {
                SQLiteDataReader sqlRead = dbPosItem.QueryReader(strSql,
                                                                 new SQLiteParameter[] {
                                                                      new SQLiteParameter("@devName",prinerName)
                                                                 });
                // Only the first matching row is read. Any further rows with the same dev_name are
                // ignored.
                if (sqlRead.Read())
                {
                    posPrinter = new t_sys_pos_printer();
                    posPrinter.dev_name = sqlRead["dev_name"].ToString().Trim();
                    posPrinter.dev_std = Convert.ToInt16(sqlRead["dev_std"]);
                    posPrinter.port_type = sqlRead["port_type"].ToString().Trim();
                    posPrinter.baudrate = Convert.ToInt32(sqlRead["baudrate"]);
                    posPrinter.parity = sqlRead["parity"].ToString();
                    posPrinter.databit = Convert.ToInt16(sqlRead["databit"]);
                    posPrinter.stopbit = Convert.ToInt16(sqlRead["stopbit"]);
                    posPrinter.flag_dtr = Convert.ToInt16(sqlRead["flag_dtr"]);
                    posPrinter.flag_rts = Convert.ToInt16(sqlRead["flag_rts"]);
                    posPrinter.printer_hz = sqlRead["printer_hz"].ToString().Trim();
                    posPrinter.printer_type = Convert.ToInt16(sqlRead["printer_type"]);
                    posPrinter.printer_delay = Convert.ToInt32(sqlRead["printer_delay"]);
                    // This single-printer read also fills printer_init, which the list method
                    // skips.
                    posPrinter.printer_init = sqlRead["printer_init"].ToString().Trim();
                    posPrinter.printer_big = sqlRead["printer_big"].ToString().Trim();
                    posPrinter.printer_cut = sqlRead["printer_cut"].ToString().Trim();
                }
                sqlRead.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return posPrinter;
        }

        /// <summary>
        /// Inserts one printer row with all fifteen columns, bound by name. There is no try/catch,
        /// so SQLite errors reach the caller as they are.
        /// </summary>
        public bool AddPosPrinter(t_sys_pos_printer printer)
        {
            string strSql = "insert into t_sys_pos_printer(" +
                "dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,flag_dtr,flag_rts,printer_hz,printer_type,printer_delay,printer_init,printer_big,printer_cut" +
                ") values (" +
                "@dev_name,@dev_std,@port_type,@baudrate,@parity,@databit,@stopbit,@flag_dtr,@flag_rts,@printer_hz,@printer_type,@printer_delay,@printer_init,@printer_big,@printer_cut)";
            int ret = dbPosItem.ExecuteSql(strSql,
                                           new SQLiteParameter[] {
                                             new SQLiteParameter("@dev_name",printer.dev_name),
                                             new SQLiteParameter("@dev_std",printer.dev_std),
                                             new SQLiteParameter("@port_type",printer.port_type),
                                             new SQLiteParameter("@baudrate",printer.baudrate),
                                             new SQLiteParameter("@parity",printer.parity.ToString()),
                                             new SQLiteParameter("@databit",printer.databit),
                                             new SQLiteParameter("@stopbit",printer.stopbit),
                                             new SQLiteParameter("@flag_dtr",printer.flag_dtr),
                                             new SQLiteParameter("@flag_rts",printer.flag_rts),
                                             new SQLiteParameter("@printer_hz",printer.printer_hz),
                                             new SQLiteParameter("@printer_type",printer.printer_type),
                                             new SQLiteParameter("@printer_delay",printer.printer_delay),
                                             new SQLiteParameter("@printer_init",printer.printer_init),
                                             new SQLiteParameter("@printer_big",printer.printer_big),
                                             new SQLiteParameter("@printer_cut",printer.printer_cut)
                                          });
            // True when the row was inserted.
            return ret > 0 ? true : false;
        }

        /// <summary>
        /// dev_name acts as the key. Every other column except dev_std is overwritten from the
        /// passed object, so dev_std cannot be changed through this method.
        /// </summary>
        public bool UpdatePosPrinter(t_sys_pos_printer printer)
        {
            string strSql = "update t_sys_pos_printer set port_type = @port_type,baudrate = @baudrate,parity = @parity,databit = @databit,stopbit = @stopbit,flag_dtr = @flag_dtr,flag_rts = @flag_rts,printer_hz = @printer_hz,printer_type = @printer_type,printer_delay = @printer_delay,printer_init = @printer_init,printer_big = @printer_big,printer_cut = @printer_cut where dev_name = @dev_name";
            int ret = dbPosItem.ExecuteSql(strSql,
                                           new SQLiteParameter[] {
                                             new SQLiteParameter("@dev_name",printer.dev_name),
                                             new SQLiteParameter("@port_type",printer.port_type),
                                             new SQLiteParameter("@baudrate",printer.baudrate),
                                             new SQLiteParameter("@parity",printer.parity),
                                             new SQLiteParameter("@databit",printer.databit),
                                             new SQLiteParameter("@stopbit",printer.stopbit),
                                             new SQLiteParameter("@flag_dtr",printer.flag_dtr),
                                             new SQLiteParameter("@flag_rts",printer.flag_rts),
                                             new SQLiteParameter("@printer_hz",printer.printer_hz),
                                             new SQLiteParameter("@printer_type",printer.printer_type),
                                             new SQLiteParameter("@printer_delay",printer.printer_delay),
                                             new SQLiteParameter("@printer_init",printer.printer_init),
                                             new SQLiteParameter("@printer_big",printer.printer_big),
                                             new SQLiteParameter("@printer_cut",printer.printer_cut)
                                          });
            // False when no printer row has that dev_name.
            return ret > 0 ? true : false;
        }

        /// <summary>
        /// Deletes printer rows by the dev_name of the passed object. Only dev_name is used; the
        /// other fields are ignored.
        /// </summary>
        public bool DelPosPrinter(t_sys_pos_printer printer)
        {
            string strSql = "delete from t_sys_pos_printer where dev_name = @devName";
            int ret = dbPosItem.ExecuteSql(strSql,
                                           new SQLiteParameter[] {
                                             new SQLiteParameter("@devName",printer.dev_name.ToString())
                                          });
            // Success means exactly one row was removed. With no match, or with several rows
            // sharing the name, the method returns false even though several rows were still
            // deleted.
            if (ret != 1)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 客显设置
        /// <summary>
        /// Builds one t_sys_pos_display per row of the customer-display table. An empty table gives
        /// an empty list.
        /// </summary>
        public List<t_sys_pos_display> GetListPosDisplay()
        {
            List<t_sys_pos_display> displayList = new List<t_sys_pos_display>();
            string strSql = "select * from t_sys_pos_display";

            try
            {
                // Reads every column of every display row from dbPosItem.
                SQLiteDataReader sqlRead = dbPosItem.QueryReader(strSql);
                while (sqlRead.Read())
                {
                    t_sys_pos_display posDisplay = new t_sys_pos_display();
                    posDisplay.dev_name = sqlRead["dev_name"].ToString().Trim();
                    posDisplay.dev_std = Convert.ToInt16(sqlRead["dev_std"]);
                    posDisplay.port_type = sqlRead["port_type"].ToString().Trim();
                    posDisplay.baudrate = Convert.ToInt32(sqlRead["baudrate"]);
                    // Unlike the printer reads, parity is trimmed here.
                    posDisplay.parity = sqlRead["parity"].ToString().Trim();
                    posDisplay.databit = Convert.ToInt16(sqlRead["databit"]);
                    posDisplay.stopbit = Convert.ToInt16(sqlRead["stopbit"]);
                    posDisplay.flag_dtr = Convert.ToInt16(sqlRead["flag_dtr"]);
                    posDisplay.flag_rts = Convert.ToInt16(sqlRead["flag_rts"]);
                    // The numeric columns go through Convert.ToInt16 and Convert.ToInt32, which
                    // throw on NULL or non-numeric values. Those errors are not SQLiteExceptions,
                    // so they are not rewrapped by the catch below.
                    posDisplay.disp_lines = Convert.ToInt16(sqlRead["disp_lines"]);
                    posDisplay.disp_lang = sqlRead["disp_lang"].ToString().Trim();
                    posDisplay.disp_length = Convert.ToInt16(sqlRead["disp_length"]);
                    posDisplay.init_cmd = sqlRead["init_cmd"].ToString().Trim();
                    // The disp_cmd_ columns are copied as trimmed strings without any check of
                    // their content.
                    posDisplay.disp_cmd_10 = sqlRead["disp_cmd_10"].ToString().Trim();
                    posDisplay.disp_cmd_11 = sqlRead["disp_cmd_11"].ToString().Trim();
                    posDisplay.disp_cmd_12 = sqlRead["disp_cmd_12"].ToString().Trim();
                    posDisplay.disp_cmd_20 = sqlRead["disp_cmd_20"].ToString().Trim();
                    posDisplay.disp_cmd_21 = sqlRead["disp_cmd_21"].ToString().Trim();
                    posDisplay.disp_cmd_22 = sqlRead["disp_cmd_22"].ToString().Trim();
                    posDisplay.disp_light = Convert.ToInt16(sqlRead["disp_light"]);
                    posDisplay.disp_black = sqlRead["disp_black"].ToString().Trim();
                    posDisplay.disp_price = sqlRead["disp_price"].ToString().Trim();
                    posDisplay.disp_total = sqlRead["disp_total"].ToString().Trim();
                    posDisplay.disp_paid = sqlRead["disp_paid"].ToString().Trim();
                    posDisplay.disp_chge = sqlRead["disp_chge"].ToString().Trim();
                    // func_sound is read as a number and the three sound commands as text, mapped
                    // field for field like the rest of the row.
                    posDisplay.func_sound = Convert.ToInt16(sqlRead["func_sound"]);
                    posDisplay.sound_cmd1 = sqlRead["sound_cmd1"].ToString().Trim();
                    posDisplay.sound_cmd2 = sqlRead["sound_cmd2"].ToString().Trim();
                    posDisplay.sound_cmd3 = sqlRead["sound_cmd3"].ToString().Trim();

                    displayList.Add(posDisplay);
                }
                sqlRead.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return displayList;
        }

        /// <summary>
        /// 取单个客显
        /// </summary>
        /// <returns></returns>
        public t_sys_pos_display GetPosDisplay(string custDisplayer)
        {
            // Stays null when no display has the requested name.
            t_sys_pos_display posDisplay = null;
            string strSql = "select * from t_sys_pos_display where dev_name = @devName";
            try
            {
                SQLiteDataReader sqlRead = dbPosItem.QueryReader(strSql,
                                                                 new SQLiteParameter[] {
                                                                      new SQLiteParameter("@devName",custDisplayer)
                                                                 });
                // Only the first matching row is read, with the same column mapping as
                // GetListPosDisplay. A change to the columns has to be made in both methods.
                if (sqlRead.Read())
                {
                    posDisplay = new t_sys_pos_display();
                    posDisplay.dev_name = sqlRead["dev_name"].ToString().Trim();
                    posDisplay.dev_std = Convert.ToInt16(sqlRead["dev_std"]);
                    posDisplay.port_type = sqlRead["port_type"].ToString().Trim();
                    posDisplay.baudrate = Convert.ToInt32(sqlRead["baudrate"]);
                    posDisplay.parity = sqlRead["parity"].ToString().Trim();
                    posDisplay.databit = Convert.ToInt16(sqlRead["databit"]);
                    posDisplay.stopbit = Convert.ToInt16(sqlRead["stopbit"]);
                    posDisplay.flag_dtr = Convert.ToInt16(sqlRead["flag_dtr"]);
                    posDisplay.flag_rts = Convert.ToInt16(sqlRead["flag_rts"]);
                    posDisplay.disp_lines = Convert.ToInt16(sqlRead["disp_lines"]);
                    posDisplay.disp_lang = sqlRead["disp_lang"].ToString().Trim();
                    posDisplay.disp_length = Convert.ToInt16(sqlRead["disp_length"]);
                    posDisplay.init_cmd = sqlRead["init_cmd"].ToString().Trim();
                    posDisplay.disp_cmd_10 = sqlRead["disp_cmd_10"].ToString().Trim();
                    posDisplay.disp_cmd_11 = sqlRead["disp_cmd_11"].ToString().Trim();
                    posDisplay.disp_cmd_12 = sqlRead["disp_cmd_12"].ToString().Trim();
                    posDisplay.disp_cmd_20 = sqlRead["disp_cmd_20"].ToString().Trim();
                    posDisplay.disp_cmd_21 = sqlRead["disp_cmd_21"].ToString().Trim();
                    posDisplay.disp_cmd_22 = sqlRead["disp_cmd_22"].ToString().Trim();
                    posDisplay.disp_light = Convert.ToInt16(sqlRead["disp_light"]);
                    posDisplay.disp_black = sqlRead["disp_black"].ToString().Trim();
                    posDisplay.disp_price = sqlRead["disp_price"].ToString().Trim();
                    posDisplay.disp_total = sqlRead["disp_total"].ToString().Trim();
                    posDisplay.disp_paid = sqlRead["disp_paid"].ToString().Trim();
                    posDisplay.disp_chge = sqlRead["disp_chge"].ToString().Trim();
                    posDisplay.func_sound = Convert.ToInt16(sqlRead["func_sound"]);
                    posDisplay.sound_cmd1 = sqlRead["sound_cmd1"].ToString().Trim();
                    posDisplay.sound_cmd2 = sqlRead["sound_cmd2"].ToString().Trim();
                    posDisplay.sound_cmd3 = sqlRead["sound_cmd3"].ToString().Trim();
                }
                sqlRead.Close();
            }
            catch (SQLiteException ex)
            {
                // Only SQLite errors are rewrapped as a plain Exception carrying the message.
                // Conversion errors pass through unchanged.
                throw new Exception(ex.Message);
            }
            return posDisplay;
        }
        #endregion
    }
}
