/*
 * Attaches portal text to enum members and reads it back, falling back to the member name when no
 * text is attached.
 */
using System;

namespace GisGkhHttp.Helpers
{
    /// <summary>
    /// The text the portal uses for an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    public static class StringValueExtensions
    {
        public static string GetStringValue(this Enum value)
        {
            // An undefined or combined value has no field of that name, so field is null and the
            // output of ToString is returned.
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (StringValueAttribute)Attribute.GetCustomAttribute(field, typeof(StringValueAttribute));
            return attribute?.Value ?? value.ToString();
        }
    }
}
