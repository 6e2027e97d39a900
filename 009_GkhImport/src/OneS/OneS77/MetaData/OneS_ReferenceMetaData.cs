/*
 * Wraps catalog metadata and exposes its settings as late-bound reads, converting each result on
 * every access. attributeList builds attribute metadata wrappers by indexing Реквизит from 1.
 */
using System;
using System.Collections.Generic;

using GkhImport.OneSHelper;

namespace GkhImport.OneS.OneS77.MetaData
{
    public class OneS_ReferenceMetaData
    {
        private object _COMMetaDataObject;
        public OneS_ReferenceMetaData(object COMObjectMetaData)
        {
            _COMMetaDataObject = COMObjectMetaData;
        }
        /// <summary>
        /// A new list is built on each access, and AttributeCount is re-read on every loop test.
        /// Calling Реквизит with an index yields one attribute's metadata, so with a count of 3 the
        /// loop asks for indexes 1, 2 and 3.
        /// </summary>
        public List<OneS_ReferenceAttributeMetaData> attributeList
        {
            get
            {
                List<OneS_ReferenceAttributeMetaData> val = new List<OneS_ReferenceAttributeMetaData>();
                for (int i = 1; i <= AttributeCount; i++)
                {
                    val.Add(new OneS_ReferenceAttributeMetaData(_COMMetaDataObject.CallMethod("Реквизит", i)));
                }
                return val;
            }
        }
        /// <summary>
        /// The same COM method called without an index is used as the attribute count.
        /// </summary>
        public int AttributeCount => Convert.ToInt32(_COMMetaDataObject.CallMethod("Реквизит"));
        /// <summary>
        /// String reads go through CallMember&lt;string&gt; rather than Convert.
        /// </summary>
        public string Identifier => _COMMetaDataObject.CallMember<string>("Идентификатор");
        public string Synonym => _COMMetaDataObject.CallMember<string>("Синоним");
        public string Commentary => _COMMetaDataObject.CallMember<string>("Комментарий");
        /// <summary>
        /// Convert.ToInt32 turns a null result into 0, and the boolean reads below turn null into
        /// false.
        /// </summary>
        public int LevelCount => Convert.ToInt32(_COMMetaDataObject.CallMember<object>("КоличествоУровней"));
        public string MainView => Convert.ToString(_COMMetaDataObject.CallMember<object>("ОсновноеПредставление"));
        public int LengthCode => Convert.ToInt32(_COMMetaDataObject.CallMember<object>("ДлинаКода"));
        public int LengthName => Convert.ToInt32(_COMMetaDataObject.CallMember<object>("ДлинаНаименования"));
        /// <summary>
        /// Object-typed reads like this one return the raw COM value without conversion.
        /// </summary>
        public object SeriesCodes => _COMMetaDataObject.CallMember<object>("СерииКодов");
        public object CodeType => _COMMetaDataObject.CallMember<object>("ТипКода");
        public bool UniquenessControl => Convert.ToBoolean(_COMMetaDataObject.CallMember<object>("КонтрольУникальности"));
        public bool AutoNumber => Convert.ToBoolean(_COMMetaDataObject.CallMember<object>("АвтоНумерация"));
        public bool GroupsAhead => Convert.ToBoolean(_COMMetaDataObject.CallMember<object>("ГруппыВпереди"));
        /// <summary>
        /// Reads the edit method member of the catalog metadata.
        /// </summary>
        public object EditMethod => _COMMetaDataObject.CallMember<object>("СпособРедактирования");
        public bool UniformElementShape => Convert.ToBoolean(_COMMetaDataObject.CallMember<object>("ЕдинаяФормаЭлемента"));
        public object Owner => _COMMetaDataObject.CallMember<object>("Владелец");
        public bool AutoRegister => Convert.ToBoolean(_COMMetaDataObject.CallMember<object>("АвтоРегистрация"));
        public object DistributionArea => _COMMetaDataObject.CallMember<object>("ОбластьРаспространения");


    }
}
