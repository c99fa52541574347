// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HZH_Controls.Controls
{
    /// <summary>
    /// A menu entry showing its Text, indented by level.
    /// </summary>
    public abstract class UCMenuItemBase : UserControl, IMenuItem
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private MenuItemEntity dataSource;

        public event EventHandler SelectedItem;

        protected UCMenuItemBase(int indent, int height)
        {
            Height = height;
            BackColor = Color.White;
            label.Padding = new Padding(indent, 0, 0, 0);
            Controls.Add(label);
            label.Click += (s, e) => SelectedItem?.Invoke(this, e);
        }

        public MenuItemEntity DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                label.Text = value == null ? "" : value.Text;
            }
        }

        public void SetSelectedStyle(bool selected)
        {
            label.ForeColor = selected ? Color.FromArgb(255, 77, 59) : Color.FromArgb(38, 38, 38);
        }
    }
}
