/*
 * Outlines the bounding rectangle built from two corner points, reusing the ellipse's constructor
 * and pen settings.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.DrawScreen
{
	public class DHollowRectangle : DHollowEllipse
	{
		public DHollowRectangle(Point[] p, Color penColor, float penWidth)
			: base(p, penColor, penWidth)
		{
		}

		/// <summary>
		/// Same normalization as the ellipse: the smaller coordinate on each axis becomes the
		/// corner and the absolute differences become the size; the base constructor's call to
		/// Pointchange lands in this override.
		/// </summary>
		public override void Pointchange(Point[] p)
		{
			if (p.Length < 2)
			{
				return;
			}
			int width = p[1].X - p[0].X;
			int height = p[1].Y - p[0].Y;
			if (width >= 0 && height >= 0)
			{
				base.Bounding = new Rectangle(p[0].X, p[0].Y, width, height);
			}
			else if ((width >= 0) && (height < 0))
			{
				base.Bounding = new Rectangle(p[0].X, p[1].Y, width, Math.Abs(height));
			}
			else if ((width < 0) && (height >= 0))
			{
				base.Bounding = new Rectangle(p[1].X, p[0].Y, Math.Abs(width), height);
			}
			else if ((width < 0) && (height < 0))
			{
				base.Bounding = new Rectangle(p[1].X, p[1].Y, Math.Abs(width), Math.Abs(height));
			}
		}

		public override void Draw(Graphics g)
		{
			using (Pen pen = new Pen(this.PenColor, this.PenWidth))
			{
				g.DrawRectangle(pen, base.Bounding);
			}
		}
	}
}
