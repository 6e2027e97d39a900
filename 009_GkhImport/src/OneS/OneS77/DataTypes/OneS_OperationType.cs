/*
 * Wraps an operation COM object and exposes its fields as converted late-bound reads; document and
 * currency come back as new wrappers on each access.
 */
using System;

using GkhImport.OneS.DataTypes.Attributes;
using GkhImport.OneSHelper;

namespace GkhImport.OneS.OneS77.DataTypes
{
    public class OneS_OperationType : OneS_AggregateType
    {
        public override string AggregateTypeName => "Операция";

        /// <summary>
        /// No COM type check is made here, unlike in the document wrapper.
        /// </summary>
        public OneS_OperationType(object COMObject)
        {
            this.COMObject = COMObject;
        }

        public DateTime OperDate => Convert.ToDateTime(COMObject.CallMember<object>("ДатаОперации"));

        public string Description => Convert.ToString(COMObject.CallMember<object>("Содержание"));

        public decimal OperSumm => Convert.ToDecimal(COMObject.CallMember<object>("СуммаОперации"));
        /// <summary>
        /// Goes through the checking OneS_DocumentType constructor, so a non-COM value from
        /// Документ throws.
        /// </summary>
        public OneS_DocumentType Document => new OneS_DocumentType(COMObject.CallMember<object>("Документ"));
        public decimal Sum => Convert.ToDecimal(COMObject.CallMember<object>("Сумма"));
        public OneS_ReferenceAttribute Currency => new OneS_ReferenceAttribute(COMObject.CallMember<object>("Валюта"));
        public decimal CurSum => Convert.ToDecimal(COMObject.CallMember<object>("ВалСумма"));
        /// <summary>
        /// A fractional quantity is rounded by Convert.ToInt32 to the nearest even integer on a
        /// tie, so 2.5 becomes 2.
        /// </summary>
        public int Amount => Convert.ToInt32(COMObject.CallMember<object>("Количество"));
        public object Debit => COMObject.CallMember<object>("Дебет");
        public object Credit => COMObject.CallMember<object>("Кредит");

        public object GetAttrib(string name) => COMObject.CallMethod("GetAttrib", name);


    }
}
