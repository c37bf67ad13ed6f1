/*
 * Serializable row with item code and name, two decimal quantities, an integer rate and a decimal
 * source price. All are plain get/set properties.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_rm_group_prom_test:自动组合拆分的组件行
	/// </summary>
	[Serializable]
	public class t_rm_group_prom_test
	{
		#region Model
		private string _item_no;
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		private string _item_name;
		public string item_name
		{
			set{ _item_name=value;}
			get{return _item_name;}
		}
		private decimal _beginQty;
		public decimal beginQty
		{
			set{ _beginQty=value;}
			get{return _beginQty;}
		}
		/// <summary>
		/// rate is whole-numbered while beginQty and sale_qty are decimal, so quantities may be
		/// fractional.
		/// </summary>
		private int _rate;
		public int rate
		{
			set{ _rate=value;}
			get{return _rate;}
		}
		private decimal _sale_qty;
		public decimal sale_qty
		{
			set{ _sale_qty=value;}
			get{return _sale_qty;}
		}
		private decimal _source_price;
		public decimal source_price
		{
			set{ _source_price=value;}
			get{return _source_price;}
		}
		#endregion Model
	}
}
