/*
 * Answers the point-of-sale screens' read-only questions: item lookups, prices and discounts,
 * combination-item structure, promotion rules and category paging all run on the dbPosItem helper,
 * and checks on bills, payments and vouchers run on raw SQLiteCommand objects over the dbPosSale
 * connection. Most queries bind their inputs as named parameters, but the category queries and
 * GetItemInfoByOne build their SQL text by concatenation. Scalar lookups turn a missing row or a
 * NULL column into 0, 0.00 or "", so callers get the same value for "absent" and "empty". Bill
 * lookups match branch numbers by prefix through LIKE. The three paging methods share one
 * algorithm: load the whole ordered list, then cut a page before or after the current key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using iShop4POS.MODEL;

namespace iShop4POS.DAL
{
    public partial class PosDal:DalBase
    {
        /// <summary>
        /// 根据商品自编码 从本地数据库查询出商品详细信息
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public List<t_bd_item_info> GetSelectItems(string itemSubNo)
        {
            // Rows are added here as they are read, so an unmatched subcode returns an empty list
            // rather than null.
            List<t_bd_item_info> items = new List<t_bd_item_info>();
            t_bd_item_info item = null;

            // Only the column is upper-cased; the parameter is bound unchanged, so a stored "ab12"
            // is found for "AB12" but not for "ab12".
            string sql = "select item_no,item_name,sale_price from t_bd_item_info where upper(item_subno) = @subNo";
            try
            {
                // The reader streams rows from one named parameter and is closed after the loop.
                SQLiteDataReader reader = dbPosItem.QueryReader(sql,
                                                    new SQLiteParameter("@subNo", itemSubNo));

                while (reader.Read())
                {
                    item = new t_bd_item_info();
                    // Trimming strips the padding that fixed-width text columns can carry.
                    item.item_no = reader["item_no"].ToString().Trim();
                    item.item_name = reader["item_name"].ToString().Trim();
                    // A NULL sale_price makes Convert.ToDecimal throw InvalidCastException, which
                    // is not an SQLiteException and so passes the catch below unchanged.
                    item.sale_price = Convert.ToDecimal(reader["sale_price"]);
                        
                    items.Add(item);
                }
                reader.Close();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // Only the message text is carried over: the caller gets a plain Exception with no
                // SQLite error type or inner exception attached.
                throw new Exception(ex.Message);
            }
            return items;
        }

        /// <summary>
        /// 查询商品最低售价
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetItemMinSalePrice(string branchNo, string itemNo)
        {
            decimal minSalePrice = 0.00M;
            string sql = "select sale_min_price from t_bd_item_info where item_no = @itemNo";

            object obj = null;
            try
            {
                // GetObjectSingle yields one scalar; a missing item and a NULL sale_min_price both
                // fall into the 0.00 branch below.
                obj = dbPosItem.GetObjectSingle(sql,
                                                    new SQLiteParameter("@itemNo", itemNo)
                                                );
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            // Because null and DBNull both give 0.00, a caller cannot tell an unknown item from
            // one with no minimum price set.
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                minSalePrice = 0.00M;
            }
            else
            {
                // A stored 12.5 comes back as 12.5M; the value is not rounded here.
                minSalePrice = Convert.ToDecimal(obj);
            }
            return minSalePrice;
        }

        /// <summary>
        /// 根据商品编号 查询出商品柜组编号
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public String GetItemCounterNo(String branchNo, String itemNo)
        {
            // The counter code is looked up by item number alone.
            string sql = "select item_counter from t_bd_item_info where item_no = @itemNo";

            object obj = null;
            try
            {
                obj = dbPosItem.GetObjectSingle(sql,
                                                    new SQLiteParameter("@itemNo", itemNo)
                                                );
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            // An unknown item and an empty counter both give "", so "" means "no counter" to the
            // caller.
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                return "";
            }
            return obj.ToString().Trim();
        }

        /// <summary>
        /// 根据商品助记符筛选商品
        /// </summary>
        /// <param name="itemRem"></param>
        /// <returns></returns>
        public List<t_bd_item_info> GetItemByZJM(string itemRem)
        {
            List<t_bd_item_info> items = new List<t_bd_item_info>();
            t_bd_item_info item = null;

            // Only the stored mnemonic is trimmed; a stored " ABC " matches "ABC", but an argument
            // with spaces of its own never matches.
            string sql = "select item_no,item_name,sale_price from t_bd_item_info where trim(item_rem) = @itemRem";

            try
            {
                SQLiteDataReader reader = dbPosItem.QueryReader(sql,
                                                    new SQLiteParameter("@itemRem", itemRem)
                );

                while (reader.Read())
                {
                    item = new t_bd_item_info();
                    item.item_no = reader["item_no"].ToString().Trim();
                    item.item_name = reader["item_name"].ToString().Trim();
                    item.sale_price = Convert.ToDecimal(reader["sale_price"]);

                    items.Add(item);
                }
                reader.Close();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return items;
        }

        /// <summary>
        /// Uses the same filter as GetItemByZJM, so on unchanged data its result equals the length
        /// of the list that method returns for the same argument.
        /// </summary>
        public int GetItemByZJMCount(string itemRem)
        {
            string sql = "select count(item_no) from t_bd_item_info where trim(item_rem) = @itemRem";

            object obj = null;
            int resultValue = 0;
            try
            {
                obj = dbPosItem.GetObjectSingle(sql,
                                                    new SQLiteParameter("@itemRem", itemRem)
                );
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            // A count without GROUP BY always returns one row, so this branch is reached only if
            // GetObjectSingle itself returns null or DBNull.
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                return 0;
            }
            // Convert.ToInt32 accepts the long that SQLite returns for count().
            resultValue = Convert.ToInt32(obj);
            return resultValue;
        }

        /// <summary>
        /// Lists the components of a combination item: each row whose comb_item_no is the argument
        /// gives one component number and its quantity.
        /// </summary>
        public List<t_bd_item_combsplit> GetListCombsplit(string itemNo)
        {
            List<t_bd_item_combsplit> resultValue = new List<t_bd_item_combsplit>();

            t_bd_item_combsplit combSplit = null;
            #region 条件
            // The join keeps only components that still exist in t_bd_item_info, but it does not
            // filter on item status the way GetCombItemSourcePrice does.
            string sql = "select t_bd_item_combsplit.item_no"
                + ",t_bd_item_combsplit.item_qty"
                + " from t_bd_item_combsplit, t_bd_item_info"
                + " where (t_bd_item_combsplit.item_no = t_bd_item_info.item_no )"
                + " and (t_bd_item_combsplit.comb_item_no = @itemNo )"
                ;
            #endregion

            try
            {
                SQLiteDataReader reader = dbPosItem.QueryReader(sql,
                                                    new SQLiteParameter("@itemNo", itemNo)
                                                );

                while (reader.Read())
                {
                    combSplit = new t_bd_item_combsplit();
                    // comb_item_no is taken from the argument rather than read back, since the
                    // WHERE clause makes them equal on every row.
                    combSplit.comb_item_no = itemNo;
                    combSplit.item_no = reader["item_no"].ToString().Trim();

                    // A NULL item_qty throws InvalidCastException here, outside the
                    // SQLiteException catch.
                    combSplit.item_qty = Convert.ToDecimal(reader["item_qty"]);

                    resultValue.Add(combSplit);
                }
                reader.Close();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return resultValue;
        }

        /// <summary>
        /// 根据商品编号取对应的组合商品列表
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public List<t_bd_item_combsplit> GetListCombMaster(string itemNo)
        {
            List<t_bd_item_combsplit> resultValue = new List<t_bd_item_combsplit>();
            t_bd_item_combsplit combSplit = null;

            #region 条件
            // This works in the opposite direction from GetListCombsplit: given a component, it
            // finds the combinations containing it. Rows must have other1 equal to '1' after
            // trimming, a positive quantity, and a combination item whose status is '0' or '1'.
            string sql = "select t_bd_item_combsplit.comb_item_no as comb_item_no,"
                + "       t_bd_item_combsplit.item_qty as item_qty"
                + "  from t_bd_item_combsplit,t_bd_item_info "
                + " where (rtrim(Ltrim(t_bd_item_combsplit.other1)) = '1')"
                + " and (t_bd_item_combsplit.item_no = @itemNo)"
                + " and (t_bd_item_combsplit.item_qty > 0)"
                + " and (t_bd_item_combsplit.comb_item_no=t_bd_item_info.item_no ) "
                + " and (t_bd_item_info.status='0'or t_bd_item_info.status='1')"
                ;
            #endregion

            try
            {
                SQLiteDataReader reader = dbPosItem.QueryReader(sql,
                                                    new SQLiteParameter("@itemNo", itemNo)
                                                );

                while (reader.Read())
                {
                    combSplit = new t_bd_item_combsplit();
                    // Only comb_item_no and item_qty are filled in; item_no on each result stays
                    // at its default.
                    combSplit.comb_item_no = reader["comb_item_no"].ToString().Trim();
                    combSplit.item_qty = Convert.ToDecimal(reader["item_qty"]);

                    resultValue.Add(combSplit);
                }
                reader.Close();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return resultValue;
        }

        /// <summary>
        /// Returns the summed price of a combination's components at their own sale prices,
        /// counting only components with status '0' or '1'.
        /// </summary>
        public decimal GetCombItemSourcePrice(string itemNo)
        {

            // Example: components 2 × 3.00 and 1 × 4.50 give 6.00 + 4.50 = 10.50. If no component
            // matches, SQLite's sum() returns NULL, which becomes 0.00 below.
            string sql = "select sum(t_bd_item_combsplit.item_qty * t_bd_item_info.sale_price) as price"
                +" from t_bd_item_combsplit, t_bd_item_info "
                +" where (t_bd_item_combsplit.item_no = t_bd_item_info.item_no ) "
                +" and (t_bd_item_combsplit.comb_item_no = @itemNo ) "
                +"and (t_bd_item_info.status='0'or t_bd_item_info.status='1')"
                ;

            object obj = null;
            try
            {
                obj = dbPosItem.GetObjectSingle(sql,
                                                    new SQLiteParameter("@itemNo", itemNo)
                                                );
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                return 0.00M;
            }
            return Convert.ToDecimal(obj);
        }

        /// <summary>
        /// Runs a caller-built clause against the item table and fills fuller item records than the
        /// other lookups do.
        /// </summary>
        public List<t_bd_item_info> GetItemInfoByOne(string condition)
        {
            List<t_bd_item_info> resultValue = new List<t_bd_item_info>();

            string sql = string.Empty;
            // An empty condition returns an empty list without querying. A null condition is not
            // equal to string.Empty, so the query runs with nothing appended and returns every
            // item.
            if (condition == string.Empty)
            {
                return resultValue;
            }
            try
            {
                // spec_price is the constant 0.00, so base_price (filled from it below) is always
                // 0.00.
                sql = " select item_no, item_subno ,item_rem ,item_name , sale_price ,0.00 as spec_price, vip_price ,\r\n" +
                            "                            item_subname ,item_clsno , item_size , main_supcust ,unit_no,measure_flag" +
                            " from t_bd_item_info"
                            ;
                // The condition is appended directly after "from t_bd_item_info", so it must begin
                // with a space and a clause such as " where item_no = '0001'".
                sql += condition;
                // No parameters are passed; any values must already be written into the condition
                // text.
                SQLiteDataReader reader = dbPosItem.QueryReader(sql);

                while (reader.Read())
                {
                    t_bd_item_info item = new t_bd_item_info();
                    item.item_no = reader["item_no"].ToString().Trim();

                    item.item_subno = reader["item_subno"].ToString().Trim();
                    item.item_name = reader["item_name"].ToString().Trim();
                    item.item_rem = reader["item_rem"].ToString().Trim();
                    item.item_subname = reader["item_subname"].ToString().Trim();
                    item.item_clsno = reader["item_clsno"].ToString().Trim();
                    item.item_size = reader["item_size"].ToString().Trim();
                    item.main_supcust = reader["main_supcust"].ToString().Trim();
                    item.unit_no = reader["unit_no"].ToString().Trim();
                    // Formatting with "0.00" and parsing back rounds to two decimals, e.g. 3.456 →
                    // "3.46" → 3.46M. Both steps use the current culture, so the string parses
                    // back consistently.
                    item.sale_price = Convert.ToDecimal(Convert.ToDecimal(reader["sale_price"]).ToString("0.00"));
                    item.vip_price = Convert.ToDecimal(Convert.ToDecimal(reader["vip_price"]).ToString("0.00"));
                    item.base_price = Convert.ToDecimal(Convert.ToDecimal(reader["spec_price"]).ToString("0.00"));
                    item.measure_flag = reader["measure_flag"].ToString().Trim();
 
                    resultValue.Add(item);
                }
                reader.Close();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return resultValue;
        }

        /// <summary>
        /// 得到类别下商品的数量
        /// </summary>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        public int GetClsItemCount(string clsNo)
        {
            // The LIKE pattern with a trailing % matches by prefix, so "01" counts items in
            // classes 01, 0101, 0102 and so on. Doubling single quotes keeps the code inside the
            // string literal.
            string sql = " select count(1) from t_bd_item_info where item_clsno like '"+SIString.TryStr(clsNo).Trim().Replace("'", "''")+"%' order by item_no asc ";
            object obj = dbPosItem.GetObjectSingle(sql);
            // The count is converted by SIString.TryInt rather than Convert, so no cast is done
            // here.
            return SIString.TryInt(obj);
        }

        /// <summary>
        /// Pages through items whose class code starts with clsNo, ordered by item_no. itemNo is
        /// the anchor row: the next page starts after it and the previous page ends before it.
        /// </summary>
        public DataTable GetItemPage(string clsNo, string itemNo, int pageSize, bool isNextPage)
        {
            // Doubled quotes keep clsNo inside the literal; SIString.TryStr is applied before
            // Trim, as it is everywhere the category methods read an input.
            string sql = " select item_no,item_name from t_bd_item_info where item_clsno like '" + SIString.TryStr(clsNo).Trim().Replace("'", "''") + "%' order by item_no asc ";
            // The whole matching list is loaded once so the anchor's position can be found; the
            // page is then cut from this table in memory.
            DataTable dt = dbPosItem.GetData(sql);
            if (dt.Rows.Count == 0)
            {
                return dt;
            }
            int selectedIndex = 0;
            // If itemNo is not in the list, selectedIndex stays 0, which the branches below treat
            // the same as having no anchor at all.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (SIString.TryStr(dt.Rows[i]["item_no"]).Trim() == SIString.TryStr(itemNo).Trim())
                {
                    selectedIndex = i;
                    break;
                }
            }
            if (isNextPage)
            {
                // With no anchor, or an anchor on the first row, the first page is returned from a
                // second query with LIMIT pageSize.
                if (SIString.TryStr(itemNo).Trim() == string.Empty || selectedIndex == 0)
                {
                    return dbPosItem.GetData(sql + " limit " + pageSize.ToString());
                }
                else
                {
                    // Clone copies only the columns, so dtn starts empty and receives copies of
                    // the chosen rows through ImportRow.
                    DataTable dtn = dt.Clone(); 
                    // Example with 10 rows, pageSize 3 and the anchor at index 4: rows 5, 6 and 7
                    // are copied. When fewer than pageSize rows follow, fewer are copied, and an
                    // anchor on the last row gives an empty table.
                    for (int i = selectedIndex + 1; i < selectedIndex + 1 + pageSize; i++)
                    {
                        if (dt.Rows.Count > i)
                        {
                            dtn.ImportRow(dt.Rows[i]);
                        }
                    }
                    return dtn;
                }
                
            }
            else
            {
                if (SIString.TryStr(itemNo).Trim() == string.Empty || selectedIndex == 0)
                {
                    return dbPosItem.GetData(sql + " limit " + pageSize.ToString());
                }
                else
                {
                    DataTable dtp = dt.Clone();

                    // This holds when selectedIndex >= pageSize - 1. Anchor at 4, pageSize 3: 4 +
                    // 1 - 3 = 2 ≥ 0, so the loop copies rows 1 to 3. Anchor at 2: 0 ≥ 0, the loop
                    // runs from -1, the i >= 0 test skips it, and only rows 0 and 1 are copied.
                    if (selectedIndex + 1 - pageSize >= 0)
                    {
                        for (int i = selectedIndex - pageSize; i < selectedIndex; i++)
                        {
                            if (dt.Rows.Count > i && i >= 0)
                            {
                                dtp.ImportRow(dt.Rows[i]);
                            }
                        }
                    }
                    else
                    {
                        // Anchor at 1 with pageSize 3 gives 1 + 1 - 3 = -1, so the previous page
                        // falls back to the first page.
                        return dbPosItem.GetData(sql + " limit " + pageSize.ToString());
                    }
                    return dtp;
                }
                
            }
        }

        /// <summary>
        /// Same paging as GetItemPage, applied to category rows: clsBigNo is the code prefix that
        /// limits the list, and clsNo is the anchor category.
        /// </summary>
        public DataTable GetClsPage(string clsBigNo, string clsNo, int pageSize, bool isNextPage)
        {
            string sql = " select item_clsno,item_clsname from t_bd_item_cls where item_clsno like '" + SIString.TryStr(clsBigNo).Trim().Replace("'", "''") + "%' order by item_clsno asc ";
            DataTable dt = dbPosItem.GetData(sql);
            if (dt.Rows.Count == 0)
            {
                return dt;
            }
            int selectedIndex = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Anchors are compared after trimming both sides, so padded codes in the table
                // still match.
                if (SIString.TryStr(dt.Rows[i]["item_clsno"]).Trim() == SIString.TryStr(clsNo).Trim())
                {
                    selectedIndex = i;
                    break;
                }
            }
            if (isNextPage)
            {
                if (SIString.TryStr(clsNo).Trim() == string.Empty || selectedIndex == 0)
                {
                    return dbPosItem.GetData(sql + " limit " + pageSize.ToString());
                }
                else
                {
                    DataTable dtn = dt.Clone();
                    // Copies up to pageSize categories after the anchor, with the same bounds
                    // check as GetItemPage.
                    for (int i = selectedIndex + 1; i < selectedIndex + 1 + pageSize; i++)
                    {
                        if (dt.Rows.Count > i)
                        {
                            dtn.ImportRow(dt.Rows[i]);
                        }
                    }
                    return dtn;
                }

            }
            else
            {
                if (SIString.TryStr(clsNo).Trim() == string.Empty || selectedIndex == 0)
                {
                    return dbPosItem.GetData(sql + " limit " + pageSize.ToString());
                }
                else
                {
                    DataTable dtp = dt.Clone();

                    // Same previous-page rule as GetItemPage: the anchor's index must be at least
                    // pageSize - 1, otherwise the first page is returned.
                    if (selectedIndex + 1 - pageSize >= 0)
                    {
                        for (int i = selectedIndex - pageSize; i < selectedIndex; i++)
                        {
                            if (dt.Rows.Count > i && i >= 0)
                            {
                                dtp.ImportRow(dt.Rows[i]);
                            }
                        }
                    }
                    else
                    {
                        return dbPosItem.GetData(sql + " limit " + pageSize.ToString());
                    }
                    return dtp;
                }

            }
        }

        /// <summary>
        /// Same paging as GetItemPage, applied to top-level categories only; clsNo is the anchor
        /// among them.
        /// </summary>
        public DataTable GetBigClsPage(string clsNo,   int pageSize, bool isNextPage)
        {
            // Top-level categories are the rows whose trimmed code is exactly two characters long,
            // e.g. "01" but not "0101". The embedded line break and spaces are treated as
            // whitespace by SQLite.
            string sql = " select item_clsno,item_clsname from t_bd_item_cls where length(trim(item_clsno)) = 2\r\n"
                +"                               order by item_clsno asc  ";
            DataTable dt = dbPosItem.GetData(sql);
            if (dt.Rows.Count == 0)
            {
                return dt;
            }
            int selectedIndex = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (SIString.TryStr(dt.Rows[i]["item_clsno"]).Trim() == SIString.TryStr(clsNo).Trim())
                {
                    selectedIndex = i;
                    break;
                }
            }
            if (isNextPage)
            {
                if (SIString.TryStr(clsNo).Trim() == string.Empty || selectedIndex == 0)
                {
                    return dbPosItem.GetData(sql + " limit " + pageSize.ToString());
                }
                else
                {
                    DataTable dtn = dt.Clone();
                    // Example with top-level codes 01 to 06, pageSize 2 and anchor "03" at index
                    // 2: codes 04 and 05 are returned.
                    for (int i = selectedIndex + 1; i < selectedIndex + 1 + pageSize; i++)
                    {
                        if (dt.Rows.Count > i)
                        {
                            dtn.ImportRow(dt.Rows[i]);
                        }
                    }
                    return dtn;
                }

            }
            else
            {
                if (SIString.TryStr(clsNo).Trim() == string.Empty || selectedIndex == 0)
                {
                    return dbPosItem.GetData(sql + " limit " + pageSize.ToString());
                }
                else
                {
                    DataTable dtp = dt.Clone();

                    if (selectedIndex + 1 - pageSize >= 0)
                    {
                        // With the same codes, pageSize 2 and anchor "04" at index 3, the loop
                        // copies indexes 1 and 2, i.e. codes 02 and 03.
                        for (int i = selectedIndex - pageSize; i < selectedIndex; i++)
                        {
                            if (dt.Rows.Count > i && i >= 0)
                            {
                                dtp.ImportRow(dt.Rows[i]);
                            }
                        }
                    }
                    else
                    {
                        return dbPosItem.GetData(sql + " limit " + pageSize.ToString());
                    }
                    return dtp;
                }

            }
        }

        /// <summary>
        /// Looks up the discount for one member type and one category code by exact match on both;
        /// there is no prefix fallback to parent categories.
        /// </summary>
        public decimal GetVipTypeDctRateByItemClsNo(string vipTypeId, string itemClsNo)
        {
            decimal discount = 0.00M;
            string sql = "select discount from t_rm_vip_type_dis where type_id = @TypeId and item_clsno = @ClsNo";
            object obj = null;
            try
            {
                obj = dbPosItem.GetObjectSingle(sql,
                                                    new SQLiteParameter("@TypeId", vipTypeId),
                                                    new SQLiteParameter("@ClsNo", itemClsNo)
                                                );
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            // A missing row gives 0.00, the same value as a stored discount of 0, so callers see
            // both cases as "no discount".
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                discount = 0.00M;
            }
            else
            {
                discount = Convert.ToDecimal(obj);
            }
            return discount;
        }

        /// <summary>
        /// Returns the approved, currently running rule for one sheet number, or null when none
        /// matches.
        /// </summary>
        public t_rm_promotion_rule GetPromote(string sheetNO)
        {
            // Only approved rules whose start_date..end_date range contains the computed instant
            // are returned; BETWEEN includes both ends. The comparison is text against text, so
            // the stored dates must use the same "YYYY-MM-DD HH:MM:SS" form. The expression takes
            // midnight of the local date.
            string sql = "  select flow_no,sheet_no,branch_no,special_type,clspp_flag,item_clsno,pro_des,\r\n" +
                                "                                discount,limit_amt,limit_qty,give_type\r\n" +
                                "                                from t_rm_promotion_rule\r\n" +
                                "                                where sheet_no = @sheet_no and approve_flag = '1' \r\n" +
                                "                                and strftime('%Y-%m-%d 00:00:00', 'now','localtime') between start_date and end_date ";

            t_rm_promotion_rule promote = null;

            try
            {
                SQLiteParameter[] ps = new SQLiteParameter[]{
                    new SQLiteParameter("@sheet_no",sheetNO)
                };

                // ps is passed as the parameter array; setting it to null afterwards does not
                // affect the command that was run.
                SQLiteDataReader reader = dbPosItem.QueryReader(sql, ps);
                ps = null;

                // Only the first row is mapped, even when several rules share the sheet number and
                // are in force.
                if (reader.HasRows && reader.Read())
                {
                    promote = new t_rm_promotion_rule();

                    promote.flow_no = Convert.ToDecimal(reader["flow_no"]);
                    promote.sheet_no = reader["sheet_no"].ToString().Trim();
                    promote.branch_no = reader["branch_no"].ToString().Trim();

                    promote.special_type = reader["special_type"].ToString().Trim();

                    promote.clspp_flag = reader["clspp_flag"].ToString().Trim();
                    promote.item_clsno = reader["item_clsno"].ToString().Trim();
                    promote.pro_des = reader["pro_des"].ToString().Trim();
                    promote.flow_no = Convert.ToDecimal(reader["flow_no"]);
                    // A NULL discount, limit_amt or limit_qty throws InvalidCastException, which
                    // the catch below rethrows.
                    promote.discount = Convert.ToDecimal(reader["discount"]);
                    promote.limit_amt = Convert.ToDecimal(reader["limit_amt"]);
                    promote.limit_qty = Convert.ToDecimal(reader["limit_qty"]);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                // Unlike the item lookups, any exception type is caught here and rethrown as the
                // same object, not wrapped in a new Exception.
                throw ex;
            }
            return promote;
        }

        /// <summary>
        /// Returns every approved rule that is in force today, using the same date test as
        /// GetPromote.
        /// </summary>
        public List<t_rm_promotion_rule> GetPromotes(string branchNo)
        {
            string sql = "  select flow_no,sheet_no,branch_no,special_type,clspp_flag,item_clsno,pro_des,\r\n" +
                                "                                discount,limit_amt,limit_qty,give_type\r\n" +
                                "                                from t_rm_promotion_rule\r\n" +
                                "                                where approve_flag = '1' \r\n" +
                                "                                and strftime('%Y-%m-%d 00:00:00', 'now','localtime') between start_date and end_date";

            List<t_rm_promotion_rule> results = new List<t_rm_promotion_rule>();
            try
            {
                SQLiteDataReader reader = dbPosItem.QueryReader(sql);

                // When there are no rows, the while loop is skipped and an empty list is returned.
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        t_rm_promotion_rule promote = new t_rm_promotion_rule();

                        promote.flow_no = Convert.ToDecimal(reader["flow_no"]);
                        promote.sheet_no = reader["sheet_no"].ToString().Trim();
                        promote.branch_no = reader["branch_no"].ToString().Trim();

                        promote.special_type = reader["special_type"].ToString().Trim();

                        promote.clspp_flag = reader["clspp_flag"].ToString().Trim();
                        promote.item_clsno = reader["item_clsno"].ToString().Trim();
                        promote.pro_des = reader["pro_des"].ToString().Trim();
                        promote.flow_no = Convert.ToDecimal(reader["flow_no"]);
                        promote.discount = Convert.ToDecimal(reader["discount"]);
                        promote.limit_amt = Convert.ToDecimal(reader["limit_amt"]);
                        promote.limit_qty = Convert.ToDecimal(reader["limit_qty"]);

                        results.Add(promote);
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return results;
        }

        /// <summary>
        /// Reports whether the sale flow has a line for this item under this flow number and a
        /// branch code starting with branchNo.
        /// </summary>
        public bool ItemExistsInBill(string branchNo, string flowNo, string itemNo)
        {
            int resultValue = 0;

            string sql = "select count(1) from t_rm_saleflow "
                + " where branch_no like @branchNo and flow_no = @flowNo and item_no = @itemNo";
            // The trimmed branch plus "%" makes LIKE a prefix match: "01" matches "01", "0101" and
            // "01A". A null branchNo throws NullReferenceException at Trim.
            string p1 = branchNo.Trim() + "%";
            // The command is built directly on the dbPosSale connection, so that connection must
            // already be open.
            SQLiteCommand command = new SQLiteCommand(sql, dbPosSale);

            SQLiteParameter[] pars = new SQLiteParameter[]{
                new SQLiteParameter("@branchNo",p1),
                new SQLiteParameter("@flowNo",flowNo),
                new SQLiteParameter("@itemNo",itemNo)           
            };

            command.Parameters.AddRange(pars);


            object obj = command.ExecuteScalar();
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                resultValue = 0;
            }
            else
            {
                // count(1) always returns a number, so the parse sees a digit string; any count
                // above zero means the item is on the bill.
                resultValue = int.Parse(obj.ToString());
            }

            pars = null;

            command.Dispose();

            return resultValue > 0;
        }

        /// <summary>
        /// Checks whether the payment flow has any row for the flow number under a branch starting
        /// with branchNo.
        /// </summary>
        public bool ExistsBill(string branchNo, string flowNo)
        {
            int resultValue = 0;

            string sql = "select count(1) from t_rm_payflow "
                + " where branch_no like @branchNo and flow_no = @flowNo";
            string p1 = branchNo.Trim() + "%";
            SQLiteCommand command = new SQLiteCommand(sql, dbPosSale);

            SQLiteParameter[] pars = new SQLiteParameter[]{
                new SQLiteParameter("@branchNo",p1),
                new SQLiteParameter("@flowNo",flowNo)
            };

            command.Parameters.AddRange(pars);

            object obj = command.ExecuteScalar();
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                resultValue = 0;
            }
            else
            {
                resultValue = int.Parse(obj.ToString());
            }

            pars = null;

            command.Dispose();

            return resultValue > 0;
        }

        public bool ExistsReturnBill(string branchNo, string flowNo)
        {
            int resultValue = 0;

            // Matches the given number against voucher_no instead of flow_no, so it finds payment
            // rows that point to that bill as their voucher.
            string sql = "select count(1) from t_rm_payflow "
                + " where branch_no like @branchNo and voucher_no = @flowNo";
            string p1 = branchNo.Trim() + "%";
            SQLiteCommand command = new SQLiteCommand(sql, dbPosSale);

            SQLiteParameter[] pars = new SQLiteParameter[]{
                new SQLiteParameter("@branchNo",p1),
                new SQLiteParameter("@flowNo",flowNo)
            };

            command.Parameters.AddRange(pars);

            object obj = command.ExecuteScalar();
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                resultValue = 0;
            }
            else
            {
                resultValue = int.Parse(obj.ToString());
            }

            pars = null;

            command.Dispose();

            return resultValue > 0;
        }

        /// <summary>
        /// Returns the card_id of one payment row of the bill, or "" when the bill has no payment
        /// row or the card is NULL.
        /// </summary>
        public string GetBillVipNo(string branchNo, string flowNo)
        {
            string sql = "select card_id from t_rm_payflow "
                + " where branch_no like @branchNo and flow_no = @flowNo limit 1";
            string p1 = branchNo.Trim() + "%";
            object obj = null;
            SQLiteCommand command = new SQLiteCommand(sql, dbPosSale);

            SQLiteParameter[] pars = new SQLiteParameter[]{
                new SQLiteParameter("@branchNo",p1),
                new SQLiteParameter("@flowNo",flowNo)
            };

            command.Parameters.AddRange(pars);

            obj = command.ExecuteScalar();

            pars = null;

            command.Dispose();

            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                return "";
            }
            return obj.ToString().Trim();
        }

        /// <summary>
        /// Only rows paid with pay_way 'SAV' are considered; a bill without such a payment gives
        /// "".
        /// </summary>
        public string GetBillSavCardNo(string branchNo, string flowNo)
        {
            string sql = "select pay_card from t_rm_payflow "
                + " where branch_no like @branchNo and flow_no = @flowNo and pay_way = 'SAV' limit 1";
            string p1 = branchNo.Trim() + "%";
            object obj = null;
            SQLiteCommand command = new SQLiteCommand(sql, dbPosSale);

            SQLiteParameter[] pars = new SQLiteParameter[]{
                new SQLiteParameter("@branchNo",p1),
                new SQLiteParameter("@flowNo",flowNo)
            };

            command.Parameters.AddRange(pars);

            obj = command.ExecuteScalar();

            pars = null;

            command.Dispose();

            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                return "";
            }
            return obj.ToString().Trim();
        }

        /// <summary>
        /// Returns the branch_no stored on the bill, which can be longer than the prefix passed in:
        /// "01" can return "0103".
        /// </summary>
        public string GetBillStoreNo(string branchNo, string flowNo)
        {
            string sql = "select branch_no from t_rm_payflow "
                + " where branch_no like @branchNo and flow_no = @flowNo limit 1";
            string p1 = branchNo.Trim() + "%";
            object obj = null;
            SQLiteCommand command = new SQLiteCommand(sql, dbPosSale);

            SQLiteParameter[] pars = new SQLiteParameter[]{
                new SQLiteParameter("@branchNo",p1),
                new SQLiteParameter("@flowNo",flowNo)
            };

            command.Parameters.AddRange(pars);

            obj = command.ExecuteScalar();

            pars = null;

            command.Dispose();

            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                return "";
            }
            return obj.ToString().Trim();
        }

        /// <summary>
        /// Reports whether any 'SHP' payment row under a matching branch used this pay_card value.
        /// </summary>
        public bool CheckGWQUsed(string branchNo, string gwqId)
        {
            int resultValue = 0;

            string sql = "select count(1) from t_rm_payflow where branch_no like @branch_no " + 
                " and pay_way = 'SHP' and pay_card = @gwqId";
            SQLiteCommand command = new SQLiteCommand(sql, dbPosSale);

            // branchNo is not trimmed here, so "01 " becomes the pattern "01 %". A null branchNo
            // becomes just "%", which matches every non-null branch.
            SQLiteParameter[] pars = new SQLiteParameter[]{
                new SQLiteParameter("@branch_no",branchNo+"%"),
                            new SQLiteParameter("@gwqId",gwqId)
            };

            command.Parameters.AddRange(pars);


            object obj = command.ExecuteScalar();
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                resultValue = 0;
            }
            else
            {
                resultValue = int.Parse(obj.ToString());
            }

            pars = null;

            command.Dispose();

            return resultValue > 0;

        }
    }
}
