/*
 * Keeps local POS settings in the SQLite databases and answers sale lookups for the till.
 * AddMostPosFuncKey seeds the function-key table with a fixed set of default key bindings, adding
 * only entries whose func_id is not there yet. SetLocalReadCard writes the card reader port and
 * baud rate into the system settings table through dbPosItem. GetSaleQty, GetSalePrice and
 * GetOrderFlow read ticket and payment rows through the dbPosSale connection, and only
 * GetSalePrice falls back to the server when the local ticket lacks the item. Errors reach the
 * caller as exceptions.
 */
using System;
using System.Data;
using System.Data.SQLite;

using System.Collections.Generic;


using System.Security.Cryptography;

using System.Windows.Forms;
using iShop4POS.MODEL;
using iShop4POS.BLL;
namespace iShop4POS.DAL
{
	/// <summary>
	/// 数据访问 POSDAL
	/// </summary>

	public partial class PosDal : DalBase
	{
        /// <summary>
        /// Returns true on success. Any error from the existence check or the insert is rethrown as
        /// a new Exception that carries only the original message. Running it again does no harm:
        /// rows whose func_id already exists are left untouched, so a key the user has rebound
        /// keeps its own pos_key.
        /// </summary>
        public bool AddMostPosFuncKey()
        {
            try
            {
                // 29 defaults are built. Each one gets the same text for func_name and
                // func_udname, while type, flag and memo keep their field defaults (null, or '\0'
                // for type).
                List<t_rm_function> lstM = new List<t_rm_function>();
                t_rm_function model = new t_rm_function();
                model.func_id = "plu";
                model.func_name = "PLU";
                model.func_udname = "PLU";
                model.pos_key = "enter";
                lstM.Add(model);

                // A fresh instance is needed for every entry. Reusing the previous object would
                // make every list entry point at one model holding only the last values set.
                model = new t_rm_function();
                model.func_id = "can";
                model.func_name = "删除";
                model.func_udname = "删除";
                model.pos_key = "u";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "num";
                model.func_name = "数量";
                model.func_udname = "数量";
                model.pos_key = "*";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "prc";
                model.func_name = "单价";
                model.func_udname = "单价";
                model.pos_key = "w";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "dct";
                model.func_name = "折扣";
                model.func_udname = "折扣";
                model.pos_key = "o";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "zbm";
                model.func_name = "自编码";
                model.func_udname = "自编码";
                model.pos_key = "e";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "dou";
                model.func_name = "营业员";
                model.func_udname = "营业员";
                model.pos_key = "l";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "vip";
                model.func_name = "会员";
                model.func_udname = "会员";
                model.pos_key = "m";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "gdj";
                model.func_name = "挂单";
                model.func_udname = "挂单";
                model.pos_key = "p";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "ret";
                model.func_name = "退货";
                model.func_udname = "退货";
                model.pos_key = "a";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "ord";
                model.func_name = "订货";
                model.func_udname = "订货";
                model.pos_key = "z";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "giv";
                model.func_name = "赠送";
                model.func_udname = "赠送";
                model.pos_key = "s";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "lok";
                model.func_name = "交易查询";
                model.func_udname = "交易查询";
                model.pos_key = "v";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "fjy";
                model.func_name = "非交易收入";
                model.func_udname = "非交易收入";
                model.pos_key = "t";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "dwn";
                model.func_name = "基础数据更新";
                model.func_udname = "基础数据更新";
                model.pos_key = "d";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "yhq";
                model.func_name = "优惠券";
                model.func_udname = "优惠券";
                model.pos_key = "y";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "mem";
                model.func_name = "备注";
                model.func_udname = "备注";
                model.pos_key = "i";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "hkd";
                model.func_name = "港币";
                model.func_udname = "港币";
                model.pos_key = "g";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "usd";
                model.func_name = "美元";
                model.func_udname = "美元";
                model.pos_key = "b";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "opd";
                model.func_name = "开钱箱";
                model.func_udname = "开钱箱";
                model.pos_key = "x";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "tot";
                model.func_name = "结算";
                model.func_udname = "结算";
                model.pos_key = "+";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "fkf";
                model.func_name = "付款方式";
                model.func_udname = "付款方式";
                model.pos_key = ",";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "rmb";
                model.func_name = "人民币";
                model.func_udname = "人民币";
                model.pos_key = "-";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "csc";
                model.func_name = "储值卡";
                model.func_udname = "储值卡";
                model.pos_key = "c";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "sco";
                model.func_name = "积分付款";
                model.func_udname = "积分付款";
                model.pos_key = "f";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "cdt";
                model.func_name = "银行卡";
                model.func_udname = "银行卡";
                model.pos_key = "k";
                lstM.Add(model);              

                model = new t_rm_function();
                model.func_id = "cek";
                model.func_name = "支票";
                model.func_udname = "支票";
                model.pos_key = "j";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "gwq";
                model.func_name = "购物券";
                model.func_udname = "购物券";
                model.pos_key = "=";
                lstM.Add(model);

                model = new t_rm_function();
                model.func_id = "wgt";
                model.func_name = "取重";
                model.func_udname = "取重";
                model.pos_key = "q";
                lstM.Add(model);
                // Check-then-insert for each entry: if only 'wgt' is missing from the table,
                // exactly one row is added and the other 28 are skipped whatever their stored
                // pos_key is.
                foreach (t_rm_function tempModel in lstM)
                {
                    if (isExistPosFuncKey(tempModel.func_id) == false)
                    {
                        AddPosfuncKey(tempModel);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        //更新读卡器端口和波特率
        public void SetLocalReadCard(string rwPort,string rwBaudRate)
        {
            try
            {
                // Both settings go in one command text as two UPDATE statements separated by a
                // semicolon. An UPDATE only changes existing rows, so if either sys_var_id row is
                // absent that value is not saved and no row is created.
                string strSql = "update t_sys_system set sys_var_value = @rwPort where sys_var_id = 'pos_save_Read_Coe';"
                              + "update t_sys_system set sys_var_value = @rwBaudRate where sys_var_id = 'pos_save_Read_s'";
                SQLiteParameter[] parameters = new SQLiteParameter[] {
                    new SQLiteParameter("@rwPort", rwPort),
                    new SQLiteParameter("@rwBaudRate", rwBaudRate)   
                };
                // Runs on dbPosItem, not on the sale database. The port and baud rate are stored
                // as given and are not checked here.
                dbPosItem.ExecuteSql(strSql, parameters);			
                parameters = null;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }

        //获得本地销售小票已售数量
        public decimal GetSaleQty(string storeNO,string saleFlowNo,string itemNo)
        {
            // SUM adds up every saleflow row of this item on the ticket; for example, two scans
            // with quantities 2 and 3 give 5. Branch is matched exactly here, unlike the prefix
            // match in GetSalePrice.
            string strSql = "select SUM(sale_qnty) from t_rm_saleflow where flow_no=@flowNo and branch_no=@branchNo and item_no=@itemNo";
            decimal dResult = 0;
            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            cmd.Parameters.AddWithValue("@flowNo", saleFlowNo);
            cmd.Parameters.AddWithValue("@branchNo", storeNO);
            cmd.Parameters.AddWithValue("@itemNo", itemNo);
            object obj = cmd.ExecuteScalar();
            // SUM over no rows yields NULL, which arrives as DBNull. A ticket without this item
            // therefore returns 0 instead of failing in Convert.
            if (obj != null && obj != DBNull.Value)
            {
                dResult = Convert.ToDecimal(obj);
            }
            cmd.Dispose();

            return dResult;
        }

        //获得本地小票销售价
        public decimal GetSalePrice(string branchNo,string flowNo,string itemNo)
        {
            decimal dResult = 0;
            try
            {
                // branch_no is matched as a prefix because the parameter gets '%' appended, so
                // branchNo '01' also matches '010' or '0102'. With several matching rows and no
                // ORDER BY, the price comes from whichever row SQLite returns first.
                string strSql = "select item_no,sale_price from t_rm_saleflow a where branch_no like @branchNo and flow_no = @flowNo and item_no=@itemNo ";
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                cmd.Parameters.AddWithValue("@branchNo", branchNo + "%");
                cmd.Parameters.AddWithValue("@flowNo", flowNo);
                cmd.Parameters.AddWithValue("@itemNo", itemNo);
                SQLiteDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // The SQL already filters on item_no, so the first row read normally
                        // matches. The loop stops at the first row whose item_no string equals
                        // itemNo exactly.
                        if (reader["item_no"].ToString() == itemNo)
                        {
                            dResult = Convert.ToDecimal(reader["sale_price"]);
                            break;
                        }
                    }
                    reader.Close();
                }
                else
                {
                    // The server is asked only when the local ticket has no row for this item; any
                    // error from that call is passed on to the caller rather than returning a price
                    // of 0.
                    try
                    {
                        // The server lookup passes branchNo without the '%' suffix and fetches the
                        // whole ticket, then picks the item in memory. If neither source has the
                        // item, the method returns 0.
                        System.Data.DataTable dt = RetailGlobal.ServerBll.GetListSaleFlow(branchNo, flowNo);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            //遍历
                            foreach (System.Data.DataRow row in dt.Rows)
                            {
                                if (row["item_no"].ToString() == itemNo)
                                {
                                    dResult = Convert.ToDecimal(row["sale_price"]);
                                    break;
                                }
                            }

                            dt.Dispose();
                            dt = null;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                cmd.Dispose();
            }
            catch (System.Exception ex)
            {
 				throw ex;
            }

            return dResult;
        }

        //获取本地外卖单单号列表
        public List<string> GetOrderFlow()
        {
            List<string> lstFlow = new List<string>();
            try
            {
                // Selects the voucher numbers of payment rows with pay_way 'DJF', sell_way 'A' and
                // com_flag '0'. voucher_no != '' also drops NULL voucher numbers, because the
                // comparison is NULL for them. There is no DISTINCT, so a voucher found on several
                // rows appears several times.
                string strSql = "select voucher_no from t_rm_payflow where pay_way='DJF' and voucher_no!='' and sell_way='A' and com_flag='0' ";
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                SQLiteDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    lstFlow.Add(reader[0].ToString());
                }
                reader.Close();
                cmd.Dispose();
            }
            catch (System.Exception ex)
            {

              throw ex;
            }
            // An empty list means no rows matched. Errors are rethrown to the caller.
            return lstFlow;
        }
    }
}
