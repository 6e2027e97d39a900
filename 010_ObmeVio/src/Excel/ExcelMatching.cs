/*
 * Writes database data into a prepared workbook sheet by sheet. Export walks each sheet and reads
 * the code in cell A1 to choose which row descriptions apply. It reads the field descriptors from
 * row 5, fills the block A8:IP65007 in memory and writes it back, then saves and calls
 * OpenApplication. ExportAddress does the same for sheets coded "address", using the block
 * A8:Z1007. The excelWorker field is created by each export call and used by the helpers, so they
 * need an export call to have opened a file first.
 */
namespace ObmeVio.Excel
{
    using DBModel;
    using DBModel.Repository;
    using FenveVik.Excel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    internal class ExcelMatching : BaseMatching
    {
        /// <summary>
        /// The block's columns A to IP match the header row read by GetFields, so a column index
        /// taken from a field descriptor addresses the same column in the data array.
        /// </summary>
        private const string excelRange = "A8:IP65007";
        private ExcelInteropWorker excelWorker;

        public ExcelMatching()
        {
            
        }

        public string Export(string filePath, IEnumerable<ExcelMathchingRowInfo> rowInfo)
        {
            // Resolves a relative path to a full one, and that full path is what the caller gets
            // back.
            filePath = new System.IO.FileInfo(filePath).FullName;

            excelWorker = new ExcelInteropWorker(filePath);

            // обход всех листов excel, поиск листа соотвествующего данной модели, экспорт данных из модели
            for (int i = 0; i < excelWorker.SheetsCount; i++)
            {
                ChangeSheet(i);

                DoExport(rowInfo);
            }

            excelWorker.Save();

            excelWorker.OpenApplication();

            return filePath;
        }

        public string ExportAddress(string filePath, IEnumerable<ExcelMathchingAddressRowInfo> addressRows)
        {
            filePath = new System.IO.FileInfo(filePath).FullName;

            excelWorker = new ExcelInteropWorker(filePath);

            // обход всех листов excel, поиск листа соотвествующего данной модели, экспорт данных из модели
            for (int i = 0; i < excelWorker.SheetsCount; i++)
            {
                ChangeSheet(i);

                DoExportAddress(addressRows);
            }

            excelWorker.Save();

            excelWorker.OpenApplication();

            return filePath;
        }

        private void DoExport(IEnumerable<ExcelMathchingRowInfo> rowInfo)
        {
            ExcelMathchingRowInfo[] currentRowInfo = null;
            // How the A1 code selects descriptions: "svod" takes all of them, "JKH_site_works"
            // takes the one with SysCode "JKH_site", and any other non-empty code takes the one
            // with an equal SysCode.
            string excelSheetCode = Convert.ToString(excelWorker.GetRangeValue("A1"));

            if (excelSheetCode == "svod")
            {
                currentRowInfo = rowInfo.ToArray();
            }
            else if (!string.IsNullOrEmpty(excelSheetCode))
            {
                //замечание 3. Бланк анкеты оставить без обработки.
                if (excelSheetCode == "calc")
                {
                    // A "calc" sheet whose name contains "анкета" or "Орг" is left untouched,
                    // without even the trimming below.
                    if (excelWorker.SheetName.Contains("анкета") || excelWorker.SheetName.Contains("Орг"))
                    {
                        return;
                    }
                    
                }
                ExcelMathchingRowInfo temp;

                if (excelSheetCode == "JKH_site_works")
                {
                    temp = rowInfo.FirstOrDefault(r => r.SysCode == "JKH_site");
                }
                else
                {
                    temp = rowInfo.FirstOrDefault(r => r.SysCode == excelSheetCode);
                }

                if (temp != null)
                {
                    currentRowInfo = new[] { temp };
                }
            }

            // When no description matched, including when A1 is empty, the sheet is not filled.
            // Instead it is trimmed to as many rows as the "JKH_reforma" database has homes.
            if (currentRowInfo == null)
            {
                //удаляем все строки (по кол-ву домов), если не выбран лист для обработки, а для остальных листов загружаем данные как обычно
                ExcelMathchingRowInfo rowInfs = rowInfo.FirstOrDefault(r => r.SysCode == "JKH_reforma");
                if (rowInfs != null && rowInfs.DBInfo != null)
                {
                    // формируем пустую таблицу
                    int rows = RepositoryFactory.CreateRepository(rowInfs.DBInfo).GetAllHome().Count;
                    object[,] getRange = excelWorker.GetRangeValues(excelRange, false);
                    // Rows from lower bound + home count onward are set to null. Example: 3 homes
                    // with lower bound 1 clear array rows 4 and up, which are sheet rows 11 and
                    // below, and keep rows 8 to 10.
                    for (int i = rows + getRange.GetLowerBound(0); i <= getRange.GetUpperBound(0); i++)
                    {
                        for (int j = getRange.GetLowerBound(1); j <= getRange.GetUpperBound(1); j++)
                        {
                            getRange[i, j] = null;
                        }
                    }
                    excelWorker.SetArray(excelRange, getRange, true);
                }

                return;
            }

            // Row 5 holds one descriptor string per column, and CreateFieldInfo keeps their column
            // indexes.
            object[,] headerRange = GetFields();
            List<FieldInfo> fieldInfos = CreateFieldInfo(headerRange);
            object[,] objArray = excelWorker.GetRangeValues(excelRange, false);

            //  таблица работ кап. ремонтов
            if (excelSheetCode == "JKH_site_works")
            {
                if (currentRowInfo[0].DBInfo == null)
                {
                    return;
                }

                IBindingList curWorks = RepositoryFactory.CreateRepository(currentRowInfo[0].DBInfo).GetAllCurogWork();

                for (int i = 0; i < curWorks.Count; i++)
                {
                    var curWork = curWorks[i];

                    // Index i + 1 treats the array as starting at 1, so work i goes to the (i+1)th
                    // row of the block, in the array's column 2.
                    objArray[i + 1, 2] = DBRepository.GetStringValue(curWork, "CUROGWORK_NAME");
                }
            }
            // остальные таблицы
            else
            {
                // Sheets whose name contains any of these parts get data for one home only (see
                // DoExportRow).
                bool IsAnketa = new[] {"анкета", "Орг", "Адм" }.Any(sh => excelWorker.SheetName.Contains(sh));
                // цикл по всем (discrete) моделям для данной закладки excel (для таблицы Home-MKD-Senter и др.)
                for (int ri = 0; ri < currentRowInfo.Length; ri++)
                {
                    // For "svod", several descriptions share one sheet, and each pass fills the
                    // rows of its own description.
                    DoExportRow(currentRowInfo.ToArray(), ri, fieldInfos, objArray, IsAnketa);
                }
            }

            excelWorker.SetArray(excelRange, objArray);
        }

        private void DoExportRow(ExcelMathchingRowInfo[] rowsInfo, int rowsInfoIndex, List<FieldInfo> fields, object[,] obj, bool isAnketa)
        {
            ExcelMathchingRowInfo rowInfo = rowsInfo[rowsInfoIndex];

            if (rowInfo.DBInfo == null)
            {
                return;
            }

            // таблица HOME
            DBRepository rep = RepositoryFactory.CreateRepository(rowInfo.DBInfo);
            // Homes are sorted by address. Those with an address are then put first and those
            // without come after, keeping the sorted order within each group.
            List<object> homeTable = rep.GetAllHome().Cast<object>().OrderBy(o => DBRepository.GetValue<string>(o, "HOME_ADDRESS")).ToList();
            LoadDictionaries(rep);
            var result = homeTable.Where(o => !string.IsNullOrEmpty(DBRepository.GetValue<string>(o, "HOME_ADDRESS"))).ToList();
            result.AddRange(homeTable.Where(o => string.IsNullOrEmpty(DBRepository.GetValue<string>(o, "HOME_ADDRESS"))).ToList());

            var dictList = GetDictList();
            int curTableIndex = 0;
            int curRowIndex = obj.GetLowerBound(0);

            // With isAnketa, only the first home in that order is used, even if it is skipped
            // below.
            int iofor = isAnketa ? 1 : result.Count; //Для анкеты одна строка

            if (result.Count == 0) return;
            // основной цикл по таблице
            for (int ti = 0; ti < iofor; ti++)
            {
                object home = result[ti];
                long homeId = DBRepository.GetValue<long>(home, "HOME_ID");
                                
                // в таблице есть МКД - переходим на лист выгрузки
                IBindingList mkdTable = rep.GetMKD(homeId);

                // Homes without an MKD row, or with an empty or "0" address, are skipped and take
                // no rows.
                if (mkdTable.Count == 0)
                {
                    continue;
                }

                object mkd = mkdTable[0];
               
                // текущая строка дома не пустая
                if (string.IsNullOrEmpty(DBRepository.GetStringValue(home, "HOME_ADDRESS")) || DBRepository.GetStringValue(home, "HOME_ADDRESS") == "0")
                {
                    continue;
                }

                if (string.IsNullOrEmpty(DBRepository.GetStringValue(home, "HOME_ADDRESS")) || DBRepository.GetStringValue(home, "HOME_ADDRESS") == "0")
                {
                    continue;
                }

                // запись приведенного кода
                int currentRow = curRowIndex * rowsInfo.Length + rowsInfoIndex;

                ++curTableIndex;

                // и матчинг
                for (int rsi = 0; rsi < rowsInfo.Length; rsi++)
                {
                    // The column at the lower bound carries each description's Code, so each row
                    // of the block is labelled whichever description is being filled.
                    obj[currentRow - rowsInfoIndex + rsi, obj.GetLowerBound(1)] = rowsInfo[rsi].Code;

                    // A "CheckRow" description gets a formula in each column from the lower bound
                    // up to, but not including, the upper bound. This overwrites the code just
                    // written.
                    if (rowsInfo[rsi].SysCode == "CheckRow")
                    {
                        for (int colIndex = obj.GetLowerBound(1); colIndex < obj.GetUpperBound(1); colIndex++)
                        {
                            obj[currentRow - rowsInfoIndex + rsi, colIndex] = @"=СОВПАД(ДВССЫЛ(АДРЕС(СТРОКА()-1;СТОЛБЕЦ();4));ДВССЫЛ(АДРЕС(СТРОКА()-2;СТОЛБЕЦ();4)))";
                        }
                    }
                }

                // заполнение данных дома в словаре для гислки
                FillMKDDictList(rep, dictList, home, mkd);

                int maxVSize = 1;
                // выгрузка данных для дома, мкд и мкд сопутствующих таблиц
                foreach (FieldInfo fieldInfo in fields)
                {
                    int columnOfCurTable = fieldInfo.ColumnIndex;
                    int curRow = currentRow;
                    int vsize = 0;
                    // Each field is written at least once, moving down one row per write until its
                    // EOR is true. Nothing else in this loop changes EOR, so the value lookup is
                    // what ends it.
                    do
                    {
                        obj[curRow, columnOfCurTable] = GetFieldValue(dictList, fieldInfo);

                        curRow++;
                        vsize++;
                    }
                    while (!fieldInfo.EOR);

                    // Clearing EOR and the vertical row counters lets the same descriptors be
                    // reused for the next home.
                    FieldInfo.ResetField(fieldInfo);
                    if (maxVSize < vsize)
                    {
                        maxVSize = vsize;
                    }
                }

                // The next home starts below the tallest column written for this one. With only
                // single-row fields, curRowIndex advances by one.
                curRowIndex += maxVSize;
            }
        }

        private void DoExportAddress(IEnumerable<ExcelMathchingAddressRowInfo> addressRows)
        {
            string excelSheetCode = Convert.ToString(excelWorker.GetRangeValue("A1"));

            // Only sheets whose A1 code is "address" take address data.
            if (string.IsNullOrEmpty(excelSheetCode))
            {
                return;
            }

            if (excelSheetCode != "address")
            {
                return;
            }

            object[,] headerRange = GetFields();
            List<FieldInfo> fieldInfos = CreateFieldInfo(headerRange);
            string range = "A8:Z1007";
            object[,] getRange = excelWorker.GetRangeValues(range);

            foreach (ExcelMathchingAddressRowInfo rowInfo in addressRows)
            {
                DoExportAddressRow(rowInfo, fieldInfos, getRange);
            }

            excelWorker.SetArray(range, getRange);
        }

        private static void DoExportAddressRow(ExcelMathchingAddressRowInfo currentDBRow, List<FieldInfo> fields, object[,] obj)
        {
            if (currentDBRow.DBInfo == null)
            {
                return;
            }

            IBindingList table = RepositoryFactory.CreateRepository(currentDBRow.DBInfo).GetAllHome();
            var addressNameField = currentDBRow.FieldName;
            var addressCodeField = "HOME_ADDRESS";
            for (int li = 0; li < table.Count; li++)
            {
                // The target column is the descriptor whose ValueField equals the description's
                // FieldName.
                int excelColumnIndex = fields.FirstOrDefault(f => f.ValueField == addressNameField).ColumnIndex;
                
                // Writes start at the array's lower bound, so home li lands on sheet row 8 + li.
                obj[li + obj.GetLowerBound(0), excelColumnIndex] = DBRepository.GetStringValue(table[li], addressCodeField);
            }
        }

        /// <summary>
        /// Reverses the address export for one description. Each non-empty cell in the address
        /// column is matched against homes by the checkAddressName field, and a new home is added
        /// and saved when none matches. Every other described column is then copied into that home,
        /// which is saved again.
        /// </summary>
        private void DoImportAddressRow(string checkAddressName, ExcelMathchingAddressRowInfo addressRow)
        {
            if (addressRow.DBInfo == null)
            {
                return;
            }

            string excelSheetCode = Convert.ToString(excelWorker.GetRangeValue("A1"));

            if (string.IsNullOrEmpty(excelSheetCode))
            {
                return;
            }

            if (excelSheetCode != "address")
            {
                return;
            }

            DBRepository rep = RepositoryFactory.CreateRepository(addressRow.DBInfo);
            object[,] headerRange = GetFields();
            List<FieldInfo> fieldInfos = CreateFieldInfo(headerRange);
            IBindingList houseTable = rep.GetAllHome();

            object[,] getRange = excelWorker.GetRangeValues("A8:Z1007");
            for (int li = 0; li < getRange.GetLength(0); li++)
            {
                FieldInfo fieldInfo = fieldInfos.First(f => f.ValueField == addressRow.FieldName);
                string address = Convert.ToString(getRange[li + 1, fieldInfo.ColumnIndex]);
                if (!string.IsNullOrEmpty(address))
                {
                    object row = houseTable.Cast<object>().FirstOrDefault(o => DBRepository.GetStringValue(o, checkAddressName) == address);
                    if (row == null)
                    {
                        row = houseTable.AddNew();
                        DBRepository.SetValue(row, checkAddressName, address);
                        rep.Save(row);
                    }

                    foreach (FieldInfo fInfo in fieldInfos)
                    {
                        if (fInfo.ValueField != checkAddressName)
                        {
                            object valueObj = getRange[li + 1, fInfo.ColumnIndex];
                            object val = valueObj;
                            DBRepository.SetValue(row, fInfo.ValueField, val);
                        }
                    }

                    rep.Save(row);
                }
            }
        }

        /// <summary>
        /// Converts a cell value for a column whose name contains "_ID" into a dictionary row id,
        /// and returns other columns' values unchanged. The table is the name part before the first
        /// underscore, and the value is compared, trimmed and lowercased, against that table's
        /// _NAME column. Example: "FIRM_ID" with " Alpha " looks for a FIRM_NAME equal to "alpha"
        /// and returns its FIRM_ID.
        /// </summary>
        private object CorrectImportValue(DBRepository rep, Dictionary<string, IBindingList> tables, string columnName, object value)
        {
            if (columnName.Contains("_ID"))
            {
                if (value != null)
                {
                    string nameValue = Convert.ToString(value).Trim().ToLower();
                    var splittedCols = columnName.Split('_');
                    string tableName = splittedCols[0];
                    string idColumnName = tableName + "_ID";
                    string nameColumnName = tableName + "_NAME";
                    IBindingList table = tables[splittedCols[0]];
                    object dictRow = table.Cast<object>().FirstOrDefault(o => DBRepository.GetValue<string>(o, nameColumnName).ToLower().Trim() == nameValue);

                    if (dictRow == null)
                    {
                        // Only ZAVOD, HOMETYPE and FIRM get a new row for an unknown name. For
                        // other tables an unknown name yields null, and a null value also yields
                        // null.
                        if (tableName == "ZAVOD" || tableName == "HOMETYPE" || tableName == "FIRM")
                        {
                            dictRow = table.AddNew();
                            DBRepository.SetValue(dictRow, nameColumnName, value);

                            rep.Save(table);
                        }
                    }
                    if (dictRow != null)
                    {
                        return DBRepository.GetValue<object>(dictRow, idColumnName);
                    }
                }

                return null;
            }

            return value;
        }

        private List<FieldInfo> CreateFieldInfo(object[,] sourceFields)
        {
            List<FieldInfo> result = new List<FieldInfo>();
            // Only the first row of the header array is read, and blank cells are skipped.
            // Convert.ToString turns a null cell into an empty string, so Trim does not fail on
            // empty columns.
            for (int i = sourceFields.GetLowerBound(1); i <= sourceFields.GetUpperBound(1); i++)
            {
                string entry = Convert.ToString(sourceFields[sourceFields.GetLowerBound(0), i]);
                if (!string.IsNullOrEmpty(entry.Trim()))
                {
                    FieldInfo field = FieldInfo.ParseFieldInfoString(entry);
                    // ColumnIndex is the array's column index, so it lines up with data arrays
                    // read from ranges that also start at column A.
                    field.ColumnIndex = i;
                    result.Add(field);
                }
            }

            return result;
        }

        public object[,] GetFields()
        {
            return excelWorker.GetRangeValues("A5:IP5");
        }

        public void Dispose()
        {
            excelWorker.Dispose();
        }

        public void ChangeSheet(int sheetIndex)
        {
            // перейти к текущему листу, как к активному
            excelWorker.SheetIndex = sheetIndex;
        }
    }
}
