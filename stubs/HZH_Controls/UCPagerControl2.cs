// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs. It pages through the
// entries it holds; it fetches no further pages from the server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace HZH_Controls.Controls
{
    /// <summary>
    /// Previous / next buttons and "page / pages" over DataSource, PageSize entries a page.
    /// PageCount, ParentId and SubjectId are what the server reported for the catalogue node.
    /// </summary>
    public class UCPagerControl2 : UserControl
    {
        private readonly Button btnPrevious = new Button { Text = "<", Size = new Size(40, 30), Location = new Point(0, 5) };
        private readonly Button btnNext = new Button { Text = ">", Size = new Size(40, 30), Location = new Point(130, 5) };
        private readonly Label lblPage = new Label { TextAlign = ContentAlignment.MiddleCenter, Size = new Size(90, 30), Location = new Point(40, 5) };
        private object dataSource;
        private int pageSize = 16;

        /// <summary>
        /// Raised when another page is shown; GetCurrentSource gives its entries
        /// </summary>
        public event EventHandler ShowSourceChanged;

        public UCPagerControl2(int pageCount, string parentId, string subjectId)
        {
            PageCount = pageCount;
            ParentId = parentId;
            SubjectId = subjectId;
            PageIndex = 1;
            Height = 40;
            Controls.Add(btnPrevious);
            Controls.Add(lblPage);
            Controls.Add(btnNext);
            btnPrevious.Click += (s, e) => showPage(PageIndex - 1);
            btnNext.Click += (s, e) => showPage(PageIndex + 1);
            showPage(1);
        }

        public int PageCount { get; private set; }

        public string ParentId { get; private set; }

        public string SubjectId { get; private set; }

        public int PageIndex { get; private set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                showPage(1);
            }
        }

        public int PageSize
        {
            get { return pageSize; }
            set
            {
                pageSize = value;
                showPage(1);
            }
        }

        public List<object> GetCurrentSource()
        {
            IList list = dataSource as IList ?? new object[0];
            return list.Cast<object>().Skip((PageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        private int loadedPages()
        {
            IList list = dataSource as IList;
            return list == null || list.Count == 0 ? 1 : (list.Count + pageSize - 1) / pageSize;
        }

        private void showPage(int index)
        {
            if (index < 1 || index > loadedPages())
            {
                return;
            }
            bool changed = index != PageIndex;
            PageIndex = index;
            lblPage.Text = PageIndex + " / " + Math.Max(PageCount, loadedPages());
            btnPrevious.Enabled = PageIndex > 1;
            btnNext.Enabled = PageIndex < loadedPages();
            if (changed)
            {
                ShowSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
