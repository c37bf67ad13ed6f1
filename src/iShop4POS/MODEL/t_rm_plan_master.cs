/*
 * Serializable plan record combining header fields (number, name, memo, date range, week, vip
 * type, approval flag) with one rule's fields and a string dictionary of parameters. Every member
 * is a plain get/set property with no checks, so matching dates, weekdays or rules against a sale
 * is left to the code that reads them.
 */
using System;
using System.Collections.Generic;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_rm_plan_master:活动主档(t_rm_plan_master 与其规则 t_rm_plan_rule、细档参数 DicParm)
	/// </summary>
	[Serializable]
	public class t_rm_plan_master
	{
		#region Model
		private string _plan_no;
		public string plan_no
		{
			set{ _plan_no=value;}
			get{return _plan_no;}
		}
		private string _plan_name;
		public string plan_name
		{
			set{ _plan_name=value;}
			get{return _plan_name;}
		}
		private string _plan_memo;
		public string plan_memo
		{
			set{ _plan_memo=value;}
			get{return _plan_memo;}
		}
		/// <summary>
		/// Unset DateTime fields hold DateTime.MinValue, not null.
		/// </summary>
		private DateTime _begin_date;
		public DateTime begin_date
		{
			set{ _begin_date=value;}
			get{return _begin_date;}
		}
		private DateTime _end_date;
		public DateTime end_date
		{
			set{ _end_date=value;}
			get{return _end_date;}
		}
		/// <summary>
		/// week is stored as a free string; no format is checked here.
		/// </summary>
		private string _week;
		public string week
		{
			set{ _week=value;}
			get{return _week;}
		}
		private string _vip_type;
		public string vip_type
		{
			set{ _vip_type=value;}
			get{return _vip_type;}
		}
		private string _approve_flag;
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
		private string _rule_no;
		public string rule_no
		{
			set{ _rule_no=value;}
			get{return _rule_no;}
		}
		private string _range_flag;
		public string range_flag
		{
			set{ _range_flag=value;}
			get{return _range_flag;}
		}
		/// <summary>
		/// row_id is a decimal that reads 0 until set.
		/// </summary>
		private decimal _row_id;
		public decimal row_id
		{
			set{ _row_id=value;}
			get{return _row_id;}
		}
		private string _rule_condition;
		public string rule_condition
		{
			set{ _rule_condition=value;}
			get{return _rule_condition;}
		}
		private string _rule_result;
		public string rule_result
		{
			set{ _rule_result=value;}
			get{return _rule_result;}
		}
		/// <summary>
		/// DicParm starts null; a caller must assign a dictionary before adding entries.
		/// </summary>
		private Dictionary<string, string> _DicParm;
		public Dictionary<string, string> DicParm
		{
			set{ _DicParm=value;}
			get{return _DicParm;}
		}
		#endregion Model
	}
}
