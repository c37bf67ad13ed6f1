/*
 * Holds one item-class row as a plain data object. Each property reads and writes its private
 * field directly, with no checks.
 */
using iShop4POS.MODEL;
namespace iShop4POS.MODEL
{
	//Table:t_bd_item_cls     Columns:item_clsno,item_clsname,item_flag,cls_parent,display_flag
	public class t_bd_item_cls
	{
		public t_bd_item_cls()
		{}
		#region Model
		private string _item_clsno;
		private string _item_clsname;
		/// <summary>
		/// Both flags are char, so on a new instance they hold '\0' until set.
		/// </summary>
		private char _item_flag;
		private string _cls_parent;
		private char _display_flag;
		public string item_clsno
		{
			set{ _item_clsno=value;}
			get{return _item_clsno;}
		}
		public string item_clsname
		{
			set{ _item_clsname=value;}
			get{return _item_clsname;}
		}
		public char item_flag
		{
			set{ _item_flag=value;}
			get{return _item_flag;}
		}
		public string cls_parent
		{
			set{ _cls_parent=value;}
			get{return _cls_parent;}
		}
		public char display_flag
		{
			set{ _display_flag=value;}
			get{return _display_flag;}
		}
		#endregion Model
	}
}
