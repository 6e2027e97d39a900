/*
 * Creates a value-list object through the application's COM server and forwards adding, inserting,
 * sizing and searching calls to it.
 */
using System;
using System.Linq;

using GkhImport.OneS.DataTypes.Attributes;
using GkhImport.OneSHelper;

namespace GkhImport.OneS.OneS77.DataTypes
{
    public class OneS_ValueListType : OneS_AggregateType
    {
        public override string AggregateTypeName => "СписокЗначений";

        public OneS_ValueListType(OneS_Application77 app)
        {
            if (!app.COMServerObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная не является COM объектом");
            COMObject = app.COMServerObject.CallMethod("CreateObject", AggregateTypeName);
        }

        public void AddValue(object value, string str)
        {
            COMObject.CallMethod("ДобавитьЗначение", value, str);
        }

        /// <summary>
        /// Omitted text and count are sent as an empty string and 1, so all four arguments always
        /// reach COM.
        /// </summary>
        public void InsertValue(int position, object value, string str = "", int count = 1)
        {
            COMObject.CallMethod("ВставитьЗначение", position, value, str, count);
        }

        public int GetListSize() => Convert.ToInt32(COMObject.CallMethod("РазмерСписка"));

        /// <summary>
        /// The result of НайтиЗначение is converted to int; a null result becomes 0.
        /// </summary>
        public int FindValue(object value) => Convert.ToInt32(COMObject.CallMethod("НайтиЗначение", value));
    }
}
