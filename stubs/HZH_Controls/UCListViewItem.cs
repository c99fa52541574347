// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HZH_Controls.Controls
{
    /// <summary>
    /// An entry of a UCListView: a picture when the entry is an Image, else its text. Selection
    /// shows as a coloured border.
    /// </summary>
    public class UCListViewItem : UserControl
    {
        private object dataSource;

        protected readonly Label label = new Label
        {
            Dock = DockStyle.Fill,
            TextAlign = ContentAlignment.MiddleCenter,
            BackColor = Color.White,
            BackgroundImageLayout = ImageLayout.Zoom
        };

        /// <summary>
        /// Raised when the item is clicked; the list then selects it
        /// </summary>
        public event EventHandler SelectedItemEvent;

        public UCListViewItem()
        {
            Size = new Size(100, 100);
            Margin = new Padding(5);
            BackColor = Color.White;
            Controls.Add(label);
            label.Click += (s, e) => SelectedItemEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Position of the entry in the list's DataSource
        /// </summary>
        public int Index { get; set; }

        public bool IsSelected { get; private set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                ShowData(value);
            }
        }

        protected virtual void ShowData(object data)
        {
            Image image = data as Image;
            label.BackgroundImage = image;
            label.Text = image == null && data != null ? data.ToString() : "";
        }

        public void SetSelected(bool selected)
        {
            IsSelected = selected;
            BackColor = selected ? Color.FromArgb(255, 77, 59) : Color.White;
            Padding = new Padding(selected ? 3 : 0);
        }
    }
}
