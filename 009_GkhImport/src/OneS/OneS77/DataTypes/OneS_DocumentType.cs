/*
 * Wraps a document COM object for reading header fields, iterating documents and lines, and
 * fetching attributes as typed wrappers. The named constructor also fetches the document's
 * metadata object, and the other two leave COMMetaDataObject null. Line and document selection
 * calls forward to COM and report their outcome as booleans.
 */
using System;
using System.Linq;

using GkhImport.OneS.DataTypes.Attributes;
using GkhImport.OneSHelper;

namespace GkhImport.OneS.OneS77.DataTypes
{
    public class OneS_DocumentType : OneS_AggregateType
    {
        public override string AggregateTypeName => "Документ";

        public OneS_DocumentType(OneS_Application77 app, string name)
        {
            if (!app.COMServerObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная не является COM объектом");
            // The object name is the type name joined to the document name with a dot, so name "X"
            // requests "Документ.X".
            COMObject = app.COMServerObject.CallMethod("CreateObject", AggregateTypeName + "." + name);
            COMMetaDataObject = app.COMServerMetaData.CallMethod(AggregateTypeName, name);
        }

        public OneS_DocumentType(OneS_Application77 app)
        {
            if (!app.COMServerObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная не является COM объектом");
            COMObject = app.COMServerObject.CallMethod("CreateObject", AggregateTypeName);
        }

        /// <summary>
        /// Used to wrap a document returned by other calls, such as OneS_OperationType.Document;
        /// non-COM values are rejected.
        /// </summary>
        public OneS_DocumentType(object COMObject)
        {
            if (!COMObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная не является COM объектом");
            this.COMObject = COMObject;
        }

        public long DocNum => Convert.ToInt64(COMObject.CallMember<object>("НомерДок"));
        /// <summary>
        /// Although declared nullable, this never yields null: Convert.ToDateTime maps a null
        /// result to DateTime.MinValue.
        /// </summary>
        public DateTime? DocDate => Convert.ToDateTime(COMObject.CallMember<object>("ДатаДок"));

        public int LineNum => Convert.ToInt32(COMObject.CallMember<object>("НомерСтроки"));

        public OneS_OperationType Operation => new OneS_OperationType(COMObject.CallMember<object>("Операция"));

        public int LinesCnt() => Convert.ToInt32(COMObject.CallMethod("КоличествоСтрок"));

        public string Kind => Convert.ToString((COMObject.CallMethod("Вид")));

        public string KindPreset => Convert.ToString(COMObject.CallMethod("ПредставлениеВида"));

        public bool SelectLines() => Convert.ToBoolean(COMObject.CallMethod("ВыбратьСтроки"));

        public bool GetLine() => Convert.ToBoolean(COMObject.CallMethod("ПолучитьСтроку"));

        /// <summary>
        /// Omitted bounds are passed to COM as null arguments rather than left out.
        /// </summary>
        public bool SelectDocuments(DateTime? startDate = null, DateTime? endDate = null)
            => Convert.ToBoolean(COMObject.CallMethod("ВыбратьДокументы", startDate, endDate));

        public bool GetDocument() => Convert.ToBoolean(COMObject.CallMethod("ПолучитьДокумент"));

        /// <summary>
        /// Same contract as the reference wrapper: T must derive from OneS_AttributeBASE and accept
        /// one object in a public constructor.
        /// </summary>
        internal T GetAttrib<T>(string v)
        {
            if (typeof(T).IsSubclassOf(typeof(OneS_AttributeBASE)))
            {
                return ((T)Activator.CreateInstance(typeof(T), COMObject.CallMethod("GetAttrib", v)));
            }
            else
            {
                throw new Exception("Неверный тип");
            }
        }

        internal void BackwardOrder()
        {
            COMObject.CallMethod("ОбратныйПорядок");
        }
    }
}
