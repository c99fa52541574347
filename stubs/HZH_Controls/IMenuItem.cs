// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
using System;

namespace HZH_Controls.Controls
{
    /// <summary>
    /// An entry control of a UCMenu
    /// </summary>
    public interface IMenuItem
    {
        /// <summary>
        /// Raised when the entry is clicked, with the entry as sender
        /// </summary>
        event EventHandler SelectedItem;

        MenuItemEntity DataSource { get; set; }

        void SetSelectedStyle(bool selected);
    }
}
