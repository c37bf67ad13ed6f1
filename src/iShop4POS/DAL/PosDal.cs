/*
 * Copies master data from a SQLite package file into the local POS database reached through
 * dbPosItem: branch info, item classes together with item brands, item info, and per-branch
 * prices. Each import opens the package with its own SqlLiteHelper, starts one transaction on the
 * local connection, removes local rows, then reads every package row into an insert-or-ignore
 * statement. With isGetAll the local table is emptied first; otherwise only rows named in the
 * package's t_sys_cm_data and rows matching each incoming key are removed, so other local rows
 * survive. After the commit the import calls UpdateBreakPoint with its table name, and the package
 * connection is closed in a finally block.
 */
namespace iShop4POS.DAL {
    using System;
    using System.Data.SQLite;
    using System.Text;

    /// <summary>
    ///商品、基本数据、负责同步数据的实体类
    /// </summary>     
    public partial class PosDal : DalBase {
		/// <summary>
        /// 加载C#服务器门店信息数据
        /// </summary>
        public void ImportBranchInfo(string sqliteFile, bool isGetAll) {
            // This helper holds only the connection to the package file; the local database is
            // reached through dbPosItem, whose connection this method does not open or close.
            SqlLiteHelper sQLiteHelper = new SqlLiteHelper();
            // Stays null until BeginTransaction succeeds, so the catch block can tell whether
            // there is anything to roll back.
            SQLiteTransaction transaction = null;
            try {
                try {
                    sQLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                    // The package is opened before the local transaction starts, so a bad path or
                    // unreadable file fails while transaction is still null, and the catch
                    // rethrows without a rollback.
                    sQLiteHelper.OpenLite();
                    // Every delete and insert below passes this transaction, so a failure at any
                    // row leaves the local branch table as it was before the call.
                    transaction = this.dbPosItem.Conn.BeginTransaction();
                    if (!isGetAll) {
                        // In incremental mode the key1 values of the package's t_sys_cm_data are
                        // taken as branch numbers to remove, which also covers branches listed
                        // there that have no row in the package's branch table. An empty
                        // t_sys_cm_data deletes nothing here.
                        using (SQLiteDataReader reader = sQLiteHelper.QueryReader("select key1 from t_sys_cm_data")) {
                            while (reader.Read()) {
                                // Both sides are trimmed, trim() on the stored value and Trim() on
                                // the package value, so a key1 of ' 001 ' becomes '001' and
                                // removes local rows stored as '001' or '001  '.
                                this.dbPosItem.ExecuteSql(transaction, "delete from t_bd_branch_info where trim(branch_no) = @branch_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", reader[0].ToString().Trim()) });
                            } reader.Close();
                        }
                    }
                    else {
                        // Full mode empties the local table, which is why the per-row delete
                        // inside the loop below runs only when isGetAll is false.
                        this.dbPosItem.ExecuteSql(transaction, "delete from t_bd_branch_info", null);
                    }
                    // Every column named in the parameter list must exist in the package table;
                    // reading a missing name through the reader's indexer throws, and the catch
                    // then rolls the whole import back.
                    using (SQLiteDataReader reader2 = sQLiteHelper.QueryReader("select * from t_bd_branch_info")) {
                        // The statement text is the same for every row, so it is built once and
                        // only the parameter values change from row to row.
                        StringBuilder builder = new StringBuilder();
                        builder.Append("insert or ignore into t_bd_branch_info(branch_no,branch_name,branch_man,property,branch_clsno,address,zip,branch_email,branch_tel,branch_fax,area,display_flag,");
                        builder.Append("trade_type,account,indep_bal,dc_no,com_date_up,com_date_down,com_oper_up,com_oper_down,pi_limited,dec_rate,price_ratio,price_option,vip_flag,vip_quota,vip_type,");
                        builder.Append("acc_flag,query_local_flag,operator_flag,zbtg_flag,com_init,init_date,com_grant,sysBranch_no,branch_up) ");
                        builder.Append("values (@branch_no,@branch_name,@branch_man,@property,@branch_clsno,@address,@zip,@branch_email,@branch_tel,@branch_fax,@area,@display_flag,");
                        builder.Append("@trade_type,@account,@indep_bal,@dc_no,@com_date_up,@com_date_down,@com_oper_up,@com_oper_down,@pi_limited,@dec_rate,@price_ratio,@price_option,@vip_flag,@vip_quota,@vip_type,");
                        builder.Append("@acc_flag,@query_local_flag,@operator_flag,@zbtg_flag,@com_init,@init_date,@com_grant,@sysBranch_no,@branch_up) ");
                        while (reader2.Read()) {
                            if (!isGetAll) {
                                // Removing the incoming branch_no first makes the package row
                                // replace an existing local row instead of possibly being ignored
                                // by the insert or ignore below.
                                this.dbPosItem.ExecuteSql(transaction, "delete from t_bd_branch_info where trim(branch_no) = @branch_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", reader2["branch_no"].ToString().Trim()) });
                            }
                            // Values are bound exactly as read, untrimmed, so keys keep any
                            // padding they have in the package, and a NULL package column is bound
                            // as NULL.
                            SQLiteParameter[] Params = new SQLiteParameter[]{
                                new SQLiteParameter("@branch_no", reader2["branch_no"]), 
                                new SQLiteParameter("@branch_name", reader2["branch_name"]), 
                                new SQLiteParameter("@branch_man", reader2["branch_man"]), 
                                new SQLiteParameter("@property", reader2["property"]),
                                new SQLiteParameter("@branch_clsno", reader2["branch_clsno"]),
                                new SQLiteParameter("@address", reader2["address"]), 
                                new SQLiteParameter("@zip", reader2["zip"]), 
                                new SQLiteParameter("@branch_email", reader2["branch_email"]),
                                new SQLiteParameter("@branch_tel", reader2["branch_tel"]), 
                                new SQLiteParameter("@branch_fax", reader2["branch_fax"]), 
                                new SQLiteParameter("@area", reader2["area"]), 
                                new SQLiteParameter("@display_flag", reader2["display_flag"]),
                                new SQLiteParameter("@trade_type", reader2["trade_type"]),
                                new SQLiteParameter("@account", reader2["account"]),
                                new SQLiteParameter("@indep_bal", reader2["indep_bal"]), 
                                new SQLiteParameter("@dc_no", reader2["dc_no"]),
                                new SQLiteParameter("@com_date_up", reader2["com_date_up"]),
                                new SQLiteParameter("@com_date_down", reader2["com_date_down"]),
                                new SQLiteParameter("@com_oper_up", reader2["com_oper_up"]), 
                                new SQLiteParameter("@com_oper_down", reader2["com_oper_down"]), 
                                new SQLiteParameter("@pi_limited", reader2["pi_limited"]), 
                                new SQLiteParameter("@dec_rate", reader2["dec_rate"]),
                                new SQLiteParameter("@price_ratio", reader2["price_ratio"]),
                                new SQLiteParameter("@price_option", reader2["price_option"]), 
                                new SQLiteParameter("@vip_flag", reader2["vip_flag"]), 
                                new SQLiteParameter("@vip_quota", reader2["vip_quota"]),
                                new SQLiteParameter("@vip_type", reader2["vip_type"]),
                                new SQLiteParameter("@acc_flag", reader2["acc_flag"]),
                                new SQLiteParameter("@query_local_flag", reader2["query_local_flag"]),
                                new SQLiteParameter("@operator_flag", reader2["operator_flag"]),
                                new SQLiteParameter("@zbtg_flag", reader2["zbtg_flag"]),
                                new SQLiteParameter("@com_init", reader2["com_init"]),
                                new SQLiteParameter("@init_date", reader2["init_date"]), 
                                new SQLiteParameter("@com_grant", reader2["com_grant"]), 
                                new SQLiteParameter("@sysBranch_no", reader2["sysBranch_no"]), 
                                new SQLiteParameter("@branch_up", reader2["branch_up"])
                            };
                            // Insert or ignore skips a row without error when it would break a
                            // uniqueness constraint of the local table, so such a row does not
                            // abort the transaction; if branch_no is unique, the second of two
                            // package rows with the same branch_no is the one dropped.
                            this.dbPosItem.ExecuteSql(transaction, builder.ToString(), Params);
                        }
                    }
                    transaction.Commit();
                    // Clearing the reference after the commit keeps the catch block from calling
                    // Rollback on a finished transaction if UpdateBreakPoint throws; the imported
                    // rows then stay committed and the exception still reaches the caller.
                    transaction = null;
                    // Runs only after a successful commit and while the package connection is
                    // still open, since CloseLite happens in the finally block.
                    this.UpdateBreakPoint("t_bd_branch_info", sQLiteHelper);
                }
                catch (Exception exception) {
                    // A null transaction here means it either never started or was already
                    // committed, and in both cases there is nothing to roll back.
                    if (transaction != null) {
                        transaction.Rollback();
                    }
                    // Callers receive a plain Exception holding only the message; the original
                    // exception type, its stack trace and an inner exception are not passed on.
                    throw new Exception(exception.Message);
                }
            }
            finally {
                // Closes the package connection on both success and failure.
                sQLiteHelper.CloseLite();
            }
        }

        /// <summary>
        /// 加载服务器商品类别数据
        /// </summary>
        public void ImportItemCls(string sqliteFile, bool isGetAll) {
            // Follows the same sequence as ImportBranchInfo, but one transaction covers two local
            // tables: item classes keyed by item_clsno, then item brands.
            SqlLiteHelper sQLiteHelper = new SqlLiteHelper();
            SQLiteTransaction transaction = null;
            try {
                try {
                    sQLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                    sQLiteHelper.OpenLite();
                    transaction = this.dbPosItem.Conn.BeginTransaction();
                    if (!isGetAll) {
                        // Here key1 is read as a class number, and each trimmed value removes the
                        // matching local classes before the package's class rows are read.
                        using (SQLiteDataReader reader = sQLiteHelper.QueryReader("select key1 from t_sys_cm_data")) {
                            while (reader.Read()) {
                                this.dbPosItem.ExecuteSql(transaction, "delete from t_bd_item_cls where trim(item_clsno) = @item_clsno", new SQLiteParameter[] { new SQLiteParameter("@item_clsno", reader[0].ToString().Trim()) });
                            } reader.Close();
                        }
                    }
                    else {
                        // Full mode empties only the class table here; the brand table is emptied
                        // further down in both modes.
                        this.dbPosItem.ExecuteSql(transaction, "delete from t_bd_item_cls", null);
                    }
                    using (SQLiteDataReader reader2 = sQLiteHelper.QueryReader("select * from t_bd_item_cls")) {
                        StringBuilder builder = new StringBuilder();
                        builder.Append("insert or ignore into t_bd_item_cls (item_clsno ,item_clsname ,item_flag ,cls_parent ,display_flag ,return_rate ,comp_rate) ");
                        builder.Append("values ( @item_clsno ,@item_clsname ,@item_flag ,@cls_parent ,@display_flag ,@return_rate ,@comp_rate )");
                        while (reader2.Read()) {
                            if (!isGetAll) {
                                // The class is matched on trimmed item_clsno, the same rule as the
                                // key1 deletes above, so padded local codes are removed too.
                                this.dbPosItem.ExecuteSql(transaction, "delete from t_bd_item_cls where trim(item_clsno) = @item_clsno", new SQLiteParameter[] { new SQLiteParameter("@item_clsno", reader2["item_clsno"].ToString().Trim()) });
                            }
                            SQLiteParameter[] Params = new SQLiteParameter[]{
                                new SQLiteParameter("@item_clsno", reader2["item_clsno"]),
                                new SQLiteParameter("@item_clsname", reader2["item_clsname"]), 
                                new SQLiteParameter("@item_flag", reader2["item_flag"]), 
                                new SQLiteParameter("@cls_parent", reader2["cls_parent"]),
                                new SQLiteParameter("@display_flag", reader2["display_flag"]),
                                new SQLiteParameter("@return_rate", reader2["return_rate"]), 
                                new SQLiteParameter("@comp_rate", reader2["comp_rate"])
                            };
                            this.dbPosItem.ExecuteSql(builder.ToString(), Params);
                        }
                    }


                    // Brands are replaced in full whatever the value of isGetAll: every local
                    // brand row is deleted and the package's brand table is copied in, so a brand
                    // that is absent from the package disappears locally.
                    this.dbPosItem.ExecuteSql(transaction, "delete from t_bd_item_brand ", null);
                    using (SQLiteDataReader reader3 = sQLiteHelper.QueryReader("select * from t_bd_item_brand")) {
                        StringBuilder builder2 = new StringBuilder();
                        builder2.Append("insert or ignore into t_bd_item_brand(item_brand,item_brandname) ");
                        builder2.Append("values(@item_brand,@item_brandname)");
                        while (reader3.Read()) {
                            // Only item_brand and item_brandname are carried over from each
                            // package brand row.
                            SQLiteParameter[] parameterArray2 = new SQLiteParameter[]{new SQLiteParameter("@item_brand", reader3["item_brand"]), new SQLiteParameter("@item_brandname", reader3["item_brandname"])};
                            this.dbPosItem.ExecuteSql(builder2.ToString(), parameterArray2);
                        }
                    }

                    transaction.Commit();
                    // As in ImportBranchInfo, clearing the reference keeps a failure in
                    // UpdateBreakPoint from triggering Rollback on the committed transaction.
                    transaction = null;
                    // A single break point, under t_bd_item_cls, is recorded for both the class
                    // copy and the brand copy.
                    this.UpdateBreakPoint("t_bd_item_cls", sQLiteHelper);
                }
                catch (Exception exception) {
                    if (transaction != null) {
                        transaction.Rollback();
                    }
                    throw new Exception(exception.Message);
                }
            }
            finally {
                sQLiteHelper.CloseLite();
            }
        }

        /// <summary>
        /// 加载服务器商品基本信息数据
        /// </summary>
        public void ImportItemInfo(string sqliteFile, bool isGetAll) {
            SqlLiteHelper sQLiteHelper = new SqlLiteHelper();
            SQLiteTransaction transaction = null;
            try {
                try {
                    sQLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                    sQLiteHelper.OpenLite();
                    transaction = this.dbPosItem.Conn.BeginTransaction();
                    if (!isGetAll) {
                        using (SQLiteDataReader reader = sQLiteHelper.QueryReader("select key1 from t_sys_cm_data")) {
                            while (reader.Read()) {
                                // key1 is read as an item number here, so in incremental mode the
                                // items listed in t_sys_cm_data are cleared even when the
                                // package's item table has no row for them.
                                this.dbPosItem.ExecuteSql(transaction, "delete from t_bd_item_info where trim(item_no) = @item_no", new SQLiteParameter[] { new SQLiteParameter("@item_no", reader[0].ToString().Trim()) });
                            } reader.Close();
                        }
                    }
                    else {
                        // Full mode empties the local item table inside the transaction, so a
                        // failure at a later row brings the old items back.
                        this.dbPosItem.ExecuteSql(transaction, "delete from t_bd_item_info", null);
                    }
                    string sql = "select * from t_bd_item_info";

                    using (SQLiteDataReader reader2 = sQLiteHelper.QueryReader(sql)) {
                        StringBuilder builder = new StringBuilder();
                        // The column list and the parameter list must stay in step: adding a
                        // column means changing both the insert text and the parameter array, and
                        // the package table must carry the column as well.
                        builder.Append("insert or ignore into t_bd_item_info (item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,");
                        builder.Append("vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,po_cycle,so_cycle,automin_flag,en_gift,change_price,en_dis,branch_price,item_com,");
                        builder.Append("purchase_tax,sale_tax,purchase_spec,shipment_spec,item_supcust,main_supcust,item_sup_flag,sup_rate,item_stock,build_date,abc,item_rem,sale_min_price,");
                        builder.Append("vip_acc_flag,vip_acc_num,dpfm_type,return_rate,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,");
                        builder.Append("product_area,memo,base_price1,base_price2,base_price3,base_price4,base_price5,base_price6,base_price7,base_price8,base_sn_flag) ");
                        builder.Append(" values(@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@price,@base_price,@sale_price,");
                        builder.Append("@vip_price,@combine_sta,@measure_flag,@status,@sale_flag,@display_flag,@po_cycle,@so_cycle,@automin_flag,@en_gift,@change_price,@en_dis,@branch_price,@item_com,");
                        builder.Append("@purchase_tax,@sale_tax,@purchase_spec,@shipment_spec,@item_supcust,@main_supcust,@item_sup_flag,@sup_rate,@item_stock,@build_date,@abc,@item_rem,@sale_min_price,");
                        builder.Append("@vip_acc_flag,@vip_acc_num,@dpfm_type,@return_rate,@scheme_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,");
                        builder.Append("@product_area,@memo,@base_price1,@base_price2,@base_price3,@base_price4,@base_price5,@base_price6,@base_price7,@base_price8,@base_sn_flag) ");
                        while (reader2.Read()) {
                            if (!isGetAll) {
                                // Removing the incoming item_no, trimmed, makes the package row
                                // replace the local one instead of possibly being ignored by the
                                // insert.
                                this.dbPosItem.ExecuteSql(transaction, "delete from t_bd_item_info where trim(item_no) = @item_no ", new SQLiteParameter[] { new SQLiteParameter("@item_no", reader2["item_no"].ToString().Trim()) });
                            }

                            // Prices, the VIP price tiers and the eight base prices are copied as
                            // stored in the package, with no conversion or rounding.
                            SQLiteParameter[] Params = new SQLiteParameter[]{
                                    new SQLiteParameter("@item_no", reader2["item_no"]), 
                                    new SQLiteParameter("@item_subno", reader2["item_subno"]), 
                                    new SQLiteParameter("@item_name", reader2["item_name"]), 
                                    new SQLiteParameter("@item_subname", reader2["item_subname"]), 
                                    new SQLiteParameter("@item_clsno", reader2["item_clsno"]), 
                                    new SQLiteParameter("@item_brand", reader2["item_brand"]), 
                                    new SQLiteParameter("@item_brandname", reader2["item_brandname"]), 
                                    new SQLiteParameter("@unit_no", reader2["unit_no"]), 
                                    new SQLiteParameter("@item_size", reader2["item_size"]), 
                                    new SQLiteParameter("@price", reader2["price"]), 
                                    new SQLiteParameter("@base_price", reader2["base_price"]), 
                                    new SQLiteParameter("@sale_price", reader2["sale_price"]),
                                    new SQLiteParameter("@vip_price", reader2["vip_price"]), 
                                    new SQLiteParameter("@combine_sta", reader2["combine_sta"]), 
                                    new SQLiteParameter("@measure_flag", reader2["measure_flag"]), 
                                    new SQLiteParameter("@status", reader2["status"]), 
                                    new SQLiteParameter("@sale_flag", reader2["sale_flag"]), 
                                    new SQLiteParameter("@display_flag", reader2["display_flag"]),
                                    new SQLiteParameter("@po_cycle", reader2["po_cycle"]), 
                                    new SQLiteParameter("@so_cycle", reader2["so_cycle"]), 
                                    new SQLiteParameter("@automin_flag", reader2["automin_flag"]), 
                                    new SQLiteParameter("@en_gift", reader2["en_gift"]),
                                    new SQLiteParameter("@change_price", reader2["change_price"]),
                                    new SQLiteParameter("@en_dis", reader2["en_dis"]), 
                                    new SQLiteParameter("@branch_price", reader2["branch_price"]), 
                                    new SQLiteParameter("@item_com", reader2["item_com"]), 
                                    new SQLiteParameter("@purchase_tax", reader2["purchase_tax"]), 
                                    new SQLiteParameter("@sale_tax", reader2["sale_tax"]), 
                                    new SQLiteParameter("@purchase_spec", reader2["purchase_spec"]), 
                                    new SQLiteParameter("@shipment_spec", reader2["shipment_spec"]), 
                                    new SQLiteParameter("@item_supcust", reader2["item_supcust"]),
                                    new SQLiteParameter("@main_supcust", reader2["main_supcust"]), 
                                    new SQLiteParameter("@item_sup_flag", reader2["item_sup_flag"]), 
                                    new SQLiteParameter("@sup_rate", reader2["sup_rate"]), 
                                    new SQLiteParameter("@item_stock", reader2["item_stock"]), 
                                    new SQLiteParameter("@build_date", reader2["build_date"]), 
                                    new SQLiteParameter("@abc", reader2["abc"]), 
                                    new SQLiteParameter("@item_rem", reader2["item_rem"]),
                                    new SQLiteParameter("@sale_min_price", reader2["sale_min_price"]),
                                    new SQLiteParameter("@vip_acc_flag", reader2["vip_acc_flag"]), 
                                    new SQLiteParameter("@vip_acc_num", reader2["vip_acc_num"]), 
                                    new SQLiteParameter("@dpfm_type", reader2["dpfm_type"]), 
                                    new SQLiteParameter("@return_rate", reader2["return_rate"]), 
                                    new SQLiteParameter("@scheme_price", reader2["scheme_price"]), 
                                    new SQLiteParameter("@vip_price2", reader2["vip_price2"]), 
                                    new SQLiteParameter("@vip_price3", reader2["vip_price3"]), 
                                    new SQLiteParameter("@vip_price4", reader2["vip_price4"]), 
                                    new SQLiteParameter("@vip_price5", reader2["vip_price5"]), 
                                    new SQLiteParameter("@product_area", reader2["product_area"]), 
                                    new SQLiteParameter("@memo", reader2["memo"]), 
                                    new SQLiteParameter("@base_price1", reader2["base_price1"]), 
                                    new SQLiteParameter("@base_price2", reader2["base_price2"]), 
                                    new SQLiteParameter("@base_price3", reader2["base_price3"]), 
                                    new SQLiteParameter("@base_price4", reader2["base_price4"]), 
                                    new SQLiteParameter("@base_price5", reader2["base_price5"]), 
                                    new SQLiteParameter("@base_price6", reader2["base_price6"]),                                 
                                    new SQLiteParameter("@base_price7", reader2["base_price7"]),
                                    new SQLiteParameter("@base_price8", reader2["base_price8"]),
                                    new SQLiteParameter("@base_sn_flag", reader2["base_sn_flag"])                                
                                };

                            // Insert or ignore skips a row without error when it would break a
                            // uniqueness constraint of the local item table, so the import goes on
                            // with the next row.
                            this.dbPosItem.ExecuteSql(transaction, builder.ToString(), Params);
                        }
                        reader2.Close();
                    }
                    transaction.Commit();
                    // UpdateItemNo runs after the commit and receives the package helper, which is
                    // still open at this point, so its work is not part of the import transaction.
                    this.UpdateItemNo(sQLiteHelper);
                    this.UpdateBreakPoint("t_bd_item_info", sQLiteHelper);
                }
                catch (Exception exception) {
                    if (transaction != null) {
                        transaction.Rollback();
                    }
                    throw new Exception(exception.Message);
                }
            }
            finally {
                sQLiteHelper.CloseLite();
            }
        }

        /// <summary>
        /// 加载C#服务器门店价格数据
        /// </summary>
        public void ImportBranchItemInfo(string sqliteFile, bool isGetAll) {
            SqlLiteHelper sQLiteHelper = new SqlLiteHelper();
            SQLiteTransaction transaction = null;
            try {
                try {
                    sQLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                    sQLiteHelper.OpenLite();
                    transaction = this.dbPosItem.Conn.BeginTransaction();
                    if (!isGetAll) {
                        // Incremental mode reads key2, not key1, and deletes by item_no alone, so
                        // all of that item's prices are cleared for every branch; a key2 of 'A100'
                        // removes the local A100 rows of all branches before the package rows for
                        // A100 are inserted.
                        using (SQLiteDataReader reader = sQLiteHelper.QueryReader("select key2 from t_sys_cm_data")) {
                            while (reader.Read()) {
                                this.dbPosItem.ExecuteSql(transaction, "delete from t_pc_branch_price where trim(item_no) = @item_no ", new SQLiteParameter[] { new SQLiteParameter("@item_no", reader[0].ToString().Trim()) });
                            }

                            reader.Close();
                        }
                    } else {
                        // Full mode empties the local price table, so each package row below is
                        // inserted without a per-row delete.
                        this.dbPosItem.ExecuteSql(transaction, "delete from t_pc_branch_price", null);
                    }
                    using (SQLiteDataReader reader2 = sQLiteHelper.QueryReader("select * from t_pc_branch_price")) {
                        StringBuilder builder = new StringBuilder();
                        builder.Append("insert or ignore into t_pc_branch_price (branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) ");
                        builder.Append("values (@branch_no,@item_no,@price,@base_price,@sale_price,@vip_price,@scheme_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@price_list,@sale_flag)");
                        // Because the per-row delete matches on item_no and branch_no together, a
                        // package holding A100 for branches 001 and 002 replaces each pair
                        // separately, and processing the 001 row leaves the 002 row in place.
                        while (reader2.Read()) {
                            if (!isGetAll) {
                                // Before each package row is inserted, the local row for the same
                                // item_no and branch_no is removed.
                                this.dbPosItem.ExecuteSql(transaction, "delete from t_pc_branch_price where trim(item_no) = @item_no and trim(branch_no) = @branch_no ", new SQLiteParameter[] { new SQLiteParameter("@item_no", reader2["item_no"].ToString().Trim()), new SQLiteParameter("@branch_no", reader2["branch_no"].ToString().Trim()) });
                            }
                            // Parameters are bound untrimmed, so the stored keys keep whatever
                            // padding the package rows have.
                            SQLiteParameter[] Params = new SQLiteParameter[]{new SQLiteParameter("@branch_no", reader2["branch_no"]), 
                                new SQLiteParameter("@item_no", reader2["item_no"]), 
                                new SQLiteParameter("@price", reader2["price"]), 
                                new SQLiteParameter("@base_price", reader2["base_price"]),
                                new SQLiteParameter("@sale_price", reader2["sale_price"]), 
                                new SQLiteParameter("@vip_price", reader2["vip_price"]), 
                                new SQLiteParameter("@scheme_price", reader2["scheme_price"]), 
                                new SQLiteParameter("@vip_price2", reader2["vip_price2"]), 
                                new SQLiteParameter("@vip_price3", reader2["vip_price3"]),
                                new SQLiteParameter("@vip_price4", reader2["vip_price4"]), 
                                new SQLiteParameter("@vip_price5", reader2["vip_price5"]), 
                                new SQLiteParameter("@price_list", reader2["price_list"]), 
                                new SQLiteParameter("@sale_flag", reader2["sale_flag"])
                            };
                            // Insert or ignore skips a row without error when it would break a
                            // uniqueness constraint of the local price table, so the import goes
                            // on with the next row.
                            this.dbPosItem.ExecuteSql(transaction, builder.ToString(), Params);
                        }
                        reader2.Close();
                    }
                    // Committing before UpdateBreakPoint means the prices are saved even if
                    // recording the break point fails; that failure still reaches the caller as an
                    // exception.
                    transaction.Commit();
                    this.UpdateBreakPoint("t_pc_branch_price", sQLiteHelper);
                }
                catch (Exception exception) {
                    if (transaction != null) {
                        transaction.Rollback();
                    }
                    throw new Exception(exception.Message);
                }
            }
            finally {
                // Closes the package connection whether the import succeeded or threw.
                sQLiteHelper.CloseLite();
            }
        }
    }
}
