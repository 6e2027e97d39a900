/*
 * Gives property-grid settings a modal table editor for lists of Filter entries. The abstract base
 * builds the window and turns the grid back into a list, and each subclass only supplies the
 * window caption and two column headers. The tick column is read into Filter.Check and the two
 * text columns into Column1 and Column2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using FenveVik;

namespace GkhImport.FormSetting
{
    /// <summary>
    /// Property-grid editor of a List&lt;Filter&gt;: a table of the entries (tick, two columns) where
    /// entries can be ticked, edited, added and removed. Nothing ticked means no filtering.
    /// </summary>
    public abstract class FilterListEditor : UITypeEditor
    {
        protected abstract string Caption { get; }
        protected abstract string Column1Header { get; }
        protected abstract string Column2Header { get; }

        /// <summary>
        /// Modal makes the property grid offer a button that opens EditValue's window instead of a
        /// drop-down.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the editor service the form is shown with its own ShowDialog, and a null
            // value starts an empty list.
            var service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            var list = (value as List<Filter>) ?? new List<Filter>();
            using (var form = new System.Windows.Forms.Form { Text = Caption, Width = 560, Height = 420, StartPosition = FormStartPosition.CenterParent })
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
                grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Загружать", FillWeight = 20 });
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Column1Header });
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Column2Header });
                foreach (var filter in list) grid.Rows.Add(filter.Check, filter.Column1, filter.Column2);
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(grid);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                var result = service != null ? service.ShowDialog(form) : form.ShowDialog();
                // Closing the window any way other than OK returns the incoming value untouched,
                // so nothing changes.
                if (result != DialogResult.OK) return value;
                // Commits a cell still being edited, so the last typed value is read.
                grid.EndEdit();
                // Skips the placeholder new row; an unticked or empty tick cell gives Check false,
                // and entries with both text cells empty are dropped. The result is a new list,
                // not the one passed in.
                return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => new Filter { Check = r.Cells[0].Value is bool b && b, Column1 = r.Cells[1].Value as string, Column2 = r.Cells[2].Value as string })
                    .Where(f => !string.IsNullOrEmpty(f.Column1) || !string.IsNullOrEmpty(f.Column2))
                    .ToList();
            }
        }
    }

    /// <summary>
    /// Editor of the FIAS filter of the houses to load (FIAS code, address).
    /// </summary>
    public class FilterFiasEditor : FilterListEditor
    {
        protected override string Caption => "Загружаемые ОЖФ (Фильтр по ФИАС)";
        protected override string Column1Header => "ФИАС";
        protected override string Column2Header => "Адрес";
    }

    /// <summary>
    /// Editor of the filter of the rent contracts to load (number, date).
    /// </summary>
    public class FilterRentEditor : FilterListEditor
    {
        protected override string Caption => "Загружаемые ДОИ (Фильтр по Номеру и Дате)";
        protected override string Column1Header => "Номер";
        protected override string Column2Header => "Дата";
    }
}
