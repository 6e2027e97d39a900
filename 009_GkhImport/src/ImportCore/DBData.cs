/*
 * Both classes only forward to FenveVik.DBSetExtension.DBData through the alias Lib and hold no
 * state of their own. DBData keeps the static call form, and DBDataExtensions lets the three tests
 * be written on the value itself.
 */
using System;
using Lib = FenveVik.DBSetExtension.DBData;

namespace GkhImport.ImportCore
{
    /// <summary>
    /// The import forms' name for FenveVik's DBData (the logic is FenveVik.DBSetExtension.DBData's);
    /// IsEmpty, IsEquals and IsContains are also extensions on the value (DBDataExtensions).
    /// </summary>
    public static class DBData
    {
        /// <summary>
        /// This reads and writes the library's own flag, so setting it here changes logging for
        /// every caller of Lib, not just the import forms.
        /// </summary>
        public static bool CancelLogs { get => Lib.CancelLogs; set => Lib.CancelLogs = value; }

        public static bool IsEmpty(object value) => Lib.IsEmpty(value);

        public static bool IsEquals(object value1, object value2) => Lib.IsEquals(value1, value2);

        public static bool IsContains(object value1, object value2) => Lib.IsContains(value1, value2);

        /// <summary>
        /// AllowNullString = true and LogEvent = null are this wrapper's defaults and are always
        /// passed on explicitly, so they take the place of any defaults Lib declares.
        /// </summary>
        public static T Convert<T>(object value, bool AllowNullString = true, Action<string> LogEvent = null) => Lib.Convert<T>(value, AllowNullString, LogEvent);

        public static object Convert(object value, Type conversionType, bool AllowNullString = true, Action<string> LogEvent = null) => Lib.Convert(value, conversionType, AllowNullString, LogEvent);

        /// <summary>
        /// ignoreCase defaults to true here, so Compare("ABC", "abc") goes to the library as a
        /// case-insensitive comparison unless the caller passes false.
        /// </summary>
        public static int Compare(object value1, object value2, bool ignoreCase = true) => Lib.Compare(value1, value2, ignoreCase);

        public static double Addition(params object[] values) => Lib.Addition(values);

        public static string Concat(params object[] values) => Lib.Concat(values);

        public static int LevenshteinDistance(string s, string t) => Lib.LevenshteinDistance(s, t);
    }

    /// <summary>
    /// DBData's tests as extensions: cell.IsEmpty(), sheetName.IsContains("анкета").
    /// </summary>
    public static class DBDataExtensions
    {
        /// <summary>
        /// The receiver is object, so value types such as an int cell are boxed before the call.
        /// </summary>
        public static bool IsEmpty(this object value) => Lib.IsEmpty(value);

        public static bool IsEquals(this object value1, object value2) => Lib.IsEquals(value1, value2);

        public static bool IsContains(this object value1, object value2) => Lib.IsContains(value1, value2);
    }
}
