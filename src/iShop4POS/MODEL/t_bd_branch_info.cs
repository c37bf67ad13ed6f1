/*
 * Serializable holder with two string properties, each stored in a private field and set without
 * checks.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_bd_branch_info:门店(t_bd_branch_info)
	/// </summary>
	[Serializable]
	public class t_bd_branch_info
	{
		#region Model
		private string _branch_no;
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		private string _branch_name;
		public string branch_name
		{
			set{ _branch_name=value;}
			get{return _branch_name;}
		}
		#endregion Model
	}
}
