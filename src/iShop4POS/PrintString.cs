/*
 * Holds one line of text for a receipt printer together with a large-size flag. The constructors
 * align the text to a column width through Gfunc.PrintStrAlign. The large-size constructor narrows
 * that width according to the printer type in RetailGlobal.PosPrinter.
 */
namespace iShop4POS
{
    public class PrintString
    {
        private string _prtSrt = "";
        public string PrtSrt
        {
            get { return _prtSrt; }
            set { _prtSrt = value; }
        }

        private bool _isBigSize;
        public bool IsBigSize
        {
            get { return _isBigSize; }
            set { _isBigSize = value; }
        }

        public PrintString(string strPrt, int intLen, TextAlign align)
        {
            _prtSrt = Gfunc.PrintStrAlign(strPrt, intLen, align);
        }

        /// <summary>
        /// Narrows the width for large print only when a printer is configured, truncating the
        /// result. A printer with IsWindowPrinter set divides it by 1.23, and otherwise one with
        /// _isHzPrinter set divides it by 1.8, so 40 columns become 32 or 22. Other printers, or no
        /// printer, keep intLen while IsBigSize still records true.
        /// </summary>
        public PrintString(string strPrt, int intLen, TextAlign align, bool isBigSize)
        {
            _prtSrt = Gfunc.PrintStrAlign(strPrt, intLen, align);
            _isBigSize = isBigSize;
            if (_isBigSize && RetailGlobal.PosPrinter != null)
            {
                if (RetailGlobal.PosPrinter.IsWindowPrinter)
                {
                    _prtSrt = Gfunc.PrintStrAlign(strPrt, (int)(intLen / 1.23), align);
                }
                else if (RetailGlobal.PosPrinter._isHzPrinter)
                {
                    _prtSrt = Gfunc.PrintStrAlign(strPrt, (int)(intLen / 1.8), align);
                }
            }
        }

        public PrintString(string strPrt, int intLen)
        {
            _prtSrt = Gfunc.PrintStrAlign(strPrt, intLen, TextAlign.Left);
        }

        /// <summary>
        /// Stores the text as given, without alignment or padding.
        /// </summary>
        public PrintString(string strPrt)
        {
            _prtSrt = strPrt;
        }

        public PrintString()
        {
        }
    }
}
