// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace HZH_Controls.Controls
{
    /// <summary>
    /// A two-level menu: parent entries of ParentItemType, under an open parent its Childrens of
    /// ChildrenItemType. A click on a parent opens or closes it; any click selects the entry and
    /// raises SelectedItem with the entry control (IMenuItem) as sender. IsShowFirstItem opens
    /// the first parent when DataSource is set. The item styles are property values set on each
    /// entry control.
    /// </summary>
    public class UCMenu : UserControl
    {
        private readonly HashSet<MenuItemEntity> opened = new HashSet<MenuItemEntity>();
        private List<MenuItemEntity> dataSource;
        private MenuItemEntity selected;

        public event EventHandler SelectedItem;

        public MenuStyle MenuStyle { get; set; }

        public Type ParentItemType { get; set; } = typeof(UCMenuParentItem);

        public Type ChildrenItemType { get; set; } = typeof(UCMenuChildrenItem);

        public Dictionary<string, object> ParentItemStyles { get; set; }

        public Dictionary<string, object> ChildrenItemStyles { get; set; }

        public bool IsShowFirstItem { get; set; }

        public List<MenuItemEntity> DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                opened.Clear();
                selected = null;
                if (IsShowFirstItem && value != null && value.Count > 0)
                {
                    opened.Add(value[0]);
                }
                reload();
            }
        }

        private void reload()
        {
            SuspendLayout();
            foreach (Control old in Controls.Cast<Control>().ToList())
            {
                old.Dispose();
            }
            int y = 0;
            foreach (MenuItemEntity parent in dataSource ?? new List<MenuItemEntity>())
            {
                y = add(ParentItemType, ParentItemStyles, parent, y);
                if (parent.Childrens != null && opened.Contains(parent))
                {
                    foreach (MenuItemEntity child in parent.Childrens)
                    {
                        y = add(ChildrenItemType, ChildrenItemStyles, child, y);
                    }
                }
            }
            ResumeLayout();
        }

        private int add(Type type, Dictionary<string, object> styles, MenuItemEntity entity, int y)
        {
            IMenuItem item = (IMenuItem)Activator.CreateInstance(type);
            Control control = (Control)item;
            item.DataSource = entity;
            foreach (KeyValuePair<string, object> style in styles ?? new Dictionary<string, object>())
            {
                type.GetProperty(style.Key)?.SetValue(item, style.Value);
            }
            item.SetSelectedStyle(entity == selected);
            control.SetBounds(0, y, ClientSize.Width, control.Height);
            control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            item.SelectedItem += item_SelectedItem;
            Controls.Add(control);
            return y + control.Height;
        }

        private void item_SelectedItem(object sender, EventArgs e)
        {
            MenuItemEntity entity = ((IMenuItem)sender).DataSource;
            if (entity.Childrens != null && entity.Childrens.Count > 0 && !opened.Remove(entity))
            {
                if (MenuStyle == MenuStyle.Fill)
                {
                    opened.Clear();
                }
                opened.Add(entity);
            }
            selected = entity;
            SelectedItem?.Invoke(sender, e);
            // The entries are rebuilt once the click that raised this is over.
            if (IsHandleCreated)
            {
                BeginInvoke((Action)reload);
            }
            else
            {
                reload();
            }
        }
    }
}
