/*
 * A JSON converter for DateTime and DateTime? that writes invariant year-first text. Reading takes
 * a null token (nullable targets only), a Date token as is, an integer as Unix milliseconds, or a
 * string in one of ReadFormats.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace GisGkhHttp
{
    /// <summary>
    /// Dates written year first ("yyyy-MM-dd HH:mm:ss"), the reverse of DateConverter's
    /// "dd.MM.yyyy". Reading also takes day-first text and Unix milliseconds.
    /// </summary>
    public class DateTimeInvertConverter : JsonConverter
    {
        private const string Format = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// The text must match one of these patterns in full. A day-first value such as
        /// "05.03.2021" is read as the 5th day of the 3rd month.
        /// </summary>
        private static readonly string[] ReadFormats = { Format, "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm", "dd.MM.yyyy" };

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime) || objectType == typeof(DateTime?);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null) writer.WriteNull();
            else writer.WriteValue(((DateTime)value).ToString(Format, CultureInfo.InvariantCulture));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.Null:
                    if (objectType == typeof(DateTime?)) return null;
                    throw new JsonSerializationException("Пустая дата");
                case JsonToken.Date:
                    return (DateTime)reader.Value;
                case JsonToken.Integer:
                    // The integer counts milliseconds from the Unix epoch in UTC, and the result
                    // is shifted to local time. For example, 86400000 is one day past the epoch at
                    // UTC midnight, then moved into the local zone.
                    return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(Convert.ToInt64(reader.Value)).ToLocalTime();
                default:
                    string text = Convert.ToString(reader.Value, CultureInfo.InvariantCulture);
                    // Empty text gives null only for DateTime?. For a plain DateTime, ParseExact
                    // below throws.
                    if (string.IsNullOrEmpty(text) && objectType == typeof(DateTime?)) return null;
                    // DateTimeStyles.None leaves the parsed value's Kind as Unspecified.
                    return DateTime.ParseExact(text, ReadFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
            }
        }
    }
}
