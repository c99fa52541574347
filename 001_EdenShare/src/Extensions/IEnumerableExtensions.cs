using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Eden.Share.Extensions
{
    /// <summary>
    /// Extensions that use the IEnumerable structure
    /// </summary>
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Converts an enumerable to a particular type.
        /// </summary>
        public static IEnumerable<T> Select<T>(this IEnumerable enumerable, Func<Object, T> selector)
        {
            // Each element is taken as object, so non-generic sequences can use the selector.
            // Nothing runs until the result is enumerated.
            return Enumerable.Select(enumerable.Cast<Object>(), (t => selector(t)));
        }

    }
}
