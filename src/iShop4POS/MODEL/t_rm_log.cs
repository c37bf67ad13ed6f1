/*
 * Represents one log record as a plain data object. Its PascalCase properties pass values straight
 * through to private fields. Because the class is marked Serializable, field-based serializers
 * copy the private fields by name, so renaming a field can break reading data saved under the old
 * name.
 */
using System;
namespace iShop4POS.MODEL
{
    //Table:t_rm_log     Columns:flow_id,shift_no,cashier_id,cashier_name,oper_date,cash_no,flow_no,record_type,record_descrip,other1,com_flag
    [Serializable]
    public class t_rm_log
    {
        public t_rm_log()
        { }
        #region Model
        /// <summary>
        /// Flow_id is a non-nullable decimal, so a new instance reports 0 until it is assigned.
        /// </summary>
        private decimal _flow_id;
        private string _shift_no;
        private string _cashier_id;
        private string _cashier_name;
        /// <summary>
        /// The date is nullable, so null can mark a record that has no operation time. The string
        /// fields also default to null.
        /// </summary>
        private DateTime? _oper_date;
        private string _cash_no;
        private string _flow_no;
        private string _record_type;
        private string _record_descrip;
        private string _other1;
        /// <summary>
        /// Com_flag is a nullable char, so a new record carries null and not '\0' until it is set.
        /// </summary>
        private char? _com_flag;
        public decimal Flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        public string Shift_no
        {
            set { _shift_no = value; }
            get { return _shift_no; }
        }
        public string Cashier_id
        {
            set { _cashier_id = value; }
            get { return _cashier_id; }
        }
        public string Cashier_name
        {
            set { _cashier_name = value; }
            get { return _cashier_name; }
        }
        public DateTime? Oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public string Cash_no
        {
            set { _cash_no = value; }
            get { return _cash_no; }
        }
        public string Flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        public string Record_type
        {
            set { _record_type = value; }
            get { return _record_type; }
        }
        public string Record_descrip
        {
            set { _record_descrip = value; }
            get { return _record_descrip; }
        }
        public string Other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        public char? Com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        #endregion Model
    }
}
