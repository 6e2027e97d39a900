/*
 * Wraps FenveVik.Excel.ExcelInteropWorker, opened on a file path, to read sheets and cell values,
 * and converts between A1-style addresses and zero-based column and row indexes.
 */
using FenveVik.Excel;
using System;

namespace GkhImport.ImportCore.FormatHandler
{
    /// <summary>
    /// Облегченный ридер Excel
    /// </summary>
    class XLSReader:IDisposable
    {
        FenveVik.Excel.ExcelInteropWorker worker = null;

        public XLSReader(string filePath)
        {
            worker = new FenveVik.Excel.ExcelInteropWorker(filePath);
        }


        public int SheetIndex
        {
            get
            {
                return worker.SheetIndex;
            }
            set
            {
                worker.SheetIndex = value;
            }
        }

        public int SheetsCount { get { return worker.SheetsCount; } }

        public string SheetName { get { return worker.SheetName; } }
        public int ColumnsCount { get { return worker.ColumnsCount; } }
        public int RowsCount { get { return worker.RowsCount; } }


        public object this[string address]
        {
            get { return worker.GetRangeValue(address); }
        }
        public object this[int column, int row]
        {
            // Passes the arguments to the worker in row, column order, the reverse of this
            // indexer's order.
            get { return worker[row, column]; }
        }

        /// <summary>
        /// Конвертация адреса в индекс и обратно
        /// </summary>
        /// <param name="address"></param>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <param name="toText"></param>
        public static void ConvertExcelAddress(ref string address, ref int column, ref int row, bool toText)
        {
            // For text output, zero-based columns 0 to 25 map to one letter and higher columns to
            // two letters. Example: column 27, row 4 gives c1 = 1 ('A') and c2 = 1 + 1 = 2 ('B'),
            // so the address is "AB5".
            if (toText)
            {
                string word;
                if (column > 25)
                {
                    int c1 = column / 26;
                    int c2 = column % 26;
                    c2++;
                    word = ((char)(c1 + 64)).ToString() + ((char)(c2 + 64));
                }
                else word = ((char)(column + 65)).ToString();
                address = word + (row + 1);
            }
            else
            {
                int words_count = 0;
                int num_count = 0;

                for (int i = 0; i < address.Length; i++)
                    if (char.IsLetter(address[i])) words_count++;
                    else break;
                for (int i = words_count; i < address.Length; i++)
                    if (char.IsDigit(address[i])) num_count++;
                    else break;
                // The address must be letters followed by digits and nothing else, so "B", "12" or
                // "B1C" throw.
                if (words_count == 0 || num_count == 0 || words_count + num_count != address.Length) throw new Exception("Неверно введено значение");
                // Letters are read right to left as base-26 digits with A = 1, and the starting -1
                // makes the result zero-based. Example: "AB12" gives a column of -1 + 2 + 1*26 =
                // 27 and a row of -1 + 12 = 11.
                int _column = -1;
                int _step = 0;
                for (int i = words_count - 1; i >= 0; i--)
                {
                    int charvalue = address[i] - 64;
                    if (_step > 0)
                        _column += (int)(charvalue * Math.Pow(26, _step));
                    else
                        _column += charvalue;
                    _step++;
                }
                int _row = -1;
                _row += int.Parse(address.Substring(words_count, num_count));

                column = _column;
                row = _row;
            }
        }

        public void Dispose()
        {
            worker.Dispose();
        }
    }
}
