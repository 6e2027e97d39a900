using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Json
{
    public static class JsonParser
    {
        /// <summary>
        /// Reads a JSON object into Dictionary&lt;string, object&gt; (objects), List&lt;object&gt;
        /// (arrays) and plain values: strings (dates stay strings), long, decimal, bool or null.
        /// </summary>
        public static IDictionary<string, object> FromJson(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal })
                return (IDictionary<string, object>)ToObject(JToken.ReadFrom(reader));
        }

        static object ToObject(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject)token).Properties().ToDictionary(p => p.Name, p => ToObject(p.Value));
                case JTokenType.Array:
                    return token.Select(ToObject).ToList();
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
