/*
 * Flag tests and bit edits on enum values, done by converting both sides to Int32 and combining
 * them bitwise.
 */
using System;

namespace Eden.Share.Extensions
{
    public static class EnumExtension
    {
        /// <summary>
        /// True when every bit of value is also set in enumType, so a value of 0 always matches;
        /// any conversion failure gives false.
        /// </summary>
        public static bool Contains<T>(this Enum enumType, T value)
        {
            try
            {
                var enumVal = Convert.ToInt32(enumType);
                var enumValChk = Convert.ToInt32(value);

                int Result = enumVal & enumValChk;
                return Result == enumValChk;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Compares only the integer values, so members of different enum types with the same
        /// number are equal.
        /// </summary>
        public static bool Equals<T>(this Enum enumType, T value)
        {
            try
            {
                var enumVal = Convert.ToInt32(enumType);
                var enumValChk = Convert.ToInt32(value);

                return enumVal == enumValChk;
            }
            catch
            {
                return false;
            }
        }

        public static T Add<T>(this Enum enumType, T value)
        {
            try
            {
                 // The int result is boxed and unboxed to T, which works for int-based enums;
                 // other types fail and are rethrown as ArgumentException.
                 return (T)(object)(Convert.ToInt32(enumType) | Convert.ToInt32(value));
            }
            catch (Exception ex)
            {
                throw new ArgumentException(
                    string.Format("Could not append value from enumerated type '{0}'.",
                    typeof(T).Name), ex);
            }
        }

        public static T Remove<T>(this Enum enumType, T value)
        {
            try
            {
                // Clears value's bits from enumType: 7 with value 2 gives 7 & ~2 = 5.
                return (T)(object)((int)(object)enumType & ~(int)(object)value);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(
                    string.Format("Could not remove value from enumerated type '{0}'.", 
                    typeof(T).Name), ex);
            }
        }
    }
}
