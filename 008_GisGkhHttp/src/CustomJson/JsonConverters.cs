/*
 * Four IsoDateTimeConverter subclasses that each fix a day-first format and differ only in time
 * precision: date only, minutes, seconds, and seconds plus milliseconds.
 */
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.CustomJson
{
    public class DateConverter : IsoDateTimeConverter
    {
        public DateConverter() : base()
        {
            DateTimeFormat = "dd.MM.yyyy";
        }
    }
    public class DateTimeConverter : IsoDateTimeConverter
    {
        public DateTimeConverter() : base()
        {
            DateTimeFormat = "dd.MM.yyyy HH:mm";
        }
    }
    public class DateTimeShortTimeConverter : IsoDateTimeConverter
    {
        public DateTimeShortTimeConverter() : base()
        {
            DateTimeFormat = "dd.MM.yyyy HH:mm:ss";
        }
    }
    public class DateTimeWorkConverter : IsoDateTimeConverter
    {
        public DateTimeWorkConverter() : base()
        {
            // The milliseconds follow the seconds after a colon, not a dot, so only text in that
            // exact shape matches.
            DateTimeFormat = "dd.MM.yyyy HH:mm:ss:fff";
        }
    }
}
