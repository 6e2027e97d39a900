/*
 * Wraps one metadata attribute object and exposes its settings as typed properties. Each property
 * calls CallMember on the wrapped object with a Russian member name every time it is read, and
 * nothing is cached. Text values are requested as strings. Numeric and flag values are requested
 * as object and converted with Convert, so the caller gets an int or a bool whatever form the
 * object returns.
 */
using System;
using GkhImport.OneSHelper;

namespace GkhImport.OneS.OneS77.MetaData
{
    public class OneS_ReferenceAttributeMetaData
    {
        /// <summary>
        /// Set once by the constructor. Every property below reads through it.
        /// </summary>
        private object _COMMetaDataAttributeObject;

        public OneS_ReferenceAttributeMetaData(object com)
        {
            _COMMetaDataAttributeObject = com;
        }

        public string Identifier => _COMMetaDataAttributeObject.CallMember<string>("Идентификатор");
        public string Synonym => _COMMetaDataAttributeObject.CallMember<string>("Синоним");
        public string Commentary => _COMMetaDataAttributeObject.CallMember<string>("Комментарий");
        public string Type => _COMMetaDataAttributeObject.CallMember<string>("Тип");
        public string View => _COMMetaDataAttributeObject.CallMember<string>("Вид");

        /// <summary>
        /// Convert.ToInt32 turns a null result into 0. A string that is not a number throws
        /// FormatException.
        /// </summary>
        public int Lenght => Convert.ToInt32(_COMMetaDataAttributeObject.CallMember<object>("Длина"));
        public int Accuracy => Convert.ToInt32(_COMMetaDataAttributeObject.CallMember<object>("Точность"));


        /// <summary>
        /// Convert.ToBoolean turns a null result into false.
        /// </summary>
        public bool NonNegative => Convert.ToBoolean(_COMMetaDataAttributeObject.CallMember<object>("Неотрицательный"));
        public bool DivideTriads => Convert.ToBoolean(_COMMetaDataAttributeObject.CallMember<object>("РазделятьТриады"));
        public bool Sort => Convert.ToBoolean(_COMMetaDataAttributeObject.CallMember<object>("Сортировка"));
        public bool Selection => Convert.ToBoolean(_COMMetaDataAttributeObject.CallMember<object>("Отбор"));
        public bool Pereodic => Convert.ToBoolean(_COMMetaDataAttributeObject.CallMember<object>("Периодический"));
        public bool ManualChange => Convert.ToBoolean(_COMMetaDataAttributeObject.CallMember<object>("РучноеИзменение"));
        public bool ChangedByDocs => Convert.ToBoolean(_COMMetaDataAttributeObject.CallMember<object>("ИзменяетсяДокументами"));


        /// <summary>
        /// Returned as the raw object without conversion, unlike the other non-string members.
        /// </summary>
        public object Using => _COMMetaDataAttributeObject.CallMember<object>("Использование");
    }
}
