/*
 * A single-button drop-down for a property-grid editor. Clicking the button opens a multi-select
 * file dialog and turns the chosen paths into FileItem objects. It then closes the drop-down
 * through the editor service, whether or not the user picked files. The caller reads IsSelected
 * and SelectedFiles after the drop-down returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SoltaBex
{
    /// <summary>
    /// Drop-down of DocFileEditor: picks the user's files; the picked list replaces the old one.
    /// </summary>
    public class FileControl : UserControl
    {
        private readonly IWindowsFormsEditorService editorService;

        /// <summary>
        /// Stays false when the dialog is cancelled, so the caller can keep its previous list.
        /// </summary>
        public bool IsSelected { get; private set; }

        public List<FileItem> SelectedFiles { get; private set; } = new List<FileItem>();

        public FileControl(IWindowsFormsEditorService editorService)
        {
            this.editorService = editorService;
            var button = new Button { Text = "Выбрать файлы...", Dock = DockStyle.Fill };
            button.Click += (s, e) => SelectFiles();
            Controls.Add(button);
            Height = 30;
        }

        private void SelectFiles()
        {
            using (var dialog = new OpenFileDialog
            {
                Multiselect = true,
                Filter = "Документы, таблицы, тексты, скриншоты, архивы|*.doc;*.docx;*.xls;*.xlsx;*.txt;*.png;*.jpg;*.jpeg;*.bmp;*.zip;*.rar"
            })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SelectedFiles = dialog.FileNames.Select(p => new FileItem(p)).ToList();
                    IsSelected = true;
                }
            }
            // Runs after a cancel as well, so the drop-down closes either way.
            editorService.CloseDropDown();
        }
    }
}
