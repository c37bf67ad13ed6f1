/*
 * A rounded button that paints itself. Mouse events move a private state between Normal, Hover and
 * Pressed, and every change invalidates the control so OnPaint redraws it. PaintBody picks a
 * vertical gradient from that state plus Enabled and Focused. It is internal so that derived
 * buttons, such as ButtonForPos, draw the same body under their own text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 圆角按钮：按状态（常态、悬停、按下）画渐变底色和文字。
    /// </summary>
    public class ButtonEx : Button
    {
        #region 字段

        private ControlState _state = ControlState.Normal;

        #endregion

        #region 构造

        public ButtonEx()
        {
            // UserPaint sends all drawing through OnPaint. Double buffering avoids flicker, and
            // ResizeRedraw repaints the whole face after a size change.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ButtonEx(IContainer container) : this()
        {
            container.Add(this);
        }

        #endregion

        #region 状态

        internal ControlState State
        {
            get { return _state; }
        }

        private void SetState(ControlState state)
        {
            _state = state;
            Invalidate();
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            SetState(ControlState.Hover);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            SetState(ControlState.Normal);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button shows the pressed look.
            if (e.Button == MouseButtons.Left)
                SetState(ControlState.Pressed);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release inside the button goes back to hover; a release after dragging outside
            // goes back to normal.
            SetState(ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal);
        }

        #endregion

        #region 绘制

        /// <summary>
        /// 画圆角底色和边框；按下时变暗，悬停时变亮，禁用时发灰。
        /// </summary>
        internal void PaintBody(Graphics g, Color baseColor)
        {
            Color top = ControlPaint.LightLight(baseColor);
            Color bottom = baseColor;
            // Priority is disabled, then pressed, then hover. Keyboard focus alone also gets the
            // hover look.
            if (!Enabled)
            {
                top = bottom = SystemColors.Control;
            }
            else if (_state == ControlState.Pressed)
            {
                top = ControlPaint.Dark(baseColor, 0.05f);
                bottom = ControlPaint.Light(baseColor);
            }
            else if (_state == ControlState.Hover || Focused)
            {
                bottom = ControlPaint.Light(baseColor);
            }

            Rectangle rect = new Rectangle(0, 0, Width, Height);
            // Sizes of 1 pixel or less are not painted.
            if (rect.Width <= 1 || rect.Height <= 1)
                return;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, 8, RoundStyle.All, true))
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, top, bottom, LinearGradientMode.Vertical))
            using (Pen pen = new Pen(ControlPaint.Dark(baseColor, 0.1f)))
            {
                g.FillPath(brush, path);
                g.DrawPath(pen, path);
            }
            // Smoothing is reset so the text drawn afterwards on the same Graphics is not
            // affected.
            g.SmoothingMode = SmoothingMode.Default;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base colour is fixed here, unlike ButtonForPos, which passes its own BaseColor.
            PaintBody(e.Graphics, Color.FromArgb(200, 214, 232));
            // 设计器把 ForeColor 设为 Transparent，文字用固定颜色画。
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle,
                Enabled ? Color.Black : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        #endregion
    }
}
