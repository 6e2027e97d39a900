/*
 * Holds one workbook side of a comparison and compares its loaded sheet array with another side's.
 * GetSheetData must run first to fill range. CompareAddressCells also needs GetAddressDictionary
 * on both sides, because it matches rows by the text in column 1 and looks them up in dicAddress.
 * Both comparisons skip rows below index 6 and compare only columns 0 to dicHeaders.Count - 1.
 * They append DiffItem records to the caller's list rather than returning one.
 */
namespace ObmeVio.Excel.Comparer
{
    using FenveVik.Excel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
  

    public class DocumentItem
    {
        public int Number; // 1 модуль, 2 выгрузка

        public ExcelInteropWorker excel;

        /// <summary>
        /// Used as zero-based: row index 6 is the first data row, column 0 is the key for
        /// positional compares and column 1 is the address key.
        /// </summary>
        public object[,] range;
        /// <summary>
        /// Maps trimmed column-1 text to its row index in range.
        /// </summary>
        public Dictionary<string, int> dicAddress;

        #region Methods

        public void CompareAddressCells(DocumentItem item, List<DiffItem> diffList, Dictionary<int,string> dicHeaders)
        {
            DocumentItem First;
            DocumentItem Second;
            First = this;
            Second = item;
                        

            // Collects each address seen in this sheet, so the final loop can find addresses
            // present only in the other sheet.
            HashSet<string> dicValues = new HashSet<string>();
            int rangeLen = First.range.GetLength(0);
            for (int i = 6; i < rangeLen; i++)
            {
                string s1 = ExcelComparer.GetString(First.range[i, 1]);
                if (s1 != null)
                {
                    dicValues.Add(s1);
                    int firstIndex = First.dicAddress[s1];

                    if (Second.dicAddress.ContainsKey(s1))
                    {
                        int secondIndex = item.dicAddress[s1];

                        for (int col = 0; col < dicHeaders.Count; col++)
                        {
                            object val1 = this.range[firstIndex, col];
                            object val2 = item.range[secondIndex, col];
                            
                            if (!ExcelComparer.IsEquals(val1, val2))
                            {
                                diffList.Add(DiffItem.CreateAddressCellType(First, s1, firstIndex, secondIndex, col, val1, val2, dicHeaders[col]));
                            }
                        }
                    }
                    else
                    {
                        // The address is missing from the other sheet, so the whole row is
                        // reported once as belonging to this side instead of cell by cell.
                        diffList.Add(DiffItem.CreateRowType(First, firstIndex));
                    }
                }

            }

            foreach (string item1 in Second.dicAddress.Keys)
            {
                if (!dicValues.Contains(item1))
                {
                    int addr = Second.dicAddress[item1];
                    diffList.Add(DiffItem.CreateRowType(Second, addr));
                }
            }
        }

        public void CompareCells(DocumentItem item, List<DiffItem> diffList, Dictionary<int, string> dicHeaders)
        {
            DocumentItem First;
            DocumentItem Second;
            // The longer sheet drives the loop, and for equal lengths this side stays first.
            // Swapping does not change value order, because DiffItem stores values in
            // document-number order.
            if (this.range.GetLength(0) >= item.range.GetLength(0))
            {
                First = this;
                Second = item;
            }
            else
            {
                First = item;
                Second = this;
            }


            int this_rows = First.range.GetLength(0);

            int item_rows = Second.range.GetLength(0);
            
            // Example: 10 rows here and 8 in the other gives rows 6 and 7 compared pairwise, while
            // rows 8 and 9 are checked only on the longer side.
            for (int row = 6; row < this_rows; row++)
            {
                if (row < item_rows)
                {
                    string s1 = ExcelComparer.GetString(First.range[row, 0]);
                    string s2 = ExcelComparer.GetString(Second.range[row, 0]);

                    // Rows blank in column 0 on both sides are ignored. A row blank on one side
                    // only counts as existing just on the other side.
                    if (s1 != null || s2 != null)
                    {
                        if (s1 == null)
                        {
                            diffList.Add(DiffItem.CreateRowType(Second, row));
                        }
                        else if (s2 == null)
                        {
                            diffList.Add(DiffItem.CreateRowType(First, row));    
                        }
                        else
                        {
                            for (int col = 0; col < dicHeaders.Count; col++)
                            {
                                object val1 = First.range[row, col];
                                object val2 = Second.range[row, col];

                                if (!ExcelComparer.IsEquals(val1,val2))
                                {
                                    diffList.Add(DiffItem.CreateCellType(First, row, col, val1, val2, dicHeaders[col]));    
                                }                                
                            }
                        }
                    }
                }
                else
                {
                    string s1 = ExcelComparer.GetString(First.range[row, 0]);
                    if (s1 != null)
                    {
                        diffList.Add(DiffItem.CreateRowType(First, row));
                    }                    
                }
            }
        }
       
        // Получить весь массив ячеек
        public void GetSheetData()
        {
            range = excel.GetArray();
        }

        // Заполнение dicAddress
        public void GetAddressDictionary()
        {
            // Clearing first lets the method be rerun for each sheet. Dictionary.Add throws
            // ArgumentException on a repeated address, so each non-blank address must be unique
            // within a sheet.
            dicAddress.Clear();
            int rowCount = range.GetLength(0);        
            for (int i = 6; i < rowCount; i++)
            {
                string s1 = ExcelComparer.GetString(range[i, 1]);
                if (s1 != null)
                {
                    dicAddress.Add(s1, i);
                }
            }
        }

        #endregion Methods

        public DocumentItem(string path)
        {
            excel = new ExcelInteropWorker(path);
            dicAddress = new Dictionary<string, int>();
        }

    }
}
