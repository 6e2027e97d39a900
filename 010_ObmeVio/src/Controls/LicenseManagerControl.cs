/*
 * Manages the licence certificates kept by LicenseHelper. The list shows each stored licence that
 * has a certificate. Buttons add a PFX file under a password or delete the selected entry. Both
 * changes go through LicenseHelper and then rebuild the list with RefreshList, so the view follows
 * the stored data. Each row carries its LicenseInfo in Tag, and deletion hands that object back to
 * LicenseHelper.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ObmeVio.License;

namespace ObmeVio.Controls
{
    /// <summary>
    /// Менеджер лицензий: список сертификатов лицензий из базы, добавление файла PFX с паролем, удаление
    /// </summary>
    public class LicenseManagerControl : CustomUserControl
    {
        /// <summary>
        /// Single selection: deletion acts only on the first selected item.
        /// </summary>
        internal readonly ListView listViewLicenses = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, GridLines = true };
        private readonly Button btnAdd = new Button { Text = "Добавить лицензию", AutoSize = true };
        private readonly Button btnDelete = new Button { Text = "Удалить лицензию", AutoSize = true };
        private readonly Button btnReturn = new Button { Text = "Вернуться", AutoSize = true };

        public LicenseManagerControl()
        {
            listViewLicenses.Columns.Add("ИНН", 120);
            listViewLicenses.Columns.Add("Организация", 400);
            listViewLicenses.Columns.Add("Действует до", 160);

            var panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            // The right-to-left flow puts btnReturn at the right edge, then btnDelete, then
            // btnAdd.
            panelButtons.Controls.AddRange(new Control[] { btnReturn, btnDelete, btnAdd });
            Controls.Add(listViewLicenses);
            Controls.Add(panelButtons);

            btnAdd.Click += btnAdd_Click;
            btnDelete.Click += btnDelete_Click;
            btnReturn.Click += btnReturn_Click;
            // The list is filled on Load, when the screen is first shown.
            Load += (sender, e) => RefreshList();
        }

        /// <summary>
        /// Заполняет список лицензиями из базы (пустая запись без сертификата не показывается)
        /// </summary>
        internal void RefreshList()
        {
            // Cleared first so that a refresh after an add or delete does not duplicate rows.
            listViewLicenses.Items.Clear();
            foreach (LicenseInfo license in LicenseHelper.GetLicenses().Where(l => l.Thumbprint != null))
            {
                // Cell order matches the column headers: INN, organisation, expiry.
                listViewLicenses.Items.Add(new ListViewItem(new[] { license.INN, license.FirmName, license.ExpirationDate }) { Tag = license });
            }
        }

        /// <summary>
        /// Записывает в базу сертификат лицензии из файла PFX
        /// </summary>
        internal void AddLicenseFile(string fileName, string password)
        {
            // The file is read once; the same bytes open the certificate and are stored with it.
            byte[] certificateFileData = File.ReadAllBytes(fileName);
            // Opening checks the password, so a wrong password or a damaged file throws
            // CryptographicException before anything is written.
            var certificate = new X509Certificate2(certificateFileData, password);
            LicenseHelper.AddLicenseInfo(certificate, certificateFileData, password);
            RefreshList();
        }

        /// <summary>
        /// Удаляет из базы выбранную в списке лицензию
        /// </summary>
        internal void DeleteSelectedLicense()
        {
            // With nothing selected, the method does nothing and the list is not rebuilt.
            if (listViewLicenses.SelectedItems.Count == 0)
            {
                return;
            }
            LicenseHelper.DeleteLicense((LicenseInfo)listViewLicenses.SelectedItems[0].Tag);
            RefreshList();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (var fileDialog = new OpenFileDialog { Filter = "Файл лицензии (*.pfx)|*.pfx|Все файлы (*.*)|*.*" })
            {
                if (fileDialog.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return;
                }
                // null means the dialog was cancelled; an empty password comes back as an empty
                // string and is tried as it is.
                string password = AskPassword();
                if (password == null)
                {
                    return;
                }
                try
                {
                    AddLicenseFile(fileDialog.FileName, password);
                }
                catch (CryptographicException ex)
                {
                    // Shows the error in a message box; the list stays as it was.
                    MessageBox.Show(FindForm(), "Не удалось открыть файл лицензии: " + ex.Message, "Менеджер лицензий", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Asks for confirmation only when a row is selected.
            if (listViewLicenses.SelectedItems.Count > 0 &&
                MessageBox.Show(FindForm(), "Удалить выбранную лицензию?", "Менеджер лицензий", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DeleteSelectedLicense();
            }
        }

        /// <summary>
        /// Спрашивает пароль к файлу лицензии; null - пользователь отказался
        /// </summary>
        private string AskPassword()
        {
            using (var form = new Form { Text = "Пароль к файлу лицензии", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new System.Drawing.Size(320, 70), MinimizeBox = false, MaximizeBox = false })
            {
                var tbPassword = new TextBox { PasswordChar = '*', Location = new System.Drawing.Point(10, 10), Width = 300 };
                var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(154, 38) };
                var btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(235, 38) };
                form.Controls.AddRange(new Control[] { tbPassword, btnOk, btnCancel });
                // Enter and Esc trigger OK and Cancel, and the buttons' DialogResult closes the
                // dialog with that result.
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;
                // The text box is read after ShowDialog returns and before the form is disposed.
                return form.ShowDialog(FindForm()) == DialogResult.OK ? tbPassword.Text : null;
            }
        }
    }
}
