/*
 * Parameterless conversion wrappers over IConvertible: each reads the current thread's culture and
 * passes it as the format provider, so string input is parsed by that culture's rules. Nothing is
 * caught, so format, cast and overflow errors from the target's own conversion reach the caller.
 */
using System;
using System.Threading;

namespace Eden.Share.Extensions
{
    /// <summary>
    /// Extensions that work with conversions
    /// </summary>
    public static class IConvertibleExtensions
    {
            #region Bool Type Conversions

            /// <summary>
            /// Same result as ToBoolean below; a string must read as true or false, and a number
            /// gives true when non-zero.
            /// </summary>
            public static Boolean IsTrue(this IConvertible target)
            {
                    return target.ToBoolean(Thread.CurrentThread.CurrentCulture);
            }

            public static Boolean IsFalse(this IConvertible target)
            {
                    // Negates IsTrue, so a value that can't convert throws here too rather than
                    // counting as false.
                    return (!target.IsTrue());
            }

            public static Boolean ToBoolean(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    return target.ToBoolean(culture);
            }

            public static Byte ToByte(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    // Values outside 0 to 255 throw instead of wrapping.
                    return target.ToByte(culture);
            }

            public static Char ToChar(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    return target.ToChar(culture);
            }

            public static DateTime ToDateTime(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    // Date strings follow the culture's date order, so the same text can give
                    // different dates under different cultures.
                    return target.ToDateTime(culture);
            }

            public static Decimal ToDecimal(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    return target.ToDecimal(culture);
            }

            public static Double ToDouble(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    // The decimal separator comes from the culture: a comma-decimal culture reads
                    // "1,5" as 1.5.
                    return target.ToDouble(culture);
            }

            public static Int16 ToInt16(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    return target.ToInt16(culture);
            }

            public static Int32 ToInt32(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    // A fractional double rounds to the nearest integer, with halves going to the
                    // even neighbour, so 2.5 gives 2.
                    return target.ToInt32(culture);
            }

            public static Int64 ToInt64(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    return target.ToInt64(culture);
            }

            public static SByte ToSByte(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    return target.ToSByte(culture);
            }

            public static Single ToSingle(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    return target.ToSingle(culture);
            }

            public static Object ToType(this IConvertible target, Type conversionType)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    // conversionType picks the result type at run time, and the caller casts the
                    // returned object.
                    return target.ToType(conversionType, culture);
            }

            public static UInt16 ToUInt16(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    return target.ToUInt16(culture);
            }

            public static UInt32 ToUInt32(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    // Negative values throw rather than wrapping.
                    return target.ToUInt32(culture);
            }

            public static UInt64 ToUInt64(this IConvertible target)
            {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    return target.ToUInt64(culture);
            }

            #endregion
    }
}
