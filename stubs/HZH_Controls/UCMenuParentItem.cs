// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
namespace HZH_Controls.Controls
{
    public class UCMenuParentItem : UCMenuItemBase
    {
        public UCMenuParentItem() : base(12, 44)
        {
        }
    }
}
