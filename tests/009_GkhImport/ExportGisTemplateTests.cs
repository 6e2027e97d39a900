/*
 * Checks that the GIS template export fills only the sheets it is told to fill. FillDatabase seeds
 * one house with its MKD, extra MKD values, a management contract and a roof inspection.
 * MakeTemplate saves a workbook whose data sheets carry column keys in zero-based row 5. Export
 * runs FillStructure and then FillDBSet on that file, closes the process-wide database connection
 * and reads the workbook back from disk.
 */
using System;
using System.IO;
using GkhImport.Export;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;
using static Tests.GkhImport009.ImportRun;

namespace Tests.GkhImport009
{
    /// <summary>
    /// J5.4: the GIS template filled from a database made for the test, as the export screen runs
    /// it (FillStructure on the copied template, then FillDBSet on the database).
    /// </summary>
    public class ExportGisTemplateTests
    {
        const string Fias = "0c5b2444-70a0-4932-980c-b4dc0d3f02b5";

        /// <summary>
        /// Fixed ids tie the rows together: MKD 2002 belongs to HOME 2001, contract 2003 is linked
        /// to the MKD through MKDMANAGEFIRM, and inspection 2004 belongs to the home and owns the
        /// defect row.
        /// </summary>
        static void FillDatabase(AppDir app)
        {
            app.Scalar("INSERT INTO HOME (HOME_ID, HOME_FIAS, HOME_ADDRESS) VALUES (2001, '" + Fias + "', 'г. Хабаровск, ул. Ленина, д. 5')");
            app.Scalar("INSERT INTO MKD (MKD_ID, HOME_ID, MKD_YEARCOMMIS, MKD_SHOME) VALUES (2002, 2001, 1975, 1234.5)");
            app.Scalar("INSERT INTO MKDSPECIFIED (MKD_ID, MKDSPECIFIED_CODE, MKDSPECIFIED_VALUE, MKDSPECIFIED_TYPE) VALUES (2002, '19229', '35', 'ОЖФДопИнф')");
            // Two values share code 11527, matching the template's two numbered columns
            // MKDSPECIFIED_11527_1 and MKDSPECIFIED_11527_2.
            app.Scalar("INSERT INTO MKDSPECIFIED (MKD_ID, MKDSPECIFIED_CODE, MKDSPECIFIED_VALUE, MKDSPECIFIED_TYPE) VALUES (2002, '11527', 'Кирпич', 'ОЖФДопИнф')");
            app.Scalar("INSERT INTO MKDSPECIFIED (MKD_ID, MKDSPECIFIED_CODE, MKDSPECIFIED_VALUE, MKDSPECIFIED_TYPE) VALUES (2002, '11527', 'Бетон', 'ОЖФДопИнф')");
            app.Scalar("INSERT INTO AGREEMENT (AGREEMENT_ID, AGREEMENT_TYPE, AGREEMENT_NUMBER) VALUES (2003, 'ДУ', '15/2020')");
            app.Scalar("INSERT INTO MKDMANAGEFIRM (MKD_ID, AGREEMENT_ID, MKDMANAGEFIRM_GUID, MKDMANAGEFIRM_DATEMANAGESTART) VALUES (2002, 2003, 'g-1', '2020-02-01')");
            app.Scalar("INSERT INTO INSPECTIONBOOK (INSPECTIONBOOK_ID, HOME_ID, INSPECTIONBOOK_ELEMENT, INSPECTIONBOOK_STATUS, INSPECTIONBOOK_DATE) VALUES (2004, 2001, 'Осмотр крыши с мягкой кровлей', 'Проведен', '2021-03-15')");
            // The defect code '71' matches the _71 suffix of the defect columns on the ОсмКрышМяг
            // sheet.
            app.Scalar("INSERT INTO INFOINSPECTIONDEFECTS (INSPECTIONBOOK_ID, INFOINSPECTIONDEFECTS_DEFECTS, INFOINSPECTIONDEFECTS_QUANTITY, INFOINSPECTIONDEFECTS_NOTE) VALUES (2004, '71', 2, 'трещины')");
        }

        /// <summary>
        /// Sheet info holds the version 8 in its first row; each data sheet has its TABLE_FIELD
        /// keys in zero-based row 5, so data rows start at index 6. The path of the saved file is
        /// returned.
        /// </summary>
        static string MakeTemplate(AppDir app)
        {
            var book = NewWorkbook();
            Row(Sheet(book, "info"), 0, "Версия", 8);
            Row(Sheet(book, "ОЖФ"), 5, "HOME_FIAS", "HOME_ADDRESS", "MKD_YEARCOMMIS", "MKD_SHOME");
            Row(Sheet(book, "ОЖФДопИнф"), 5, "HOME_FIAS", "HOME_ADDRESS", "MKDSPECIFIED_19229", "MKDSPECIFIED_11527_1", "MKDSPECIFIED_11527_2");
            Row(Sheet(book, "ДУ"), 5, "HOME_FIAS", "HOME_ADDRESS", "MKDMANAGEFIRM_GUID", "MKDMANAGEFIRM_DATEMANAGESTART", "AGREEMENT_NUMBER");
            Row(Sheet(book, "ОсмКрышМяг"), 5, "HOME_FIAS", "INSPECTIONBOOK_DATE", "INSPECTIONBOOK_STATUS", "INFOINSPECTIONDEFECTS_QUANTITY_71", "INFOINSPECTIONDEFECTS_NOTE_71");
            return Save(book, app, "ГИС ЖКХ.xlsx");
        }

        /// <summary>
        /// The export writes into the template file itself, so the result is read from disk after
        /// the export object is disposed; with no sheet names given, TestingSheetsList is left
        /// untouched.
        /// </summary>
        static IWorkbook Export(AppDir app, string template, params string[] sheets)
        {
            try
            {
                using (var export = new Export_gis_template())
                {
                    if (sheets.Length > 0) export.TestingSheetsList = sheets;
                    export.FillStructure(template);
                    export.FillDBSet(app.DbFile, null);
                }
            }
            finally
            {
                // Runs even when the export throws, so the next test does not reuse this test's
                // connection.
                CloseDatabase();
            }
            // The bytes are copied into memory first, so the workbook does not keep the file open.
            using (var stream = new MemoryStream(File.ReadAllBytes(template)))
                return new XSSFWorkbook(stream);
        }

        /// <summary>
        /// Returns null when the row or the cell does not exist.
        /// </summary>
        static string Text(IWorkbook book, string sheet, int row, int column) =>
            book.GetSheet(sheet).GetRow(row)?.GetCell(column)?.ToString();

        [Fact]
        public void TestingSheetsList_FillsOnlyTheSheetsListed()
        {
            using (var app = NewApp())
            {
                FillDatabase(app);
                var book = Export(app, MakeTemplate(app), "ДУ");

                // Row 6 is the first row under the keys, and column 4 is AGREEMENT_NUMBER, so the
                // listed ДУ sheet got the contract number.
                Assert.Equal("15/2020", Text(book, "ДУ", 6, 4));
                // ОЖФ was not listed, so no data row was created under its keys.
                Assert.Null(book.GetSheet("ОЖФ").GetRow(6));
            }
        }
    }
}
