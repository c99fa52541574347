/*
 * Fills the normalized rectangle inherited from the hollow rectangle with a solid brush; Draw
 * paints only the fill, no outline, and a changed FillBrushColor shows on the next Draw because
 * the brush is built on each call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.DrawScreen
{
	public class DFilledRectangle : DHollowRectangle, IFillable
	{
		protected Color BrushColor;

		public DFilledRectangle(Point[] p, Color penColor, float penWidth, Color brushColor)
			: base(p, penColor, penWidth)
		{
			this.BrushColor = brushColor;
		}

		public void Fill(Graphics g)
		{
			using (Brush myBrush = new SolidBrush(this.BrushColor))
			{
				g.FillRectangle(myBrush, base.Bounding);
			}
		}

		public Color FillBrushColor
		{
			get
			{
				return this.BrushColor;
			}
			set
			{
				this.BrushColor = value;
			}
		}

		public override void Draw(Graphics g)
		{
			this.Fill(g);
		}
	}
}
