/*
 * One queued receipt line: text already aligned by PrintStrAlign and a flag for large-font
 * printing.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_pos_printer_out:一行打印输出
	/// </summary>
	[Serializable]
	public class t_pos_printer_out
	{
		#region Model
		private string _Text;
		public string Text
		{
			set{ _Text=value;}
			get{return _Text;}
		}
		private bool _BigFont;
		public bool BigFont
		{
			set{ _BigFont=value;}
			get{return _BigFont;}
		}
		#endregion Model
	}
}
