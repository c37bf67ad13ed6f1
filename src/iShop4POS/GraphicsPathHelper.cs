/*
 * Builds GraphicsPath outlines of rectangles with rounded corners on all sides, on one side, or on
 * none. CreatePath picks corner arcs by RoundStyle and adds straight lines where needed.
 * CloseFigure then joins the last point to the first, which draws the remaining edge.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace iShop4POS
{
	/// <summary>
	/// 画圆角矩形帮助类。
	/// </summary>
	public static class GraphicsPathHelper
	{
		/// <summary>
		/// 根据相应矩形生成相应方位的圆角GraphicsPath。
		/// </summary>
		/// <param name="rect">矩形坐标。</param>
		/// <param name="radius">园角角度。</param>
		/// <param name="style">要画的类型，有上下左右、都有、都没有等选择。</param>
		/// <param name="correction">是否像素位置修正，如果是true,框的宽度会减一个像素(内外多半个像素)，false会保留宽度(所有像素都在框内)。</param>
		/// <returns>返回圆角矩形GraphicsPath。</returns>
		public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
		{
			GraphicsPath roundRect = new GraphicsPath();
			// With correction, the right and bottom edges move in one pixel. For example, X=0,
			// Width=100 and radius=10 put the top-right arc box at x=89, so it ends at 99 instead
			// of 100.
			int cor = correction ? 1 : 0;

			switch (style)
			{
				case RoundStyle.None:
					roundRect.AddRectangle(rect);
					break;
				case RoundStyle.All:
					// AddArc takes radius as the width and height of the arc's bounding box, so
					// the curve's true radius is half of it. Angles run clockwise from the
					// positive x-axis, so 180 through 270 is the top-left corner.
					roundRect.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
					roundRect.AddArc(rect.Right - radius - cor, rect.Y, radius, radius, 270, 90);
					roundRect.AddArc(rect.Right - radius - cor, rect.Bottom - radius - cor, radius, radius, 0, 90);
					roundRect.AddArc(rect.X, rect.Bottom - radius - cor, radius, radius, 90, 90);
					break;
				case RoundStyle.Left:
					roundRect.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
					roundRect.AddLine(rect.Right - cor, rect.Y, rect.Right - cor, rect.Bottom - cor);
					roundRect.AddArc(rect.X, rect.Bottom - radius - cor, radius, radius, 90, 90);
					break;
				case RoundStyle.Right:
					roundRect.AddArc(rect.Right - radius - cor, rect.Y, radius, radius, 270, 90);
					roundRect.AddArc(rect.Right - radius - cor, rect.Bottom - radius - cor, radius, radius, 0, 90);
					roundRect.AddLine(rect.X, rect.Bottom - cor, rect.X, rect.Y);
					break;
				case RoundStyle.Top:
					roundRect.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
					roundRect.AddArc(rect.Right - radius - cor, rect.Y, radius, radius, 270, 90);
					roundRect.AddLine(rect.Right - cor, rect.Bottom - cor, rect.X, rect.Bottom - cor);
					break;
				case RoundStyle.Bottom:
					roundRect.AddArc(rect.Right - radius - cor, rect.Bottom - radius - cor, radius, radius, 0, 90);
					roundRect.AddArc(rect.X, rect.Bottom - radius - cor, radius, radius, 90, 90);
					roundRect.AddLine(rect.X, rect.Y, rect.Right - cor, rect.Y);
					break;
			}

			roundRect.CloseFigure();
			return roundRect;
		}
	}
}
