// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
namespace HZH_Controls.Controls
{
    /// <summary>
    /// An entry of the material list; DataSource is the material's JSON object, shown by its
    /// F_name.
    /// </summary>
    public class UCListViewItemMaterial : UCListViewItem
    {
        protected override void ShowData(object data)
        {
            label.Text = System.Convert.ToString(DataMember.Of(data, "F_name") ?? DataMember.Of(data, "F_material_id"));
        }
    }
}
