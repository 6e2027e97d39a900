using System;
using System.Collections.Generic;
using System.Globalization;
using GkhImport.Extensions;
using GkhImport.ImportCore;

namespace GkhImport.FormStructure
{
    /// <summary>
    /// Reading template cells by field name: the field names stand in the header row just above the
    /// data (row index 5 of each sheet, data from row 6), and the value is taken from the current
    /// row (RowIndex).
    /// </summary>
    public static class Structure_excelSequenceNPOIExtensions
    {
        public const int HeaderRowIndex = 5;

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Structure_excelSequenceNPOI, Dictionary<string, Dictionary<string, int>>> headers =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Structure_excelSequenceNPOI, Dictionary<string, Dictionary<string, int>>>();

        /// <summary>
        /// Column index of the field on the current sheet, or -1.
        /// </summary>
        public static int GetColumnIndexByName(this Structure_excelSequenceNPOI str, string colName)
        {
            int index;
            return str.GetColumnNames().TryGetValue(colName, out index) ? index : -1;
        }

        /// <summary>
        /// The field names of the current sheet's header row with their column indexes.
        /// </summary>
        public static Dictionary<string, int> GetColumnNames(this Structure_excelSequenceNPOI str)
        {
            var sheets = headers.GetOrCreateValue(str);
            Dictionary<string, int> columns;
            string sheetName = str.doc.SheetName;
            if (!sheets.TryGetValue(sheetName, out columns))
            {
                columns = new Dictionary<string, int>();
                // Field names are read up to a long run of empty header cells.
                for (int column = 0, empty = 0; empty < 200; column++)
                {
                    object value = str.GetValue(HeaderRowIndex, column);
                    string name = value == null ? null : value.ToString().Trim();
                    if (string.IsNullOrEmpty(name)) { empty++; continue; }
                    empty = 0;
                    if (!columns.ContainsKey(name)) columns.Add(name, column);
                }
                sheets[sheetName] = columns;
            }
            return columns;
        }

        /// <summary>
        /// The value of the field colName in the current row as T, or default(T) when the sheet has
        /// no such field, the cell is empty or cannot be read as T. With formats a text value must be
        /// one of them (compared as DBData.IsEquals), and a date is parsed by them; isDateTime reads
        /// a number as a spreadsheet date. An unreadable required value is logged when
        /// Extentions.ShowError is set.
        /// </summary>
        public static T TryGetValueByName<T>(this Structure_excelSequenceNPOI str, string colName, bool isRequiredValue = true, List<string> formats = null, bool isDateTime = false)
        {
            int column = str.GetColumnIndexByName(colName);
            if (column < 0) return default(T);
            str.ColumnIndex = column;
            object value = str.GetValue(str.RowIndex, column);
            if (DBData.IsEmpty(value) || (value is string && ((string)value).Trim().Length == 0)) return default(T);

            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
                object result;
                if (type == typeof(string))
                {
                    if (formats != null && formats.Count > 0 && !formats.Exists(f => DBData.IsEquals(text, f))) throw new FormatException();
                    result = value is DateTime ? ((DateTime)value).ToString("dd.MM.yyyy") : text;
                }
                else if (type == typeof(DateTime))
                {
                    if (value is DateTime) result = value;
                    else if (value is double && (isDateTime || formats == null)) result = DateTime.FromOADate((double)value);
                    else if (formats != null && formats.Count > 0) result = DateTime.ParseExact(text, formats.ToArray(), CultureInfo.InvariantCulture, DateTimeStyles.None);
                    else result = DateTime.Parse(text, new CultureInfo("ru-RU"));
                }
                else if (type == typeof(bool))
                {
                    result = DBData.IsEquals(text, "Да") || DBData.IsEquals(text, "true") || text == "1";
                }
                else if (value is double || value is int || value is long || value is decimal)
                    result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                else
                    result = Convert.ChangeType(text.Replace(" ", "").Replace(',', '.'), type, CultureInfo.InvariantCulture);
                return (T)result;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                if (isRequiredValue && Extentions.ShowError)
                    Logs.WriteWarning(string.Format("Лист \"{0}\", строка {1}, поле {2}: значение \"{3}\" не прочитано", str.doc.SheetName, str.RowIndex + 1, colName, value));
                return default(T);
            }
        }
    }
}
