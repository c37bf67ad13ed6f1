/*
 * Holds a record count and a decimal average as two plain settable values; its shape matches the
 * separate check-value type used by the download service.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_sys_chk_value:数据校验值(总数、均值)
	/// </summary>
	[Serializable]
	public class t_sys_chk_value
	{
		#region Model
		private int _chkCount;
		public int chkCount
		{
			set{ _chkCount=value;}
			get{return _chkCount;}
		}
		private decimal _chkAvg;
		public decimal chkAvg
		{
			set{ _chkAvg=value;}
			get{return _chkAvg;}
		}
		#endregion Model
	}
}
