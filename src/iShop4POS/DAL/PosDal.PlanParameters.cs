/*
 * Reads promotion plans and plan details, lookup names, system and branch parameters, cashier
 * limits, payment methods, code dictionaries, sale flow numbers and item data from SQLite for the
 * POS. Most methods read through the dbPosItem helper. GetNetDays, GetTodayFlowCount and
 * GetTodayFlowMax instead run commands directly on the dbPosSale connection. Promotion queries are
 * built from per-scope SQL fragments joined with UNION ALL and run in one call. Many lookups turn
 * a missing row or SQL NULL into a fixed default (empty string, 0 or 1) instead of failing.
 * GetItemInfo chains several reads: it resolves a code or barcode to an item number, loads the
 * master row and then overlays branch prices.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Net.Sockets;

using iShop4POS.MODEL;

namespace iShop4POS.DAL
{
    /// <summary>
    /// Data Access Layer for POS
    /// </summary>
    public partial class PosDal : DalBase
    {
        public DataTable GetPromoteMasterOfITEM(string branchNo, string vipType, string pluFlag, string itemNo,List<string> listItem)
        {                        
            // Only the item-scope fragment is used here. The sort is appended after it, so the
            // fragment must end where an ORDER BY clause can follow.
            string sql = GetPromoteSQLOfITEM(branchNo, vipType, pluFlag, itemNo, listItem);
            // Sorting by plan_no ascending gives callers the plans in plan-number order. Without
            // it, SQLite gives no fixed row order.
            sql += " order by t_rm_plan_master.plan_no asc  ";
            return dbPosItem.GetData(sql);
        }

        public DataTable GetPromoteMaster(string branchNo, string vipType, string pluFlag, string clsNo, string brandNo, string itemNo)
        {                        
            // The four scope fragments are glued with UNION ALL and run as one statement, so each
            // must return the same number of columns. A plan that matches in several scopes
            // appears once per scope, because UNION ALL keeps duplicate rows. The class and brand
            // fragments get a single code and a null list here.
            string sql = GetPromoteSQLOfALL(branchNo, vipType, pluFlag) + " UNION ALL "  +  
                GetPromoteSQLOfCLS(branchNo, vipType, pluFlag,clsNo,null) + " UNION ALL "  +  
                GetPromoteSQLOfBRAND(branchNo, vipType, pluFlag, brandNo, null) + " UNION ALL "  +  
                GetPromoteSQLOfITEM(branchNo, vipType, pluFlag, itemNo, null) ;
            return dbPosItem.GetData(sql);
        }
        /// <summary>
        /// 取得活动主档（TOT）
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="vipType"></param>
        /// <param name="pluFlag"></param>
        /// <param name="listCls"></param>
        /// <param name="listBrand"></param>
        /// <param name="listItem"></param>
        /// <returns></returns>
        public DataTable GetPromoteMasterTOT(string branchNo, string vipType, string pluFlag, List<string> listCls,
            List<string> listBrand, List<string> listItem)
        {
            // Same four-part UNION ALL as GetPromoteMaster. Each scoped fragment receives an empty
            // single code plus a list of codes instead, so several classes, brands and items can
            // be matched in one query.
            string sql = GetPromoteSQLOfALL(branchNo, vipType, pluFlag) + " UNION ALL " +
                        GetPromoteSQLOfCLS(branchNo, vipType, pluFlag, string.Empty, listCls) + " UNION ALL " +
                        GetPromoteSQLOfBRAND(branchNo, vipType, pluFlag, string.Empty, listBrand) + " UNION ALL " +
                        GetPromoteSQLOfITEM(branchNo, vipType, pluFlag, string.Empty, listItem);
            return dbPosItem.GetData(sql);
        }
        /// <summary>
        /// 获取活动细档头
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="rowId"></param>
        /// <returns></returns>
        public string GetPlanDetailSQL(string planNo, decimal rowId)
        {
            // This only builds SQL text and runs nothing. The string is meant to be passed to
            // GetPlanDetail(string strSQL).
            string sql = @" select * from t_rm_plan_detail where plan_no = '{0}' and row_id = {1} ";
            // A null plan number becomes an empty string, and each single quote is doubled so the
            // value stays inside its literal: A'B becomes 'A''B'. rowId is formatted straight into
            // the text, so 3 gives row_id = 3.
            return string.Format(sql, (planNo ?? string.Empty).Replace("'", "''"), rowId);
        }
        /// <summary>
        /// 获取活动细档头
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DataTable GetPlanDetail(string strSQL)
        {
            // Runs whatever SQL the caller passes, unchanged, on dbPosItem. It pairs with
            // GetPlanDetailSQL, which produces that text.
            return dbPosItem.GetData(strSQL);
        }
        /// <summary>
        /// 获取活动细档
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="rowId"></param>
        /// <returns></returns>
        public DataTable GetPlanDetail(string planNo, decimal rowId)
        {
            string sql = @" select t_rm_plan_detail.* from t_rm_plan_detail where plan_no = @planNo and row_id = {0} ";
            // The plan number is bound as @planNo, while the decimal rowId is formatted into the
            // statement text.
            return dbPosItem.GetData(string.Format(sql, rowId), new SQLiteParameter[] { new SQLiteParameter("@planNo", planNo) });
        }
        /// <summary>
        /// 是否发送赠送条码
        /// </summary>
        /// <param name="planNo"></param>
        /// <returns></returns>
        public bool CheckSendBarcode(string planNo)
        {
            // Row 0 is the same detail row that GetSendBarcodeData and GetSendBarcodeQty read. The
            // count is converted with SIString.TryInt and compared with zero, so one or more row-0
            // details for the plan give true.
            string sql = @" select count(1) from t_rm_plan_detail where plan_no = @planNo and row_id = 0 ";
            return SIString.TryInt(dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@planNo", planNo))) > 0;
        }

        /// <summary>
        /// 获取发送条码
        /// </summary>
        /// <param name="planNo"></param>
        /// <returns></returns>
        public DataTable GetSendBarcodeData(string planNo)
        {
            // Turns each row-0 detail whose rule_para begins with BARCODE into a sale-line-shaped
            // row. rule_val is used as the item number and joined to t_bd_item_info. The LEFT JOIN
            // keeps a detail even when no item matches, leaving its item columns null. real_qty is
            // fixed at 1 for every row. SQLite LIKE ignores ASCII case, so lower-case prefixes
            // also match.
            string sql = @"  select p.plan_no,
                                p.rule_para as rule_para,
                                p.rule_val as item_no,
                                t_bd_item_info.item_subno as item_subno,
                                t_bd_item_info.item_name as item_name,
                                t_bd_item_info.unit_no as unit_no,
                                t_bd_item_info.sale_price,
                                1 as real_qty
                                from t_rm_plan_detail p
                                left join t_bd_item_info on t_bd_item_info.item_no = p.rule_val
                                where p.row_id = 0
                                and p.rule_para like'BARCODE%'
                                and p.plan_no = @planNo ";
            return dbPosItem.GetData(sql, new SQLiteParameter[] { new SQLiteParameter("@planNo", planNo) });
        }


        /// <summary>
        /// 获取发送条码
        /// </summary>
        /// <param name="planNo"></param>
        /// <returns></returns>
        public DataTable GetSendBarcodeQty(string planNo)
        {
            // Returns the raw rule_para/rule_val pairs of the plan's row-0 details whose rule_para
            // starts with R, or r, since LIKE ignores ASCII case. rule_val is not converted here,
            // so callers parse it themselves.
            string sql = @"  select rule_para,rule_val 
                                from t_rm_plan_detail 
                                where row_id = 0
                                and rule_para like'R%'
                                and plan_no = @planNo ";
            return dbPosItem.GetData(sql, new SQLiteParameter[] { new SQLiteParameter("@planNo", planNo) });
        }

        /// <summary>
        /// 获取活动达成率规定名字
        /// </summary>
        /// <param name="ruleNo"></param>
        /// <returns></returns>
        public string GetPlanRuleName(string ruleNo)
        {
            // LIMIT 1 makes a rule number stored more than once yield a single description. The
            // converted value is trimmed before it is returned.
            string sql = @" select rule_describe from t_rm_plan_rule where rule_no = @ruleNo limit 1 ";
            return SIString.TryStr(dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@ruleNo", ruleNo))).Trim();
        }

        /// <summary>
        /// 取得商品名称
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string GetItemName(string itemNo)
        {
            // Matches item_no exactly, with no trimming on either side. The value is returned
            // through SIString.TryStr and is not trimmed.
            string strSql = @" select item_name from t_bd_item_info where item_no = @item_no limit 1 ";

            object retVal = null;
            try
            {
                SQLiteParameter[] parms = new SQLiteParameter[] { new SQLiteParameter("item_no", itemNo) };
                retVal = dbPosItem.GetObjectSingle(strSql, parms);
            }
            catch (Exception err)
            {
                throw err;
            }

            return SIString.TryStr(retVal);
        }

        /// <summary>
        /// 取得类别名称
        /// </summary>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        public string GetItemClsName(string clsNo)
        {
            // trim() applies only to the stored class number, so padded stored codes still match.
            // The argument is compared as given, so a padded clsNo finds nothing.
            string strSql = " SELECT  item_clsname FROM t_bd_item_cls WHERE trim(item_clsno) = @clsNo limit 1 ";
            object retVal = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@clsNo", clsNo));
            return SIString.TryStr(retVal);
        }

        /// <summary>
        /// 取得品牌名称
        /// </summary>
        /// <param name="brandNo"></param>
        /// <returns></returns>
        public string GetItemBrandName(string brandNo)
        {
            // As with class names, only the stored brand code is trimmed, and the brandNo argument
            // must already be trimmed to match.
            string strSql = " select item_brandname from t_bd_item_brand where trim(item_brand) = @brandNo  limit 1 ";
            return SIString.TryStr(dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@brandNo", brandNo))); 
        }

        /// <summary>
        /// 连续营业天数
        /// </summary>
        /// <returns></returns>
        public int GetNetDays()
        {
            // Only payflow rows with com_flag '0' are considered, and max() picks the latest
            // oper_date among them. With no such rows max() yields NULL and the method returns 0.
            string sql = @" select max(oper_date) from t_rm_payflow where com_flag='0' ";
            // The command runs on the dbPosSale connection directly, so that connection must
            // already be open.
            SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
            object result = cmd.ExecuteScalar();
            if (result == null || result == DBNull.Value)
            {
                return 0;
            }
            // An oper_date that Convert.ToDateTime cannot parse throws to the caller, because
            // nothing in this method catches it.
            DateTime last_commit_date = Convert.ToDateTime(result);

            // TimeSpan.Days keeps only whole days: a last date 3 days 20 hours ago gives 3. A date
            // later than now gives 0 or a negative number.
            int intervals = (DateTime.Now - last_commit_date).Days;

            return intervals;
        }

        /// <summary>
        /// 取得系统参数
        /// </summary>
        /// <param name="varId"></param>
        /// <returns></returns>
        public string GetSysParm(string varId)
        {
            string sysVarVal = "";
            string strSql = "select sys_var_value from t_sys_system where sys_var_id = @varId";
            object value = null;
            try
            {
                // A SQLiteException is replaced by a plain Exception carrying only its message, so
                // callers cannot catch it by its SQLite type.
                value = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@varId", varId));
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            // A missing variable and a NULL value both come back as an empty string, so callers
            // cannot tell them apart.
            if (object.Equals(value, null) || object.Equals(value, DBNull.Value))
            {
                sysVarVal = "";
            }
            else
            {
                sysVarVal = value.ToString();
            }
            return sysVarVal;
        }

        /// <summary>
        /// 取得操作键
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, t_rm_function> GetFuncKeys(bool isAll)
        {
            Dictionary<string, t_rm_function> list = new Dictionary<string, t_rm_function>();
            t_rm_function func = null;
            string itype = null;
            string strSql = string.Empty;
            // Rows are sorted by type ascending, and a pos_key already in the dictionary is
            // skipped. When two functions share a key, the one with the lowest type wins.
            strSql = "select pos_key, func_id, func_name,type from t_rm_function order by type asc";
            try
            {
                SQLiteDataReader sdr = dbPosItem.QueryReader(strSql);
                while (sdr.Read())
                {
                    func = new t_rm_function();
                    // Keys are trimmed and lower-cased, so lookups into the returned dictionary
                    // must use lower-case keys.
                    func.pos_key = sdr["pos_key"].ToString().Trim().ToLower();
                    func.func_id = sdr["func_id"].ToString().Trim();
                    func.func_name = sdr["func_name"].ToString().Trim();
                    itype = sdr["type"].ToString().Trim();
                    // An empty type leaves func.type at its default. Otherwise only the first
                    // character is kept, so '12' is stored as '1'.
                    if (itype.Length > 0)
                    {
                        func.type = itype.ToCharArray()[0];
                    }

                    if (!list.ContainsKey(func.pos_key))
                    {
                        list.Add(func.pos_key, func);
                    }
                }
                sdr.Close();
            }
            catch (SQLiteException err)
            {

                throw new Exception(err.Message);
            }
            return list;
        }

        /// <summary>
        /// 取得系统参数
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetSysParameters()
        {
            Dictionary<string, string> sysParams = new Dictionary<string, string>();
            string strSql = "select sys_var_id,sys_var_value from t_sys_system";
            try
            {
                string varId, varValue;
                SQLiteDataReader sdr = dbPosItem.QueryReader(strSql);
                while (sdr.Read())
                {
                    // Ids are upper-cased and trimmed, so callers must look parameters up by
                    // upper-case id.
                    varId = sdr["sys_var_id"].ToString().ToUpper().Trim();
                    varValue = sdr["sys_var_value"].ToString().Trim();
                    // Dictionary.Add throws ArgumentException when two rows normalize to the same
                    // id, such as abc and ' ABC'. That exception is not a SQLiteException, so it
                    // reaches the caller unwrapped.
                    sysParams.Add(varId, varValue);
                }
                sdr.Close();
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            return sysParams;
        }

        /// <summary>
        /// 取得收银参数
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetSaleParameters(string branchNo)
        {
            Dictionary<string, string> saleParams = new Dictionary<string, string>();

            string strSql = "select var_id,var_value from t_sys_branch_option where branch_no = '" + branchNo + "'";

            try
            {
                strSql = "select var_id,var_value from t_sys_branch_option ";
                string varId, varValue;
                SQLiteDataReader sdr = dbPosItem.QueryReader(strSql);
                while (sdr.Read())
                {
                    // Option ids are normalized to trimmed upper case, the same as in
                    // GetSysParameters. Callers must therefore use upper-case keys.
                    varId = sdr["var_id"].ToString().ToUpper().Trim();
                    varValue = sdr["var_value"].ToString().Trim();
                    // A duplicate id after normalization makes Add throw ArgumentException, which
                    // the SQLiteException handler does not catch.
                    saleParams.Add(varId, varValue);
                }
                sdr.Close();
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            return saleParams;
        }

        #region 操作权限

        /// <summary>
        /// 取得操作员折扣信息
        /// </summary>
        /// <param name="cashierId"></param>
        /// <returns></returns>
        public decimal GetCashierDiscountRate(string cashierId)
        {
            // This method and the three below share one pattern: look up a single operator column,
            // rewrap SQLite errors, and default when the row or value is missing.
            string strSql = "select discount_rate from t_sys_operator where oper_id = @cashierId";
            object value = null;
            try
            {
                value = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@cashierId", cashierId));
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            // A missing cashier or a NULL discount_rate yields 1, whereas the two amount lookups
            // below default to 0.
            if (object.Equals(value, null) || object.Equals(value, DBNull.Value))
            {
                return 1;
            }
            // A non-numeric stored value makes Convert.ToDecimal throw, and that error is not
            // rewrapped.
            return Convert.ToDecimal(value);
        }
        /// <summary>
        /// 取得收银员单品折扣金额
        /// </summary>
        /// <param name="cashierId"></param>
        /// <returns></returns>
        public decimal GetCashierDctAmt(string cashierId)
        {
            // Returns cashier_dct_one for the cashier, or 0 when the cashier row or the value is
            // missing.
            string strSql = "select cashier_dct_one from t_sys_operator where oper_id = @cashierId";
            object value = null;
            try
            {
                value = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@cashierId", cashierId));
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            if (object.Equals(value, null) || object.Equals(value, DBNull.Value))
            {
                return 0;
            }
            return Convert.ToDecimal(value);
        }
        /// <summary>
        /// 取得收银员整单折扣金额
        /// </summary>
        /// <param name="cashierId"></param>
        /// <returns></returns>
        public decimal GetCashierDctAllAmt(string cashierId)
        {
            // Returns cashier_dct_all for the cashier, or 0 when the cashier row or the value is
            // missing.
            string strSql = "select cashier_dct_all from t_sys_operator where oper_id = @cashierId";
            object value = null;
            try
            {
                value = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@cashierId", cashierId));
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            if (object.Equals(value, null) || object.Equals(value, DBNull.Value))
            {
                return 0;
            }
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// 取得操作员赠送折扣信息
        /// </summary>
        /// <param name="cashierId"></param>
        /// <returns></returns>
        public decimal GetCashierSaveDiscountRate(string cashierId)
        {
            // Returns save_discount for the cashier, or 1 when the cashier row or the value is
            // missing, matching GetCashierDiscountRate.
            string strSql = "select save_discount from t_sys_operator where oper_id = @cashierId";
            object value = null;
            try
            {
                value = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@cashierId", cashierId));
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            if (object.Equals(value, null) || object.Equals(value, DBNull.Value))
            {
                return 1;
            }
            return Convert.ToDecimal(value);
        }
        #endregion

        /// <summary>
        /// 取得支付方式几率
        /// </summary>
        /// <param name="payWay"></param>
        /// <param name="payName"></param>
        /// <param name="rate"></param>
        /// <returns></returns>
        public bool GetPaymentInfo(string payWay, ref string payName, ref decimal rate)
        {
            // Only payment ways with pay_flag '0' are found. If several rows match, only the first
            // one read is used.
            string strSql = "select pay_name,rate from t_bd_payment_info where pay_way = @payWay and pay_flag = '0'";
            object value = null;
            bool res = false;
            try
            {
                SQLiteDataReader sdr = dbPosItem.QueryReader(strSql, new SQLiteParameter("@payWay", payWay));
                // payName is assigned only when a row is found. On a miss the caller's value stays
                // as it was and the method returns false.
                if (sdr.Read())
                {
                    payName = sdr["pay_name"].ToString().Trim();
                    value = sdr["rate"];
                    res = true;
                }
                sdr.Close();
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            // A missing row, a NULL rate and any rate at or below zero all end as 1. So 0.95 stays
            // 0.95, but 0 or -2 becomes 1. rate is set even when the method returns false.
            if (object.Equals(value, null) || object.Equals(value, DBNull.Value))
            {
                rate = 1.00m;
            }
            else
            {
                rate = Convert.ToDecimal(value);
            }

            if (rate <= 0)
            {
                rate = 1;
            }
            return res;
        }

        /// <summary>
        /// 生成支付方式
        /// </summary>
        /// <returns></returns>
        public List<t_bd_payment_info> GetPaymentInfo(string where)
        {
            List<t_bd_payment_info> list = new List<t_bd_payment_info>();
            StringBuilder sbSql = new StringBuilder();
            // The constant 1=1 lets the optional condition always be appended with a leading and.
            // The where text is inserted verbatim, so it must be a complete SQL condition over
            // t_bd_payment_info columns, such as pay_flag = '0'.
            sbSql.Append("select pay_way,pay_name,rate from t_bd_payment_info where 1=1 ");
            if (!string.IsNullOrEmpty(where))
            {
                // This overload applies no pay_flag filter of its own. Without a condition from
                // the caller, every payment row is returned.
                sbSql.AppendFormat(" and {0} ", where);
            }

            object value = null;
            try
            {
                SQLiteDataReader sdr = dbPosItem.QueryReader(sbSql.ToString());
                while (sdr.Read())
                {
                    t_bd_payment_info pay = new t_bd_payment_info();
                    pay.pay_way = sdr["pay_way"].ToString().Trim();
                    pay.pay_name = sdr["pay_name"].ToString().Trim();
                    value = sdr["rate"];
                    // Rates are normalized exactly as in the single-way overload: NULL, zero or
                    // negative becomes 1, so each listed payment has a positive rate.
                    if (object.Equals(value, null) || object.Equals(value, DBNull.Value))
                    {
                        pay.rate = 1m;
                    }
                    else
                    {
                        pay.rate = Convert.ToDecimal(value);
                    }
                    if (pay.rate <= 0)
                    {
                        pay.rate = 1;
                    }
                    list.Add(pay);
                }
                sdr.Close();
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            return list;
        }

        /// <summary>
        /// 取得基础编码字典
        /// </summary>
        /// <param name="typeNo"></param>
        /// <returns></returns>
        public List<t_bd_base_code> GetCodeInfo(string typeNo)
        {
            List<t_bd_base_code> list = new List<t_bd_base_code>();
            string strSql = "select code_id,code_name from t_bd_base_code where type_no = @typeNo";
            try
            {
                // A null typeNo is queried as an empty string. Each returned code still keeps the
                // original typeNo, null included.
                SQLiteDataReader sdr = dbPosItem.QueryReader(strSql, new SQLiteParameter("@typeNo", typeNo ?? string.Empty));
                while (sdr.Read())
                {
                    t_bd_base_code code = new t_bd_base_code();
                    code.type_no = typeNo;
                    code.code_id = sdr["code_id"].ToString().Trim();
                    code.code_name = sdr["code_name"].ToString().Trim();
                    list.Add(code);
                }
                sdr.Close();
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            return list;
        }

        /// <summary>
        /// 取得当天的流水号个数
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public int GetTodayFlowCount(string flowNo, string branchNo)
        {
            int count = 0;
            // flow_no must match exactly, while branch_no is matched as a prefix: branchNo 01
            // matches 01 and 0101. A null branchNo concatenates to just %, which matches every
            // non-null branch_no.
            string strSql = "select count(flow_no) from t_rm_payflow  where flow_no = @flowNo and branch_no like @branchNo";
            // The command runs on the dbPosSale connection, not through dbPosItem, so that
            // connection must be open. count(flow_no) returns 0 when nothing matches.
            SQLiteCommand command = new SQLiteCommand(strSql, dbPosSale);
            command.Parameters.AddWithValue("@flowNo", flowNo ?? string.Empty);
            command.Parameters.AddWithValue("@branchNo", branchNo + "%");
            count = Convert.ToInt32(command.ExecuteScalar());
            return count;
        }

        /// <summary>
        /// 取得当天的最大流水号个数
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public string GetTodayFlowMax(string leftflowNo, string branchNo)
        {
            string fNo = string.Empty;
            // max() compares flow_no as text. For prefix P1 with P1001 and P1003 it returns P1003.
            // With values of unequal length, text order can differ from numeric order, for example
            // A99 ranks above A100.
            string strSql = "select max(flow_no)  from t_rm_payflow  where flow_no like @leftflowNo and branch_no like @branchNo";
            SQLiteCommand command = new SQLiteCommand(strSql, dbPosSale);
            // Both arguments become LIKE prefixes, so a null or empty leftflowNo matches every
            // flow number.
            command.Parameters.AddWithValue("@leftflowNo", leftflowNo + "%");
            command.Parameters.AddWithValue("@branchNo", branchNo + "%");
            object result = command.ExecuteScalar();
            // No match makes max() return NULL, which comes back as an empty string.
            if (result != null && result != DBNull.Value)
            {
                fNo = result.ToString();
            }
            return fNo;
        }

        /// <summary>
        /// 取得指定商品类别以及下级类别
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public ArrayList GetItemClsList(string itemNo)
        {
            // A null or empty code returns an empty list without querying the database. Otherwise
            // GetItemCls fills the list with the code followed by all of its descendants.
            ArrayList list = new ArrayList();
            if (!string.IsNullOrEmpty(itemNo))
            {
                GetItemCls(itemNo, list);
            }
            return list;
        }

        /// <summary>
        /// 取得指定商品类别以及下级类别并保存到集合中
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="list"></param>
        public void GetItemCls(string itemNo, ArrayList list)
        {
            if (!string.IsNullOrEmpty(itemNo))
            {
                // Contains keeps a code from being listed twice. The code's children are still
                // queried again when it is revisited.
                if (!list.Contains(itemNo))
                {
                    list.Add(itemNo);
                }
                // Walks t_bd_item_cls depth-first by cls_parent, adding each code before its
                // children. If 01 has children 0101 and 0102, and 0101 has child 010101, the list
                // becomes 01, 0101, 010101, 0102.
                string strSql = "select item_clsno from t_bd_item_cls where trim(cls_parent) = @itemNO";
                SQLiteParameter[] parms = new SQLiteParameter[] { new SQLiteParameter("@itemNO", itemNo) };
                // Each recursive call opens its own reader while the parent's reader is still
                // open. The number of open readers therefore grows with the depth of the class
                // tree.
                SQLiteDataReader sdr = dbPosItem.QueryReader(strSql, parms);
                parms = null;
                if (sdr.HasRows)
                {
                    while (sdr.Read())
                    {
                        // Child codes are trimmed before recursing, because the query trims only
                        // the stored cls_parent and not the bound code.
                        GetItemCls(sdr["item_clsno"].ToString().Trim(), list);
                    }
                }
                sdr.Close();
            }
        }

        /// <summary>
        /// 查询商品是否存在,存在则取取值
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public bool ItemNoExists(string strSQL, string itemNo)
        {
            try
            {
                // The caller's SQL must use the @itemNo placeholder, since it is the only
                // parameter bound. The result is whatever dbPosItem.IsExist reports for that
                // query.
                return dbPosItem.IsExist(strSQL, new SQLiteParameter[] { new SQLiteParameter("@itemNo", itemNo) });
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// 查询商品编码
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable getItemInfoByLike(string itemNo)
        {
            DataTable dt;
            string strSql = string.Empty;
            try
            {
                strSql = "select item_no from t_bd_item_info where upper(ltrim(rtrim(item_no))) like @itemNo ";
                // The trimmed input is wrapped in % on both sides for a contains match, so 123
                // finds A1234. A null itemNo fails at Trim and, like any error here, is rethrown
                // as a plain Exception with only its message.
                dt = dbPosItem.GetData(strSql, new SQLiteParameter[] { new SQLiteParameter("@itemNo", '%' + itemNo.Trim() + '%') });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 取得商品信息
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public t_rm_saleflow GetItemInfo(string branchNo, string itemNo, decimal saleQnty, bool bFullName, string vipPriceType)
        {
            t_rm_saleflow saleflow = null;
            string strSql = null;

            string itemSubno;
            string itemName;
            string itemSubname;
            string itemClsno;
            decimal priceIn; 
            decimal priceOut;
            decimal priceVip;
            decimal priceVip2;
            decimal priceVip3;
            decimal priceVip4;
            decimal priceVip5;

            string brandNo;
            string combineSta;
            string measureType;
            string itemStatus;
            string itemSaleflag;
            string itemStock;
            string allowDiscount; 
            string allowChgPrice; 
            string branchSale = string.Empty;
            string itemSnFlag;
            string banTicket;

            object objValue = null;
            try
            {
                // Resolution order: the trimmed input is first tried as an item_no, with the
                // stored value trimmed and upper-cased but the input only trimmed. If that fails,
                // it is tried as an item_barcode, and that barcode's item_no is used from then on.
                // If neither matches, null is returned.
                strSql = "select item_no from t_bd_item_info where upper(ltrim(rtrim(item_no))) = @itemNo";
                if (!ItemNoExists(strSql, itemNo.Trim()))
                {
                    strSql = "select item_no from t_bd_item_barcode where upper(ltrim(rtrim(item_barcode))) = @itemNo";
                    objValue = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@itemNo", itemNo.Trim()));
                    if (object.Equals(objValue, null) || object.Equals(objValue, DBNull.Value))
                    {
                        return saleflow;
                    }
                    itemNo = objValue.ToString().Trim();
                }

                // A NULL in any of the price columns makes Convert.ToDecimal throw. The catch
                // blocks below wrap that error with the localized prefix.
                strSql = "select item_subno,item_name as name,item_subname,item_clsno,price,sale_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,measure_flag,item_brand,combine_sta,status,sale_flag,item_stock,en_dis,change_price,base_sn_flag,en_gift  from t_bd_item_info where upper(ltrim(rtrim(item_no))) = @itemNo";
                SQLiteDataReader sdr = dbPosItem.QueryReader(strSql, new SQLiteParameter("@itemNo", itemNo.Trim()));
                if (!sdr.Read())
                {
                    sdr.Close();
                    return saleflow;
                }
                itemSubno = sdr["item_subno"].ToString().Trim();
                itemName = sdr["name"].ToString().Trim();
                itemSubname = sdr["item_subname"].ToString().Trim();
                itemClsno = sdr["item_clsno"].ToString().Trim();
                priceIn = Convert.ToDecimal(sdr["price"]);
                priceOut = Convert.ToDecimal(sdr["sale_price"]);
                priceVip = Convert.ToDecimal(sdr["vip_price"]);
                priceVip2 = Convert.ToDecimal(sdr["vip_price2"]);
                priceVip3 = Convert.ToDecimal(sdr["vip_price3"]);
                priceVip4 = Convert.ToDecimal(sdr["vip_price4"]);
                priceVip5 = Convert.ToDecimal(sdr["vip_price5"]);
                brandNo = sdr["item_brand"].ToString().Trim();
                combineSta = sdr["combine_sta"].ToString().Trim();

                banTicket = sdr["en_gift"].ToString().Trim();
                // measure_flag and base_sn_flag default to "0" when NULL and are not trimmed. The
                // other text fields are trimmed.
                objValue = sdr["measure_flag"];
                if (objValue == null || objValue == DBNull.Value)
                {
                    measureType = "0";
                }
                else
                {
                    measureType = sdr["measure_flag"].ToString();
                }
                itemStatus = sdr["status"].ToString().Trim();
                itemSaleflag = sdr["sale_flag"].ToString().Trim();
                itemStock = sdr["item_stock"].ToString().Trim();
                allowDiscount = sdr["en_dis"].ToString().Trim();
                allowChgPrice = sdr["change_price"].ToString().Trim();

                if (sdr["base_sn_flag"] == null || sdr["base_sn_flag"] == DBNull.Value)
                {
                    itemSnFlag = "0";
                }
                else
                {
                    itemSnFlag = sdr["base_sn_flag"].ToString();
                }

                // The master reader is closed before the branch-price query opens its own reader.
                sdr.Close();

                // Branch prices override master prices only when present and above zero, so a
                // branch sale_price of 0 keeps the master price. sale_flag is replaced whenever it
                // is not NULL, even by an empty value.
                strSql = "select price,sale_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_flag from t_pc_branch_price where branch_no = @branchNo and upper(ltrim(rtrim(item_no))) = @itemNo";
                using (SQLiteDataReader rs = dbPosItem.QueryReader(strSql, new SQLiteParameter("@branchNo", branchNo.Trim()), new SQLiteParameter("@itemNo", itemNo.Trim())))
                {
                    if (rs.HasRows && rs.Read())
                    {
                        if (rs["price"] != null && rs["price"] != DBNull.Value && Convert.ToDecimal(rs["price"]) > 0)
                        {
                            priceIn = Convert.ToDecimal(rs["price"]);
                        }
                        if (rs["sale_price"] != null && rs["sale_price"] != DBNull.Value && Convert.ToDecimal(rs["sale_price"]) > 0)
                        {
                            priceOut = Convert.ToDecimal(rs["sale_price"]);
                        }

                        if (rs["sale_flag"] != null && rs["sale_flag"] != DBNull.Value)
                        {
                            itemSaleflag = rs["sale_flag"].ToString();
                        }

                        if (rs["vip_price"] != null && rs["vip_price"] != DBNull.Value && Convert.ToDecimal(rs["vip_price"]) > 0)
                        {
                            priceVip = Convert.ToDecimal(rs["vip_price"]);
                        }
                        if (rs["vip_price2"] != null && rs["vip_price2"] != DBNull.Value && Convert.ToDecimal(rs["vip_price2"]) > 0)
                        {
                            priceVip2 = Convert.ToDecimal(rs["vip_price2"]);
                        }
                        if (rs["vip_price3"] != null && rs["vip_price3"] != DBNull.Value && Convert.ToDecimal(rs["vip_price3"]) > 0)
                        {
                            priceVip3 = Convert.ToDecimal(rs["vip_price3"]);
                        }
                        if (rs["vip_price4"] != null && rs["vip_price4"] != DBNull.Value && Convert.ToDecimal(rs["vip_price4"]) > 0)
                        {
                            priceVip4 = Convert.ToDecimal(rs["vip_price4"]);
                        }
                        if (rs["vip_price5"] != null && rs["vip_price5"] != DBNull.Value && Convert.ToDecimal(rs["vip_price5"]) > 0)
                        {
                            priceVip5 = Convert.ToDecimal(rs["vip_price5"]);
                        }
                    }
                    rs.Close();
                }

                // 如果VIP价格小于等于0，则使用售价
                if (priceVip <= 0)
                {
                    // This runs after the branch overlay. Master sale price 10 with vip price 0
                    // and branch sale price 9 gives vip_price 9. vip_price2 to vip_price5 get no
                    // such fallback.
                    priceVip = priceOut;
                }

                // source_price and sale_price both start from the resolved sale price. item_no
                // holds the resolved master number, which differs from the input when a barcode
                // was entered.
                saleflow = new t_rm_saleflow();
                saleflow.item_no = itemNo;
                saleflow.sale_qnty = saleQnty;
                saleflow.source_price = priceOut;
                saleflow.sale_price = priceOut;
                saleflow.vip_price = priceVip;
                saleflow.vip_price2 = priceVip2;
                saleflow.vip_price3 = priceVip3;
                saleflow.vip_price4 = priceVip4;
                saleflow.vip_price5 = priceVip5;
                saleflow.item_name = itemName;
                saleflow.item_subno = itemSubno;
                saleflow.item_subname = itemSubname;
                saleflow.in_price = priceIn;
                saleflow.item_brand = brandNo;
                saleflow.item_clsno = itemClsno;
                saleflow.combine_sta = combineSta;
                saleflow.measure_type = measureType;
                saleflow.item_status = itemStatus;
                saleflow.item_saleflag = itemSaleflag;
                saleflow.item_stock = itemStock;
                saleflow.allowDiscount = allowDiscount;
                saleflow.allowChgPrice = allowChgPrice;
                saleflow.branch_sale = branchSale;
                saleflow.Item_Sn_Flag = itemSnFlag;
                saleflow.IsGive = banTicket;
            }
            catch (SQLiteException err)
            {
                // Any failure, SQLite or otherwise, is rethrown as a plain Exception. Its message
                // is the Language text for #0025, then a line break, then the original message.
                throw new Exception(Language.GetString("#0025") + "\r\n" + err.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(Language.GetString("#0025") + "\r\n" + ex.Message);
            }
            return saleflow;
        }
        
        /// <summary>
        /// 判断货号是否重复
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public int GetItemSubNoCount(string itemSubNo)
        {
            int intval = 0;
            // The stored item_subno is trimmed and upper-cased, but the argument is not. Callers
            // must pass it trimmed and in upper case for letters to match. A count above 1 means
            // several items share the sub-number.
            string sql = "select count(1) from t_bd_item_info where upper(trim(item_subno)) = @subNo";
            object objectval = null;
            try
            {
                objectval = dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@subNo", itemSubNo));
                if (object.Equals(objectval, null) || object.Equals(objectval, DBNull.Value))
                {
                    intval = 0;
                }
                else
                {
                    intval = Convert.ToInt32(objectval);
                }
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            return intval;
        }

        /// <summary>
        /// 通过货号查询商品编码
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public string GetItemNoFromSubNo(string itemSubNo)
        {
            string intval = "";
            // Uses the same matching rule as GetItemSubNoCount. No match or a NULL value gives an
            // empty string; otherwise the item number is trimmed.
            string sql = "select item_no from t_bd_item_info where upper(trim(item_subno)) = @subNo";
            object objectval = null;
            try
            {
                objectval = dbPosItem.GetObjectSingle(sql, new SQLiteParameter("@subNo", itemSubNo));
                if (object.Equals(objectval, null) || object.Equals(objectval, DBNull.Value))
                {
                    intval = "";
                }
                else
                {
                    intval = objectval.ToString().Trim();
                }
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            return intval;
        }
    }
}
