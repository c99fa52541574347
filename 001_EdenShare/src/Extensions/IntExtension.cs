/*
 * Bit tests on plain ints against enum flag values, building a flag enum from an int, and
 * comparing int lists item by item.
 */
using System;
using System.Collections.Generic;

namespace Eden.Share.Extensions
{
    public static class IntExtension
    {
        /// <summary>
        /// True when every bit of value is set in intValue: 6 contains 2 but not 1, and a value of
        /// 0 always matches.
        /// </summary>
        public static bool Contains<T>(this int intValue, T value)
        {
            try
            {
                var enumVal = Convert.ToInt32(value);
                int Result = intValue & enumVal;
                return Result == enumVal;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static T GetMask<T>(this int inValue)
        {
            T temp = default(T);
            try
            {
                // With members 1, 2 and 4, an inValue of 5 keeps 1 and 4 and gives 5; bits no
                // member covers, such as 8, are dropped. A T that isn't an int-based enum throws
                // and falls back to default.
                foreach (object o in Enum.GetValues(typeof(T)))
                {
                    if (Contains<T>(inValue, (T)o))
                        temp = (T)(object)((int)(object)temp | (int)o);
                }
            }
            catch (Exception)
            {
                temp = default(T);
            }
            return temp;
        }

        public static bool ValueEquals(this List<int> oldvalue, List<int> compareValue)
        {
         bool result;
         try
         {
            // Order matters, so [1, 2] and [2, 1] differ; a null list gives false.
            result = (oldvalue.Count == compareValue.Count);
            for (int i = 0; result && i < oldvalue.Count; ++i)
               result = (oldvalue[i] == compareValue[i]);
         }
         catch (Exception)
         {
            result = false;
         }
         return result;
        }
    }
}
