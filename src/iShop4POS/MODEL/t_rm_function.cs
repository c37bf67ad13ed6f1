/*
 * Serializable row model for the function-key table: each instance pairs a func_id with its system
 * and user-defined names and the pos_key that triggers it.
 */
using System;
using System.Data.SQLite;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_rm_function:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
	public class t_rm_function
	{
		public t_rm_function()
		{}
		#region Model
		private string _func_id;
        private string _func_name;
        private string _pos_key;
        /// <summary>
        /// type is a char, so an unset value is '\0'. AddMostPosFuncKey in PosDal leaves type, flag
        /// and memo unset.
        /// </summary>
        private char _type;
        private string _func_udname;
        private string _flag;
        private string _memo;

		public string func_id
		{
			set{ _func_id=value;}
			get{return _func_id;}
		}
		public string func_name
		{
			set{ _func_name=value;}
			get{return _func_name;}
		}
		public string pos_key
		{
			set{ _pos_key=value;}
			get{return _pos_key;}
		}
		public char type
		{
			set{ _type=value;}
			get{return _type;}
		}
		public string func_udname
		{
			set{ _func_udname=value;}
			get{return _func_udname;}
		}
		public string flag
		{
			set{ _flag=value;}
			get{return _flag;}
		}
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		#endregion Model

	}
}
