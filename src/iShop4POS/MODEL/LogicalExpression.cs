/*
 * Holds one condition of a query expression. ParmA and ParmB are the operands joined by Operator,
 * Result holds a ParmModel value, and LogicaFlag is a free string flag. IsAnd says whether the
 * condition joins the others by AND or by OR, and CommandName names the table column it applies
 * to.
 */
namespace iShop4POS.MODEL
{
    public class LogicalExpression
    {
        public LogicalExpression() { }
        /// <summary>
        /// Result, ParmA and ParmB start as null, while the string members start empty, so reading
        /// an operand that was never set gives null.
        /// </summary>
        private ParmModel _result;
        /// <summary>
        /// 运算值
        /// </summary>
        public ParmModel Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private string _logicaFlag=string.Empty;
        /// <summary>
        /// 逻辑标识
        /// </summary>
        public string LogicaFlag
        {
            get { return _logicaFlag; }
            set { _logicaFlag = value; }
        }

        private string _operator = string.Empty;
        /// <summary>
        /// 运算符
        /// </summary>
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }
        private ParmModel _parmA;
        /// <summary>
        /// 运算参数A
        /// </summary>
        public ParmModel ParmA
        {
            get { return _parmA; }
            set { _parmA = value; }
        }
        private ParmModel _parmB;
        /// <summary>
        /// 运算参数B
        /// </summary>
        public ParmModel ParmB
        {
            get { return _parmB; }
            set { _parmB = value; }
        }
        /// <summary>
        /// Because the default is true, a new condition combines by AND unless IsAnd is set to
        /// false.
        /// </summary>
        private bool _isAnd = true;
        /// <summary>
        /// 查询条件逻辑True为AND,False为OR
        /// </summary>
        public bool IsAnd
        {
            get { return _isAnd; }
            set { _isAnd = value; }
        }
        private string _commandName=string.Empty;
        /// <summary>
        /// 对应查询表字段名称
        /// </summary>
        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }
    }
   
}
