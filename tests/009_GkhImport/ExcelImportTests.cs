/*
 * Builds a small NPOI workbook for each Excel import type, saves it into a fresh test app with
 * Save, runs Import with the matching ImportType, and reads the written rows back through
 * app.Scalar. Form2Headers supplies the form2 header row, and form2 value arrays are aligned with
 * it index by index. Set turns a column letter into a zero-based index and forwards to
 * ImportRun.Row, so the tests can place cells as a sheet's letters name them. Each test works in
 * its own app from NewApp, which the using block disposes.
 */
using System;
using System.Linq;
using GkhImport;
using GkhImport.FormSetting;
using NPOI.SS.UserModel;
using Xunit;
using static Tests.GkhImport009.ImportRun;

namespace Tests.GkhImport009
{
    /// <summary>
    /// One test per Excel source of the import screen (J4.2): a small workbook in the source's
    /// layout, run through ImportBase as the screen runs it, then the rows written are read back.
    /// </summary>
    public class ExcelImportTests
    {
        /// <summary>
        /// 67 headers, indices 0 to 66. Index 16 is the total house area, 38 is the flat count, 54
        /// and 55 are the wall and floor materials, and 65 and 66 are the last two columns.
        /// </summary>
        static readonly string[] Form2Headers =
        {
            "Нас.пункт", "Тип улицы", "Улица", "№ дома", "Корпус", "Управляющая компания", "Подрядная организация", "Серия",
            "Инвентарный номер техпаспорта", "Год постройки", "Процент износа", "Этажность", "Кол-во подъездов", "Кол-во лифтов",
            "Кол-во мусоропроводов", "Тепловая нагрузка", "Общая площадь дома", "Общая площадь квартир по паспорту", "Лестичные клетки",
            "Коридоры", "Чердак", "Тех этаж", "Площадь подвалов", "Тех помещения", "Тамбуры", "Вестибюль", "Колясочная", "Лифт",
            "Лифтерная", "Мусоропровод", "Щитовая", "Цоколь", "Прочие помещения", "Общая площадь нежилых помещений",
            "В т.ч. приватизированная", "Жилая площадь", "Кол-во лицевых счетов", "Кол-во прожи-вающих", "Кол-во квартир по паспорту",
            "В т.ч. кол-во приватизированных 1-комн кв.", "В т.ч. кол-во приватизированных 2-комн кв.", "В т.ч. кол-во приватизированных 3-комн кв.",
            "В т.ч. кол-во приватизированных 4-комн кв.", "Уборочная площадь усовершенствованного покрытия", "Уборочная площадь проездов",
            "Уборочная площадь тротуаров", "Уборочная площадь прочие", "Уборочная площадь детских площадок", "Уборочная площадь спортивных площадок",
            "Уборочная площадь зеленых насаждений", "Уборочная площадь грунт", "Площадь шиферных кровель", "Площадь металлических кровель",
            "Площадь мягких кровель", "Материал стен", "Материал перекрытий", "Площадь застройки", "Оборудован водопроводом",
            "Оборудован канализацией", "Оборудован отоплением", "Оборудован печами", "В т.ч. центральным газоснабжением",
            "Оборудован горячей водой", "Площадь земельного участка общая", "Площадь пристройки", "Благоустройство", "Ветхость"
        };

        [Fact]
        public void Form2_WritesHouseFirmsAndAreas()
        {
            using (var app = NewApp())
            {
                var book = NewWorkbook();
                var sheet = Sheet(book, "Лист1");
                // The header row goes at index 2 and the data at index 3.
                Row(sheet, 2, Form2Headers);
                // Every column starts as the number 10 so that numeric fields hold a value. The
                // overrides below set 0 to 4 for the address parts, 5 and 6 for the two firms, 7
                // for the series, 8 for the inventory number and 9 for the build date.
                var values = Form2Headers.Select(h => (object)10).ToArray();
                values[0] = "Хабаровск"; values[1] = "ул."; values[2] = "Ленина"; values[3] = "5"; values[4] = "2";
                values[5] = "УК Дом"; values[6] = "Подрядчик"; values[7] = "1-447"; values[8] = "ИН-501"; values[9] = "12.05.1965";
                // Index 38 is given as the text "48" to exercise text-to-number reading.
                values[16] = 1234.5; values[38] = "48"; values[54] = "Кирпичное"; values[55] = "Деревянные";
                values[65] = "есть"; values[66] = "нет";
                Row(sheet, 3, values);

                Import(ImportType.form2, Save(book, app, "form2.xlsx"));

                // The address is assembled from the parts: "г. " + settlement, street type and
                // street, then "д." + house + "-" + building, giving "г. Хабаровск, ул. Ленина д.
                // 5-2".
                Assert.Equal("г. Хабаровск, ул. Ленина д. 5-2", app.Scalar("SELECT HOME_ADDRESS FROM HOME"));
                Assert.Equal(1234.5, app.Scalar("SELECT MKD_SHOME FROM MKD"));
                Assert.Equal("ИН-501", app.Scalar("SELECT MKD_AREANUMINV FROM MKD"));
                // The year comes out of the date text "12.05.1965" as 1965, stored as a double.
                Assert.Equal(1965.0, app.Scalar("SELECT MKD_YEARCOMMIS FROM MKD"));
                // Value mode reads the text "48" as a number.
                Assert.Equal(48.0, app.Scalar("SELECT MKD_NUMFLAT FROM MKD"));
                // The two firms are the management company from index 5 and the contractor from
                // index 6. Only the first is linked through MKDMANAGEFIRM.
                Assert.Equal(2L, app.Scalar("SELECT COUNT(*) FROM FIRM"));
                Assert.Equal("УК Дом", app.Scalar("SELECT F.FIRM_NAME FROM MKDMANAGEFIRM M JOIN FIRM F ON F.FIRM_ID = M.FIRM_ID"));
                // The sheet's "Кирпичное" is matched to the stored wall type named "Кирпичные".
                Assert.Equal("Кирпичные", app.Scalar("SELECT T.TYPEWALLS_NAME FROM MKD M JOIN TYPEWALLS T ON T.TYPEWALLS_ID = M.TYPEWALLS_ID"));
                Assert.Equal("1-447", app.Scalar("SELECT H.HOMETYPE_NAME FROM MKD M JOIN HOMETYPE H ON H.HOMETYPE_ID = M.HOMETYPE_ID"));
            }
        }

        [Fact]
        public void Form2_UnknownWallMaterial_StopsTheImport()
        {
            using (var app = NewApp())
            {
                var book = NewWorkbook();
                var sheet = Sheet(book, "Лист1");
                Row(sheet, 2, Form2Headers);
                var values = Form2Headers.Select(h => (object)1).ToArray();
                // "Стеклянное" has no wall-type entry, which stops the import. The floor-material
                // cell is null, and the other cells keep the value 1.
                values[0] = "Хабаровск"; values[1] = "ул."; values[2] = "Мира"; values[5] = "УК"; values[6] = "Подрядчик"; values[9] = "1965"; values[54] = "Стеклянное"; values[55] = null;
                Row(sheet, 3, values);

                // ThrowsAny accepts any exception type. The HOME count of 0 shows that the house
                // read before the failure is not kept.
                var error = Assert.ThrowsAny<Exception>(() => Import(ImportType.form2, Save(book, app, "form2.xlsx")));
                Assert.Contains("отсутствует такой материал стен", error.Message);
                Assert.Equal(0L, app.Scalar("SELECT COUNT(*) FROM HOME"));
            }
        }

        [Fact]
        public void KrTrTo_WriteValuesByHeader_AndReimportReplacesThePeriod()
        {
            using (var app = NewApp())
            {
                var book = NewWorkbook();
                var sheet = Sheet(book, "КР");
                // The first three headers form the address, С and По give the period, and the last
                // two are value columns.
                Row(sheet, 2, "Тип улицы", "Улица", "Дом", "С", "По", "Ремонт кровли", "Ремонт фасада");
                Row(sheet, 3, "ул.", "Ленина", "5", new DateTime(2020, 1, 1), new DateTime(2020, 12, 31), 150000.0, 0.0);
                string file = Save(book, app, "kr.xlsx");

                // Two kr runs and one tr run from the same file. Six cells are filled and non-zero
                // (ул., Ленина, 5, both dates and 150000), so each run writes 6 values.
                Import(ImportType.kr, file);
                Import(ImportType.kr, file);
                Import(ImportType.tr, file);

                Assert.Equal("ул. Ленина, 5", app.Scalar("SELECT HOME_ADDRESS FROM HOME"));
                // Every filled cell but the zero is a value under its header; a run replaces the values
                // of the house and period (found by date in the database), whatever their document.
                Assert.Equal(6L, app.Scalar("SELECT COUNT(*) FROM MKDFINEXCEL"));
                // 150000.0 is stored as the text "150000". Filtering on doc type ТР picks the
                // header of the last run.
                Assert.Equal("150000", app.Scalar("SELECT F.MKDFINEXCEL_VALUE FROM MKDFINEXCEL F JOIN MKDFINEXCELHEADER H ON H.MKDFINEXCELHEADER_ID = F.MKDFINEXCELHEADER_ID WHERE H.MKDFINEXCELHEADER_NAME = 'Ремонт кровли' AND H.MKDFINEXCELHEADER_DOCTYPE = 'ТР'"));
                Assert.Equal(new DateTime(2020, 12, 31), app.Scalar("SELECT FIRST 1 MKDFINEXCEL_DATEEND FROM MKDFINEXCEL"));
                // Each document type gets its own 6 headers, so kr and tr give 12 (the repeated kr
                // run reuses its own), and the to run below makes 18 while the values stay at 6.
                Assert.Equal(12L, app.Scalar("SELECT COUNT(*) FROM MKDFINEXCELHEADER"));

                Import(ImportType.to, file);
                Assert.Equal(18L, app.Scalar("SELECT COUNT(*) FROM MKDFINEXCELHEADER"));
                Assert.Equal(6L, app.Scalar("SELECT COUNT(*) FROM MKDFINEXCEL"));
            }
        }

        [Fact]
        public void Jilfond_WritesHousesFirmsAndServices()
        {
            using (var app = NewApp())
            {
                var book = NewWorkbook();
                Sheet(book, "Титул");
                var sheet = Sheet(book, "Дома");
                // Excel row 6 (index 5) is the first data row; "Всего:" in B ends the table.
                var row = sheet.CreateRow(5);
                // Cells by letter: B settlement, C street and house, K house kind, L area, H year.
                // AL "да" marks the first service block, with its INN in AR and its firm in AT.
                Set(row, "A", 1); Set(row, "B", "г. Хабаровск"); Set(row, "C", "ул. Ленина, д. 1"); Set(row, "K", "МКД");
                Set(row, "L", 1500.5); Set(row, "H", 1970); Set(row, "O", 5); Set(row, "N", 4); Set(row, "P", 60);
                Set(row, "AL", "да"); Set(row, "AR", "2700000000"); Set(row, "AT", "ООО Тепло");
                // Row index 6 holds only the end marker, so exactly one house row is read.
                Set(sheet.CreateRow(6), "B", "Всего:");

                Import(ImportType.jilfond, Save(book, app, "jilfond.xlsx"));

                // HOME_ADDRESS is B and C joined by a space.
                Assert.Equal("г. Хабаровск ул. Ленина, д. 1", app.Scalar("SELECT HOME_ADDRESS FROM HOME"));
                Assert.Equal(1500.5, app.Scalar("SELECT MKD_SHOME FROM MKD"));
                Assert.Equal("2700000000", app.Scalar("SELECT FIRM_INN FROM FIRM WHERE FIRM_NAME = 'ООО Тепло'"));
                Assert.Equal("центральное", app.Scalar("SELECT T.MKDHEATINGTYPE_NAME FROM MKDHEATING H JOIN MKDHEATINGTYPE T ON T.MKDHEATINGTYPE_ID = H.MKDHEATINGTYPE_ID"));
                Assert.Equal("ООО Тепло", app.Scalar("SELECT F.FIRM_NAME FROM MKDPUBLICSERVICE S JOIN FIRM F ON F.FIRM_ID = S.FIRM_ID_SERVICE WHERE S.SERVICE_ID = 1"));
            }
        }

        [Fact]
        public void Jilfond_EachServiceGetsItsOwnBlocksContractor()
        {
            using (var app = NewApp())
            {
                var book = NewWorkbook();
                Sheet(book, "Титул");
                var sheet = Sheet(book, "Дома");
                var row = sheet.CreateRow(5);
                Set(row, "A", 1); Set(row, "B", "г. Хабаровск"); Set(row, "C", "ул. Ленина, д. 2"); Set(row, "K", "МКД");
                Set(row, "AL", "да"); Set(row, "AR", "2700000000"); Set(row, "AT", "ООО Тепло");
                // A second block, AM, AU and AW, repeats the flag, INN and firm for the next
                // service. Электроснабжение must be linked to ООО Свет, not to the first block's
                // firm.
                Set(row, "AM", "да"); Set(row, "AU", "2700000001"); Set(row, "AW", "ООО Свет");
                Set(sheet.CreateRow(6), "B", "Всего:");

                Import(ImportType.jilfond, Save(book, app, "jilfond.xlsx"));

                Assert.Equal("ООО Свет", app.Scalar("SELECT F.FIRM_NAME FROM MKDPUBLICSERVICE S JOIN SERVICE V ON V.SERVICE_ID = S.SERVICE_ID JOIN FIRM F ON F.FIRM_ID = S.FIRM_ID_SERVICE WHERE V.SERVICE_NAME = 'Электроснабжение'"));
            }
        }

        [Fact]
        public void Template731_ReadsCheckedSheetsOnly()
        {
            using (var app = NewApp())
            {
                var book = NewWorkbook();
                var sheet = Sheet(book, "осн. информация о МКД");
                // Index 0 holds "checked", which marks this sheet as one to read. The second sheet
                // has no mark, and only "ул. Мира, 3" is expected in HOME.
                Row(sheet, 0, "checked");
                // Every cell of the row holds "2009" (years, counts, areas), except the address and the series.
                Row(sheet, 7, 1, Enumerable.Repeat((object)"2009", 150).ToArray());
                Row(sheet, 7, 1, "ул. Мира, 3", "1-464");
                var skipped = Sheet(book, "осн. не отмечен");
                Row(skipped, 7, 1, "ул. Другая, 1");

                Import(ImportType.template731, Save(book, app, "731.xlsx"));

                Assert.Equal("ул. Мира, 3", app.Scalar("SELECT HOME_ADDRESS FROM HOME"));
                Assert.Equal(2009.0, app.Scalar("SELECT MKD_YEARCOMMIS FROM MKD"));
                Assert.Equal("1-464", app.Scalar("SELECT H.HOMETYPE_NAME FROM MKD M JOIN HOMETYPE H ON H.HOMETYPE_ID = M.HOMETYPE_ID"));
                // The same "2009" lands in the basement's last-repair year.
                Assert.Equal(2009.0, app.Scalar("SELECT MKDBASEMENT_LASTREPAIRYEAR FROM MKDBASEMENT"));
            }
        }

        [Fact]
        public void ReformagkhTemplate_WritesServiceAndTariff()
        {
            using (var app = NewApp())
            {
                var book = NewWorkbook();
                // Row 0 of the info sheet holds the template version, 19.
                Row(Sheet(book, "info"), 0, "Версия", 19);
                var sheet = Sheet(book, "ЦО");
                // Row 7 from column 1 holds the address, the status, eight empty cells, then the
                // tariff start date, the cost and the unit in columns 11 to 13.
                Row(sheet, 7, 1, "ул. Ленина, 5", "Предоставляется", null, null, null, null, null, null, null, null,
                    "01.01.2021", 25.5, "руб./Гкал");
                // CreateSetting returns the general setting type, so it is cast to the template's
                // own setting before ClearUserData is set and passed to Import.
                var setting = (Setting_reformagkh_template)ImportBase.CreateSetting(ImportType.reformagkh_template);
                setting.ClearUserData = true;

                Import(ImportType.reformagkh_template, Save(book, app, "reforma.xlsx"), setting);

                // Sheet "ЦО" is the service Теплоснабжение (ServiceType.Heating).
                Assert.Equal("Теплоснабжение", app.Scalar("SELECT S.SERVICE_NAME FROM MKDPUBSERVICE P JOIN SERVICE S ON S.SERVICE_ID = P.SERVICE_ID"));
                // The status "Предоставляется" is stored as "1".
                Assert.Equal("1", app.Scalar("SELECT MKDPUBSERVICE_SUBMITTING FROM MKDPUBSERVICE"));
                Assert.Equal(25.5, app.Scalar("SELECT MKDSERVICETARIF_TARIFCOST FROM MKDSERVICETARIF"));
                Assert.Equal("руб./Гкал", app.Scalar("SELECT U.UNIT_NAME FROM MKDSERVICETARIF T JOIN UNIT U ON U.UNIT_ID = T.UNIT_ID"));
            }
        }

        [Fact]
        public void GisTemplate_ReadsHousesDescriptionContractsAndInspections()
        {
            using (var app = NewApp())
            {
                var book = NewWorkbook();
                // The same FIAS value starts each sheet's data row and ties all four rows to one
                // house.
                const string fias = "0c5b2444-70a0-4932-980c-b4dc0d3f02b5";
                var houses = Sheet(book, "ОЖФ");
                // Row 5 holds field codes rather than captions, and row 6 holds the data. The
                // sheet name selects the section being read.
                Row(houses, 5, "HOME_FIAS", "HOME_ADDRESS", "MKD_YEARCOMMIS", "MKD_SHOME");
                Row(houses, 6, fias, "г. Хабаровск, ул. Ленина, д. 5", 1975, "1234.5");
                var description = Sheet(book, "ОЖФДопИнф");
                // MKDSPECIFIED_11527_1 and _2 both write code 11527, so two values exist. The
                // query below excludes "Кирпич" to reach "Бетон", and MKDSPECIFIED_TYPE stores the
                // sheet name.
                Row(description, 5, "HOME_FIAS", "HOME_ADDRESS", "MKDSPECIFIED_19229", "MKDSPECIFIED_11527_1", "MKDSPECIFIED_11527_2");
                Row(description, 6, fias, "г. Хабаровск, ул. Ленина, д. 5", 35, "Кирпич", "Бетон");
                var contracts = Sheet(book, "ДУ");
                Row(contracts, 5, "HOME_FIAS", "HOME_ADDRESS", "MKDMANAGEFIRM_GUID", "MKDMANAGEFIRM_ISNUMUNIC", "MKDMANAGEFIRM_DATEMANAGESTART",
                    "AGREEMENT_TYPE", "AGREEMENT_NUMBER", "AGREEMENT_GUID", "AGREEMENT_ISNUMUNIC");
                // "Да" and "Нет" are flags. "01.02.2020" is read day first and becomes 2020-02-01,
                // and the agreement GUID cell is empty.
                Row(contracts, 6, fias, "г. Хабаровск, ул. Ленина, д. 5", "d1c3a3b2-0000-0000-0000-000000000001", "Да", "01.02.2020", "ДУ", "15/2020", null, "Нет");
                var inspections = Sheet(book, "ОсмКрышМяг");
                Row(inspections, 5, "HOME_FIAS", "HOME_ADDRESS", "INSPECTIONBOOK_DATE", "INSPECTIONBOOK_STATUS",
                    "INFOINSPECTIONDEFECTS_QUANTITY_71", "INFOINSPECTIONDEFECTS_NOTE_71");
                // The _71 suffix puts the quantity and the note under defect code 71. The sheet
                // name yields the element text checked below.
                Row(inspections, 6, fias, "г. Хабаровск, ул. Ленина, д. 5", new DateTime(2021, 3, 15), "Проведен", 2, "трещины");

                Import(ImportType.gis_template, Save(book, app, "gis.xlsx"));

                // Four sheets mention the house, and still only one HOME row results.
                Assert.Equal(1L, app.Scalar("SELECT COUNT(*) FROM HOME"));
                Assert.Equal(1975.0, app.Scalar("SELECT MKD_YEARCOMMIS FROM MKD"));
                Assert.Equal(1234.5, app.Scalar("SELECT MKD_SHOME FROM MKD"));
                Assert.Equal("Бетон", app.Scalar("SELECT MKDSPECIFIED_VALUE FROM MKDSPECIFIED WHERE MKDSPECIFIED_CODE = '11527' AND MKDSPECIFIED_VALUE <> 'Кирпич'"));
                Assert.Equal("ОЖФДопИнф", app.Scalar("SELECT FIRST 1 MKDSPECIFIED_TYPE FROM MKDSPECIFIED"));
                Assert.Equal(new DateTime(2020, 2, 1), app.Scalar("SELECT MKDMANAGEFIRM_DATEMANAGESTART FROM MKDMANAGEFIRM"));
                Assert.Equal("15/2020", app.Scalar("SELECT A.AGREEMENT_NUMBER FROM MKDMANAGEFIRM M JOIN AGREEMENT A ON A.AGREEMENT_ID = M.AGREEMENT_ID"));
                Assert.Equal("Осмотр крыши с мягкой кровлей", app.Scalar("SELECT INSPECTIONBOOK_ELEMENT FROM INSPECTIONBOOK"));
                Assert.Equal("трещины", app.Scalar("SELECT INFOINSPECTIONDEFECTS_NOTE FROM INFOINSPECTIONDEFECTS WHERE INFOINSPECTIONDEFECTS_DEFECTS = '71'"));
            }
        }

        static void Set(IRow row, string column, object value)
        {
            // Letters convert to zero-based indices: "A" is 0, "K" is 10, "AL" is 37 and "AT" is
            // 45.
            int index = NPOI.SS.Util.CellReference.ConvertColStringToIndex(column);
            ImportRun.Row(row.Sheet, row.RowNum, index, value);
        }
    }
}
