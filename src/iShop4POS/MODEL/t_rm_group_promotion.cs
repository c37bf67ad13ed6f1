/*
 * Serializable row model holding an item_no together with its sort_no, spe_price, sale_qty and
 * sheet_no. It only stores values and has no behaviour of its own.
 */
using System;
using System.Data.SQLite;

namespace iShop4POS.MODEL
{
	/// <summary>
	/// t_rm_group_promotion
	/// </summary>
    [Serializable]
	public class t_rm_group_promotion
	{
        public t_rm_group_promotion()
		{}

        private string _item_no;
        private string _sort_no;
        /// <summary>
        /// The decimal fields default to 0 and the string fields to null, so an unset spe_price or
        /// sale_qty reads as 0 and not as missing.
        /// </summary>
        private decimal _spe_price;
        private decimal _sale_qty;
        private string _sheet_no;

        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        public string sort_no
        {
            set { _sort_no = value; }
            get { return _sort_no; }
        }
        public decimal spe_price
        {
            set { _spe_price = value; }
            get { return _spe_price; }
        }
        public decimal sale_qty
        {
            set { _sale_qty = value; }
            get { return _sale_qty; }
        }
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
	}
}
