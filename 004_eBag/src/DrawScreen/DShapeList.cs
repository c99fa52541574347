/*
 * Keeps shapes in its own DrawCollection instead of the inherited list; the new Count, Clear and
 * RemoveAt all act on that collection.
 */
using System;
using System.Collections;
using System.Drawing;

namespace eBag.DrawScreen
{
	public class DShapeList : CollectionBase
	{
		private readonly DrawCollection _wholeList = new DrawCollection();

		public DrawCollection WholeList => this._wholeList;

		public new int Count => this._wholeList.Count;

		public new void Clear()
		{
			this._wholeList.Clear();
		}

		public void Add(DShape d)
		{
			this._wholeList.Add(d);
		}

		public new void RemoveAt(int i)
		{
			this._wholeList.RemoveAt(i);
		}

		public DShape this[int newshapeIndex]
		{
			get
			{
				return this._wholeList[newshapeIndex];
			}
			set
			{
				this._wholeList[newshapeIndex] = value;
			}
		}

		public void DrawList(Graphics g)
		{
			if (this._wholeList.Count == 0)
			{
				return;
			}
			// Shapes draw in list order, so later ones paint over earlier ones.
			foreach (DShape d in this._wholeList)
			{
				d.Draw(g);
			}
		}

		public DShape GetShape(int x, int y)
		{
			if (this._wholeList.Count == 0)
			{
				return null;
			}
			foreach (DShape d in this._wholeList)
			{
				// Returns the first match in list order; shapes that never set Bounding keep an
				// empty rectangle, which contains no point.
				if (d.Bounding.Contains(x, y))
				{
					return d;
				}
			}
			return null;
		}
	}
}
