/*
 * Date editor that a DataGridView hosts in a cell. It reports every picker change to the grid as a
 * dirty cell and hands the date back as text in its CustomFormat. It keeps the navigation keys so
 * the user can step through the date parts.
 */
using System;
using System.Windows.Forms;

namespace ObmeVio.DGV
{
    /// <summary>
    /// Редактор даты для CalendarCell: DateTimePicker в ячейке таблицы
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool valueChanged;

        public CalendarEditingControl()
        {
            // With the Custom format, the picker shows its date in the pattern set by
            // CustomFormat.
            Format = DateTimePickerFormat.Custom;
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public object EditingControlFormattedValue
        {
            // With CustomFormat unset this is ToString(null), the culture's general date and time
            // pattern.
            get { return Value.ToString(CustomFormat); }
            set
            {
                // Values that are not strings are ignored; text that DateTime.Parse cannot read
                // throws FormatException.
                var text = value as string;
                if (text != null)
                {
                    Value = DateTime.Parse(text);
                }
            }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    // These keys stay with the picker; any other key goes to it only when the grid
                    // does not want it.
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Таблица узнаёт об изменении, чтобы сохранить значение ячейки
            valueChanged = true;
            // Null-conditional, so a change made before the control is attached to a grid does not
            // throw; the flag is set first so the grid sees the edit as a change.
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
