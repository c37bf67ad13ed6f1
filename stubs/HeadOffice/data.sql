-- 总部模拟服务（head-office stand-in）的数据：启动时由此脚本建成 SQLite 库
-- 包内各表的表结构与客户端 DalBase 的 CREATE TABLE 相同；t_sys_cm_log 等为总部自用表

-- ===== 与客户端相同结构的表 =====
CREATE TABLE t_sys_pos_status(
  flow_id integer PRIMARY KEY not null,
  branch_no varchar(8) NOT NULL,
  pos_id varchar(4) NULL,
  pos_mac varchar(20) NULL,
  pos_desc varchar(20) NULL,
  pos_store varchar(6) NULL,
  host_ip varchar(20) NULL,
  host_name varchar(20) NULL,
  oper_date varchar(8) NOT NULL,
  amount numeric(16, 4) NULL DEFAULT (0),
  order_qty decimal(6, 0) NULL DEFAULT (0),
  last_time datetime NULL,
  last_cashier varchar(10) NULL,
  status varchar(1) NULL DEFAULT (0),
  other varchar(20) NULL
  );

CREATE TABLE t_sys_operator(
  oper_id varchar(6) NOT NULL,
  oper_name varchar(10) NOT NULL,
  oper_pw varchar(50) NULL,
  oper_status varchar(4) NULL DEFAULT (0),
  oper_type varchar(4) NULL,
  last_time datetime NULL,
  output_rate numeric(3, 2) NULL DEFAULT (1),
  branch_no varchar(8) NULL,
  cashier_flag varchar(1) NULL DEFAULT (0),
  data_grant varchar(1) NULL DEFAULT (0),
  confirm_pw varchar(10) NULL,
  cashier_grant varchar(30) NULL,
  limit_discount numeric(3, 2) NULL DEFAULT (1),
  save_discount numeric(3, 2) NULL DEFAULT (1),
  contral_center varchar(1) NULL DEFAULT (0),
  price_grant varchar(10) NULL DEFAULT (11111),
  cashier_dct_one numeric(16, 4) NULL DEFAULT (0),
  cashier_dct_all numeric(16, 4) NULL DEFAULT (0),
  area_no varchar(6) NULL,
  discount_rate numeric(4, 2) NULL,
  CONSTRAINT PK_T_SYS_OPERATOR PRIMARY KEY (oper_id)
  );

create table t_rm_saleman (
  branch_no varchar(8) not null,
  sale_id varchar(6),
  sale_name varchar(12),
  sale_status varchar(1),
  memo varchar(20),
  return_rate numeric(5,4) default(0),
  sale_duty varchar(4),
  sale_duty_rate numeric(5,4) default(0),
  constraint pk_t_rm_saleman primary key(sale_id) );

create table t_sys_system (
  sys_var_id varchar(20) not null,
  sys_var_value varchar(40),
  constraint pk_t_sys_system primary key(sys_var_id) );

create table t_sys_branch_option (
  var_id varchar(24) not null,
  var_value varchar(100),
  constraint pk_t_sys_branch_option primary key(var_id) );

CREATE TABLE t_bd_branch_info(
  branch_no varchar(8) NOT NULL,
  branch_name varchar(30) NOT NULL,
  branch_man varchar(16) NULL,
  property varchar(1) NULL,
  branch_clsno varchar(6) NULL,
  address varchar(40) NULL,
  zip varchar(10) NULL,
  branch_email varchar(40) NULL,
  branch_tel varchar(18) NULL,
  branch_fax varchar(18) NULL,
  area numeric(10, 2) NULL,
  display_flag varchar(1) NOT NULL DEFAULT (1),
  trade_type varchar(1) NULL DEFAULT (1),
  account varchar(1) NULL DEFAULT (0),
  indep_bal varchar(1) NULL DEFAULT (0),
  dc_no varchar(8) NULL,
  com_date_up datetime NULL,
  com_date_down datetime NULL,
  com_oper_up varchar(6) NULL,
  com_oper_down varchar(6) NULL,
  pi_limited numeric(18, 2) NULL,
  dec_rate numeric(18, 4) NULL DEFAULT (0),
  price_ratio numeric(18, 4) NULL,
  price_option varchar(1) NULL,
  vip_flag varchar(1) NULL,
  vip_quota numeric(16, 4) NULL,
  vip_type varchar(1) NULL DEFAULT (0),
  acc_flag varchar(1) NULL DEFAULT (0),
  query_local_flag varchar(1) NULL DEFAULT (0),
  operator_flag varchar(1) NULL DEFAULT (0),
  zbtg_flag varchar(1) NULL DEFAULT (0),
  com_init varchar(1) NULL DEFAULT (0),
  init_date datetime NULL,
  com_grant varchar(1) NULL DEFAULT (1),
  sysBranch_no varchar(4) NULL,
  branch_up varchar(8) NULL,
  CONSTRAINT [PK_T_BD_BRANCH_INFO] PRIMARY KEY (branch_no)
  );

create table t_bd_base_code (
  type_no varchar(2) not null,
  code_id varchar(4) not null,
  code_name varchar(30),
  english_name varchar(30),
  code_type varchar(20),
  memo varchar(255),
  constraint pk_t_bd_base_code primary key(type_no,code_id) );

create table t_bd_item_cls(
  item_clsno varchar(12) not null,
  item_clsname varchar(20), 
  item_flag varchar(1),
  cls_parent varchar(12),
  display_flag varchar(1),
  return_rate numeric(5,4) default(0),
  comp_rate numeric(16,4) default(1),
  constraint pk_t_bd_item_cls primary key(item_clsno) 
  );

create table t_bd_item_brand (
  item_brand varchar(6) not null,
  item_brandname varchar(20) null,
  item_flag varchar(1) null,
  brand_parent varchar(6) null,
  display_flag varchar(1) null,
  return_rate numeric(5, 4) null,
  comp_rate numeric(16, 4) null,
  trans_flag varchar(1) null,
  constraint pk_t_bd_item_brand primary key(item_brand)
  );

CREATE TABLE t_bd_item_info(
  item_no varchar(40) NOT NULL,
  item_subno varchar(30) NOT NULL DEFAULT (0),
  item_name varchar(60) NULL,
  item_subname varchar(60) NULL,
  item_clsno varchar(12),
  item_brand varchar(6),
  item_brandname varchar(20) NULL,
  unit_no varchar(4) NULL,
  item_size varchar(20) NULL,
  price numeric(16, 4) NOT NULL DEFAULT (0),
  base_price numeric(16, 4) NOT NULL DEFAULT (0),
  sale_price numeric(16, 4) NULL DEFAULT (0),
  vip_price numeric(16, 4) NULL DEFAULT (0),
  combine_sta varchar(1) NOT NULL DEFAULT (0),
  measure_flag varchar(1) NULL,
  status varchar(1) NOT NULL DEFAULT (1),
  sale_flag varchar(1) NULL DEFAULT (0),
  display_flag varchar(1) NULL DEFAULT (1),
  po_cycle smallint NULL DEFAULT (0),
  so_cycle smallint NULL DEFAULT (0),
  automin_flag varchar(1) NULL DEFAULT (1),
  en_gift varchar(1) NULL DEFAULT (0),
  change_price varchar(1) NULL DEFAULT (0),
  en_dis varchar(1) NULL DEFAULT (0),
  branch_price varchar(1) NULL DEFAULT (0),
  item_com varchar(1) NULL DEFAULT (0),
  purchase_tax numeric(4, 2) NULL DEFAULT (0.17),
  sale_tax numeric(4, 2) NULL DEFAULT (0.17),
  purchase_spec numeric(8, 2) NULL DEFAULT (1),
  shipment_spec numeric(8, 2) NULL DEFAULT (1),
  item_supcust varchar(60) NULL,
  main_supcust varchar(8) NULL DEFAULT (0),
  item_sup_flag varchar(1) NULL,
  sup_rate numeric(16, 4) NULL,
  item_stock varchar(1) NULL DEFAULT (0),
  build_date datetime NULL,
  abc varchar(1),
  item_rem varchar(10) NULL,
  sale_min_price numeric(16, 4) NULL DEFAULT (0),
  vip_acc_flag varchar(1) NULL,
  vip_acc_num numeric(16, 4) NULL,
  dpfm_type varchar(1) NULL DEFAULT (0),
  return_rate numeric(16, 4) NULL,
  scheme_price numeric(16, 4) NULL DEFAULT (0),
  vip_price2 numeric(16, 4) NULL,
  vip_price3 numeric(16, 4) NULL,
  vip_price4 numeric(16, 4) NULL,
  vip_price5 numeric(16, 4) NULL,
  product_area varchar(18) NULL,
  memo varchar(200) NULL,
  base_price1 numeric(16, 4) NULL,
  base_price2 numeric(16, 4) NULL,
  base_price3 numeric(16, 4) NULL,
  base_price4 numeric(16, 4) NULL,
  base_price5 numeric(16, 4) NULL,
  base_price6 numeric(16, 4) NULL,
  base_price7 numeric(16, 4) NULL,
  base_price8 numeric(16, 4) NULL,
  base_sn_flag varchar(1) NULL DEFAULT (0),
  CONSTRAINT PK_T_BD_ITEM_INFO PRIMARY KEY (item_no)
  );

create table t_bd_item_barcode(
  item_no      varchar(40) not null,
  item_barcode varchar(40) not null,
  constraint pk_t_bd_item_barcode primary key(item_no,item_barcode) );

create table t_bd_item_combsplit (
  comb_item_no varchar(40) not null,
  item_no varchar(40) not null,
  item_qty numeric(16,4),
  relation_px varchar(1),
  constraint pk_t_bd_item_combsplit primary key(comb_item_no,item_no) );

create table t_pc_branch_price (
  branch_no  varchar(8) not null,
  item_no    varchar(40) not null,
  price      numeric(16,4) default(0),
  base_price numeric(16,4) default(0),
  sale_price numeric(16,4) default(0),
  vip_price  numeric(16,4) default(0),
  scheme_price numeric(16,4) default(0),
  vip_price2  numeric(16,4) default(0),
  vip_price3  numeric(16,4) default(0),
  vip_price4  numeric(16,4) default(0),
  vip_price5  numeric(16,4) default(0),
  price_list  varchar(20),
  sale_flag   varchar(1),
  constraint pk_t_pc_branch_price primary key(branch_no,item_no) );

CREATE TABLE t_bd_payment_info(
  pay_way varchar(3) NOT NULL,
  pay_flag varchar(1) NOT NULL DEFAULT (0),
  pay_name varchar(20) NOT NULL,
  rate numeric(10, 4) NULL DEFAULT (1),
  default_amt numeric(16, 4) NULL DEFAULT (0),
  acc_flag varchar(1) NULL,
  jf_flag varchar(1) NULL,
  pay_memo varchar(30) NULL,
  CONSTRAINT PK_T_BD_PAYMENT_INFO PRIMARY KEY (pay_way,pay_flag)
  );

create table t_rm_plan_rule(
  rule_no varchar(2) NOT NULL,
  range_flag varchar(1) NOT NULL,
  rule_describe varchar(200) NOT NULL,
  rule_condition varchar(100) NULL,
  rule_result varchar(100) NOT NULL,
  plu_flag varchar(1) NOT NULL,
  constraint PK_T_RM_PLAN_RULE primary key(rule_no,range_flag)
  );

create table t_rm_plan_master(
  plan_no varchar(20) NOT NULL,
  plan_name varchar(50) NOT NULL,
  plan_memo varchar(200) NOT NULL,
  begin_date datetime NOT NULL,
  end_date datetime NOT NULL,
  week varchar(7) NOT NULL,
  vip_type varchar(6) NULL,
  oper_date datetime NOT NULL,
  oper_man varchar(6) NULL,
  confirm_date datetime NULL,
  confirm_man varchar(6) NULL,
  stop_date datetime NULL,
  stop_man varchar(6) NULL,
  approve_flag varchar(1) NOT NULL,
  rule_no varchar(2) NOT NULL,
  range_flag varchar(1) NOT NULL,
  constraint PK_T_RM_PLAN_MASTER primary key(plan_no)
  );

create table t_rm_plan_detail(
  plan_no varchar(20) NOT NULL,
  row_id numeric(14, 0) NOT NULL,
  rule_para varchar(10) NOT NULL,
  rule_val varchar(50) NULL,
  constraint PK_T_RM_PLAN_MASTER primary key(plan_no,row_id,rule_para)
  );

create table t_rm_vip_type (
  type_id              varchar(2)          not null,
  type_name            varchar(30)          null,
  sale_way             varchar(1)           null,
  discount             numeric(5,4)         null,
  oper_id              varchar(6)           null,
  oper_date            datetime             null,
  acc_flag             varchar(1)           null,
  acc_amt              numeric(16,4)        null,
  sale_amt             numeric(16,4)        null,
  limit_times          numeric(16)          null,
  card_type            varchar(40)          null,
  ic_type              varchar(40)          null,
  saving_flag          varchar(1)           null,
  memo                 varchar(60)          null,
  price_type           integer              null,
  item_flag            varchar(1)           null,
  update_acc           numeric(16,4)        null,
  update_amt           numeric(16,4)        null,
  CONSTRAINT PK_T_RM_VIP_TYPE PRIMARY KEY (type_id)
  );

create table t_rm_vip_discount (
  vip_type varchar(2) not null,
  acc_num  numeric(6) not null,
  acc_disc numeric(3,2),
  CONSTRAINT PK_T_RM_VIP_DISCOUNT PRIMARY KEY (vip_type,acc_num)
  );

create table t_rm_vip_info (
  card_id              varchar(20)          not null,
  card_no              varchar(20)          not null,
  card_type            varchar(2)           null,
  vip_name             varchar(8)           null,
  vip_sex              varchar(2)           null,
  vip_tel              varchar(20)          null,
  mobile               varchar(20)          null,
  vip_email            varchar(30)          null,
  social_id            varchar(18)          null,
  bth_flag             varchar(1)           null,
  birthday             datetime             null,
  vip_add              varchar(80)          null,
  vip_zip              varchar(10)          null,
  vip_tax              numeric(12,2)        null,
  vip_start_date       datetime             null,
  vip_end_date         datetime             null,
  sav_start_date       datetime             null,
  sav_end_date         datetime             null,
  use_num              int                  null,
  save_amt             numeric(12,2)        null,
  residual_amt         varchar(40)          null,
  consum_amt           numeric(12,2)        null,
  consum_count         int                  null,
  card_status          varchar(1)           null,
  now_acc_num          numeric(10,2)        null,
  acc_num              numeric(10,2)        null,
  dec_num              numeric(10,2)        null,
  branch_no            varchar(6)           null,
  oper_date            datetime             null,
  pass                 varchar(40)          null,
  father_card          varchar(20)          null,
  item_amt             numeric(12,2)        null,
  source_card_id       varchar(20)          null,
  marriage             varchar(20)          null,
  duty                 varchar(20)          null,
  degree               varchar(20)          null,
  vip_credentials      varchar(1)           null,
  vip_work             varchar(1)           null,
  vip_intent           varchar(1)           null,
  photo                varchar(128)         null,
  picture_type         varchar(4)           null,
  vip_add1             varchar(128)         null,
  memo                 varchar(60)          null,
  vip_add2             varchar(128)         null,
  vip_spec_date1       datetime             null,
  vip_spec_date2       datetime             null,
  vip_spec_date3       datetime             null,
  oper_id              varchar(6)           null,
  modify_date          datetime             null,
  com_flag             varchar(1)           null,
  homeplace            varchar(20)          NULL,
  reg_place            varchar(20)          NULL,
  live_place            varchar(20)         NULL,
  company varchar(40) NULL,
  favor varchar(50) NULL,
  CONSTRAINT PK_T_RM_VIP_INFO PRIMARY KEY (card_id)
  );

create table t_sys_mailmsg_info (
  flow_id       INTEGER  primary key NOT NULL,
  msg_from      varchar(6) null,
  msg_branch    varchar(512) null,
  msg_oper      varchar(512) null,
  msg_subject   varchar(30) not null,
  msg_detail    varchar(1024) null,
  msg_type      varchar(1) not null,
  msg_flag      varchar(1) not null,
  oper_id       varchar(4) not null,
  oper_date     datetime null,
  com_flag      varchar(1) null );

create table t_rm_saleflow (
  com_no               integer primary key autoincrement,
  flow_no              varchar(20)          not null,
  flow_id              numeric(3)           not null,
  branch_no            varchar(6)           not null,
  item_no              varchar(20)          null,
  sale_qnty            numeric(16,4)        null default 0,
  source_price         numeric(16,4)        null default 0,
  sale_price           numeric(16,4)        null default 0,
  discount             numeric(8,4)         null default 0,
  sale_money           numeric(16,4)        null default 0,
  sell_way             varchar(1)              null default 'A',
  oper_id              varchar(6)           null,
  sale_man             varchar(6)           null,
  sale_rate            numeric(8,4)         null default 0,
  oper_date            datetime             null,
  shift_no             varchar(18)          null,
  item_flag            varchar(1)              null default '0',
  spec_flag            varchar(10)          null default '',
  pref_amt             numeric(16,4)        null default 0,
  vip_price            numeric(16,4)        null,
  in_price             numeric(16,4)        null default 0,
  cost_price           numeric(16,4)        null default 0,
  acc_num              numeric(16,4)        null,
  dec_rate             numeric(8,4)         null,
  card_id              varchar(20)          null,
  card_no              varchar(20)          null,
  pro_id               integer                  null,
  com_flag             varchar(1)              null default '0',
  plan_no              varchar(20)          null,
  memo                 varchar(40)          null,
  item_sn varchar(50) null
  );

create table t_rm_payflow(
  com_no               integer primary key autoincrement,
  flow_no              varchar(20)          not null,
  flow_id              numeric(3)           not null,
  branch_no            varchar(6)           not null,
  sell_way             varchar(1)              not null default 'A',
  sale_amount          numeric(16,4)        null default 0,
  pay_way              varchar(3)           null,
  pay_card             varchar(20)          null,
  coin_no              varchar(3)           not null default 'RMB',
  coin_rate            numeric(10,4)        null,
  pay_amount           numeric(16,4)        null default 0,
  card_id              varchar(20)          null,
  card_no              varchar(20)          null,
  oper_date            datetime             null,
  oper_id              varchar(6)           not null,
  counter_no           varchar(4)           null,
  sale_man             varchar(6)           null,
  cashier_no           varchar(4)           null,
  memo                 varchar(40)          null,
  voucher_no           varchar(20)          null,
  shift_no             varchar(18)          null,
  pay_flag             varchar(1)              null default '0',
  com_flag             varchar(1)              null default '0'
  );

-- ===== 总部自用表 =====
-- 变更日志：增量下载按 flow_id > 断点 取变更键（t_sys_cm_data）
create table t_sys_cm_log (
  flow_id   integer primary key autoincrement,
  com_table varchar(40) not null,
  key1      varchar(40) null,
  key2      varchar(40) null,
  oper_date datetime    null
  );

-- 商品编码变更（随商品包下发，POS 处理后调用 UpdateItemFlag）
create table t_bd_item_update_flow (
  old_itemno varchar(40) not null,
  new_itemno varchar(40) not null
  );

create table t_rm_gift_certificate (
  giftcert_no   varchar(20) not null primary key,
  gift_cls      varchar(4)  null,
  gift_cls_name varchar(20) null,
  gift_money    numeric(16,4) null default 0,
  status        varchar(1)  null default '0',
  branch_no     varchar(8)  null,
  flow_no       varchar(20) null,
  oper_id       varchar(6)  null,
  use_date      datetime    null
  );

create table t_im_branch_stock (
  branch_no varchar(8)  not null,
  item_no   varchar(40) not null,
  stock_qty numeric(16,4) null default 0,
  primary key (branch_no, item_no)
  );

create table t_bd_item_sn (
  item_no varchar(40) not null,
  item_sn varchar(50) not null,
  primary key (item_no, item_sn)
  );

-- 积分兑换商品与兑换流水
create table t_rm_vip_goods (
  branch_no  varchar(8)  not null,
  item_no    varchar(40) not null,
  vg_num     numeric(16,4) null default 1,
  vg_vip_num numeric(16,4) null default 0,
  primary key (branch_no, item_no)
  );

create table t_rm_vip_goods_flow (
  flow_id    integer primary key autoincrement,
  branch_no  varchar(8)  null,
  card_id    varchar(20) null,
  item_no    varchar(40) null,
  vg_num     numeric(16,4) null,
  vg_vip_num numeric(16,4) null,
  oper_id    varchar(6)  null,
  oper_date  datetime    null
  );

-- 会员积分流水（每张小票一行）与储值卡流水
create table t_rm_vip_acc_flow (
  flow_id   integer primary key autoincrement,
  card_id   varchar(20) null,
  branch_no varchar(8)  null,
  flow_no   varchar(20) null,
  sale_amt  numeric(16,4) null,
  acc_num   numeric(16,4) null,
  oper_id   varchar(6)  null,
  oper_date datetime    null
  );

create table t_rm_vip_sav_flow (
  flow_id    integer primary key autoincrement,
  branch_no  varchar(8)  null,
  card_id    varchar(20) null,
  card_no    varchar(20) null,
  flow_no    varchar(20) null,
  oper_type  varchar(1)  null,
  amount     numeric(16,4) null,
  pay_amt    numeric(16,4) null,
  remain_amt numeric(16,4) null,
  oper_id    varchar(6)  null,
  shift_no   varchar(18) null,
  oper_date  datetime    null
  );

create table t_rm_cusorder (
  flow_no     varchar(20) not null primary key,
  branch_no   varchar(8)  null,
  cus_no      varchar(20) null,
  cus_name    varchar(30) null,
  cus_tel     varchar(20) null,
  cus_addr    varchar(80) null,
  ord_amt     numeric(16,4) null,
  ord_date    datetime    null,
  memo        varchar(60) null,
  oper_id     varchar(6)  null,
  counter_no  varchar(4)  null,
  sale_man    varchar(6)  null,
  status      varchar(1)  null default '0',
  out_flow_no varchar(20) null,
  out_date    datetime    null
  );

create table t_rm_fjybill (
  com_no      integer primary key autoincrement,
  flow_id     numeric     null,
  flow_no     varchar(20) null,
  branch_no   varchar(8)  null,
  sell_way    varchar(1)  null,
  sale_amount numeric(16,4) null,
  pay_way     varchar(4)  null,
  coin_no     varchar(4)  null,
  coin_rate   numeric(16,4) null,
  pay_amount  numeric(16,4) null,
  oper_date   datetime    null,
  oper_id     varchar(6)  null,
  counter_no  varchar(4)  null,
  sale_man    varchar(6)  null,
  memo        varchar(60) null,
  shift_no    varchar(4)  null,
  posid       varchar(8)  null
  );

create table t_sys_pos_version (
  file_name varchar(60) not null primary key,
  version   varchar(20) not null
  );

-- ===== 变更触发器：增量包的变更键 =====
create trigger tr_t_bd_branch_info_ins after insert on t_bd_branch_info begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_branch_info',new.branch_no,'',datetime('now','localtime')); end;
create trigger tr_t_bd_branch_info_upd after update on t_bd_branch_info begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_branch_info',new.branch_no,'',datetime('now','localtime')); end;
create trigger tr_t_bd_branch_info_del after delete on t_bd_branch_info begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_branch_info',old.branch_no,'',datetime('now','localtime')); end;
create trigger tr_t_bd_item_cls_ins after insert on t_bd_item_cls begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_cls',new.item_clsno,'',datetime('now','localtime')); end;
create trigger tr_t_bd_item_cls_upd after update on t_bd_item_cls begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_cls',new.item_clsno,'',datetime('now','localtime')); end;
create trigger tr_t_bd_item_cls_del after delete on t_bd_item_cls begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_cls',old.item_clsno,'',datetime('now','localtime')); end;
create trigger tr_t_bd_item_info_ins after insert on t_bd_item_info begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_info',new.item_no,'',datetime('now','localtime')); end;
create trigger tr_t_bd_item_info_upd after update on t_bd_item_info begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_info',new.item_no,'',datetime('now','localtime')); end;
create trigger tr_t_bd_item_info_del after delete on t_bd_item_info begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_info',old.item_no,'',datetime('now','localtime')); end;
create trigger tr_t_pc_branch_price_ins after insert on t_pc_branch_price begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_pc_branch_price',new.branch_no,new.item_no,datetime('now','localtime')); end;
create trigger tr_t_pc_branch_price_upd after update on t_pc_branch_price begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_pc_branch_price',new.branch_no,new.item_no,datetime('now','localtime')); end;
create trigger tr_t_pc_branch_price_del after delete on t_pc_branch_price begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_pc_branch_price',old.branch_no,old.item_no,datetime('now','localtime')); end;
create trigger tr_t_bd_item_barcode_ins after insert on t_bd_item_barcode begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_barcode',new.item_no,new.item_barcode,datetime('now','localtime')); end;
create trigger tr_t_bd_item_barcode_upd after update on t_bd_item_barcode begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_barcode',new.item_no,new.item_barcode,datetime('now','localtime')); end;
create trigger tr_t_bd_item_barcode_del after delete on t_bd_item_barcode begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_barcode',old.item_no,old.item_barcode,datetime('now','localtime')); end;
create trigger tr_t_bd_item_combsplit_ins after insert on t_bd_item_combsplit begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_combsplit',new.comb_item_no,new.item_no,datetime('now','localtime')); end;
create trigger tr_t_bd_item_combsplit_upd after update on t_bd_item_combsplit begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_combsplit',new.comb_item_no,new.item_no,datetime('now','localtime')); end;
create trigger tr_t_bd_item_combsplit_del after delete on t_bd_item_combsplit begin insert into t_sys_cm_log(com_table,key1,key2,oper_date) values('t_bd_item_combsplit',old.comb_item_no,old.item_no,datetime('now','localtime')); end;

-- ===== 数据 =====
-- 机构 0001（本门店）与 0002；POS 机 0001/01
insert into t_bd_branch_info(branch_no,branch_name,branch_man,property,address,branch_tel,display_flag,trade_type,sysBranch_no,branch_up)
  values('0001','一号门店','张店长','1','中山路1号','020-1000001','1','1','0001','0000');
insert into t_bd_branch_info(branch_no,branch_name,branch_man,property,address,branch_tel,display_flag,trade_type,sysBranch_no,branch_up)
  values('0002','二号门店','李店长','1','解放路2号','020-1000002','1','1','0002','0000');

insert into t_sys_pos_status(flow_id,branch_no,pos_id,pos_mac,pos_desc,pos_store,host_ip,host_name,oper_date,amount,order_qty,status)
  values(1,'0001','01','','一号门店01号机','0001','127.0.0.1','pos01','20240101',0,0,'0');

-- 收银员：1001 管理员（全部权限，密码 1001），0001 收银员（部分权限，密码 0001）；oper_pw = Encrypt(密码)
-- cashier_grant：第 n 位（从 1 起）对应 PosGrant 编号 n，'1' 允许
insert into t_sys_operator(oper_id,oper_name,oper_pw,oper_status,oper_type,branch_no,cashier_flag,data_grant,cashier_grant,limit_discount,save_discount,price_grant,cashier_dct_one,cashier_dct_all,discount_rate)
  values('1001','管理员','5863585E','0','1','0001','1','1','1111111111111111111111110',0.5,0.5,'11111',100,200,0.5);
insert into t_sys_operator(oper_id,oper_name,oper_pw,oper_status,oper_type,branch_no,cashier_flag,data_grant,cashier_grant,limit_discount,save_discount,price_grant,cashier_dct_one,cashier_dct_all,discount_rate)
  values('0001','王收银','5963585E','0','2','0001','1','0','0000001111010010101100010',0.9,0.9,'00000',10,20,0.9);

insert into t_rm_saleman(branch_no,sale_id,sale_name,sale_status,memo,return_rate,sale_duty,sale_duty_rate) values('0001','S01','赵营业员','0','',0,'',0);

insert into t_sys_system(sys_var_id,sys_var_value) values('pos_price_dec','2');
insert into t_sys_system(sys_var_id,sys_var_value) values('vip_acc_type','0');
insert into t_sys_system(sys_var_id,sys_var_value) values('pos_check_gwqid','1');
insert into t_sys_branch_option(var_id,var_value) values('nonstock_sale','1');
-- 门店规则：购物券总部标记已用、储值卡付款要密码、按小票退货（选行、只退小票上的商品）、优惠券可为零价、组合商品拆分
insert into t_sys_branch_option(var_id,var_value) values('IsCertUse','1');
insert into t_sys_branch_option(var_id,var_value) values('IsVipSavPosNeedPwd','1');
insert into t_sys_branch_option(var_id,var_value) values('RetInSales','1');
insert into t_sys_branch_option(var_id,var_value) values('IsRiOpenWindow','1');
insert into t_sys_branch_option(var_id,var_value) values('IsSaleZeroPrice','1');
insert into t_sys_branch_option(var_id,var_value) values('IsAutoCombSale','1');
insert into t_sys_branch_option(var_id,var_value) values('IsPrtComplexItem','1');

insert into t_bd_base_code(type_no,code_id,code_name,english_name,code_type,memo) values('UN','01','个','PCS','unit','');
insert into t_bd_base_code(type_no,code_id,code_name,english_name,code_type,memo) values('UN','02','千克','KG','unit','');

insert into t_bd_item_cls(item_clsno,item_clsname,item_flag,cls_parent,display_flag,return_rate,comp_rate) values('01','食品','0','','1',0,1);
insert into t_bd_item_cls(item_clsno,item_clsname,item_flag,cls_parent,display_flag,return_rate,comp_rate) values('0101','饮料','0','01','1',0,1);
insert into t_bd_item_cls(item_clsno,item_clsname,item_flag,cls_parent,display_flag,return_rate,comp_rate) values('02','日用品','0','','1',0,1);

insert into t_bd_item_brand(item_brand,item_brandname,item_flag,display_flag) values('B01','清泉','0','1');
insert into t_bd_item_brand(item_brand,item_brandname,item_flag,display_flag) values('B02','洁白','0','1');

insert into t_bd_item_info(item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,combine_sta,measure_flag,status,sale_flag,display_flag,en_gift,change_price,en_dis,branch_price,item_sup_flag,build_date,vip_acc_flag,vip_acc_num,scheme_price,base_sn_flag)
  values('10001','6900000000011','矿泉水550ml','矿泉水','0101','B01','清泉','个','550ml',1.2,2.0,2.0,1.8,0,0,0,0,'0','0','1','0','1','1','1','1','1','A','2024-01-01 00:00:00','1',1,2.0,'0');
insert into t_bd_item_info(item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,combine_sta,measure_flag,status,sale_flag,display_flag,en_gift,change_price,en_dis,branch_price,item_sup_flag,build_date,vip_acc_flag,vip_acc_num,scheme_price,base_sn_flag)
  values('10002','6900000000028','橙汁1L','橙汁','0101','B01','清泉','个','1L',5.0,8.5,8.5,8.0,0,0,0,0,'0','0','1','0','1','1','0','1','1','A','2024-01-01 00:00:00','1',1,8.5,'0');
insert into t_bd_item_info(item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,combine_sta,measure_flag,status,sale_flag,display_flag,en_gift,change_price,en_dis,branch_price,item_sup_flag,build_date,vip_acc_flag,vip_acc_num,scheme_price,base_sn_flag)
  values('20001','6900000000035','牙膏120g','牙膏','02','B02','洁白','个','120g',6.0,12.0,12.0,11.0,0,0,0,0,'0','0','1','0','1','1','1','1','1','A','2024-01-01 00:00:00','1',1,12.0,'0');
insert into t_bd_item_info(item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,combine_sta,measure_flag,status,sale_flag,display_flag,en_gift,change_price,en_dis,branch_price,item_sup_flag,build_date,vip_acc_flag,vip_acc_num,scheme_price,base_sn_flag)
  values('90001','6900000000042','饮料组合装','组合装','0101','B01','清泉','套','',6.0,9.9,9.9,9.5,0,0,0,0,'1','0','1','0','1','1','0','1','1','A','2024-01-01 00:00:00','1',1,9.9,'0');

insert into t_bd_item_barcode(item_no,item_barcode) values('10001','6900000000011');
insert into t_bd_item_barcode(item_no,item_barcode) values('10002','6900000000028');
insert into t_bd_item_barcode(item_no,item_barcode) values('20001','6900000000035');
insert into t_bd_item_barcode(item_no,item_barcode) values('90001','6900000000042');

insert into t_bd_item_combsplit(comb_item_no,item_no,item_qty,relation_px) values('90001','10001',2,'1');
insert into t_bd_item_combsplit(comb_item_no,item_no,item_qty,relation_px) values('90001','10002',1,'1');

insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) values('0001','10001',1.2,2.0,2.0,1.8,2.0,1.8,1.8,1.8,1.8,'','0');
insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) values('0001','10002',5.0,8.5,8.5,8.0,8.5,8.0,8.0,8.0,8.0,'','0');
insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) values('0001','20001',6.0,12.0,12.0,11.0,12.0,11.0,11.0,11.0,11.0,'','0');
insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) values('0001','90001',6.0,9.9,9.9,9.5,9.9,9.5,9.5,9.5,9.5,'','0');
insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) values('0002','10001',1.2,2.2,2.2,2.0,2.2,2.0,2.0,2.0,2.0,'','0');

-- 促销：橙汁特价 7.50（PS，货号范围 I，每天）
insert into t_rm_plan_rule(rule_no,range_flag,rule_describe,rule_condition,rule_result,plu_flag) values('PS','I','单品特价','T2','R1','0');
insert into t_rm_plan_master(plan_no,plan_name,plan_memo,begin_date,end_date,week,vip_type,oper_date,oper_man,confirm_date,confirm_man,approve_flag,rule_no,range_flag)
  values('PL0001','橙汁特价','橙汁特价7.5元','2024-01-01 00:00:00','2099-12-31 00:00:00','1111111','ALL','2024-01-01 00:00:00','1001','2024-01-01 00:00:00','1001','1','PS','I');
insert into t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) values('PL0001',1,'ITEM','10002');
insert into t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) values('PL0001',1,'R1','7.5');
insert into t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) values('PL0001',1,'T2','0');

insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo) values('RMB','0','人民币',1,0,'1','1','');
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo) values('CRD','0','银行卡',1,0,'1','1','');
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo) values('SAV','0','储值卡',1,0,'1','0','');
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo) values('SHP','0','购物券',1,0,'0','0','');
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo) values('VIP','0','积分付款',1,0,'0','0','');
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo) values('DJF','0','订金',1,0,'1','0','');
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo) values('HKD','0','港币',0.92,0,'1','1','');
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo) values('USD','0','美元',7.1,0,'1','1','');
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo) values('CHQ','0','支票',1,0,'1','1','');

-- 会员类型 01（九五折，可储值）；积分达 1000 九折
insert into t_rm_vip_type(type_id,type_name,sale_way,discount,oper_id,oper_date,acc_flag,acc_amt,sale_amt,limit_times,card_type,ic_type,saving_flag,memo,price_type,item_flag,update_acc,update_amt)
  values('01','普通会员','1',0.95,'1001','2024-01-01 00:00:00','1',1,0,0,'','','1','',1,'0',0,0);
insert into t_rm_vip_discount(vip_type,acc_num,acc_disc) values('01',1000,0.90);

-- 会员：V0001 无储值；V0002 储值 500.00（residual_amt = Encrypt(金额×10000)），密码 123456（pass = Encrypt）
insert into t_rm_vip_info(card_id,card_no,card_type,vip_name,vip_sex,vip_tel,mobile,social_id,bth_flag,birthday,vip_start_date,vip_end_date,sav_start_date,sav_end_date,use_num,save_amt,residual_amt,consum_amt,consum_count,card_status,now_acc_num,acc_num,dec_num,branch_no,oper_date,pass,com_flag)
  values('V0001','80000001','01','陈一','男','020-2000001','13800000001','440100199001010011','0','1990-01-01 00:00:00','2024-01-01 00:00:00','2099-12-31 00:00:00','2024-01-01 00:00:00','2099-12-31 00:00:00',1,0,'',0,0,'0',120,120,0,'0001','2024-01-01 00:00:00','','0');
insert into t_rm_vip_info(card_id,card_no,card_type,vip_name,vip_sex,vip_tel,mobile,social_id,bth_flag,birthday,vip_start_date,vip_end_date,sav_start_date,sav_end_date,use_num,save_amt,residual_amt,consum_amt,consum_count,card_status,now_acc_num,acc_num,dec_num,branch_no,oper_date,pass,com_flag)
  values('V0002','80000002','01','林二','女','020-2000002','13800000002','440100199202020022','0','1992-02-02 00:00:00','2024-01-01 00:00:00','2099-12-31 00:00:00','2024-01-01 00:00:00','2099-12-31 00:00:00',1,500,'5C63585F400460',0,0,'0',1500,1500,0,'0001','2024-01-01 00:00:00','58615B5B4502','0');

insert into t_rm_gift_certificate(giftcert_no,gift_cls,gift_cls_name,gift_money,status) values('G0001','01','购物券',50,'0');

insert into t_im_branch_stock(branch_no,item_no,stock_qty) values('0001','10001',100);
insert into t_im_branch_stock(branch_no,item_no,stock_qty) values('0001','10002',20);
insert into t_im_branch_stock(branch_no,item_no,stock_qty) values('0001','20001',5);
insert into t_im_branch_stock(branch_no,item_no,stock_qty) values('0002','10001',50);

insert into t_rm_vip_goods(branch_no,item_no,vg_num,vg_vip_num) values('0001','10001',1,100);
insert into t_rm_vip_goods(branch_no,item_no,vg_num,vg_vip_num) values('0001','20001',1,500);

insert into t_sys_mailmsg_info(flow_id,msg_from,msg_branch,msg_oper,msg_subject,msg_detail,msg_type,msg_flag,oper_id,oper_date,com_flag)
  values(1,'0000','0001','','盘点通知','本周日晚上盘点，请提前准备。','1','0','1001',datetime('now','localtime'),'0');

insert into t_sys_pos_version(file_name,version) values('iShop4POS.exe','1.0.0.0');
