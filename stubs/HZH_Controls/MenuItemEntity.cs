// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
using System.Collections.Generic;

namespace HZH_Controls.Controls
{
    /// <summary>
    /// One menu entry; Childrens are the entries under a parent.
    /// </summary>
    public class MenuItemEntity
    {
        public string Key { get; set; }

        public string Text { get; set; }

        public object DataSource { get; set; }

        public List<MenuItemEntity> Childrens { get; set; }
    }
}
