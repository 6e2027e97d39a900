/*
 * Reflection helpers for data read from 1C. They check whether every public field of an object is
 * empty, test single values for emptiness in two flavours, convert values with Nullable targets
 * handled, and create an empty typed List. The whole-object checks call the per-value tests with
 * each field value as object, so those tests see boxed values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace GkhImport.OneS.OneService
{
    public static class OneServiceHelper
    {
        /// <summary>
        /// Returns false at the first public field whose value is not null; properties are not
        /// read. Because the value is passed as object, default(T) is null, so a field holding 0 or
        /// an empty string counts as filled.
        /// </summary>
        internal static bool IsAllNullOrDefault77(this object myObject)
        {
            foreach (var field in myObject.GetType().GetFields())
            {
                var fieldValue = field.GetValue(myObject);

                if (!IsNullOrDefault77(fieldValue))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Same scan, but each field goes through Default83, so zero numbers, empty strings and the
        /// one date checked there count as empty too.
        /// </summary>
        internal static bool IsAllNullOrDefault83(this object myObject)
        {
            foreach (var field in myObject.GetType().GetFields())
            {
                var fieldValue = field.GetValue(myObject);

                if (!IsNullOrDefault83(fieldValue))
                {
                    return false;
                }
            }
            return true;
        }
        internal static bool IsNullOrDefault77<T>(this T value)
        {
            return object.Equals(value, default(T));
        }
        internal static bool IsNullOrDefault83<T>(this T value)
        {
            return Default83(value);
        }
        /// <summary>
        /// Boxed values keep their underlying type, so the type tests below match int, decimal and
        /// the rest. A type not listed, such as bool, falls to the final Equals against default(T).
        /// Called from IsAllNullOrDefault83, that default is null, so any non-null value of such a
        /// type counts as filled.
        /// </summary>
        static bool Default83<T>(T value)
        {
            if (value is null)
                return true;
            else if (value.GetType() == typeof(string) || value.GetType() == typeof(string))
            {
                string val = value as string;

                if (val == "")
                {
                    return true;
                }
                else if (val == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (value.GetType() == typeof(short) || value.GetType() == typeof(short?))
            {
                short? val = value as short?;

                if ((int?)val == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (value.GetType() == typeof(int) || value.GetType() == typeof(int?))
            {
                int? val = value as int?;

                if (val == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (value.GetType() == typeof(long) || value.GetType() == typeof(long?))
            {
                long? val = value as long?;

                if (val == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (value.GetType() == typeof(double) || value.GetType() == typeof(double?))
            {
                double? val = value as double?;

                if (val == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (value.GetType() == typeof(decimal) || value.GetType() == typeof(decimal?))
            {
                decimal? val = value as decimal?;

                //Если дробные числа и получели 0.000
                if (val == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (value?.GetType() == typeof(DateTime) || value?.GetType() == typeof(DateTime?))
            {
                var val = value as DateTime?;

                // For dates only a value equal to new DateTime(100, 1, 1) counts as empty; any
                // other date, default(DateTime) included, counts as filled.
                if (val == new DateTime(100, 1, 1))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return object.Equals(value, default(T));
        }

        /// <summary>
        /// Converts value to the conversion type. For a Nullable target, a null value returns null
        /// and any other value is converted to the underlying type, so "5" with int? becomes a
        /// boxed int 5.
        /// </summary>
        internal static object ChangeType(object value, Type conversion)
        {
            var t = conversion;

            if (t.IsGenericType
                    && t.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                if (value == null)
                {
                    return null;
                }

                t = Nullable.GetUnderlyingType(t);
            }

            return Convert.ChangeType(value, t);
        }

        /// <summary>
        /// Creates an empty List&lt;T&gt; for a type known only at run time, returned as IList so
        /// elements can be added as object.
        /// </summary>
        public static IList GetList(Type type)
        {
            var listType = typeof(List<>).MakeGenericType(new[] { type });

            return (IList)Activator.CreateInstance(listType);
        }
    }
}
