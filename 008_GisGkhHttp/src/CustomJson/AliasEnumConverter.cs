/*
 * Maps enum values to and from JSON through AliasAttribute, which holds the portal's name for a
 * member. When writing, the converter puts out the alias, or the member's name when there is none.
 * When reading, it tries integer tokens first, then aliases, then member names, ignoring case for
 * both. It throws when nothing matches. CanConvert accepts both plain and nullable enums, so one
 * converter serves either kind of property.
 */
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace GisGkhHttp
{
    /// <summary>
    /// The name the portal (or a template column) uses for an enum member, class or property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class)]
    public class AliasAttribute : Attribute
    {
        public AliasAttribute(string alias)
        {
            Alias = alias;
        }

        /// <summary>
        /// The alias is stored exactly as given. ReadJson compares it to the incoming text ignoring
        /// case.
        /// </summary>
        public string Alias { get; }
    }

    /// <summary>
    /// Writes an enum member as its Alias (its name when it has none) and reads either back.
    /// </summary>
    public class AliasEnumConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return (Nullable.GetUnderlyingType(objectType) ?? objectType).IsEnum;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }
            // ToString gives the member's name only for a defined single value. For a combined
            // flags value such as "A, B", or an undefined number, GetField returns null and that
            // text is written unchanged.
            var field = value.GetType().GetField(value.ToString());
            var alias = field == null ? null : field.GetCustomAttribute<AliasAttribute>();
            writer.WriteValue(alias?.Alias ?? value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            Type enumType = Nullable.GetUnderlyingType(objectType) ?? objectType;
            if (reader.TokenType == JsonToken.Null)
            {
                // A JSON null becomes null only for a Nullable enum. A plain enum property throws
                // instead.
                if (enumType != objectType) return null;
                throw new JsonSerializationException("Пустое значение для " + enumType.Name);
            }
            // Integers are cast with Enum.ToObject without checking that the number is a defined
            // member.
            if (reader.TokenType == JsonToken.Integer)
                return Enum.ToObject(enumType, Convert.ToInt64(reader.Value));
            string text = Convert.ToString(reader.Value);
            // Aliases are checked before names. If member A has alias "B" and a member B also
            // exists, the text "B" reads as A.
            foreach (var field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var alias = field.GetCustomAttribute<AliasAttribute>();
                if (alias != null && string.Equals(alias.Alias, text, StringComparison.OrdinalIgnoreCase))
                    return field.GetValue(null);
            }
            var byName = enumType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => string.Equals(f.Name, text, StringComparison.OrdinalIgnoreCase));
            if (byName != null) return byName.GetValue(null);
            throw new JsonSerializationException("Значение \"" + text + "\" не найдено в " + enumType.Name);
        }
    }
}
