/*
 * Paints a stored image with its top-left corner at a stored point, and draws nothing when no
 * image was given.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.DrawScreen
{
	public class DEraser : DShape
	{
		protected Image Region;

		protected Point Location;

		public DEraser(Point p, Image region)
		{
			this.Location = p;
			this.Region = region;
		}

		public override void Pointchange(Point[] p)
		{
		}

		public override void Draw(Graphics g)
		{
			if (this.Region != null)
			{
				g.DrawImage(this.Region, this.Location.X, this.Location.Y);
			}
		}
	}
}
