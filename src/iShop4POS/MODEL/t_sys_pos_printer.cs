/*
 * Describes one receipt printer: serial-port line settings plus printer-specific values such as
 * type, delay and the init, big and cut command strings. All members are plain get/set pairs with
 * no validation, so unassigned ints read 0 and strings read null.
 */
using System;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_sys_pos_printer:小票打印机(t_sys_pos_printer)
	/// </summary>
	[Serializable]
	public class t_sys_pos_printer
	{
		#region Model
		/// <summary>
		/// The first ten members have the same names and types as those of t_sys_pos_display, but
		/// the two classes are unrelated types, so code written for one cannot take the other
		/// without copying fields.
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
		private string _printer_hz;
		public string printer_hz
		{
			set{ _printer_hz=value;}
			get{return _printer_hz;}
		}
		private int _printer_type;
		public int printer_type
		{
			set{ _printer_type=value;}
			get{return _printer_type;}
		}
		/// <summary>
		/// printer_delay is a bare int with no unit attached in this class; 0 is both the
		/// unassigned default and an accepted value, so the two cannot be told apart.
		/// </summary>
		private int _printer_delay;
		public int printer_delay
		{
			set{ _printer_delay=value;}
			get{return _printer_delay;}
		}
		private string _printer_init;
		public string printer_init
		{
			set{ _printer_init=value;}
			get{return _printer_init;}
		}
		private string _printer_big;
		public string printer_big
		{
			set{ _printer_big=value;}
			get{return _printer_big;}
		}
		private string _printer_cut;
		public string printer_cut
		{
			set{ _printer_cut=value;}
			get{return _printer_cut;}
		}
		#endregion Model
	}
}
