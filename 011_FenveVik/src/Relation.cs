using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FenveVik
{
    /// <summary>
    /// Tables of values that mean the same, each under a type name. AddRelation(type, first,
    /// others...) files one group: the first value is the group's key (a code or the standard
    /// wording), the others are texts or spellings of it. Values are compared trimmed and without
    /// regard to case.
    /// </summary>
    public class Relation
    {
        readonly Dictionary<string, List<string[]>> tables = new Dictionary<string, List<string[]>>();

        public void AddRelation(string type, params string[] values)
        {
            List<string[]> table;
            if (!tables.TryGetValue(type, out table))
                tables[type] = table = new List<string[]>();
            table.Add(values);
        }

        public bool Contains(string type)
        {
            return tables.ContainsKey(type);
        }

        /// <summary>
        /// Makes the name alias reach the table of type.
        /// </summary>
        public void AddAlias(string alias, string type)
        {
            tables[alias] = tables[type];
        }

        /// <summary>
        /// The first value of the group holding value; a value that no group holds comes back
        /// unchanged.
        /// </summary>
        public object this[string type, object value]
        {
            get
            {
                var group = Find(type, value, false);
                return group != null ? group[0] : value;
            }
        }

        /// <summary>
        /// The first value of the group holding value, converted to T (for example the code "3" as
        /// int? 3); default(T) and found = false when no group holds it.
        /// </summary>
        public T Get<T>(string type, object value, out bool found)
        {
            var group = Find(type, value, false);
            found = group != null;
            return found ? ConvertTo<T>(group[0]) : default(T);
        }

        /// <summary>
        /// The main text (the second value, or the only one) of the group whose first value is id.
        /// </summary>
        public T GetText<T>(string type, object id, out bool found)
        {
            var group = Find(type, id, true);
            found = group != null;
            return found ? ConvertTo<T>(group[group.Length > 1 ? 1 : 0]) : default(T);
        }

        string[] Find(string type, object value, bool keyOnly)
        {
            List<string[]> table;
            if (value == null || !tables.TryGetValue(type, out table))
                return null;
            var text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            return table.FirstOrDefault(group => (keyOnly ? group.Take(1) : group)
                .Any(v => string.Equals(v.Trim(), text, StringComparison.OrdinalIgnoreCase)));
        }

        static T ConvertTo<T>(string value)
        {
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
