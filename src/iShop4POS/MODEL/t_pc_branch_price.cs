/*
 * Carries one branch price row as a plain data object. Each property passes its value straight to
 * and from a private field, with no validation or conversion.
 */
namespace iShop4POS.MODEL
{
    //Table:t_pc_branch_price     Columns:branch_no,item_no,price,base_price,sale_price,vip_price,com_flag
    public class t_pc_branch_price
    {
        public t_pc_branch_price()
        { }
        #region Model
        private string _branch_no;
        private string _item_no;
        /// <summary>
        /// The four price fields are nullable decimals, so an unset price is null rather than 0,
        /// and callers must check HasValue before doing arithmetic.
        /// </summary>
        private decimal? _price;
        private decimal? _base_price;
        private decimal? _sale_price;
        private decimal? _vip_price;
        /// <summary>
        /// com_flag is a string here, whereas t_rm_log stores its column of the same name as a
        /// nullable char.
        /// </summary>
        private string _com_flag;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        public decimal? price
        {
            set { _price = value; }
            get { return _price; }
        }
        public decimal? base_price
        {
            set { _base_price = value; }
            get { return _base_price; }
        }
        public decimal? sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        public decimal? vip_price
        {
            set { _vip_price = value; }
            get { return _vip_price; }
        }
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        #endregion Model
    }
}
