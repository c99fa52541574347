/*
 * Adds to the partial GeometricBoard form a delegate type for void methods taking one string.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

namespace eBag.GeometricDrawing
{
    public partial class GeometricBoard : System.Windows.Forms.Form
    {
        public delegate void MaterialDelegateMeth(string msg);
    }
}
