/*
 * Wraps a Graphics for TextRenderer measurements and takes ownership of it. Dispose also disposes
 * the wrapped Graphics, so callers must not use it afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 文字尺寸测量,用完 Dispose(同时释放传入的 Graphics)。
    /// </summary>
    public class TextGraphics : IDisposable
    {
        private Graphics _graphics;

        public TextGraphics(Graphics graphics)
        {
            _graphics = graphics;
        }

        /// <summary>
        /// 文字按该字体显示时的尺寸(像素)
        /// </summary>
        public Size MeasureText(string text, Font font)
        {
            // An empty proposed size and NoPadding give the unconstrained size without extra
            // padding.
            return TextRenderer.MeasureText(_graphics, text, font, Size.Empty, TextFormatFlags.NoPadding);
        }

        public void Dispose()
        {
            if (_graphics != null)
            {
                _graphics.Dispose();
                _graphics = null;
            }
        }
    }
}
