using System.Drawing;

namespace eBag.GeometricDrawing.UserData
{
    /// <summary>
    /// Drawing state a shape carries (Tools): it paints the shape from the shape's geometry.
    /// </summary>
    public interface IUserData
    {
        bool Selected { get; set; }

        double Angle { get; set; }

        /// <summary>
        /// Server path of an inserted picture, sent to the students in 投屏.json
        /// </summary>
        string WebPath { get; set; }

        /// <summary>
        /// Paints a shape of the given type into rect; sPoint and ePoint give the drag direction,
        /// startAngle and sweepAngle the arc of compasses and protractor shapes.
        /// </summary>
        void Draw(Graphics cavan, Rectangle rect, DrawType imageType, Point sPoint, Point ePoint, float startAngle = 0, float sweepAngle = 0);
    }
}
