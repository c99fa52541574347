// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
using System;

namespace HZH_Controls.Controls
{
    /// <summary>
    /// An entry of the subject list: shows F_subject_name and keeps F_subject_id in m_subscript.
    /// </summary>
    public class UCListSubjectItem : UCListViewItem
    {
        public int m_subscript;

        protected override void ShowData(object data)
        {
            m_subscript = Convert.ToInt32(DataMember.Of(data, "F_subject_id") ?? 0);
            label.Text = Convert.ToString(DataMember.Of(data, "F_subject_name"));
        }
    }
}
