// Stand-in for the HZH_Controls WinForms control library: see UCListView.cs.
using System.ComponentModel;

namespace HZH_Controls.Controls
{
    /// <summary>
    /// Reads a named value of an entry: a property (also of a JSON object) or a public field.
    /// </summary>
    internal static class DataMember
    {
        internal static object Of(object data, string name)
        {
            if (data == null)
            {
                return null;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(data)[name];
            if (property != null)
            {
                return property.GetValue(data);
            }
            var field = data.GetType().GetField(name);
            return field == null ? null : field.GetValue(data);
        }
    }
}
