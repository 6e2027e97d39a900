/*
 * Fills an Excel template with account records across three sheets (main details, premises and
 * grounds) and then saves it. Items are queued by Add. FillTemplate then calls Prepare, which
 * finds the sheets by name, passes the default column descriptions and their header regexes to a
 * helper that returns the columns to use, and inserts a header row of property names. FillTemplate
 * writes one main-sheet row per account and one premises-sheet row per premise, linked by a shared
 * record number. The sheet indices that Prepare sets are shared by WsMain, WsHouses, WsBasis and
 * CleanUp, so Prepare must run first.
 */
using GisGkhHttp.Model;
using GisGkhHttp.Model.Accounts;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using GisGkhHttpTests.ExcelTemplate;
using FenveVik.Excel;
using NPOI.SS.UserModel;

namespace GisGkhHttp.ExcelTemplate
{
    /// <summary>
    /// Holds queued AccountImportDTO items and writes them into a template workbook; the column
    /// layout comes from the static description lists, which can be adjusted to the real header
    /// row.
    /// </summary>
    public class AccountsExcelTemplate: ExcelTemplate<AccountImportDTO>
    {
        /// <summary>
        /// Cache for the document-type sheet. It stays null until DocumentTypes is first read, and
        /// after that it is never rebuilt.
        /// </summary>
        private IDictionary _documentTypes;

        /// <summary>
        /// "Основные сведения"
        /// </summary>
        private int _wsCommon;

        /// <summary>
        /// "Помещения"
        /// </summary>
        private int _wsHouses;

        /// <summary>
        /// "Основания"
        /// </summary>
        private int _wsBasis;

        /// <summary>
        /// First data row of the main sheet; Prepare starts the cursor one row above it, and
        /// FillTemplate subtracts it to derive record numbers.
        /// </summary>
        private readonly int row_common1 = 3;

        /// <summary>
        /// First data row of the premises sheet; Prepare also starts this cursor one row above it.
        /// </summary>
        private readonly int row_houses1 = 3;

        /// <summary>
        /// First data row of the grounds sheet; unlike the other two cursors, Prepare sets this one
        /// to the value itself, not one less.
        /// </summary>
        private readonly int row_basis1 = 3;

        /// <summary>
        /// Страница (лист) в excel-файле с видами документов
        /// </summary>
        private string typeDocSheet = "ВидДокумента";

        /// <summary>
        /// Страница (лист) в excel-файле "Основные сведения"
        /// </summary>
        private string commonSheet = "Основные сведения";

        /// <summary>
        /// Страница (лист) в excel-файле "Помещения"
        /// </summary>
        private string housesSheet = "Помещения";

        /// <summary>
        /// Страница (лист) в excel-файле "Основания"
        /// </summary>
        private string basisSheet = "Основания";

        /// <summary>
        /// Account types for which FillTemplate leaves the tenant cell unwritten.
        /// </summary>
        private string[] TypeAccountIgnor = new[] {"ЛС КР", "ЛС ОГВ/ОМС", "ЛС ТКО"};

        /// <summary>
        /// Text returned by GetYesOrNoString for any input it does not read as a negative.
        /// </summary>
        private string YesString = "Да";

        /// <summary>
        /// Text returned by GetYesOrNoString for empty input or input that reads as a negative.
        /// </summary>
        private string NoString = "Нет";

        /// <summary>
        /// Удалить служебные строки заголовков
        /// </summary>
        protected override void CleanUp()
        {
            // Only the main and premises sheets get an inserted field-name header in Prepare, so
            // only those two are passed here; the grounds sheet is left as it is.
            RemoveHeader(worker[_wsCommon], 2, 2);
            RemoveHeader(worker[_wsHouses], 2, 2);
        }

        /// <summary>
        /// Accepts any T but checks the runtime type through an object cast; a wrong type throws
        /// ArgumentException and nothing is queued.
        /// </summary>
        public override void Add<T>(T item, int sheet = 0, TextWriter writer = null)
        {
            if (!((object)item is AccountImportDTO))
                throw new ArgumentException("Параметр должен быть типа AccountImportDTO");

            var buildingObj = (AccountImportDTO)(object)item;

            // Logs only when a writer is attached; the item is queued either way.
            Writer?.WriteLine("Add account "+ buildingObj.AccountNumber);
            _items.Add(buildingObj);
        }

        /// <summary>
        /// "Словарь доступных типов документов": Код-Неименование
        /// </summary>
        public IDictionary DocumentTypes
            {
            // Lazy getter: the first read fills the cache from the workbook, so the workbook must
            // already be open and TypeDocSheet must be set by then.
            get
            {
                if (_documentTypes == null)
                {
                    FillDocumentTypes();
                }

                return _documentTypes;
            }
        }

        /// <summary>
        /// Reads every row of the document-type sheet, using column 1 as the key and column 0 as
        /// the value. Dictionary.Add throws on a repeated key, so a duplicate code in the sheet
        /// stops the fill part-way and leaves a partial cache behind.
        /// </summary>
        private void FillDocumentTypes()
        {
            _documentTypes = new Dictionary<string, string>();
            var wsDoc = Worker[typeDocSheet];
            for (int i = 0; i < wsDoc.RowsCount; i++)
            {
                var keyStr = (string)wsDoc[i, 1];
                var valueStr = (string)wsDoc[i, 0];
                this._documentTypes.Add(keyStr, valueStr);
            }
        }

        /// <summary>
        /// "Основные сведения"
        /// </summary>
        public ExcelInteropWorkerSheet WsMain { get { return worker[_wsCommon];}}

        /// <summary>
        /// Sheet index is set by Prepare; before that the field holds its default of 0.
        /// </summary>
        public ExcelInteropWorkerSheet WsHouses { get { return worker[_wsHouses]; } }

        /// <summary>
        /// Same dependency on Prepare as WsHouses.
        /// </summary>
        public ExcelInteropWorkerSheet WsBasis { get { return worker[_wsBasis]; } }

        /// <summary>
        /// Walks downward from LastRowNum - 1 to the given row, removing each row and shifting the
        /// rows after it up by one. With LastRowNum 10 and row 5, the loop runs i = 9, 8, 7, 6, 5;
        /// it does nothing when LastRowNum is not greater than row.
        /// </summary>
        protected static void RemoveData(ISheet sheet, int row)
        {
            if (sheet.LastRowNum > row)
            {
                for (int i = sheet.LastRowNum - 1; i >= row; i--)
                {
                    sheet.RemoveRow(sheet.GetRow(i));
                    // LastRowNum is read again on every pass, so each shift covers only the rows
                    // that still remain after the previous removal.
                    sheet.ShiftRows(i + 1, sheet.LastRowNum, -1);
                }
            }
        }

        /// <summary>
        /// Открыть excel-template для записи/добавления
        /// </summary>
        public override bool Prepare()
        {
            Writer?.Write("Start preparing worker ... ");
            // Reuses an existing worker, so calling Prepare again does not reopen the template
            // file.
            if (worker == null) worker = new ExcelInteropWorkerX(TemplateFileName);
            _wsCommon = worker.GetSheetIndex(commonSheet);
            // Checks both that the sheet was found and that the name matches exactly; either
            // failure throws before any cursor or header is touched.
            if (_wsCommon < 0 || worker[_wsCommon].SheetName != commonSheet)
                throw new Exception($"Не найден лист \"{commonSheet}\"");

            Writer?.WriteLine($"Limit for sheet({_wsCommon})={GetLimit(_wsCommon)}");
            // A limit outside 3..65000 is treated as invalid and replaced: with 1002 when no
            // writer is attached, or with 8 when one is. For example, a limit of 70000 becomes
            // 1002 in a silent run.
            if ((GetLimit(_wsCommon) > 65000) || (GetLimit(_wsCommon) < 3))
            {
                SetLimit(_wsCommon, Writer==null? 1002: 8);
                Writer?.WriteLine($"Reser limit for sheet({_wsCommon})={GetLimit(_wsCommon)}");
            }
            // Sets the cursor to row 2, one row before the first data row.
            worker[_wsCommon].RowIndex = row_common1 - 1;

            _wsHouses = worker.GetSheetIndex(housesSheet);
            if (_wsHouses < 0 || worker[_wsHouses].SheetName != housesSheet)
                throw new Exception($"Не найден лист \"{housesSheet}\"");
            worker[_wsHouses].RowIndex = row_houses1 - 1;

            _wsBasis = worker.GetSheetIndex(basisSheet);
            if (_wsBasis < 0 || worker[_wsBasis].SheetName != basisSheet)
                throw new Exception($"Не найден лист \"{basisSheet}\"");
            worker[_wsBasis].RowIndex = row_basis1;

            // Replaces the default main-sheet descriptions with the result of the header search on
            // row 3; FillTemplate uses whatever this returns.
            ColumnMainDescriptions = ExcelTemplateHelper.FindHeaderColumns(
                worker[_wsCommon], 3, ColumnMainDescriptions);

            // Marks row 2 as the header position and inserts a header row there. The loop below
            // then writes each property name into its column, and CleanUp later removes these
            // service rows.
            worker[_wsCommon].SetRowHeaderIdx(2);
            worker[_wsCommon].InsertRowHeader();

            foreach (var fld in ColumnMainDescriptions)
            {
                worker[_wsCommon][worker[_wsCommon].HeaderRowIdx, fld.ColumnIndex] = fld.FieldName;
            }


            // Premises sheet gets the same treatment as the main sheet: header search on row 3,
            // header row at 2, and property names written into it.
            ColumnPremisesDescriptions = ExcelTemplateHelper.FindHeaderColumns(
                worker[_wsHouses], 3, ColumnPremisesDescriptions);

            worker[_wsHouses].SetRowHeaderIdx(2);
            worker[_wsHouses].InsertRowHeader();

            foreach (var fld in ColumnPremisesDescriptions)
            {
                worker[_wsHouses][worker[_wsHouses].HeaderRowIdx, fld.ColumnIndex] = fld.FieldName;
            }

            // The grounds sheet is only located and given a cursor; no header search or header row
            // is done for it.
            Writer?.WriteLine("Ok, prepared");

            return true;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="templateFileName">EXCEL нормативный справочник с данными (образец/template) для заполнения</param>
        /// <param name="outFileName">EXCEL файл для записи</param>
        public AccountsExcelTemplate(string templateFileName, string outFileName): base(templateFileName, outFileName)
        {
            // Builds the default column lists so that Prepare has descriptions to pass to the
            // header search.
            InitFields();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="templateFileName">EXCEL нормативный справочник с данными (образец/template) для заполнения</param>
        public AccountsExcelTemplate(string templateFileName): base(templateFileName, GetExcelTmpFile())
        {
            // Same as the other constructor, but the output path comes from GetExcelTmpFile.
            InitFields();
        }

        /// <summary>
        /// Sets only the main and premises lists; ColumnGroundsDescriptions is not assigned here.
        /// </summary>
        private void InitFields()
        {
            ColumnMainDescriptions = GetColumnsMainDescriptions();
            ColumnPremisesDescriptions = GetColumnsPremisesDescriptions();
        }

        /// <summary>
        /// Sheet names are looked up by Prepare and FillDocumentTypes, so they must be changed
        /// before those run. Changing TypeDocSheet after the cache is filled has no effect.
        /// </summary>
        public string TypeDocSheet { get => typeDocSheet; set => typeDocSheet = value; }
        public string CommonSheet { get => commonSheet; set => commonSheet = value; }
        public string HousesSheet { get => housesSheet; set => housesSheet = value; }
        public string BasisSheet { get => basisSheet; set => basisSheet = value; }

        public List<ColumnDescription> ColumnMainDescriptions { get; private set; }
        /// <summary>
        /// Each entry links an AccountImportDTO property (through nameof, so renames stay in step)
        /// to a regex for its header text and a default column index. The \s+ and \s* parts allow
        /// for varying spaces and line breaks in the header cells.
        /// </summary>
        public static List<ColumnDescription> GetColumnsMainDescriptions()
        {
            var info = new AccountImportDTO();

            // регулярные выражения для полей основных сведений
            var columnDescriptions = new List<ColumnDescription>()
            {
                #region Основные сведения
                new ColumnDescription{FieldName = nameof(info.NumberRecord), FieldFindTemplate = @"\№\s+записи" , FieldFormat = "", ColumnIndex = 0},
                new ColumnDescription{FieldName = nameof(info.AccountNumber), FieldFindTemplate = @"Номер\s+ЛС\s+\(иной\s+идентификатор\s+потребителя\)" , FieldFormat = "", ColumnIndex = 1},
                new ColumnDescription{FieldName = nameof(info.AccountServicesId), FieldFindTemplate = @"Идентификатор\s+ЖКУ" , FieldFormat = "", ColumnIndex = 2},
                new ColumnDescription{FieldName = nameof(info.TypeAccountString), FieldFindTemplate = @"Тип лицевого счета" , FieldFormat = "", ColumnIndex = 3},
                new ColumnDescription{FieldName = nameof(info.PayerTenantString), FieldFindTemplate = @"Является нанимателем" , FieldFormat = "", ColumnIndex = 4},
                new ColumnDescription{FieldName = nameof(info._isDevided), FieldFindTemplate = @"Лицевые счета на помещение\(я\) разделены", FieldFormat = "", ColumnIndex = 5},
                new ColumnDescription{FieldName = nameof(info.PayerLastName), FieldFindTemplate = @"Фамилия" , FieldFormat = "", ColumnIndex = 6},
                new ColumnDescription{FieldName = nameof(info.PayerFirstName), FieldFindTemplate = @"Имя потребителя" , FieldFormat = "", ColumnIndex = 7},
                new ColumnDescription{FieldName = nameof(info.PayerMiddleName), FieldFindTemplate = @"Отчество \(при наличии\)" , FieldFormat = "", ColumnIndex = 8},
                new ColumnDescription{FieldName = nameof(info.PayerSnils), FieldFindTemplate = @"СНИЛС потребителя" , FieldFormat = "", ColumnIndex = 9},
                new ColumnDescription{FieldName = nameof(info.PayerDocumentTypeString), FieldFindTemplate = @"Вид документа\, удостоверяющего личность" , FieldFormat = "", ColumnIndex = 10},
                new ColumnDescription{FieldName = nameof(info.PayerDocumentNumber), FieldFindTemplate = @"Номер документа\, удостоверяющего личность" , FieldFormat = "", ColumnIndex = 11},
                new ColumnDescription{FieldName = nameof(info.PayerDocumentSeries), FieldFindTemplate = @"Серия документа\, удостоверяющего личность" , FieldFormat = "", ColumnIndex = 12},
                new ColumnDescription{FieldName = nameof(info.PayerDocumentRefIssueDateString), FieldFindTemplate = @"Дата документа\, удостоверяющего личность" , FieldFormat = "", ColumnIndex = 13},
                new ColumnDescription{FieldName = nameof(info.PayerOgrn), FieldFindTemplate = @"ОГРН\/ОГРНИП потребителя" , FieldFormat = "", ColumnIndex = 14},
                new ColumnDescription{FieldName = nameof(info.PayerNza), FieldFindTemplate = @"НЗА потребителя" , FieldFormat = "", ColumnIndex = 15},
                new ColumnDescription{FieldName = nameof(info.PayerKpp), FieldFindTemplate = @"КПП потребителя" , FieldFormat = "", ColumnIndex = 16},
                new ColumnDescription{FieldName = nameof(info.TotalSquare), FieldFindTemplate = @"Общая площадь" , FieldFormat = "", ColumnIndex = 17},
                new ColumnDescription{FieldName = nameof(info.ResidentialSquare), FieldFindTemplate = @"Жилая площадь" , FieldFormat = "", ColumnIndex = 18},
                new ColumnDescription{FieldName = nameof(info.HeatedSquare), FieldFindTemplate = @"Отапливаемая площадь" , FieldFormat = "", ColumnIndex = 19},
                new ColumnDescription{FieldName = nameof(info.LivingCount), FieldFindTemplate = @"Количество проживающих\,\s*чел" , FieldFormat = "", ColumnIndex = 20},
                new ColumnDescription{FieldName = nameof(info.AccountNumberGisHcs), FieldFindTemplate = @"Единый лицевой счет" , FieldFormat = "", ColumnIndex = 21},
#endregion
            };
            // Returns a new list on every call, so changes made by Prepare never touch these
            // defaults.
            return columnDescriptions;
        }


        public List<ColumnDescription> ColumnPremisesDescriptions { get; private set; }

        /// <summary>
        /// Column 0 carries the DTO record number, which ties each premises row to its account row
        /// on the main sheet. The other columns map SharePremiseImport properties.
        /// </summary>
        public static List<ColumnDescription> GetColumnsPremisesDescriptions()
        {
            var info = new AccountImportDTO();
            var premiseInfo = new SharePremiseImport();

            // регулярные выражения для полей помещений
            var columnDescriptions = new List<ColumnDescription>()
            {

                new ColumnDescription{FieldName = nameof(info.NumberRecord), FieldFindTemplate = @"записи лицевого счета" , FieldFormat = "", ColumnIndex = 0},
                new ColumnDescription{FieldName = nameof(premiseInfo.FormattedAddress), FieldFindTemplate = @"Адрес помещения" , FieldFormat = "", ColumnIndex = 1},
                new ColumnDescription{FieldName = nameof(premiseInfo.Guid), FieldFindTemplate =  @"Глобальный уникальный идентификатор дома по ФИАС" , FieldFormat = "", ColumnIndex = 2},
                new ColumnDescription{FieldName = nameof(premiseInfo.HouseTypeString), FieldFindTemplate = @"Тип помещения" , FieldFormat = "", ColumnIndex = 3},
                new ColumnDescription{FieldName = nameof(premiseInfo.FlatNumber), FieldFindTemplate = @"Номер помещения" , FieldFormat = "", ColumnIndex = 4},
                new ColumnDescription{FieldName = nameof(premiseInfo.RoomNumber), FieldFindTemplate = @"Номер комнаты" , FieldFormat = "", ColumnIndex = 5},
                new ColumnDescription{FieldName = nameof(premiseInfo.Uid), FieldFindTemplate = @"Идентификатор\s+дома\,\s+помещения,\s*блока,\s*комнаты,\s*присвоенный\s+ГИС\s+ЖКХ" , FieldFormat = "", ColumnIndex = 6},
                new ColumnDescription{FieldName = nameof(premiseInfo.Share), FieldFindTemplate = @"Доля\s+внесения\s+платы\,\s*размер\s+доли\s+в" , FieldFormat = "", ColumnIndex = 7},
            };

            return columnDescriptions;
        }

        public List<ColumnDescription> ColumnGroundsDescriptions { get; private set; }

        /// <summary>
        /// Entries with an empty FieldName have no property to fill. "Номер" and "Дата заключения"
        /// each appear twice, so only the default ColumnIndex tells the two columns apart.
        /// </summary>
        public static List<ColumnDescription> GetColumnsGroundsDescriptions()
        {
            var info = new AccountImportDTO();
            var premiseInfo = new SharePremiseImport();

            // регулярные выражения для полей
            var columnDescriptions = new List<ColumnDescription>()
            {
                new ColumnDescription{FieldName = nameof(info.NumberRecord), FieldFindTemplate = @"записи лицевого счета" , FieldFormat="", ColumnIndex=0},
                new ColumnDescription{FieldName = "", FieldFindTemplate =  @"Тип основания" , FieldFormat="", ColumnIndex=1},
                new ColumnDescription{FieldName = "", FieldFindTemplate =  @"Идентификатор основания" , FieldFormat="", ColumnIndex=2},
                new ColumnDescription{FieldName = "", FieldFindTemplate =  @"Тип" , FieldFormat="", ColumnIndex=3},
                new ColumnDescription{FieldName = "", FieldFindTemplate =  @"Номер" , FieldFormat="", ColumnIndex=4},
                new ColumnDescription{FieldName = "", FieldFindTemplate =  @"Дата заключения" , FieldFormat="", ColumnIndex=5},
                new ColumnDescription{FieldName = "", FieldFindTemplate =  @"Договор\s+не\s+является\s+публичным\s+и\s+присутствует\s+заключенный\s+на\s+бумажном\s+носителе\s+или\s+в\s+электронной\s+форме" , FieldFormat="", ColumnIndex=6},
                new ColumnDescription{FieldName = "", FieldFindTemplate =  @"Номер" , FieldFormat="", ColumnIndex=7},
                new ColumnDescription{FieldName = "", FieldFindTemplate =  @"Дата заключения" , FieldFormat="", ColumnIndex=8},
            };

            return columnDescriptions;
        }

        /// <summary>
        /// Заполнить шаблон данными лицевых счетов
        /// </summary>
        public override void FillTemplate()
        {
            // Prepare runs on every fill, so the sheet cursors and header rows are set up before
            // any data is written.
            Prepare();

            foreach (var buildingObj in Items)
            {
                // Kept only for the log line below, which reads back the cell just written in
                // column 1.
                var row_insertable = worker[_wsCommon].RowIndex;

                // The record number is derived from the main-sheet cursor: at RowIndex 5 it is 5 -
                // 3 + 1 = 3. It is stored back on the item so that the premises rows below reuse
                // the same value.
                buildingObj.NumberRecord = worker[_wsCommon].RowIndex - row_common1 + 1;
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.NumberRecord), buildingObj.NumberRecord);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.AccountNumber), buildingObj.AccountNumber);
              Writer?.WriteLine($"{_wsCommon} Cell({row_insertable},1)={worker[_wsCommon][row_insertable,1]}; limit={GetLimit(_wsCommon)}");
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.AccountServicesId), buildingObj.AccountServicesId);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.TypeAccountString), buildingObj.TypeAccountString);
                // Tenant flag is written only when the account type is not one of the ignored
                // types.
                if (!TypeAccountIgnor.Contains(buildingObj.TypeAccountString))
                {
                    SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerTenantString), buildingObj.PayerTenantString);
                }
                // This column is always written as empty, whatever the item holds.
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj._isDevided), "");
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerLastName), buildingObj.PayerLastName);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerFirstName), buildingObj.PayerFirstName);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerMiddleName), buildingObj.PayerMiddleName);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerSnils), buildingObj.PayerSnils);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerDocumentTypeString), buildingObj.PayerDocumentTypeString);
                // Order matters here: the document type is written first and then overwritten with
                // an empty string when no document number is present, so a type is never left
                // without a number.
                if (string.IsNullOrEmpty(buildingObj.PayerDocumentNumber))
                {
                    SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerDocumentTypeString), "");
                }

                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerDocumentNumber), buildingObj.PayerDocumentNumber);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerDocumentSeries), buildingObj.PayerDocumentSeries);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerDocumentRefIssueDateString), buildingObj.PayerDocumentRefIssueDateString);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerOgrn), buildingObj.PayerOgrn);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerNza), buildingObj.PayerNza);
                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.PayerKpp), buildingObj.PayerKpp);
                // A missing area is written as an empty string, so the cell is set to an explicit
                // blank.
                if (buildingObj.TotalSquare.HasValue)
                {
                    SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.TotalSquare), buildingObj.TotalSquare);
                }
                else
                {
                    SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.TotalSquare), "");
                }

                if (buildingObj.ResidentialSquare.HasValue)
                {
                    SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.ResidentialSquare), buildingObj.ResidentialSquare);
                }
                else
                {
                    SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.ResidentialSquare), "");
                }

                if (buildingObj.HeatedSquare.HasValue)
                {
                    SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.HeatedSquare), buildingObj.HeatedSquare);
                }
                else
                {
                    SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.HeatedSquare), "");
                }

                // Unlike the areas, a missing resident count is not written at all, so the cell
                // keeps whatever the template already has.
                if (buildingObj.LivingCount.HasValue)
                {
                    SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.LivingCount), buildingObj.LivingCount);
                }

                SetCellValueObj(worker[_wsCommon], ColumnMainDescriptions, nameof(buildingObj.AccountNumberGisHcs), buildingObj.AccountNumberGisHcs);

                // Данные строк помещений
                if (buildingObj.SharePremises != null)
                {
                    foreach (var premise in buildingObj.SharePremises)
                    {
                        SetCellValueObj(worker[_wsHouses], ColumnPremisesDescriptions, nameof(buildingObj.NumberRecord), buildingObj.NumberRecord);
                        SetCellValueObj(worker[_wsHouses], ColumnPremisesDescriptions, nameof(premise.FormattedAddress), premise.FormattedAddress);
                        // A premise without a Uid is described by house Guid, type, flat and room;
                        // one with a Uid gets only the Uid. The address is written in both cases.
                        if (string.IsNullOrEmpty(premise.Uid))
                        {
                            SetCellValueObj(worker[_wsHouses], ColumnPremisesDescriptions, nameof(premise.Guid), premise.Guid);
                            SetCellValueObj(worker[_wsHouses], ColumnPremisesDescriptions, nameof(premise.HouseTypeString), premise.HouseTypeString);
                            SetCellValueObj(worker[_wsHouses], ColumnPremisesDescriptions, nameof(premise.FlatNumber), premise.FlatNumber);
                            SetCellValueObj(worker[_wsHouses], ColumnPremisesDescriptions, nameof(premise.RoomNumber), premise.RoomNumber);
                        }
                        else
                        {
                            SetCellValueObj(worker[_wsHouses], ColumnPremisesDescriptions, nameof(premise.Uid), premise.Uid);
                        }
                        // Any share below 0.1 becomes 100: a share of 0 or 0.05 is written as 100,
                        // while 0.5 is kept.
                        var share = (double)premise.Share;
                        if (share < 0.1)
                        {
                            share = 100;
                        }
                        SetCellValueObj(worker[_wsHouses], ColumnPremisesDescriptions, nameof(premise.Share), share);

                        // The premises cursor moves once per premise, on its own, so one account
                        // can take several premises rows.
                        Worker[_wsHouses].RowIndex++; // перемещение на следующую строку
                    }
                }

                // Called once per account after all of its premise rows, so the main sheet gets
                // one row per item.
                NextRowWithLimit(_wsCommon);
            }

            // Simplifies to RowIndex > 2. If the cursor is still at 2 (2 - 3 + 2 = 1), the output
            // name is dropped instead of saved; at 3 or above, the header rows are cleaned up and
            // the file is saved.
            if (worker[_wsCommon].RowIndex - row_common1 + 2 > 1)
            {
                CleanUp();
                SaveLast();
            }
            else
            {
                OutFileNames.Remove(OutFileName);
            }
        }

        /// <summary>
        /// Преобразует true/false в Да/Нет
        /// </summary>
        /// <param name="sourceStr">исходное значение либо true, либо false</param>
        /// <returns>Да или Нет</returns>
        string GetYesOrNoString(string sourceStr)
        {
            // Empty or null input counts as a negative.
            if (string.IsNullOrEmpty(sourceStr)) return NoString;
            var str = sourceStr.ToLower();
            // Matches on substrings after lowering the case, so "False" and "НЕТ" give Нет, but so
            // does "unknown", which contains "no". "true" gives Да.
            if (str.Contains("false") || str.Contains("no") || str.Contains("нет")) return NoString;
            else return YesString;
        }
    }
}
