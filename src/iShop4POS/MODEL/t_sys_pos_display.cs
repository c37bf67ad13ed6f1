/*
 * Describes one customer display device: its serial-port line settings, its screen size and
 * language, the command strings it is sent, and its sound settings. Every member is a plain
 * get/set pair over a private field with no validation, so numbers start at zero and strings start
 * null until a caller fills them. Nothing here opens a port or sends a command; the class only
 * carries the values for code that does.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_sys_pos_display:顾客显示屏(t_sys_pos_display)
	/// </summary>
	[Serializable]
	public class t_sys_pos_display
	{
		#region Model
		/// <summary>
		/// flowid is an int, so an unassigned record reads as 0 and cannot be told apart from one
		/// whose id really is 0.
		/// </summary>
		private int _flowid;
		public int flowid
		{
			set{ _flowid=value;}
			get{return _flowid;}
		}
		private string _dev_name;
		public string dev_name
		{
			set{ _dev_name=value;}
			get{return _dev_name;}
		}
		private int _dev_std;
		public int dev_std
		{
			set{ _dev_std=value;}
			get{return _dev_std;}
		}
		/// <summary>
		/// port_type and parity are text while baudrate, databit and stopbit are ints; the class
		/// never checks them against each other or against any list of allowed values, so any
		/// consistency check has to happen in the code that uses them.
		/// </summary>
		private string _port_type;
		public string port_type
		{
			set{ _port_type=value;}
			get{return _port_type;}
		}
		private int _baudrate;
		public int baudrate
		{
			set{ _baudrate=value;}
			get{return _baudrate;}
		}
		private string _parity;
		public string parity
		{
			set{ _parity=value;}
			get{return _parity;}
		}
		private int _databit;
		public int databit
		{
			set{ _databit=value;}
			get{return _databit;}
		}
		private int _stopbit;
		public int stopbit
		{
			set{ _stopbit=value;}
			get{return _stopbit;}
		}
		/// <summary>
		/// flag_dtr and flag_rts are ints, not bools, so callers must agree on which numbers mean
		/// on and off; the class itself accepts any int.
		/// </summary>
		private int _flag_dtr;
		public int flag_dtr
		{
			set{ _flag_dtr=value;}
			get{return _flag_dtr;}
		}
		private int _flag_rts;
		public int flag_rts
		{
			set{ _flag_rts=value;}
			get{return _flag_rts;}
		}
		private int _disp_lines;
		public int disp_lines
		{
			set{ _disp_lines=value;}
			get{return _disp_lines;}
		}
		private string _disp_lang;
		public string disp_lang
		{
			set{ _disp_lang=value;}
			get{return _disp_lang;}
		}
		private int _disp_length;
		public int disp_length
		{
			set{ _disp_length=value;}
			get{return _disp_length;}
		}
		private string _init_cmd;
		public string init_cmd
		{
			set{ _init_cmd=value;}
			get{return _init_cmd;}
		}
		/// <summary>
		/// The six disp_cmd_* strings are independent properties with no shared storage, so code
		/// that picks one by number has to map each name itself.
		/// </summary>
		private string _disp_cmd_10;
		public string disp_cmd_10
		{
			set{ _disp_cmd_10=value;}
			get{return _disp_cmd_10;}
		}
		private string _disp_cmd_11;
		public string disp_cmd_11
		{
			set{ _disp_cmd_11=value;}
			get{return _disp_cmd_11;}
		}
		private string _disp_cmd_12;
		public string disp_cmd_12
		{
			set{ _disp_cmd_12=value;}
			get{return _disp_cmd_12;}
		}
		private string _disp_cmd_20;
		public string disp_cmd_20
		{
			set{ _disp_cmd_20=value;}
			get{return _disp_cmd_20;}
		}
		private string _disp_cmd_21;
		public string disp_cmd_21
		{
			set{ _disp_cmd_21=value;}
			get{return _disp_cmd_21;}
		}
		private string _disp_cmd_22;
		public string disp_cmd_22
		{
			set{ _disp_cmd_22=value;}
			get{return _disp_cmd_22;}
		}
		private int _disp_light;
		public int disp_light
		{
			set{ _disp_light=value;}
			get{return _disp_light;}
		}
		private string _disp_black;
		public string disp_black
		{
			set{ _disp_black=value;}
			get{return _disp_black;}
		}
		private string _disp_price;
		public string disp_price
		{
			set{ _disp_price=value;}
			get{return _disp_price;}
		}
		private string _disp_total;
		public string disp_total
		{
			set{ _disp_total=value;}
			get{return _disp_total;}
		}
		private string _disp_paid;
		public string disp_paid
		{
			set{ _disp_paid=value;}
			get{return _disp_paid;}
		}
		private string _disp_chge;
		public string disp_chge
		{
			set{ _disp_chge=value;}
			get{return _disp_chge;}
		}
		/// <summary>
		/// func_sound is an int stored apart from the three sound command strings; setting one
		/// never changes the others.
		/// </summary>
		private int _func_sound;
		public int func_sound
		{
			set{ _func_sound=value;}
			get{return _func_sound;}
		}
		private string _sound_cmd1;
		public string sound_cmd1
		{
			set{ _sound_cmd1=value;}
			get{return _sound_cmd1;}
		}
		private string _sound_cmd2;
		public string sound_cmd2
		{
			set{ _sound_cmd2=value;}
			get{return _sound_cmd2;}
		}
		private string _sound_cmd3;
		public string sound_cmd3
		{
			set{ _sound_cmd3=value;}
			get{return _sound_cmd3;}
		}
		#endregion Model
	}
}
