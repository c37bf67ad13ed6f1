/*
 * Serializable record of one operator log entry with fourteen properties, each a plain get and set
 * over a private field with no checks. Strings start empty, Flow_no and Money start at 0 and
 * Oper_date at DateTime.MinValue. The nullable numbers start at 0 and the nullable chars at '0',
 * so a new instance has values rather than nulls until a caller assigns null.
 */
using System;
namespace iShop4POS.MODEL
{
    /// <summary>
    /// 实体类t_rm_operator_log
    /// </summary>
    [Serializable]
    public class t_rm_operator_log
    {
        #region Model
        private decimal _flow_no;
        /// <summary>
        /// It is not initialised, so it holds default(DateTime), which is DateTime.MinValue, until
        /// set.
        /// </summary>
        private DateTime _oper_date;
        private string _sheet_no = "";
        private string _item_no = "";
        private string _cashier_no = "";
        private string _oper_type = "";
        private decimal _money;
        private string _memo = "";
        private string _shift = "";
        private string _other1 = "";
        /// <summary>
        /// Nullable but given 0 rather than null, so a fresh entry reads as zero; callers can still
        /// assign null.
        /// </summary>
        private decimal? _num1 = 0M;
        private decimal? _price = 0M;
        /// <summary>
        /// These are characters '0', not the number 0; both flags start as '0' and can be set to
        /// null through their properties.
        /// </summary>
        private char? _process = '0';
        private char? _com_flag = '0';
        public decimal Flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        public DateTime Oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public string Sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        public string Item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        public string Cashier_no
        {
            set { _cashier_no = value; }
            get { return _cashier_no; }
        }
        public string Oper_type
        {
            set { _oper_type = value; }
            get { return _oper_type; }
        }
        public decimal Money
        {
            set { _money = value; }
            get { return _money; }
        }
        public string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        public string Shift
        {
            set { _shift = value; }
            get { return _shift; }
        }
        public string Other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        public decimal? Num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }
        public decimal? Price
        {
            set { _price = value; }
            get { return _price; }
        }
        public char? Process
        {
            set { _process = value; }
            get { return _process; }
        }
        public char? Com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        #endregion Model

    }
}
