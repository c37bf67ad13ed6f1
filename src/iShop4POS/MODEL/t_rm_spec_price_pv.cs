/*
 * Holds a smaller, serializable set of item pricing fields where every value except the strings is
 * non-nullable, so unset prices and quantities read 0 and unset dates read DateTime.MinValue.
 */
using System;
namespace iShop4POS.MODEL
{
	/// <summary>
	/// Under formatters that honour this attribute, the private fields rather than the properties
	/// are serialized, so renaming a field changes the stored form.
	/// </summary>
	[Serializable]
	public class t_rm_spec_price_pv
	{
		private string _item_no;
		private decimal _old_price;
		private decimal _spe_price;
		private decimal _limited_qty;
		private DateTime _start_date;
		private DateTime _end_date;
		private string _Other1;

		public string item_no
		{
			set { _item_no = value; }
			get { return _item_no; }
		}
		public decimal old_price
		{
			set { _old_price = value; }
			get { return _old_price; }
		}
		public decimal spe_price
		{
			set { _spe_price = value; }
			get { return _spe_price; }
		}
		public decimal limited_qty
		{
			set { _limited_qty = value; }
			get { return _limited_qty; }
		}
		public DateTime start_date
		{
			set { _start_date = value; }
			get { return _start_date; }
		}
		public DateTime end_date
		{
			set { _end_date = value; }
			get { return _end_date; }
		}
        public string Other1
        {
            set { _Other1 = value; }
            get { return _Other1; }
        }
		public t_rm_spec_price_pv()
		{}
	}
}
