/*
 * Lets a property grid show an enum member by the text of its DescriptionAttribute and map that
 * text back to the member. ConvertTo looks up the member's field and returns its description, or
 * the member name if there is none; ConvertFrom scans the enum's fields for a matching description
 * before falling back to parsing a member name.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace FenveVik.Controls
{
    /// <summary>
    /// Конвертер
    /// </summary>
    public class EnumTypeConverter : EnumConverter
    {
        /// <summary>
        /// Kept from the constructor because every lookup reflects over this enum's fields.
        /// </summary>
        private Type _enumType;
        /// <summary>
        /// ctor
        /// </summary>
        public EnumTypeConverter(Type type)
            : base(type) {
            _enumType = type;
        }

        /// <summary>
        /// переопределенный метод
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) {
            return destType == typeof(string);
        }

        /// <summary>
        /// переопределенный метод
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) { 
            // Enum.GetName finds the field name for the value, so the value must be a single
            // defined member of the enum.
            DescriptionAttribute d = (DescriptionAttribute)
                Attribute.GetCustomAttribute(
                    _enumType.GetField(Enum.GetName(_enumType, value)), typeof(DescriptionAttribute));
            // A member without a description shows its name, for example a member named Monthly
            // shows as "Monthly".
            return d != null ? d.Description : value.ToString();
        }

        /// <summary>
        /// переопределенный метод
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType) { 
            return srcType == typeof(string); 
        }

        /// <summary>
        /// переопределенный метод
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) { 
            FieldInfo[] fields = _enumType.GetFields();
            foreach (FieldInfo field in fields) {
                DescriptionAttribute d = (DescriptionAttribute)
                    Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                // Matching is exact and case-sensitive, and the first field with that description
                // wins if two share it.
                if ((d != null) && ((string)value == d.Description))
                    return Enum.Parse(_enumType, field.Name);
            }
            // No description matched, so the text is parsed as a case-sensitive member name;
            // unknown text makes Enum.Parse throw.
            return Enum.Parse(_enumType, (string)value);
        }
    }
}
