using System.Drawing;

namespace eBag.DrawScreen
{
    /// <summary>
    /// A shape whose inside is painted with a brush colour.
    /// </summary>
    public interface IFillable
    {
        void Fill(Graphics g);

        Color FillBrushColor { get; set; }
    }
}
