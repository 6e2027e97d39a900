/*
 * Wraps a value-table COM object, reads its column parameters once at construction, and lets
 * callers walk rows with foreach. Enumeration starts with SelectLines and advances with GetLine.
 * Current is the table's own COM object, so row data is read from it after each step. Columns,
 * lines and attribute values are added through the internal methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using GkhImport.OneS.DataTypes.Attributes;
using GkhImport.OneSHelper;

namespace GkhImport.OneS.OneS77.DataTypes
{
    public class OneS_ValueTableType : OneS_AggregateType, IEnumerable
    {
        public override string AggregateTypeName => "ТаблицаЗначений";

        /// <summary>
        /// Filled only by Initialize; NewColumn does not add to it, so Columns reflects the table
        /// as constructed.
        /// </summary>
        List<string> _columns;

        public List<string> Columns => _columns;

        private void Initialize()
        {
            _columns = new List<string>();
            // ColumnCount() is re-evaluated on each loop test, calling COM once per iteration;
            // indexes run from 1 to the count inclusive.
            for (int i = 1; i <= ColumnCount(); i++)
            {
                _columns.Add(GetColumnParameters(i));
            }
        }

        public OneS_ValueTableType(object COMObject)
        {
            this.COMObject = COMObject;
            Initialize();
        }

        public int LineNo => Convert.ToInt32(COMObject.CallMember<object>("НомерСтроки"));

        /// <summary>
        /// With countOverride the value is passed to КоличествоКолонок as an argument; without it
        /// the method gets no arguments.
        /// </summary>
        public int ColumnCount(int? countOverride = null)
        {
            if(countOverride == null)
                return Convert.ToInt32(COMObject.CallMethod("КоличествоКолонок"));
            else
                return Convert.ToInt32(COMObject.CallMethod("КоличествоКолонок", countOverride));
        }

        public int LinesCnt(int? countOverride = null)
        {
            if(countOverride == null)
                return Convert.ToInt32(COMObject.CallMethod("КоличествоСтрок"));
            else
                return Convert.ToInt32(COMObject.CallMethod("КоличествоСтрок", countOverride));
        }

        public object GetValue(int row, object column) 
            => COMObject.CallMethod("ПолучитьЗначение", row, column);

        public string GetColumnParameters(int i) => Convert.ToString(COMObject.CallMethod("ПолучитьПараметрыКолонки", i));

        public bool GetLine() => Convert.ToBoolean(COMObject.CallMethod("ПолучитьСтроку"));

        public void SelectLines() => COMObject.CallMethod("ВыбратьСтроки");

        /// <summary>
        /// Each enumerator drives the shared table object, so starting a second one calls
        /// SelectLines on that same object.
        /// </summary>
        public class ValueTableEnumerator : IEnumerator
        {
            private OneS_ValueTableType valueTable;

            public ValueTableEnumerator(OneS_ValueTableType coll)
            {
                valueTable = coll;
                // Selecting in the constructor means each foreach re-issues the selection before
                // its first MoveNext.
                valueTable.SelectLines();
            }

            bool IEnumerator.MoveNext()
            {
                return valueTable.GetLine();
            }

            void IEnumerator.Reset()
            {
                valueTable.SelectLines();
            }
            /// <summary>
            /// Current holds no copy of a row; it is the table object itself, read after MoveNext
            /// returns true.
            /// </summary>
            object IEnumerator.Current => valueTable.COMObject;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ValueTableEnumerator(this);
        }

        internal void NewColumn(string name, string type)
        {
            this.COMObject.CallMethod("НоваяКолонка", name, type);
        }

        internal void NewColumn(string name, string type, int lenght, int accuracy)
        {
            this.COMObject.CallMethod("НоваяКолонка", name, type, lenght, accuracy);
        }

        internal void NewLine()
        {
            this.COMObject.CallMethod("НоваяСтрока");
        }

        /// <summary>
        /// Writes the value to the named attribute of the COM object.
        /// </summary>
        internal void SetAttrib(string attributeName, object value)
        {
            // Uses InvokeMember with SetProperty on the runtime type, so the member name is
            // resolved late and a wrong name fails only at call time.
            this.COMObject.GetType().InvokeMember(attributeName, BindingFlags.SetProperty, null, this.COMObject, new object[] { value });
        }
    }
}
