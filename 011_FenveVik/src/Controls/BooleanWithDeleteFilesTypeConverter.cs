/*
 * Shows a bool as a yes/no pair whose yes text is longer, and reads that text back.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace FenveVik.Controls
{
    class BooleanWithDeleteFilesTypeConverter : BooleanConverter
    {
        private const string on = "Да (с обнов. файлов из папки)";
        private const string off = "Нет";

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if ((bool)value == false)
                return off;
            return on;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Only an exact match of the long yes text gives true; the plain yes text gives false.
            return (string)value == on;
        }
    }

}
