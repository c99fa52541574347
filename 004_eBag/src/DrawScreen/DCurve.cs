/*
 * Strokes a smooth curve through stored points with a round pen, clipped to a stored rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.DrawScreen
{
	public class DCurve : DShape
	{
		private Point[] Points;
		private Rectangle refreshRect;

		public DCurve(Point[] points, Color penColor, float penWidth, Rectangle refreshRect)
		{
			this.Points = points;
			this.PenColor = penColor;
			this.PenWidth = penWidth;
			this.refreshRect = refreshRect;
		}

		public override void Pointchange(Point[] p)
		{
		}

		public override GraphicsPath PathChange(GraphicsPath path, bool pick)
		{
			return null;
		}

		public override void Draw(Graphics g)
		{
			if (this.Points == null)
			{
				return;
			}
			// The clip, smoothing and compositing settings stay on g after Draw returns, so later
			// drawing with the same Graphics inherits them.
			g.SetClip(this.refreshRect);
			using (Pen myPen = new Pen(this.PenColor, this.PenWidth))
			{
				myPen.StartCap = LineCap.Round;
				myPen.EndCap = LineCap.Round;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				// Only the named Transparent color matches here; SourceCopy then overwrites pixels
				// with transparency instead of blending over them.
				if (this.PenColor == Color.Transparent)
				{
					g.CompositingMode = CompositingMode.SourceCopy;
				}
				else
				{
					g.CompositingMode = CompositingMode.SourceOver;
				}
				myPen.LineJoin = LineJoin.Round;
				g.DrawCurve(myPen, this.Points);
			}
		}
	}
}
