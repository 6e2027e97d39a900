/*
 * Wraps a plain .NET value as an attribute and refuses anything whose runtime type name contains
 * "ComObject".
 */
using System;
using System.Linq;

namespace GkhImport.OneS.DataTypes.Attributes
{
    public class OneS_CommonAttribute : OneS_AttributeBASE
    {
        public OneS_CommonAttribute(object COMObject)
        {
            // The check is by type name only, so any type whose name contains that text is
            // rejected.
            if (COMObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная является COM-объектом");
            this.COMObject = COMObject;
        }

        public override string AggregateTypeName => "Обычный тип данных";
    }
}
