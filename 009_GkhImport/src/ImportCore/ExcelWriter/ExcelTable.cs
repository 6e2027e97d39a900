/*
 * Describes a table as rows of cells with colspan and rowspan, and measures its grid size so
 * ExcelWriter can reserve space and place the cells. CalculateTableSize must run before rows and
 * cols are read; until then both hold -1.
 */
using GkhImport.ImportCore.FormatHandler;
using System.Collections.Generic;

namespace GkhImport.ImportCore.ExcelWriter
{
    public class ExcelTable
    {
        public string Caption { get; set; }
        
        public List<TR> Rows { get; set; }

        /// <summary>
        /// Высчитывает было таблицы (должен быть вызван в самом начале)
        /// </summary>
        public void CalculateTableSize()
        {
            // Width is the widest row counted in colspans; height adds up each row's tallest
            // rowspan. Example: one row with cells of colspan 2 and 1, plus one row with a single
            // rowspan-3 cell, gives cols 3 and rows 1 + 3 = 4. A row with no cells adds nothing.
            cols = 0;
            for (int i = 0; i < Rows.Count; i++)
            {
                int _cols = 0;
                for (int e = 0; e < Rows[i].Columns.Count; e++)
                {
                    _cols += Rows[i].Columns[e].colspan;
                }
                if (_cols > cols) cols = _cols;
            }
            rows = 0;
            for (int i = 0; i < Rows.Count; i++)
            {
                int _rows = 0;
                for (int e = 0; e < Rows[i].Columns.Count; e++)
                {
                    if (_rows < Rows[i].Columns[e].rowspan) _rows = Rows[i].Columns[e].rowspan;
                }
                rows += _rows;
            }
        }

        public int rows = -1;
        public int cols = -1;
        public class TR
        {
            public List<TD> Columns { get; set; }

            public TR()
            {
                Columns = new List<TD>();
            }


        }
        public class TD
        {
            public string Value { get; set; }
            public int colspan { get; set; }
            public int rowspan { get; set; }
            public bool isHeader { get; set; }

            public TD()
            {
                colspan = 1;
                rowspan = 1;
            }

            public override string ToString()
            {
                return string.Format("{0} ({1};{2})", Value, colspan, rowspan);
            }
        }

        public ExcelTable()
        {
            Rows = new List<TR>(); 
        }
    }
}
