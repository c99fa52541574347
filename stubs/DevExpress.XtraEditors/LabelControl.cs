// Stand-in for DevExpress.XtraEditors.LabelControl (DevExpress WinForms editors, not served as a
// package): a WinForms label whose Appearance font and colour are the label's own.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        public LabelControl()
        {
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
    }
}
