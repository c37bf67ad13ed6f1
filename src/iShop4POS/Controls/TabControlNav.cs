/*
 * A tab control that paints its own tab headers. OwnerDrawFixed makes the control raise OnDrawItem
 * for each tab, which fills the selected tab blue-grey and the others with the system control
 * colour, then centres the page title. The base call afterwards still raises DrawItem for any
 * subscribers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 设置窗口的页签控件：自画页签，选中页签高亮。
    /// </summary>
    public class TabControlNav : TabControl
    {
        public TabControlNav()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public TabControlNav(IContainer container) : this()
        {
            container.Add(this);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool selected = e.Index == SelectedIndex;
            Color back = selected ? Color.FromArgb(200, 214, 232) : SystemColors.Control;
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }
}
