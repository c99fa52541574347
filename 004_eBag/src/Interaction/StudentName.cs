/*
 * Write-only properties set the text of a WinForms tile's two labels: LastName fills the large top
 * label and FullName the bottom one.
 */
using System.Windows.Forms;

namespace eBag.Interaction
{
    public partial class StudentName : UserControl
    {
        public StudentName()
        {
            InitializeComponent();
        }

        public string LastName
        {
            set
            {
                label1.Text = value;
            }
        }

        public string FullName
        {
            set
            {
                label2.Text = value;
            }
        }
    }
}
