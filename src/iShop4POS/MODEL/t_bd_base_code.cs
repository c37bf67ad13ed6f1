/*
 * Serializable holder for one base-code row: three string properties, each a plain get/set over
 * its own field, null until set.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_bd_base_code:基础代码(t_bd_base_code)
	/// </summary>
	[Serializable]
	public class t_bd_base_code
	{
		#region Model
		private string _type_no;
		public string type_no
		{
			set{ _type_no=value;}
			get{return _type_no;}
		}
		private string _code_id;
		public string code_id
		{
			set{ _code_id=value;}
			get{return _code_id;}
		}
		private string _code_name;
		public string code_name
		{
			set{ _code_name=value;}
			get{return _code_name;}
		}
		#endregion Model
	}
}
