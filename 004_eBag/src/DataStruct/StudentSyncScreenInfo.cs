/*
 * Student sync status record that sorts by name, with every field kept as a string.
 */
namespace eBag.DataStruct
{
    using System;
    using System.Linq;

    public class StudentSyncScreenInfo : IComparable
    {
        /// <summary>
        /// Reads the other object's name by reflection and returns 0 on an exact ordinal match;
        /// otherwise it orders the two names by current-culture comparison.
        /// </summary>
        public int CompareTo(object o)
        {
            string name1 = GetPropertyValue(o, "name").ToString();
            if (name.Equals(name1))
            {
                return 0;
            }
            if (String.Compare(name, name1, StringComparison.CurrentCulture) > 0)
            {
                return 1;
            }
            return -1;
        }

        public static object GetPropertyValue(object info, string field)
        {
            if (info == null)
            {
                return null;
            }
            // Property names match case-insensitively, and if none matches, First throws
            // InvalidOperationException.
            return info.GetType().GetProperties().Where(pi => pi.Name.ToLower() == field.ToLower()).First().GetValue(info, null);
        }

        public string userId { get; set; }

        public string name { get; set; }

        public string nickName { get; set; }

        public string receive { get; set; }

        public string replay { get; set; }

        public string online { get; set; }
    }
}
