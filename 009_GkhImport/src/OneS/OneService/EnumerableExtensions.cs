using System;
using System.Collections.Generic;

namespace GkhImport.OneS.OneService
{
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action for each item, in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source) action(item);
        }
    }
}
