// 总部模拟服务（head-office stand-in）：DownloadService，按机构/POS 打出 SQLite 数据包（zip），方法同客户端代理 WebServiceDownload.DownloadService
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;

namespace HeadOffice
{
    [WebService(Namespace = "http://pos-sync.example/")]
    [WebServiceBinding(Name = "DownloadServiceSoap", ConformsTo = WsiProfiles.None)]
    public class DownloadService : WebService
    {
        #region 校验、标志

        [WebMethod]
        public t_sys_chk_value GetCheckValue(string branchNo)
        {
            // 与客户端 PosDal.GetCheckValue 同一算式，按该机构下发的数据计算
            t_sys_chk_value value = new t_sys_chk_value();
            value.chkCount = Convert.ToInt32(Db.Scalar("select (select count(1) from t_bd_item_info) + (select count(1) from t_pc_branch_price where branch_no = @b) + (select count(1) from t_rm_plan_master)", "@b", branchNo));
            value.chkAvg = Db.Dec(Db.Scalar("select avg(sale_price) / 2 from t_pc_branch_price where branch_no = @b", "@b", branchNo));
            return value;
        }

        [WebMethod]
        public bool UpdateItemFlag()
        {
            // POS 已处理商品编码变更：清掉待下发的变更
            Db.Exec("delete from t_bd_item_update_flow");
            return true;
        }

        #endregion

        #region 数据包

        [WebMethod]
        public string GetZipPosInfo(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("posinfo", branchNo, posId, isGetAll, minFlowId,
                new Part("t_sys_pos_status", "branch_no = @branch"));
        }

        [WebMethod]
        public string GetZipCashierInfo(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("cashier", branchNo, posId, isGetAll, minFlowId,
                new Part("t_sys_operator", "(branch_no = @branch or oper_id = '1001' or ifnull(branch_no,'') = '')"),
                new Part("t_rm_saleman", "branch_no = @branch"));
        }

        [WebMethod]
        public string GetZipSysParam(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("sysparam", branchNo, posId, isGetAll, minFlowId,
                new Part("t_sys_system", null),
                new Part("t_sys_branch_option", null));
        }

        [WebMethod]
        public string GetZipBranchInfo(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("branch", branchNo, posId, isGetAll, minFlowId,
                new Part("t_bd_branch_info", null, "branch_no"));
        }

        [WebMethod]
        public string GetZipBaseCode(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("basecode", branchNo, posId, isGetAll, minFlowId,
                new Part("t_bd_base_code", null));
        }

        [WebMethod]
        public string GetZipItemCls(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("itemcls", branchNo, posId, isGetAll, minFlowId,
                new Part("t_bd_item_cls", null, "item_clsno"),
                new Part("t_bd_item_brand", null));
        }

        [WebMethod]
        public string GetZipItemInfo(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("iteminfo", branchNo, posId, isGetAll, minFlowId,
                new Part("t_bd_item_info", null, "item_no"),
                new Part("t_bd_item_update_flow", null));
        }

        [WebMethod]
        public string GetZipItemBarCode(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("barcode", branchNo, posId, isGetAll, minFlowId,
                new Part("t_bd_item_barcode", null, "item_no", "item_barcode"));
        }

        [WebMethod]
        public string GetZipItemComb(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("itemcomb", branchNo, posId, isGetAll, minFlowId,
                new Part("t_bd_item_combsplit", null, "comb_item_no", "item_no"));
        }

        [WebMethod]
        public string GetZipBranchPrice(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("price", branchNo, posId, isGetAll, minFlowId,
                new Part("t_pc_branch_price", "branch_no = @branch", "branch_no", "item_no"));
        }

        [WebMethod]
        public string GetZipPayMentInfo(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("payment", branchNo, posId, isGetAll, minFlowId,
                new Part("t_bd_payment_info", null));
        }

        [WebMethod]
        public string GetZipPromotionInfo(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("promotion", branchNo, posId, isGetAll, minFlowId,
                new Part("t_rm_plan_rule", null),
                new Part("t_rm_plan_master", null),
                new Part("t_rm_plan_detail", null));
        }

        [WebMethod]
        public string GetZipVipTypeInfo(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("viptype", branchNo, posId, isGetAll, minFlowId,
                new Part("t_rm_vip_type", null),
                new Part("t_rm_vip_discount", null),
                new Part("t_rm_vip_info", null));
        }

        [WebMethod]
        public DataTable GetZipVipInfo(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Db.Query("t_rm_vip_info", "select * from t_rm_vip_info order by card_id");
        }

        [WebMethod]
        public string GetZipMailMsgInfo(string branchNo, string posId, bool isGetAll, long minFlowId)
        {
            return Pack("mailmsg", branchNo, posId, isGetAll, minFlowId,
                new Part("t_sys_mailmsg_info", "(ifnull(msg_branch,'') = '' or instr(msg_branch, @branch) > 0)"));
        }

        #endregion

        #region 打包

        /// <summary>
        /// 包内一张表：Where 为行条件；Keys 给出时为带变更键的表（增量只发 t_sys_cm_data 中的键）
        /// </summary>
        private class Part
        {
            public string Table;
            public string Where;
            public string[] Keys;

            public Part(string table, string where, params string[] keys)
            {
                Table = table;
                Where = where;
                Keys = keys.Length > 0 ? keys : null;
            }
        }

        /// <summary>
        /// 建 &lt;name&gt;.db（表结构同总部表，另加 t_sys_cm_breakpoint 与增量时的 t_sys_cm_data），压成 &lt;name&gt;.zip，返回 MD5 + 文件名
        /// </summary>
        private static string Pack(string pkg, string branchNo, string posId, bool isGetAll, long minFlowId, params Part[] parts)
        {
            string zipDir = Environment.GetEnvironmentVariable(Db.ZipEnv);
            string name = pkg + "_" + Regex.Replace(branchNo + "_" + posId, "[^0-9A-Za-z_]", "");
            string dbFile = Path.Combine(zipDir, name + ".db");
            string zipFile = Path.Combine(zipDir, name + ".zip");
            if (File.Exists(dbFile)) File.Delete(dbFile);

            using (SQLiteConnection conn = Db.Open())
            {
                Db.Cmd(conn, "attach database @f as pkg", new object[] { "@f", dbFile }).ExecuteNonQuery();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    Db.Cmd(conn, "create table pkg.t_sys_cm_breakpoint(bk_flow decimal(16) null)", new object[0]).ExecuteNonQuery();
                    Db.Cmd(conn, "insert into pkg.t_sys_cm_breakpoint(bk_flow) select ifnull(max(flow_id),0) from t_sys_cm_log", new object[0]).ExecuteNonQuery();
                    bool incremental = !isGetAll && Array.Exists(parts, p => p.Keys != null);
                    if (incremental)
                    {
                        Db.Cmd(conn, "create table pkg.t_sys_cm_data(key1 varchar(40) null, key2 varchar(40) null)", new object[0]).ExecuteNonQuery();
                    }
                    foreach (Part part in parts)
                    {
                        string ddl = (string)Db.Cmd(conn, "select sql from sqlite_master where type = 'table' and name = @t", new object[] { "@t", part.Table }).ExecuteScalar();
                        Db.Cmd(conn, Regex.Replace(ddl, @"^\s*create\s+table\s+", "create table pkg.", RegexOptions.IgnoreCase), new object[0]).ExecuteNonQuery();

                        string where = part.Where ?? "1 = 1";
                        if (incremental && part.Keys != null)
                        {
                            // 变更键：断点之后该表的变更（价格只取本机构的）
                            string logWhere = part.Table == "t_pc_branch_price" ? " and key1 = @branch" : "";
                            Db.Cmd(conn, "insert into pkg.t_sys_cm_data(key1,key2) select distinct key1, key2 from t_sys_cm_log where com_table = @t and flow_id > @min" + logWhere,
                                new object[] { "@t", part.Table, "@min", minFlowId, "@branch", branchNo }).ExecuteNonQuery();
                            where += " and exists (select 1 from pkg.t_sys_cm_data d where d.key1 = x." + part.Keys[0] +
                                (part.Keys.Length > 1 ? " and d.key2 = x." + part.Keys[1] : "") + ")";
                        }
                        Db.Cmd(conn, "insert into pkg." + part.Table + " select * from main." + part.Table + " x where " + where,
                            new object[] { "@branch", branchNo }).ExecuteNonQuery();
                    }
                    tran.Commit();
                }
                Db.Cmd(conn, "detach database pkg", new object[0]).ExecuteNonQuery();
            }

            // 压缩（不加密：客户端解压时给的密码对未加密条目不起作用）
            if (File.Exists(zipFile)) File.Delete(zipFile);
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipFile)))
            {
                zip.UseZip64 = UseZip64.Off;
                ZipEntry entry = new ZipEntry(name + ".db");
                entry.DateTime = DateTime.Now;
                zip.PutNextEntry(entry);
                byte[] data = File.ReadAllBytes(dbFile);
                zip.Write(data, 0, data.Length);
                zip.CloseEntry();
            }

            using (MD5 md5 = MD5.Create())
            using (FileStream fs = File.OpenRead(zipFile))
            {
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "") + name + ".zip";
            }
        }

        #endregion
    }

    [Serializable]
    [XmlType(Namespace = "http://pos-sync.example/")]
    public class t_sys_chk_value
    {
        public int chkCount { get; set; }
        public decimal chkAvg { get; set; }
    }
}
