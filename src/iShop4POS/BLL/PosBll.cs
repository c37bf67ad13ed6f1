/*
 * Adds the POS business rules on top of the data-access class. Login and password change compare
 * the stored password with Gfunc.Encrypt of the typed one. Scale barcodes are split into item
 * code, weight and amount. Promotion rows are expanded with their detail parameters. Bill rows are
 * stamped by SetBillRows and then either stored locally in one sale.db transaction or, for
 * customer orders, sent to the head office as a DataSet built by ToTable. Deposits are booked
 * locally as non-sale cash entries. Many methods read or write the shared RetailGlobal state and
 * reach the head office through RetailGlobal.ServerBll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using iShop4POS.DAL;
using iShop4POS.MODEL;

namespace iShop4POS.BLL
{
    /// <summary>
    /// 业务层（RetailGlobal.Bll）：数据访问由 PosDal 完成，这里只补上名称或参数不同的方法和 PosDal 没有的业务逻辑
    /// </summary>
    public partial class PosBll : PosDal
    {
        #region 收银员

        /// <summary>
        /// 登录：0 成功，2 收银员已停用，-1 锁屏时换了收银员，-2 密码错误，-3 无此收银员
        /// </summary>
        public int UserLogin(string operId, string pwd, string posStatus)
        {
            // Checks run in this order: unknown id, wrong password, disabled status, lock-screen
            // switch. A disabled cashier who types a wrong password therefore gets -2, not 2.
            t_sys_operator oper = GetCashierInfo(operId, RetailGlobal.BranchNo);
            if (oper == null) return -3;
            if (oper.oper_pw != Gfunc.Encrypt(pwd)) return -2;
            if (oper.oper_status == "1") return 2;
            // The -1 case applies only when posStatus is non-empty and a different cashier is
            // already held in CashierNo. With posStatus empty, any valid cashier passes.
            if (!string.IsNullOrEmpty(posStatus) && !string.IsNullOrEmpty(RetailGlobal.CashierNo) && RetailGlobal.CashierNo != oper.oper_id) return -1;
            // This method sets only CashierName; CashierNo is left as it was.
            RetailGlobal.CashierName = oper.oper_name;
            return 0;
        }

        public void UserLogout()
        {
            RetailGlobal.CashierNo = string.Empty;
            RetailGlobal.CashierName = string.Empty;
        }

        /// <summary>
        /// 改密码：-1 原密码错，0 保存失败，1 成功（本地和总部都改）
        /// </summary>
        public int ModifyOperPwd(string operId, string oldPwd, string newPwd)
        {
            t_sys_operator oper = GetCashierInfo(operId, RetailGlobal.BranchNo);
            // An unknown operator and a wrong old password both return -1.
            if (oper == null || oper.oper_pw != Gfunc.Encrypt(oldPwd)) return -1;
            // The local save runs first; an affected-row count of zero or less returns 0 before
            // the head office is called.
            if (SetCashierPwd(operId, newPwd) <= 0) return 0;
            // The head-office result is not checked; the return value reflects only the local
            // save.
            RetailGlobal.ServerBll.SetCashierPwd(operId, newPwd);
            return 1;
        }

        public decimal GetCashierMaxDctAmt(string cashierId)
        {
            return GetCashierDctAmt(cashierId);
        }

        public decimal GetCashierMaxDctAllAmt(string cashierId)
        {
            return GetCashierDctAllAmt(cashierId);
        }

        #endregion

        #region 商品

        /// <summary>
        /// 电子秤条码：前缀 freshNo + 货号(至第 7 位) + 5 位数值 [+ 5 位金额] + 校验位，13 或 18 位。
        /// 重量码（isWeight）数值为重量（由调用者按 WeightDec 换算），否则为金额（amtDec 位小数）；18 位码两者都有。
        /// 不是电子秤条码返回 false，pluId 不变。
        /// </summary>
        public bool ParseBarcode(string code, string freshNo, bool ean13Chk, bool isWeight, decimal amtDec,
            ref string pluId, ref decimal qty, ref decimal amt)
        {
            code = SIString.TryStr(code).Trim();
            freshNo = SIString.TryStr(freshNo).Trim();
            // Rejects a code that is not 13 or 18 long, an empty prefix, a prefix of 7 or more
            // characters (the item code ends at position 7), or a code that does not start with
            // the prefix.
            if ((code.Length != 13 && code.Length != 18) || freshNo.Length == 0 || freshNo.Length >= 7 || !code.StartsWith(freshNo)) return false;
            foreach (char c in code)
            {
                // Any non-digit means the code is not a scale barcode.
                if (!char.IsDigit(c)) return false;
            }
            if (ean13Chk)
            {
                // Weights alternate 3 and 1, starting with 3 on the digit just left of the check
                // digit. The check digit is (10 - sum % 10) % 10, so a sum of 57 needs 3 and a sum
                // of 60 needs 0.
                int sum = 0;
                for (int i = 0; i < code.Length - 1; i++)
                    sum += (code[i] - '0') * ((code.Length - 1 - i) % 2 == 1 ? 3 : 1);
                // A wrong check digit throws instead of returning false, so callers see the bad
                // code rather than a normal item lookup.
                if ((10 - sum % 10) % 10 != code[code.Length - 1] - '0')
                    throw new Exception("条码校验位错误：" + code);
            }
            // Example: freshNo "2" and 13-digit code "2123456012508" give pluId "123456"
            // (characters 1 to 6) and value "01250" = 1250 from characters 7 to 11.
            pluId = code.Substring(freshNo.Length, 7 - freshNo.Length);
            decimal value = decimal.Parse(code.Substring(7, 5));
            // The scale goes through double: amtDec 2 gives 100, so value 1250 becomes amount
            // 12.50.
            decimal scale = (decimal)Math.Pow(10, (double)amtDec);
            // An 18-digit code ignores isWeight and sets both outputs: qty from characters 7 to
            // 11, amt from characters 12 to 16.
            if (code.Length == 18)
            {
                qty = value;
                amt = decimal.Parse(code.Substring(12, 5)) / scale;
            }
            else if (isWeight)
                qty = value;
            else
                amt = value / scale;
            return true;
        }

        /// <summary>
        /// 销售行显示的品名：货号/品名
        /// </summary>
        public string ItemNameFormat(string itemNo, string itemName)
        {
            return SIString.TryStr(itemNo).Trim() + "/" + SIString.TryStr(itemName).Trim();
        }

        public t_rm_saleflow CopySaleFlow(t_rm_saleflow saleFlow)
        {
            return (t_rm_saleflow)saleFlow.Clone();
        }

        /// <summary>
        /// 已售数量：本地不保存商品库存和已售量（由总部按上传的流水计算），无需处理
        /// </summary>
        public void UpdateSoldqty(List<t_rm_saleflow> listSaleFlow)
        {
        }

        #endregion

        #region 促销

        /// <summary>
        /// The new modifier hides the base methods with versions returning typed lists; a call
        /// through a PosDal reference still reaches the base table-returning version.
        /// </summary>
        public new List<t_rm_plan_master> GetPromoteMaster(string branchNo, string vipType, string pluFlag, string clsNo, string brandNo, string itemNo)
        {
            return ToPlanMasters(base.GetPromoteMaster(branchNo, vipType, pluFlag, clsNo, brandNo, itemNo));
        }

        public new List<t_rm_plan_master> GetPromoteMasterTOT(string branchNo, string vipType, string pluFlag, List<string> listCls, List<string> listBrand, List<string> listItem)
        {
            return ToPlanMasters(base.GetPromoteMasterTOT(branchNo, vipType, pluFlag, listCls, listBrand, listItem));
        }

        /// <summary>
        /// 商品的特价（PS 活动的 R1），没有返回 0
        /// </summary>
        public decimal GetPromoteOfSpecPrice(string branchNo, string itemNo)
        {
            // Queries item-level promotions with an empty vip type and flag "0". The first PS plan
            // that carries R1 wins, and later plans are not looked at.
            foreach (t_rm_plan_master plan in ToPlanMasters(GetPromoteMasterOfITEM(branchNo, string.Empty, "0", itemNo, null)))
            {
                if (plan.rule_no == "PS" && plan.DicParm.ContainsKey("R1"))
                    return SIString.TryDec(plan.DicParm["R1"]);
            }
            return 0;
        }

        /// <summary>
        /// 活动行加上细档参数（rule_para → rule_val）
        /// </summary>
        private List<t_rm_plan_master> ToPlanMasters(DataTable dt)
        {
            // Each master row triggers its own detail query, keyed by plan number and row id.
            List<t_rm_plan_master> list = new List<t_rm_plan_master>();
            foreach (DataRow row in dt.Rows)
            {
                t_rm_plan_master plan = new t_rm_plan_master();
                plan.plan_no = SIString.TryStr(row["plan_no"]).Trim();
                plan.plan_name = SIString.TryStr(row["plan_name"]).Trim();
                plan.vip_type = SIString.TryStr(row["vip_type"]).Trim();
                plan.rule_no = SIString.TryStr(row["rule_no"]).Trim();
                plan.range_flag = SIString.TryStr(row["range_flag"]).Trim();
                plan.rule_condition = SIString.TryStr(row["rule_condition"]).Trim();
                plan.rule_result = SIString.TryStr(row["rule_result"]).Trim();
                plan.row_id = SIString.TryDec(row["row_id"]);
                plan.DicParm = new Dictionary<string, string>();
                foreach (DataRow detail in GetPlanDetail(GetPlanDetailSQL(plan.plan_no, plan.row_id)).Rows)
                    plan.DicParm[SIString.TryStr(detail["rule_para"]).Trim()] = SIString.TryStr(detail["rule_val"]).Trim();
                list.Add(plan);
            }
            return list;
        }

        #endregion

        #region 挂单

        public int GetMaxHungBillNo()
        {
            // 0 is the fallback handed to TryInt, for example when no hung bill exists yet.
            return SIString.TryInt(GetMaxHungBillFlow(), 0);
        }

        public bool CheckHungBill(int billNo)
        {
            // The number is zero-padded to four digits before lookup (7 becomes "0007"); numbers
            // above 9999 keep all their digits.
            return CheckHungBill(billNo.ToString("0000")) > 0;
        }

        public int InsertHungBill(string flowNo, List<t_rm_saleflow> saleFlow, t_rm_hungbill hungbill)
        {
            // The header and every line get the same flow number before the data-layer insert.
            hungbill.Flow_no = flowNo;
            foreach (t_rm_saleflow row in saleFlow)
                row.flow_no = flowNo;
            return InsertHungBill(saleFlow, hungbill);
        }

        #endregion

        #region 保存小票

        /// <summary>
        /// 一张小票写入 sale.db（一个事务）
        /// </summary>
        public void SavePosBill(string flowNo, string storeNo, string counterNo, string saleMan, string shiftNo, string posId,
            string cashierNo, t_rm_vip_info vipInfo, List<t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow)
        {
            // Rows are stamped before the transaction opens. A null vipInfo gives every row an
            // empty card id.
            SetBillRows(flowNo, storeNo, counterNo, saleMan, shiftNo, posId, cashierNo, vipInfo == null ? string.Empty : vipInfo.card_id, listSaleflow, listPayflow);
            // If SavePosBill throws, Commit is never reached, and disposing the uncommitted
            // transaction rolls it back, so no partial bill is left in sale.db.
            using (SQLiteTransaction trans = dbPosSale.BeginTransaction())
            {
                SavePosBill(listSaleflow, listPayflow, trans);
                trans.Commit();
            }
        }

        /// <summary>
        /// 订货单连同订金送总部，订金记入本机现金收入
        /// </summary>
        public bool SavePosCusOrder(string flowNo, string storeNo, string counterNo, string saleMan, string shiftNo, string posId,
            string cashierNo, t_rm_cusorder cusOrder, List<t_rm_saleflow> listSaleflow, t_rm_payflow payFlow)
        {
            // The single deposit row is wrapped in a list so SetBillRows and ToTable can handle it
            // like a bill's pay rows.
            List<t_rm_payflow> listPayflow = new List<t_rm_payflow> { payFlow };
            SetBillRows(flowNo, storeNo, counterNo, saleMan, shiftNo, posId, cashierNo, string.Empty, listSaleflow, listPayflow);
            DataSet ds = new DataSet("cusorder");
            DataTable order = ds.Tables.Add("t_rm_cusorder");
            // The column order here must match the value order in Rows.Add below. ord_amt is
            // decimal, ord_date is DateTime, and the rest are strings.
            foreach (string col in new string[] { "flow_no", "branch_no", "cus_no", "cus_name", "cus_tel", "cus_addr", "ord_amt", "ord_date", "memo", "oper_id" })
                order.Columns.Add(col, col == "ord_amt" ? typeof(decimal) : col == "ord_date" ? typeof(DateTime) : typeof(string));
            order.Rows.Add(flowNo, storeNo, cusOrder.CusNo, cusOrder.CusName, cusOrder.CusTel, cusOrder.CusAddr, cusOrder.CusOrdAmt, cusOrder.OrdDate, cusOrder.Memo, cashierNo);
            ds.Tables.Add(ToTable("t_rm_saleflow", listSaleflow));
            ds.Tables.Add(ToTable("t_rm_payflow", listPayflow));
            // Local cash is booked only after the head office accepts the order; on false nothing
            // is written to sale.db.
            if (!RetailGlobal.ServerBll.SavePosCusOrder(ds)) return false;
            SaveOrderCash(storeNo, counterNo, saleMan, cashierNo, '+', payFlow.pay_amount, payFlow.pay_name);
            return true;
        }

        /// <summary>
        /// 总部登记退订，退还的订金记入本机现金支出
        /// </summary>
        public bool ReturnPosCusOrder(string flowNo, string oldFlowNo, string storeNo, string cashierNo, string counterNo, string saleMan, decimal orderAmt)
        {
            // As with placing an order, the local refund entry is written only after the head
            // office registers the return.
            if (!RetailGlobal.ServerBll.ReturnPosCusOrder(flowNo, oldFlowNo, storeNo, cashierNo, counterNo, saleMan)) return false;
            SaveOrderCash(storeNo, counterNo, saleMan, cashierNo, '-', orderAmt, "退订货订金");
            return true;
        }

        /// <summary>
        /// 订金的收（+）退（-）：sale.db 的人民币非交易收支，对账时计入应交现金；
        /// 记在自己的单号下（订货单号之后的下一个），订货单号不算本机的销售小票
        /// </summary>
        private void SaveOrderCash(string storeNo, string counterNo, string saleMan, string cashierNo, char sellWay, decimal amt, string memo)
        {
            // SetFlowNo must run before GetFlowNo so the entry takes a fresh number. It is a
            // single pay row (flow_id 1) in RMB at rate 1, with sale and pay amounts equal.
            Gfunc.SetFlowNo();
            SaveFJYBill(new t_rm_payflow { flow_id = 1, flow_no = Gfunc.GetFlowNo(), branch_no = storeNo, sell_way = sellWay, sale_amount = amt, pay_way = "RMB",
                coin_rate = 1, pay_amount = amt, oper_date = DateTime.Now, oper_id = cashierNo, counter_no = counterNo, sale_man = saleMan, memo = memo });
        }

        /// <summary>
        /// 补齐每行的单号、门店、收银员、营业员（行上已有的保留）、班次、时间和会员卡
        /// </summary>
        private void SetBillRows(string flowNo, string storeNo, string counterNo, string saleMan, string shiftNo, string posId,
            string cashierNo, string cardId, List<t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow)
        {
            // One timestamp is shared by every sale and pay row so the whole bill carries the same
            // time.
            DateTime now = DateTime.Now;
            foreach (t_rm_saleflow row in listSaleflow)
            {
                row.flow_no = flowNo;
                row.branch_no = storeNo;
                row.oper_id = cashierNo;
                row.shift_no = shiftNo;
                row.posid = posId;
                row.counter_no = counterNo;
                // Sale rows keep a salesman already set per line; pay rows below always take the
                // bill's salesman.
                if (string.IsNullOrEmpty(row.sale_man)) row.sale_man = saleMan;
                row.oper_date = now;
                row.card_id = cardId;
            }
            foreach (t_rm_payflow row in listPayflow)
            {
                row.flow_no = flowNo;
                row.branch_no = storeNo;
                row.oper_id = cashierNo;
                row.counter_no = counterNo;
                row.sale_man = saleMan;
                row.shift_no = shiftNo;
                row.oper_date = now;
                // Pay rows keep a card id already set; sale rows above always take the bill's card
                // id.
                if (string.IsNullOrEmpty(row.card_id)) row.card_id = cardId;
            }
        }

        /// <summary>
        /// 对象列表转成同名列的表（公共属性）
        /// </summary>
        private static DataTable ToTable<T>(string name, List<T> rows)
        {
            DataTable dt = new DataTable(name);
            // Only properties whose type, after unwrapping Nullable, is primitive, string, decimal
            // or DateTime become columns. A char is stored as a string column, so sell_way '+'
            // becomes "+".
            System.Reflection.PropertyInfo[] props = typeof(T).GetProperties();
            foreach (System.Reflection.PropertyInfo p in props)
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (t.IsPrimitive || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime))
                    dt.Columns.Add(p.Name, t == typeof(char) ? typeof(string) : t);
            }
            foreach (T row in rows)
            {
                DataRow dr = dt.NewRow();
                foreach (DataColumn c in dt.Columns)
                {
                    // Each value is read by looking the property up again by column name. Null,
                    // including an empty Nullable, becomes DBNull.
                    object v = typeof(T).GetProperty(c.ColumnName).GetValue(row, null);
                    dr[c] = v == null ? DBNull.Value : (v is char ? v.ToString() : v);
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        #endregion

        #region 购物券、总部

        public bool CheckQwqUsed(string branchNo, string gwqId)
        {
            return CheckGWQUsed(branchNo, gwqId);
        }

        /// <summary>
        /// 购物券付款后在总部标记为已用
        /// </summary>
        public void UpdateGift(List<t_rm_payflow> listPayFlow)
        {
            // Only pay rows with pay_way "SHP" are marked as used at the head office. The result
            // of each call is not collected.
            foreach (t_rm_payflow pay in listPayFlow)
            {
                if (pay.pay_way == "SHP")
                    UpdateGift(pay.card_no, pay.flow_no, true, RetailGlobal.IsBranch);
            }
        }

        public bool UpdateGift(string giftcertNo, string flowNo, bool isCertUse, bool isBranch)
        {
            // Branch and cashier come from RetailGlobal, not from the caller.
            return RetailGlobal.ServerBll.UpdateGiftInfo(RetailGlobal.BranchNo, flowNo, RetailGlobal.CashierNo, giftcertNo, isCertUse);
        }

        public bool IsConnected
        {
            // Each read calls the server test again, so every access goes to the network.
            get { return RetailGlobal.ServerBll.TestConnection(); }
        }

        #endregion

        #region 日志

        public void WriteSysLog(string logFile, string flowNo, string descrip, int recordType)
        {
            t_rm_log log = new t_rm_log();
            log.Shift_no = RetailGlobal.ShiftNumber;
            log.Cashier_id = RetailGlobal.CashierNo;
            log.Cashier_name = RetailGlobal.CashierName;
            log.Oper_date = DateTime.Now;
            log.Cash_no = RetailGlobal.PosId;
            log.Flow_no = flowNo;
            log.Record_type = recordType.ToString();
            log.Record_descrip = descrip;
            // The database log row is written first, then a line is appended to the file.
            AddSysLog(log);
            // The file line is the timestamp, a tab, then the description.
            WriteDownloadLog(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + descrip);
        }

        public void WriteRetailLog(string operType, decimal money, string memo, string cashierNo, string itemNo, decimal price, bool isSheet)
        {
            t_rm_operator_log log = new t_rm_operator_log();
            log.Oper_type = operType;
            log.Oper_date = DateTime.Now;
            log.Cashier_no = cashierNo;
            log.Money = money;
            log.Memo = memo;
            log.Shift = RetailGlobal.ShiftNumber;
            // Process is '1' for bill-level operations and '0' otherwise. The sheet number is the
            // current flow number, not one passed in.
            log.Process = isSheet ? '1' : '0';
            log.Sheet_no = Gfunc.GetFlowNo();
            log.Item_no = itemNo;
            log.Price = price;
            AddRetailLog(log);
        }

        /// <summary>
        /// 追加一行到日志文件（文件名为空时不写）
        /// </summary>
        public void WriteDownloadLog(string logFile, string text)
        {
            if (string.IsNullOrEmpty(logFile)) return;
            string dir = Path.GetDirectoryName(logFile);
            // A missing log directory is created first; AppendAllText then creates the file if
            // needed and writes UTF-8.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            File.AppendAllText(logFile, text + Environment.NewLine, Encoding.UTF8);
        }

        #endregion
    }
}
