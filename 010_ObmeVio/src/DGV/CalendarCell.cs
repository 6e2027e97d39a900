/*
 * A grid text cell that holds DateTime values, shows them as date text and hands editing to a
 * CalendarEditingControl. GetCustomFormat picks the format in one place, so the displayed text and
 * the editor's CustomFormat match. InitializeEditingControl then fills the editor from the cell
 * value and falls back to the current time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObmeVio.DGV
{
    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell()
        {
            // This is the default display pattern. GetCustomFormat also falls back to it when
            // neither the column style nor the cell style has a format.
            this.Style.Format = "dd.MM.yyyy";
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
        DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            CalendarEditingControl ctl = DataGridView.EditingControl as CalendarEditingControl;
            ctl.CustomFormat = GetCustomFormat(dataGridViewCellStyle);
            // A null value falls through to DefaultNewRowValue, which this class returns as null,
            // so the editor opens on the current date and time.
            if (this.Value == null)
            {
                if (DefaultNewRowValue == null)
                {
                    ctl.Value = DateTime.Now;
                }
                else
                {
                    ctl.Value = (DateTime)DefaultNewRowValue;
                }
                    
                return;
            }
            
            // DBNull and dates outside the editor's MinDate to MaxDate range are not assigned; the
            // editor shows the current time instead.
            if (this.Value != DBNull.Value
                && Convert.ToDateTime(this.Value) >= ctl.MinDate
                && Convert.ToDateTime(this.Value) <= ctl.MaxDate)
            {
                ctl.Value = (DateTime)this.Value;
            }
            else
                ctl.Value = DateTime.Now;
        }
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            // Empty values are returned unchanged, so blank cells show nothing instead of failing
            // the DateTime cast.
            if (value == null || value == DBNull.Value) return value;
            DateTime date = (DateTime)value;

            var customFormat = GetCustomFormat(cellStyle);
            return date.ToString(customFormat);
        }

        private string GetCustomFormat(DataGridViewCellStyle cellStyle)
        {
            string eachOrderFormat;
            // The format is chosen in order: the column's default style, then the passed cell
            // style, then dd.MM.yyyy. For example, an empty column format with a cell style of
            // yyyy-MM-dd gives yyyy-MM-dd.
            eachOrderFormat = OwningColumn.DefaultCellStyle.Format;
            eachOrderFormat = string.IsNullOrEmpty(eachOrderFormat) ? cellStyle.Format : eachOrderFormat;
            eachOrderFormat = string.IsNullOrEmpty(eachOrderFormat) ? "dd.MM.yyyy" : eachOrderFormat;
            return eachOrderFormat;
        }

        public override Type EditType
        {
            get
            {
                return typeof(CalendarEditingControl);
            }
        }
        public override Type ValueType
        {
            get
            {
                return typeof(DateTime);
            }
        }
        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

    }
}
