// Stand-in for DevExpress.Utils.AppearanceObject, the look of a DevExpress control: see
// LabelControl.cs. Font and ForeColor are those of the control it belongs to.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        private readonly Control _owner;

        public AppearanceObject(Control owner)
        {
            _owner = owner;
        }

        public Font Font
        {
            get { return _owner.Font; }
            set { _owner.Font = value; }
        }

        public Color ForeColor
        {
            get { return _owner.ForeColor; }
            set { _owner.ForeColor = value; }
        }
    }
}
