/*
 * Writes values into cells of an Excel file opened by FillStructure, tracking the current cell
 * through RowIndex and ColumnIndex. setNext moves one column right and then writes through
 * setCurrent, which skips nulls and can map or filter values through a dictionary or list.
 * FillStructure must run before any write or Dispose, since doc starts null.
 */
using FenveVik.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using static GkhImport.ImportCore.DBData;

namespace GkhImport.Export
{
    public class Structure_export : IExportStructure, IDisposable
    {
        public void FillStructure(string address)
        {
            doc = new ExcelInteropWorker(address);
        }

        public void Dispose()
        {
            doc.Dispose();
        }

        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }

        /// <summary>
        /// The column moves before the write, so starting from ColumnIndex 0 the first value lands
        /// at ColumnIndex 1.
        /// </summary>
        public void setNext(object value, object formats = null)
        {
            ColumnIndex++;
            setCurrent(value, formats);
        }

        public void setNext() => ColumnIndex++;

        public ExcelInteropWorker doc = null;

        public string CurrentNumberFormat()
        {
            return doc.GetNumberFormat(RowIndex, ColumnIndex);
        }

        public void setCurrent(object value, object formats = null)
        {
            if (value == null) return;
            if (formats == null)
            {
                // An exact type match turns DateTime values into dd.MM.yyyy text.
                if(value.GetType() == typeof(DateTime))
                {
                    doc[RowIndex, ColumnIndex] = string.Format("{0:dd.MM.yyyy}", value);
                }
                else
                {
                    doc[RowIndex, ColumnIndex] = value;
                }
            }
            else if (formats.GetType() == typeof(Dictionary<string, string>))
            {
                // The cell gets the mapped text rather than the value; for example, value 1 with
                // key "1" mapped to "Yes" writes "Yes", and unmapped keys leave the cell
                // untouched.
                var dictionary = formats as Dictionary<string, string>;
                var key = value.ToString();
                string format = null;
                dictionary.TryGetValue(key, out format);
                if (format != null)
                {
                    doc[RowIndex, ColumnIndex] = format;
                }
                else
                    return;
            }
            else if (formats.GetType() == typeof(List<string>))
            {
                var list = formats as List<string>;
                if (list.Any(x => IsEquals(value.ToString(), x)))
                {
                    doc[RowIndex, ColumnIndex] = value;
                }
                else
                    return;
            }
        }
    }
}
