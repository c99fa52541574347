/*
 * Base for drawable shapes: pen settings and a bounding rectangle shared by subclasses, with Draw
 * and Pointchange left to override.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.DrawScreen
{
	public abstract class DShape
	{
		public Rectangle Bounding;

		protected Point[] Pointlist;

		protected Color PenColor;

		protected float PenWidth;

		public abstract void Draw(Graphics g);

		public abstract void Pointchange(Point[] p);

		public virtual GraphicsPath PathChange(GraphicsPath path, bool pick)
		{
			return null;
		}
	}
}
