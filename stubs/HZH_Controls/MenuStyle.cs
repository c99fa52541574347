// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
namespace HZH_Controls.Controls
{
    /// <summary>
    /// Fill: opening a parent entry closes the others. Child: parents open and close on their own.
    /// </summary>
    public enum MenuStyle
    {
        Fill,
        Child
    }
}
