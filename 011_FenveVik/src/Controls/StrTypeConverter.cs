/*
 * Summarizes a BindingList<string> for a property grid by counting all its entries, giving a
 * load-everything text when empty and "Загрузка 4 ОЖФ" for four entries. Any other value or
 * destination type goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace FenveVik.Controls
{
    public class StrTypeConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if(value is BindingList<string> weatherDescription)
            {
                int selectedCount = weatherDescription.Count;

                if(destType==typeof(string))
                {
                    if (selectedCount <= 0)
                        return "Загружать всё";
                    return string.Format( "Загрузка {0} ОЖФ", selectedCount);
                }
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
