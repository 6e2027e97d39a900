/*
 * Reads the rows of a premises export sheet into HouseExportData records. The base constructor
 * opens the workbook and chooses the sheet whose upper-cased name contains both "ГИС" and "ПОМЕЩ".
 * It then calls InitColumns, which matches the default column list against header row 1.
 * ReadHouseExportData walks the data rows from row 2 and copies each described column into a
 * record through the record's string indexer. It keeps only records that have a HouseGuid.
 */
using System;
using System.Collections.Generic;
using FenveVik.Excel;
using GisGkhHttp.ExcelTemplate;

namespace GisGkhHttp.ExportData
{
    public class HouseExportDataReader : ExportDataReaderBase
    {
        /// <summary>
        /// The body is empty because sheet lookup and column setup are done by the base constructor
        /// through this class's overrides.
        /// </summary>
        public HouseExportDataReader(string fileName)
            : base(fileName)
        {

        }

        public List<HouseExportData> ReadHouseExportData()
        {
            var rez = new List<HouseExportData>();

            // No matching sheet was found at construction; the caller gets an empty list rather
            // than an exception.
            if (WsCommon == null)
                return rez;

            // Repeats the name test on the chosen sheet and throws if it fails.
            if (!CheckName(WsCommon))
                throw new Exception("ReadHouseExportData: не найден лист с данными");

            // Row 1 holds the headers, so data starts at row 2 and runs to LastRowNum inclusive.
            // With LastRowNum 5, rows 2 to 5 give at most four records.
            for (var i = 2; i <= WsCommon.LastRowNum; i++)
            {
                var hd = new HouseExportData();

                // Each ColumnDescription supplies a FieldName key for the record indexer and the
                // sheet column to read it from.
                foreach (var cd in ColumnDescriptions)
                {
                    object value = WsCommon[i, cd.ColumnIndex];
                    // Convert.ToString turns a null cell into an empty string, so a blank
                    // flat-number cell sets ApartmentCategoryName to "Нежилое".
                    hd[cd.FieldName] = Convert.ToString(value);
                }

                // Rows with an empty house GUID cell, such as blank trailing rows, are dropped.
                if (!string.IsNullOrEmpty(hd.HouseGuid))
                    rez.Add(hd);
            }

            return rez;
        }

        protected override bool CheckName(ExcelInteropWorkerSheet workSheet)
        {
            // Upper-casing lets the substring test match the sheet name in any letter case.
            var name = workSheet.SheetName.ToUpper();

            if (name.Contains("ГИС") && name.Contains("ПОМЕЩ"))
                return true;

            return false;
        }

        /// <summary>
        /// Runs from the base constructor once WsCommon is set. Reading ColumnDescriptions here
        /// builds the default list, and the list that FindHeaderColumns returns for header row 1
        /// replaces it.
        /// </summary>
        protected override void InitColumns()
            => ColumnDescriptions = GisGkhHttpTests.ExcelTemplate.ExcelTemplateHelper.FindHeaderColumns(WsCommon, 1, ColumnDescriptions);

        /// <summary>
        /// ColumnIndex values 0 to 20 give a default order. FieldFindTemplate values are regular
        /// expressions, where a leading ^ anchors the start of the header text and an unescaped .
        /// matches any single character. No entry targets apartmentCategoryName.
        /// </summary>
        protected override List<ColumnDescription> GetColumnsColumnDescriptions()
            => new List<ColumnDescription>()
            {
                new ColumnDescription() { FieldName="formattedAddress", FieldFindTemplate=@"Адрес\s+ОЖФ", FieldFormat="", ColumnIndex=0, Section=0 },
                new ColumnDescription() { FieldName="houseGuid", FieldFindTemplate=@"HOUSEGUID\s+.Идентификационный\s+код\s+дома\s+в\s+ГИС\s+ЖКХ.", FieldFormat="", ColumnIndex=1, Section=0 },
                new ColumnDescription() { FieldName="fiasHouseGuid", FieldFindTemplate=@"HOUSEGUID\s+.Глобальный\s+уникальный\s+идентификатор\s+дома\s+по\s+ФИАС.", FieldFormat="", ColumnIndex=2, Section=0 },
                new ColumnDescription() { FieldName="aoGuid", FieldFindTemplate=@"AOGUID\s+.Идентификационный\s+код\s+родительского\s+объекта\s+в\s+ФИАС\/ГИС\s+ЖКХ.", FieldFormat="", ColumnIndex=3, Section=0 },
                new ColumnDescription() { FieldName="houseTypeName", FieldFindTemplate=@"Тип\s+дома", FieldFormat="", ColumnIndex=4, Section=0 },
                new ColumnDescription() { FieldName="houseNumber", FieldFindTemplate=@"^Номер\s+дома", FieldFormat="", ColumnIndex=5, Section=0 },
                new ColumnDescription() { FieldName="buildingNumber", FieldFindTemplate=@"^Номер\s+корпуса", FieldFormat="", ColumnIndex=6, Section=0 },
                new ColumnDescription() { FieldName="structNumber", FieldFindTemplate=@"^Номер\s+строения", FieldFormat="", ColumnIndex=7, Section=0 },
                new ColumnDescription() { FieldName="estStatus", FieldFindTemplate=@"^Признак\s+владения", FieldFormat="", ColumnIndex=8, Section=0 },
                new ColumnDescription() { FieldName="strStatus", FieldFindTemplate=@"^Признак\s+строения", FieldFormat="", ColumnIndex=9, Section=0 },
                new ColumnDescription() { FieldName="flatNumber", FieldFindTemplate=@"^Номер\s+жилого\s+помещения", FieldFormat="", ColumnIndex=10, Section=0 },
                new ColumnDescription() { FieldName="blockNumber", FieldFindTemplate=@"^Номер\s+блока", FieldFormat="", ColumnIndex=11, Section=0 },
                new ColumnDescription() { FieldName="nonResidentialFlatNumber", FieldFindTemplate=@"^Номер\s+нежилого\s+помещения", FieldFormat="", ColumnIndex=12, Section=0 },
                new ColumnDescription() { FieldName="nonResidentialBlockNumber", FieldFindTemplate=@"^Номер\s+нежилого\s+блока", FieldFormat="", ColumnIndex=13, Section=0 },
                new ColumnDescription() { FieldName="roomNumber", FieldFindTemplate=@"^Номер\s+комнаты", FieldFormat="", ColumnIndex=14, Section=0 },
                new ColumnDescription() { FieldName="houseUid", FieldFindTemplate=@"Уникальный\s+номер\s+дома", FieldFormat="", ColumnIndex=15, Section=0 },
                new ColumnDescription() { FieldName="apartmentUid", FieldFindTemplate=@"Уникальный\s+номер\s+помещения", FieldFormat="", ColumnIndex=16, Section=0 },
                new ColumnDescription() { FieldName="roomUid", FieldFindTemplate=@"Уникальный\s+номер\s+комнаты", FieldFormat="", ColumnIndex=17, Section=0 },
                new ColumnDescription() { FieldName="cadastreNumber", FieldFindTemplate=@"Кадастровый\s+номер\s+", FieldFormat="", ColumnIndex=18, Section=0 },
                new ColumnDescription() { FieldName="houseRefGuid", FieldFindTemplate=@"Глобальный\s+уникальный\s+идентификатор\s+объекта\s+жилищного\s+фонда", FieldFormat="", ColumnIndex=19, Section=0 },
                new ColumnDescription() { FieldName="cancelDate", FieldFindTemplate=@"Дата\s+аннулирования\s+объекта", FieldFormat="", ColumnIndex=20, Section=0 }
            };
    }
}
