using System;

namespace GkhImport.OneSHelper
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Whether values of the type (or of its array elements) are single values - primitives,
        /// enums, string, decimal, DateTime, Guid, or a nullable of one - rather than classes with
        /// fields of their own.
        /// </summary>
        public static bool IsSimple(this Type type)
        {
            if (type.IsArray) type = type.GetElementType();
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(TimeSpan);
        }
    }
}
