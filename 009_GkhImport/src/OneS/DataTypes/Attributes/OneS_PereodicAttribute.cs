/*
 * Wraps a periodic attribute COM object and reads its value as of the current date.
 */
using System;

using GkhImport.OneSHelper;

namespace GkhImport.OneS.DataTypes.Attributes
{
    public class OneS_PereodicAttribute : OneS_AttributeBASE
    {
        public OneS_PereodicAttribute(object COMObject)
        {
            this.COMObject = COMObject;
        }

        public override string AggregateTypeName => "Переодический";

        /// <summary>
        /// DateTime.Now.Date drops the time, so the value is requested as of local midnight today.
        /// </summary>
        public object GetValue() => COMObject.CallMethod("GetValue", DateTime.Now.Date);
    }
}
