/*
 * A table layout panel that double-buffers and repaints fully on resize. The container constructor
 * adds it to the given component container.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 双缓冲表格布局面板（背景图缩放时不闪烁）。
    /// </summary>
    public class TableLayoutPanelEx : TableLayoutPanel
    {
        public TableLayoutPanelEx()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw, true);
        }

        public TableLayoutPanelEx(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
