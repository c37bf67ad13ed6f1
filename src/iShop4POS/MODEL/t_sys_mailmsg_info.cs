/*
 * Carries one message as a subject, detail text and an operation time. All three are plain get/set
 * properties, so the strings start null and oper_date starts at DateTime.MinValue until assigned.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_sys_mailmsg_info:总部消息(t_sys_mailmsg_info)
	/// </summary>
	[Serializable]
	public class t_sys_mailmsg_info
	{
		#region Model
		private string _msg_subject;
		public string msg_subject
		{
			set{ _msg_subject=value;}
			get{return _msg_subject;}
		}
		private string _msg_detail;
		public string msg_detail
		{
			set{ _msg_detail=value;}
			get{return _msg_detail;}
		}
		private DateTime _oper_date;
		public DateTime oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		#endregion Model
	}
}
