/*
 * Loads data from an outside source into the program's database. On this screen the user picks the
 * source kind, edits its settings in a property grid and points at a file. Start packs these into
 * an ImportTask and runs the static ImportTask method on a background thread. That method creates
 * the target database from a source copy if it is missing, then lets the form for the chosen kind
 * import into it. Messages and errors go to a log destination whose name the screen registers for
 * tbLog on Load and removes on Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GkhImport;
using GkhImport.FormSetting;
using FenveVik.AppSettings;
using FenveVik.Logging;
using FbDBInfo = ObmeVio.DBModel.Repository.FbDBInfo;

namespace ObmeVio.Controls.Importer
{
    /// <summary>
    /// Одна загрузка: источник ImportPath читает форма FormType (Form_X) с настройками Settings и пишет в базу
    /// DBTargetPath (если её нет, она создаётся копией DBSourcePath); журнал идёт в приёмник LogControl
    /// </summary>
    public class ImportTask
    {
        public string ImportPath { get; set; }
        public string DBSourcePath { get; set; }
        public string DBTargetPath { get; set; }
        public ImportSettingBase Settings { get; set; }
        public ImportType FormType { get; set; }
        /// <summary>
        /// Log destination name: it is given to the form and used for the error message.
        /// </summary>
        public string LogControl { get; set; }
    }

    /// <summary>
    /// Экран загрузки: источник (ImportType), его настройки Setting_X в таблице свойств, путь к источнику и журнал
    /// </summary>
    public class ImporterControl : CustomUserControl
    {
        /// <summary>
        /// Name under which Load registers tbLog's logger; Start passes it as the task's
        /// LogControl.
        /// </summary>
        private const string LogDestination = "ImporterControl";

        internal readonly ComboBox cbSource = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly PropertyGrid propertyGrid = new PropertyGrid { Dock = DockStyle.Right, Width = 420 };
        internal readonly TextBox tbPath = new TextBox { Dock = DockStyle.Fill };
        internal readonly MyTextBox tbLog = new MyTextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, BackColor = System.Drawing.Color.White };
        internal readonly Button btnStart = new Button { Text = "Начать", AutoSize = true };
        private readonly Button btnBrowse = new Button { Text = "Обзор...", Dock = DockStyle.Right, AutoSize = true };
        private readonly Button btnReturn = new Button { Text = "Вернуться", AutoSize = true };
        private TextBoxLogger logger;
        private Thread thread;

        public ImporterControl()
        {
            var panelPath = new Panel { Dock = DockStyle.Top, Height = 26 };
            panelPath.Controls.Add(tbPath);
            panelPath.Controls.Add(btnBrowse);
            panelPath.Controls.Add(new Label { Text = "Источник данных:", Dock = DockStyle.Left, AutoSize = true });
            // The right-to-left flow puts btnReturn, added first, at the right edge, with btnStart
            // to its left.
            var panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            panelButtons.Controls.AddRange(new Control[] { btnReturn, btnStart });
            var groupLog = new GroupBox { Dock = DockStyle.Fill, Text = "Окно вывода" };
            groupLog.Controls.Add(tbLog);
            // Docked controls are laid out from the last added to the first. So panelButtons takes
            // the bottom, cbSource the top, panelPath sits under it, propertyGrid takes the right,
            // and groupLog, added first, fills what is left.
            Controls.Add(groupLog);
            Controls.Add(propertyGrid);
            Controls.Add(panelPath);
            Controls.Add(cbSource);
            Controls.Add(panelButtons);

            // Источники, для которых есть форма загрузки; 1С - только если лицензия их разрешает
            var license = AppContextHelper.License;
            cbSource.DisplayMember = "Text";
            cbSource.ValueMember = "Value";
            // Lists only the kinds that have a form type; each entry shows the enum's description
            // and carries the enum value.
            cbSource.DataSource = Enum.GetValues(typeof(ImportType)).Cast<ImportType>()
                .Where(t => ImportBase.GetFormType(t) != null)
                .Where(t => (t != ImportType.OneS77 || license.IsDownloadOneS77) && (t != ImportType.OneS83 || license.IsDownloadOneS83))
                .Select(t => new { Text = t.GetDescription(), Value = t }).ToList();
            // Every change of source puts a fresh settings object in the grid, so edits made for
            // another source are dropped.
            cbSource.SelectedIndexChanged += (sender, e) => propertyGrid.SelectedObject = ImportBase.CreateSetting((ImportType)cbSource.SelectedValue);

            btnBrowse.Click += btnBrowse_Click;
            btnStart.Click += (sender, e) => Start();
            btnReturn.Click += btnReturn_Click;
            Load += (sender, e) =>
            {
                // The logger is kept so that Dispose can remove it again.
                logger = (TextBoxLogger)AppContextHelper.Context.LogSystem.AddLogDest(new TextBoxLogger(LogLevel.Info, tbLog, LogDestination));
                // Список источников заполняется, когда экран уже на форме: настройки первого показываются здесь
                propertyGrid.SelectedObject = cbSource.SelectedValue == null ? null : ImportBase.CreateSetting((ImportType)cbSource.SelectedValue);
            };
        }

        /// <summary>
        /// Выполняет загрузку (в потоке вызывающего); ошибка пишется в журнал задачи
        /// </summary>
        public static void ImportTask(ImportTask task)
        {
            try
            {
                // An existing target is kept as it is; only a missing one is created by copying
                // the source, and a missing source throws into the catch below.
                if (!File.Exists(task.DBTargetPath))
                {
                    File.Copy(task.DBSourcePath, task.DBTargetPath);
                }
                // The using block disposes the form after the import, also when Import throws.
                using (ImportBase form = ImportBase.Create(task.FormType, task.Settings))
                {
                    form.LogDestination = task.LogControl;
                    form.IsDemoMode = AppContextHelper.License.IsDemoMode;
                    form.Import(task.ImportPath, task.DBTargetPath);
                }
            }
            catch (Exception ex)
            {
                // The error is written to the task's log destination instead of being rethrown, so
                // a worker thread calling this sees no exception.
                AppContextHelper.Context.LogSystem.Log("Ошибка загрузки: " + ex.Message, LogLevel.Error, task.LogControl, true);
            }
        }

        /// <summary>
        /// Запускает загрузку выбранного источника в базу программы в фоновом потоке
        /// </summary>
        internal Thread Start()
        {
            // A running import is returned instead of starting a second one that would write into
            // the same database file.
            if (thread != null && thread.IsAlive)
            {
                return thread;
            }
            // Everything the worker needs is read from the controls here, on the UI thread.
            var task = new ImportTask
            {
                ImportPath = tbPath.Text,
                DBSourcePath = Path.Combine(FbDBInfo.DefaultPath, "JKH_Clear.FDB"),
                DBTargetPath = Path.Combine(FbDBInfo.DefaultPath, FbDBInfo.DefaultFileName),
                Settings = (ImportSettingBase)propertyGrid.SelectedObject,
                FormType = (ImportType)cbSource.SelectedValue,
                LogControl = LogDestination
            };
            // Stays disabled until the worker re-enables it through BeginInvoke once the import
            // returns.
            btnStart.Enabled = false;
            thread = new Thread(() =>
            {
                ImportTask(task);
                BeginInvoke(new Action(() => btnStart.Enabled = true));
            }) { IsBackground = true };
            thread.Start();
            return thread;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var fileDialog = new OpenFileDialog())
            {
                if (fileDialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    tbPath.Text = fileDialog.FileName;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Removing the logger stops the log system from writing into tbLog once the screen is
            // gone.
            if (disposing && logger != null)
            {
                AppContextHelper.Context.LogSystem.DeleteLog(logger);
                logger = null;
            }
            base.Dispose(disposing);
        }
    }
}
