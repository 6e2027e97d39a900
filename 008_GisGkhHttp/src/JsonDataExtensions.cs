/*
 * Wraps an object or a string dictionary into ObjectJsonData or DictionaryEncodedData and forwards
 * property copying to Helpers.Extensions. It also gives three lazy sequence operations: a
 * null-or-empty test, a first-per-key distinct and a multiset difference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Helpers.Data;

namespace GisGkhHttp
{
    public static class JsonDataExtensions
    {
        public static ObjectJsonData ToJsonData(this object data)
        {
            return new ObjectJsonData(data);
        }

        public static DictionaryEncodedData ToEncodedData(this Dictionary<string, string> data)
        {
            return new DictionaryEncodedData(data);
        }

        public static void CopyProperties<T>(this T source, T target)
        {
            Helpers.Extensions.CopyProperties(source, target);
        }

        public static bool IsNullOrEmptyList<T>(this IEnumerable<T> list)
        {
            return list == null || !list.Any();
        }

        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> key)
        {
            // Keeps the first item for each key, lazily: items with keys [1, 2, 1] yield only the
            // first and second item. Keys are compared with the default comparer of TKey.
            var seen = new HashSet<TKey>();
            foreach (T item in source)
                if (seen.Add(key(item))) yield return item;
        }

        /// <summary>
        /// Multiset difference: each item of other removes one equal item of source.
        /// </summary>
        public static IEnumerable<T> ExceptAll<T>(this IEnumerable<T> source, IEnumerable<T> other, IEqualityComparer<T> comparer = null)
        {
            // other is copied once so each match can be crossed off: source [a, a, b] minus [a]
            // yields [a, b].
            var rest = new List<T>(other);
            comparer = comparer ?? EqualityComparer<T>.Default;
            foreach (T item in source)
            {
                int index = rest.FindIndex(o => comparer.Equals(o, item));
                if (index >= 0) rest.RemoveAt(index);
                else yield return item;
            }
        }
    }
}
