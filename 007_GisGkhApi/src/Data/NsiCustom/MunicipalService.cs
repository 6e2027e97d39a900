/*
 * Holds one main municipal service and converts it between three forms: an MKDSERVICESTYPE
 * database row with its MKDSERVICESRESOURCE child rows, an NSI element returned by the API, and
 * the request objects for importing, recovering or deleting it. The database side keeps the unit
 * of measure, service type and resources as display names, while the API side carries codes and
 * NSI references. Each conversion therefore goes through the OKEI table or nsiHelper lookups. Both
 * constructors keep the rule that more than one resource goes with self production. The Get*Data
 * methods return object, and the caller casts the result to the matching request type.
 */
using GisGkhApi.NsiService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhApi.Data.NsiCustom
{
    /// <summary>
    /// Главная коммунальная услуга.
    /// </summary>
    public sealed class MunicipalService : CustomBase
    {
        /// <summary>
        /// Идентификатор коммунальной услуги для дальнейшего редактирования.
        /// </summary>
        public override string ElementGuid { get; set; }

        /// <summary>
        /// Дата изменения объекта.
        /// </summary>
        public override DateTime ModifiedDate { get; set; }

        /// <summary>
        /// Признак актуальности записи.
        /// </summary>
        public override bool IsActual { get; set; }

        /// <summary>
        /// Название основной коммунальной услуги.
        /// </summary>
        public override string ServiceName { get; set; }

        /// <summary>
        /// Код главной коммунальной услуги.
        /// </summary>
        public override string Code { get; set; }

        /// <summary>
        /// Вид коммунальной услуги.
        /// </summary>
        public string ServiceType { get; set; }

        /// <summary>
        /// Оказывается ли услуга на общедомовые нужды.
        /// </summary>
        public bool? GeneralNeeds { get; set; }

        /// <summary>
        /// Производится ли услуга самостоятельно.
        /// </summary>
        public bool? SeflProduced { get; set; }
        
        /// <summary>
        /// Единица измерения.
        /// </summary>
        public string OKEI { get; set; }

        /// <summary>
        /// Используемые коммунальные ресурсы.
        /// </summary>
        public string[] ResourceTypes { get; set; }

        /// <summary>
        /// Номер в порядке отображения.
        /// </summary>
        public int? Order { get; set; }

        /// <summary>
        /// Устанавливается ли порядок сортировки автоматически.
        /// </summary>
        public bool? OrderOut { get; set; }

        /// <summary>
        /// Создает данные главной коммунальной услуги из БД.
        /// </summary>
        /// <param name="rowData">Строка главной коммунальной услуги.</param>
        public MunicipalService(DBSetExtension.DBRow rowData, ProfileDataHelper dataHelper) : base(dataHelper)
        {
            // A missing row is rejected before any column is read.
            if (rowData == null)
            {
                throw new Exception("RowData не может быть null");
            }
            
            // The flag is required: an empty value throws, and only the exact strings "Да" and
            // "Нет" are accepted, with no trimming or case folding.
            string tmpIsActual = Convert.ToString(rowData["MKDSERVICESTYPE_ISACTUAL"]);
            if (!string.IsNullOrEmpty(tmpIsActual))
            {
                if (tmpIsActual == "Да")
                {
                    IsActual = true;
                }
                else if (tmpIsActual == "Нет")
                {
                    IsActual = false;
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле - \"Актуальность элемента справочника\", допустимые значения \"Да\", \"Нет\"");
                }
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле - \"Актуальность элемента справочника\"");
            }
            
            ServiceName = Convert.ToString(rowData["MKDSERVICESTYPE_NAME"]);
            if (string.IsNullOrEmpty(ServiceName))
            {
                throw new Exception("Не заполнено обязательное поле - \"Наименование главной коммунальной услуги\"");
            }

            ServiceType = Convert.ToString(rowData["MKDSERVICESTYPE_SERVICES"]);
            if (string.IsNullOrEmpty(ServiceType))
            {
                throw new Exception("Не заполнено обязательное поле - \"Вид коммунальной услуги\"");
            }

            // Unlike IsActual, this column is optional: an empty value leaves GeneralNeeds null,
            // but any text other than "Да" or "Нет" still throws.
            string tmpGeneralNeeds = Convert.ToString(rowData["MKDSERVICESTYPE_COMMON"]);
            if (!string.IsNullOrEmpty(tmpGeneralNeeds))
            {
                if (tmpGeneralNeeds == "Да")
                {
                    GeneralNeeds = true;
                }
                else if (tmpGeneralNeeds == "Нет")
                {
                    GeneralNeeds = false;
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле - \"Услуга предоставляется на общедомовые нужды\", допустимые значения \"Да\", \"Нет\"");
                }
            }

            // Same tri-state parsing as GeneralNeeds; the result also decides below how many
            // resources are allowed.
            string tmpSeflProduced = Convert.ToString(rowData["MKDSERVICESTYPE_SELF"]);
            if (!string.IsNullOrEmpty(tmpSeflProduced))
            {
                if (tmpSeflProduced == "Да")
                {
                    SeflProduced = true;
                }
                else if (tmpSeflProduced == "Нет")
                {
                    SeflProduced = false;
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле - \"Самостоятельное производство коммунальной услуги\", допустимые значения \"Да\", \"Нет\"");
                }
            }

            // The column answers whether a sort order is set, so the flag is stored inverted. "Да"
            // gives OrderOut false (Order is used), "Нет" gives OrderOut true, and an empty value
            // leaves it null. SaveToDB writes !OrderOut so the same text comes back.
            string OrderOutStr = Convert.ToString(rowData["MKDSERVICESTYPE_ORDEROUT"]);
            if (!string.IsNullOrEmpty(OrderOutStr))
            {
                if (OrderOutStr == "Да")
                {
                    OrderOut = false;
                }
                else if (OrderOutStr == "Нет")
                {
                    OrderOut = true;
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле - \"Порядок сортировки задан?\", допустимые значения \"Да\", \"Нет\"");
                }
            }

            // Convert.ToInt32 throws FormatException for non-numeric text; an empty value leaves
            // Order null.
            string tmpOrder = Convert.ToString(rowData["MKDSERVICESTYPE_ORDER"]);
            if (!string.IsNullOrEmpty(tmpOrder))
            {
                Order = Convert.ToInt32(tmpOrder);
            }

            // OKEI holds the unit name, not its code; GetCreateData looks the code up in the OKEI
            // table by this name.
            OKEI = Convert.ToString(rowData["MKDSERVICESTYPE_OKEI"]);
            if (string.IsNullOrEmpty(OKEI))
            {
                throw new Exception("Не заполнено обязательное поле - \"ОКЕИ\"");
            }
            
            // Resources are child rows linked by MKDSERVICESTYPE_ID. No child rows give an empty
            // array, not null.
            DBSetExtension.DBRowCollection resources = set.GetRows("MKDSERVICESRESOURCE", "MKDSERVICESTYPE_ID", rowData["MKDSERVICESTYPE_ID"]);
            List<string> tmpResourceTypes = new List<string>();
            foreach (DBSetExtension.DBRow resource in resources)
            {
                tmpResourceTypes.Add(Convert.ToString(resource["MKDSERVICESTYPE_RESOURCE"]));
            }
            ResourceTypes = tmpResourceTypes.ToArray();

            // Example: SeflProduced null or false with two resource rows throws. Zero or one row
            // passes, and so does any count when SeflProduced is true.
            if (!SeflProduced.HasValue || !SeflProduced.Value)
            {
                if (ResourceTypes.Count() > 1)
                {
                    throw new Exception("Более одного вида коммунального ресурса доступно если \"Самостоятельное производство коммунальной услуги\" указано \"Да\"");
                }
            }
        }

        /// <summary>
        /// Создает данные главной коммунальной услуги из ответа АПИ.
        /// </summary>
        /// <param name="nsiElement">Данные главной коммунальной услуги.</param>
        public MunicipalService(NsiElementType nsiElement, ProfileDataHelper dataHelper) : base(dataHelper)
        {
            // Fills the object from an API element. GeneralNeeds is not read here and stays null,
            // and SeflProduced is set only by the resource count below.
            ElementGuid = nsiElement.GUID;
            // ModifiedDate is the earliest value in Items, ordered by its date part; an empty
            // Items gives default(DateTime).
            ModifiedDate = nsiElement.Items.OrderBy(p => p.Date).FirstOrDefault();
            IsActual = nsiElement.IsActual;
            Code = nsiElement.Code;
            ServiceName = nsiElement.NsiElementField.GetElement<NsiElementStringFieldType>("Главная коммунальная услуга").Value;
            // The reference is turned back into its display name by nsiHelper, so the object
            // carries the same form as one built from a database row.
            ServiceType = nsiHelper.GetNsiValue(nsiElement.NsiElementField.GetElement<NsiElementNsiRefFieldType>("Вид коммунальной услуги").NsiRef.Ref);
            string tmpOKEI = nsiElement.NsiElementField.GetElement<NsiElementNsiRefFieldType>("Единица измерения").NsiRef.Ref.Code;
            // The API gives the OKEI code; it is mapped to the unit name through the OKEI table to
            // match the database form.
            OKEI = set.GetRow("OKEI", "OKEI_CODE", tmpOKEI)["OKEI_NAME"].ToString();

            var resources = nsiElement.NsiElementField.GetElements<NsiElementNsiRefFieldType>("Коммунальный ресурс");
            List<string> tmpResourceTypes = new List<string>();
            foreach (var resource in resources)
            {
                tmpResourceTypes.Add(nsiHelper.GetNsiValue(resource.NsiRef.Ref));
            }
            ResourceTypes = tmpResourceTypes.ToArray();
            // An empty sort value means the order is automatic (OrderOut true, Order null).
            // Otherwise the value is parsed, and non-numeric text throws FormatException.
            string tmpOrderStr = nsiElement.NsiElementField.GetElement<NsiElementStringFieldType>("Порядок сортировки").Value;
            if (string.IsNullOrEmpty(tmpOrderStr))
            {
                OrderOut = true;
                Order = null;
            }
            else
            {
                OrderOut = false;
                Order = Convert.ToInt32(tmpOrderStr);
            }
            
            // Mirrors the database rule that several resources go with self production. With one
            // resource or none, SeflProduced stays null.
            if (ResourceTypes.Count() > 1)
            {
                SeflProduced = true;
            }
        }

        /// <summary>
        /// Создает запись класса для сохранения в АПИ ГИС ЖКХ.
        /// </summary>
        /// <param name="elementGuid">Уникальный идентификатор строчки справочника.</param>
        /// <returns>Возвращает запись класса для сохранения в АПИ ГИС ЖКХ.</returns>
        public override object GetCreateData(string elementGuid = "")
        {
            // An empty elementGuid, the default, builds a request for a new element; a non-empty
            // one targets the existing remote element for update.
            importMunicipalServicesRequestImportMainMunicipalService service = new importMunicipalServicesRequestImportMainMunicipalService();
            if (!string.IsNullOrEmpty(elementGuid))
            {
                service.ElementGuid = elementGuid;
            }
            // Only a true value is sent. False and null both leave GeneralNeedsSpecified unset, so
            // the field is omitted rather than sent as false.
            if (GeneralNeeds.HasValue)
            {
                if (GeneralNeeds.Value)
                {
                    service.GeneralNeeds = GeneralNeeds.Value;
                    service.GeneralNeedsSpecified = GeneralNeeds.HasValue;
                }
            }
            service.MainMunicipalServiceName = ServiceName;
            // Item holds either the boolean true (automatic order) or the order number as text. A
            // null OrderOut also falls to the else branch, and a null Order becomes an empty
            // string through Convert.ToString.
            if (OrderOut.HasValue && OrderOut.Value)
            {
                service.Item = OrderOut.Value;
            }
            else
            {
                service.Item = Convert.ToString(Order);
            }
            // SelfProduced follows the same rule as GeneralNeeds: only true is sent.
            if (SeflProduced.HasValue)
            {
                if (SeflProduced.Value)
                {
                    service.SelfProduced = SeflProduced.Value;
                    service.SelfProducedSpecified = SeflProduced.HasValue;
                }
            }
            // Maps the unit name back to its code and left-pads it with zeros to three characters;
            // for example, code 6 becomes "006".
            service.OKEI = set.GetRow("OKEI", "OKEI_NAME", OKEI)["OKEI_CODE"].ToString().PadLeft(3, '0');
            service.TransportGUID = ServiceHelper.GenerateGUID();

            // ServiceType and each resource name are resolved by name into NSI references through
            // nsiHelper.GetNsi.
            service.MunicipalServiceRef = nsiHelper.GetNsi<nsiRef>(3, ServiceType);
            List<nsiRef> tmpResourceTypes = new List<nsiRef>();
            foreach (string resource in ResourceTypes)
            {
                tmpResourceTypes.Add(nsiHelper.GetNsi<nsiRef>(2, resource));
            }
            service.MunicipalResourceRef = tmpResourceTypes.ToArray();

            return service;
        }

        public override object GetRecoverData(string elementGuid)
        {
            // Builds a recover request for the given remote element. HierarchyRecover is sent
            // explicitly as false, which needs HierarchyRecoverSpecified set to true for the value
            // to be serialized.
            var recoverService = new importMunicipalServicesRequestRecoverMainMunicipalService();
            recoverService.ElementGuid = elementGuid;
            recoverService.HierarchyRecoverSpecified = true;
            recoverService.HierarchyRecover = false;
            recoverService.TransportGUID = ServiceHelper.GenerateGUID();
            return recoverService;
        }

        public override object GetDeleteData(string elementGuid)
        {
            // A delete needs only the remote GUID and a transport GUID; none of the object's own
            // fields are used.
            var deleteService = new importMunicipalServicesRequestDeleteMainMunicipalService();
            deleteService.ElementGuid = elementGuid;
            deleteService.TransportGUID = ServiceHelper.GenerateGUID();
            return deleteService;
        }

        /// <summary>
        /// Сохраняет текущую запись в БД.
        /// </summary>
        internal override void SaveToDB() 
        {
            // Writes this object as a new MKDSERVICESTYPE row using the same columns the row
            // constructor reads.
            DBSetExtension.DBRow row = set.NewRow("MKDSERVICESTYPE", true);
            row["MKDSERVICESTYPE_ISACTUAL"] = BoolToString(IsActual);
            row["MKDSERVICESTYPE_NAME"] = ServiceName;
            row["MKDSERVICESTYPE_SERVICES"] = ServiceType;
            row["MKDSERVICESTYPE_COMMON"] = BoolToString(GeneralNeeds);
            row["MKDSERVICESTYPE_SELF"] = BoolToString(SeflProduced);
            // OrderOut is inverted again to undo the inversion done when reading; a null OrderOut
            // stays null under the lifted ! operator.
            row["MKDSERVICESTYPE_ORDEROUT"] = BoolToString(!OrderOut);
            row["MKDSERVICESTYPE_ORDER"] = Order;
            row["MKDSERVICESTYPE_OKEI"] = OKEI;
            foreach (string resource in ResourceTypes)
            {
                // One child resource row is written per name, linked through the
                // MKDSERVICESTYPE_ID of the row just created.
                set.NewRow("MKDSERVICESRESOURCE", "MKDSERVICESTYPE_ID", row["MKDSERVICESTYPE_ID"], "MKDSERVICESTYPE_RESOURCE", resource);
            }
        }
    }
}
