/*
 * Serializable header for a held bill: six string properties and one decimal discount, each a
 * plain get/set over its own field with no validation.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_rm_hungbill:挂单主档(t_rm_hungbill)
	/// </summary>
	[Serializable]
	public class t_rm_hungbill
	{
		#region Model
		private string _Flow_no;
		public string Flow_no
		{
			set{ _Flow_no=value;}
			get{return _Flow_no;}
		}
		private string _Counter_no;
		public string Counter_no
		{
			set{ _Counter_no=value;}
			get{return _Counter_no;}
		}
		private string _Sale_man;
		public string Sale_man
		{
			set{ _Sale_man=value;}
			get{return _Sale_man;}
		}
		private string _Vip_mode;
		public string Vip_mode
		{
			set{ _Vip_mode=value;}
			get{return _Vip_mode;}
		}
		private string _Vip_cardid;
		public string Vip_cardid
		{
			set{ _Vip_cardid=value;}
			get{return _Vip_cardid;}
		}
		private string _Vip_saleway;
		public string Vip_saleway
		{
			set{ _Vip_saleway=value;}
			get{return _Vip_saleway;}
		}
		/// <summary>
		/// Vip_discount is a decimal that reads 0 until set; no range is enforced.
		/// </summary>
		private decimal _Vip_discount;
		public decimal Vip_discount
		{
			set{ _Vip_discount=value;}
			get{return _Vip_discount;}
		}
		#endregion Model
	}
}
