/*
 * Builds an electronic-passport workbook with seven sections, each a section line, a header row
 * and one row per item number. It runs the epassport import on it and checks the values written to
 * the house, wall type, tariff, monthly service, heating and chute tables. Numbers and Section7
 * generate the item numbers. Dictionaries keyed "section/number" supply the values, and the names
 * that replace the default "п. number" text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GkhImport;
using NPOI.SS.UserModel;
using Xunit;
using static Tests.GkhImport009.ImportRun;

namespace Tests.GkhImport009
{
    /// <summary>
    /// The electronic passport (J4.2 "epassport"): one passport of seven sections, each a "Раздел"
    /// line, the "№ п/п" header and the numbered rows (number, name, unit, value) that the form
    /// reads.
    /// </summary>
    public class EpassportImportTests
    {
        /// <summary>
        /// Semicolon list of item numbers; braced entries are expanded by Numbers into rows of a
        /// flat table.
        /// </summary>
        const string Section1 = "2;3.1;3.2;3.3;3.4;3.5;3.5.1;3.5.2;3.6;3.6.1;3.6.2;3.6.3;3.7;3.7.1;3.7.2;3.7.3;4.1;4.1.1;4.1.2;4.1.3;4.2;4.2.1;4.2.1.2;4.2.2;4.2.3;4.2.4;4.3;" +
            "5.1;5.2;5.3;5.4;5.5;5.6;5.7;5.8;5.9;5.10;5.11;5.12;5.13;5.14;5.15;5.16.1.1;5.16.1.2;5.16.2.1;5.16.2.2;5.16.2.3;5.16.2.4;5.16.3.1;5.16.3.2;" +
            "5.16.3.3;5.16.3.4;5.16.3.5;5.17.1;5.17.2;5.17.3;5.18.1;5.18.2;5.18.3;5.18.4;{5.18.5.1.1-7};{5.18.5.2.1-6};5.18.5.3.1;5.18.5.3.2;5.18.5.3.3;" +
            "5.19.1;5.19.2;5.19.3;5.19.4;5.19.5;5.19.6;5.20.1;5.20.2;5.20.3;5.21.1;5.21.2;5.21.3;5.22.1.1;5.22.1.1.1;5.22.1.1.2;5.22.1.1.3;5.22.1.1.4;" +
            "5.22.1.2;5.22.1.2.1;5.22.1.2.2;5.22.1.2.3;5.22.1.2.4;5.22.1.2.5;5.22.1.3.1;5.22.1.3.2;5.22.1.3.3;5.22.1.3.4;5.22.1.4.1;5.22.1.4.2;5.22.2;6;6.1;" +
            "7.1;7.2;7.2.1;7.2.2;7.2.3;7.3;7.4;7.5;7.6;7.7;7.8;7.9;7.10;7.11.1;7.11.2;7.11.3;7.12;8;9;10;11;12";
        const string Section6 = "1;2;3.1;3.1.1;3.1.2;3.1.3;3.1.4;3.2;3.2.1;3.2.2;3.2.3;3.3;3.3.1;3.4;3.4.1;3.4.2;3.5;3.5.1;3.5.2;3.5.3;3.6;3.6.1;3.6.2;3.6.3;4;5";

        /// <summary>
        /// Numbers of a section; "{p.1-7}" stands for the rows "p.1. 1" .. "p.7. 6" of a flat table.
        /// </summary>
        static IEnumerable<string> Numbers(string list)
        {
            foreach (var item in list.Split(';'))
            {
                if (!item.StartsWith("{")) { yield return item; continue; }
                // For "{5.18.5.1.1-7}" the last dot sits at index 9, so Substring(1, 9) gives
                // "5.18.5.1." with its trailing dot. The end count is 7, yielding "5.18.5.1.1. 1"
                // through "5.18.5.1.7. 6", 42 numbers; every row has six entries whatever the
                // count.
                string prefix = item.Substring(1, item.LastIndexOf('.'));
                int last = int.Parse(item.Substring(item.IndexOf('-') + 1).TrimEnd('}'));
                for (int i = 1; i <= last; i++)
                    for (int j = 1; j <= 6; j++) yield return prefix + i + ". " + j;
            }
        }

        static IEnumerable<string> Section7()
        {
            yield return "1";
            var last = new[] { 23, 12, 7, 16, 16, 5, 1, 1, 8, 3 };
            for (int n = 1; n <= last.Length; n++)
            {
                yield return "2." + n;
                for (int k = 1; k <= last[n - 1]; k++)
                {
                    yield return "2." + n + "." + k;
                    if (n == 5 && k == 10) yield return "2.5.10.1";
                }
            }
            foreach (var number in new[] { "2.11", "3", "4", "5" }) yield return number;
        }

        [Fact]
        public void WritesHouseTariffsServicesAndSystems()
        {
            using (var app = NewApp())
            {
                var values = new Dictionary<string, object>
                {
                    { "1/2", "г. Хабаровск, ул. Мира, 7" }, { "1/3.1", "123,5" }, { "1/5.1", "Кирпичные" },
                    { "2/2.2.1", "10,5" }, { "6/3.1.1", "нет" }, { "7/2.1.6", "да" }, { "7/2.9.4", "да" }, { "7/2.9.5", "2" }
                };
                var names = new Dictionary<string, string> { { "6/3.1", "Отопление:" }, { "7/2.9.3", "Квартирные" }, { "7/2.9.4", "На лестничной клетке" } };
                // Section 2 lists 2.2.1 through 2.2.28, which is where the 28 MKDTARIF rows
                // checked below come from.
                var sections = new List<IEnumerable<string>>
                {
                    Numbers(Section1), new[] { "1", "2.1", "2.2" }.Concat(Enumerable.Range(1, 28).Select(k => "2.2." + k)),
                    new[] { "1" }, new[] { "1" }, new[] { "1", "2", "3" }, Numbers(Section6), Section7()
                };

                var book = NewWorkbook();
                var sheet = Sheet(book, "Паспорт");
                int row = 0;
                Row(sheet, row++, "Форма электронного паспорта многоквартирного дома");
                // The period line sets the month the service values are stored under, 2019-01-01
                // in the check below.
                Row(sheet, row++, "Отчетный период: Январь 2019 года");
                for (int s = 0; s < sections.Count; s++)
                {
                    Row(sheet, row++, "Раздел " + (s + 1));
                    Row(sheet, row++, "№ п/п", "Наименование", "Ед. изм.", "Значение");
                    foreach (var number in sections[s])
                    {
                        string key = (s + 1) + "/" + number;
                        Row(sheet, row++, number, names.ContainsKey(key) ? names[key] : "п. " + number, null, values.ContainsKey(key) ? values[key] : null);
                    }
                }
                // The form reads up to the row before the last one (the signature lines of a passport).
                Row(sheet, row, "Руководитель");

                Import(ImportType.epassport, Save(book, app, "passport.xlsx"));

                Assert.Equal("г. Хабаровск, ул. Мира, 7", app.Scalar("SELECT HOME_ADDRESS FROM HOME"));
                // The inventory number is a text column: kept as written.
                Assert.Equal("123,5", app.Scalar("SELECT MKD_AREANUMINV FROM MKD"));
                Assert.Equal("Кирпичные", app.Scalar("SELECT T.TYPEWALLS_NAME FROM MKD M JOIN TYPEWALLS T ON T.TYPEWALLS_ID = M.TYPEWALLS_ID"));
                Assert.Equal(28L, app.Scalar("SELECT COUNT(*) FROM MKDTARIF"));
                // "10,5" is read with a decimal comma, so the largest tariff volume is 10.5.
                Assert.Equal(10.5, app.Scalar("SELECT MAX(MKDTARIF_VOLUME) FROM MKDTARIF"));
                Assert.Equal("нет", app.Scalar("SELECT MKDPUBSERVMONTHINFO_BREAK FROM MKDPUBSERVMONTHINFO WHERE SERVICE_ID = 1 AND MKDPUBSERVMONTHINFO_MONTHCALC = '2019-01-01'"));
                Assert.Equal("да", app.Scalar("SELECT MKDHEATING_AVSBPO FROM MKDHEATING"));
                // The chute's loading valves (2.9.3-2.9.4, yes/no rows) and its number of chutes (2.9.5).
                Assert.Equal("На лестничной клетке", app.Scalar("SELECT T.MKDCHUTEPZKTYPE_NAME FROM MKDCHUTE C JOIN MKDCHUTEPZKTYPE T ON T.MKDCHUTEPZKTYPE_ID = C.MKDCHUTEPZKTYPE_ID"));
                Assert.Equal("2", app.Scalar("SELECT MKDCHUTE_ST FROM MKDCHUTE"));
            }
        }
    }
}
