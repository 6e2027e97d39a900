/*
 * Converts between enum values, their names and their Description texts through reflection, for
 * enums such as those in GisGkhExportSetting. Each generic method throws InvalidOperationException
 * when T is not an enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace FenveVik.Helpers
{
    /// <summary>
    /// Методы-расширения для перечислений, добавляющие поддержку атрибута Description.
    /// </summary>
    public static class AliasExtensions
    {
        /// <summary>
        /// Возвращает значение перечисления T, соответствующее значению атрибута Description, переданному методу.
        /// </summary>
        public static T ToEnumValue<T>(this string description)
        {
            Type type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();

            // A field with a Description is matched only by that text, and a field without one
            // only by its name; both comparisons are ordinal and case-sensitive, and the first
            // match wins. For StendKind, "Prod" gives PPAK, but "PPAK" matches nothing and reaches
            // the exception.
            foreach (FieldInfo fi in type.GetFields())
            {
                DescriptionAttribute attributes = Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attributes != null)
                {
                    if (string.CompareOrdinal(attributes.Description, description) == 0)
                        return (T)fi.GetValue(null);
                }
                else if (string.CompareOrdinal(fi.Name, description) == 0)
                    return (T)fi.GetValue(null);
            }

            throw new Exception("В перечислении " + typeof(T).Name + " не найден элемент, соответсвующий описанию " + description);
        }

        /// <summary>
        /// Возвращает список всех описаний.
        /// </summary>
        public static List<string> GetAllDescriptions<T>()
        {
            var type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();

            // Enum.GetValues includes aliased values, so a value with several names can appear
            // more than once in the list.
            return Enum.GetValues(type).Cast<Enum>().Select(value =>
               (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute)) as DescriptionAttribute).Description).ToList();
        }

        public static string GetText(this Enum enumValue)
        {
            // When several names share a value, Enum.ToString may return any of them, and the text
            // then comes from that name. Without a Description, the name itself is returned.
            DescriptionAttribute[] DescriptionList = (DescriptionAttribute[])enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (DescriptionList != null && DescriptionList.Length > 0)
                return DescriptionList[0].Description;

            return enumValue.ToString();
        }

        /// <summary>
        /// Конвертация из Enum типа T1 в Enum типа T
        /// </summary>
        public static T ConvertEnumType<T>(this Enum enumValue)
        {
            if (!typeof(T).IsEnum)
                throw new InvalidOperationException();

            // Matches by name and ignores case, so DUActionKind.Edit becomes
            // CharterActionKind.Edit. Enum.Parse throws ArgumentException when T has no such name.
            return (T)Enum.Parse(typeof(T), enumValue.ToString(), true);
        }

        public static T GetEnum<T>(this string value)
        {
            if (!typeof(T).IsEnum)
                throw new InvalidOperationException();

            // Also case-insensitive: "moscow" gives TimeZonesEnum.Moscow.
            return (T)Enum.Parse(typeof(T), value, true);
        }
    }
}
