/*
 * A TextBox that carries an integer TextType for other code to read. The container constructor
 * adds the box to the given component container.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 文本框，带输入类型 TextType（金额框、会员号框设为 2）。
    /// </summary>
    public class TextBoxEx : TextBox
    {
        /// <summary>
        /// Defaults to 0.
        /// </summary>
        private int _textType;

        public TextBoxEx()
        {
        }

        public TextBoxEx(IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// 输入类型：0 文字（默认），2 数字。只记录类型，输入的检查由各窗口的 KeyPress 处理。
        /// </summary>
        public int TextType
        {
            get { return _textType; }
            set { _textType = value; }
        }
    }
}
