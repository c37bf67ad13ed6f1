/*
 * Stores one record of pricing fields as mutable properties, each a direct get and set over its
 * own private field, with no validation, defaults or logic between them.
 */
using System;
namespace iShop4POS.MODEL
{
	public class t_rm_spec_price
	{
		/// <summary>
		/// Non-nullable, so an unset instance reads 0 rather than null; the same holds for
		/// reach_val and dec_rate.
		/// </summary>
		private decimal _flow_no;
		private string _item_clsno;
		private string _item_no;
		private string _special_type;
		private string _sort_no;
		/// <summary>
		/// The nullable decimals from here through sold_qty let a missing value read as null,
		/// distinct from 0, so callers must check HasValue before doing arithmetic.
		/// </summary>
		private decimal? _old_price;
		private decimal? _spe_price;
		private decimal? _discount;
		private decimal? _sale_qty;
		private decimal? _limited_qty;
		private decimal? _sold_qty;
		/// <summary>
		/// Dates are nullable DateTime while begin_time and end_time are plain strings, so any
		/// time-of-day window is kept apart from the date range and left for callers to parse.
		/// </summary>
		private DateTime? _start_date;
		private DateTime? _end_date;
		private string _begin_time;
		private string _end_time;
		private string _week;
		private string _other3;
		private string _gift_item;
		/// <summary>
		/// gift_qty and gift_amt are strings, not decimals, so callers must parse them and may meet
		/// null or text that fails to parse.
		/// </summary>
		private string _gift_qty;
		private string _gift_amt;
		private DateTime? _gift_startdate;
		private DateTime? _gift_enddate;
		private string _branch_no;
		private string _vip_type;
		private string _sheet_no;
		private decimal _reach_val;
		private decimal _dec_rate;
		private string _cls_flag;
		private string _cls_list;

		/// <summary>
		/// Setters store whatever they receive; nothing here checks, for example, that end_date
		/// falls after start_date or that sold_qty stays within limited_qty.
		/// </summary>
		public decimal flow_no
		{
			set { _flow_no = value; }
			get { return _flow_no; }
		}
		public string item_clsno
		{
			set { _item_clsno = value; }
			get { return _item_clsno; }
		}
		public string item_no
		{
			set { _item_no = value; }
			get { return _item_no; }
		}
		public string special_type
		{
			set { _special_type = value; }
			get { return _special_type; }
		}
		public string sort_no
		{
			set { _sort_no = value; }
			get { return _sort_no; }
		}
		public decimal? old_price
		{
			set { _old_price = value; }
			get { return _old_price; }
		}
		public decimal? spe_price
		{
			set { _spe_price = value; }
			get { return _spe_price; }
		}
		public decimal? discount
		{
			set { _discount = value; }
			get { return _discount; }
		}
		public decimal? sale_qty
		{
			set { _sale_qty = value; }
			get { return _sale_qty; }
		}
		public decimal? limited_qty
		{
			set { _limited_qty = value; }
			get { return _limited_qty; }
		}
		public decimal? sold_qty
		{
			set { _sold_qty = value; }
			get { return _sold_qty; }
		}
		public DateTime? start_date
		{
			set { _start_date = value; }
			get { return _start_date; }
		}
		public DateTime? end_date
		{
			set { _end_date = value; }
			get { return _end_date; }
		}
		public string begin_time
		{
			set { _begin_time = value; }
			get { return _begin_time; }
		}
		public string end_time
		{
			set { _end_time = value; }
			get { return _end_time; }
		}
		public string week
		{
			set { _week = value; }
			get { return _week; }
		}
		public string other3
		{
			set { _other3 = value; }
			get { return _other3; }
		}
		public string gift_item
		{
			set { _gift_item = value; }
			get { return _gift_item; }
		}
		public string gift_qty
		{
			set { _gift_qty = value; }
			get { return _gift_qty; }
		}
		public string gift_amt
		{
			set { _gift_amt = value; }
			get { return _gift_amt; }
		}
		public DateTime? gift_startdate
		{
			set { _gift_startdate = value; }
			get { return _gift_startdate; }
		}
		public DateTime? gift_enddate
		{
			set { _gift_enddate = value; }
			get { return _gift_enddate; }
		}
		public string branch_no
		{
			set { _branch_no = value; }
			get { return _branch_no; }
		}
		public string vip_type
		{
			set { _vip_type = value; }
			get { return _vip_type; }
		}
		public string sheet_no
		{
			set { _sheet_no = value; }
			get { return _sheet_no; }
		}
		public decimal reach_val
		{
			set { _reach_val = value; }
			get { return _reach_val; }
		}
		public decimal dec_rate
		{
			set { _dec_rate = value; }
			get { return _dec_rate; }
		}
		/// <summary>
		/// cls_flag and cls_list are unparsed strings; any format they follow is set by the code
		/// that fills and reads them.
		/// </summary>
		public string cls_flag
		{
			set { _cls_flag = value; }
			get { return _cls_flag; }
		}
		public string cls_list
		{
			set { _cls_list = value; }
			get { return _cls_list; }
		}
	}
}
