/*
 * Compares two workbooks sheet by sheet and collects the differences in one list. For each sheet
 * index of the first workbook, it points both workers at that index and loads both arrays. It then
 * derives column headers from rows 1 to 3 of the first workbook. Sheets named "Адм" or "Орг" are
 * compared by position and all others by address. The header dictionary also fixes how many
 * columns are compared.
 */
namespace ObmeVio.Excel.Comparer
{
    using GkhImport.ImportCore;
    using System;
    using System.Collections.Generic;
    using System.Text;

    class ExcelComparer
    {
        public DocumentItem doc1;
        public DocumentItem doc2;
               
        // Константы
        public const int StartRowIndex = 6;
        public const string HeaderSplitter = " - ";

        /// <summary>
        /// Numbers 1 and 2 decide the value order that DiffItem stores.
        /// </summary>
        public ExcelComparer(string path1, string path2)
        {
            doc1 = new DocumentItem(path1);
            doc1.Number = 1;

            doc2 = new DocumentItem(path2);
            doc2.Number = 2;
        }

        public List<DiffItem> GetDifferenceList()
        {
            List<DiffItem> diffList = new List<DiffItem>();

            for (int sheetIndex = 0; sheetIndex < doc1.excel.SheetsCount; sheetIndex++)
            {
                // Both workers get the same index, so the second workbook is expected to have at
                // least as many sheets, in the same order.
                doc1.excel.SheetIndex = doc2.excel.SheetIndex = sheetIndex;

                doc1.GetSheetData();
                doc2.GetSheetData();

                Dictionary<int, string> dicHeaders = new Dictionary<int, string>();

                int startHeaderRow = 1;
                int endHeaderRow = 4;

                object[,] range = doc1.range;
                {
                    Dictionary<int, string> dicSplitHeader = new Dictionary<int, string>();
                    
                    int colCount = range.GetLength(1);

                    // Headers are read only up to the first column whose rows 1 to 3 are all
                    // empty, so the dicHeaders keys run 0..n-1 without gaps.
                    for (int col = 0; col < colCount; col++)
                    {
                        bool hasAnyHeader = false;
                        for (int row = startHeaderRow; row < endHeaderRow; row++)
                        {
                            if (!string.IsNullOrEmpty(Convert.ToString(range[row, col])))
                            {
                                hasAnyHeader = true;
                                break;
                            }
                        }

                        if (!hasAnyHeader)
                        {
                            break;
                        }
                        
                        StringBuilder ss = new StringBuilder();

                        for (int row = startHeaderRow; row < endHeaderRow; row++)
                        {
                            string val = Convert.ToString(range[row, col]);
                            
                            if (!string.IsNullOrEmpty(val))
                            {
                                // dicSplitHeader remembers the last non-empty value seen in each
                                // header row, so an empty cell inherits the value from the left,
                                // as with a merged cell. Example: row 1 holding "Name" in column 0
                                // and nothing in column 1, with row 2 holding "a" and "b", gives
                                // headers "Name - a" and "Name - b".
                                if (!dicSplitHeader.ContainsKey(row))
                                {
                                    dicSplitHeader.Add(row, val);
                                }
                                else
                                {
                                    dicSplitHeader[row] = val;
                                }
                            }
                            else if (dicSplitHeader.ContainsKey(row))
                            {
                                val = dicSplitHeader[row];
                            }

                            if (!string.IsNullOrEmpty(val))
                            {
                                ss.Append(HeaderSplitter);
                                ss.Append(val);
                            }
                        }

                        // Each part was appended as splitter plus value, so removing the first
                        // splitter leaves only the separators between parts.
                        if (ss.Length >= HeaderSplitter.Length)
                        {
                            ss.Remove(0, HeaderSplitter.Length);
                        }

                        dicHeaders.Add(col, ss.ToString());
                    }

                    switch (doc1.excel.SheetName)
                    {
                        case "Адм":
                        case "Орг":
                            doc1.CompareCells(doc2, diffList, dicHeaders);
                            break;
                        default:
                            doc1.GetAddressDictionary();
                            doc2.GetAddressDictionary();
                            doc1.CompareAddressCells(doc2, diffList, dicHeaders);
                            break;
                    }

                }
            }

            return diffList;
        }

        public static bool IsEquals(object value1, object value2)
        {
            return DBData.IsEquals(value1, value2);
        }

        /// <summary>
        /// Returns the trimmed text, or null when the value is null or trims to empty. Example: "
        /// 12 " gives "12", and "   " gives null.
        /// </summary>
        public static string GetString(object value)
        {
            string result = null;
            if (value != null)
            {
                result = value.ToString();
                result = result.Trim();
                
                if (string.IsNullOrEmpty(result))
                {
                    result = null;
                }
            }

            return result;
        }

    }
}
