/*
 * Converts an additional-service reference entry between three forms: a profile row of the
 * MKDADDSERVICESTYPE table, an NSI element received from the service, and the create, recover and
 * delete request objects sent back to it. Both constructors fill the same properties; the row
 * constructor checks required fields and throws on gaps, while the NSI constructor takes its unit
 * either through the OKEI table or from a text field. The unit is held as an OKEI name, not a
 * code, so GetCreateData looks the code back up in the same OKEI table of @set. SaveToDB writes
 * the properties into a new row of the source table.
 */
using System;
using System.Linq;

namespace GisGkhApi.Data.NsiCustom
{
    /// <summary>
    /// Класс для работы с дополнительными услугами, является представлением соотв. таблицы в текущем профиле
    /// </summary>
    public sealed class AdditionalService : CustomBase
    {
        /// <summary>
        /// Guid элемента в справочнике дополнительных услуг
        /// </summary>
        override public string    ElementGuid {get; set;}

        /// <summary>
        /// Дата обновления
        /// </summary>
        override public DateTime  ModifiedDate {get; set;}

        /// <summary>
        /// Признак актуальности элемента
        /// </summary>
        override public bool      IsActual {get; set;}

        /// <summary>
        /// Наименование вида дополнительной услуги
        /// </summary>
        override public string    ServiceName {get; set;}

        /// <summary>
        /// Код вида дополнительной услуги
        /// </summary>
        override public string    Code {get; set;}

        /// <summary>
        /// Единица измерения
        /// </summary>
        public string             UnitName {get; set;} = String.Empty;

        /// <summary>
        /// Код ОКЕИ для единицы измерения
        /// </summary>
        public string             OKEI {get; set;}


        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="rowData">Строка с данными</param>
        /// <param name="dataHelper">Ссылка на экземпляр класса ProfileDataHelper, предоставляющий доступ к активному профилю</param>
        public AdditionalService(
            DBSetExtension.DBRow     rowData,
            ProfileDataHelper        dataHelper
        )
        :   base(dataHelper)
        {
            // The row constructor sets neither ElementGuid, ModifiedDate nor Code, so those keep
            // their defaults for entries built from profile data.
            if(rowData == null)
                throw new Exception("RowData не может быть null");

            // Actuality is read as display text, so only the exact strings "Да" and "Нет" are
            // accepted; any other spelling, case or padding falls to the default branch and
            // throws.
            switch(Convert.ToString(rowData["MKDADDSERVICESTYPE_ISACTUAL", DBSetExtension.DBRowFieldMode.ValueDisplayText]))
            {
                case "Да"   :
                    IsActual = true;
                    break;
                case "Нет"  :
                    IsActual = false;
                    break;
                case ""     :
                    throw new Exception("Не заполнено обязательное поле - \"Актуальность элемента справочника\"");
                default     :
                    throw new Exception("Не распознано обязательное поле - \"Актуальность элемента справочника\", допустимые значения \"Да\", \"Нет\"");
            }

            // Вид услуги
            ServiceName = Convert.ToString(rowData["MKDADDSERVICESTYPE_NAME", DBSetExtension.DBRowFieldMode.ValueDisplayText]);
            // Either null or empty counts as missing, so an absent name aborts construction.
            if(String.IsNullOrEmpty(ServiceName))
                throw new Exception("Не заполнено обязательное поле - \"Наименование вида дополнительной услуги\"");

            //  Единица измерения
            UnitName = Convert.ToString(rowData["MKDADDSERVICESTYPE_UNIT", DBSetExtension.DBRowFieldMode.ValueDisplayText]);
            OKEI     = Convert.ToString(rowData["MKDADDSERVICESTYPE_OKEI", DBSetExtension.DBRowFieldMode.ValueDisplayText]);
            // At least one of the two unit fields must be filled; both may be set, in which case
            // GetCreateData sends the OKEI value and ignores UnitName.
            if(String.IsNullOrEmpty(UnitName) && String.IsNullOrEmpty(OKEI))
                throw new Exception("Не заполнено ни одно из полей обязательного элемента - \"Единица измерения\", или \"ОКЕИ\"");
        }


        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="nsiElement">Элемент НСИ</param>
        /// <param name="dataHelper">Ссылка на экземпляр класса ProfileDataHelper, предоставляющий доступ к активному профилю</param>
        public AdditionalService(NsiService.NsiElementType nsiElement, ProfileDataHelper dataHelper) :
            base(dataHelper)
        {
            ElementGuid  = nsiElement.GUID;
            // Items are ordered by their Date and the first one is kept; with no items
            // FirstOrDefault yields the type's default value.
            ModifiedDate = nsiElement.Items.OrderBy(p => p.Date).FirstOrDefault();
            IsActual     = nsiElement.IsActual;
            Code         = nsiElement.Code;
            ServiceName  = nsiElement.NsiElementField.GetElement<NsiService.NsiElementStringFieldType>("Вид дополнительной услуги").Value;

            // The boolean field picks which of two unit fields the element carries, so exactly one
            // of OKEI or UnitName is filled here and the other keeps its initial value (null for
            // OKEI, String.Empty for UnitName).
            if(nsiElement.NsiElementField.GetElement<NsiService.NsiElementBooleanFieldType>("Единица измерения (принадлежит ОКЕИ)").Value)
            {
                string OKEI_Code = nsiElement.NsiElementField.GetElement<NsiService.NsiElementOkeiRefFieldType>("Единица измерения").Code;
                // The NSI element carries only the OKEI code; it is turned into the display name
                // so OKEI holds the same kind of value as a profile row does.
                string OKEI_Name = @set.GetRow("OKEI", "OKEI_CODE", OKEI_Code)["OKEI_NAME", DBSetExtension.DBRowFieldMode.ValueDisplayText].ToString();
                OKEI             = OKEI_Name;
            }
            else
                UnitName = nsiElement.NsiElementField.GetElement<NsiService.NsiElementStringFieldType>("Единица измерения (текстовое поле)").Value;
        }


        /// <summary>
        /// Возвращает данные для публикации
        /// </summary>
        /// <param name="elementGuid">GUID публикуемого элемента</param>
        /// <returns>данные типа importAdditionalServicesRequestImportAdditionalServiceType</returns>
        public override object GetCreateData(string elementGuid = "")
        {
            var result = new NsiService.importAdditionalServicesRequestImportAdditionalServiceType();
            // ElementGuid is left unset when an empty string, the default argument, is passed.
            if(!String.IsNullOrEmpty(elementGuid))
                result.ElementGuid = elementGuid;
            result.AdditionalServiceTypeName = ServiceName;
            // Код ОКЕИ
            if(!String.IsNullOrEmpty(OKEI))
            {
                // Reverses the name lookup made in the NSI constructor; PadLeft makes the code at
                // least three digits, e.g. "6" becomes "006", while longer codes are left as they
                // are.
                string OKEI_Code        = @set.GetRow("OKEI", "OKEI_NAME", OKEI)["OKEI_CODE", DBSetExtension.DBRowFieldMode.ValueDisplayText].ToString().PadLeft(3, '0');
                result.Item             = OKEI_Code;
                result.ItemElementName  = NsiService.ItemChoiceType.OKEI;
            }
            // Единица измерения
            else if(!String.IsNullOrEmpty(UnitName))
            {
                // Text unit is sent only when no OKEI name is present; if both are empty, Item and
                // ItemElementName stay unset.
                result.Item             = UnitName;
                result.ItemElementName  = NsiService.ItemChoiceType.StringDimensionUnit;
            }

            // A fresh TransportGUID is generated on every call, so each request object built from
            // this entry gets its own identifier.
            result.TransportGUID = ServiceHelper.GenerateGUID();
            return result;
        }


        /// <summary>
        /// Возвращает данные для восстановления элемента
        /// </summary>
        /// <param name="elementGuid">GUID элемента</param>
        /// <returns>Данные типа importAdditionalServicesRequestRecoverAdditionalServiceType</returns>
        public override object GetRecoverData(string elementGuid)
        {
            var result              = new NsiService.importAdditionalServicesRequestRecoverAdditionalServiceType();
                // Only the GUID and a new TransportGUID are needed; no other property of this
                // instance is used for recovery.
                result.ElementGuid  = elementGuid;

                result.TransportGUID = ServiceHelper.GenerateGUID();
            return result;
        }


        /// <summary>
        /// Возвращает данные для удаления элемента
        /// </summary>
        /// <param name="elementGuid">GUID элемента</param>
        /// <returns>Данные типа importAdditionalServicesRequestDeleteAdditionalServiceType</returns>
        public override object GetDeleteData(string elementGuid)
        {
            var result              = new NsiService.importAdditionalServicesRequestDeleteAdditionalServiceType();
                // As with recovery, deletion sends just the element GUID plus a newly generated
                // TransportGUID.
                result.ElementGuid  = elementGuid;

                result.TransportGUID = ServiceHelper.GenerateGUID();
            return result;
        }


        /// <summary>
        /// Сохраняет данные в БД
        /// </summary>
        internal override void SaveToDB()
        {
            // The new row receives the same four columns the row-based constructor reads;
            // ElementGuid, ModifiedDate and Code are not stored.
            var newRow = @set.NewRow("MKDADDSERVICESTYPE", true);
                newRow["MKDADDSERVICESTYPE_ISACTUAL", DBSetExtension.DBRowFieldMode.ValueDisplayText] = BoolToString(IsActual);

                newRow["MKDADDSERVICESTYPE_NAME", DBSetExtension.DBRowFieldMode.ValueDisplayText] = ServiceName;

                newRow["MKDADDSERVICESTYPE_UNIT", DBSetExtension.DBRowFieldMode.ValueDisplayText] = UnitName;

                // OKEI is written as the name, matching what the row constructor and GetCreateData
                // expect to find.
                newRow["MKDADDSERVICESTYPE_OKEI", DBSetExtension.DBRowFieldMode.ValueDisplayText] = OKEI;
        }
    }
}
