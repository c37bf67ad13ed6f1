/*
 * Carries one cashier record as five string properties. Each is a plain get/set pair with no
 * validation, trimming or conversion, so every value starts null and keeps exactly what the caller
 * assigns, including any surrounding spaces.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_sys_operator:收银员(t_sys_operator)
	/// </summary>
	[Serializable]
	public class t_sys_operator
	{
		#region Model
		private string _oper_id;
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		private string _oper_name;
		public string oper_name
		{
			set{ _oper_name=value;}
			get{return _oper_name;}
		}
		private string _oper_pw;
		public string oper_pw
		{
			set{ _oper_pw=value;}
			get{return _oper_pw;}
		}
		private string _oper_status;
		public string oper_status
		{
			set{ _oper_status=value;}
			get{return _oper_status;}
		}
		private string _cash_grant;
		public string cash_grant
		{
			set{ _cash_grant=value;}
			get{return _cash_grant;}
		}
		#endregion Model
	}
}
