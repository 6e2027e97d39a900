/*
 * Synchronizes one house's metering devices between the local database and the GIS housing portal.
 * Devices are loaded either from the house's MKDSERVICEINPUTS rows (FillFromDB) or from the portal
 * export (FillFromApi). Each device builds its own create or update payload, and this class
 * batches them into one import request per house. The sync path exports the house's portal
 * devices, matches local devices to them by device number using ordinal comparison, and sends
 * creates and updates together. A device whose replacement device is itself still waiting for
 * creation is sent once, then updated again after a fresh export. HomeFIAS must be set before any
 * export or import, because it is the only house key these requests use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    /// <summary>
    /// Holds a house's device list, and the import and export logic that works on the whole list at
    /// once.
    /// </summary>
    public class DataMeteringDeviceBase : DataBase
    {
        /// <summary>
        /// Builds the object from a database row; FillFromDB requires that row.
        /// </summary>
        public DataMeteringDeviceBase(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
        public DataMeteringDeviceBase(ProfileDataHelper dataHelper) : base(dataHelper, true) { }
        /// <summary>
        /// Null until FillFromDB or FillFromApi fills it. FillFromApi resets it to an empty list
        /// before reading the portal.
        /// </summary>
        public List<DataMeteringDevice> Devices { get; set; }
        public DateTime? ArchiveDateFrom { get; set; }
        public DateTime? ArchiveDateTo { get; set; }
        public DateTime? CommissioningDateFrom { get; set; }
        public DateTime? CommissioningDateTo { get; set; }
        /// <summary>
        /// Только архивные записи = true (для exportMeteringDeviceData – в зависимости от параметра налиция квартиры в запросе. Группа файлов для получения записей: параметр «FIASHouseGuid» или «ApartmentHouseGuid» находится в теле запроса, параметр «IsArchive» - нет)         
        /// </summary>   
        public bool? SearchArchived { get; set; }
        /// <summary>
        /// Дата последнего изменения записи
        /// </summary>
        public DateTime? UpdateDateTime { get; set; }

        /// <summary>
        /// Loads the house FIAS GUID from the row and builds one device per MKDSERVICEINPUTS row
        /// with the same MKD_ID.
        /// </summary>
        public override void FillFromDB()
        {
            if (RowData == null)
            {
                throw new Exception("RowData не может быть null");
            }

            // The helper's HomeFIAS is set as well as this object's, so that other data objects
            // sharing the helper see the same house.
            DataHelper.HomeFIAS = GetDBValue<string>("HOME_FIAS");
            HomeFIAS = GetDBValue<string>("HOME_FIAS");

            var devRows = Client.set.GetRows("MKDSERVICEINPUTS", new object[] { "MKD_ID", MKD_ID });
            // Each device gets the house GUID directly, because device payloads are built without
            // reading the row again.
            Devices = devRows.Select(devRow => new DataMeteringDevice(DataHelper, devRow) { HomeFIAS = HomeFIAS }).ToList();
            SearchArchived = true;
        }

        public override void CreateOrUpdate()
        {
            CreateOrUpdate(Devices);           
        }

        /// <summary>
        /// If the house is not on the portal at all, every device goes to creation. Otherwise
        /// Update sends creates and updates, and returns the devices that must be updated a second
        /// time.
        /// </summary>
        private void CreateOrUpdate(List<DataMeteringDevice> devices)
        {
            // Only a house missing on the portal is treated as "nothing on the portal yet", and
            // every device goes to creation. Any other export error is thrown.
            var apiData = GetApiData(RowData);
            if (GisGkhApiClient.GetErrorMessage(apiData)?.ErrorCode != "INT002012") GisGkhApiClient.ThrowErrorIfExists(apiData);
            if (GisGkhApiClient.GetErrorMessage(apiData) != null)
            {
                Create(devices);
            }
            else
            {
                // The returned list holds devices whose replacement device exists locally but not
                // yet on the portal. The first import creates that replacement device.
                var devicesCreate = Update(apiData?.Items, devices);

                if(devicesCreate?.Count>0)
                {
                    // Exports again so that the newly created replacement devices have portal
                    // records. The second Update can then resolve ReplaceVersionGUID for the
                    // deferred devices. Its own return value is ignored.
                    apiData = GetApiData(RowData);
                    GisGkhApiClient.ThrowErrorIfExists(apiData);
                    Update(apiData?.Items, devicesCreate);
                }
            }
        }

        public override void Create()
        {
            Create(Devices);
        }

        /// <summary>
        /// Sends every given device as a creation in a single import request for the house. A null
        /// or empty list only logs a message.
        /// </summary>
        private void Create(List<DataMeteringDevice> devices)
        {
            Client.OnLog(String.Format("\tИмпортируем приборы учета"), true);
            if (devices?.Count > 0)
            {
                var createData = new importMeteringDeviceDataRequest
                {
                    FIASHouseGuid = HomeFIAS
                };

                var createDataMeteringDevices = new List<importMeteringDeviceDataRequestMeteringDevice>();
                foreach (var device in devices)
                {
                    createDataMeteringDevices.Add(device.GetCreateData());
                }

                createData.MeteringDevice = createDataMeteringDevices.ToArray();

                // A null response is logged as a failed import rather than thrown. A non-null
                // response is checked for errors.
                var import = Client.SendRequest(() => Service.importMeteringDeviceData(createData));
                if (import != null)
                {
                    GisGkhApiClient.ThrowErrorIfExists(import);
                    Client.OnLog(String.Format("\tИмпорт приборов учета прошел успешно"), true);
                }
                else
                {
                    Client.OnLog(String.Format("\tНе удалось произвести импорт приборов учета"), true);
                }
            }
            else { Client.OnLog(String.Format("\t\tПриборы учета не найдены"), true); }
        }
       
        public override void Update(object apiData)
        {
            Update(apiData, Devices);
        }

        /// <summary>
        /// Splits the devices against the portal export, builds one mixed create and update
        /// request, and returns the devices deferred until their replacement device exists on the
        /// portal. A null apiData throws.
        /// </summary>
        private List<DataMeteringDevice> Update(object apiData, List<DataMeteringDevice> devices)
        {
            Client.OnLog(String.Format("\tОбновляем данные по приборам учета"), true);
            if (apiData != null)
            {
                var updateOrCreateDataMeteringDevices = new List<importMeteringDeviceDataRequestMeteringDevice>();
                List<DataMeteringDevice> devicesForCancelArchival = new List<DataMeteringDevice>();
                List<DataMeteringDevice> notCreatedReplacementDevices = new List<DataMeteringDevice>();
                List<DataMeteringDevice> notCreatedOrUpdatedArchivalDevices = new List<DataMeteringDevice>();
                // If apiData is not an object array, apiDataItems is null. All devices then stay
                // in the create list and none are updated.
                var apiDataItems = (apiData as object[])?.Cast<exportMeteringDeviceDataResultType>().ToArray();
                List<DataMeteringDevice> devicesForCreate = devices;
                List<DataMeteringDevice> devicesForUpdate = new List<DataMeteringDevice>();
                if (apiDataItems != null && apiDataItems.Length > 0)
                {
                    // A device is created when no non-archival portal record carries its number.
                    // Example: a number with only an archival record on the portal is created
                    // again, while an active record blocks creation.
                    devicesForCreate = devices
                        .Where(
                            x => !apiDataItems.Any(y =>
                                string.CompareOrdinal(y.BasicChatacteristicts.MeteringDeviceNumber,
                                    x.MeteringDeviceNumber) == 0 &&
                                y.StatusRootDoc != exportMeteringDeviceDataResultTypeStatusRootDoc.Archival))
                        .ToList();
                    // A device is updated when any portal record has its number, archival or not.
                    // A device with only an archival record is therefore in both lists at this
                    // point.
                    devicesForUpdate = devices
                        .Where(
                            x => apiDataItems.Any(y =>
                                string.CompareOrdinal(y.BasicChatacteristicts.MeteringDeviceNumber,
                                    x.MeteringDeviceNumber) == 0)).ToList();
                }

                foreach (var device in devicesForUpdate)
                {
                    var apiDeviceData = apiDataItems.Where(y =>
                        string.CompareOrdinal(y.BasicChatacteristicts.MeteringDeviceNumber, device.MeteringDeviceNumber) == 0);
                    foreach (var y in apiDeviceData)
                    {
                        // An active record gives the version GUID the update payload needs.
                        if (y.StatusRootDoc != exportMeteringDeviceDataResultTypeStatusRootDoc.Archival)
                        {
                            device.VersionGUID = y.MeteringDeviceVersionGUID;
                            if (string.IsNullOrEmpty(device.ReplaceDeviceNumber) == false)
                            {
                                // The replaced device's version GUID is taken from the first
                                // portal record with that number, whatever its status.
                                device.ReplaceVersionGUID = apiDataItems
                                    .FirstOrDefault(x => string.CompareOrdinal(x.BasicChatacteristicts.MeteringDeviceNumber,
                                        device.ReplaceDeviceNumber) == 0)?.MeteringDeviceVersionGUID;
                                if (string.IsNullOrEmpty(device.ReplaceVersionGUID))
                                {
                                    // The check runs against the full Devices list, not the
                                    // current batch. A replacement device that is being uploaded
                                    // locally defers this device; one missing everywhere only
                                    // drops it with a log.
                                    if (Devices.Any(x => string.CompareOrdinal(x.MeteringDeviceNumber, device.ReplaceDeviceNumber) == 0))
                                    {
                                        devicesForCancelArchival.Add(device);
                                    }
                                    else
                                    {
                                        notCreatedReplacementDevices.Add(device);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An archival record blocks the update only when it is the device's
                            // single portal record. If there are two records, for example an
                            // archival one and an active one, the active record is used and the
                            // update proceeds.
                            if (apiDeviceData.Count() < 2)
                            {
                                notCreatedOrUpdatedArchivalDevices.Add(device);
                            }
                        }
                    }
                }

                // Deferred devices are left out of this request and returned to the caller.
                foreach (var device in devicesForCancelArchival)
                {
                    devicesForUpdate.Remove(device);
                }

                foreach (var device in notCreatedReplacementDevices)
                {
                    devicesForUpdate.Remove(device);
                    Client.OnLog("На сайте ГИС не найден ПУ № " + device.ReplaceDeviceNumber + ", который должен заменить ПУ № " + device.MeteringDeviceNumber + ". Вначале необходимо выгрузить данный ПУ на сайт", true);
                }

                // These devices are only removed from the update list. A device with a single
                // archival record is still in the create list and is sent as a new device.
                foreach (var device in notCreatedOrUpdatedArchivalDevices)
                {
                    devicesForUpdate.Remove(device);
                    Client.OnLog("ПУ № " + device.MeteringDeviceNumber + " имеет статус архивированого на сайте ГИС. Невозможно осуществить обновление данных по указанному ПУ", true);
                }

                //create
                if (devicesForCreate?.Count > 0)
                {
                    foreach (var device in devicesForCreate)
                    {
                        // Create payloads come first, so replacement devices are created in the
                        // same request that leaves their dependents deferred.
                        updateOrCreateDataMeteringDevices.Add(device.GetCreateData());
                    }
                }


                //update
                if (devicesForUpdate?.Count > 0)
                {
                    foreach (var device in devicesForUpdate)
                    {
                        updateOrCreateDataMeteringDevices.Add(device.GetUpdateData());
                    }
                }

                if (updateOrCreateDataMeteringDevices.Count > 0)
                {
                    var updateOrCreateData = new importMeteringDeviceDataRequest
                    {
                        FIASHouseGuid = HomeFIAS,
                        MeteringDevice = updateOrCreateDataMeteringDevices.ToArray()
                    };

                    // Creates and updates travel in one request keyed by the house FIAS GUID. A
                    // null response is not logged or thrown here.
                    var import = Client.SendRequest(() => Service.importMeteringDeviceData(updateOrCreateData));

                    if (import != null)
                    {
                        GisGkhApiClient.ThrowErrorIfExists(import);
                    }

                    // The success message is held back while deferred devices still await their
                    // second pass.
                    if(devicesForCancelArchival.Count == 0)
                    {
                        Client.OnLog(String.Format("\tОбновление приборов учета прошло успешно"), true);
                    }
                }
                else { Client.OnLog(String.Format("\tНе найдено приборов учета, требующих создания или обновления"), true); }
                return devicesForCancelArchival;
            }
            else
            {
                throw new Exception("apiData не может быть null");
            }
        }

        /// <summary>
        /// Rebuilds Devices from the portal export. A house that is missing on the portal leaves
        /// the list empty instead of failing.
        /// </summary>
        public override void FillFromApi()
        {
            Client.OnLog("Получаем с сайта ГИС информацию о приборах учета...", true);
            Devices = new List<DataMeteringDevice>();
            var apiData = GetApiData();

            var apiError = GisGkhApiClient.GetErrorMessage(apiData);
            if (apiError != null)
            {
                if (apiError.ErrorCode == "INT002012") //Информация по указанному дому не была найдена
                {
                    Client.OnLog(apiError.ToString(), true);
                    return;
                }
                GisGkhApiClient.ThrowErrorIfExists(apiData);
            }

            exportMeteringDeviceDataResultType[] apiDataItems = apiData.Items?.Cast<exportMeteringDeviceDataResultType>().ToArray();
            if (apiDataItems != null && apiDataItems.Length > 0)
            {
                var houseData = new DataHouse(DataHelper);
                var accountData = new DataAccountBase(DataHelper);

                int i = 1;
                // Only active portal records become devices. RowNumber counts them from 1 in
                // export order, skipping the others.
                foreach (exportMeteringDeviceDataResultType x in apiDataItems.Where(x => x.StatusRootDoc == exportMeteringDeviceDataResultTypeStatusRootDoc.Active).ToList())
                {
                    var device = new DataMeteringDevice(DataHelper, HomeFIAS, x, false);
                    // All devices share one house object and one account object, rather than each
                    // creating its own.
                    device.House = houseData;
                    device.AccountBase = accountData;
                    device.RowNumber = i;
                    device.FillFromApi(x, HomeFIAS);
                    Devices.Add(device);
                    i++;
                }
                Client.OnLog("Информация о приборах учета получена", true);
            }
            else
            {
                Client.OnLog("На сайте ГИС отстствует информация о приборах учета", true);
            }
        }

        /// <summary>
        /// Saves each device, optionally downloading its files, then commits the data set once for
        /// the whole batch. An empty or null list logs a message and does not commit.
        /// </summary>
        public void SaveToDB(bool downloadFiles)
        {
            Client.OnLog("Сохраняем информацию о приборах учета в базу данных...", true);
            if (Devices?.Count > 0)
            {
                foreach (var device in Devices)
                {
                    device.SaveToDB();
                    if(downloadFiles)
                    {
                        device.DownloadFiles();
                    }
                }
                Set.Save();
                Client.OnLog("Сохранение информации о приборах учета в базу данных завершено", true);
            }
            else
            {
                Client.OnLog("Не найдено ни одного прибора учета", true);
            }
        }

        public exportMeteringDeviceDataResult GetApiData()
        {
            return GetApiData(RowData);
        }

        private exportMeteringDeviceDataResult GetApiData(object rowData)
        {
            var apiData = Client.SendRequest(() => Service.exportMeteringDeviceData(GetExportParameters()));
            return apiData;
        }

        /// <summary>
        /// The export request pairs ItemsElementName with Items by index, so each choice name
        /// labels the value at the same position. Only the house FIAS GUID filter is added.
        /// </summary>
        internal exportMeteringDeviceDataRequest GetExportParameters()
        {
            var exportParameters = new exportMeteringDeviceDataRequest();

            var itemsElements = new List<ItemsChoiceType4>();
            var itemsData = new List<object>();

            itemsElements.Add(ItemsChoiceType4.FIASHouseGuid);
            itemsData.Add(HomeFIAS);

            exportParameters.ItemsElementName = itemsElements.ToArray();
            exportParameters.Items = itemsData.ToArray();
            
            return exportParameters;
        }
    }
}
