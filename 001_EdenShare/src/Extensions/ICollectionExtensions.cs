using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Eden.Share.Extensions
{
    public static class ICollectionExtensions
    {
        /// <summary>
        /// For ICollections use this method instead of Count > 0 to determine if the collection can be iterated.
        /// Note, since list is null we need to make this an extension method.
        /// </summary>
        /// <param name="collection">A ICollection.</param>
        /// <returns>True if the collection is not null and is not empty.</returns>
        public static bool IsNotEmpty(this ICollection collection)
        {
            // A null collection throws ArgumentException instead of counting as empty.
            if (collection == null)
            {
                throw new ArgumentException("Collection can't be null.", "collection");
            }
            return (collection.Count > 0);
        }

        /// <summary>
        /// For IDictionary collections use this method instead of Count > 0 to determine if the collection can be iterated.
        /// Note, since list is null we need to make this an extension method.
        /// </summary>
        /// <param name="collection">A ICollection.</param>
        /// <returns>True if the collection is not null and is not empty.</returns>
        public static bool IsNotEmpty(this IDictionary collection)
        {
            if (collection == null)
            {
                throw new ArgumentException("Collection can't be null.", "collection");
            }
            return (collection.Count > 0);
        }

        /// <summary>
        /// check if an array contains any of the other entries.
        /// </summary>
        public static bool ContainsAny<T>(this ICollection<T> collection, ICollection<T> toFind)
        {
            // An empty toFind gives false.
            return toFind.Any(collection.Contains);
        }

        /// <summary>
        /// check if an array contain all of the other entries.
        /// </summary>
        public static bool ContainsAll<T>(this ICollection<T> collection, ICollection<T> toFind)
        {
            // The Count check makes an empty toFind give false, where All alone would return true.
            return toFind.Count != 0 && toFind.All(collection.Contains);
        }

        /// <summary>
        /// Converts a IEnumerable into an array.
        /// </summary>
        public static T[] ToArray<T>(this ICollection collection)
        {
            // The array is sized from Count up front, so the collection must not change while it
            // is copied. The foreach casts each element to T, and a mismatch throws
            // InvalidCastException.
            T[] results = new T[collection.Count];
            int count = 0;
            foreach (T variable in collection)
            {
                results[count++] = variable;
            }
            return results;
        }

        public static List<T> ToList<T>(this ICollection collection)
        {
            // Cast throws InvalidCastException at the first element that is not a T.
            return collection.Cast<T>().ToList();
        }

        /// <summary>
        /// Converts a ICollection into an array of K.
        /// Source of converter is:
        ///    old[] -convertedTo-> new[]
        /// </summary>
        /// <typeparam name="T">Type of old.</typeparam>
        /// <typeparam name="K">Requested array type.</typeparam>
        /// <param name="collection">The values to convert.</param>
        /// <param name="converter">The conversion set up.</param>
        /// <returns>an array of converted K</returns>
        public static K[] ToArray<T, K>(this ICollection<T> collection, Converter<T, K> converter)
        {
            K[] results = new K[collection.Count];
            int count = 0;
            foreach (T variable in collection)
            {
                results[count++] = converter(variable);
            }
            return results;
        }

        /// <summary>
        /// Adds an entire range of items to a list. Done in place.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> target, IEnumerable<T> source)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Items are added one at a time. If Add throws partway, the items already added stay.
            foreach (var element in source)
            {
                target.Add(element);
            }
        }

        public static bool IsEmpty(this ICollection collection)
        {
            if (collection == null)
            {
                // Null throws rather than counting as empty.
                throw new ArgumentException("Collection can't be null.", "collection");
            }
            return (collection.Count == 0);
        }
    }
}
