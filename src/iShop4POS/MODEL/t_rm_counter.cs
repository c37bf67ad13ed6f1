/*
 * Holds a counter's id and name as two plain strings, with no checks on either value.
 */
namespace iShop4POS.MODEL
{
	public class t_rm_counter
	{
		private string _counter_id;
		private string _counter_name;

		public string counter_id
		{
			set { _counter_id = value; }
			get { return _counter_id; }
		}
		public string counter_name
		{
			set { _counter_name = value; }
			get { return _counter_name; }
		}
	}
}
