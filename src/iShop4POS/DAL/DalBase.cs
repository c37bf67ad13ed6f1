/*
 * Opens the program's two local SQLite files, item.db and sale.db beside the executable, and
 * brings their schemas up to date before other code uses them. dbOpen builds both connection
 * strings, opens item.db through the SqlLiteHelper wrapper and creates its tables, then runs
 * column additions whose failures are ignored. It then does the same for sale.db over a raw
 * SQLiteConnection. Both connections live in fields for the life of the instance and are shared
 * through read-only properties, so dbOpen must run before callers use them. dbClose, also reached
 * through Dispose, closes both; any failure inside dbOpen closes both and rethrows as a plain
 * Exception.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Windows.Forms;

namespace iShop4POS.DAL
{
    /// <summary>
    /// Implements IDisposable so a using block closes both files. The two connection fields are
    /// assigned once at construction and never replaced, so after dbClose or Dispose a later dbOpen
    /// call works on the same two objects again.
    /// </summary>
    public class DalBase : IDisposable
    {
        //本地数据文件
        private SqlLiteHelper _dbPosItem = new SqlLiteHelper();
        /// <summary>
        /// Created with no connection string, so it cannot be used until dbOpen assigns one.
        /// Commands against sale.db are built directly on this connection with SQLiteCommand,
        /// unlike item.db, whose statements all go through the helper object in the field above.
        /// </summary>
        private SQLiteConnection _dbPosSale = new SQLiteConnection();

        //本地数据文件
        private string _dbPosItemFileName = Path.Combine(Application.StartupPath, "item.db");
        /// <summary>
        /// Both paths are fixed at construction from Application.StartupPath, the directory of the
        /// running executable, so the files sit beside the program and not in the current working
        /// directory. Running from another install directory means a different pair of databases.
        /// The same paths appear in the error messages that tell the user which file to delete.
        /// </summary>
        private string _dbPosSaleFileName = Path.Combine(Application.StartupPath, "sale.db");

        /// <summary>
        /// Returns the one helper instance held by this object, not a new connection, so every
        /// caller shares a single item.db connection and sees whatever state dbOpen and dbClose
        /// have left it in.
        /// </summary>
        public SqlLiteHelper dbPosItem
        {
            get { return _dbPosItem; }
        }

        /// <summary>
        /// Hands out the shared sale.db connection. Its State is Open only between a successful
        /// dbOpen and the next dbClose or Dispose. A caller that builds commands on it before
        /// dbOpen gets a connection that has no connection string.
        /// </summary>
        public SQLiteConnection dbPosSale
        {
            get { return _dbPosSale; }
        }

        #region  IDisposable 成员

        /// <summary>
        /// Disposal only delegates to dbClose, so using-block cleanup and an explicit dbClose share
        /// one shutdown path. There is no finalizer, so the files are closed only when someone
        /// calls Dispose or dbClose.
        /// </summary>
        public void Dispose()
        {
            dbClose();
        }

        #endregion

        /// <summary>
        /// Returns true when every step succeeds. Each failure path ends in a throw, so callers
        /// never see false and must catch Exception instead. The steps run in a fixed order:
        /// connection strings, open item.db, create item.db tables, add item.db columns, open
        /// sale.db, create sale.db tables, add sale.db columns. Every CREATE uses IF NOT EXISTS and
        /// every column addition tolerates failure, so the method can run at each start-up against
        /// new or existing files.
        /// </summary>
        public bool dbOpen()
        {
            // This outer try covers the whole sequence, and its two handlers split the work. An
            // SQLiteException raised outside the inner handlers, such as from opening a
            // connection, goes to the first handler. The plain Exceptions rethrown by the two
            // table-creation handlers fall through to the second. A throw inside the first handler
            // is not caught by the second, because sibling catch clauses never catch each other's
            // throws.
            try
            {
                // Its only use is in sale.db's connection string, where its ToString value becomes
                // the NewDatabase setting. It is read before any connection is opened in this
                // call, so it reflects whether sale.db existed when dbOpen started.
                bool isCreateTable = false;
                // Reused for every statement in turn. Each assignment replaces the previous text,
                // so a statement is complete before it is executed.
                string lSql;
                // Only the sale.db column-addition loop assigns this variable. The sale.db table
                // creation uses its own local command, myCmd.
                SQLiteCommand lCommand = null;

                //判断本地资料库是否存在
                bool fileExists = File.Exists(_dbPosItemFileName);

                //创建资料库
                isCreateTable = !File.Exists(_dbPosSaleFileName);

                // dbOpen may be called again on an instance that is already open; closing sale.db
                // first lets its connection string be set and Open below succeed, where both would
                // fail on a connection that is already open.
                if (_dbPosSale.State != ConnectionState.Closed)          //如果资料库打开则关闭
                {
                    // Any non-Closed state is closed here, including Broken, so the reassignment
                    // of ConnectionString below never runs against a live connection.
                    _dbPosSale.Close();
                }

                //初始化本地资料库
                _dbPosItem.ConnectionString = "Data Source=" + _dbPosItemFileName + ";Emulator=True;Encoding=UTF8;";
                // bool.ToString yields the text True or False. A first run without sale.db
                // therefore produces ...sale.db;NewDatabase=True;..., and every later run produces
                // NewDatabase=False. item.db's string, set just above, carries no such flag. The
                // Emulator and Encoding entries are passed to both connections exactly as written.
                _dbPosSale.ConnectionString = "Data Source=" + _dbPosSaleFileName + ";NewDatabase=" + isCreateTable.ToString() + ";Emulator=True;Encoding=UTF8;";

                //初始化本地商品资料库 item.db
                _dbPosItem.OpenLite();
                // Covers only item.db's table creation. An SQLiteException from any statement
                // stops the rest, so the tables after the failing one are not created in that
                // call. Other exception types are not caught here and go straight to the outer
                // handlers.
                try
                {
                    // SQLite keeps declared types only as affinities. varchar(n) columns take TEXT
                    // affinity, and numeric(p,s) or datetime columns take NUMERIC affinity.
                    // Neither length nor precision is enforced, so a longer string or an extra
                    // decimal place is stored as given. A DEFAULT (0) on a varchar column is
                    // stored as the text '0' because of that TEXT affinity. oper_id alone is the
                    // primary key, so a second row with the same id is rejected.
                    lSql = "CREATE TABLE if not exists t_sys_operator(\r\n" +
                            "                            oper_id varchar(6) NOT NULL,\r\n" +
                            "                            oper_name varchar(10) NOT NULL,\r\n" +
                            "                            oper_pw varchar(50) NULL,\r\n" +
                            "                            oper_status varchar(4) NULL DEFAULT (0),\r\n" +
                            "                            oper_type varchar(4) NULL,\r\n" +
                            "                            last_time datetime NULL,\r\n" +
                            "                            output_rate numeric(3, 2) NULL DEFAULT (1),\r\n" +
                            "                            branch_no varchar(8) NULL,\r\n" +
                            "                            cashier_flag varchar(1) NULL DEFAULT (0),\r\n" +
                            "                            data_grant varchar(1) NULL DEFAULT (0),\r\n" +
                            "                            confirm_pw varchar(10) NULL,\r\n" +
                            "                            cashier_grant varchar(30) NULL,\r\n" +
                            "                            limit_discount numeric(3, 2) NULL DEFAULT (1),\r\n" +
                            "                            save_discount numeric(3, 2) NULL DEFAULT (1),\r\n" +
                            "                            contral_center varchar(1) NULL DEFAULT (0),\r\n" +
                            "                            price_grant varchar(10) NULL DEFAULT (11111),\r\n" +
                            "                            cashier_dct_one numeric(16, 4) NULL DEFAULT (0),\r\n" +
                            "                            cashier_dct_all numeric(16, 4) NULL DEFAULT (0),\r\n" +
                            "                            area_no varchar(6) NULL,\r\n" +
                            "                            discount_rate numeric(4, 2) NULL,\r\n" +
                            "                         CONSTRAINT PK_T_SYS_OPERATOR PRIMARY KEY (oper_id)\r\n" +
                            "                        ) ";
                    // With IF NOT EXISTS, an existing t_sys_operator is left exactly as it is,
                    // even when its columns differ from this definition. Columns missing from an
                    // older file can therefore only be added by ALTER statements such as the list
                    // further down.
                    _dbPosItem.ExecuteSql(lSql);

                    // Keyed on the pair rule_no and range_flag, so one rule_no may appear once for
                    // each range_flag value. t_rm_plan_master below stores both columns, but no
                    // foreign key ties the tables, so SQLite does not check that a plan's rule
                    // exists here.
                    lSql = "create table if not exists t_rm_plan_rule(\r\n" +
                           "                            rule_no varchar(2) NOT NULL,\r\n" +
                           "                            range_flag varchar(1) NOT NULL,\r\n" +
                           "                            rule_describe varchar(200) NOT NULL,\r\n" +
                           "                            rule_condition varchar(100) NULL,\r\n" +
                           "                            rule_result varchar(100) NOT NULL,\r\n" +
                           "                            plu_flag varchar(1) NOT NULL,\r\n" +
                           "                            constraint PK_T_RM_PLAN_RULE primary key(rule_no,range_flag)\r\n" +
                           "                            )";
                    // Calling ToString on a string returns that same string, so this call behaves
                    // exactly like the plain lSql calls around it.
                    _dbPosItem.ExecuteSql(lSql.ToString());

                    // One row per plan_no. begin_date, end_date, oper_date, week, approve_flag,
                    // rule_no and range_flag are NOT NULL with no defaults, so every insert must
                    // supply them along with the name and memo, or SQLite rejects the row with a
                    // constraint error.
                    lSql = "create table if not exists t_rm_plan_master(\r\n" +
                           "                            plan_no varchar(20) NOT NULL,\r\n" +
                           "                            plan_name varchar(50) NOT NULL,\r\n" +
                           "                            plan_memo varchar(200) NOT NULL,\r\n" +
                           "                            begin_date datetime NOT NULL,\r\n" +
                           "                            end_date datetime NOT NULL,\r\n" +
                           "                            week varchar(7) NOT NULL,\r\n" +
                           "                            vip_type varchar(6) NULL,\r\n" +
                           "                            oper_date datetime NOT NULL,\r\n" +
                           "                            oper_man varchar(6) NULL,\r\n" +
                           "                            confirm_date datetime NULL,\r\n" +
                           "                            confirm_man varchar(6) NULL,\r\n" +
                           "                            stop_date datetime NULL,\r\n" +
                           "                            stop_man varchar(6) NULL,\r\n" +
                           "                            approve_flag varchar(1) NOT NULL,\r\n" +
                           "                            rule_no varchar(2) NOT NULL,\r\n" +
                           "                            range_flag varchar(1) NOT NULL,\r\n" +
                           "                            constraint PK_T_RM_PLAN_MASTER primary key(plan_no)\r\n" +
                           "                            )";
                    _dbPosItem.ExecuteSql(lSql.ToString());

                    // Keyed on plan_no, row_id and rule_para together. One plan can hold many
                    // row_id values, and each row several parameters, but a given rule_para
                    // appears at most once per row of a plan. row_id is numeric, not INTEGER
                    // PRIMARY KEY, so it is never filled in automatically.
                    lSql = "create table if not exists t_rm_plan_detail(\r\n" +
                           "                            plan_no varchar(20) NOT NULL,\r\n" +
                           "                            row_id numeric(14, 0) NOT NULL,\r\n" +
                           "                            rule_para varchar(10) NOT NULL,\r\n" +
                           "                            rule_val varchar(50) NULL,\r\n" +
                           "                            constraint PK_T_RM_PLAN_MASTER primary key(plan_no,row_id,rule_para)\r\n" +
                           "                            )";
                    _dbPosItem.ExecuteSql(lSql.ToString());

                    // flow_id is declared int and not INTEGER, so in SQLite it is not an alias for
                    // the rowid and receives no automatic value. Inserts must supply it.
                    lSql = "create table if not exists t_sys_error_info(\r\n" +
                           "                           flow_id int, \r\n" +
                           "                           error_no varchar(20),\r\n" +
                           "                           error_info varchar(255),\r\n" +
                           "                           constraint pk_t_sys_error_info primary key(flow_id))";
                    _dbPosItem.ExecuteSql(lSql);

                    // Keyed on pay_way and pay_flag together, so the same payment code may exist
                    // once per flag value. pay_flag falls back to the text '0' and rate to 1 when
                    // an insert omits them.
                    lSql = "CREATE TABLE if not exists t_bd_payment_info(\r\n" +
                           "                                pay_way varchar(3) NOT NULL,\r\n" +
                           "                                pay_flag varchar(1) NOT NULL DEFAULT (0),\r\n" +
                           "                                pay_name varchar(20) NOT NULL,\r\n" +
                           "                                rate numeric(10, 4) NULL DEFAULT (1),\r\n" +
                           "                                default_amt numeric(16, 4) NULL DEFAULT (0),\r\n" +
                           "                                acc_flag varchar(1) NULL,\r\n" +
                           "                                jf_flag varchar(1) NULL,\r\n" +
                           "                                pay_memo varchar(30) NULL,\r\n" +
                           "                             CONSTRAINT PK_T_BD_PAYMENT_INFO PRIMARY KEY (pay_way,pay_flag)\r\n" +
                           "                            ) ";
                    _dbPosItem.ExecuteSql(lSql);

                    // Declaring flow_id as integer primary key makes it the rowid itself. An
                    // insert that omits it or passes NULL gets a number assigned automatically,
                    // normally one above the current maximum. Without AUTOINCREMENT, the number of
                    // a deleted top row may be handed out again.
                    lSql = "CREATE TABLE if not exists t_sys_pos_status(\r\n" +
                           "                                flow_id integer PRIMARY KEY not null,\r\n" +
                           "                                branch_no varchar(8) NOT NULL,\r\n" +
                           "                                pos_id varchar(4) NULL,\r\n" +
                           "                                pos_mac varchar(20) NULL,\r\n" +
                           "                                pos_desc varchar(20) NULL,\r\n" +
                           "                                pos_store varchar(6) NULL,\r\n" +
                           "                                host_ip varchar(20) NULL,\r\n" +
                           "                                host_name varchar(20) NULL,\r\n" +
                           "                                oper_date varchar(8) NOT NULL,\r\n" +
                           "                                amount numeric(16, 4) NULL DEFAULT (0),\r\n" +
                           "                                order_qty decimal(6, 0) NULL DEFAULT (0),\r\n" +
                           "                                last_time datetime NULL,\r\n" +
                           "                                last_cashier varchar(10) NULL,\r\n" +
                           "                                status varchar(1) NULL DEFAULT (0),\r\n" +
                           "                                other varchar(20) NULL\r\n" +
                           "                             )";
                    _dbPosItem.ExecuteSql(lSql);

                    // The key is sale_id alone, even though branch_no is required, so one sale_id
                    // cannot be recorded for two branches in this table. return_rate and
                    // sale_duty_rate default to 0.
                    lSql = "create table if not exists t_rm_saleman (\r\n" +
                           "                                            branch_no varchar(8) not null,\r\n" +
                           "                                            sale_id varchar(6),\r\n" +
                           "                                            sale_name varchar(12),\r\n" +
                           "                                            sale_status varchar(1),\r\n" +
                           "                                            memo varchar(20),\r\n" +
                           "                                            return_rate numeric(5,4) default(0),\r\n" +
                           "                                            sale_duty varchar(4),\r\n" +
                           "                                            sale_duty_rate numeric(5,4) default(0),\r\n" +
                           "                                            constraint pk_t_rm_saleman primary key(sale_id) )";
                    _dbPosItem.ExecuteSql(lSql);

                    // The tab characters between some column names and types are plain whitespace
                    // to SQLite and do not change the schema. func_id is the key; every other
                    // column may be NULL.
                    lSql = "create table if not exists t_rm_function (\r\n" +
                           "                            func_id\tvarchar(4) not null,\r\n" +
                           "                            func_name varchar(20),\r\n" +
                           "                            func_udname varchar(20),\r\n" +
                           "                            pos_key\tvarchar(10),\r\n" +
                           "                            flag\tvarchar(1),\r\n" +
                           "                            type\tvarchar(1),\r\n" +
                           "                            memo\tvarchar(255),\r\n" +
                           "                            constraint pk_t_rm_function primary key(func_id) )";
                    _dbPosItem.ExecuteSql(lSql);

                    // Works as a key/value store with one row per sys_var_id. Writing a variable
                    // that already exists needs UPDATE or INSERT OR REPLACE, because a plain
                    // INSERT would violate the primary key.
                    lSql = "create table if not exists t_sys_system (\r\n" +
                           "                                    sys_var_id varchar(20) not null,\r\n" +
                           "                                    sys_var_value varchar(40),\r\n" +
                           "                                    constraint pk_t_sys_system primary key(sys_var_id) )";
                    _dbPosItem.ExecuteSql(lSql);

                    // Has the same key/value shape as t_sys_system with wider columns. var_id is
                    // unique, so the same write rule applies.
                    lSql = "create table if not exists t_sys_branch_option (\r\n" +
                           "                                    var_id varchar(24) not null,\r\n" +
                           "                                    var_value varchar(100),\r\n" +
                           "                                    constraint pk_t_sys_branch_option primary key(var_id) )";
                    _dbPosItem.ExecuteSql(lSql);

                    // Keyed on type_no and code_id together, so a code_id may repeat across types,
                    // and a lookup by code_id alone can match several rows.
                    lSql = "create table if not exists t_bd_base_code (\r\n" +
                           "                            type_no\tvarchar(2) not null,\r\n" +
                           "                            code_id\tvarchar(4) not null,\r\n" +
                           "                            code_name varchar(30),\r\n" +
                           "                            english_name varchar(30),\r\n" +
                           "                            code_type varchar(20),\r\n" +
                           "                            memo varchar(255),\r\n" +
                           "                            constraint pk_t_bd_base_code primary key(type_no,code_id) )";
                    _dbPosItem.ExecuteSql(lSql);

                    // SQLite accepts the square brackets around the constraint name as identifier
                    // quoting, equivalent to double quotes. Besides branch_no, only branch_name
                    // and display_flag are NOT NULL, and display_flag falls back to '1' when an
                    // insert omits it.
                    lSql = "CREATE TABLE if not exists t_bd_branch_info(\r\n" +
                           "                            branch_no varchar(8) NOT NULL,\r\n" +
                           "                            branch_name varchar(30) NOT NULL,\r\n" +
                           "                            branch_man varchar(16) NULL,\r\n" +
                           "                            property varchar(1) NULL,\r\n" +
                           "                            branch_clsno varchar(6) NULL,\r\n" +
                           "                            address varchar(40) NULL,\r\n" +
                           "                            zip varchar(10) NULL,\r\n" +
                           "                            branch_email varchar(40) NULL,\r\n" +
                           "                            branch_tel varchar(18) NULL,\r\n" +
                           "                            branch_fax varchar(18) NULL,\r\n" +
                           "                            area numeric(10, 2) NULL,\r\n" +
                           "                            display_flag varchar(1) NOT NULL DEFAULT (1),\r\n" +
                           "                            trade_type varchar(1) NULL DEFAULT (1),\r\n" +
                           "                            account varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            indep_bal varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            dc_no varchar(8) NULL,\r\n" +
                           "                            com_date_up datetime NULL,\r\n" +
                           "                            com_date_down datetime NULL,\r\n" +
                           "                            com_oper_up varchar(6) NULL,\r\n" +
                           "                            com_oper_down varchar(6) NULL,\r\n" +
                           "                            pi_limited numeric(18, 2) NULL,\r\n" +
                           "                            dec_rate numeric(18, 4) NULL DEFAULT (0),\r\n" +
                           "                            price_ratio numeric(18, 4) NULL,\r\n" +
                           "                            price_option varchar(1) NULL,\r\n" +
                           "                            vip_flag varchar(1) NULL,\r\n" +
                           "                            vip_quota numeric(16, 4) NULL,\r\n" +
                           "                            vip_type varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            acc_flag varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            query_local_flag varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            operator_flag varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            zbtg_flag varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            com_init varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            init_date datetime NULL,\r\n" +
                           "                            com_grant varchar(1) NULL DEFAULT (1),\r\n" +
                           "                            sysBranch_no varchar(4) NULL,\r\n" +
                           "                            branch_up varchar(8) NULL,\r\n" +
                           "                         CONSTRAINT [PK_T_BD_BRANCH_INFO] PRIMARY KEY (branch_no)\r\n" +
                           "                        ) ";
                    // Like every other create here, this does nothing when the table already
                    // exists, so a branch table from an older file keeps its own column list.
                    _dbPosItem.ExecuteSql(lSql);

                    // One row per item_clsno. No foreign key is declared, so SQLite does not check
                    // cls_parent against other rows. comp_rate defaults to 1 and return_rate to 0.
                    lSql = "create table if not exists t_bd_item_cls(\r\n" +
                           "                               item_clsno varchar(12) not null,\r\n" +
                           "                               item_clsname varchar(20), \r\n" +
                           "                               item_flag varchar(1),\r\n" +
                           "                               cls_parent varchar(12),\r\n" +
                           "                               display_flag varchar(1),\r\n" +
                           "                               return_rate numeric(5,4) default(0),\r\n" +
                           "                               comp_rate numeric(16,4) default(1),\r\n" +
                           "                               constraint pk_t_bd_item_cls primary key(item_clsno) \r\n" +
                           "                               )";
                    _dbPosItem.ExecuteSql(lSql);

                    // One row per item_no. item_subno, price, base_price, combine_sta and status
                    // are NOT NULL but all have defaults, so an insert naming only item_no still
                    // succeeds, while a plain insert with an explicit NULL for one of them is
                    // rejected. This definition already lists vip_price3 to vip_price5, so on a
                    // file created here the matching ALTER statements below fail and are ignored.
                    lSql = "CREATE TABLE if not exists t_bd_item_info(\r\n" +
                           "                            item_no varchar(40) NOT NULL,\r\n" +
                           "                            item_subno varchar(30) NOT NULL DEFAULT (0),\r\n" +
                           "                            item_name varchar(60) NULL,\r\n" +
                           "                            item_subname varchar(60) NULL,\r\n" +
                           "                            item_clsno varchar(12),\r\n" +
                           "                            item_brand varchar(6),\r\n" +
                           "                            item_brandname varchar(20) NULL,\r\n" +
                           "                            unit_no varchar(4) NULL,\r\n" +
                           "                            item_size varchar(20) NULL,\r\n" +
                           "                            price numeric(16, 4) NOT NULL DEFAULT (0),\r\n" +
                           "                            base_price numeric(16, 4) NOT NULL DEFAULT (0),\r\n" +
                           "                            sale_price numeric(16, 4) NULL DEFAULT (0),\r\n" +
                           "                            vip_price numeric(16, 4) NULL DEFAULT (0),\r\n" +
                           "                            combine_sta varchar(1) NOT NULL DEFAULT (0),\r\n" +
                           "                            measure_flag varchar(1) NULL,\r\n" +
                           "                            status varchar(1) NOT NULL DEFAULT (1),\r\n" +
                           "                            sale_flag varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            display_flag varchar(1) NULL DEFAULT (1),\r\n" +
                           "                            po_cycle smallint NULL DEFAULT (0),\r\n" +
                           "                            so_cycle smallint NULL DEFAULT (0),\r\n" +
                           "                            automin_flag varchar(1) NULL DEFAULT (1),\r\n" +
                           "                            en_gift varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            change_price varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            en_dis varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            branch_price varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            item_com varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            purchase_tax numeric(4, 2) NULL DEFAULT (0.17),\r\n" +
                           "                            sale_tax numeric(4, 2) NULL DEFAULT (0.17),\r\n" +
                           "                            purchase_spec numeric(8, 2) NULL DEFAULT (1),\r\n" +
                           "                            shipment_spec numeric(8, 2) NULL DEFAULT (1),\r\n" +
                           "                            item_supcust varchar(60) NULL,\r\n" +
                           "                            main_supcust varchar(8) NULL DEFAULT (0),\r\n" +
                           "                            item_sup_flag varchar(1) NULL,\r\n" +
                           "                            sup_rate numeric(16, 4) NULL,\r\n" +
                           "                            item_stock varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            build_date datetime NULL,\r\n" +
                           "                            abc varchar(1),\r\n" +
                           "                            item_rem varchar(10) NULL,\r\n" +
                           "                            sale_min_price numeric(16, 4) NULL DEFAULT (0),\r\n" +
                           "                            vip_acc_flag varchar(1) NULL,\r\n" +
                           "                            vip_acc_num numeric(16, 4) NULL,\r\n" +
                           "                            dpfm_type varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            return_rate numeric(16, 4) NULL,\r\n" +
                           "                            scheme_price numeric(16, 4) NULL DEFAULT (0),\r\n" +
                           "                            vip_price2 numeric(16, 4) NULL,\r\n" +
                           "                            vip_price3 numeric(16, 4) NULL,\r\n" +
                           "                            vip_price4 numeric(16, 4) NULL,\r\n" +
                           "                            vip_price5 numeric(16, 4) NULL,\r\n" +
                           "                            product_area varchar(18) NULL,\r\n" +
                           "                            memo varchar(200) NULL,\r\n" +
                           "                            base_price1 numeric(16, 4) NULL,\r\n" +
                           "                            base_price2 numeric(16, 4) NULL,\r\n" +
                           "                            base_price3 numeric(16, 4) NULL,\r\n" +
                           "                            base_price4 numeric(16, 4) NULL,\r\n" +
                           "                            base_price5 numeric(16, 4) NULL,\r\n" +
                           "                            base_price6 numeric(16, 4) NULL,\r\n" +
                           "                            base_price7 numeric(16, 4) NULL,\r\n" +
                           "                            base_price8 numeric(16, 4) NULL,\r\n" +
                           "                            base_sn_flag varchar(1) NULL DEFAULT (0),\r\n" +
                           "                            CONSTRAINT PK_T_BD_ITEM_INFO PRIMARY KEY (item_no)\r\n" +
                           "                        )";
                    // If t_bd_item_info already exists from an older definition, this statement
                    // changes nothing. Only the columns named in the ALTER list further down are
                    // added afterwards; any other column absent from the old table stays absent.
                    _dbPosItem.ExecuteSql(lSql);

                    // Keyed on the item_no and item_barcode pair. One item can carry many
                    // barcodes, and because item_barcode alone is not unique, one barcode can also
                    // be stored under several items, so a lookup by barcode may return more than
                    // one row.
                    lSql = "create table if not exists t_bd_item_barcode(\r\n" +
                           "                                    item_no      varchar(40) not null,\r\n" +
                           "                                    item_barcode varchar(40) not null,\r\n" +
                           "                                    constraint pk_t_bd_item_barcode primary key(item_no,item_barcode) )";
                    _dbPosItem.ExecuteSql(lSql);

                    // One price row per branch_no and item_no pair, with every price column
                    // defaulting to 0. vip_price2 to vip_price5 are also in the ALTER list below;
                    // those ALTERs fail harmlessly on a file created by this statement.
                    lSql = "create table if not exists t_pc_branch_price (\r\n" +
                           "                                    branch_no  varchar(8) not null,\r\n" +
                           "                                    item_no    varchar(40) not null,\r\n" +
                           "                                    price      numeric(16,4) default(0),\r\n" +
                           "                                    base_price numeric(16,4) default(0),\r\n" +
                           "                                    sale_price numeric(16,4) default(0),\r\n" +
                           "                                    vip_price  numeric(16,4) default(0),\r\n" +
                           "                                    scheme_price numeric(16,4) default(0),\r\n" +
                           "                                    vip_price2  numeric(16,4) default(0),\r\n" +
                           "                                    vip_price3  numeric(16,4) default(0),\r\n" +
                           "                                    vip_price4  numeric(16,4) default(0),\r\n" +
                           "                                    vip_price5  numeric(16,4) default(0),\r\n" +
                           "                                    price_list  varchar(20),\r\n" +
                           "                                    sale_flag   varchar(1),\r\n" +
                           "                                    constraint pk_t_pc_branch_price primary key(branch_no,item_no) )";
                    _dbPosItem.ExecuteSql(lSql);

                    // Keyed on comb_item_no and item_no together, so a given item_no appears at
                    // most once under each comb_item_no. The line that begins with spaces and tabs
                    // is whitespace only and parses normally.
                    lSql = "create table if not exists t_bd_item_combsplit (\r\n" +
                           "                             comb_item_no varchar(40) not null,\r\n" +
                           "                             item_no varchar(40) not null,\r\n" +
                           "                             item_qty numeric(16,4),\r\n" +
                           "    \t\t\t             relation_px varchar(1),\r\n" +
                           "                             constraint pk_t_bd_item_combsplit primary key(comb_item_no,item_no) )";
                    _dbPosItem.ExecuteSql(lSql);

                    // Only type_id is required. price_type is declared integer and so takes
                    // INTEGER affinity, unlike the numeric(...) columns around it.
                    lSql = "create table if not exists t_rm_vip_type (\r\n" +
                           "                            type_id              varchar(2)          not null,\r\n" +
                           "                            type_name            varchar(30)          null,\r\n" +
                           "                            sale_way             varchar(1)           null,\r\n" +
                           "                            discount             numeric(5,4)         null,\r\n" +
                           "                            oper_id              varchar(6)           null,\r\n" +
                           "                            oper_date            datetime             null,\r\n" +
                           "                            acc_flag             varchar(1)           null,\r\n" +
                           "                            acc_amt              numeric(16,4)        null,\r\n" +
                           "                            sale_amt             numeric(16,4)        null,\r\n" +
                           "                            limit_times          numeric(16)          null,\r\n" +
                           "                            card_type            varchar(40)          null,\r\n" +
                           "                            ic_type              varchar(40)          null,\r\n" +
                           "                            saving_flag          varchar(1)           null,\r\n" +
                           "                            memo                 varchar(60)          null,\r\n" +
                           "                            price_type           integer              null,\r\n" +
                           "                            item_flag            varchar(1)           null,\r\n" +
                           "                            update_acc           numeric(16,4)        null,\r\n" +
                           "                            update_amt           numeric(16,4)        null,\r\n" +
                           "                            CONSTRAINT PK_T_RM_VIP_TYPE PRIMARY KEY (type_id)\r\n" +
                           "                             )";
                    _dbPosItem.ExecuteSql(lSql);

                    // Keyed on vip_type and acc_num, so each type holds one acc_disc per acc_num
                    // value. acc_num has NUMERIC affinity, so numeric-looking text written to it
                    // is stored as a number and key comparisons stay numeric.
                    lSql = "create table if not exists t_rm_vip_discount (\r\n" +
                           "                            vip_type varchar(2) not null,\r\n" +
                           "                            acc_num  numeric(6) not null,\r\n" +
                           "                            acc_disc numeric(3,2),\r\n" +
                           "                            CONSTRAINT PK_T_RM_VIP_DISCOUNT PRIMARY KEY (vip_type,acc_num)\r\n" +
                           "                     )";

                    _dbPosItem.ExecuteSql(lSql);

                    // card_id is the key. card_no is required but not unique, so two rows may
                    // share a card_no. residual_amt is declared varchar, so it takes TEXT affinity
                    // and numbers written to it are stored and compared as text.
                    lSql = "create table if not exists t_rm_vip_info (\r\n" +
                           "                            card_id              varchar(20)          not null,\r\n" +
                           "                            card_no              varchar(20)          not null,\r\n" +
                           "                            card_type            varchar(2)           null,\r\n" +
                           "                            vip_name             varchar(8)           null,\r\n" +
                           "                            vip_sex              varchar(2)           null,\r\n" +
                           "                            vip_tel              varchar(20)          null,\r\n" +
                           "                            mobile               varchar(20)          null,\r\n" +
                           "                            vip_email            varchar(30)          null,\r\n" +
                           "                            social_id            varchar(18)          null,\r\n" +
                           "                            bth_flag             varchar(1)           null,\r\n" +
                           "                            birthday             datetime             null,\r\n" +
                           "                            vip_add              varchar(80)          null,\r\n" +
                           "                            vip_zip              varchar(10)          null,\r\n" +
                           "                            vip_tax              numeric(12,2)        null,\r\n" +
                           "                            vip_start_date       datetime             null,\r\n" +
                           "                            vip_end_date         datetime             null,\r\n" +
                           "                            sav_start_date       datetime             null,\r\n" +
                           "                            sav_end_date         datetime             null,\r\n" +
                           "                            use_num              int                  null,\r\n" +
                           "                            save_amt             numeric(12,2)        null,\r\n" +
                           "                            residual_amt         varchar(40)          null,\r\n" +
                           "                            consum_amt           numeric(12,2)        null,\r\n" +
                           "                            consum_count         int                  null,\r\n" +
                           "                            card_status          varchar(1)           null,\r\n" +
                           "                            now_acc_num          numeric(10,2)        null,\r\n" +
                           "                            acc_num              numeric(10,2)        null,\r\n" +
                           "                            dec_num              numeric(10,2)        null,\r\n" +
                           "                            branch_no            varchar(6)           null,\r\n" +
                           "                            oper_date            datetime             null,\r\n" +
                           "                            pass                 varchar(40)          null,\r\n" +
                           "                            father_card          varchar(20)          null,\r\n" +
                           "                            item_amt             numeric(12,2)        null,\r\n" +
                           "                            source_card_id       varchar(20)          null,\r\n" +
                           "                            marriage             varchar(20)          null,\r\n" +
                           "                            duty                 varchar(20)          null,\r\n" +
                           "                            degree               varchar(20)          null,\r\n" +
                           "                            vip_credentials      varchar(1)           null,\r\n" +
                           "                            vip_work             varchar(1)           null,\r\n" +
                           "                            vip_intent           varchar(1)           null,\r\n" +
                           "                            photo                varchar(128)         null,\r\n" +
                           "                            picture_type         varchar(4)           null,\r\n" +
                           "                            vip_add1             varchar(128)         null,\r\n" +
                           "                            memo                 varchar(60)          null,\r\n" +
                           "                            vip_add2             varchar(128)         null,\r\n" +
                           "                            vip_spec_date1       datetime             null,\r\n" +
                           "                            vip_spec_date2       datetime             null,\r\n" +
                           "                            vip_spec_date3       datetime             null,\r\n" +
                           "                            oper_id              varchar(6)           null,\r\n" +
                           "                            modify_date          datetime             null,\r\n" +
                           "                            com_flag             varchar(1)           null,\r\n" +
                           "                \t        homeplace            varchar(20)          NULL,\r\n" +
                           "                            reg_place            varchar(20)          NULL,\r\n" +
                           "                            live_place            varchar(20)         NULL,\r\n" +
                           "                            company varchar(40) NULL,\r\n" +
                           "                            favor varchar(50) NULL,\r\n" +
                           "                            CONSTRAINT PK_T_RM_VIP_INFO PRIMARY KEY (card_id)\r\n" +
                           "                           )";
                    // The last five columns here, homeplace through favor, are also in the ALTER
                    // list. On a fresh file those ALTERs hit existing columns and are ignored; on
                    // an older table they add the columns as NULL for existing rows.
                    _dbPosItem.ExecuteSql(lSql);

                    // flowid is INTEGER primary key, the rowid alias, so a new printer row
                    // receives a number automatically when flowid is omitted. dev_name, dev_std
                    // and port_type are the only required columns.
                    lSql = "create table if not exists t_sys_pos_printer (\r\n" +
                           "                            flowid        INTEGER primary key NOT NULL,\r\n" +
                           "                            dev_name      varchar(60) not null,\r\n" +
                           "                            dev_std       smallint    not null,\r\n" +
                           "                            port_type     varchar(3)  not null,\r\n" +
                           "                            baudrate      numeric(8)  null,\r\n" +
                           "                            parity        varchar(1)  null,\r\n" +
                           "                            databit       smallint null,\r\n" +
                           "                            stopbit       smallint null,\r\n" +
                           "                            flag_dtr      smallint null,\r\n" +
                           "                            flag_rts      smallint null,\r\n" +
                           "                            printer_hz    varchar(1)  null,\r\n" +
                           "                            printer_type  integer  null,\r\n" +
                           "                            printer_delay integer  null,\r\n" +
                           "                            printer_init  varchar(40) null,\r\n" +
                           "                            printer_big   varchar(40) null,\r\n" +
                           "                            printer_cut   varchar(40) null )";
                    _dbPosItem.ExecuteSql(lSql);

                    // Uses the same rowid-alias key as the printer table, with the same three
                    // required columns. disp_light defaults to 0, and every other optional column
                    // starts as NULL.
                    lSql = "create table if not exists t_sys_pos_display (\r\n" +
                           "                                flowid      INTEGER primary key NOT NULL,\r\n" +
                           "                                dev_name    varchar(60) not null,\r\n" +
                           "                                dev_std     smallint  not null,\r\n" +
                           "                                port_type   varchar(3) not null,\r\n" +
                           "                                baudrate    numeric(8) null,\r\n" +
                           "                                parity      varchar(1) null,\r\n" +
                           "                                databit     smallint null,\r\n" +
                           "                                stopbit     smallint null,\r\n" +
                           "                                flag_dtr    smallint null,\r\n" +
                           "                                flag_rts    smallint null,\r\n" +
                           "                                disp_lines  smallint null,\r\n" +
                           "                                disp_lang   varchar(4) null,\r\n" +
                           "                                disp_length smallint null,\r\n" +
                           "                                init_cmd    varchar(30) null,\r\n" +
                           "                                disp_cmd_10 varchar(30) null,\r\n" +
                           "                                disp_cmd_11 varchar(30) null,\r\n" +
                           "                                disp_cmd_12 varchar(30) null,\r\n" +
                           "                                disp_cmd_20 varchar(30) null,\r\n" +
                           "                                disp_cmd_21 varchar(30) null,\r\n" +
                           "                                disp_cmd_22 varchar(30) null,\r\n" +
                           "                                disp_light  smallint default(0),\r\n" +
                           "                                disp_black  varchar(40) null,\r\n" +
                           "                                disp_price  varchar(40) null,\r\n" +
                           "                                disp_total  varchar(40) null,\r\n" +
                           "                                disp_paid   varchar(40) null,\r\n" +
                           "                                disp_chge   varchar(40) null,\r\n" +
                           "                                func_sound  smallint null,\r\n" +
                           "                                sound_cmd1  varchar(40) null,\r\n" +
                           "                                sound_cmd2  varchar(40) null,\r\n" +
                           "                                sound_cmd3  varchar(40) null\r\n" +
                           "                                )";
                    _dbPosItem.ExecuteSql(lSql);

                    // One row per item_no. This item_no is varchar(20) while t_bd_item_info
                    // declares varchar(40); SQLite ignores the difference because lengths are not
                    // enforced.
                    lSql = "create table if not exists t_sys_plukey (\r\n" +
                           "                            item_no varchar(20) not null,\r\n" +
                           "                            item_name varchar(50) null,\r\n" +
                           "                            plu_key varchar(1) null,\r\n" +
                           "                            memo varchar(50) null,\r\n" +
                           "                            constraint pk_t_sys_plukey primary key(item_no)\r\n" +
                           "                            )";
                    _dbPosItem.ExecuteSql(lSql);

                    // Column names are quoted with square brackets, which SQLite accepts like
                    // double quotes, so a name such as [id] is an ordinary column. item_no is the
                    // only key column and the only NOT NULL one.
                    lSql = "CREATE TABLE if not exists t_rm_balance (\r\n" +
                           "                            [flow] varchar(6)      NULL ,\r\n" +
                           "                            [partno] varchar(6)    NULL ,\r\n" +
                           "                            [id] varchar(6)        NULL ,\r\n" +
                           "                            [item_no] varchar(13)  NOT NULL ,\r\n" +
                           "                            [weighing] varchar(1)  NULL ,\r\n" +
                           "                            [usedate] varchar(3)  NULL ,\r\n" +
                           "                            [bartype] varchar(2)  NULL ,\r\n" +
                           "                            [unit] varchar(1)  NULL ,\r\n" +
                           "                            [tare] decimal(14, 4) NULL ,\r\n" +
                           "                            [packtype] varchar(1)  NULL ,\r\n" +
                           "                            [packweight] decimal(14, 4) NULL ,\r\n" +
                           "                            [packerror] varchar(2)  NULL ,\r\n" +
                           "                            [account] varchar(10)  NULL ,\r\n" +
                           "                            [other1] varchar(10)  NULL ,\r\n" +
                           "                            [other2] varchar(10)  NULL ,\r\n" +
                           "                            [other3] varchar(10)  NULL ,\r\n" +
                           "                            [other4] varchar(10)  NULL ,\r\n" +
                           "                            [other5] varchar(10)  NULL ,\r\n" +
                           "                            [other6] varchar(10)  NULL ,\r\n" +
                           "                            [other7] varchar(10)  NULL ,\r\n" +
                           "                            [other8] varchar(10)  NULL ,\r\n" +
                           "                            constraint pk_t_sys_plukey primary key(item_no)\r\n" +
                           "                            )";
                    _dbPosItem.ExecuteSql(lSql);

                    // flow_id is the rowid alias and is assigned automatically when omitted.
                    // msg_subject, msg_type, msg_flag and oper_id must be supplied, since they are
                    // NOT NULL with no defaults.
                    lSql = "create table if not exists t_sys_mailmsg_info (\r\n" +
                           "                            flow_id       INTEGER  primary key NOT NULL,\r\n" +
                           "                            msg_from      varchar(6) null,\r\n" +
                           "                            msg_branch    varchar(512) null,\r\n" +
                           "                            msg_oper      varchar(512) null,\r\n" +
                           "                            msg_subject   varchar(30) not null,\r\n" +
                           "                            msg_detail    varchar(1024) null,\r\n" +
                           "                            msg_type      varchar(1) not null,\r\n" +
                           "                            msg_flag      varchar(1) not null,\r\n" +
                           "                            oper_id       varchar(4) not null,\r\n" +
                           "                            oper_date     datetime null,\r\n" +
                           "                            com_flag      varchar(1) null )";
                    _dbPosItem.ExecuteSql(lSql);

                    // t_bd_item_info has a column of the same name and width as item_brand, but no
                    // foreign key links the two tables.
                    lSql = "create table if not exists t_bd_item_brand (\r\n" +
                            "                        item_brand varchar(6) not null,\r\n" +
                            "                        item_brandname varchar(20) null,\r\n" +
                            "                        item_flag varchar(1) null,\r\n" +
                            "                        brand_parent varchar(6) null,\r\n" +
                            "                        display_flag varchar(1) null,\r\n" +
                            "                        return_rate numeric(5, 4) null,\r\n" +
                            "                        comp_rate numeric(16, 4) null,\r\n" +
                            "                        trans_flag varchar(1) null,\r\n" +
                            "                        constraint pk_t_bd_item_brand primary key(item_brand)\r\n" +
                            "                        )";
                    // When this last statement fails, every earlier table has already been created
                    // and remains in the file. Nothing here runs in a transaction, so a partial
                    // schema stays until a later run completes it.
                    _dbPosItem.ExecuteSql(lSql);
                }
                catch (SQLiteException e)
                {
                    // Wraps the SQLite error in a plain Exception whose message ends by telling
                    // the user to quit and delete item.db before trying again. Deleting the file
                    // works because the next dbOpen recreates every table from the definitions
                    // above. The outer catch(Exception) receives this exception, closes both
                    // connections and wraps it once more, so the final message holds both texts.
                    throw new Exception("本地资料库创建表失败！\r\n" + e.Message + "\r\n请退出程序删除文件：" + _dbPosItemFileName + "后再试！");
                }

                //第一版本未更新到第二版兼容方法,如果更新成功，说明不是从第一版升级过来，如果更新失败，则为第一版升级过来的用户
                List<string> alterList = new List<string>();
                // SQLite's ALTER TABLE ... ADD accepts only one column per statement, so the list
                // holds one entry per column. A column added with default(0) reads 0 in rows that
                // already exist.
                alterList.Add(@"alter table t_bd_item_info add vip_price3 numeric(16,4) default(0)");
                alterList.Add(@"alter table t_bd_item_info add vip_price4 numeric(16,4) default(0)");
                alterList.Add(@"alter table t_bd_item_info add vip_price5 numeric(16,4) default(0)");
                alterList.Add(@"alter table t_pc_branch_price add vip_price2 numeric(16,4) default(0)");
                alterList.Add(@"alter table t_pc_branch_price add vip_price3 numeric(16,4) default(0)");
                alterList.Add(@"alter table t_pc_branch_price add vip_price4 numeric(16,4) default(0)");
                alterList.Add(@"alter table t_pc_branch_price add vip_price5 numeric(16,4) default(0)");
                // These five columns are added without a default, so rows already in an older
                // t_rm_vip_info read them as NULL.
                alterList.Add(@"alter table t_rm_vip_info add homeplace varchar(20) null ");
                alterList.Add(@"alter table t_rm_vip_info add reg_place varchar(20) null ");
                alterList.Add(@"alter table t_rm_vip_info add live_place varchar(20) null ");
                alterList.Add(@"alter table t_rm_vip_info add company varchar(40) null ");
                alterList.Add(@"alter table t_rm_vip_info add favor varchar(50) null ");
                // Statements run in list order and independently of each other. Worked case: on an
                // item.db created by the CREATE statements above, all twelve ALTERs fail because
                // the columns exist. On a file whose t_pc_branch_price lacks vip_price2, that
                // entry succeeds and the entries for existing columns fail silently.
                for (int i = 0; i < alterList.Count; i++)
                {
                    try
                    {
                        // Any exception from this call is discarded whatever its cause, so the
                        // loop does not distinguish an existing column from another failure and
                        // always moves to the next entry.
                        _dbPosItem.ExecuteSql(alterList[i]);
                    }
                    catch
                    {
                    }
                }

                //初始化本地交易资料库 sale.db
                _dbPosSale.Open();
                // Reached only after item.db is fully prepared. sale.db is opened just above with
                // the NewDatabase setting built earlier. An SQLiteException from that Open falls
                // outside this try and goes to the outer handler, which closes item.db as well.
                try
                {
                    // flow_id is INTEGER PRIMARY KEY AUTOINCREMENT, so SQLite assigns ids that
                    // only grow. An id freed by deleting rows is never reused; SQLite tracks the
                    // high mark in its sqlite_sequence table. spec_flag and posid default to the
                    // empty string rather than NULL.
                    lSql = "create table if not exists t_cur_saleflow(\r\n" +
                            "                            flow_id integer primary key autoincrement,\r\n" +
                            "                            flow_no varchar(20),\r\n" +
                            "                            branch_no varchar(6),\r\n" +
                            "                            item_no varchar(20),\r\n" +
                            "                            source_price numeric(15,4) default(0),\r\n" +
                            "                            sale_price numeric(15,4) default(0),\r\n" +
                            "                            sale_qnty numeric(15,4) default(0),\r\n" +
                            "                            sale_money numeric(15,2) default(0),\r\n" +
                            "                            sell_way varchar(1),\r\n" +
                            "                            oper_id varchar(6),\r\n" +
                            "                            sale_man varchar(4),\r\n" +
                            "                            counter_no varchar(4),\r\n" +
                            "                            oper_date datetime,\r\n" +
                            "                            shift_no varchar(18),\r\n" +
                            "                            spec_flag varchar(4) default(''),\r\n" +
                            "                            pref_amt numeric(12,2) default(0),\r\n" +
                            "                            in_price numeric(15,4) default(0),\r\n" +
                            "                            posid varchar(4) default(''),\r\n" +
                            "                            item_name varchar(60),\r\n" +
                            "                            item_flag varchar(1) default(1),\r\n" +
                            "                            measure_type varchar(1),\r\n" +
                            "                            combine_sta varchar(1),\r\n" +
                            "                            item_subno varchar(30),\r\n" +
                            "                            item_clsno varchar(6),\r\n" +
                            "                            item_brand varchar(4),\r\n" +
                            "                            item_status varchar(1),\r\n" +
                            "                            item_stock varchar(1),\r\n" +
                            "                            vip_price numeric(15,2),\r\n" +
                            "                            allowdiscount varchar(1),\r\n" +
                            "                            allowchgprice varchar(1),\r\n" +
                            "                            pro_flag varchar(1) default (0),\r\n" +
                            "                            specpriceflowno numeric(16),\r\n" +
                            "                            dec_acc numeric(12,2) default(0),\r\n" +
                            "                            plan_no varchar(20) null,\r\n" +
                            "                            memo varchar(40) null,\r\n" +
                            "                            item_sn varchar(50) null\r\n" +
                            "                         )";
                    // Each command is created on the open sale.db connection. ExecuteNonQuery's
                    // return value is discarded because a CREATE statement affects no rows.
                    SQLiteCommand myCmd = new SQLiteCommand(lSql, _dbPosSale);
                    // Runs synchronously. If it throws an SQLiteException, the handler below turns
                    // it into the sale.db creation message and the remaining tables are skipped.
                    myCmd.ExecuteNonQuery();

                    // Uses the same autoincrement flow_id as t_cur_saleflow. coin_rate defaults to
                    // 1 and the amount columns to 0, so a payment row inserted without them reads
                    // rate 1 and amounts 0.
                    lSql = "create table if not exists t_cur_payflow(\r\n" +
                            "                            flow_id integer primary key autoincrement,\r\n" +
                            "                            flow_no varchar(20),\r\n" +
                            "                            sale_amount numeric(16,2) default(0),\r\n" +
                            "                            branch_no varchar(6),\r\n" +
                            "                            pay_way varchar(3),\r\n" +
                            "                            sell_way varchar(1),\r\n" +
                            "                            card_no varchar(20),\r\n" +
                            "                            vip_no varchar(20),\r\n" +
                            "                            coin_no varchar(3),\r\n" +
                            "                            coin_rate numeric(5,4) default(1),\r\n" +
                            "                            pay_amount numeric(16,2) default(0),\r\n" +
                            "                            oper_date datetime,\r\n" +
                            "                            oper_id varchar(6),\r\n" +
                            "                            counter_no varchar(4),\r\n" +
                            "                            sale_man varchar(4),\r\n" +
                            "                            memo varchar(40),\r\n" +
                            "                            voucher_no varchar(14),\r\n" +
                            "                            shift_no varchar(18),\r\n" +
                            "                            posid varchar(4),\r\n" +
                            "                            pay_name varchar(40),\r\n" +
                            "                            convert_amt numeric(15,2) default(0),\r\n" +
                            "                            chg_amt numeric(15,2) default(0)\r\n" +
                            "                            )";
                    // myCmd is reassigned for each statement, so each CREATE gets a new command
                    // object instead of reusing one with new text.
                    myCmd = new SQLiteCommand(lSql, _dbPosSale);
                    myCmd.ExecuteNonQuery();

                    // One row per flow_no, with vip_discount defaulting to 0. t_rm_hungflow also
                    // has a flow_no column, but no foreign key or cascade links the tables, so
                    // deleting rows in one leaves the other untouched.
                    lSql = "create table if not exists t_rm_hungbill(\r\n" +
                            "                            flow_no varchar(20),\r\n" +
                            "                            counter_no varchar(20),\r\n" +
                            "                            sale_man varchar(20),\r\n" +
                            "                            vip_mode varchar(1),\r\n" +
                            "                            vip_cardid varchar(20),\r\n" +
                            "                            vip_saleway varchar(1),\r\n" +
                            "                            vip_discount numeric(5,4) default(0),\r\n" +
                            "                            constraint pk_t_rm_hungbill primary key(flow_no))";
                    myCmd = new SQLiteCommand(lSql, _dbPosSale);
                    myCmd.ExecuteNonQuery();

                    // Here flow_id is a plain integer inside the composite key (flow_no, flow_id).
                    // It is not the rowid and is never filled in automatically, so each line under
                    // a flow_no needs a distinct flow_id from the caller. The column list is close
                    // to t_cur_saleflow's but adds item_subname and lacks plan_no, memo and
                    // item_sn.
                    lSql = "create table if not exists t_rm_hungflow(\r\n" +
                            "                            flow_id integer,\r\n" +
                            "                            flow_no varchar(18),\r\n" +
                            "                            branch_no varchar(6),\r\n" +
                            "                            item_no varchar(20),\r\n" +
                            "                            source_price numeric(15,4) default(0),\r\n" +
                            "                            sale_price numeric(15,4) default(0),\r\n" +
                            "                            sale_qnty numeric(15,4) default(0),\r\n" +
                            "                            sale_money numeric(15,2) default(0),\r\n" +
                            "                            sell_way varchar(1),\r\n" +
                            "                            oper_id varchar(6),\r\n" +
                            "                            sale_man varchar(4),\r\n" +
                            "                            counter_no varchar(4),\r\n" +
                            "                            oper_date datetime,\r\n" +
                            "                            shift_no varchar(9),\r\n" +
                            "                            spec_flag varchar(4) default(''),\r\n" +
                            "                            pref_amt numeric(12,2) default(0),\r\n" +
                            "                            in_price numeric(15,4) default(0),\r\n" +
                            "                            posid varchar(4) default(''),\r\n" +
                            "                            item_name varchar(60),\r\n" +
                            "                            item_subname varchar(60),\r\n" +
                            "                            item_flag varchar(1) default(1),\r\n" +
                            "                            measure_type varchar(1),\r\n" +
                            "                            combine_sta varchar(1),\r\n" +
                            "                            item_subno varchar(30),\r\n" +
                            "                            item_clsno varchar(6),\r\n" +
                            "                            item_brand varchar(4),\r\n" +
                            "                            item_status varchar(1),\r\n" +
                            "                            item_stock varchar(1),\r\n" +
                            "                            vip_price numeric(15,2),\r\n" +
                            "                            allowdiscount varchar(1),\r\n" +
                            "                            allowchgprice varchar(1),\r\n" +
                            "                            pro_flag varchar(1) default (0),\r\n" +
                            "                            specpriceflowno numeric(16),\r\n" +
                            "                            dec_acc numeric(12,2) default(0),                                \r\n" +
                            "                            constraint pk_t_cur_saleflow primary key(flow_no,flow_id) )";
                    myCmd = new SQLiteCommand(lSql, _dbPosSale);
                    myCmd.ExecuteNonQuery();

                    // com_no is the autoincrement rowid. flow_no, flow_id and branch_no are
                    // required. sell_way defaults to 'A', and item_flag and com_flag default to
                    // '0' when omitted. Unlike t_cur_saleflow, this table adds discount,
                    // sale_rate, cost_price and card columns.
                    lSql = "create table if not exists t_rm_saleflow (\r\n" +
                            "                            com_no               integer primary key autoincrement,\r\n" +
                            "                            flow_no              varchar(20)          not null,\r\n" +
                            "                            flow_id              numeric(3)           not null,\r\n" +
                            "                            branch_no            varchar(6)           not null,\r\n" +
                            "                            item_no              varchar(20)          null,\r\n" +
                            "                            sale_qnty            numeric(16,4)        null default 0,\r\n" +
                            "                            source_price         numeric(16,4)        null default 0,\r\n" +
                            "                            sale_price           numeric(16,4)        null default 0,\r\n" +
                            "                            discount             numeric(8,4)         null default 0,\r\n" +
                            "                            sale_money           numeric(16,4)        null default 0,\r\n" +
                            "                            sell_way             varchar(1)              null default 'A',\r\n" +
                            "                            oper_id              varchar(6)           null,\r\n" +
                            "                            sale_man             varchar(6)           null,\r\n" +
                            "                            sale_rate            numeric(8,4)         null default 0,\r\n" +
                            "                            oper_date            datetime             null,\r\n" +
                            "                            shift_no             varchar(18)          null,\r\n" +
                            "                            item_flag            varchar(1)              null default '0',\r\n" +
                            "                            spec_flag            varchar(10)          null default '',\r\n" +
                            "                            pref_amt             numeric(16,4)        null default 0,\r\n" +
                            "                            vip_price            numeric(16,4)        null,\r\n" +
                            "                            in_price             numeric(16,4)        null default 0,\r\n" +
                            "                            cost_price           numeric(16,4)        null default 0,\r\n" +
                            "                            acc_num              numeric(16,4)        null,\r\n" +
                            "                            dec_rate             numeric(8,4)         null,\r\n" +
                            "                            card_id              varchar(20)          null,\r\n" +
                            "                            card_no              varchar(20)          null,\r\n" +
                            "                            pro_id               integer                  null,\r\n" +
                            "                            com_flag             varchar(1)              null default '0',\r\n" +
                            "                            plan_no              varchar(20)          null,\r\n" +
                            "                            memo                 varchar(40)          null,\r\n" +
                            "                            item_sn varchar(50) null\r\n" +
                            "                            )";
                    myCmd = new SQLiteCommand(lSql, _dbPosSale);
                    myCmd.ExecuteNonQuery();

                    // coin_no is NOT NULL with default 'RMB', so an insert that omits it stores
                    // 'RMB' while an explicit NULL is rejected. oper_id is required and has no
                    // default, so every payment row must name one.
                    lSql = "create table if not exists t_rm_payflow(\r\n" +
                            "                            com_no               integer primary key autoincrement,\r\n" +
                            "                            flow_no              varchar(20)          not null,\r\n" +
                            "                            flow_id              numeric(3)           not null,\r\n" +
                            "                            branch_no            varchar(6)           not null,\r\n" +
                            "                            sell_way             varchar(1)              not null default 'A',\r\n" +
                            "                            sale_amount          numeric(16,4)        null default 0,\r\n" +
                            "                            pay_way              varchar(3)           null,\r\n" +
                            "                            pay_card             varchar(20)          null,\r\n" +
                            "                            coin_no              varchar(3)           not null default 'RMB',\r\n" +
                            "                            coin_rate            numeric(10,4)        null,\r\n" +
                            "                            pay_amount           numeric(16,4)        null default 0,\r\n" +
                            "                            card_id              varchar(20)          null,\r\n" +
                            "                            card_no              varchar(20)          null,\r\n" +
                            "                            oper_date            datetime             null,\r\n" +
                            "                            oper_id              varchar(6)           not null,\r\n" +
                            "                            counter_no           varchar(4)           null,\r\n" +
                            "                            sale_man             varchar(6)           null,\r\n" +
                            "                            cashier_no           varchar(4)           null,\r\n" +
                            "                            memo                 varchar(40)          null,\r\n" +
                            "                            voucher_no           varchar(20)          null,\r\n" +
                            "                            shift_no             varchar(18)          null,\r\n" +
                            "                            pay_flag             varchar(1)              null default '0',\r\n" +
                            "                            com_flag             varchar(1)              null default '0'\r\n" +
                            "                            )";
                    myCmd = new SQLiteCommand(lSql, _dbPosSale);
                    myCmd.ExecuteNonQuery();

                    // flow_no here is the autoincrement integer key, unlike the text flow_no
                    // columns of the flow tables. money is NOT NULL with default 0, while
                    // oper_date, cashier_no and oper_type must be supplied.
                    lSql = "create table if not exists t_rm_operator_log (\r\n" +
                            "                            flow_no              integer primary key autoincrement,\r\n" +
                            "                            oper_date            datetime             not null,\r\n" +
                            "                            sheet_no             varchar(20)          null,\r\n" +
                            "                            item_no              varchar(20)          null,\r\n" +
                            "                            cashier_no           varchar(4)           not null,\r\n" +
                            "                            oper_type            varchar(3)           not null,\r\n" +
                            "                            money                numeric(16,4)        not null default 0,\r\n" +
                            "                            shift                varchar(9)              null,\r\n" +
                            "                            vip_id               varchar(20)          null,\r\n" +
                            "                            card_no              varchar(20)          null,\r\n" +
                            "                            cash_no              varchar(6)           null,\r\n" +
                            "                            price                numeric(16,4)        null,\r\n" +
                            "                            process              varchar(1)              null,\r\n" +
                            "                            com_flag             varchar(1)              null default '0',\r\n" +
                            "                            memo                 varchar(200)         null,\r\n" +
                            "                            award_grant          varchar(6)           null,\r\n" +
                            "                            branch_no            varchar(6)           null\r\n" +
                            "                            )";
                    myCmd = new SQLiteCommand(lSql, _dbPosSale);
                    myCmd.ExecuteNonQuery();

                    // The tab after flow_id is plain whitespace. com_flag defaults to the text
                    // '0'.
                    lSql = "create table if not exists t_rm_log (\r\n" +
                            "                            flow_id\tinteger primary key autoincrement,\r\n" +
                            "                            shift_no varchar(9),\r\n" +
                            "                            cashier_id varchar(4),\r\n" +
                            "                            cashier_name varchar(20),\r\n" +
                            "                            oper_date datetime,\r\n" +
                            "                            cash_no varchar(2),\r\n" +
                            "                            flow_no varchar(18),\r\n" +
                            "                            record_type varchar(10),\r\n" +
                            "                            record_descrip varchar(128),\r\n" +
                            "                            other1 varchar(20),\r\n" +
                            "                            com_flag varchar(1) default('0')\r\n" +
                            "                            )";
                    myCmd = new SQLiteCommand(lSql, _dbPosSale);
                    myCmd.ExecuteNonQuery();

                    // Keyed on oper_date and cashier_id, so it holds one number per cashier per
                    // date. oper_date is text, so the key compares the exact string written, and
                    // two spellings of the same day produce two rows.
                    lSql = "create table if not exists t_rm_opendrawer_number (\r\n" +
                            "                            oper_date varchar(10),\r\n" +
                            "                            cashier_id varchar(6),\r\n" +
                            "                            number int,\r\n" +
                            "                            constraint pk_t_rm_opendrawer_number primary key(oper_date, cashier_id)\r\n" +
                            "                            )";
                    myCmd = new SQLiteCommand(lSql, _dbPosSale);
                    myCmd.ExecuteNonQuery();

                    // Keyed on branch_no, pos_id and com_table, so there is one row per
                    // combination. bk_sheetno, bk_date, bk_datetime and bk_flow are all optional,
                    // so a row may fill in only some of them.
                    lSql = "CREATE TABLE if not exists t_sys_cm_breakpoint\r\n" +
                            "                                ( branch_no   varchar(8)   not null,\r\n" +
                            "                                pos_id      varchar(4)   not null,\r\n" +
                            "                                com_table   varchar(40)  not null,\r\n" +
                            "                                bk_sheetno  varchar(40)  null,\r\n" +
                            "                                bk_date     varchar(10)  null,\r\n" +
                            "                                bk_datetime datetime     null,\r\n" +
                            "                                bk_flow     decimal(16)  null,\r\n" +
                            "                                constraint PK_T_SYS_CM_BREAKPOINT primary key  (branch_no, pos_id, com_table))";
                    // This is the last sale.db table. As with item.db, the creates are not wrapped
                    // in a transaction, so tables made before a failure remain.
                    myCmd = new SQLiteCommand(lSql, _dbPosSale);
                    myCmd.ExecuteNonQuery();
                }
                catch (SQLiteException e)
                {
                    // Wraps the error the same way as for item.db, but names sale.db as the file
                    // to delete. The plain Exception reaches the outer catch(Exception), which
                    // closes both files before rethrowing.
                    throw new Exception("本地资料库创建表失败！\r\n" + e.Message + "\r\n请退出程序删除文件：" + _dbPosSaleFileName + "后再试！");
                }

                //添加表备注字段2015年4月17日添加
                List<string> ssAlter = new List<string>();
                // Both CREATE statements above already include memo and item_sn, so on a sale.db
                // created by this code all four ALTERs fail and are ignored. On a file whose flow
                // tables were created without these columns, the columns are added and existing
                // rows read them as NULL.
                ssAlter.Add(@"alter table t_rm_saleflow add memo varchar(40)");
                ssAlter.Add(@"alter table t_cur_saleflow add memo varchar(40)");
                ssAlter.Add(@"alter table t_rm_saleflow add item_sn varchar(50)");
                ssAlter.Add(@"alter table t_cur_saleflow add item_sn varchar(50)");
                for (int i = 0; i < ssAlter.Count; i++)
                {
                    try
                    {
                        lSql = ssAlter[i];
                        // Each command goes into lCommand, declared at the top of the method. A
                        // failure in ExecuteNonQuery is discarded, so the loop always continues
                        // with the next entry.
                        lCommand = new SQLiteCommand(lSql, _dbPosSale);
                        lCommand.ExecuteNonQuery();
                    }
                    catch
                    {
                    }
                }
            }
            catch (SQLiteException e)
            {
                // Handles SQLiteExceptions that the inner handlers do not catch, such as a failed
                // Open on sale.db. item.db is closed whenever the field is set. sale.db is closed
                // only when it is not already Closed, so a failure before sale.db was opened
                // leaves it alone.
                if (_dbPosItem != null)
                {
                    _dbPosItem.CloseLite();
                }
                if (_dbPosSale != null && _dbPosSale.State != ConnectionState.Closed)
                {
                    _dbPosSale.Close();
                }
                // The caller sees a plain Exception, not an SQLiteException, so a handler that
                // catches SQLiteException around dbOpen will not match. The SQLite message
                // survives only as text.
                throw new Exception("打开本地资料库失败！请联系系统管理员！\r\n" + e.Message);
            }
            catch (Exception e)
            {
                // Receives the wrapped table-creation errors and every other exception type. It
                // runs the same cleanup as the handler above without the null checks; both fields
                // are assigned at construction and never reassigned, so they are set here.
                _dbPosItem.CloseLite();
                if (_dbPosSale.State != ConnectionState.Closed)
                {
                    _dbPosSale.Close();
                }
                // Wraps a second time. For a table-creation failure, the final message is the
                // general open-failure text, a line break, and then the creation message naming
                // the file to delete.
                throw new Exception("打开本地资料库失败！请联系系统管理员！\r\n" + e.Message);
            }

            // Reached only when both files are open and every CREATE succeeded. Failures in the
            // ALTER loops never change this result.
            return true;
        }

        /// <summary>
        /// Closes both files and leaves the instance ready for another dbOpen. sale.db is closed
        /// only when it is not already Closed, so a connection that is closed or was never opened
        /// is left alone. CloseLite on item.db is called every time, whatever state that helper is
        /// in.
        /// </summary>
        public void dbClose()
        {
            _dbPosItem.CloseLite();
            if (_dbPosSale.State != ConnectionState.Closed)
            {
                _dbPosSale.Close();
            }
        }

        public void Chang2OffLine()
        {
        }

        public bool Change2OnLine()
        {
            return false;
        }
    }
}
