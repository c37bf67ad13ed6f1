/*
 * Holds one line of a retail sale as plain get/set properties: item, prices, quantity, amounts,
 * operator and salesperson, VIP prices, item flags, card and promotion data, plus the plans
 * attached to the line. No property validates or derives anything; values such as sale_money are
 * stored as given and never computed from price and quantity here. Clone gives a shallow copy, and
 * the Serializable mark lets instances go through .NET serialization, which also needs every
 * referenced plan object to be serializable.
 */
using System;
using System.Collections.Generic;

namespace iShop4POS.MODEL
{
    /// <summary>
    /// 零售收银交易流水
    /// </summary>
    [Serializable]
    public class t_rm_saleflow : ICloneable
    {
        /// <summary>
        /// flow_id starts at 0, and flow_no, like the other string fields without an initializer
        /// (branch_no, item_no, oper_id, sale_man, counter_no, posid), starts null rather than
        /// empty.
        /// </summary>
        private int _flow_id;
        public int flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        private string _flow_no;
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        /// <summary>
        /// Every decimal field without an initializer, including source_price, sale_price and
        /// sale_money, starts at 0.
        /// </summary>
        private decimal _source_price;
        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }
        private decimal _sale_price;
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }
        /// <summary>
        /// Defaults to 1, so a new line counts as one unit until a caller sets it.
        /// </summary>
        private decimal _sale_qnty = 1;
        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }
        private decimal _sale_money;
        public decimal sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }
        /// <summary>
        /// Defaults to 'A'; any other value must be set by callers.
        /// </summary>
        private char _sell_way = 'A';
        public char sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }
        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        private string _sale_man;
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
        private string _counter_no;
        public string counter_no
        {
            get { return _counter_no; }
            set { _counter_no = value; }
        }
        /// <summary>
        /// An unset oper_date stays at DateTime.MinValue, the default for the struct.
        /// </summary>
        private DateTime _oper_date;
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        /// <summary>
        /// Unlike the null-default strings, shift_no, spec_flag, spec_sheet_no, memo, item_name,
        /// item_subno, item_subname, item_clsno and item_brand start as empty strings, so they can
        /// be compared or concatenated without a null check until a caller assigns null.
        /// </summary>
        private string _shift_no = "";
        public string shift_no
        {
            get { return _shift_no; }
            set { _shift_no = value; }
        }
        private string _spec_flag = "";
        public string spec_flag
        {
            get { return _spec_flag; }
            set { _spec_flag = value; }
        }
        private decimal _pref_amt;
        public decimal pref_amt
        {
            get { return _pref_amt; }
            set { _pref_amt = value; }
        }
        private string _spec_sheet_no = "";
        public string spec_sheet_no
        {
            get { return _spec_sheet_no; }
            set { _spec_sheet_no = value; }
        }
        private decimal _in_price;
        public decimal in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }
        private string _posid;
        public string posid
        {
            get { return _posid; }
            set { _posid = value; }
        }
        private string _memo = "";
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        private string _last_item_name = string.Empty;
        public string last_item_name
        {
            get { return _last_item_name; }
            set { _last_item_name = value; }
        }
        private string _item_name = "";
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        /// <summary>
        /// Flag fields are strings, not booleans: item_flag, measure_type, combine_sta,
        /// item_saleflag, item_stock, allowDiscount, allowChgPrice and pro_flag default to "0",
        /// while item_status and branch_sale default to "1".
        /// </summary>
        private string _item_flag = "0";
        public string item_flag
        {
            get { return _item_flag; }
            set { _item_flag = value; }
        }
        private string _measure_type = "0";
        public string measure_type
        {
            get { return _measure_type; }
            set { _measure_type = value; }
        }
        private string _combine_sta = "0";
        public string combine_sta
        {
            get { return _combine_sta; }
            set { _combine_sta = value; }
        }
        private string _item_subno = "";
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        private string _item_subname = "";
        public string item_subname
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }
        private string _item_clsno = "";
        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        /// <summary>
        /// Five separate VIP price slots, all 0 by default; nothing in this class chooses between
        /// them.
        /// </summary>
        private decimal _vip_price;
        public decimal vip_price
        {
            get { return _vip_price; }
            set { _vip_price = value; }
        }
        private decimal _vip_price2;
        public decimal vip_price2
        {
            get { return _vip_price2; }
            set { _vip_price2 = value; }
        }
        private decimal _vip_price3;
        public decimal vip_price3
        {
            get { return _vip_price3; }
            set { _vip_price3 = value; }
        }
        private decimal _vip_price4;
        public decimal vip_price4
        {
            get { return _vip_price4; }
            set { _vip_price4 = value; }
        }
        private decimal _vip_price5;
        public decimal vip_price5
        {
            get { return _vip_price5; }
            set { _vip_price5 = value; }
        }
        private string _item_status = "1";
        public string item_status
        {
            get { return _item_status; }
            set { _item_status = value; }
        }
        private string _item_saleflag = "0";
        public string item_saleflag
        {
            get { return _item_saleflag; }
            set { _item_saleflag = value; }
        }
        private string _branch_sale = "1";
        public string branch_sale
        {
            get { return _branch_sale; }
            set { _branch_sale = value; }
        }
        private string _item_stock = "0";
        public string item_stock
        {
            get { return _item_stock; }
            set { _item_stock = value; }
        }
        private string _allowDiscount = "0";
        public string allowDiscount
        {
            get { return _allowDiscount; }
            set { _allowDiscount = value; }
        }
        private string _allowChgPrice = "0";
        public string allowChgPrice
        {
            get { return _allowChgPrice; }
            set { _allowChgPrice = value; }
        }
        private string _item_brand = "";
        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
        private string _pro_flag = "0";
        public string pro_flag
        {
            get { return _pro_flag; }
            set { _pro_flag = value; }
        }
        /// <summary>
        /// dec_acc, source_qnty, cost_price and acc_num have no range check, so negative values are
        /// stored as given.
        /// </summary>
        private decimal _dec_acc;
        public decimal dec_acc
        {
            get { return _dec_acc; }
            set { _dec_acc = value; }
        }
        private decimal _source_qnty;
        public decimal source_qnty
        {
            get { return _source_qnty; }
            set { _source_qnty = value; }
        }
        /// <summary>
        /// Defaults to false and is not tied to any of the vip_price fields.
        /// </summary>
        private bool _isVipSale;
        public bool IsVipSale
        {
            get { return _isVipSale; }
            set { _isVipSale = value; }
        }
        /// <summary>
        /// discount defaults to 1, while sale_rate and dec_rate default to 0.
        /// </summary>
        private decimal _discount = 1;
        public decimal discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
        private decimal _sale_rate;
        public decimal sale_rate
        {
            get { return _sale_rate; }
            set { _sale_rate = value; }
        }
        private decimal _cost_price;
        public decimal cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }
        private decimal _acc_num;
        public decimal acc_num
        {
            get { return _acc_num; }
            set { _acc_num = value; }
        }
        private decimal _dec_rate;
        public decimal dec_rate
        {
            get { return _dec_rate; }
            set { _dec_rate = value; }
        }
        /// <summary>
        /// card_id, card_no and pro_id start as string.Empty.
        /// </summary>
        private string _card_id = string.Empty;
        public string card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }
        private string _card_no = string.Empty;
        public string card_no
        {
            get { return _card_no; }
            set { _card_no = value; }
        }

        private string _pro_id = string.Empty;
        public string pro_id
        {
            get { return _pro_id; }
            set { _pro_id = value; }
        }

        /// <summary>
        /// MemberwiseClone copies each field: numbers and strings come out equal, but ListPlan,
        /// TotPlan and CurPlan still refer to the same list and plan objects, so adding a plan to
        /// the clone's ListPlan also changes the original's. Give the clone new lists when the two
        /// must stay independent.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// A separate stored value starting at 0; nothing here ties it to source_price or
        /// source_qnty.
        /// </summary>
        private decimal _source_money;

        public decimal source_money
        {
            get { return _source_money; }
            set { _source_money = value; }
        }

        /// <summary>
        /// Each instance starts with its own empty list, but the setter accepts null, so an
        /// assigned ListPlan can end up null.
        /// </summary>
        private List<t_rm_plan_master_extend> _listPlan = new List<t_rm_plan_master_extend>();

        public List<t_rm_plan_master_extend> ListPlan
        {
            get { return _listPlan; }
            set { _listPlan = value; }
        }

        /// <summary>
        /// Starts null, and nothing here requires it to be one of the entries in ListPlan or
        /// TotPlan.
        /// </summary>
        private t_rm_plan_master_extend _curPlan;
        /// <summary>
        /// 交易商品管理方案[当前选中]
        /// </summary>
        public t_rm_plan_master_extend CurPlan
        {
            get { return _curPlan; }
            set { _curPlan = value; }
        }
        /// <summary>
        /// 交易商品管理方案[可选中]
        /// </summary>
        private List<t_rm_plan_master_extend> _totPlan = new List<t_rm_plan_master_extend>();
        /// <summary>
        /// Like ListPlan, starts as a separate empty list per instance and can be replaced through
        /// the setter.
        /// </summary>
        public List<t_rm_plan_master_extend> TotPlan
        {
            get { return _totPlan; }
            set { _totPlan = value; }
        }
        /// <summary>
        /// 序列号标记
        /// </summary>
        public string Item_Sn_Flag
        {
            // Item_Sn_Flag, Item_Sn_No and IsGive are auto-properties that start null, unlike most
            // string fields above, and Clone copies them like any other field.
            get;
            set;
        }
        /// <summary>
        /// 序列号
        /// </summary>
        public string Item_Sn_No
        {
            get;
            set;
        }
        /// <summary>
        /// 是否买赠商品
        /// </summary>
        public string IsGive
        {
            get;
            set;
        }
    }
}
