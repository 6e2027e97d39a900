/*
 * Shows a DateTime as month and year, MM.yyyy, regardless of destination type or culture; text
 * typed back is parsed by the base DateTimeConverter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;

namespace FenveVik.Controls
{
    [DebuggerNonUserCode]
    public class MYDateTimeConverter: DateTimeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return ((DateTime)value).ToString("MM.yyyy");
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Parsing is left to the base converter, so the day part of the result is not decided
            // by the display format.
            return base.ConvertFrom(context, culture, value);
        }

    }
} 
