/*
 * Serializes objects to JSON while dropping the properties that a JsonCRUDAttribute excludes for
 * one operation. A converter instance is made for Create, Read, Update or Delete and can only
 * write. WriteJson turns the value into a JObject and recursively removes every property that
 * cannot be found on the CLR type or whose attribute flags do not cover the converter's operation.
 * The type used for filtering is the one most recently passed to CanConvert, so CanConvert has to
 * be called for the value's type before WriteJson runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace GisGkhHttp.CustomJson
{
    /// <summary>
    /// Marks a property with the set of operations it is written for; a property without this
    /// attribute is written for every operation.
    /// </summary>
    class JsonCRUDAttribute : Attribute
    {
        public JsonCRUDType CRUDType
        {
            get;
            protected set;
        }
        public JsonCRUDAttribute(JsonCRUDType crudType)
        {
            CRUDType = crudType;
        }
    }
    class CRUDConverter : JsonConverter
    {
        /// <summary>
        /// Fixed at construction by one of the four factory methods; the constructor is protected.
        /// </summary>
        private JsonCRUDType CrudType;
        /// <summary>
        /// Set as a side effect of every CanConvert call and read by WriteJson as the root type to
        /// filter.
        /// </summary>
        private Type type;

        public override bool CanConvert(Type objectType)
        {
            type = objectType;
            return true;
        }

        public override bool CanRead => false;
        public override bool CanWrite => true;

        public static CRUDConverter GetCreateConverter()
        {
            return new CRUDConverter(JsonCRUDType.Create);
        }
        public static CRUDConverter GetReadConverter()
        {
            return new CRUDConverter(JsonCRUDType.Read);
        }
        public static CRUDConverter GetUpdateConverter()
        {
            return new CRUDConverter(JsonCRUDType.Update);
        }
        public static CRUDConverter GetDeleteConverter()
        {
            return new CRUDConverter(JsonCRUDType.Delete);
        }
        protected CRUDConverter(JsonCRUDType crudType)
        {
            CrudType = crudType;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The value is converted with a default serializer, so the root object's own property
            // names and values come from that conversion before filtering.
            JToken jt = JToken.FromObject(value);
            if (jt.Type != JTokenType.Object)
            {
                // Arrays and primitive values are written unchanged; only objects are filtered.
                jt.WriteTo(writer);
            }
            else
            {
                JObject jo = (JObject)jt;
                FilterProperties(jo, type);
                jo.WriteTo(writer);
            }
        }

        private void FilterProperties(JObject obj, Type objType)
        {
            // The property list is copied first so that properties can be removed while it is
            // being looped over.
            foreach (JProperty property in obj.Properties().ToArray())
            {
                PropertyInfo propInfo = GetProperty(objType, property.Name);
                if (!IsCorrectProperty(propInfo))
                {
                    obj.Remove(property.Name);
                }
                // Nested objects that are kept are filtered by their declared property type. A
                // property that is not found has already been removed, so it is not descended into.
                else if (property.Value.Type == JTokenType.Object)
                {
                    FilterProperties((JObject)property.Value, propInfo.PropertyType);
                }
            }
        }

        /// <summary>
        /// A property is kept when it has no attribute, or when its flags contain every bit of the
        /// converter's operation. For example, flags of Create combined with Update keep the
        /// property for an Update converter and drop it for a Read converter.
        /// </summary>
        private bool IsCorrectProperty(PropertyInfo property)
        {
            if (property != null)
            {
                var attribute = Attribute.GetCustomAttribute(property, typeof(JsonCRUDAttribute)) as JsonCRUDAttribute;
                if (attribute == null || (attribute.CRUDType & CrudType) == CrudType)
                {
                    return true;
                }
            }
            return false;
        }

        private static PropertyInfo GetProperty(Type objType, string propertyName)
        {
            var property = objType.GetProperty(propertyName);
            // The CLR property name is tried first; otherwise the property whose JsonProperty name
            // equals the JSON key is used.
            if (property == null) property = objType.GetProperties().FirstOrDefault(p => propertyName == (Attribute.GetCustomAttribute(p, typeof(JsonPropertyAttribute)) as JsonPropertyAttribute)?.PropertyName);
            return property;
        }
    }
}
