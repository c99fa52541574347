using System;
using System.Collections;
using System.Collections.Generic;

namespace Eden.Share.Extensions
{
    /// <summary>
    /// Extensions that work with lists
    /// </summary>
    public static class IListExtensions
    {
        private static readonly Dictionary<string, IList> _tags = new Dictionary<string, IList>();

        /// <summary>
        /// Adds an item to the list and registers it under each of the given tags
        /// </summary>
        public static void Add<T>(this List<T> items, T item, params string[] tags)
        {
            items.Add(item);
            foreach (string tag in tags)
            {
                if (_tags.ContainsKey(tag))
                    _tags[tag].Add(item);
                else
                    _tags.Add(tag, new List<object> { item });
            }
        }

        /// <summary>
        /// Adds every item of a collection to the list and registers it under each of the given tags
        /// </summary>
        public static void AddRange<T>(this List<T> items, IEnumerable<T> collection, params string[] tags)
        {
            foreach (T item in collection)
            {
                items.Add(item, tags);
            }
        }

        /// <summary>
        /// Gets the distinct items registered under any of the given tags
        /// </summary>
        public static List<T> FindByTags<T>(this List<T> items, params string[] tags)
        {
            List<T> found = new List<T>();
            foreach (string tag in tags)
            {
                IList tagged;
                if (!_tags.TryGetValue(tag, out tagged))
                    continue;

                foreach (object item in tagged)
                {
                    if (!found.Contains((T)item))
                        found.Add((T)item);
                }
            }
            return found;
        }

        /// <summary>
        /// Gets the first item, or the default value for an empty list
        /// </summary>
        public static T First<T>(this IList<T> list)
        {
            return list.Count == 0 ? default(T) : list[0];
        }

        /// <summary>
        /// Gets the last item, or the default value for an empty list
        /// </summary>
        public static T Last<T>(this IList<T> list)
        {
            return list.Count == 0 ? default(T) : list[list.Count - 1];
        }

        public static void RemoveLast<T>(this IList<T> list)
        {
            if (list.Count > 0)
                list.RemoveAt(list.Count - 1);
        }

        /// <summary>
        /// Writes the items as [a, b, c]
        /// </summary>
        public static string PrettyPrint<T>(this IList<T> list)
        {
            string output = "[";
            for (int i = 0; i < list.Count; i++)
            {
                output += list[i].ToString();
                if (i < list.Count - 1)
                    output += ", ";
            }
            return output + "]";
        }

        /// <summary>
        /// Inserts an entire range of items starting at the given index. Done in place.
        /// </summary>
        public static void InsertRange<T>(this IList<T> target, int index, IEnumerable<T> source)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            foreach (var element in source)
            {
                target.Insert(index++, element);
            }
        }
    }
}
