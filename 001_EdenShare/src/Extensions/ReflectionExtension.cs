using System;

namespace Eden.Share.Extensions
{
    /// <summary>
    /// Extensions that work with reflection
    /// </summary>
    public static class ReflectionExtension
    {
        public static bool IsKnownType(Type type)
        {
            // True for string and for any generic type, open or closed. A null type throws.
            return (type.FullName == "System.String" || type.IsGenericType);
        }

    }
}
