/*
 * Builds a sheet from an ordered queue of blank lines, captions and tables. The Add methods only
 * queue elements. WriteToExcel lays them out top to bottom in one object array, passes it to
 * ExcelInteropWorker in a single SetArray call, then applies the borders, fonts and merges it
 * recorded along the way. The queue is emptied after each write, so every WriteToExcel renders
 * only what was added since the previous one.
 */
using GkhImport.ImportCore.FormatHandler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GkhImport.ImportCore.ExcelWriter
{
    class ExcelWriter:IDisposable
    {

        ExcelInteropWorker excelWorker;

        public ExcelWriter(int pages_count)
        {
            excelWorker = new ExcelInteropWorker(pages_count);
            elementList = new List<ExcelElement>();
        }

        public void Dispose()
        {
            elementList.Clear();
            excelWorker.Dispose(false);
        }




        public void ShowApp()
        {
            excelWorker.Visible = true;
        }

        public void ChangeSheet(int sheet_index)
        {
            excelWorker.SheetIndex = sheet_index;
        }
        public void ChangeSheetName(string name)
        {
            excelWorker.SheetName = name;
        }

        public void ColumnsAutoFit()
        {
            excelWorker.AutoFitColumns();
        }

        public void SetSheetTextFormat()
        {
            excelWorker.SetSheetCellFormat();
        }



        class ExcelElement
        {
            public ExcelElementType ElementType;
            public string caption_text;
            public int caption_fontSize;
            public ExcelTable table;
        }

        /// <summary>
        /// Elements in the order they were added, which is their top-to-bottom order on the sheet.
        /// </summary>
        List<ExcelElement> elementList;

        enum ExcelElementType
        {
            Line,
            Caption,
            Table
        }

        public void AddLine()
        {
            elementList.Add(new ExcelElement() { ElementType = ExcelElementType.Line });
        }
        public void AddCaption(string text, int fontsize)
        {
            elementList.Add(new ExcelElement() { ElementType = ExcelElementType.Caption, caption_text = text, caption_fontSize = fontsize });
        }
        public void AddTable(ExcelTable table)
        {
            elementList.Add(new ExcelElement() { ElementType = ExcelElementType.Table, table = table });
        }
           


        public void WriteToExcel()
        {
            // The first pass sizes the array: a line or caption takes one row and at least one
            // column, and a table adds its calculated rows and widens the array to its cols.
            // Example: a caption, a line and a table of 4 rows and 3 cols give rows 6 and cols 3.
            int rows = 0, cols = 0;
            foreach (var element in elementList)
            {
                switch (element.ElementType)
                {
                    case ExcelElementType.Line:
                        {
                            rows++;
                            cols = Math.Max(1, cols);
                            break;
                        }
                    case ExcelElementType.Caption:
                        {
                            rows++;
                            cols = Math.Max(1, cols);
                            break;
                        }
                    case ExcelElementType.Table:
                        {
                            // The table is measured here, so callers need not do it, and the
                            // second pass relies on the rows and cols set by this call.
                            element.table.CalculateTableSize();
                            rows += element.table.rows;
                            cols = Math.Max(element.table.cols, cols);
                            break;
                        }
                }
            }

            object[,] array = new object[rows, cols];
            // Formatting is collected as int arrays and applied after the values are written.
            // txt_Format holds row, col and font size, with -1 for table headers. border_Format
            // holds row, col, height and width. merge_cells holds row, col, rowspan and colspan.
            List<int[]> txt_Format = new List<int[]>();
            List<int[]> border_Format = new List<int[]>();
            List<int[]> merge_cells = new List<int[]>();
            //заполняем массив и применяем форматирование
            rows = 0;
            // The second pass reuses rows as the next free sheet row, starting again from 0.
            for (int e = 0; e < elementList.Count; e++)
            {
                switch (elementList[e].ElementType)
                {
                    case ExcelElementType.Line:
                        {
                            rows++;
                            break;
                        }
                    case ExcelElementType.Caption:
                        {
                            array[rows, 0] = elementList[e].caption_text;
                            txt_Format.Add(new int[] { rows, 0, elementList[e].caption_fontSize });
                            // The caption sits in column 0, and its merge spans one row and 20
                            // columns whatever the array width.
                            merge_cells.Add(new int[] { rows, 0, 1, 20 });
                            rows++;
                            break;
                        }
                    case ExcelElementType.Table:
                        {
                            var table = elementList[e].table;

                            // _the_row is where the table starts and _this_row is the sheet row
                            // being filled, so _this_row - _the_row is the row inside the table
                            // mask.
                            int _the_row = rows, _this_row = rows;

                            // Marks grid cells already taken, including those covered by a rowspan
                            // from a row above.
                            TableMask tableMask = new TableMask(table.cols, table.rows);
                            for (int i = 0; i < table.Rows.Count; i++)
                            {
                            	// A row with no cells is skipped without advancing _this_row,
                            	// which matches CalculateTableSize giving it zero height.
                            	if (table.Rows[i].Columns.Count == 0)
                            	{
                            		continue;
                            	}
                            
                                int this_col = 0;

                                for (int j = 0; j < table.Rows[i].Columns.Count; j++)
                                {
                                    var cell = table.Rows[i].Columns[j];

                                    // Scans right for the first free cell and wraps to column 0 of
                                    // the next row at the table width. Example: if row 0 holds A
                                    // with rowspan 2 and then B, the mask covers (0,0), (0,1) and
                                    // (1,0), so the first cell of row 1 lands in column 1.
                                    while (true)
                                    {
                                        if (tableMask.IsFreeCell(this_col, _this_row - _the_row))
                                         break;
                                        this_col++;
                                        if (this_col == table.cols)
                                        {
                                            this_col = 0;
                                            _this_row++;
                                        }
                                    }
                                    array[_this_row, this_col] = cell.Value;

                                    if (cell.rowspan > 1 || cell.colspan > 1)
                                    merge_cells.Add(new int[] { _this_row, this_col, cell.rowspan, cell.colspan });

                                    if (cell.isHeader)
                                        txt_Format.Add(new int[] { _this_row, this_col, -1 });

                                    // Marks the whole colspan by rowspan block, so later cells
                                    // skip it.
                                    tableMask.Fill(this_col, _this_row - _the_row, cell.colspan, cell.rowspan);

                                    this_col += cell.colspan;

                                }
                                _this_row++;
                            }

                            // One border box covers the table's used rows and its full width.
                            border_Format.Add(new int[] { _the_row, 0, _this_row - _the_row, table.cols });
                            rows = _this_row;

                            break;
                        }
                }
            }

            elementList.Clear();

            excelWorker.SetArray(array);
            array = null;

            // Borders, then fonts, then merges are applied once all values are on the sheet.
            foreach (int[] items in border_Format)
                excelWorker.SetBorder(items[0], items[1], items[2], items[3]);
            border_Format.Clear();
            foreach (int[] items in txt_Format)
                excelWorker.SetFont(items[0], items[1], items[2], true);
            txt_Format.Clear();
            foreach (int[] items in merge_cells)
                excelWorker.Merge(items[0], items[1], items[2], items[3]);
            merge_cells.Clear();
        }

        /// <summary>
        /// Occupancy grid indexed [column, row] relative to the table's top-left cell, sized to the
        /// table's calculated cols and rows.
        /// </summary>
        class TableMask
        {
            bool[,] matrix;
            public TableMask(int w,int h)
            {
                matrix = new bool[w, h];
            }
            /// <summary>
            /// Fills columns p1 to p1 + s1 - 1 and rows p2 to p2 + s2 - 1. For example, Fill(1, 0,
            /// 2, 2) marks (1,0), (2,0), (1,1) and (2,1).
            /// </summary>
            public void Fill(int p1, int p2, int s1, int s2)
            {
                int maxw = p1 + s1, maxh = p2 + s2;
                for (int i = p1; i < maxw; i++)
                {
                    for (int j = p2; j < maxh; j++)
                        matrix[i, j] = true;
                }
            }

            public bool IsFreeCell(int x, int y)
            {
                return !matrix[x, y];
            }
        }
    }
}
