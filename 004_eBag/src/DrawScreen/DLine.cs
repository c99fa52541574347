/*
 * Draws a solid straight line between two stored points with the stored pen color and width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.DrawScreen
{
	public class DLine : DShape
	{
		private PointF _startPoint;
		private PointF _endpPoint;

		public DLine(Color penColor, float penWidth, PointF startPoint, PointF endPoint)
		{
			this._startPoint = startPoint;
			this._endpPoint = endPoint;
			this.PenColor = penColor;
			this.PenWidth = penWidth;
		}

		public override void Pointchange(Point[] p)
		{
		}

		public override void Draw(Graphics g)
		{
			// A point is empty only when X and Y are both zero, so a line touching the origin is
			// skipped.
			if (this._startPoint.IsEmpty || this._endpPoint.IsEmpty)
			{
				return;
			}
			using (Pen pen = new Pen(this.PenColor, this.PenWidth))
			{
				g.DrawLine(pen, this._startPoint, this._endpPoint);
			}
		}
	}
}
