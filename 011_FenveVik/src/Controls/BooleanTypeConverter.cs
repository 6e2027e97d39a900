/*
 * Shows a bool in a property grid as one of two fixed yes/no texts and reads the selected text
 * back.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace FenveVik.Controls
{
    public class BooleanTypeConverter : BooleanConverter
    {
        private const string on = "Да";
        private const string off = "Нет";

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if ((bool)value == false)
                return off;
            return on;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Only the exact on text gives true; any other string, or null, gives false.
            return (string)value == on;
        }
    }
}
