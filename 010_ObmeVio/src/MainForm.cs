/*
 * Main window with one panel, panelScreen, that holds the section buttons and a stack of screens
 * above them. Each button click creates a fresh screen; ShowScreen docks it on top and hides the
 * buttons. HideScreen disposes a screen and restores the buttons once only the button panel
 * remains. The license is read at load and again on each return to the buttons, and it decides
 * which buttons show; the updater is built at load with a demo or full source.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenveVik.AppSettings;
using ObmeVio.Controls;
using ObmeVio.Controls.Importer;
using VersionUpdater;

namespace ObmeVio
{
    /// <summary>
    /// Главное окно: кнопки разделов, строка обновления и панель, в которой показываются экраны
    /// </summary>
    public class MainForm : Form
    {
        private readonly Panel panelScreen = new Panel { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(20) };
        private readonly Button btnImport = CreateButton("Загрузка");
        private readonly Button btnExport = CreateButton("Выгрузка");
        private readonly Button btnLicenseManager = CreateButton("Менеджер лицензий");
        private readonly Button btnActs = CreateButton("Акты");
        private readonly Button btnTools = CreateButton("Сервис");
        private readonly Label lblUpdate = new Label { AutoSize = true };
        private readonly Button btnUpdate = new Button { AutoSize = true };
        private readonly Label lblUpdateComment = new Label { AutoSize = true };
        /// <summary>
        /// Set only in MainForm_Load, after the license is known.
        /// </summary>
        private Updater updater;

        public MainForm()
        {
            Text = "ObmeVio " + AppContextHelper.AppVersion;
            ClientSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterScreen;

            var panelUpdate = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 60 };
            panelUpdate.Controls.AddRange(new Control[] { lblUpdate, btnUpdate, lblUpdateComment });
            // The buttons panel is the first control in panelScreen; HideScreen relies on this
            // when it counts controls.
            panelButtons.Controls.AddRange(new Control[] { btnImport, btnExport, btnLicenseManager, btnActs, btnTools });
            panelScreen.Controls.Add(panelButtons);
            Controls.Add(panelScreen);
            Controls.Add(panelUpdate);

            btnImport.Click += (s, e) => ShowScreen(new ImporterControl());
            btnExport.Click += (s, e) => ShowScreen(new ExportControl());
            btnLicenseManager.Click += (s, e) => ShowScreen(new LicenseManagerControl());
            btnActs.Click += (s, e) => ShowScreen(new AktGenerator());
            // Инструменты Excel и подпись файлов
            btnTools.Click += (s, e) => ShowScreen(new ToolsControl());

            Load += MainForm_Load;
        }

        private static Button CreateButton(string text)
        {
            // A fixed size lines up the stacked buttons in the top-down panel.
            return new Button { Text = text, Size = new Size(260, 50) };
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The license is refreshed before ApplyLicense and before the update source is chosen
            // by demo mode.
            LicenseHelper.UpdateLicense();
            ApplyLicense();
            var provider = AppContextHelper.License.IsDemoMode ? (RemoteUpdateProviderBase)new DownloaderJKHDemo() : new DownloaderJKH();
            updater = new Updater(provider, lblUpdate, btnUpdate, lblUpdateComment);
        }

        /// <summary>
        /// Показывает только те кнопки, которые разрешает лицензия
        /// </summary>
        private void ApplyLicense()
        {
            // btnTools is not set here, so the Service button shows under any license.
            var license = AppContextHelper.License;
            btnImport.Visible = license.IsButtonDownload;
            btnExport.Visible = license.IsButtonUnload;
            btnLicenseManager.Visible = license.IsButtonLicenseManager;
            btnActs.Visible = license.IsButtonActs;

            // Без лицензии в базе кнопок нет: сразу открывается менеджер лицензий
            if (license.IsEmptyMode)
            {
                ShowScreen(new LicenseManagerControl());
            }
        }

        /// <summary>
        /// Показывает экран в панели вместо кнопок
        /// </summary>
        private void ShowScreen(Control screen)
        {
            var formControl = screen as IFormControl;
            if (formControl != null)
            {
                // Screens can open further screens; each one is added on top of the previous.
                formControl.ShowControl += (s, e) => ShowScreen(e.Control);
                formControl.HideControl += (s, e) => HideScreen((Control)s);
                formControl.AddLicense += (s, e) =>
                {
                    // The requesting screen is closed first, then the license manager opens in its
                    // place.
                    HideScreen((Control)s);
                    ShowScreen(new LicenseManagerControl());
                };
            }

            screen.Dock = DockStyle.Fill;
            panelButtons.Visible = false;
            // Added screens stack, and BringToFront puts the newest in front of earlier ones.
            panelScreen.Controls.Add(screen);
            screen.BringToFront();
        }

        /// <summary>
        /// Закрывает экран; когда экранов не осталось, снова показывает кнопки
        /// </summary>
        private void HideScreen(Control screen)
        {
            panelScreen.Controls.Remove(screen);
            // The screen is disposed here and never reused; a fresh one is created on each button
            // click.
            screen.Dispose();
            // A count of one means only the buttons panel is left, so the license is read again
            // and the buttons are filtered again before they reappear.
            if (panelScreen.Controls.Count == 1)
            {
                LicenseHelper.UpdateLicense();
                ApplyLicense();
                panelButtons.Visible = true;
            }
        }
    }
}
