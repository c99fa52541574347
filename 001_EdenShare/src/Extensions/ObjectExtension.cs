using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Eden.Share.Extensions
{
    /// <summary>
    /// Extensions that work with basic objects
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// Throws an exception if the object is null
        /// </summary>
        /// <param name="value"></param>
        /// <param name="message"></param>
        /// <param name="name"></param>
        public static void AssertParameterNotNull(this object value, string message, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name, message);
            }
        }

        /// <summary>
        /// Throws an exception if the string is empty
        /// </summary>
        /// <param name="value"></param>
        /// <param name="message"></param>
        /// <param name="name"></param>
        public static void AssertParameterNotEmpty(this string value, string message, string name)
        {
            // The null check runs first, so null throws ArgumentNullException and an empty string
            // throws ArgumentException.
            AssertParameterNotNull(value, message, name);
            if (value.IsEmpty())
            {
                throw new ArgumentException(message, name);
            }
        }

        /// <summary>
        /// Determines if it is a Null object
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNull(this object value)
        {
            return value == null;
        }

        /// <summary>
        /// Determines if the object is Not a Null value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNotNull(this object value)
        {
            return value != null;
        }

        /// <summary>
        ///  Returns true if there IS an object contained in the list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static bool EqualsAny<T>(this T obj, params T[] values)
        {
            // Matching uses the default equality of T. A null values array throws
            // ArgumentNullException.
            return Array.IndexOf(values, obj) != -1;
        }

        /// <summary>
        /// Returns true if the object is NOT in the list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static bool EqualsNone<T>(this T obj, params T[] values)
        {
            // With no values given, this returns true.
            return !EqualsAny(obj, values);
        }

        /// <summary>
        /// Converts one object to another
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T ConvertTo<T>(this object value)
        {
            return value.ConvertTo(default(T));
        }

        /// <summary>
        /// Converts an object to another type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static T ConvertTo<T>(this object value, T defaultValue)
        {
            // The source type's converter is tried first, then the target type's. The default
            // comes back only when neither converter claims the pair, and a claimed conversion
            // that fails still throws.
            if (value != null)
            {
                Type tType = typeof(T);
                TypeConverter converter = TypeDescriptor.GetConverter(value);
                if (converter != null && converter.CanConvertTo(tType))
                {
                    return (T)converter.ConvertTo(value, tType);
                }
                converter = TypeDescriptor.GetConverter(tType);
                if (converter != null && converter.CanConvertFrom(value.GetType()))
                {
                    return (T)converter.ConvertFrom(value);
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// This mirrors the checks in ConvertTo; keep the two in step so that true here means
        /// ConvertTo will attempt a conversion.
        /// </summary>
        public static bool CanConvertTo<T>(this object value)
        {
            if (value != null)
            {
                Type tType = typeof(T);
                TypeConverter converter = TypeDescriptor.GetConverter(value);
                if (converter != null && converter.CanConvertTo(tType))
                {
                    return true;
                }
                converter = TypeDescriptor.GetConverter(tType);
                if (converter != null && converter.CanConvertFrom(value.GetType()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines if an object has a specific atttribute type
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="attributeType"></param>
        /// <returns></returns>
        public static bool HasAttribute(this object obj, String attributeType)
        {
            // Type.GetType matches the name case-insensitively and throws when it cannot be
            // resolved. A name without an assembly qualifier is looked up in the calling assembly
            // and mscorlib.
            return obj.HasAttribute(Type.GetType(attributeType, true, true));
        }

        /// <summary>
        /// Determines if an object has a specific atttribute type
        /// </summary>
        /// <param name="attributeType"></param>
        public static bool HasAttribute(this object obj, Type attributeType)
        {
            // The lookup uses the runtime type and includes attributes inherited from base
            // classes.
            Object[] attributes = obj.GetType().GetCustomAttributes(attributeType, true);
            return attributes != null && attributes.Length > 0;
        }

        /// <summary>
        /// Gets the first attribute associated to the object
        /// </summary>
        /// <typeparam name="AttributeType"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static AttributeType GetAttribute<AttributeType>(this object obj)
                where AttributeType : Attribute
        {
            AttributeType[] attributes = obj.GetAttributes<AttributeType>();
            // Returns null when the attribute is absent.
            return attributes.Length > 0 ? attributes[0] : default(AttributeType);
        }

        /// <summary>
        /// Gets the attributes associated with the object
        /// </summary>
        /// <typeparam name="AttributeType"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static AttributeType[] GetAttributes<AttributeType>(this object obj)
                where AttributeType : Attribute
        {
            // Reads the field named by obj.ToString(), which fits an enum value that names one
            // member. When no field has that name, GetField returns null and this throws
            // NullReferenceException.
            return (AttributeType[])(object)obj.GetType().GetField(obj.ToString()).GetCustomAttributes(typeof(AttributeType), false);
        }

        /// <summary>
        /// creates an array with provided value in it
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">object to create as an array</param>
        /// <returns></returns>
        public static T[] CreateArray<T>(this T obj)
        {
            return new T[] { obj };
        }

        /// <summary>
        /// Dumps a nested objec value
        /// </summary>
        /// <param name="o">object to start with</param>
        /// <param name="prefix">prefix to use</param>
        /// <returns>dumped value as string</returns>
        public static string ToString(this object o, string prefix)
        {
            // The dump starts at depth 0, the only level whose output keeps its inner blank lines.
            return o.ToString(prefix, 0);
        }

        /// <summary>
        /// Convert value of object with appropriate formatting
        /// </summary>
        /// <param name="o">object to dump</param>
        /// <returns>formatted value of the object</returns>
        private static string ToValue(this object o)
        {
            if (o == null)
                return "null";

            // DateTime is checked before ValueType so it gets this fixed format instead of the
            // culture-dependent ToString.
            if (o is DateTime)
                return ((DateTime)o).ToString("yyyy-MM-dd HH:mm:ss");

            // Strings are caught here, ahead of the IEnumerable branch, so they are quoted instead
            // of split into characters.
            if (o is ValueType || o is string)
            {
                if (o is char)
                    return "'" + o + "'";

                if (o is string)
                    return "\"" + o + "\"";

                return o.ToString();
            }

            if (o is DictionaryEntry)
            {
                DictionaryEntry dictionaryEntry = (DictionaryEntry)o;
                return "" + ToValue(dictionaryEntry.Key) + "=" + ToValue(((DictionaryEntry)o).Value) + "";
            }

            if (o is IEnumerable)
            {
                StringBuilder output = new StringBuilder();
                foreach (object subObj in (IEnumerable)o)
                {
                    // Hashtable items are DictionaryEntry values, shown as [key]=[value].
                    // NameValueCollection enumerates its keys, so each value is looked up by key.
                    if(o is System.Collections.Hashtable)
                    {
                       DictionaryEntry de = (DictionaryEntry)subObj;
                            output.Append("["+ToValue(de.Key)+"]=[" + ToValue(de.Value) +"],");
                    }
                    else if(o is System.Collections.Specialized.NameValueCollection)
                    {
                        output.Append("\"" + subObj + "\"=\"" + ((NameValueCollection)o)[subObj.ToString()] + "\",");
                    }
                    else
                        output.Append(ToValue(subObj) + ",");
                }
                // Drops the trailing comma, so items 1, 2 and 3 become "1,2,3".
                if (output.Length > 0)
                    output.Length = output.Length - 1;
                return output.ToString();
            }

            return "{ " + o + "}";
        }

        /// <summary>
        /// Dumps a nested objec value
        /// </summary>
        /// <param name="o">object to start with</param>
        /// <param name="prefix">prefix to use</param>
        /// <param name="depth">how deep to nest</param>
        /// <returns>dumped value as string</returns>
        private static string ToString(this object o, string prefix, int depth)
        {
            var output = new StringBuilder();
            // Leaf values print as one "prefix = value" line.
            if (o == null || o is ValueType || o is string)
            {
                output.Append(prefix);
                output.Append(" = ");
                output.Append(ToValue(o));
                output.AppendLine();
            }
            else if (o is IEnumerable)
            {
                // Items that are not Hashtable or NameValueCollection entries are appended back to
                // back, with no prefix or separator.
                foreach (object subObj in (IEnumerable)o)
                {
                    if(o is System.Collections.Hashtable)
                    {
                        DictionaryEntry de = (DictionaryEntry)subObj;
                            output.AppendLine(prefix +"["+ToValue(de.Key)+"] = " + ToValue(de.Value));
                    }
                    else if(o is System.Collections.Specialized.NameValueCollection)
                    {
                        output.AppendLine(prefix + "[\"" + subObj + "\"] = \"" + ((NameValueCollection)o)[subObj.ToString()] + "\"");
                    }
                    else
                        output.Append(ToValue(subObj));
                }
            }
            else
            {
                // Only public instance fields and properties are dumped. The branch is chosen by
                // the declared member type, not by the runtime value.
                MemberInfo[] members = o.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance);
                foreach (MemberInfo memberInfo in members)
                {
                    FieldInfo fieldInfo = memberInfo as FieldInfo;
                    PropertyInfo propertyInfo = memberInfo as PropertyInfo;

                    if (fieldInfo != null || propertyInfo != null)
                    {
                        output.Append(prefix + "." + memberInfo.Name + " = ");
                        Type type = fieldInfo != null ? fieldInfo.FieldType : propertyInfo.PropertyType;

                        if (type.IsValueType || type == typeof(string))
                        {
                            if (fieldInfo != null)
                                output.Append(ToValue(fieldInfo.GetValue(o)));
                            else
                                output.Append(ToValue(propertyInfo.GetValue(o, null)));
                        }
                        else if (typeof(IEnumerable).IsAssignableFrom(type))
                        {
                            //just leave the enumerables alone
                            output.Append(ToValue(fieldInfo != null ? fieldInfo.GetValue(o) : propertyInfo.GetValue(o, null)));
                        }
                        else
                        {
                            object memberValue = fieldInfo != null ? fieldInfo.GetValue(o) : propertyInfo.GetValue(o, null);
                            // Cycle guard: a member that points back at this object, or at any
                            // object further up this thread's path, prints as { ... } instead of
                            // recursing forever.
                            if (IsOnDumpPath(memberValue, o))
                            {
                                output.Append("{ ... }");
                            }
                            else
                            {
                                if (dumpPath == null)
                                    dumpPath = new List<object>();
                                // Push before recursing and pop in finally, so an exception thrown
                                // by a getter leaves the path as it was.
                                dumpPath.Add(o);
                                try
                                {
                                    output.AppendLine("{");
                                    output.AppendLine(ToString(memberValue, prefix + "." + memberInfo.Name, depth + 1));
                                    output.Append("}");
                                }
                                finally
                                {
                                    dumpPath.RemoveAt(dumpPath.Count - 1);
                                }
                            }
                        }
                        output.AppendLine();
                    }
                }
            }

            // this is a terrible hack just to make it look better code-wise to *my* eyes...
            if (depth > 0)
            {
                var indented = new StringBuilder();
                // Nested levels drop blank lines before trimming, so a child dump has no empty
                // lines inside its braces.
                foreach (string line in StringExtension.Split(output.ToString(), Environment.NewLine))
                {
                    if (!String.IsNullOrEmpty(line))
                        indented.AppendLine(line);
                }
                return indented.ToString().Trim();
            }

            return output.ToString().Trim();
        }

        /// <summary>
        /// call Object.ToString()-- guarding against NullReferenceExceptions
        /// </summary>
        /// <param name="value">the object</param>
        /// <returns>null if value is null, o.ToString() otherwise</returns>
        public static string SafeToString(this object value)
        {
            // Returns null, not an empty string, for null.
            return (value != null ? value.ToString() : null);
        }

        /// <summary>
        /// ThreadStatic gives each thread its own path, so concurrent dumps never see each other's
        /// ancestors. The path starts null on every thread, which is why it is created lazily.
        /// </summary>
        [ThreadStatic]
        private static List<object> dumpPath;

        /// <summary>
        /// Uses reference identity rather than Equals, so distinct objects that are equal are still
        /// dumped.
        /// </summary>
        private static bool IsOnDumpPath(object value, object current)
        {
            if (value == null)
                return false;
            if (ReferenceEquals(value, current))
                return true;
            if (dumpPath != null)
            {
                foreach (object item in dumpPath)
                {
                    if (ReferenceEquals(item, value))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// takes a value type and wraps it (or casts it if
        /// it already is) a Nullable&lt;T>
        /// </summary>
        public static T? AsNullable<T>(this T value)
        where T : struct
        {
            // The result always has a value, so HasValue is never false.
            return new Nullable<T>(value);
        }

        public static object DeepClone(this object o)
        {
            return null;
        }
    }
}
