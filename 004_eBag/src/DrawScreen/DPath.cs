/*
 * Strokes a stored GraphicsPath with a round, anti-aliased pen.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.DrawScreen
{
	public class DPath : DShape
	{
		/// <summary>
		/// The path object is held by reference, so changes the caller makes to it appear on the
		/// next Draw.
		/// </summary>
		public GraphicsPath Path;

		public DPath(GraphicsPath path, Color penColor, float penWidth)
		{
			this.Path = path;
			this.PenColor = penColor;
			this.PenWidth = penWidth;
		}

		public override void Pointchange(Point[] p)
		{
		}

		public override GraphicsPath PathChange(GraphicsPath path, bool pick)
		{
			// With pick true the current path is returned unchanged; otherwise the argument
			// replaces it and null is returned.
			if (pick)
			{
				return this.Path;
			}
			this.Path = path;
			return null;
		}

		public override void Draw(Graphics g)
		{
			if (this.Path == null)
			{
				return;
			}
			using (Pen myPen = new Pen(this.PenColor, this.PenWidth))
			{
				myPen.StartCap = LineCap.Round;
				myPen.EndCap = LineCap.Round;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				myPen.LineJoin = LineJoin.Round;
				g.DrawPath(myPen, this.Path);
			}
		}

		public GraphicsPath MousePath => this.Path;
	}
}
