using System.Collections.Generic;
using System.Text.RegularExpressions;
using FenveVik.Excel;
using GisGkhHttp.ExcelTemplate;

namespace GisGkhHttpTests.ExcelTemplate
{
    public static class ExcelTemplateHelper
    {
        /// <summary>
        /// Finds each column of the template by matching its header pattern against the cells of
        /// the header row; a column whose header is not found keeps its preset index.
        /// </summary>
        public static List<ColumnDescription> FindHeaderColumns(ExcelInteropWorkerSheet sheet, int headerRow, List<ColumnDescription> columns)
        {
            int count = sheet.ColumnsCount > 0 ? sheet.ColumnsCount : 256;
            var headers = new List<string>();
            for (int col = 0; col < count; col++)
            {
                string text = System.Convert.ToString(sheet[headerRow, col]);
                headers.Add(Regex.Replace(text ?? string.Empty, @"\s+", " ").Trim());
            }
            var result = new List<ColumnDescription>(columns.Count);
            foreach (ColumnDescription column in columns)
            {
                ColumnDescription found = column;
                if (!string.IsNullOrEmpty(column.FieldFindTemplate))
                {
                    var regex = new Regex(column.FieldFindTemplate, RegexOptions.IgnoreCase);
                    int index = headers.FindIndex(h => h.Length > 0 && regex.IsMatch(h));
                    if (index >= 0) found.ColumnIndex = index;
                }
                result.Add(found);
            }
            return result;
        }
    }
}
