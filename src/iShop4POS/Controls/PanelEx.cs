/*
 * A panel that double-buffers, repaints fully on resize and accepts a transparent BackColor. The
 * container constructor adds it to the given component container.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 双缓冲面板（背景图缩放时不闪烁）。
    /// </summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public PanelEx(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
