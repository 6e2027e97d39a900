/*
 * Static helpers that turn loosely typed values, such as database cells, DBNull or text with
 * yes/no words, into typed values and compare, sum or match them. Convert is the core:
 * prepareValue first normalizes the raw value, System.Convert.ChangeType then produces the target
 * type, and any failure falls back to null or the type's default with a log message. Compare<T>,
 * Addition and SafeConvert are built on Convert. LingvoSimilar scores string similarity from
 * LevenshteinDistance, and getStreetName strips street-type abbreviations before such matching.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace FenveVik.DBSetExtension
{
    public static class DBData
    {

        public static Boolean CancelLogs { get; set; }

        /// <summary>
        /// The cast unboxes Convert's result, which is always of type T or null because
        /// conversionType is typeof(T).
        /// </summary>
        public static T Convert<T>(object value, Boolean AllowNullString = true, Action<String> LogEvent = null)
        {
            return (T)DBData.Convert(value, typeof(T), AllowNullString, LogEvent);
        }

        public static object Convert(object value, Type conversionType, Boolean AllowNullString = true, Action<String> LogEvent = null)
        {
            // A do-nothing logger lets the later steps call LogEvent without null checks.
            if (LogEvent == null) LogEvent = (msg) => { };

            Type type = conversionType;
            Boolean isNullableType = false;
             
            // A Nullable<T> target is converted as T; the flag only makes empty or failed input
            // come back as null instead of default(T).
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>)) {
                isNullableType = true;
                type = Nullable.GetUnderlyingType(type);
            }

            object prepareVal = prepareValue(value, type);
            // Logs only when a non-empty input was emptied by preparation, for example "abc" to
            // int; input that was already empty is not logged.
            if (IsEmpty(prepareVal) && !IsEmpty(value)) {
                LogEvent($"'{value}' не приведено к {type.Name}");
            }
            value = prepareVal;

            if (value != null)
            {
                // Guid does not implement IConvertible, so ChangeType would throw. It is returned
                // as is, or as text for a string target.
                if (value is Guid) {
                    return type == typeof(string) ? value.ToString() : value;
                }

                try {
                    // ChangeType parses strings with the current culture, which is why
                    // prepareValue rewrites the decimal separator first; failures are logged and
                    // fall through to the defaults below.
                    return System.Convert.ChangeType(value, type);
                }
                catch
                {
                    LogEvent($"'{value}' не приведено к {type.Name}");
                }
            }

            // Fallbacks for empty or failed input: string gives "" when AllowNullString is false
            // and null otherwise, int gives 0, DateTime gives DateTime.MinValue, and int? gives
            // null.
            if (type == typeof(String) && AllowNullString==false) {
                return String.Empty;
            } else if (!isNullableType) {
                if (type == typeof(System.String)) {
                    return null;
                }
                return Activator.CreateInstance(type);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Returns a value ChangeType can handle, or null where it cannot make one, which Convert
        /// then turns into its fallback.
        /// </summary>
        private static object prepareValue(object value, Type conversionType)
        {
            if (DBData.IsEmpty(value))
            {
                return null;
            }
            Type srcType = value.GetType();
            if (srcType == conversionType)
            {
                return value;
            }
            if (value is string && conversionType != typeof(string))
            {
                // Trimmed and upper-cased once so the yes/no words match in any case, for example
                // " да " becomes "ДА".
                string strVal = ((string)value).Trim().ToUpperInvariant();
                if (strVal == "TRUE" || strVal == "FALSE" || strVal == "ДА" || strVal == "НЕТ")
                {
                    // Yes/no words become 1 or 0 for any non-string target, so ChangeType later
                    // turns them into true/false for bool or 1/0 for numbers.
                    return ((strVal == "TRUE" || strVal == "ДА") ? 1 : 0);
                }
                else if (conversionType == typeof(decimal) || conversionType == typeof(int) || conversionType == typeof(long) || conversionType == typeof(double) ||
                    conversionType == typeof(uint) || conversionType == typeof(ulong) || conversionType == typeof(float) || conversionType == typeof(byte) ||
                    conversionType == typeof(sbyte) || conversionType == typeof(short) || conversionType == typeof(ushort) || conversionType == typeof(bool))
                {
                    // The dot is swapped for the current culture's decimal separator so parsing
                    // works under a culture with a comma decimal separator.
                    strVal = strVal.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                    Double dblValue;
                    // The parse only checks the text; for numeric targets the rewritten string is
                    // passed on for ChangeType to parse again. Text that fails, including
                    // whitespace-only input, gives null.
                    if (Double.TryParse(strVal, out dblValue))
                    {
                        // bool cannot be parsed from digits by ChangeType, so a non-zero parsed
                        // number becomes true and zero becomes false.
                        return (conversionType== typeof(bool) ? (object)(dblValue != 0) : strVal);
                    }
                    else
                    {
                        return null;
                    }

                }
                else if (conversionType == typeof(DateTime))
                {
                    strVal = strVal.Replace(',', '.');
                    DateTime dateTimeValue;
                    // Uses the current culture's date formats on the text as given.
                    if (DateTime.TryParse((string)value, out dateTimeValue))
                    {
                        return dateTimeValue;
                    }
                    else
                    {
                        return null;
                    }

                }
            } else if (conversionType==typeof(DateTime) && value is double)
            {
                double dblValue = (double)value;
                // Values below 3000 count as a year, rounded to a whole number, so 2015.0 gives 1
                // Jan 2015. Larger values count as a day number: 1900-01-01 plus (value - 2) days,
                // so 42005 also gives 1 Jan 2015.
                if (dblValue < 3000)
                {
                    value = new DateTime(System.Convert.ToInt32(value), 1 ,1);
                }
                else
                {
                    value = (new DateTime(1900,1,1)).AddDays(dblValue - 2);
                }
            }
            // Any other combination, such as an int going to double, is passed on unchanged for
            // ChangeType.
            return value;
        }



        /// <summary>
        /// Supports only T = DateTime and throws for any other T. When either value is null the
        /// result is 0. Both values go through Convert, so text that cannot be read as a date
        /// compares as DateTime.MinValue.
        /// </summary>
        public static int Compare<T>(object value1, object value2)
        {
            if (value1 == null && value2 == null)
            {
                return 0;
            }
            if (value1 == null && value2 != null)
            {
                return 0;
            }
            if (value1 != null && value2 == null)
            {
                return 0;
            }
            // Проверим на пустые значения.
            string strValue1 = value1.ToString().Trim();
            string strValue2 = value2.ToString().Trim();
             
            if( typeof(T) == typeof(DateTime))
            {
                return DBData.Convert<DateTime>(value1).CompareTo(DBData.Convert<DateTime>(value2));
            }
            else
            {
                throw new Exception("Unsupported compare type");
            }
        }

        /// <summary>
        /// Two strings compare culture-sensitively, case-insensitive by default; otherwise value1
        /// must implement IComparable, and comparing values of different types may throw.
        /// </summary>
        public static int Compare(object value1, object value2, Boolean ignoreCase = true)
        {
            if( value1 is string && value2 is string)
            {
                return String.Compare((string)value1, (string)value2, ignoreCase);
            }
            return ((IComparable)value1).CompareTo((IComparable)value2);
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Same-typed non-strings use Equals; everything
        /// else compares trimmed text ordinally ignoring case, so 5 and "5 " are equal, as are 5
        /// and 5L.
        /// </summary>
        public static Boolean IsEquals(object value1, object value2)
        {
            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null && value2 != null)
            {
                return false;
            }
            if (value1 != null && value2 == null)
            {
                return false;
            }

            Type value1Type = value1.GetType();
            Type value2Type = value2.GetType();
            if (value1Type != typeof(string) && value1Type == value2Type)
            {
                return value1.Equals(value2);
            }

            // Проверим на пустые значения.
            string strValue1 = value1.ToString().Trim();
            string strValue2 = value2.ToString().Trim();

            return strValue1.Equals(strValue2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Case-insensitive substring test on trimmed text; both values must be non-null, and an
        /// empty value2 always matches.
        /// </summary>
        public static Boolean IsContains(object value1, object value2)
        {
            string strValue1 = value1.ToString().Trim().ToUpperInvariant();
            string strValue2 = value2.ToString().Trim().ToUpperInvariant();

            return strValue1.Contains(strValue2);
        }

        /// <summary>
        /// Whitespace-only strings do not count as empty here; prepareValue returns null for them
        /// only when parsing fails.
        /// </summary>
        public static Boolean IsEmpty(object value)
        {
            if (value == null || value is DBNull)
            {
                return true;
            }
            if (value is string && ((string)value).Length == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each value goes through Convert to double, so null or unreadable values add 0; for
        /// example ("1.5", null, 2) gives 3.5.
        /// </summary>
        public static double Addition(params object[] values)
        {
            double result = 0;
            for (int i = 0; i < values.Length; i++)
            {
                object oValue = DBData.Convert(values[i], typeof(double));
                if (!DBData.IsEmpty(oValue)) result += (Double)oValue;
            }
            return result;
        }

        /// <summary>
        /// Null values are skipped and only the ends of the joined result are trimmed, so (" a",
        /// null, "b ") gives "ab".
        /// </summary>
        public static String Concat( params object[] values)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != null) sb.Append(values[i].ToString());
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Share of value1 left after subtracting the edit distance, for example "abc" vs "abd"
        /// gives (3 - 1) / 3 ≈ 0.67; a distance larger than value1's length gives a negative score.
        /// </summary>
        public static double LingvoSimilar(string value1, string value2)
        {
            int diff;
            diff = LevenshteinDistance(value1, value2);

            return (value1.Length - diff) / ((double)value1.Length);
        }

        // Вычисляет расстояние между двумя строками.
        public static Int32 LevenshteinDistance(string s, string t)
        {
            Int32 n = s.Length;
            Int32 m = t.Length;
            // d[i, j] holds the edit distance between the first i characters of s and the first j
            // of t; each cell is the smallest of deletion, insertion, or substitution (cost 0 when
            // the characters match). For example, "kitten" to "sitting" gives 3. Comparison is
            // case-sensitive.
            Int32[,] d = new int[n + 1, m + 1];

            // Шаг 1
            if (n == 0)
            {
                return m;
            }
            if (m == 0)
            {
                return n;
            }
            // Шаг 2
            for (Int32 i = 0; i <= n; d[i, 0] = i++)
                ;

            // With the loop above, this fills row 0 and column 0 with 0..m and 0..n, the cost of
            // building a prefix from an empty string.
            for (Int32 j = 0; j <= m; d[0, j] = j++)
                ;

            // Шаг 3
            for (Int32 i = 1; i <= n; i++)
            {
                //Шаг 4
                for (Int32 j = 1; j <= m; j++)
                {
                    // Шаг 5
                    Int32 cost = (t[j - 1] == s[i - 1]) ? 0 : 1;

                    // Шаг 6
                    d[i, j] = System.Math.Min(
                        System.Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1),
                        d[i - 1, j - 1] + cost);
                }
            }
            // Шаг 7
            return d[n, m];
        }

        /// <summary>
        /// Upper-cases with the current culture and strips the abbreviations, so "ул. Садовая"
        /// gives "САДОВАЯ"; inner spacing is left as it is.
        /// </summary>
        public static String getStreetName(String value)
        {
            // Each dotted form is removed before its bare form. Both forms are removed only at the
            // start of a word, and the bare form only as a whole word.
            value = value.ToUpper();
            value = Regex.Replace(value, @"\bПЕР\.", "");
            value = Regex.Replace(value, @"\bПЕР\b", "");
            value = Regex.Replace(value, @"\bУЛ\.", "");
            value = Regex.Replace(value, @"\bУЛ\b", "");

            value = value.Trim();
            return value;
        }

        /// <summary>
        /// Converts with the default options, so a string target gives null and a non-nullable
        /// value type gives its default when conversion fails.
        /// </summary>
        public static T1 SafeConvert<T1>(Object p)
        {
            object pConvert = DBData.Convert(p, typeof(T1));
            if (pConvert == System.DBNull.Value)
            {
                return (T1)default(T1);
            } else
            {
                return ((T1)pConvert);
            }
        }
    }
}
