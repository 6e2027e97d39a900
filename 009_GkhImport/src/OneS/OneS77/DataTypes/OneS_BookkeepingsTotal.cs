/*
 * Wraps the accounting-totals object that the application's COM server creates, forwarding each
 * call by its Russian method name and converting results with Convert. DoQuery sends the period
 * and filter arguments. The Select and Get method pairs, Subconto and the balance properties all
 * act on that same COM object, so they see whatever state earlier calls left on it. Dispose
 * releases the COM object, and the wrapper is unusable afterwards.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using GkhImport.OneS.DataTypes.Attributes;
using GkhImport.OneSHelper;

namespace GkhImport.OneS.OneS77.DataTypes
{
    public class OneS_BookkeepingsTotal : OneS_AggregateType, IDisposable
    {
        public override string AggregateTypeName => "БухгалтерскиеИтоги";

        public OneS_BookkeepingsTotal(OneS_Application77 app)
        {
            // The application object must be a COM wrapper, judged by its type name containing
            // "ComObject"; otherwise construction throws before anything is created.
            if (!app.COMServerObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная не является COM объектом");
            COMObject = app.COMServerObject.CallMethod("CreateObject", AggregateTypeName);
        }

        /// <summary>
        /// Convert.ToBoolean turns a null result into false, so a missing answer reads the same as
        /// a false one.
        /// </summary>
        public bool SelectSubconto(int index)
        {
            return Convert.ToBoolean(COMObject.CallMethod("ВыбратьСубконто", index));
        }

        public bool GetSubconto(int index)
        {
            return Convert.ToBoolean(COMObject.CallMethod("ПолучитьСубконто", index));
        }
        /// <summary>
        /// A null Subconto is passed to COM as a null argument; Filter and ByGroups default to 1
        /// and 0.
        /// </summary>
        public void UseSubconto(object SubcontoType, OneS_ReferenceAttribute Subconto = null, int Filter = 1, int ByGroups = 0)
        {
            COMObject.CallMethod("ИспользоватьСубконто", SubcontoType, Subconto?.COMObject, Filter, ByGroups);
        }

        /// <summary>
        /// Every omitted argument is sent as null except TypeTotals, which defaults to 1.
        /// </summary>
        public bool DoQuery(DateTime? startPeriod = null,
            DateTime? endPeriod = null, 
            OneS_ReferenceAttribute FilterBill = null,
            OneS_ReferenceAttribute FilterCorrBill = null,
            OneS_ReferenceAttribute Currency = null,
            int? TypeTotals = 1,
            object Pereodic = null,
            object TypeSumm = null)
        {
            return Convert.ToBoolean(COMObject.CallMethod("ВыполнитьЗапрос",
                startPeriod,
                endPeriod,
                FilterBill?.COMObject,
                FilterCorrBill?.COMObject,
                Currency?.COMObject,
                TypeTotals,
                Pereodic,
                TypeSumm));
        }

        /// <summary>
        /// __globalBillRSCH is dereferenced without a check, so a null argument throws
        /// NullReferenceException before COM is called.
        /// </summary>
        internal bool GetAccount(object p, OneS_ReferenceAttribute __globalBillRSCH)
        {
            return Convert.ToBoolean(COMObject.CallMethod("ПолучитьСчет", p, __globalBillRSCH.COMObject));
        }

        public void IncludeSubAccounts(int billFlag = 0, int corrBillFlag = 0)
        {
            COMObject.CallMethod("ВключатьСубсчета", billFlag, corrBillFlag);
        }

        public object Subconto(int number)
        {
            return COMObject.CallMethod("Субконто", number);
        }

        public bool SelectPeriods()
        {
            return Convert.ToBoolean(COMObject.CallMethod("ВыбратьПериоды"));
        }

        public bool GetPeriod()
        {
            return Convert.ToBoolean(COMObject.CallMethod("ПолучитьПериод"));
        }

        public bool SelеctAccounts()
        {
            return Convert.ToBoolean(COMObject.CallMethod("ВыбратьСчета"));
        }

        public bool GetAccount()
        {
            return Convert.ToBoolean(COMObject.CallMethod("ПолучитьСчет"));
        }

        public DateTime StartPeriod => Convert.ToDateTime(COMObject.CallMember<object>("НачДата"));

        public DateTime EndPeriod => Convert.ToDateTime(COMObject.CallMember<object>("КонДата"));

        public OneS_ReferenceAttribute Bill => 
            new OneS_ReferenceAttribute(COMObject.CallMember<object>("Счет"));

        /// <summary>
        /// These six properties call COM on every read; nothing is cached, and a null result
        /// converts to 0.
        /// </summary>
        public decimal IDB => Convert.ToDecimal(COMObject.CallMethod("СНД"));
        public decimal ICB => Convert.ToDecimal(COMObject.CallMethod("СНК"));
        public decimal FDB => Convert.ToDecimal(COMObject.CallMethod("СКД"));
        public decimal FCB => Convert.ToDecimal(COMObject.CallMethod("СКК"));
        public decimal TD => Convert.ToDecimal(COMObject.CallMethod("ДО"));
        public decimal TC => Convert.ToDecimal(COMObject.CallMethod("КО"));

        public OneS_OperationType Operation => new OneS_OperationType(COMObject.CallMember<object>("Операция"));

        /// <summary>
        /// FinalReleaseComObject drops every reference count on the wrapper, so any later member
        /// call on this instance fails.
        /// </summary>
        public void Dispose()
        {
            Marshal.FinalReleaseComObject(COMObject);
        }
    }
}
