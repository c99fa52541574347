// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
namespace HZH_Controls.Controls
{
    public class UCMenuChildrenItem : UCMenuItemBase
    {
        public UCMenuChildrenItem() : base(32, 36)
        {
        }
    }
}
