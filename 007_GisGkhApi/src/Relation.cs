using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GisGkhApi
{
    /// <summary>
    /// Tables of values that mean the same, each under a type name: AddRelation(type, first,
    /// others...) files one group whose first value is its key. Get returns the key of the group
    /// that holds a value (trimmed, case-insensitive). Same shape as 013's FenveVik.Relation, kept
    /// internal here because 007 does not reference 013.
    /// </summary>
    internal class Relation
    {
        readonly Dictionary<string, List<string[]>> tables = new Dictionary<string, List<string[]>>();

        public void AddRelation(string type, params string[] values)
        {
            List<string[]> table;
            if (!tables.TryGetValue(type, out table))
                tables[type] = table = new List<string[]>();
            table.Add(values);
        }

        /// <summary>
        /// The key of the group holding value, converted to T; default(T) and found = false when
        /// no group holds it.
        /// </summary>
        public T Get<T>(string type, object value, out bool found)
        {
            List<string[]> table;
            string[] group = null;
            if (value != null && tables.TryGetValue(type, out table))
            {
                var text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
                group = table.FirstOrDefault(g => g.Any(v => string.Equals(v.Trim(), text, StringComparison.OrdinalIgnoreCase)));
            }
            found = group != null;
            if (!found) return default(T);
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(group[0], target, CultureInfo.InvariantCulture);
        }
    }
}
