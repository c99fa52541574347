// Stand-in for the HZH_Controls WinForms control library (namespace HZH_Controls.Controls), which
// no package serves, with the item types the geometric board and its material page use. Only the
// members eBag calls, as plain working WinForms controls: a list of item controls, a menu and a
// pager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace HZH_Controls.Controls
{
    /// <summary>
    /// Shows one item control of ItemType per entry of DataSource, or of the current page of Page.
    /// A click selects the item (IsMultiple: toggles it), updates SelectedSource and raises
    /// SelectedItemEvent with the item as sender.
    /// </summary>
    public class UCListView : UserControl
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
        private object dataSource;
        private Type itemType = typeof(UCListViewItem);
        private UCPagerControl2 page;

        public event EventHandler SelectedItemEvent;

        public UCListView()
        {
            Controls.Add(panel);
        }

        public Type ItemType
        {
            get { return itemType; }
            set
            {
                itemType = value;
                reload();
            }
        }

        public bool IsMultiple { get; set; }

        public List<object> SelectedSource { get; set; } = new List<object>();

        /// <summary>
        /// An IList of the entries to show
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                reload();
            }
        }

        /// <summary>
        /// A pager docked under the list; the list shows the pager's current page.
        /// </summary>
        public UCPagerControl2 Page
        {
            get { return page; }
            set
            {
                if (page != null)
                {
                    page.ShowSourceChanged -= page_ShowSourceChanged;
                    Controls.Remove(page);
                }
                page = value;
                if (page != null)
                {
                    page.Dock = DockStyle.Bottom;
                    Controls.Add(page);
                    page.ShowSourceChanged += page_ShowSourceChanged;
                    DataSource = page.GetCurrentSource();
                }
            }
        }

        private void page_ShowSourceChanged(object sender, EventArgs e)
        {
            DataSource = page.GetCurrentSource();
        }

        private void reload()
        {
            foreach (Control old in panel.Controls.Cast<Control>().ToList())
            {
                old.Dispose();
            }
            SelectedSource = new List<object>();
            IList list = dataSource as IList;
            if (list == null)
            {
                return;
            }
            panel.SuspendLayout();
            for (int i = 0; i < list.Count; i++)
            {
                UCListViewItem item = (UCListViewItem)Activator.CreateInstance(itemType);
                item.Index = i;
                item.DataSource = list[i];
                item.SelectedItemEvent += item_SelectedItemEvent;
                panel.Controls.Add(item);
            }
            panel.ResumeLayout();
        }

        private void item_SelectedItemEvent(object sender, EventArgs e)
        {
            UCListViewItem item = (UCListViewItem)sender;
            List<UCListViewItem> items = panel.Controls.OfType<UCListViewItem>().ToList();
            if (IsMultiple)
            {
                item.SetSelected(!item.IsSelected);
            }
            else
            {
                foreach (UCListViewItem other in items)
                {
                    other.SetSelected(other == item);
                }
            }
            SelectedSource = items.Where(i => i.IsSelected).Select(i => i.DataSource).ToList();
            SelectedItemEvent?.Invoke(item, e);
        }
    }
}
