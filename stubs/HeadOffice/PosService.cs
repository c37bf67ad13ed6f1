// 总部模拟服务（head-office stand-in）：PosService，方法名与参数名同客户端代理 WebServicePosInfo.PosService
using System;
using System.Data;
using System.Data.SQLite;
using System.Web.Services;
using System.Xml.Serialization;

namespace HeadOffice
{
    [WebService(Namespace = "http://pos-sync.example/")]
    [WebServiceBinding(Name = "PosServiceSoap", ConformsTo = WsiProfiles.None)]
    public class PosService : WebService
    {
        private const string VipSelect = "select b.type_name,b.sale_way,b.price_type,b.saving_flag,b.discount,a.card_id,a.card_no,a.card_type,a.use_num,a.consum_count," +
            "a.acc_num,a.dec_num,a.now_acc_num,a.vip_name,a.card_status,a.bth_flag,a.birthday,a.vip_end_date,a.vip_tel,a.company,a.memo,a.residual_amt," +
            "a.pass as card_pass,a.mobile,a.favor,a.homeplace,a.reg_place,a.live_place,a.social_id,a.vip_sex " +
            "from t_rm_vip_info a join t_rm_vip_type b on b.type_id = a.card_type ";
        private const string VipValid = " and date(a.vip_start_date) <= date('now','localtime') and date(a.vip_end_date) >= date('now','localtime') ";
        private const string SavValid = " and b.saving_flag = '1' and date(a.sav_start_date) <= date('now','localtime') and date(a.sav_end_date) >= date('now','localtime') ";
        private const string OtherMatch = " (a.card_no = @s or a.mobile = @s or a.vip_tel = @s or a.social_id = @s or a.vip_name = @s) ";

        #region 连接、时间、POS 机

        [WebMethod]
        public void TestConnection()
        {
            Db.Scalar("select 1");
        }

        [WebMethod]
        public DateTime GetServerTime()
        {
            return DateTime.Now;
        }

        [WebMethod]
        public DataTable GetDicSerTime()
        {
            // 第 0 列为键、第 1 列为时间：服务器时间及各表最后变更时间
            return Db.Query("t_sys_time", "select 'server_time' as dic_key, datetime('now','localtime') as dic_time " +
                "union all select com_table, max(oper_date) from t_sys_cm_log group by com_table");
        }

        [WebMethod]
        public DataTable GetPosList()
        {
            return Db.Query("t_sys_pos_status", "select * from t_sys_pos_status order by branch_no, pos_id");
        }

        [WebMethod]
        public DataTable GetBranchList()
        {
            return Db.Query("t_bd_branch_info", "select * from t_bd_branch_info order by branch_no");
        }

        [WebMethod]
        public string GetOtherPosMac(string posId, string posMac)
        {
            return Db.Str(Db.Scalar("select pos_mac from t_sys_pos_status where pos_id = @pos and ifnull(pos_mac,'') <> '' and pos_mac <> @mac limit 1",
                "@pos", posId, "@mac", posMac));
        }

        [WebMethod]
        public bool UpdatePosMac(string branchNo, string posId, string posMac)
        {
            return Db.Exec("update t_sys_pos_status set pos_mac = @mac where branch_no = @b and pos_id = @pos", "@mac", posMac, "@b", branchNo, "@pos", posId) > 0;
        }

        [WebMethod]
        public string GetPosVersion(string fileName)
        {
            return Db.Str(Db.Scalar("select version from t_sys_pos_version where file_name = @f", "@f", fileName));
        }

        [WebMethod]
        public DataTable GetMacAddr(string branchNo, string posId, string macAddr)
        {
            return Db.Query("t_sys_pos_status", "select * from t_sys_pos_status where branch_no = @b and (pos_id = @pos or pos_mac = @mac)",
                "@b", branchNo, "@pos", posId, "@mac", macAddr);
        }

        [WebMethod]
        public bool PosLogin(string branchNo, string posId, string operId)
        {
            return Db.Exec("update t_sys_pos_status set last_time = datetime('now','localtime'), last_cashier = @oper, status = '1' where branch_no = @b and pos_id = @pos",
                "@oper", operId, "@b", branchNo, "@pos", posId) > 0;
        }

        [WebMethod]
        public long CheckPosInfo(string branchNo, string posId, string posMac, ref string retMsg)
        {
            // 只有总部登记过的 POS 机（且未被别的电脑占用）可以下载
            DataTable dt = Db.Query("t_sys_pos_status", "select pos_mac from t_sys_pos_status where branch_no = @b and pos_id = @pos", "@b", branchNo, "@pos", posId);
            if (dt.Rows.Count == 0)
            {
                retMsg = string.Format("机构[{0}]的POS机[{1}]未在总部登记！", branchNo, posId);
                return 0;
            }
            string mac = Db.Str(dt.Rows[0]["pos_mac"]);
            if (mac != "" && !string.IsNullOrEmpty(posMac) && mac != posMac)
            {
                retMsg = string.Format("POS机[{0}]已登记在另一台电脑（{1}）上！", posId, mac);
                return 0;
            }
            retMsg = "";
            return 1;
        }

        [WebMethod]
        public string LockRegister(string operType, string macAddr, string ipAddr)
        {
            // 加密锁服务的替身：总是拒绝
            return "N\t总部模拟服务不提供加密锁注册（" + operType + "）";
        }

        #endregion

        #region 小票与商品

        [WebMethod]
        public DataTable GetListSaleFlow(string storeNo, string flowNo)
        {
            return Db.Query("t_rm_saleflow", "select s.*, i.item_name, i.measure_flag as measure_type, i.combine_sta, i.item_subno, i.item_clsno, i.item_brand " +
                "from t_rm_saleflow s left join t_bd_item_info i on i.item_no = s.item_no where s.branch_no like @b and s.flow_no = @f order by s.flow_id",
                "@b", storeNo.Trim() + "%", "@f", flowNo);
        }

        [WebMethod]
        public DataTable GetListPayFlow(string storeNo, string flowNo)
        {
            return Db.Query("t_rm_payflow", "select p.*, (select pay_name from t_bd_payment_info where pay_way = p.pay_way and pay_flag = '0') as pay_name " +
                "from t_rm_payflow p where p.branch_no like @b and p.flow_no = @f order by p.flow_id",
                "@b", storeNo.Trim() + "%", "@f", flowNo);
        }

        [WebMethod]
        public string GetHistoryFlowNo(bool bMaxOrMin, string branchNo, string where)
        {
            // 与客户端 PosDal.GetHistoryFlowNo 相同：where 为调用方给出的附加条件
            string sql = "select " + (bMaxOrMin ? "max" : "min") + "(flow_no) from t_rm_payflow where branch_no like @b";
            if (!string.IsNullOrEmpty(where)) sql += " " + where;
            return Db.Str(Db.Scalar(sql, "@b", branchNo.Trim() + "%"));
        }

        [WebMethod]
        public decimal GetBillSaleAmt(string branchNo, string flowNo)
        {
            return Db.Dec(Db.Scalar("select sale_amount from t_rm_payflow where branch_no like @b and flow_no = @f limit 0, 1", "@b", branchNo.Trim() + "%", "@f", flowNo));
        }

        [WebMethod]
        public decimal GetItemDaysum(string branchNo, string itemNo)
        {
            return Db.Dec(Db.Scalar("select sum(sale_qnty) from t_rm_saleflow where branch_no = @b and item_no = @i and date(oper_date) = date('now','localtime')",
                "@b", branchNo, "@i", itemNo));
        }

        [WebMethod]
        public string GetItemSupSaleWay(string branchNo, string itemNo)
        {
            return Db.Str(Db.Scalar("select item_sup_flag from t_bd_item_info where item_no = @i", "@i", itemNo));
        }

        [WebMethod]
        public decimal GetItemStockQty(string branchNo, string itemNo)
        {
            return Db.Dec(Db.Scalar("select stock_qty from t_im_branch_stock where branch_no = @b and item_no = @i", "@b", branchNo, "@i", itemNo));
        }

        [WebMethod]
        public DataTable GetStockQuery(string itemNo, string subNo, string branchNO, string clsNo, string ppNo)
        {
            // 空条件表示不限
            return Db.Query("t_im_branch_stock", "select s.branch_no, b.branch_name, i.item_no, i.item_subno, i.item_name, i.item_clsno, i.item_brand, i.unit_no, s.stock_qty " +
                "from t_im_branch_stock s join t_bd_item_info i on i.item_no = s.item_no left join t_bd_branch_info b on b.branch_no = s.branch_no " +
                "where (@item = '' or i.item_no = @item) and (@sub = '' or i.item_subno = @sub) and (@branch = '' or s.branch_no = @branch) " +
                "and (@cls = '' or i.item_clsno like @cls || '%') and (@pp = '' or i.item_brand = @pp) order by s.branch_no, i.item_no",
                "@item", itemNo ?? "", "@sub", subNo ?? "", "@branch", branchNO ?? "", "@cls", clsNo ?? "", "@pp", ppNo ?? "");
        }

        [WebMethod]
        public bool IsExistItemSn(string itemNo, string snNo)
        {
            return Db.Scalar("select 1 from t_bd_item_sn where item_no = @i and item_sn = @sn", "@i", itemNo, "@sn", snNo) != null;
        }

        [WebMethod]
        public int SetCashierPwd(string cashierId, string nPwd)
        {
            return Db.Exec("update t_sys_operator set oper_pw = @pw where oper_id = @id", "@pw", nPwd, "@id", cashierId);
        }

        [WebMethod]
        public DataSet GetPayCash(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            // 后台现金（同本机 PosDal.GetPayCash 的 t_rm_rmbcash_info）：人民币及 pay_flag 1、6 的付款，A 加，B、D 减
            DataSet ds = new DataSet("pay_cash");
            ds.Tables.Add(Db.Query("t_rm_rmbcash_info", "select ifnull(sum(case p.sell_way when 'A' then p.pay_amount when 'B' then -p.pay_amount when 'D' then -p.pay_amount else 0 end),0) as SumRMB " +
                "from t_rm_payflow p where (p.pay_way = 'RMB' or p.pay_way in (select pay_way from t_bd_payment_info where pay_flag in ('1','6'))) " +
                "and p.branch_no = @b and (@c = '' or p.oper_id = @c) and p.oper_date >= @from and p.oper_date <= @to",
                "@b", branchNo, "@c", cashierId ?? "", "@from", dtFrom.ToString("yyyy-MM-dd HH:mm:ss"), "@to", dtTo.ToString("yyyy-MM-dd HH:mm:ss")));
            return ds;
        }

        [WebMethod]
        public bool SaveFJYBill(DataTable dt)
        {
            using (SQLiteConnection conn = Db.Open())
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                int n = Db.InsertRows(conn, tran, "t_rm_fjybill", dt);
                tran.Commit();
                return n > 0;
            }
        }

        #endregion

        #region 会员查询

        [WebMethod]
        public string GetVipIDByOther(string strInput, bool isSav)
        {
            DataTable dt = Db.Query("t_rm_vip_info", VipSelect + "where " + OtherMatch + (isSav ? SavValid : VipValid) + " limit 1", "@s", strInput);
            return dt.Rows.Count > 0 ? Db.Str(dt.Rows[0]["card_id"]) : "";
        }

        [WebMethod]
        public DataTable GetVipListByOther(string strInput, bool isSav)
        {
            return Decode(Db.Query("t_rm_vip_info", VipSelect + "where " + OtherMatch + (isSav ? SavValid : VipValid), "@s", strInput));
        }

        [WebMethod]
        public DataTable GetVipListByCardNo(string cardNo)
        {
            return Decode(Db.Query("t_rm_vip_info", VipSelect + "where (a.card_no like @s || '%' or a.card_id like @s || '%')" + VipValid, "@s", cardNo));
        }

        [WebMethod]
        public int CheckVipExistByCardNo(string cardNo, bool isSav)
        {
            return Db.Scalar("select 1 from t_rm_vip_info a join t_rm_vip_type b on b.type_id = a.card_type where (a.card_no = @s or a.card_id = @s)" + (isSav ? SavValid : VipValid), "@s", cardNo) != null ? 1 : -1;
        }

        [WebMethod]
        public int CheckVipExistByOther(string strInput, bool isSav)
        {
            return Db.Scalar("select 1 from t_rm_vip_info a join t_rm_vip_type b on b.type_id = a.card_type where " + OtherMatch + (isSav ? SavValid : VipValid), "@s", strInput) != null ? 1 : -1;
        }

        [WebMethod]
        public bool CheckVipCardId(string cardId)
        {
            return Db.Scalar("select 1 from t_rm_vip_info where card_id = @c", "@c", cardId) != null;
        }

        [WebMethod]
        public DataTable GetVipTypeInfo(string strType)
        {
            return Db.Query("t_rm_vip_type", "select * from t_rm_vip_type where type_id = @t", "@t", strType);
        }

        [WebMethod]
        public DataTable GetVipCardInfo(string cardNo)
        {
            return Decode(Db.Query("t_rm_vip_info", VipSelect + "where (a.card_no = @s or a.card_id = @s)", "@s", cardNo));
        }

        [WebMethod]
        public DataTable GetListVipCard(string cardNo, bool isSave, string vipAccDctType)
        {
            return Decode(Db.Query("t_rm_vip_info", VipSelect + "where (a.card_id like @s || '%' or a.card_no like @s || '%' or a.mobile like @s || '%')" + (isSave ? SavValid : VipValid), "@s", cardNo));
        }

        [WebMethod]
        public DataTable GetSingleVipCard(string cardNo, bool isSave, string vipAccDctType)
        {
            DataTable dt = Decode(Db.Query("t_rm_vip_info", VipSelect + "where a.card_id = @s" + (isSave ? SavValid : VipValid), "@s", cardNo));
            if (dt.Rows.Count > 0 && !string.IsNullOrEmpty(vipAccDctType))
            {
                decimal disc = TierDiscount(dt.Rows[0], vipAccDctType);
                if (disc < Db.Dec(dt.Rows[0]["discount"])) dt.Rows[0]["discount"] = disc;
            }
            return dt;
        }

        [WebMethod]
        public t_rm_vip_info GetVipInfo(string cardNo)
        {
            DataTable dt = Db.Query("t_rm_vip_info", VipSelect + "where (a.card_id = @s or a.card_no = @s)", "@s", cardNo);
            return dt.Rows.Count > 0 ? ToVip(dt.Rows[0]) : null;
        }

        [WebMethod]
        public t_rm_vip_info GetVipCardData(string cardNo, string vipAccDctType)
        {
            DataTable dt = Db.Query("t_rm_vip_info", VipSelect + "where a.card_id = @s" + VipValid, "@s", cardNo);
            if (dt.Rows.Count == 0) return null;
            t_rm_vip_info vip = ToVip(dt.Rows[0]);
            if (!string.IsNullOrEmpty(vipAccDctType))
            {
                vip.discount = Math.Min(vip.discount, TierDiscount(dt.Rows[0], vipAccDctType));
            }
            return vip;
        }

        [WebMethod]
        public DataTable GetTendVipInfo(string cardId)
        {
            // 该会员倒数第二条购物积分记录
            return Db.Query("t_rm_vip_acc_flow", "select * from t_rm_vip_acc_flow where card_id = @c order by flow_id desc limit 1 offset 1", "@c", cardId);
        }

        [WebMethod]
        public string GetOneVipComflag(string cardId)
        {
            return Db.Str(Db.Scalar("select com_flag from t_rm_vip_info where card_id = @c", "@c", cardId));
        }

        [WebMethod]
        public bool UpdateComFlag(string cardId)
        {
            return Db.Exec("update t_rm_vip_info set com_flag = '1' where card_id = @c", "@c", cardId) > 0;
        }

        [WebMethod]
        public DataTable GetGoodsByVip(string branchNo, decimal vipNum)
        {
            return Db.Query("t_rm_vip_goods", "select g.item_no, i.item_subname, g.vg_num, g.vg_vip_num, g.vg_num as vg_num1, g.vg_vip_num as vg_vip_num1 " +
                "from t_rm_vip_goods g join t_bd_item_info i on i.item_no = g.item_no where g.branch_no = @b and g.vg_vip_num <= @n order by g.vg_vip_num",
                "@b", branchNo, "@n", vipNum);
        }

        #endregion

        #region 会员积分

        [WebMethod]
        public bool UpdateVipInfo(string cardId, string cardNo, string cardType, decimal remainAcc, decimal decNum, string branchNo, string operId)
        {
            return Db.Exec("update t_rm_vip_info set dec_num = ifnull(dec_num,0) + @dec, now_acc_num = @remain, oper_id = @oper, modify_date = datetime('now','localtime') where card_id = @c",
                "@dec", decNum, "@remain", remainAcc, "@oper", operId, "@c", cardId) > 0;
        }

        [WebMethod]
        public int InserGoodsFlow(DataTable dtVipGood, string branchNo, string card_id, string operId, decimal adAcc)
        {
            // 积分兑换：记兑换流水并冲减会员积分
            using (SQLiteConnection conn = Db.Open())
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                int n = 0;
                foreach (DataRow row in dtVipGood.Rows)
                {
                    n += Db.Cmd(conn, "insert into t_rm_vip_goods_flow(branch_no,card_id,item_no,vg_num,vg_vip_num,oper_id,oper_date) values(@b,@c,@i,@num,@vip,@oper,datetime('now','localtime'))",
                        new object[] { "@b", branchNo, "@c", card_id, "@i", row["item_no"], "@num", Db.Dec(row["vg_num"]), "@vip", Db.Dec(row["vg_vip_num"]), "@oper", operId }).ExecuteNonQuery();
                }
                n += Db.Cmd(conn, "update t_rm_vip_info set dec_num = ifnull(dec_num,0) + @acc, now_acc_num = ifnull(now_acc_num,0) - @acc where card_id = @c",
                    new object[] { "@acc", adAcc, "@c", card_id }).ExecuteNonQuery();
                tran.Commit();
                return n;
            }
        }

        [WebMethod]
        public decimal GetVipCurConsumeAcc(DataSet dataset, bool isStore)
        {
            // 一张会员小票（表 0 销售行、表 1 付款行）：记入总部流水并累加会员积分与消费额，返回本单积分
            DataTable sale = dataset.Tables[0];
            DataTable pay = dataset.Tables.Count > 1 ? dataset.Tables[1] : null;
            if (sale.Rows.Count == 0) return 0;
            string flowNo = Db.Str(sale.Rows[0]["flow_no"]);
            string branchNo = Db.Str(sale.Rows[0]["branch_no"]);
            string cardId = "";
            decimal amount = 0;
            foreach (DataRow row in sale.Rows)
            {
                if (cardId == "") cardId = Db.Str(row["card_id"]);
                string way = Db.Str(row["sell_way"]);
                if (way == "C") continue;
                amount += way == "B" ? -Math.Abs(Db.Dec(row["sale_money"])) : Math.Abs(Db.Dec(row["sale_money"]));
            }

            using (SQLiteConnection conn = Db.Open())
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                object done = Db.Cmd(conn, "select acc_num from t_rm_vip_acc_flow where flow_no = @f and branch_no = @b", new object[] { "@f", flowNo, "@b", branchNo }).ExecuteScalar();
                if (done != null && done != DBNull.Value)
                {
                    return Db.Dec(done);
                }
                if (Db.Cmd(conn, "select 1 from t_rm_saleflow where flow_no = @f and branch_no = @b", new object[] { "@f", flowNo, "@b", branchNo }).ExecuteScalar() == null)
                {
                    Db.InsertRows(conn, tran, "t_rm_saleflow", sale);
                    if (pay != null) Db.InsertRows(conn, tran, "t_rm_payflow", pay);
                }
                decimal points = 0;
                if (cardId != "")
                {
                    using (SQLiteCommand cmd = Db.Cmd(conn, "select b.acc_flag, b.acc_amt from t_rm_vip_info a join t_rm_vip_type b on b.type_id = a.card_type where a.card_id = @c", new object[] { "@c", cardId }))
                    using (SQLiteDataReader r = cmd.ExecuteReader())
                    {
                        if (r.Read() && Db.Str(r["acc_flag"]) == "1" && Db.Dec(r["acc_amt"]) > 0)
                        {
                            points = Math.Round(amount / Db.Dec(r["acc_amt"]), 2);
                        }
                    }
                    Db.Cmd(conn, "update t_rm_vip_info set acc_num = ifnull(acc_num,0) + @p, now_acc_num = ifnull(now_acc_num,0) + @p, consum_amt = ifnull(consum_amt,0) + @amt, " +
                        "consum_count = ifnull(consum_count,0) + 1 where card_id = @c", new object[] { "@p", points, "@amt", amount, "@c", cardId }).ExecuteNonQuery();
                    Db.Cmd(conn, "insert into t_rm_vip_acc_flow(card_id,branch_no,flow_no,sale_amt,acc_num,oper_id,oper_date) values(@c,@b,@f,@amt,@p,@oper,datetime('now','localtime'))",
                        new object[] { "@c", cardId, "@b", branchNo, "@f", flowNo, "@amt", amount, "@p", points, "@oper", Db.Str(sale.Rows[0]["oper_id"]) }).ExecuteNonQuery();
                }
                tran.Commit();
                return points;
            }
        }

        #endregion

        #region 储值卡

        [WebMethod]
        public bool SavCardAddAmtByRMB(string storeNo, string cashierNO, string shiftNumber, string sheetNo, string cardId, string cardNo, decimal addAmt, string strRemainAmt, decimal payAmt)
        {
            // 充值记录：余额加上发生额，付款额记入流水
            decimal remain = Balance(cardId) + addAmt;
            Db.Exec("update t_rm_vip_info set residual_amt = @r, save_amt = ifnull(save_amt,0) + @add where card_id = @c", "@r", Db.Residual(remain), "@add", addAmt, "@c", cardId);
            SavFlow(storeNo, cardId, cardNo, sheetNo, "1", addAmt, payAmt, remain, cashierNO, shiftNumber);
            return true;
        }

        [WebMethod]
        public decimal SavCardAddAmt(string branchNo, string cardId, string cardNo, decimal addAmt, string flowNO, string cashierN0, bool bIsStudy, ref string mess)
        {
            decimal remain = Balance(cardId) + addAmt;
            if (bIsStudy)
            {
                mess = "练习模式，未记账";
                return remain;
            }
            Db.Exec("update t_rm_vip_info set residual_amt = @r, save_amt = ifnull(save_amt,0) + @add where card_id = @c", "@r", Db.Residual(remain), "@add", addAmt, "@c", cardId);
            SavFlow(branchNo, cardId, cardNo, flowNO, "1", addAmt, addAmt, remain, cashierN0, "");
            mess = "";
            return remain;
        }

        [WebMethod]
        public decimal SavCardPlusAmt(string branchNo, string cardId, string cardNo, string password, decimal payAmt, bool bPayNeedPass, string flowNO, string cashierNo, bool bIsStudy, DataTable dtTendVipInfo, ref string mess)
        {
            // 储值卡消费：-1000 密码错误，否则返回发生额
            object pass = Db.Scalar("select ifnull(pass,'') from t_rm_vip_info where card_id = @c", "@c", cardId);
            if (pass == null)
            {
                mess = "卡号不存在！";
                return 0;
            }
            if (bPayNeedPass && Db.Str(pass) != Db.Encrypt(password ?? ""))
            {
                mess = "卡密码错误！";
                return -1000;
            }
            decimal balance = Balance(cardId);
            if (balance < payAmt)
            {
                mess = string.Format("卡余额不足，余额 {0:0.00}", balance);
                return 0;
            }
            mess = "";
            if (bIsStudy) return payAmt;
            Db.Exec("update t_rm_vip_info set residual_amt = @r where card_id = @c", "@r", Db.Residual(balance - payAmt), "@c", cardId);
            SavFlow(branchNo, cardId, cardNo, flowNO, "2", -payAmt, payAmt, balance - payAmt, cashierNo, "");
            return payAmt;
        }

        [WebMethod]
        public bool SavCardUpdatePass(string cardNo, string cardId, string oldPass, string newPass, ref string mess)
        {
            object pass = Db.Scalar("select ifnull(pass,'') from t_rm_vip_info where card_id = @c", "@c", cardId);
            if (pass == null)
            {
                mess = "卡号不存在！";
                return false;
            }
            if (Db.Str(pass) != Db.Encrypt(oldPass ?? ""))
            {
                mess = "原密码错误！";
                return false;
            }
            Db.Exec("update t_rm_vip_info set pass = @p where card_id = @c", "@p", Db.Encrypt(newPass ?? ""), "@c", cardId);
            mess = "";
            return true;
        }

        #endregion

        #region 优惠券、订购单

        [WebMethod]
        public t_rm_gift_certificate GetGiftInfo(string giftNo)
        {
            DataTable dt = Db.Query("t_rm_gift_certificate", "select * from t_rm_gift_certificate where giftcert_no = @g", "@g", giftNo);
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            return new t_rm_gift_certificate
            {
                giftcert_no = Db.Str(r["giftcert_no"]),
                gift_cls = Db.Str(r["gift_cls"]),
                gift_cls_name = Db.Str(r["gift_cls_name"]),
                gift_money = Db.Dec(r["gift_money"]),
                status = Db.Str(r["status"])
            };
        }

        [WebMethod]
        public bool UpdateGiftInfo(string branchNo, string flowNo, string payOper, string giftcertNo, bool isCertUse)
        {
            // isCertUse：true 记为已用，false 恢复未用
            return Db.Exec("update t_rm_gift_certificate set status = @s, branch_no = @b, flow_no = @f, oper_id = @o, use_date = datetime('now','localtime') where giftcert_no = @g",
                "@s", isCertUse ? "1" : "0", "@b", branchNo, "@f", flowNo, "@o", payOper, "@g", giftcertNo) > 0;
        }

        [WebMethod]
        public bool SavePosCusOrder(DataSet ds)
        {
            // 按表名写入：t_rm_cusorder、t_rm_saleflow、t_rm_payflow
            using (SQLiteConnection conn = Db.Open())
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                int n = 0;
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.TableName == "t_rm_cusorder" || dt.TableName == "t_rm_saleflow" || dt.TableName == "t_rm_payflow")
                        n += Db.InsertRows(conn, tran, dt.TableName, dt);
                }
                tran.Commit();
                return n > 0;
            }
        }

        [WebMethod]
        public DataTable GetPosCusOrder(string flow_no)
        {
            return Db.Query("t_rm_cusorder", "select * from t_rm_cusorder where flow_no = @f", "@f", flow_no);
        }

        [WebMethod]
        public bool ReturnPosCusOrder(string newFlowNo, string oldFlowNo, string branchNo, string operId, string counterNo, string saleMan)
        {
            return Db.Exec("update t_rm_cusorder set status = '2', out_flow_no = @n, out_date = datetime('now','localtime'), oper_id = @o, counter_no = @cn, sale_man = @sm " +
                "where flow_no = @old and status = '0'", "@n", newFlowNo, "@o", operId, "@cn", counterNo, "@sm", saleMan, "@old", oldFlowNo) > 0;
        }

        [WebMethod]
        public bool UpdateCusOrder(string newFlowNo, string oldFlowNo, DateTime outDate)
        {
            return Db.Exec("update t_rm_cusorder set status = '1', out_flow_no = @n, out_date = @d where flow_no = @old and status = '0'",
                "@n", newFlowNo, "@d", outDate.ToString("yyyy-MM-dd HH:mm:ss"), "@old", oldFlowNo) > 0;
        }

        #endregion

        #region 内部方法

        private static DataTable Decode(DataTable dt)
        {
            // residual_amt 解密为金额文本（与客户端 PosDal.GetListVipCard 相同）
            foreach (DataRow row in dt.Rows)
            {
                row["residual_amt"] = Db.Amount(row["residual_amt"]).ToString("0.00");
            }
            return dt;
        }

        private static decimal TierDiscount(DataRow row, string vipAccDctType)
        {
            // 积分段折扣：取不超过当前积分的最高一档，没有则不变
            decimal acc = vipAccDctType == "0" ? Db.Dec(row["now_acc_num"]) : Db.Dec(row["acc_num"]);
            object disc = Db.Scalar("select acc_disc from t_rm_vip_discount where vip_type = @t and acc_num <= @a order by acc_num desc limit 1",
                "@t", Db.Str(row["card_type"]), "@a", acc);
            return disc == null ? Db.Dec(row["discount"]) : Db.Dec(disc);
        }

        private static t_rm_vip_info ToVip(DataRow r)
        {
            t_rm_vip_info vip = new t_rm_vip_info();
            vip.card_id = Db.Str(r["card_id"]);
            vip.card_no = Db.Str(r["card_no"]);
            vip.card_type = Db.Str(r["card_type"]);
            vip.type_name = Db.Str(r["type_name"]);
            vip.vip_name = Db.Str(r["vip_name"]);
            vip.sale_way = Db.Str(r["sale_way"]);
            vip.price_type = Db.Str(r["price_type"]);
            vip.saving_flag = Db.Str(r["saving_flag"]);
            vip.discount = Db.Dec(r["discount"]);
            vip.acc_num = Db.Dec(r["acc_num"]);
            vip.dec_num = Db.Dec(r["dec_num"]);
            vip.use_num = (int)Db.Dec(r["use_num"]);
            string status = Db.Str(r["card_status"]);
            vip.card_status = status == "" ? '0' : status[0];
            if (r["birthday"] != DBNull.Value) vip.birthday = Convert.ToDateTime(r["birthday"]);
            vip.bth_flag = Db.Str(r["bth_flag"]);
            if (r["vip_end_date"] != DBNull.Value) vip.vip_end_date = Convert.ToDateTime(r["vip_end_date"]);
            return vip;
        }

        private static decimal Balance(string cardId)
        {
            return Db.Amount(Db.Scalar("select residual_amt from t_rm_vip_info where card_id = @c", "@c", cardId));
        }

        private static void SavFlow(string branchNo, string cardId, string cardNo, string flowNo, string operType, decimal amount, decimal payAmt, decimal remain, string operId, string shiftNo)
        {
            Db.Exec("insert into t_rm_vip_sav_flow(branch_no,card_id,card_no,flow_no,oper_type,amount,pay_amt,remain_amt,oper_id,shift_no,oper_date) " +
                "values(@b,@c,@cn,@f,@t,@a,@p,@r,@o,@s,datetime('now','localtime'))",
                "@b", branchNo, "@c", cardId, "@cn", cardNo, "@f", flowNo, "@t", operType, "@a", amount, "@p", payAmt, "@r", remain, "@o", operId, "@s", shiftNo);
        }

        #endregion
    }

    #region 返回的数据类型（与客户端 WebServicePosInfo 同名同命名空间）

    [Serializable]
    [XmlType(Namespace = "http://pos-sync.example/")]
    public class t_rm_vip_info
    {
        public string card_id { get; set; }
        public string card_no { get; set; }
        public string card_type { get; set; }
        public string type_name { get; set; }
        public string vip_name { get; set; }
        public string sale_way { get; set; }
        public string price_type { get; set; }
        public string saving_flag { get; set; }
        public decimal discount { get; set; }
        public decimal acc_num { get; set; }
        public decimal dec_num { get; set; }
        public int use_num { get; set; }
        public char card_status { get; set; }
        public DateTime birthday { get; set; }
        public string bth_flag { get; set; }
        [XmlElement(IsNullable = true)]
        public DateTime? vip_end_date { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://pos-sync.example/")]
    public class t_rm_gift_certificate
    {
        public string giftcert_no { get; set; }
        public string gift_cls { get; set; }
        public string gift_cls_name { get; set; }
        public decimal gift_money { get; set; }
        public string status { get; set; }
    }

    #endregion
}
