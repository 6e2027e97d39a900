/*
 * Wraps a periodic-value COM object, either given or created through the application, and walks
 * its stored values. Callers can narrow it with UseObject and select values in an optional date
 * range. They then step with GetItem, reading Value and DateVal from the COM object after each
 * step.
 */
using System;
using System.Linq;

using GkhImport.OneS.DataTypes.Attributes;
using GkhImport.OneSHelper;

namespace GkhImport.OneS.OneS77.DataTypes
{
    public class OneS_PereodicType : OneS_AggregateType
    {
        public override string AggregateTypeName => "Периодический";

        /// <summary>
        /// Wraps an existing object without the COM type check that the other constructor applies.
        /// </summary>
        public OneS_PereodicType(object com)
        {
            COMObject = com;
        }

        public OneS_PereodicType(OneS_Application77 app)
        {
            if (!app.COMServerObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная не является COM объектом");
            COMObject = app.COMServerObject.CallMethod("CreateObject", AggregateTypeName);
        }

        public object Value => COMObject.CallMember<object>("Значение");
        public DateTime DateVal => COMObject.CallMember<DateTime>("ДатаЗнач");

        public void UseObject(string Name, object obj = null)
        {
            // A null obj is left out of the call entirely instead of being passed as a null
            // argument.
            if (obj == null)
                COMObject.CallMethod("UseObject", Name);
            else
                COMObject.CallMethod("UseObject", Name, obj);
        }

        public void Selectltems(DateTime? dateStart = null, DateTime? dateEnd = null)
        {
            // Each combination of bounds maps to a distinct argument count; with only an end date
            // the start position is left as an omitted argument.
            if (dateStart == null && dateEnd == null)
                COMObject.CallMethod("ВыбратьЗначения");
            else if (dateStart != null && dateEnd != null)
                COMObject.CallMethod("ВыбратьЗначения", dateStart, dateEnd);
            else if (dateStart != null)
                COMObject.CallMethod("ВыбратьЗначения", dateStart);
            else if (dateEnd != null)
                COMObject.CallMethod("ВыбратьЗначения", Type.Missing, dateEnd);
        }
        /// <summary>
        /// Convert.ToBoolean maps a null result to false.
        /// </summary>
        public bool GetItem() =>  Convert.ToBoolean(COMObject.CallMethod("ПолучитьЗначение"));

        /// <summary>
        /// Forwards to ОбратныйПорядок with no arguments; the order setting lives on the COM
        /// object.
        /// </summary>
        public void BackwardOrder()
        {
            COMObject.CallMethod("ОбратныйПорядок");
        }
    }
}
