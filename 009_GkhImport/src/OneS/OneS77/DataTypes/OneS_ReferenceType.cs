/*
 * Wraps a catalog COM object: it finds items by code or description, selects and steps through
 * items with optional parent, owner and date restrictions, and reads the current item's fields.
 * The named constructor also fetches the catalog's metadata, which MetaData exposes. An instance
 * built from an existing object has no metadata object, so MetaData then wraps null.
 */
using System;
using System.Linq;

using GkhImport.OneS.DataTypes.Attributes;
using GkhImport.OneSHelper;

namespace GkhImport.OneS.OneS77.DataTypes
{
    public class OneS_ReferenceType : OneS_AggregateType
    {
        public override string AggregateTypeName => "Справочник";

        /// <summary>
        /// A new metadata wrapper is built on every access and holds only the metadata reference.
        /// </summary>
        public MetaData.OneS_ReferenceMetaData MetaData => new MetaData.OneS_ReferenceMetaData(COMMetaDataObject);

        public string Code => COMObject.CallMember<string>("Code");

        public string Description => COMObject.CallMember<string>("Description");

        public OneS_ReferenceAttribute Parent =>
            new OneS_ReferenceAttribute(COMObject.CallMember<object>("Parent"));

        public OneS_ReferenceAttribute Owner =>
            new OneS_ReferenceAttribute(COMObject.CallMember<object>("Owner"));

        public OneS_ReferenceType(OneS_Application77 app, string name)
        {
            if (!app.COMServerObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная не является COM объектом");
            // For name "X" the requested object is "Справочник.X", and the matching metadata comes
            // from COMServerMetaData.
            COMObject = app.COMServerObject.CallMethod("CreateObject", AggregateTypeName + "." + name);
            COMMetaDataObject = app.COMServerMetaData.CallMethod(AggregateTypeName, name);
        }

        public OneS_ReferenceType(object COMObject)
        {
            if (!COMObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная не является COM объектом");
            this.COMObject = COMObject;
        }


        /// <summary>
        /// Mode true calls ПолучитьЭлемент with no arguments; false passes 0 as its single
        /// argument.
        /// </summary>
        internal bool Getltem(bool Mode = true)
        {
            if (Mode)
                return Convert.ToBoolean(COMObject.CallMethod("ПолучитьЭлемент"));
            else
                return Convert.ToBoolean(COMObject.CallMethod("ПолучитьЭлемент", 0));
        }

        /// <summary>
        /// Each call returns a new attribute wrapper over the current element.
        /// </summary>
        public OneS_ReferenceAttribute Currentltem() => 
            new OneS_ReferenceAttribute(COMObject.CallMethod("ТекущийЭлемент"));

        /// <summary>
        /// Mirrors Getltem: true sends no arguments, false sends 0.
        /// </summary>
        public void SelectItems(bool Mode = true)
        {
            if (Mode)
                COMObject.CallMethod("ВыбратьЭлементы");
            else
                COMObject.CallMethod("ВыбратьЭлементы", 0);
        }

        public void IncludeChildren() =>
            COMObject.CallMethod("ВключатьПодчиненные");

        public bool IsGroup() => Convert.ToBoolean(COMObject.CallMethod("IsGroup"));

        /// <summary>
        /// A null flag is still passed as an argument, so COM always receives two arguments.
        /// </summary>
        public bool FindByCode(string code, int? flag = null) => 
            Convert.ToBoolean(COMObject.CallMethod("НайтиПоКоду", code, flag));

        public bool FindByDescr(string name) =>
            Convert.ToBoolean(COMObject.CallMethod("НайтиПоНаименованию", name));

        internal bool DeleteMark() => Convert.ToBoolean(COMObject.CallMethod("DeleteMark"));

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

        /// <summary>
        /// The parent wrapper is dereferenced directly, so a null parent throws
        /// NullReferenceException before COM is called.
        /// </summary>
        internal void UseParent(OneS_AttributeBASE parent)
        {
            COMObject.CallMethod("ИспользоватьРодителя", parent.COMObject);
        }

        /// <summary>
        /// Same as UseParent: owner must not be null.
        /// </summary>
        internal void UseOwner(OneS_AttributeBASE owner)
        {
            COMObject.CallMethod("ИспользоватьВладельца", owner.COMObject);
        }

        internal void UseDate(DateTime date)
        {
            COMObject.CallMethod("ИспользоватьДату", date);
        }
    }
}
