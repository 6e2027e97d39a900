/*
 * Summarizes a List<Filter> as text for a property grid by counting entries whose Check is true:
 * none checked gives a load-everything text, three checked gives "Загрузка 3 ОЖФ". Any other value
 * or destination type goes to the base TypeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace FenveVik.Controls
{
    public class FilterFiasTypeConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (value is List<Filter> weatherDescription)
            {
                int selectedCount = weatherDescription.Where(p => p.Check).Count();

                if (destType == typeof(string))
                {
                    if (selectedCount <= 0)
                        return "Загружать всё";
                    return string.Format("Загрузка {0} ОЖФ", selectedCount);
                }
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
