/*
 * Computes a multiset difference and provides small lookup helpers. ExceptAll checks its
 * arguments, then a private iterator counts the items of the second sequence in a ValueCounter and
 * streams the first sequence, dropping one occurrence for each remaining match. Nulls are counted
 * apart from the dictionary because Dictionary keys cannot be null. GetElement and GetElements
 * filter an NSI field array by exact runtime type and a "Name" property read through
 * ServiceHelper. DataNotificationEqualityComparer matches notifications by amount and calendar
 * day.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhApi
{
    public static class Extensions
    {
        /// <summary>
        /// The null checks sit outside the iterator method so they run when ExceptAll is called,
        /// not when enumeration starts. Duplicates count: first {a, a, b} minus second {a} gives
        /// {a, b}.
        /// </summary>
        public static IEnumerable<TSource> ExceptAll<TSource>(this IEnumerable<TSource> first, IEnumerable<TSource> second, IEqualityComparer<TSource> comparer)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }

            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            return ExceptAllImplementation(first, second, comparer);
        }

        private static IEnumerable<TSource> ExceptAllImplementation<TSource>(this IEnumerable<TSource> first, IEnumerable<TSource> second, IEqualityComparer<TSource> comparer)
        {
            // The second sequence is read in full on the first MoveNext, before any item of first
            // is yielded.
            var secondValueCounter = new ValueCounter<TSource>(second, comparer);

            foreach (var item in first)
            {
                // A successful Remove consumes one counted occurrence, so each item of second
                // cancels at most one item of first.
                if (!secondValueCounter.Remove(item))
                {
                    yield return item;
                }
            }
        }

        public static T GetElement<T>(this GisGkhApi.NsiService.NsiElementFieldType[] nsiElements, string nameElement)
        {
            // The type test is exact, so instances of subclasses of T are skipped. The result is
            // default(T) when no element has a matching Name.
            return nsiElements.Where(p => p.GetType() == typeof(T)).Cast<T>().Where(p => ServiceHelper.GetPropertyValue<string>(p, "Name") == nameElement).FirstOrDefault();
        }

        public static List<T> GetElements<T>(this GisGkhApi.NsiService.NsiElementFieldType[] nsiElements, string nameElement)
        {
            // Same filter as GetElement, but it returns every match, or an empty list when there
            // is none.
            return nsiElements.Where(p => p.GetType() == typeof(T)).Cast<T>().Where(p => ServiceHelper.GetPropertyValue<string>(p, "Name") == nameElement).ToList();
        }

        /// <summary>
        /// Counts occurrences of each value under the given comparer. A null comparer falls back to
        /// the default equality.
        /// </summary>
        private class ValueCounter<T> : IEnumerable<KeyValuePair<T, int>>
        {
            private readonly Dictionary<T, int> valueCounter;
            /// <summary>
            /// Holds the count of null values, which cannot be dictionary keys.
            /// </summary>
            private int nullCount;

            public ValueCounter(IEnumerable<T> values, IEqualityComparer<T> comparer)
            {
                this.valueCounter = new Dictionary<T, int>(comparer ?? EqualityComparer<T>.Default);
                // A null sequence leaves the counter empty.
                if (values == null)
                {
                    return;
                }

                foreach (var item in values)
                {
                    this.Add(item);
                }
            }

            public void Add(T value)
            {
                if (value == null)
                {
                    this.nullCount++;
                    return;
                }

                int valueCount;
                if (this.valueCounter.TryGetValue(value, out valueCount))
                {
                    this.valueCounter[value] = valueCount + 1;
                }
                else
                {
                    this.valueCounter.Add(value, 1);
                }
            }

            public bool Remove(T value)
            {
                if (value == null)
                {
                    if (this.nullCount > 0)
                    {
                        this.nullCount--;
                        return true;
                    }

                    return false;
                }

                int valueCount;
                if (this.valueCounter.TryGetValue(value, out valueCount))
                {
                    // Keys stay in the dictionary after their count falls to zero, so a zero entry
                    // means every occurrence was already consumed.
                    if (valueCount == 0)
                    {
                        return false;
                    }

                    this.valueCounter[value] = valueCount - 1;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Enumeration yields non-null values only, including entries whose count has dropped
            /// to zero.
            /// </summary>
            public IEnumerator<KeyValuePair<T, int>> GetEnumerator()
            {
                return this.valueCounter.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public class DataNotificationEqualityComparer : IEqualityComparer<GisGkhApi.Data.DataNotification>
        {
            /// <summary>
            /// Two notifications are equal when their Amount values match and their Date values
            /// fall on the same day. The time of day is ignored.
            /// </summary>
            public bool Equals(GisGkhApi.Data.DataNotification x, GisGkhApi.Data.DataNotification y)
            {
                if (x.Amount == y.Amount)
                {
                    if (x.Date.Date == y.Date.Date)
                    {
                        return true;
                    }
                }
                return false;
            }

            public int GetHashCode(GisGkhApi.Data.DataNotification obj)
            {
                return obj.ToString().ToLower().GetHashCode();
            }
        }
    }
}
