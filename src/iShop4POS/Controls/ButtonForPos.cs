/*
 * A touch-screen button drawn on ButtonEx's rounded body with its own base colour. Every property
 * setter invalidates, so a change redraws at once. When IsItem is set and MyUpText is non-empty, a
 * small top line is drawn first and the main text is centred in the space below it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 触摸屏按钮：在 BaseColor 底色上，中间画 MyText（未设时画 Text），商品按钮在上方小字画 MyUpText。
    /// </summary>
    public class ButtonForPos : ButtonEx
    {
        #region 字段

        private Color _baseColor = Color.FromArgb(232, 232, 234);
        private bool _isItem;
        private string _myText;
        private string _myUpText;

        #endregion

        #region 构造

        /// <summary>
        /// 触摸按钮不取焦点，键盘输入始终由主窗体处理
        /// </summary>
        public ButtonForPos()
        {
            // Both constructors switch off Selectable, so the focus look in PaintBody is not
            // reached through these buttons.
            SetStyle(ControlStyles.Selectable, false);
        }

        public ButtonForPos(System.ComponentModel.IContainer container) : base(container)
        {
            SetStyle(ControlStyles.Selectable, false);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 底色
        /// </summary>
        public Color BaseColor
        {
            get { return _baseColor; }
            set { _baseColor = value; Invalidate(); }
        }

        /// <summary>
        /// 是否商品按钮（商品按钮显示 MyUpText）
        /// </summary>
        public bool IsItem
        {
            get { return _isItem; }
            set { _isItem = value; Invalidate(); }
        }

        /// <summary>
        /// 中间的文字
        /// </summary>
        public string MyText
        {
            get { return _myText; }
            set { _myText = value; Invalidate(); }
        }

        /// <summary>
        /// 上方的小字（如商品编码）
        /// </summary>
        public string MyUpText
        {
            get { return _myUpText; }
            set { _myUpText = value; Invalidate(); }
        }

        #endregion

        #region 绘制

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintBody(e.Graphics, _baseColor);

            // Unlike ButtonEx, text here uses ForeColor while enabled.
            Color textColor = Enabled ? ForeColor : SystemColors.GrayText;
            Rectangle rect = ClientRectangle;
            if (_isItem && !string.IsNullOrEmpty(_myUpText))
            {
                // The 8-point font uses the button's font family and is disposed once the top line
                // is drawn.
                using (Font upFont = new Font(Font.FontFamily, 8f))
                {
                    // The top line is inset 3 pixels at the sides and 2 from the top, and is one
                    // line of the small font high.
                    Rectangle upRect = new Rectangle(3, 2, Width - 6, upFont.Height);
                    TextRenderer.DrawText(e.Graphics, _myUpText, upFont, upRect, textColor,
                        TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis);
                    // The main text area starts below the top line and takes the remaining height.
                    rect = new Rectangle(0, upRect.Bottom, Width, Height - upRect.Bottom);
                }
            }
            // A null MyText falls back to Text; an empty MyText draws nothing.
            TextRenderer.DrawText(e.Graphics, _myText ?? Text, Font, rect, textColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        #endregion
    }
}
