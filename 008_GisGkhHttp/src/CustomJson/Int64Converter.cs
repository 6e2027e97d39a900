/*
 * A JSON.NET converter that reads integers, floats, numeric strings and arrays of numeric strings
 * as 64-bit values. Writing is not supported. CanConvert accepts long, int, short, float, double
 * and string, but ReadJson returns a boxed long, a long?, null or a long?[] whatever type was
 * requested.
 */
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace GisGkhHttp.CustomJson
{
    public class Int64Converter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(long) == objectType ||
                typeof(int) == objectType ||
                typeof(short) == objectType ||
                typeof(float) == objectType ||
                typeof(double) == objectType ||
                typeof(string) == objectType;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            else if (reader.TokenType == JsonToken.StartArray)
            {
                // Each array element is read as a string and parsed on its own, so an element that
                // cannot be parsed becomes null instead of failing the whole array.
                return JToken.Load(reader).ToObject<System.Collections.Generic.List<string>>().Select(s => ToInt64(s)).ToArray();
            }
            else
            {
                JValue jValue = new JValue(reader.Value);
                switch (reader.TokenType)
                {
                    case JsonToken.Integer: return Convert.ToInt64(jValue.Value);
                    // A string that cannot be parsed gives null rather than an exception.
                    case JsonToken.String: return ToInt64(Convert.ToString(jValue.Value));
                    case JsonToken.Float:
                        // Convert.ToInt64(double) rounds to the nearest even integer, so 2.5
                        // becomes 2 and 3.5 becomes 4.
                        return Convert.ToInt64(Convert.ToDouble(jValue.Value));
                    default:
					    throw new JsonReaderException($"Не удалось преобразовать {jValue.Value} типа {jValue.Type} к Int64");
                }
            }
        }

        private static long? ToInt64(string value)
        {
            long output;
            // Group separators and a decimal point are allowed, but the fractional digits must all
            // be zero: "1,234" gives 1234 and "12.00" gives 12, while "12.5", "-5" and " 7" give
            // null because neither a sign nor surrounding whitespace is allowed.
            if (value != null && long.TryParse(value, NumberStyles.AllowThousands | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out output))
            {
                return output;
            }
            return null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override bool CanRead => true;
        public override bool CanWrite => false;
    }
}
