/*
 * Turns two corner points, dragged in any direction, into a positive-size bounding rectangle and
 * outlines an ellipse inside it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.DrawScreen
{
	public class DHollowEllipse : DShape
	{
		public DHollowEllipse(Point[] p, Color penColor, float penWidth)
		{
			this.Pointchange(p);
			this.PenColor = penColor;
			this.PenWidth = penWidth;
		}

		public override void Pointchange(Point[] p)
		{
			// With fewer than two points Bounding keeps its previous value; any points after the
			// second are ignored.
			if (p.Length < 2)
			{
				return;
			}
			// Example: (50,40) to (10,90) gives width -40 and height 50, so the third branch
			// yields Rectangle(10,40,40,50).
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
				g.DrawEllipse(pen, base.Bounding);
			}
		}
	}
}
