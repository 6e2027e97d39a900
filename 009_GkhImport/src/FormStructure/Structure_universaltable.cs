/*
 * Loads every sheet of a workbook into memory as a header array plus a list of rows, so that
 * callers can read cells by column name. FillStructure reads each sheet's headers from row 2 and
 * its data from row 3 on. It stops a sheet at the first row whose column 0 or column 1 is empty.
 * DocSheet holds the headers and rows, and each DocRow links back to its sheet, so its string
 * indexer can turn a header into a column position.
 */
using GkhImport.ImportCore.FormatHandler;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace GkhImport.FormStructure
{
    class Structure_universaltable : IImportStructure
    {
        public List<DocSheet> Sheets { get; private set; }
        public Structure_universaltable()
        {
            Sheets = new List<DocSheet>();
        }

        /// <summary>
        /// Sheets are appended to the existing list, so each call adds to whatever an earlier call
        /// left. The reader is disposed once all sheets are copied.
        /// </summary>
        public void FillStructure(string filePath)
        {
            XLSReader rd = new XLSReader(filePath);

            for (int idShset = 0; idShset < rd.SheetsCount; idShset++)
            {
                rd.SheetIndex = idShset;
                DocSheet ds = new DocSheet();
                Sheets.Add(ds);
                List<string> headers = new List<string>();
                for (int idColumn = 0; idColumn < rd.ColumnsCount; idColumn++)
                {
                    // Headers come from row 2, one for each column reported for the sheet.
                    // ToString is applied to each header cell, so the header row must have a value
                    // in every counted column.
                    string value = rd[idColumn, 2].ToString();
                    headers.Add(value);
                }
                ds.Headers = headers.ToArray();

                for (int rowId = 3; rowId < rd.RowsCount; rowId++)
                {
                    // Loading a sheet stops at the first row with an empty first or second cell.
                    // Later rows are skipped even if they hold data.
                    if (ImportCore.DBData.IsEmpty(rd[0, rowId]) || ImportCore.DBData.IsEmpty(rd[1, rowId])) break;

                    DocRow dr = new DocRow();
                    ds.Rows.Add(dr);
                    dr.Sheet = ds;
                    // Each row gets a value slot for every column, in the same positions as
                    // Headers, so a header's index matches its value.
                    dr.Values = new object[rd.ColumnsCount];
                    for (int colId = 0; colId < rd.ColumnsCount; colId++)
                    {
                        object obj = rd[colId, rowId];
                        dr.Values[colId] = obj;
                    }
                }
            }
            rd.Dispose();
        }

        public void Dispose()
        {
            // Only clears the sheet list. The reader was already closed at the end of
            // FillStructure.
            Sheets.Clear();
        }

        public class DocSheet : System.Collections.IEnumerable, IDisposable
        {
            internal string[] Headers { get; set; }
            public string MainHeader { get; set; }

            public List<DocRow> Rows { get; set; }

            public System.Collections.IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            internal DocSheet()
            {
                Rows = new List<DocRow>();
            }

            public void Dispose()
            {
                Rows.Clear();
            }

            public override string ToString()
            {
                return this.MainHeader;
            }
        }

        public class DocRow
        {
            public DocSheet Sheet { get; set; }
            public Object[] Values { get; set; }
            /// <summary>
            /// Looks up a value by header text. The first header equal to it wins, so with Headers
            /// {"A","B"}, row["B"] returns Values[1]. An unknown name throws.
            /// </summary>
            public Object this[string header]
            {
                get
                {
                    int intex = Array.IndexOf(Sheet.Headers, header);
                    if (intex == -1) throw new Exception(header + ": такого столбца не существует");
                    return this[intex];
                }
            }

            public Object this[int index]
            {
                get
                {
                    return Values[index];
                }
            }

            internal DocRow()
            {

            }
        }
    }
}
