/*
 * Adds a string match that switches between substring and exact comparison.
 */
using System;
using System.Linq;

namespace ExampleAppWebPars
{
    /// <summary>
    /// Строковые расширения
    /// </summary>
    static class StringExtention
    {
        public static bool Compare(this string text, string searchString, bool useContains)
        {
            // With useContains false only an exact, case-sensitive match counts.
            if (useContains)
            {
                return text.Contains(searchString);
            }
            else
            {
                return text == searchString;
            }
        }
    }
}
