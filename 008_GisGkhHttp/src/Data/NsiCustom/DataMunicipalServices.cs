/*
 * Holds two parts. DataMunicipalServices reconciles local municipal-service rows with the remote
 * dictionary in the same way as the additional-service sync, but it also rejects names that have
 * both an active and a deleted remote copy. MunicipalService is the model that both sides convert
 * into. It is built either from a local DBRow with validation or from a converted remote record.
 * It then produces create, removal and restore payloads and writes itself back to the local
 * tables. GetCreateData looks up dictionaries and a hierarchy code through the service on every
 * call, so each edit or add costs several remote requests.
 */
using DBSetExtension;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.NsiCustom
{
    /// <summary>
    /// Binds the municipal-service table, the MunicipalService model and the main municipal service
    /// resource to the shared flow. NsiCustomBase.FillFromGIS has a separate branch for this
    /// resource.
    /// </summary>
    internal class DataMunicipalServices : NsiCustomBase
    {
        DBSet Set;
        GisService Service;

        internal override string _Table => "MKDSERVICESTYPE";

        internal override Type _RequestedType => typeof(MunicipalService);

        internal override Type _RequestedGisType => typeof(MunicipalServiceData);

        internal override Resource.OrgNsiResource _Resource => Resource.OrgNsiService.MainMunicipalService;




        internal DataMunicipalServices(ProfileDataHelper dataHelper)
        {
            this.DataHelper = dataHelper;
            this.Client = dataHelper.Client;
            this.Set = dataHelper.Set;
            this.Service = dataHelper.Client.Service;
        }


        internal override void CreateOrUpdate()
        {
            foreach (var addService in DataFromDB)
            {
                try
                {
                    MunipalServiceCreateData create = new MunipalServiceCreateData();
                    MunipalServiceRemovalData remove = new MunipalServiceRemovalData();
                    MunipalServiceRecoverData recover = new MunipalServiceRecoverData();

                    // A remote record counts as a match only if its Status is not the enum
                    // default. If every same-name record has the default status, the service goes
                    // to the else branch and, when active locally, is created anew.
                    if (DataFromApi.Any(p => p.ServiceName == addService.ServiceName && p.Status != default(NsiStatus)))
                    {
                        var dataFromGisActive = DataFromApi.Where(p => p.ServiceName == addService.ServiceName)
                            .Where(p => p.Status == NsiStatus.ACTIVE)
                            .SingleOrDefault();
                        var dataFromGisDeleted = DataFromApi.Where(p => p.ServiceName == addService.ServiceName)
                            .Where(p => p.Status == NsiStatus.DELETED)
                            .FirstOrDefault();

                        if (addService.Status == NsiStatus.ACTIVE)
                        {
                            // The check runs before any branch. An active and a deleted copy under
                            // one name throw, which the catch logs, so neither record is touched.
                            if (dataFromGisActive != null && dataFromGisDeleted != null)
                            {
                                throw new Exception("Услуга одновременно имеет Статус \"Актуальна\" и \"Удалена\". Проверти услуги на сайте.");
                            }
                            else if(dataFromGisActive != null)
                            {
                                create = addService.GetCreateData(dataFromGisActive.ElementGuid) as MunipalServiceCreateData;
                                create.ClearFieldsForEdit();
                                Service.MunicipalServiceEdit(create);
                            }
                            else
                            {
                                recover = addService.GetRecoverData(dataFromGisDeleted.ElementGuid) as MunipalServiceRecoverData;
                                Service.MunicipalServiceRestore(recover);
                                // The record is re-read after the restore so that the edit is
                                // built from its refreshed ElementGuid.
                                dataFromGisDeleted = dataFromGisDeleted.Update<MunicipalService>(this);
                                create = addService.GetCreateData(dataFromGisDeleted.ElementGuid) as MunipalServiceCreateData;
                                create.ClearFieldsForEdit();
                                Service.MunicipalServiceEdit(create);
                            }
                        }
                        else
                        {
                            if (dataFromGisActive != null && dataFromGisDeleted != null)
                            {
                                throw new Exception("Услуга одновременно имеет Статус \"Актуальна\" и \"Удалена\". Проверти услуги на сайте.");
                            }
                            else if (dataFromGisActive != null)
                            {
                                // The edit is sent before the removal, so the remote record
                                // carries the local field values when it is removed.
                                create = addService.GetCreateData(dataFromGisActive.ElementGuid) as MunipalServiceCreateData;
                                create.ClearFieldsForEdit();
                                Service.MunicipalServiceEdit(create);
                                dataFromGisActive = dataFromGisActive.Update<MunicipalService>(this);
                                remove = addService.GetDeleteData(dataFromGisActive.ElementGuid) as MunipalServiceRemovalData;
                                Service.MunicipalServiceRemove(remove);
                            }
                        }
                    }
                    else
                    {
                        if (addService.Status == NsiStatus.ACTIVE)
                        {
                            create = addService.GetCreateData() as MunipalServiceCreateData;
                            create.ClearFieldsForCreate();
                            Service.MunicipalServiceAdd(create);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Client.OnLog($"При работе с коммунальной услугой \"{addService.ServiceName}\" возникло исключение {ex.Message}.",
                        true, FenveVik.Logging.LogLevel.CRITICAL);
                }
            }
        }
    }

    /// <summary>
    ///     Реализует коммунальную услугу
    /// </summary>
    public class MunicipalService : CustomBase
    {
        /// <summary>
        /// ServiceName is the only key used to match local rows with remote records and to group
        /// them in SaveToDB.
        /// </summary>
        public override string ServiceName { get; set; }
        public override NsiStatus Status { get; set; }
        public override string ElementGuid { get; set; }
        public override string CreateDate { get; set; }
        public override string Code { get; set; }
        public string ServiceType { get; set; }
        public bool? ServiceProvidedOnHouseNeeds { get; set; }
        public bool? SeflProduced { get; set; }
        public string OKEI { get; set; }
        public string[] ResourceTypes { get; set; }

        /// <summary>
        /// Order holds the sort position. GetCreateData sends it as SortOrder only when OrderOut is
        /// not true.
        /// </summary>
        public int? Order { get; set; }
        public bool? OrderOut { get; set; }

        /// <summary>
        /// Every column is read as DBRowFieldMode.OldValue. The status, name, service type and OKEI
        /// columns are required, and any yes/no column with text other than "Да" or "Нет" throws.
        /// FillFromDB creates these objects through Activator.CreateInstance, which wraps the
        /// exception, and FillFromDB does not catch it, so one bad row stops the whole local load.
        /// </summary>
        public MunicipalService(DBRow rowData, ProfileDataHelper dataHelper) : base(dataHelper)
        {
            if (rowData == null)
            {
                throw new Exception("RowData не может быть null");
            }

            // The status column is required: "Да" gives ACTIVE, "Нет" gives DELETED, and empty or
            // any other text throws.
            var status = Convert.ToString(rowData["MKDSERVICESTYPE_ISACTUAL", DBRowFieldMode.OldValue]);
            if (!string.IsNullOrEmpty(status))
            {
                if (status == "Да")
                {
                    Status = NsiStatus.ACTIVE;
                }
                else if (status == "Нет")
                {
                    Status = NsiStatus.DELETED;
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле - \"Актуальность элемента справочника\"," +
                        " допустимые значения \"Да\", \"Нет\"");
                }
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле - \"Актуальность элемента справочника\"");
            }

            ServiceName = Convert.ToString(rowData["MKDSERVICESTYPE_NAME", DBRowFieldMode.OldValue]);
            if (string.IsNullOrEmpty(ServiceName))
            {
                throw new Exception("Не заполнено обязательное поле - \"Наименование главной коммунальной услуги\"");
            }

            ServiceType = Convert.ToString(rowData["MKDSERVICESTYPE_SERVICES", DBRowFieldMode.OldValue]);
            if (string.IsNullOrEmpty(ServiceType))
            {
                throw new Exception("Не заполнено обязательное поле - \"Вид коммунальной услуги\"");
            }

            // This column is optional. When it is empty the property stays null, and GetCreateData
            // treats null the same way as false.
            var provided = Convert.ToString(rowData["MKDSERVICESTYPE_COMMON", DBRowFieldMode.OldValue]);
            if (!string.IsNullOrEmpty(provided))
            {
                if (provided == "Да")
                {
                    ServiceProvidedOnHouseNeeds = true;
                }
                else if (provided == "Нет")
                {
                    ServiceProvidedOnHouseNeeds = false;
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле - \"Услуга предоставляется на" +
                        " общедомовые нужды\", допустимые значения \"Да\", \"Нет\"");
                }
            }

            var sefl = Convert.ToString(rowData["MKDSERVICESTYPE_SELF", DBRowFieldMode.OldValue]);
            if (!string.IsNullOrEmpty(sefl))
            {
                if (sefl == "Да")
                {
                    SeflProduced = true;
                }
                else if (sefl == "Нет")
                {
                    SeflProduced = false;
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле - \"Самостоятельное производство" +
                        " коммунальной услуги\", допустимые значения \"Да\", \"Нет\"");
                }
            }

            // The mapping here is reversed from the other yes/no columns. "Да" stores false, so
            // GetCreateData then sends Order; "Нет" stores true, so it sends no sort order.
            var orderout = Convert.ToString(rowData["MKDSERVICESTYPE_ORDEROUT", DBRowFieldMode.OldValue]);
            if (!string.IsNullOrEmpty(orderout))
            {
                if (orderout == "Да")
                {
                    OrderOut = false;
                }
                else if (orderout == "Нет")
                {
                    OrderOut = true;
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле - \"Порядок сортировки задан?\", допустимые значения \"Да\", \"Нет\"");
                }
            }

            var order = Convert.ToString(rowData["MKDSERVICESTYPE_ORDER", DBRowFieldMode.OldValue]);
            if (!string.IsNullOrEmpty(order))
            {
                // Convert.ToInt32 throws on non-numeric text such as "1a", and this check does not
                // catch it.
                Order = Convert.ToInt32(order);
            }

            OKEI = Convert.ToString(rowData["MKDSERVICESTYPE_OKEI", DBRowFieldMode.OldValue]);
            if (string.IsNullOrEmpty(OKEI))
            {
                throw new Exception("Не заполнено обязательное поле - \"ОКЕИ\"");
            }

            // Resource types come from child rows of MKDSERVICESRESOURCE linked by
            // MKDSERVICESTYPE_ID. With no child rows, ResourceTypes becomes an empty array.
            var rowDataCollection = Set.GetRows("MKDSERVICESRESOURCE", "MKDSERVICESTYPE_ID", rowData["MKDSERVICESTYPE_ID", DBRowFieldMode.OldValue]);
            List<string> resources = new List<string>();
            foreach (var r in rowDataCollection)
            {
                resources.Add(Convert.ToString(r["MKDSERVICESTYPE_RESOURCE", DBRowFieldMode.OldValue]));
            }
            ResourceTypes = resources.ToArray();

            // Unless the self-produced column is "Да", at most one resource is allowed. For
            // example, two child rows with that column empty or "Нет" throw.
            if (!SeflProduced.HasValue || !SeflProduced.Value)
            {
                if (ResourceTypes.Count() > 1)
                {
                    throw new Exception("Более одного вида коммунального ресурса доступно если \"Самостоятельное" +
                        " производство коммунальной услуги\" указано \"Да\"");
                }
            }
        }

        /// <summary>
        /// Maps an already converted remote record. A null SortOrder gives OrderOut false and Order
        /// null; any other value gives OrderOut true and Order parsed as an integer. Okei,
        /// MunicipalResource and MunicipalService on gisData are dereferenced without checks.
        /// </summary>
        public MunicipalService(MunicipalServiceData gisData, ProfileDataHelper dataHelper) : base(dataHelper)
        {
            Code = gisData.Code;
            ElementGuid = gisData.Guid;
            CreateDate = gisData.CreateDate;
            OKEI = gisData.Okei.Name;

            if (gisData.SortOrder == null)
            {
                OrderOut = false;
                Order = null;
            }
            else
            {
                OrderOut = true;
                Order = Convert.ToInt32(gisData.SortOrder);
            }

            Status = gisData.Status;
            ServiceProvidedOnHouseNeeds = gisData.ServiceProvidedOnHouseNeeds;
            ServiceName = gisData.MainMunicipalServiceName;

            SeflProduced = gisData.IndependentMunicipalServiceProduction;
            ResourceTypes = gisData.MunicipalResource.Select(p => p.MunicipalResourceName)
                .ToArray();
            ServiceType = gisData.MunicipalService.Name;
        }

        /// <summary>
        /// An empty elementGuid leaves Guid unset, which is how CreateOrUpdate builds a payload for
        /// a new record. A non-empty GUID makes it an edit of that record. Both dictionaries are
        /// fetched again on every call.
        /// </summary>
        public override object GetCreateData(string elementGuid = "")
        {
            Model.Nsi.Result.MunicipalResource[] municipalResources = Service.GetNsiDeviceMunicipalResources();
            NsiDictionaryTable municipalService = Service.GetNsiDictionaryTable("MunicipalService");

            var create = new MunipalServiceCreateData();

            if (!string.IsNullOrEmpty(elementGuid))
            {
                create.Guid = elementGuid;
            }

            // Only a true flag is copied. Null or false leaves the payload property at its
            // default.
            if (ServiceProvidedOnHouseNeeds.HasValue)
            {
                if (ServiceProvidedOnHouseNeeds.Value)
                {
                    create.ServiceProvidedOnHouseNeeds = ServiceProvidedOnHouseNeeds.Value;
                }
            }
            create.Name = ServiceName;

            // For example, OrderOut true sends SortOrder null. Otherwise Order is converted to
            // text, and a null Order becomes an empty string.
            if (OrderOut.HasValue && OrderOut.Value)
            {
                create.SortOrder = null;
            }
            else
            {
                create.SortOrder = Convert.ToString(Order);
            }

            if (SeflProduced.HasValue)
            {
                if (SeflProduced.Value)
                {
                    create.IndependentMunicipalServiceProduction = SeflProduced.Value;
                }
            }

            // Resource names that have no matching entry in the dictionary are dropped from the
            // payload without an error.
            var list = municipalResources.Where(u => ResourceTypes.Any(p => p == u.MunicipalResourceName));
            create.MunicipalResource = list.Select(p => new Model.Nsi.MunicipalResource()
            {
                Code = p.Code,
                Guid = p.Guid
            })
                .ToArray();

            // Single throws if ServiceType matches no dictionary row or several rows. The same
            // lookup is repeated for Code and Guid.
            var ser = municipalService.Data.Where(p => p.FieldValue2 == ServiceType).Single();
            create.MunicipalService = new Model.Nsi.MunicipalService()
            {
                Code = municipalService.Data.Where(p => p.FieldValue2 == ServiceType).Single().FieldValue1,
                Guid = municipalService.Data.Where(p => p.FieldValue2 == ServiceType).Single().Guid
            };

            create.ForceSaveOnSpellErrors = true;
            create.NsiObjectName = "MainMunicipalService";
            // OKEI is matched by its text against FieldValue2 in the cached Okei list on the
            // client, and Single requires exactly one match.
            var okei = Client.tempData.Okei.Where(p => p.FieldValue2.ToString() == OKEI).Single();
            create.Okei = new Okei()
            {
                Guid = okei.Guid,
                Code = okei.Code
            };

            // A new hierarchy code is requested under the parent service type on every call,
            // including for edits.
            create.Code = Service.GetOrgNsiNextHierarchyCodeMunicipalService(ser.FieldValue1, ser.Guid);

            return create;
        }

        public override object GetDeleteData(string elementGuid)
        {
            var remove = new MunipalServiceRemovalData();
            remove.NsiObjectName = "MainMunicipalService";
            // The removal payload takes an array of GUIDs, but only the one passed in is sent.
            remove.Guid = new string[] { elementGuid };
            return remove;
        }
        public override object GetRecoverData(string elementGuid)
        {
            var recover = new MunipalServiceRecoverData();
            recover.NsiObjectName = "MainMunicipalService";
            recover.Guid = elementGuid;
            return recover;
        }

        /// <summary>
        /// Always inserts a new row. SaveToDB in the base class clears the table first, so rows are
        /// not updated in place. INACTIVE and DELETED are both written as not actual; any other
        /// status leaves that column unset.
        /// </summary>
        internal override void SaveToDB()
        {
            DBRow row = Set.NewRow("MKDSERVICESTYPE", true);

            switch (Status)
            {
                case NsiStatus.ACTIVE:
                    row["MKDSERVICESTYPE_ISACTUAL", DBRowFieldMode.OldValue] = BoolToString(true);
                    break;
                case NsiStatus.DELETED:
                    row["MKDSERVICESTYPE_ISACTUAL", DBRowFieldMode.OldValue] = BoolToString(false);
                    break;
                case NsiStatus.INACTIVE:
                    row["MKDSERVICESTYPE_ISACTUAL", DBRowFieldMode.OldValue] = BoolToString(false);
                    break;
            }

            row["MKDSERVICESTYPE_NAME", DBRowFieldMode.OldValue] = ServiceName;
            row["MKDSERVICESTYPE_SERVICES", DBRowFieldMode.OldValue] = ServiceType;
            row["MKDSERVICESTYPE_COMMON", DBRowFieldMode.OldValue] = BoolToString(ServiceProvidedOnHouseNeeds);
            row["MKDSERVICESTYPE_SELF", DBRowFieldMode.OldValue] = BoolToString(SeflProduced);
            row["MKDSERVICESTYPE_ORDEROUT", DBRowFieldMode.OldValue] = BoolToString(OrderOut);
            row["MKDSERVICESTYPE_ORDER", DBRowFieldMode.OldValue] = Order;
            row["MKDSERVICESTYPE_OKEI", DBRowFieldMode.OldValue] = OKEI;

            foreach (var item in ResourceTypes)
            {
                // One child row is created per resource name, keyed by the ID of the row created
                // above, so the parent row must exist first.
                Set.NewRow("MKDSERVICESRESOURCE",
                    "MKDSERVICESTYPE_ID", row["MKDSERVICESTYPE_ID", DBRowFieldMode.OldValue],
                    "MKDSERVICESTYPE_RESOURCE", item);
            }
        }
    }
}
