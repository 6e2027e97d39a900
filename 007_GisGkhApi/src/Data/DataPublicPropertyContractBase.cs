/*
 * Keeps a house's public property contracts (ДОИ) in step between the local database and the GIS
 * house management service. FillFromDB loads the house's contract rows. CreateOrUpdate first
 * fetches the voting protocols already registered on the site, then asks the service for contract
 * status by the house's FIAS GUID, and sends the contracts to either a full create or a split
 * create/update/annul import. The Protocols list is shared state: Create and Update match each
 * contract's local protocols against it by number and copy the site GUIDs. FillFromApi and
 * SaveToDB go the other way, downloading contracts from the site and writing them to the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DBSetExtension;
using GisGkhApi.HouseManagementService;
using FenveVik.Helpers;
using Object = System.Object;

namespace GisGkhApi.Data
{
    /// <summary>
    /// Holds one house's contracts and the site's protocols for that house; HomeFIAS identifies the
    /// house in every export request.
    /// </summary>
    public class DataPublicPropertyContractBase : DataBase
    {
        #region Свойства

        /// <summary>
        /// Дополнительные сведения о публичном договоре - договоре найма жилых помещений
        /// </summary>
        public List<DataPublicPropertyContract> Contracts { get; set; }

        /// <summary>
        /// Protocols registered on the site for this house, rebuilt by GetProtocolsFromApi; Create
        /// and Update look up protocol GUIDs here by number.
        /// </summary>
        public List<DataRentersMeetingProtocol> Protocols { get; set; }

        #endregion

        #region Конструкторы

        /// <summary>
        /// rowData is the source that GetDBValue reads in FillFromDB, so this constructor must be
        /// used before loading from the database.
        /// </summary>
        public DataPublicPropertyContractBase(ProfileDataHelper dataHelper, Object rowData)
            : base(dataHelper, rowData) { }

        public DataPublicPropertyContractBase(ProfileDataHelper dataHelper)
            : base(dataHelper, true) { }

        #endregion

        /// <summary>
        /// Заполняет объект из БД
        /// </summary>
        public override void FillFromDB()
        {
            // HOME_FIAS is read from RowData, so a missing row cannot be loaded.
            if (RowData == null)
                throw new Exception("RowData не может быть null");

            HomeFIAS = GetDBValue<string>("HOME_FIAS");

            // Each MKDPUBPROPCONTRACT row whose MKD_ID matches this house becomes a contract
            // stamped with the same HomeFIAS.
            var dbRows = Client.set.GetRows("MKDPUBPROPCONTRACT", "MKD_ID", MKD_ID);
            Contracts = dbRows.Select(ppContractRow => new DataPublicPropertyContract(DataHelper, ppContractRow) { HomeFIAS = HomeFIAS }).ToList();
        }

        /// <summary>
        /// Создает или обновляет объект
        /// </summary>
        public override void CreateOrUpdate()
        {
            // Must run before the create or update branch, because both rely on Protocols to
            // resolve protocol GUIDs; each contract also gets the same list as ApiProtocols.
            GetProtocolsFromApi();
            Contracts?.ForEach(x => x.ApiProtocols = Protocols);

            // The status request is filtered by HomeFIAS, which FillFromDB must have set.
            var apiData = GetApiData(RowData);
            var apiError = GisGkhApiClient.GetErrorMessage(apiData);
            if (apiError == null)
                Update(apiData?.Item, Contracts);
            else
            {
                // INT002012 is the only error code that sends all contracts to Create; any other
                // error aborts with the error text.
                if (apiError.ErrorCode == "INT002012")
                    Create(Contracts);
                else throw new Exception(apiError.ToString());
            }
        }

        private void GetProtocolsFromApi()
        {
            // Reset first so protocols from an earlier call never survive; on an API error the
            // list stays empty and the error is only logged, so every local protocol later counts
            // as unknown.
            Protocols = new List<DataRentersMeetingProtocol>();

            var apiData = Client.SendRequest(() => Service.exportVotingProtocolData(HomeFIAS));
            var apiError = GisGkhApiClient.GetErrorMessage(apiData);
            if (apiError == null)
            {
                // Each returned item is wrapped as a protocol with no database row; a null Items
                // array also leaves an empty list.
                var cachedProtocols = apiData?.Items?.Cast<exportVotingProtocolResultType>().ToArray();
                Protocols = cachedProtocols?.Select(protocol => new DataRentersMeetingProtocol(DataHelper, null, protocol))
                    ?.ToList() ?? new List<DataRentersMeetingProtocol>();
            }
            else Client.OnLog(apiError.ToString());
        }

        /// <summary>
        /// Создает объект
        /// </summary>
        public override void Create()
        {
            Create(Contracts);
        }

        /// <summary>
        /// Sends only contracts that still have at least one protocol known to the site, after
        /// copying site GUIDs onto matching local protocols.
        /// </summary>
        private void Create(List<DataPublicPropertyContract> contracts)
        {
            Client.OnLog($"\tИмпортируем ДОИ");
            if (contracts?.Count > 0)
            {
                var createData = new importPublicPropertyContractRequest();
                var createContracts = new List<importPublicPropertyContractRequestContract>();
                //Для тех протоколов, которых нет на сайте не добавляем договор
                foreach (var contract in contracts)
                {
                    var unknownProtocols = new List<DataRentersMeetingProtocol>();
                    foreach (var protocol in contract.RenterProtocols)
                    {
                        // Ordinal, case-sensitive comparison of protocol numbers; if the site
                        // lists the same number twice, the first one's GUIDs are used.
                        var apiProtocol = Protocols.Where(x => string.CompareOrdinal(x.Number, protocol.Number) == 0)
                            .FirstOrDefault();
                        if (apiProtocol != null)
                            protocol.GUIDs = apiProtocol.GUIDs;
                        else unknownProtocols.Add(protocol);
                    }
                    // Removal happens after the scan because changing RenterProtocols while
                    // enumerating it would throw.
                    foreach (var unknownProtocol in unknownProtocols)
                    {
                        Client.OnLog(
                            $"На сайте ГИС не найден протокол № {unknownProtocol.Number} (указан для ДОИ № {contract.Number}). " +
                            $"Указанный протокол не будет загружен с указанным ДОИ.");
                        contract.RenterProtocols.Remove(unknownProtocol);
                    }
                    // Example: a contract cites protocols 1 and 2 and the site has only 2;
                    // protocol 1 is logged and dropped, and the contract is sent with 2. If
                    // neither is on the site, the contract is skipped.
                    if (contract.RenterProtocols.Count > 0)
                    {
                        createContracts.Add(contract.GetCreateData());
                    }
                    else
                    {
                        Client.OnLog(
                            $"ДОИ № {contract.Number} не содержит ни одного протокола собраний. " +
                            $"Указанный ДОИ не будет загружен на сайт.");
                    }
                }

                // The request is sent even when every contract was skipped and the array is empty.
                createData.Contract = createContracts.ToArray();

                // A null result is logged, not thrown; a non-null one only has its top-level error
                // checked here, unlike Update, which also checks each item.
                var importResult = Client.SendRequest(() => Service.importPublicPropertyContract(createData));
                if (importResult != null)
                {
                    GisGkhApiClient.ThrowErrorIfExists(importResult);
                    Client.OnLog($"\tИмпорт ДОИ прошел успешно");
                }
                else Client.OnLog($"\tНе удалось произвести импорт ДОИ");
            }
            else Client.OnLog($"\t\tДОИ не найдены");
        }

        /// <summary>
        /// Обновляет объект по данным API
        /// </summary>
        public override void Update(Object apiData)
        {
            Update(apiData, Contracts);
        }

        /// <summary>
        /// Sorts contracts by comparing their numbers with the contracts the site already has, then
        /// sends creates, updates and annulments in one import.
        /// </summary>
        private void Update(Object apiData, List<DataPublicPropertyContract> contracts)
        {
            Client.OnLog($"\tОбновляем данные по ДОИ");
            if (contracts?.Count > 0)
            {
                if (apiData != null)
                {
                    // If Item is not a status result, apiItems is null and every contract is
                    // treated as new.
                    var itemData = apiData as exportStatusPublicPropertyContractResultType;
                    //Соответствие с полученным ТОИ в API
                    var apiItems = itemData?.PublicPropertyContract;
                    //Добаление договоров
                    var createContracts = new List<importPublicPropertyContractRequestContract>();
                    //Создание договоров
                    var creationItems = contracts;
                    //Обновление договоров
                    var updationItems = new List<DataPublicPropertyContract>();
                    //Аннулирование договоров
                    var annulmentItems = new List<DataPublicPropertyContract>();
                    //Договоры, для которых не найдется протоколов
                    var deleteItems = new List<DataPublicPropertyContract>();
                    //Обновляемые договоры, для которых не найдется протоколов
                    var removeItems = new List<DataPublicPropertyContract>();
                    // Example: locally A (new), B (marked Annulation), C; the site has B and C.
                    // Then A is created, C updated and B annulled. A local contract marked
                    // Annulation that is absent from the site falls into none of the lists.
                    if (apiItems != null && apiItems.Length > 0)
                    {
                        // Without this branch creationItems is the caller's contracts list itself,
                        // so the later removals of deleteItems also shrink that list, and
                        // Annulation contracts are then sent as creates.
                        creationItems =
                            contracts.Where(x =>
                                    apiItems.All(y => string.CompareOrdinal(y.ContractNumber, x.Number) != 0) &&
                                    x.ActionType != PublicPropertyActionTypes.Annulation).ToList();
                        updationItems =
                            contracts.Where(x =>
                                    apiItems.Any(y => string.CompareOrdinal(y.ContractNumber, x.Number) == 0) &&
                                    x.ActionType != PublicPropertyActionTypes.Annulation).ToList();
                        annulmentItems =
                            contracts.Where(x =>
                                    apiItems.Any(y => string.CompareOrdinal(y.ContractNumber, x.Number) == 0) &&
                                    x.ActionType == PublicPropertyActionTypes.Annulation).ToList();
                    }
                    //Для тех протоколов, которых нет на сайте не добавляем договор
                    foreach (var contract in creationItems)
                    {
                        var unknownProtocols = new List<DataRentersMeetingProtocol>();
                        foreach (var protocol in contract.RenterProtocols)
                        {
                            var apiProtocol = Protocols.Where(x => string.CompareOrdinal(x.Number, protocol.Number) == 0)
                                .FirstOrDefault();
                            if (apiProtocol != null)
                                protocol.GUIDs = apiProtocol.GUIDs;
                            else unknownProtocols.Add(protocol);
                        }
                        foreach (var unknownProtocol in unknownProtocols)
                        {
                            Client.OnLog(
                                $"На сайте ГИС не найден протокол № {unknownProtocol.Number} (указан для ДОИ № {contract.Number}). " +
                                $"Указанный протокол не будет загружен с указанным ДОИ.");
                            contract.RenterProtocols.Remove(unknownProtocol);
                        }
                        if (contract.RenterProtocols.Count == 0)
                            deleteItems.Add(contract);
                    }

                    // Contracts left with no known protocol are dropped from the create batch
                    // after the scan, not during it.
                    foreach (var deleteItem in deleteItems)
                        creationItems.Remove(deleteItem);

                    foreach (var contract in updationItems)
                    {
                        // First cannot fail here because updationItems holds only contracts whose
                        // number matched a site contract.
                        var propertyContract =
                            apiItems.First(x => string.CompareOrdinal(x.ContractNumber, contract.Number) == 0);
                        // The contract is refreshed from the site's record before its protocols
                        // are matched against Protocols.
                        contract.FillFromApi(propertyContract, HomeFIAS);
                        //Все протоколы из ДОИ игрушки проверить наличие одинаковых в игрушке и удалить,
                        //а одинаковые заменить GUID, равным GUID протоколу игрушки
                        var unknownProtocols = new List<DataRentersMeetingProtocol>();
                        foreach (var protocol in contract.RenterProtocols)
                        {
                            var apiProtocol = Protocols.Where(x => string.CompareOrdinal(x.Number, protocol.Number) == 0)
                                .FirstOrDefault();
                            if (apiProtocol != null)
                                protocol.GUIDs = apiProtocol.GUIDs;
                            else unknownProtocols.Add(protocol);
                            //Подгрузить вложения протоколов собраний
                            protocol.ReloadAttachments();
                        }
                        foreach (var unknownProtocol in unknownProtocols)
                        {
                            Client.OnLog(
                                $"На сайте ГИС не найден протокол № {unknownProtocol.Number} (указан для ДОИ № {contract.Number}). " +
                                $"Указанный протокол не будет загружен с указанным ДОИ.");
                            contract.RenterProtocols.Remove(unknownProtocol);
                        }
                        // An update contract with no known protocol is neither updated nor
                        // annulled; it is just left out of the request.
                        if (contract.RenterProtocols.Count == 0)
                            removeItems.Add(contract);
                        //Подгрузить вложения протоколов собраний
                        contract.ReloadAttachments();
                    }

                    foreach (var removeItem in removeItems)
                        updationItems.Remove(removeItem);

                    // Create, update and annulment entries go into a single array in that order,
                    // so all three travel in one request.
                    if (creationItems?.Count > 0)
                    {
                        foreach (var contract in creationItems)
                            createContracts.Add(contract.GetCreateData());
                    }

                    if (updationItems?.Count > 0)
                    {
                        foreach (var contract in updationItems)
                            createContracts.Add(contract.GetUpdateData());
                    }

                    if (annulmentItems?.Count > 0)
                    {
                        foreach (var contract in annulmentItems)
                            createContracts.Add(contract.GetAnnulmentData());
                    }

                    if (createContracts.Count > 0)
                    {
                        var updateOrCreateData = new importPublicPropertyContractRequest
                        {
                            Contract = createContracts.ToArray()
                        };

                        var importResult = Client.SendRequest(() => Service.importPublicPropertyContract(updateOrCreateData));
                        if (importResult != null)
                        {
                            GisGkhApiClient.ThrowErrorIfExists(importResult);
                            // Each per-contract result is checked as well, so the first failed
                            // contract throws after the others were already submitted.
                            foreach (var item in importResult.Items)
                                GisGkhApiClient.ThrowErrorIfExists(item);
                            Client.OnLog($"\tОбновление ДОИ прошло успешно");
                        }
                        else Client.OnLog($"\tНе удалось произвести обновление ДОИ");
                    }
                    else Client.OnLog($"\t\tОтсутствуют ДОИ для обновления");
                }
                else throw new Exception("apiData не может быть null");
            }
            else Client.OnLog($"\t\tДОИ не найдены");
        }

        /// <summary>
        /// Заполняет объект из XML
        /// </summary>
        public override void FillFromApi()
        {
            // Replaces Contracts with what the site reports, so earlier database-loaded contracts
            // are discarded.
            Client.OnLog("Получаем с сайта ГИС информацию о ДОИ...");
            Contracts = new List<DataPublicPropertyContract>();

            var apiData = GetApiData();
            var apiError = GisGkhApiClient.GetErrorMessage(apiData);
            if (apiError != null)
            {
                // INT002012 ends the call with an empty Contracts list after logging; any other
                // error throws through ThrowErrorIfExists.
                if (apiError.ErrorCode == "INT002012")
                {
                    Client.OnLog(apiError.ToString());
                    return;
                }
                GisGkhApiClient.ThrowErrorIfExists(apiData);
            }

            var apiDataResult = apiData.Item as exportStatusPublicPropertyContractResultType;
            var apiContracts = apiDataResult?.PublicPropertyContract;
            if (apiContracts != null && apiContracts.Length > 0)
            {
                foreach (var apiContract in apiContracts)
                    Contracts.Add(new DataPublicPropertyContract(DataHelper, HomeFIAS, apiContract));
                Client.OnLog("Информация о ДОИ получена");
            }
            else Client.OnLog("На сайте ГИС отстствует информация о ДОИ");
        }

        /// <summary>
        /// Сохраняет информацию о ДОИ в БД
        /// </summary>
        public void SaveToDB(bool downloadFiles)
        {
            Client.OnLog("Сохраняем информацию о ДОИ в базу данных...");
            if (Contracts?.Count > 0)
            {
                // Contracts get consecutive RowNumber values starting at 7, in list order: 7, 8, 9
                // and so on.
                int rowNum = 7;
                foreach (var contract in Contracts)
                {
                    contract.RowNumber = rowNum++;
                    contract.SaveToDB();
                    // Files are downloaded per contract right after that contract is saved, so a
                    // failure stops the remaining contracts.
                    if (downloadFiles)
                        contract.DownloadFiles();
                }

                Client.OnLog($"Сохранение ДОИ в базу данных завершено");
            }
            else Client.OnLog($"Не найдено ни одного ДОИ");
        }

        /// <summary>
        /// Получает данные о ДОИ из API
        /// </summary>
        public exportStatusPublicPropertyContractResult GetApiData()
        {
            return GetApiData(RowData);
        }

        private exportStatusPublicPropertyContractResult GetApiData(Object rowData)
        {
            return Client.SendRequest(() =>
            {
                var exportParams = GetExportParameters();
                return Service.exportStatusPublicPropertyContract(exportParams);
            });
        }

        /// <summary>
        /// Получает данные о ДОИ из API
        /// </summary>
        public static exportStatusPublicPropertyContractResult GetApiData(ProfileDataHelper dataHelper)
        {
            // Reads the FIAS GUID from the helper's home row, which must be a DataRowView with a
            // HOME_FIAS column, so it works without an instance.
            string homeFIAS = ((DataRowView)dataHelper.HomeRow)["HOME_FIAS"].ToString();
            return dataHelper.Client.SendRequest(() =>
            {
                var exportParams = GetExportParameters(homeFIAS);
                return dataHelper.Client.service.exportStatusPublicPropertyContract(exportParams);
            });
        }

        private exportStatusPublicPropertyContractRequest GetExportParameters()
        {
            return GetExportParameters(HomeFIAS);
        }

        /// <summary>
        /// Items and ItemsElementName are parallel arrays: the single value at index 0 is tagged as
        /// FIASHouseGuid, so the service reads homeFIAS as the house GUID.
        /// </summary>
        private static exportStatusPublicPropertyContractRequest GetExportParameters(string homeFIAS)
        {
            exportStatusPublicPropertyContractRequest exportData = new exportStatusPublicPropertyContractRequest();

            List<object> items = new List<object>();
            items.Add(homeFIAS);

            List<ItemsChoiceType9> itemsElementName = new List<ItemsChoiceType9>();
            itemsElementName.Add(ItemsChoiceType9.FIASHouseGuid);

            exportData.Items = items.ToArray();
            exportData.ItemsElementName = itemsElementName.ToArray();
            return exportData;
        }
    }
}
