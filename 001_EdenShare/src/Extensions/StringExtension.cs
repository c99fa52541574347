using System;
using System.Collections.Generic;

namespace Eden.Share.Extensions
{
   /// <summary>
   /// Extensions that work with strings
   /// </summary>
   public static class StringExtension
   {
      /// <summary>
      /// True if the string is null or has no characters
      /// </summary>
      public static bool IsEmpty(this string value)
      {
         return string.IsNullOrEmpty(value);
      }

      /// <summary>
      /// Splits a string at every occurrence of a separator string
      /// </summary>
      public static IEnumerable<string> Split(string value, string separator)
      {
         return value.Split(new[] { separator }, StringSplitOptions.None);
      }
   }
}
