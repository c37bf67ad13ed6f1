/*
 * Carries one operand of a condition. TypeNo and CodeNo hold the queried category and content, and
 * SourceStr keeps the original text. IsQty and IsAmt mark a quantity or an amount category, and
 * IsN set to false means the content is a number.
 */
namespace iShop4POS.MODEL
{
    /// <summary>
    /// 参数实体类
    /// </summary>
    public class ParmModel
    {
        public ParmModel() { }


        private string _typeNo = string.Empty;
        ///<summary>
        ///查询类别
        ///</summary>
        public string TypeNo
        {
            get { return _typeNo; }
            set { _typeNo = value; }
        }
        private string _codeNo = string.Empty;
        ///<summary>
        ///查询内容
        ///</summary>
        public string CodeNo
        {
            get { return _codeNo; }
            set { _codeNo = value; }
        }
        private bool _isQty = false;
        ///<summary>
        ///true查询类别为数量
        ///</summary>
        public bool IsQty
        {
            get { return _isQty; }
            set { _isQty = value; }
        }
        /// <summary>
        /// This field has no initializer, but a bool field defaults to false. All three flags
        /// therefore start false, and a new ParmModel reads as numeric content that is neither a
        /// quantity nor an amount.
        /// </summary>
        private bool _isAmt;
        ///<summary>
        ///true查询类别金额
        ///</summary>
        public bool IsAmt
        {
            get { return _isAmt; }
            set { _isAmt = value; }
        }
        private bool _isN = false;
        ///<summary>
        ///false查询内容为数值
        ///</summary>
        public bool IsN
        {
            get { return _isN; }
            set { _isN = value; }
        }
        private string _sourceStr = string.Empty;
        /// <summary>
        /// 原始语句
        /// </summary>
        public string SourceStr
        {
            get { return _sourceStr; }
            set { _sourceStr = value; }
        }
    }
}
