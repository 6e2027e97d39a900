/*
 * Renders a List<FileItem> as a summary string for the property grid; other values or target types
 * fall back to StringConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace SoltaBex
{
    public class FileTypeConverter : StringConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
            Type destType)
        {
            switch (value)
            {
                case List<FileItem> source when destType == typeof(string):
                    // For three items this yields "Выбран(-о) 3 файла(-ов)"; an empty list gives
                    // the no-files text.
                    return source.Count > 0 ? $"Выбран(-о) {source.Count} файла(-ов)" : "Нет добавленных файлов";
                default:
                    return base.ConvertTo(context, culture, value, destType);
            }
        }
    }
}
