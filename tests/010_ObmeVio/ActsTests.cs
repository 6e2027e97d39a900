using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using ObmeVio.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J6: the acts screen (AktGenerator) loads the Excel list of works of "Excel/Выгрузка на сайт" (Реформа ЖКХ
    /// template: sheets Акты and Факт(В)) into the database and makes one Word act per house from Res\Акт.doc.
    /// </summary>
    public class ActsTests : IDisposable
    {
        private readonly AppDir app = new AppDir().WithDatabase();
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly System.Globalization.CultureInfo oldCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
        private readonly string startupActs = Path.Combine(Application.StartupPath, "Акты");
        private readonly Form form = new Form();
        private readonly AktGenerator screen = new AktGenerator();

        public ActsTests()
        {
            Environment.CurrentDirectory = app.Path;
            // The program's users' culture (dates as dd.MM.yyyy, decimal comma).
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
            // The program runs in its own folder; here the test host's folder differs, so the acts folder that Word is
            // given (under the startup folder) is linked to the one the acts are copied to, and the template's Windows
            // path is given a name (the program itself runs with MONO_IOMAP=all).
            Directory.CreateDirectory(Path.Combine(app.Path, "Акты"));
            AppDir.Run("ln", "-sfn", Path.Combine(app.Path, "Акты"), startupActs);
            AppDir.Run("ln", "-sfn", "Res/Акт.doc", Path.Combine(app.Path, "Res\\Акт.doc"));
            form.Controls.Add(screen);
            form.Show();
        }

        private static void Set(ISheet sheet, int row, int column, object value)
        {
            IRow r = sheet.GetRow(row) ?? sheet.CreateRow(row);
            ICell c = r.CreateCell(column);
            if (value is double d) c.SetCellValue(d);
            else if (value is DateTime t) c.SetCellValue(t.ToString("dd.MM.yyyy"));
            else c.SetCellValue(Convert.ToString(value));
        }

        /// <summary>The list of works as the Реформа ЖКХ template (version 23) holds it: the act of each house and its works.</summary>
        private void WriteListOfWorks()
        {
            var book = new HSSFWorkbook();
            ISheet info = book.CreateSheet("info");
            Set(info, 0, 0, "Версия");
            Set(info, 0, 1, 23.0);
            ISheet acts = book.CreateSheet("Акты");
            object[] act = { "г. Город, ул. Лесная, 1", "15", new DateTime(2026, 3, 5), "Иванов И. И.", "12", "протокола общего собрания",
                             "ООО Тестовая УК", "М", "Петрова А. А.", "Ж", "доверенности № 3", "7-У", new DateTime(2025, 1, 10), 1500.0,
                             new DateTime(2026, 1, 1), new DateTime(2026, 2, 28) };
            for (int i = 0; i < act.Length; i++) Set(acts, 7, 1 + i, act[i]);
            ISheet works = book.CreateSheet("Факт(В)");
            object[][] rows =
            {
                new object[] { "г. Город, ул. Лесная, 1", "Прочая работа (услуга)", 1000.0, 1500.0, "Уборка", "Уборка лестничных клеток", "еженедельно", "кв.м", 2.5, 1000.0, "Нет" },
                new object[] { "г. Город, ул. Лесная, 1", "Прочая работа (услуга)", 1000.0, 1500.0, "Уборка", "Покраска перил", "разово", "кв.м", 50.0, 500.0, "Нет" },
                new object[] { "г. Город, ул. Лесная, 1", "Прочая работа (услуга)", 1000.0, 1500.0, "Уборка", "Текущий месяц", "разово", "кв.м", 1.0, 1.0, "Да" },
            };
            for (int r = 0; r < rows.Length; r++)
                for (int i = 0; i < rows[r].Length; i++) Set(works, 7 + r, 1 + i, rows[r][i]);
            string folder = Path.Combine(app.Path, "Excel", "Выгрузка на сайт");
            Directory.CreateDirectory(folder);
            using (var stream = File.Create(Path.Combine(folder, "Работы.xls"))) book.Write(stream, false);
        }

        private Control Find(string name) => screen.Controls.Find(name, true).Single();

        [Fact]
        public void ActIsMadePerHouseFromListOfWorks()
        {
            WriteListOfWorks();

            Assert.Empty(MessageBoxes.Answer(() => ((Button)Find("btnStart")).PerformClick()));

            string log = Find("myTextBox2").Text;
            Assert.Contains("Акты сформированы", log);
            Assert.DoesNotContain("ошибка", log);
            string doc;
            using (var zip = ZipFile.OpenRead(Path.Combine(app.Path, "Акты", "г. Город, ул. Лесная, 1.doc")))
            using (var reader = new StreamReader(zip.GetEntry("word/document.xml").Open()))
                doc = reader.ReadToEnd();
            string text = string.Concat(System.Xml.Linq.XDocument.Parse(doc).Descendants().Where(e => e.Name.LocalName == "t").Select(e => e.Value + "|"));
            foreach (string part in new[] { "Акт № |15|", "«|05|» |03| |2026| г.", "Иванов И. И.", "ООО Тестовая УК", "именуем|ый|", "действующ|ая|",
                                            "№ |7-У| от «|10|» |01| |2025|", "Уборка лестничных клеток|еженедельно|кв.м|2,5|1000|", "Покраска перил|разово|кв.м|50|500|" })
                Assert.Contains(part, text);
            Assert.DoesNotContain("Текущий месяц", text);
        }

        public void Dispose()
        {
            form.Dispose();
            File.Delete(startupActs);
            System.Threading.Thread.CurrentThread.CurrentCulture = oldCulture;
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
