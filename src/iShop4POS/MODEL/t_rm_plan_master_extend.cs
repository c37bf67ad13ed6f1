/*
 * Serializable pairing of a plan record with a decimal special price and a string our_no.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_rm_plan_master_extend:销售行上已执行的活动及其特价
	/// </summary>
	[Serializable]
	public class t_rm_plan_master_extend
	{
		#region Model
		/// <summary>
		/// Starts as an empty t_rm_plan_master, so PlanModel is non-null unless a caller sets null.
		/// </summary>
		private t_rm_plan_master _PlanModel = new t_rm_plan_master();
		public t_rm_plan_master PlanModel
		{
			set{ _PlanModel=value;}
			get{return _PlanModel;}
		}
		private decimal _has_spe_price;
		public decimal has_spe_price
		{
			set{ _has_spe_price=value;}
			get{return _has_spe_price;}
		}
		private string _our_no;
		public string our_no
		{
			set{ _our_no=value;}
			get{return _our_no;}
		}
		#endregion Model
	}
}
