/*
 * Plain data holders for a point-of-sale system: a member card record, one payment line of a sale,
 * one component row of a combination item, a promotion rule, a payment method, and a group's
 * quantity and amount totals. The types hold no references to one another and share no state.
 * Callers fill them through property setters and read them back, and field initializers supply the
 * defaults for anything never set. Of all the properties here, remain_num is the one that computes
 * a value instead of returning a stored field; it is derived from two point counters. Five of the
 * six classes are marked Serializable, while GroupModel is not.
 */
using System;
namespace iShop4POS.MODEL
{
    /// <summary>
    /// Serializable lets runtime serializers copy the private backing fields, so renaming or
    /// retyping a field changes the serialized shape even when the public property stays the same.
    /// </summary>
    [Serializable]
    public class t_rm_vip_info
    {
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }

        public string card_flowno
        {
            set { _card_flowno = value; }
            get { return _card_flowno; }
        }

        public string card_type
        {
            set { _card_type = value; }
            get { return _card_type; }
        }

        public string vip_name
        {
            set { _vip_name = value; }
            get { return _vip_name; }
        }

        public int use_num
        {
            set { _use_num = value; }
            get { return _use_num; }
        }

        public int consum_count
        {
            set { _consum_count = value; }
            get { return _consum_count; }
        }

        public string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        /// <summary>
        /// acc_num and dec_num are stored independently, and neither setter checks the other, so
        /// any order or sign is accepted. Only remain_num interprets the pair.
        /// </summary>
        public decimal acc_num
        {
            set { _acc_num = value; }
            get { return _acc_num; }
        }

        public decimal dec_num
        {
            set { _dec_num = value; }
            get { return _dec_num; }
        }

        /// <summary>
        /// Has no setter and is recomputed from acc_num and dec_num on every read, so it cannot
        /// drift from them. The difference is clamped at zero: acc_num 120 and dec_num 45 give 75,
        /// while acc_num 30 and dec_num 50 give 0 instead of -20.
        /// </summary>
        public decimal remain_num
        {
            get
            {
                // The comparison is strict, so equal counters take the else branch and yield 0,
                // which is the same value the subtraction would give.
                if (_acc_num > _dec_num)
                {
                    return _acc_num - _dec_num;
                }
                else
                {
                    return 0;
                }
            }
        }

        public string social_id
        {
            set { _social_id = value; }
            get { return _social_id; }
        }

        /// <summary>
        /// residual_amt is held as text, not as a number, so a caller must parse it before doing
        /// any arithmetic with it.
        /// </summary>
        public string residual_amt
        {
            set { _residual_amt = value; }
            get { return _residual_amt; }
        }

        /// <summary>
        /// card_status is a single char that starts as '0' through _card_status and stays so until
        /// a status is assigned.
        /// </summary>
        public char card_status
        {
            set { _card_status = value; }
            get { return _card_status; }
        }

        /// <summary>
        /// _card_pass is the one string field in this class with no initializer, so card_pass
        /// returns null on a fresh instance while the other string properties return text.
        /// </summary>
        public string card_pass
        {
            set { _card_pass = value; }
            get { return _card_pass; }
        }

        /// <summary>
        /// birthday is a non-nullable DateTime, so an unset value reads as DateTime.MinValue,
        /// whereas vip_start_date, vip_end_date and consum_amt are Nullable and read as null until
        /// assigned.
        /// </summary>
        public DateTime birthday
        {
            set { _birthday = value; }
            get { return _birthday; }
        }

        public string bth_flag
        {
            set { _bth_flag = value; }
            get { return _bth_flag; }
        }

        public string vip_tel
        {
            set { _vip_tel = value; }
            get { return _vip_tel; }
        }

        public string mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }

        public string type_name
        {
            set { _type_name = value; }
            get { return _type_name; }
        }

        public string sale_way
        {
            set { _sale_way = value; }
            get { return _sale_way; }
        }

        /// <summary>
        /// discount starts at 1 through _discount, not at the decimal default of 0.
        /// </summary>
        public decimal discount
        {
            set { _discount = value; }
            get { return _discount; }
        }

        public string price_type
        {
            set { _price_type = value; }
            get { return _price_type; }
        }

        //积分标志
        public string acc_flag
        {
            set { _acc_flag = value; }
            get { return _acc_flag; }
        }


        //储值标志
        public string saving_flag
        {
            set { _saving_flag = value; }
            get { return _saving_flag; }
        }

        //会员开始时间
        public Nullable<DateTime> vip_start_date
        {
            set { _vip_start_date = value; }
            get { return _vip_start_date; }
        }

        //会员结束时间
        public Nullable<DateTime> vip_end_date
        {
            set { _vip_end_date = value; }
            get { return _vip_end_date; }
        }

        //会员消费金额
        public Nullable<decimal> consum_amt
        {
            // Because consum_amt is Nullable, null and a real 0 are distinct values, and a reader
            // has to handle both.
            set { _consum_amt = value; }
            get { return _consum_amt; }
        }

        /// <summary>
        /// 会员爱好
        /// </summary>
        public string favor
        {
            set { _favor = value; }
            get { return _favor; }
        }

        /// <summary>
        /// 会员居住地
        /// </summary>
        public string LivePlace
        {
            set { _livPlace = value; }
            get { return _livPlace; }
        }

        /// <summary>
        /// 会员家乡
        /// </summary>
        public string HomePlace
        {
            set { _homeplace = value; }
            get { return _homeplace; }
        }

        /// <summary>
        /// 会员统计区域
        /// </summary>
        public string RegPlace
        {
            set { _regplace = value; }
            get { return _regplace; }
        }

        /// <summary>
        /// Every string field in this class except _card_pass has an initializer, so the getters of
        /// an unfilled record return text rather than null.
        /// </summary>
        private string _card_id = "";//会员卡号
        private string _card_flowno = "";//会员卡流水号（V码）
        private string _card_type = "";//会员卡类型
        private string _vip_name = "";//会员姓名
        private int _use_num;//使用次数
        private int _consum_count;//消费次数
        private string _memo = "";//备注
        private decimal _acc_num;//积分余额
        private decimal _dec_num;//积分消费数
        private string _social_id = "";//身份证
        private string _residual_amt = "";//卡余额
        private char _card_status = '0';//卡状态
        private string _card_pass;//密码
        private DateTime _birthday;//生日，
        private string _bth_flag = "";//生日标志
        private string _vip_tel = "";//电话
        private string _mobile = "";//移动电话
        private string _type_name = "";//会员类型长名
        /// <summary>
        /// The defaults "1" for _sale_way and "0" for _price_type are the first codes listed in
        /// their trailing comments, and they apply whenever nothing is assigned.
        /// </summary>
        private string _sale_way = "1";//销售模式    "1", "零售" "2,"批发",
        private decimal _discount = 1;//折扣
        private string _price_type = "0";//价格类型 "0":零售价,"1":优惠价 "2":"批发价"
        private string _acc_flag = "0";//积分标志
        private string _saving_flag = "0";//储值标志
        private Nullable<DateTime> _vip_start_date;//会员开始时间
        private Nullable<DateTime> _vip_end_date;//会员结束时间
        private Nullable<decimal> _consum_amt;//会员消费金额
        private string _favor = string.Empty;   // 会员爱好
        private string _livPlace = string.Empty;   // 居住地
        private string _homeplace = string.Empty;   // 家乡
        private string _regplace = string.Empty;   // 会员统计区域
        /// <summary>
        /// These are the backing fields for Company and Com_flag, declared next to their properties
        /// rather than with the fields above. They start as "" and "0", and com_flag has no
        /// underscore prefix, unlike the other fields.
        /// </summary>
        private string _company="";
        private string com_flag= "0";
        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }
        public string Com_flag
        {
            get { return com_flag; }
            set { com_flag = value; }
        }
    }

    /// <summary>
    /// Each setter stores into its own field with no validation or cross-field check, so this class
    /// does not reconcile sale_amount, pay_amount, convert_amt and chg_amt with one another.
    /// </summary>
    [Serializable]
    public class t_rm_payflow
    {
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }

        public string flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }

        public decimal sale_amount
        {
            set { _sale_amount = value; }
            get { return _sale_amount; }
        }

        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }

        /// <summary>
        /// sell_way is a single char that starts as 'A' through _sell_way.
        /// </summary>
        public char sell_way
        {
            set { _sell_way = value; }
            get { return _sell_way; }
        }

        /// <summary>
        /// card_no and card_id have separate backing fields; both start empty, and setting one
        /// leaves the other unchanged.
        /// </summary>
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }

        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }

        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }

        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }

        /// <summary>
        /// coin_rate starts at 1 through _coin_rate, so an unset rate is one, not zero.
        /// </summary>
        public decimal coin_rate
        {
            set { _coin_rate = value; }
            get { return _coin_rate; }
        }

        public decimal pay_amount
        {
            set { _pay_amount = value; }
            get { return _pay_amount; }
        }

        /// <summary>
        /// oper_date is non-nullable with no initializer, so it reads DateTime.MinValue until set.
        /// </summary>
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }

        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }

        public string counter_no
        {
            set { _counter_no = value; }
            get { return _counter_no; }
        }

        public string sale_man
        {
            set { _sale_man = value; }
            get { return _sale_man; }
        }

        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }

        public string shift_no
        {
            set { _shift_no = value; }
            get { return _shift_no; }
        }

        //消费终端号
        public string posid
        {
            set { _posid = value; }
            get { return _posid; }
        }

        //单据类型名称
        public string pay_name
        {
            set { _pay_name = value; }
            get { return _pay_name; }
        }

        //折换金额
        public decimal convert_amt
        {
            set { _convert_amt = value; }
            get { return _convert_amt; }
        }

        //找零金额
        public decimal chg_amt
        {
            set { _chg_amt = value; }
            get { return _chg_amt; }
        }

        /// <summary>
        /// 表头零售单号
        /// </summary>
        public string order_sheet_no
        {
            set { _order_sheet_no = value; }
            get { return _order_sheet_no; }
        }

        /// <summary>
        /// These fields have no initializers, so on a new instance _flow_no, _pay_name and
        /// _order_sheet_no are null and the numeric fields are zero. The string fields below them
        /// start as empty text instead.
        /// </summary>
        private decimal _flow_id;
        private string _flow_no;
        private decimal _sale_amount;
        private decimal _pay_amount;
        private DateTime _oper_date;
        private string _pay_name;
        private decimal _convert_amt;
        private decimal _chg_amt;
        private string _order_sheet_no;

        /// <summary>
        /// 门店
        /// </summary>
        private string _branch_no = "";
        /// <summary>
        /// 付款方式 
        /// </summary>
        private string _pay_way = "";
        /// <summary>
        /// 销售模式
        /// </summary>
        private char _sell_way = (char)'A';
        /// <summary>
        /// 会员卡号
        /// </summary>
        private string _card_no = "";
        /// <summary>
        /// 会员卡卡号
        /// </summary>
        private string _card_id = string.Empty;
        /// <summary>
        /// 会员卡流水号
        /// </summary>
        private string _vip_no = "";
        /// <summary>
        /// 代金券编码
        /// </summary>
        private string _coin_no = "";
        /// <summary>
        /// 折换率
        /// </summary>
        private decimal _coin_rate = 1;
        /// <summary>
        /// 操作员ID
        /// </summary>
        private string _oper_id = "";
        /// <summary>
        /// POS机编号
        /// </summary>
        private string _counter_no = "";
        /// <summary>
        /// 营业员
        /// </summary>
        private string _sale_man = "";
        /// <summary>
        /// 备注
        /// </summary>
        private string _memo = "";

        private string _voucher_no = "";
        /// <summary>
        /// 班次编号
        /// </summary>
        private string _shift_no = "";

        private string _posid = "";

    }

    /// <summary>
    /// Each instance holds one item_no and one item_qty under a comb_item_no, and nothing in the
    /// class groups instances, so several components need several instances.
    /// </summary>
    [Serializable]
    public class t_bd_item_combsplit
    {
        /// <summary>
        /// 组合商品编码
        /// </summary>
        public string comb_item_no
        {
            set { _comb_item_no = value; }
            get { return _comb_item_no; }
        }

        /// <summary>
        /// 商品编码/条码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }

        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal item_qty
        {
            // item_qty is a decimal with no range check, so fractional, zero or negative
            // quantities are stored as given.
            set { _item_qty = value; }
            get { return _item_qty; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        /// <summary>
        /// 关联排序
        /// </summary>
        public string relation_px
        {
            // relation_px is a string, so if instances are sorted by it as text, "10" orders
            // before "9".
            set { _relation_px = value; }
            get { return _relation_px; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }

        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }

        //组合商品编码
        private string _comb_item_no;
        //商品编码
        private string _item_no;
        //商品数量
        private decimal _item_qty;
        //备注
        private string _memo;
        //关联排序
        private string _relation_px;
        private string _other1;
        private string _other2;
        private string _other3;
    }

    /// <summary>
    /// Every property in this class is a direct pass-through to its field, with the fields declared
    /// first.
    /// </summary>
    [Serializable]
    public class t_rm_promotion_rule
    {
        /// <summary>
        /// 流水号
        /// </summary>
        private decimal _flow_no;
        /// <summary>
        /// 单据编码
        /// </summary>
        private string _sheet_no;
        /// <summary>
        /// 门店
        /// </summary>
        private string _branch_no;
        /// <summary>
        /// 特价类型1-满足 2-买一赠一 4-第N件N折 5-特定价格 6-直接折让 8-第N件折扣 9-第N件直接折让
        /// </summary>
        private string _special_type;
        /// <summary>
        /// _clspp_flag is the only field in this class with an initializer ("0"), so on a new
        /// instance the other strings are null and the decimals are zero.
        /// </summary>
        private string _clspp_flag = "0";
        private string _item_clsno;
        private string _pro_des;
        /// <summary>
        /// This _discount has no initializer and starts at 0, unlike the discount of t_rm_vip_info,
        /// which starts at 1, so values copied between the two types should be set explicitly.
        /// </summary>
        private decimal _discount;
        private decimal _limit_amt;
        private decimal _limit_qty;

        /// <summary>
        /// 流水号
        /// </summary>
		public decimal flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        /// <summary>
        /// 单据编码
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }


        /// <summary>
        /// 特价类型1-满足 2-买一赠一 4-第N件N折 5-特定价格 6-直接折让 8-第N件折扣 9-第N件直接折让
        /// </summary>
		public string special_type
        {
            // special_type is a string, so type codes compare as text, and "1" and "01" are
            // different values.
            set { _special_type = value; }
            get { return _special_type; }
        }
        public string clspp_flag
        {
            set { _clspp_flag = value; }
            get { return _clspp_flag; }
        }
        public string item_clsno
        {
            set { _item_clsno = value; }
            get { return _item_clsno; }
        }
        public string pro_des
        {
            set { _pro_des = value; }
            get { return _pro_des; }
        }
        public decimal discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// limit_amt and limit_qty are stored with no check against each other or against discount,
        /// so any combination, including zero, is accepted here.
        /// </summary>
        public decimal limit_amt
        {
            set { _limit_amt = value; }
            get { return _limit_amt; }
        }
        public decimal limit_qty
        {
            set { _limit_qty = value; }
            get { return _limit_qty; }
        }
    }

    /// <summary>
    /// 付款方式信息
    /// </summary>
    [Serializable]
    public class t_bd_payment_info
    {
        /// <summary>
        /// 支付编码
        /// </summary>
        public string pay_way
        {
            // _pay_way has no initializer, so pay_way is null until it is set.
            set { _pay_way = value; }
            get { return _pay_way; }
        }

        /// <summary>
        /// 支付标志
        /// </summary>
        public char pay_flag
        {
            // pay_flag starts as '0' through _pay_flag.
            set { _pay_flag = value; }
            get { return _pay_flag; }
        }

        /// <summary>
        /// 支付名称
        /// </summary>
        public string pay_name
        {
            set { _pay_name = value; }
            get { return _pay_name; }
        }

        /// <summary>
        /// 折换比例
        /// </summary>
        public decimal rate
        {
            // rate starts at 1 through _rate, which matches the coin_rate default in t_rm_payflow,
            // but the two are separate fields in separate objects.
            set { _rate = value; }
            get { return _rate; }
        }

        //支付编码
        private string _pay_way;
        //支付标志
        private char _pay_flag = '0';
        //支付名称
        private string _pay_name;
        //折换比例
        private decimal _rate = 1;
    }

    /// <summary>
    /// Not marked Serializable, unlike the other classes here, so serializing a GroupModel, or an
    /// object that holds one, with a formatter that requires the attribute throws
    /// SerializationException.
    /// </summary>
    public class GroupModel
    {
        /// <summary>
        /// _groupNo starts as empty text, so GroupNo never returns null unless null is assigned to
        /// it.
        /// </summary>
        private string _groupNo = string.Empty;

        /// <summary>
        /// 组号
        /// </summary>
        public string GroupNo
        {
            get { return _groupNo; }
            set { _groupNo = value; }
        }

        /// <summary>
        /// _qty and _amt start at zero, and nothing here accumulates into them. Callers set the
        /// totals directly, and the two values are not checked against each other.
        /// </summary>
        private decimal _qty;
        private decimal _amt;

        /// <summary>
        /// 总数量
        /// </summary>
        public decimal Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal Amt
        {
            get { return _amt; }
            set { _amt = value; }
        }
    }
}
