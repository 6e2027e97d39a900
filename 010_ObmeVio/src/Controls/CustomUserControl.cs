/*
 * Base user control for the application's screens, which reports to its host through events to
 * show another control, hide itself, ask for a license or signal activation. Before an operation
 * it can check the license, stopping at the first failed check with a message box and a false
 * result. It can also hand every .xls file in a folder to the importer as a separate task.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ServiceModel;
using FenveVik.AppSettings;
using System.IO;
using GkhImport.FormSetting;
using ObmeVio.Controls.Importer;

namespace ObmeVio.Controls
{
    public class CustomUserControl : UserControl, IFormControl
    {
        public event ShowHandler ShowControl;
        /// <summary>
        /// These events start with an empty handler, so raising them needs no subscriber.
        /// ShowControl has none and relies on the null check in OnShowControl.
        /// </summary>
        public event EventHandler HideControl = (sender, e) => { };
        public event EventHandler AddLicense = (sender, e) => { };

        public event EventHandler Activated = (sender, e) => { };

        protected virtual void OnHideControl()
        {
            HideControl?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void OnAddLicense()
        {
            AddLicense?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnShowControl(System.Windows.Forms.Control control)
        {
            ShowControl?.Invoke(this, new ShowEventArgs(control));
        }
        protected virtual void OnActivated()
        {
            Activated?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// The return button only asks the host to hide this control.
        /// </summary>
        protected virtual void btnReturn_Click(object sender, EventArgs e)
        {
            OnHideControl();
        }

        /// <summary>
        /// Checks run in order, and each failure shows a message and returns false. The method
        /// returns true only when none fails.
        /// </summary>
        protected bool VerifyLicenseSafe(string inn = null)
        {
            try
            {
                // A demo license blocks only when ToString() equals the export control's type
                // name. The user is then sent to add a license.
                if (LicenseHelper.VerifyLocalDemoLicense() && ToString() == @"ObmeVio.Controls.ExportControl")
                { 
                    MessageBox.Show(FindForm(), "Выгрузка данных на сайт доступна в полной версии", "Ограничение лицензии", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    OnAddLicense();
                    return false;
                }
                var lisenseResult = LicenseHelper.VerifyLicense(inn);

                // A null result fails without offering a new license.
                if (lisenseResult == null)
                {
                    MessageBox.Show(FindForm(), "Лицензия не совпадает с загружаемой или выгружаемой организацией", "Проверка лицензии", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // A version mismatch is ignored in admin mode.
                if (lisenseResult.ActualVersion != AppContextHelper.AppVersion && !AppContextHelper.License.IsAdminMode)
                {
                    MessageBox.Show(FindForm(), "Версия программы устарела. Обновитесь и попробуйте снова", "Проверка версии", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (lisenseResult.Result == RemoteContract.ResultType.NotValid)
                {
                    MessageBox.Show(FindForm(), "Лицензия не действительна", "Проверка лицензии", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    OnAddLicense();
                    return false;
                }
            }
            catch (EndpointNotFoundException)
            {
                // An unreachable server hides the control instead of offering a license.
                MessageBox.Show(FindForm(), "Не удалось подключиться к серверу лицензий\nhttp://license-server.example:90", "Проверка лицензии", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OnHideControl();
                return false;
            }
            catch (Exception)
            {
                // Any other exception is treated as an invalid license.
                MessageBox.Show(FindForm(), "Лицензия не действительна", "Проверка лицензии", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OnAddLicense();
                return false;
            }
            return true;
        }

        protected bool LoadExcelFile(string sourceDbName, string targetDbName, string exportFolder, ImportSettingBase importSettings, bool loadExcelFile, string logDestination)
        {
            // When loading is off, nothing is checked and the method reports success.
            if (!loadExcelFile) return true;
            string[] files = null;
            if (Directory.Exists(exportFolder))
            {
                // A three-letter extension pattern also matches longer extensions such as .xlsx.
                files = Directory.GetFiles(exportFolder, "*.xls");
            }

            if (files == null || files.Length == 0)
            {
                MessageBox.Show(this.FindForm(), "Перед тем, как выгрузить данные на сайт, необходимо сделать загрузку данных с сайта.", "Выгрузка");
                return false;
            }

            // Two files in the folder give two tasks. The result stays true whatever the imports
            // do.
            foreach (string excelFile in files)
            {
                ImportTaskCreate(excelFile, sourceDbName, targetDbName, importSettings, logDestination);
            }

            return true;
        }

        private void ImportTaskCreate(string fileName, string sourceDbName, string targetDbName, ImportSettingBase importSettings, string logDestination)
        {
            // FormType is read from importSettings, so settings must be non-null.
            ImporterControl.ImportTask(new ImportTask()
            {
                ImportPath = fileName,
                DBSourcePath = sourceDbName,
                DBTargetPath = targetDbName,
                Settings = importSettings,
                FormType = importSettings.ImportType,
                LogControl = logDestination
            });
        }
    }
}
