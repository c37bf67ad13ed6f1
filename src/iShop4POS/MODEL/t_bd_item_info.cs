/*
 * Serializable item record with fourteen plain get/set properties: ten strings and four decimal
 * prices. It has no validation and no derived values.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_bd_item_info:商品档案(t_bd_item_info)
	/// </summary>
	[Serializable]
	public class t_bd_item_info
	{
		#region Model
		/// <summary>
		/// String fields stay null until assigned, so readers must allow for null.
		/// </summary>
		private string _item_no;
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		private string _item_subno;
		public string item_subno
		{
			set{ _item_subno=value;}
			get{return _item_subno;}
		}
		private string _item_name;
		public string item_name
		{
			set{ _item_name=value;}
			get{return _item_name;}
		}
		private string _item_subname;
		public string item_subname
		{
			set{ _item_subname=value;}
			get{return _item_subname;}
		}
		private string _item_clsno;
		public string item_clsno
		{
			set{ _item_clsno=value;}
			get{return _item_clsno;}
		}
		private string _unit_no;
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}
		private string _item_size;
		public string item_size
		{
			set{ _item_size=value;}
			get{return _item_size;}
		}
		/// <summary>
		/// The four prices are separate decimals that default to 0; nothing here keeps them
		/// consistent with each other.
		/// </summary>
		private decimal _price;
		public decimal price
		{
			set{ _price=value;}
			get{return _price;}
		}
		private decimal _base_price;
		public decimal base_price
		{
			set{ _base_price=value;}
			get{return _base_price;}
		}
		private decimal _sale_price;
		public decimal sale_price
		{
			set{ _sale_price=value;}
			get{return _sale_price;}
		}
		private decimal _vip_price;
		public decimal vip_price
		{
			set{ _vip_price=value;}
			get{return _vip_price;}
		}
		/// <summary>
		/// measure_flag is a free string; any value is accepted.
		/// </summary>
		private string _measure_flag;
		public string measure_flag
		{
			set{ _measure_flag=value;}
			get{return _measure_flag;}
		}
		private string _main_supcust;
		public string main_supcust
		{
			set{ _main_supcust=value;}
			get{return _main_supcust;}
		}
		private string _item_rem;
		public string item_rem
		{
			set{ _item_rem=value;}
			get{return _item_rem;}
		}
		#endregion Model
	}
}
