/*
 * Gives the "Service" screen four Excel and signing actions plus a return button. Each action
 * button runs its work through Run, which turns a cancelled file dialog into a silent stop and any
 * other exception into an error message box. The file choosers throw OperationCanceledException on
 * cancel, so a chain such as Compare's two dialogs ends at the first cancel. Only Compare writes
 * results to the screen: it refills gridDiff with one row per difference and also returns the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObmeVio.Excel;
using ObmeVio.Excel.Comparer;
using FbDBInfo = ObmeVio.DBModel.Repository.FbDBInfo;

namespace ObmeVio.Controls
{
    /// <summary>
    /// Сервис: инструменты Excel (заполнение шаблона из базы, формулы тарифов, сравнение книг) и подпись файлов
    /// </summary>
    public class ToolsControl : CustomUserControl
    {
        /// <summary>
        /// Read-only grid with no new-row line, filled only by Compare; its six columns are added
        /// in the constructor.
        /// </summary>
        internal readonly DataGridView gridDiff = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Button btnMatching = new Button { Text = "Заполнить шаблон Excel из базы", AutoSize = true };
        private readonly Button btnTarif = new Button { Text = "Формулы тарифов", AutoSize = true };
        private readonly Button btnCompare = new Button { Text = "Сравнить книги Excel", AutoSize = true };
        private readonly Button btnSign = new Button { Text = "Подписать файлы", AutoSize = true };
        private readonly Button btnReturn = new Button { Text = "Вернуться", AutoSize = true };

        public ToolsControl()
        {
            var panelTools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            panelTools.Controls.AddRange(new Control[] { btnMatching, btnTarif, btnCompare, btnSign });
            var panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            panelButtons.Controls.Add(btnReturn);
            gridDiff.Columns.Add("Sheet", "Лист");
            gridDiff.Columns.Add("Kind", "Различие");
            gridDiff.Columns.Add("Row", "Адрес / строка");
            gridDiff.Columns.Add("Header", "Колонка");
            gridDiff.Columns.Add("Value1", "Книга 1");
            gridDiff.Columns.Add("Value2", "Книга 2");
            // The grid is added before the docked panels, so its Fill docking takes the space left
            // between the top tool strip and the bottom button strip.
            Controls.Add(gridDiff);
            Controls.Add(panelTools);
            Controls.Add(panelButtons);

            btnMatching.Click += (sender, e) => Run(() => FillTemplate(ChooseFile("Шаблон Excel")));
            btnTarif.Click += (sender, e) => Run(() => new ExcelMatchingTarif().GenerateScript(ChooseFile("Книга тарифов")));
            // Arguments are evaluated left to right, so the first book is chosen first, and
            // cancelling it skips the second dialog.
            btnCompare.Click += (sender, e) => Run(() => Compare(ChooseFile("Книга 1 (модуль)"), ChooseFile("Книга 2 (выгрузка)")));
            btnSign.Click += (sender, e) => Run(() => new Sign().SignFiles(0, DateTime.Today, ChooseFiles("Файлы для подписи")));
            btnReturn.Click += btnReturn_Click;
        }

        /// <summary>
        /// Заполняет листы шаблона данными базы программы (ExcelMatching; код базы "JKH_reforma")
        /// </summary>
        internal string FillTemplate(string templatePath)
        {
            var matching = new ExcelMatching();
            try
            {
                return matching.Export(templatePath, new[] { new ExcelMathchingRowInfo { SysCode = "JKH_reforma", Code = "Модуль", DBInfo = new FbDBInfo() } });
            }
            finally
            {
                // Disposed in finally so the matcher is released even when Export throws; the
                // exception still reaches Run.
                matching.Dispose();
            }
        }

        /// <summary>
        /// Сравнивает две книги и показывает различия в таблице
        /// </summary>
        internal List<DiffItem> Compare(string path1, string path2)
        {
            List<DiffItem> diffs = new ExcelComparer(path1, path2).GetDifferenceList();
            // Old rows are cleared first so the grid shows only this comparison.
            gridDiff.Rows.Clear();
            foreach (DiffItem diff in diffs)
            {
                // A difference without an address shows its coordinates joined with commas; when
                // Values is null, both value columns stay empty.
                gridDiff.Rows.Add(diff.SheetName, diff.DiffType, diff.Address ?? string.Join(", ", diff.Coords), diff.Header,
                    diff.Values?[0], diff.Values?[1]);
            }
            return diffs;
        }

        private string ChooseFile(string title)
        {
            using (var fileDialog = new OpenFileDialog { Title = title, Filter = "Книги Excel (*.xls;*.xlsx)|*.xls;*.xlsx|Все файлы (*.*)|*.*" })
            {
                if (fileDialog.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    // Cancel becomes an exception so the caller's chain stops; Run swallows it
                    // without a message.
                    throw new OperationCanceledException();
                }
                return fileDialog.FileName;
            }
        }

        private string[] ChooseFiles(string title)
        {
            // No filter, unlike ChooseFile, so files of any type can be picked, several at once.
            using (var fileDialog = new OpenFileDialog { Title = title, Multiselect = true })
            {
                if (fileDialog.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    throw new OperationCanceledException();
                }
                return fileDialog.FileNames;
            }
        }

        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Only the message text is shown, and the screen stays open for another try.
                MessageBox.Show(FindForm(), ex.Message, "Сервис", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
