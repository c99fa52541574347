/*
 * Draws a dashed straight line between two stored points with the stored pen color and width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.DrawScreen
{
	public class DDotline : DShape
	{
		private PointF _startPoint;
		private PointF _endpPoint;

		public DDotline(Color penColor, float penWidth, PointF startPoint, PointF endPoint)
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
			// PointF.IsEmpty is true when both coordinates are zero, so an endpoint at the origin
			// suppresses drawing.
			if (this._startPoint.IsEmpty || this._endpPoint.IsEmpty)
			{
				return;
			}
			using (Pen pen = new Pen(this.PenColor, this.PenWidth))
			{
				pen.DashStyle = DashStyle.Dash;
				// Pattern values are multiples of the pen width: with width 3 this gives 12-pixel
				// dashes and 6-pixel gaps.
				pen.DashPattern = new float[2]
				{
					4f,
					2f
				};
				g.DrawLine(pen, this._startPoint, this._endpPoint);
			}
		}
	}
}
