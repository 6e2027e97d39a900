/*
 * Works on one house at a time against a remote housing service. It looks up organisations in the
 * registry, and it places, edits, approves, prolongs, terminates and annuls management contracts
 * and charters, uploading and downloading their files. It also moves accounts and payment
 * documents between the service and the local DBSet. Field values come from Get<T>, which asks the
 * client to resolve a template such as "HOME.HOME_FIAS" for MKD_ID and Tag and then shapes the
 * value in PrepareValue. Most write methods first export the current contract or charter version
 * and stop with a log message when none is found. The client, its service proxy, settings, set and
 * NSI helper are copied in the constructor and shared by every method.
 */
using GisGkhApi.Data;
using GisGkhApi.Data.Works;
using GisGkhApi.HouseManagementService;
using FenveVik;
using System.ComponentModel;
using System.Reflection;
using FenveVik.Export;
using DBSetExtension;
using System.Text;
using DBData = FenveVik.DBSetExtension.DBData;

namespace GisGkhApi
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.IO;

    /// <summary>
    /// State is split between references copied from the client in the constructor and per-house
    /// properties (MKD_ID, Tag, HomeRow, HomeFIAS) that the caller sets before calling the house
    /// methods; HomeRow is cast to DataRowView by several methods, so it must hold one there.
    /// </summary>
    public class ProfileDataHelper
    {
        /// <summary>
        /// Same DBSet instance as client.set; rows created here are written by the set.Save calls
        /// in ExportAccountsData, ExportPaymentDocumentData and ExportContracts.
        /// </summary>
        private DBSetExtension.DBSet set;
        /// <summary>
        /// Static and shared by every instance; filled once by the static constructor with the
        /// pairs that the enum overload of Get&lt;T&gt; looks up through rel.Get&lt;T&gt;.
        /// </summary>
        private static Relation rel;

        public DBSetExtension.DBSet Set => this.set;

        /// <summary>
        /// Source of the service proxy, settings, set and NSI helper; also used for logging,
        /// sending requests, uploads and template reading.
        /// </summary>
        private GisGkhApiClient client;

        public GisGkhApiClient Client => this.client;

        /// <summary>
        /// Service proxy copied from client.service; every export and import request in this class
        /// is built as a lambda over it and handed to client.SendRequest.
        /// </summary>
        private ServiceHelper service;
        /// <summary>
        /// Settings copied from the client; only Charter, Contract and TimeZone are read here,
        /// choosing whether placement runs and which time zone name GetOlsonTZ looks up.
        /// </summary>
        private GisGkhExportSetting setting;

        /// <summary>
        /// Taken from the client; its GetNsi is called with a number and a name to build the nsiRef
        /// values placed in requests, and GetNsiValue is used when reading identity documents.
        /// </summary>
        public NsiHelper nsiHelper;

        /// <summary>
        /// Passed to client.OnReadTemplate by every Get&lt;T&gt; call, and written as the MKD_ID of
        /// the MKDMANAGEFIRM and MKDSERVICES rows created in ExportContracts.
        /// </summary>
        public long? MKD_ID { get; set; }
        public string MKDFolderName { get; set; }

        /// <summary>
        /// Opaque context handed unchanged to client.OnReadTemplate with each template.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Set from HomeRow's HOME_FIAS by the work-list and work-plan methods before they build
        /// their data objects.
        /// </summary>
        public string HomeFIAS { get; set; }

        /// <summary>
        /// Cast to DataRowView wherever HOME_FIAS or HOME_ID is read directly, and passed as-is to
        /// the file-path helpers and the Data classes.
        /// </summary>
        public object HomeRow { get; set; }

        public GisGkhFilePathHelperObsolete FileHelper { get; internal set; }

        /// <summary>
        /// Runs InitializeRelations once, before the class is first used, so rel is filled before
        /// any instance calls Get&lt;T&gt; with an enum name.
        /// </summary>
        static ProfileDataHelper()
        {
            InitializeRelations();
        }

        /// <summary>
        /// Copies the client's service, settings, DBSet and NSI helper into fields; later methods
        /// use these copies, so the client must have them ready when the helper is built.
        /// </summary>
        public ProfileDataHelper(GisGkhApiClient client)
        {
            this.client = client;
            service = client.service;
            setting = client.Setting;
            set = client.set;
            nsiHelper = client.nsiHelper;
        }

        /// <summary>
        /// Resolved on each access through Get, so it follows whatever MKD_ID and Tag are set at
        /// that moment.
        /// </summary>
        public string HomeAddress => this.Get<string>("HOME.HOME_ADDRESS");

        /// <summary>
        /// Searches the organisation registry for a registered organisation by OGRN; the response
        /// goes through ThrowErrorIfExists before GetItem reads the result item.
        /// </summary>
        public RegOrgCommonService.exportOrgRegistryResultType ExportOrganizationRegistry(string ogrn)
        {
            RegOrgCommonService.exportOrgRegistryResult result = service.exportOrgRegistry(new RegOrgCommonService.exportOrgRegistryRequest
            {
                SearchCriteria = new RegOrgCommonService.exportOrgRegistryRequestSearchCriteria[]
                {
                    new RegOrgCommonService.exportOrgRegistryRequestSearchCriteria
                    {
                        // isRegisteredSpecified must accompany isRegistered for the flag to be
                        // serialised; Items and ItemsElementName are parallel arrays, so the
                        // single value is tagged as OGRN.
                        isRegistered = true,
                        isRegisteredSpecified = true,
                        Items = new[] { ogrn },
                        ItemsElementName = new[]
                        {
                            RegOrgCommonService.ItemsChoiceType3.OGRN
                        },
                    }
                }
            });

            GisGkhApiClient.ThrowErrorIfExists(result);
            return GisGkhApiClient.GetItem<RegOrgCommonService.exportOrgRegistryResultType>(result);
        }

        /// <summary>
        /// Same registry search as ExportOrganizationRegistry, with the single criterion tagged
        /// OGRNIP instead of OGRN.
        /// </summary>
        public RegOrgCommonService.exportOrgRegistryResultType ExportOrganizationRegistryByORGNIP(string ogrnip)
        {
            RegOrgCommonService.exportOrgRegistryResult result = service.exportOrgRegistry(new RegOrgCommonService.exportOrgRegistryRequest
            {
                SearchCriteria = new RegOrgCommonService.exportOrgRegistryRequestSearchCriteria[]
                {
                    new RegOrgCommonService.exportOrgRegistryRequestSearchCriteria
                    {
                        isRegistered = true,
                        isRegisteredSpecified = true,
                        Items = new[] { ogrnip },
                        ItemsElementName = new[]
                        {
                            RegOrgCommonService.ItemsChoiceType3.OGRNIP
                        },
                    }
                }
            });

            GisGkhApiClient.ThrowErrorIfExists(result);
            return GisGkhApiClient.GetItem<RegOrgCommonService.exportOrgRegistryResultType>(result);
        }

        /// <summary>
        /// Same registry search keyed by an organisation version GUID; ExportAccountsData uses it
        /// to read KPP and OGRN of organisation payers.
        /// </summary>
        public RegOrgCommonService.exportOrgRegistryResultType ExportOrganizationRegistryByVersion(string orgVersionGUID)
        {
            RegOrgCommonService.exportOrgRegistryResult result = service.exportOrgRegistry(new RegOrgCommonService.exportOrgRegistryRequest
            {
                SearchCriteria = new RegOrgCommonService.exportOrgRegistryRequestSearchCriteria[]
                {
                    new RegOrgCommonService.exportOrgRegistryRequestSearchCriteria
                    {
                        isRegistered = true,
                        isRegisteredSpecified = true,
                        Items = new[] { orgVersionGUID },
                        ItemsElementName = new[]
                        {
                            RegOrgCommonService.ItemsChoiceType3.orgVersionGUID
                        },
                    }
                }
            });
            GisGkhApiClient.ThrowErrorIfExists(result);
            return GisGkhApiClient.GetItem<RegOrgCommonService.exportOrgRegistryResultType>(result);
        }

        /// <summary>
        /// Same registry search keyed by the organisation root entity GUID.
        /// </summary>
        public RegOrgCommonService.exportOrgRegistryResultType ExportOrganizationRegistryByOrgRootEntityGUID(string orgRootEntityGUID)
        {
            RegOrgCommonService.exportOrgRegistryResult result = service.exportOrgRegistry(new RegOrgCommonService.exportOrgRegistryRequest
            {
                SearchCriteria = new RegOrgCommonService.exportOrgRegistryRequestSearchCriteria[]
                {
                    new RegOrgCommonService.exportOrgRegistryRequestSearchCriteria
                    {
                        isRegistered = true,
                        isRegisteredSpecified = true,
                        Items = new[] { orgRootEntityGUID },
                        ItemsElementName = new[]
                        {
                            RegOrgCommonService.ItemsChoiceType3.orgRootEntityGUID
                        },
                    }
                }
            });
            GisGkhApiClient.ThrowErrorIfExists(result);
            return GisGkhApiClient.GetItem<RegOrgCommonService.exportOrgRegistryResultType>(result);
        }

        /// <summary>
        /// Returns the orgPPAGUID of the organisation found by OGRN; the null-conditional gives
        /// null when GetItem returns no item.
        /// </summary>
        public string ExportOrganizationRegistryPPAGUID(string ogrn)
        {
            return this.ExportOrganizationRegistry(ogrn)?.orgPPAGUID;
        }

        /// <summary>
        /// Returns the orgRootEntityGUID of the organisation found by OGRN, or null when no item
        /// comes back.
        /// </summary>
        public string ExportOrganizationRegistryRootEntityGUID(string ogrn)
        {
            return this.ExportOrganizationRegistry(ogrn)?.orgRootEntityGUID;
        }

        /// <summary>
        /// Places a charter for the house unless one already exists. An existing approved charter
        /// only logs; any other existing one goes to ApprovalContract. Otherwise, when settings
        /// select PlacingCharter, it uploads the charter and owners' protocol files, builds the
        /// charter with dates, date details and services, and sends importCharterData.
        /// </summary>
        public void PlacingCharterAndHouse(GisGkhFilePathHelperObsolete fileHelper)
        {
            // HOME.HOME_ID is the key used for both the HOME and MKD rows; this local shadows the
            // MKD_ID property.
            Int64 MKD_ID = this.Get<Int64>("HOME.HOME_ID");

            var rowHome = set.GetRow("HOME", "HOME_ID", MKD_ID);
            var rowMKD = set.GetRow("MKD", "HOME_ID", MKD_ID);
            // GetRowOrNew is used for the firm row, and all three rows are added to the set before
            // any MKDMANAGEFIRM template is read below.
            var rowMKDManageFirm = set.GetRowOrNew("MKDMANAGEFIRM", "MKD_ID", rowMKD["MKD_ID"]);
            set.AddRows(rowHome, true);
            set.AddRows(rowMKD, true);
            set.AddRows(rowMKDManageFirm, true);

            // GetExportCharterData skips annulled and terminated charters, so null here means
            // there is no charter to reuse and placement goes ahead.
            var exportedCAChData = GetExportCharterData();

            if (exportedCAChData != null)
            {
                // An approved charter ends the method; every other status is passed to
                // ApprovalContract and the placing steps are skipped.
                if (exportedCAChData.CharterStatus == CharterStatus.Approved)
                {
                    client.OnLog("Устав уже создан и утвержден в статусе \"Действующий\".");
                    return;
                }
                client.OnLog("Устав уже создан. Переводим в статус Утвержден!");
                // Утверждение договора
                this.ApprovalContract();
                return;
            }

            string homeFIAS = Get<string>("HOME.HOME_FIAS");

            // An empty FIAS stops with an exception before any folder or upload work, since the
            // contract object is keyed by it.
            if (string.IsNullOrEmpty(homeFIAS)) throw new Exception("Не указан номер ФИАС!");

            // With any other Charter setting, only the closing log message is written.
            if (setting.Charter == GisGkhExportSetting.CharterActionKind.PlacingCharter)
            {
                client.OnLog("  Обработка устава...");

                string charterGuid;
                ImportResult result;
                {
                    client.OnLog("    Размещение устава...");

                    importCharterRequestPlacingCharter placingCharter = new importCharterRequestPlacingCharter();
                    AttachmentType[] uploadCharterAttachments = null;
                    AttachmentType[] uploadOkAttachments = null;

                    // Both folders are created when missing, so a fresh empty folder leads to the
                    // exception below that names the path where the files are expected.
                    string charterPath = fileHelper.GetMKDManageCharterPath(HomeRow);
                    string okPath = fileHelper.GetMKDOwnersProtocolPath(HomeRow);

                    fileHelper.CreateFolders(new List<dynamic> { HomeRow});
                    string[] charterFileNames = null;
                    string[] okFileNames = null;
                    if (System.IO.Directory.Exists(charterPath))
                    {
                        charterFileNames = System.IO.Directory.GetFiles(charterPath);
                    }
                    else
                    {
						Directory.CreateDirectory(charterPath);
						charterFileNames = System.IO.Directory.GetFiles(charterPath);
					}

					if (System.IO.Directory.Exists(okPath))
					{
						okFileNames = System.IO.Directory.GetFiles(okPath);
					}
					else
					{
						Directory.CreateDirectory(okPath);
						okFileNames = System.IO.Directory.GetFiles(okPath);
					}
					// At least one charter file and one owners' protocol file are required; either
					// folder being empty throws before anything is uploaded.
					if (charterFileNames.Length == 0) throw new System.Exception(string.Format("Отсутствует файл устава. По пути: {0}", charterPath));
                    if (okFileNames.Length == 0) throw new System.Exception(string.Format("Отсутствует файл протокола собрания собствеников. По пути: {0}", okPath));

                    {
                        // Each file is uploaded separately to the agreements file service; the
                        // returned attachments keep the order of Directory.GetFiles.
                        uploadCharterAttachments = new AttachmentType[charterFileNames.Length];
                        for (int i = 0; i < charterFileNames.Length; i++)
                        {
                            uploadCharterAttachments[i] = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, charterFileNames[i]);
                        }
                    }

                    {
                        uploadOkAttachments = new AttachmentType[okFileNames.Length];
                        for (int i = 0; i < okFileNames.Length; i++)
                        {
                            uploadOkAttachments[i] = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, okFileNames[i]);
                        }
                    }

                    // Date comes from the firm's registration date; DateDetails is built from the
                    // firm's day fields by CharterCreateDateDetails.
                    placingCharter.Date = this.Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEREGISTRATION");
                    placingCharter.DateDetails = this.CharterCreateDateDetails();
                    placingCharter.MeetingProtocol = new CharterTypeMeetingProtocol();

                    // MeetingProtocol.Items is an object array, so the uploaded protocol
                    // attachments are gathered in a dynamic list and converted with ToArray.
                    List<dynamic> meets = new List<dynamic>();
                    if (uploadOkAttachments != null)
                    {
                        for (int i = 0; i < uploadOkAttachments.Length; i++)
                        {
                            meets.Add(uploadOkAttachments[i]);
                        }
                    }
                    placingCharter.MeetingProtocol.Items = meets.ToArray();

                    importCharterRequestPlacingCharterContractObject contractObject = new importCharterRequestPlacingCharterContractObject();
                    contractObject.FIASHouseGuid = homeFIAS;
                    // The contract object gets its own TransportGUID, separate from the one on the
                    // outer request.
                    contractObject.TransportGUID = ServiceHelper.GenerateGUID();
                    contractObject.StartDate = Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEMNGSTARTGIS");
                    contractObject.EndDate = Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEMANAGEEND");
                    // EndDateSpecified is set so that EndDate is serialised with the object.
                    contractObject.EndDateSpecified = true;
                    contractObject.BaseMService = new BaseServiceCharterType() { Item = true };

                    List<importCharterRequestPlacingCharterContractObjectHouseService> houseServices = new List<importCharterRequestPlacingCharterContractObjectHouseService>();
                    List<importCharterRequestPlacingCharterContractObjectAddService> doServices = new List<importCharterRequestPlacingCharterContractObjectAddService>();
                    // Each MKDSERVICES row of the house becomes one service: rows with an
                    // MKDADDSERVICESTYPE_ID become additional services, the rest house services.
                    // With no rows, AddService and HouseService are left unset.
                    var services = set.GetRows("MKDSERVICES", "MKD_ID", rowMKD["MKD_ID"]);
                    if (services.Count > 0)
                    {
                        foreach (var mkdService in services)
                        {
                            if (!DBData.IsEmpty(mkdService["MKDADDSERVICESTYPE_ID"]))
                            {
                                var service = new importCharterRequestPlacingCharterContractObjectAddService();
                                service.BaseServiceCharter = new BaseServiceCharterType { Item = true };
                                service.StartDate = Convert.ToDateTime(mkdService["MKDSERVICES_STARTDATE"]);
                                service.EndDate = Convert.ToDateTime(mkdService["MKDSERVICES_ENDDATE"]);
                                // The additional type row is found by matching the service's
                                // MKDSERVICESTYPE_NAME against MKDADDSERVICESTYPE_NAME, not by the
                                // ID checked above; no match throws, after the files have already
                                // been uploaded.
                                var addServiceType = set.GetRow("MKDADDSERVICESTYPE", "MKDADDSERVICESTYPE_NAME",  mkdService["MKDSERVICESTYPE_NAME"]);
                                if (addServiceType != null)
                                {
                                    service.ServiceType = this.nsiHelper.GetNsi<nsiRef>(1, addServiceType["MKDADDSERVICESTYPE_NAME"].ToString());
                                }
                                else
                                {
                                    throw new Exception("Не найдена соотвесвующая дополнительная услуга для управляемого объекта.");
                                }
                                doServices.Add(service);
                            }
                            else
                            {
                                var service = new importCharterRequestPlacingCharterContractObjectHouseService();
                                service.BaseServiceCharter = new BaseServiceCharterType { Item = true };
                                service.StartDate = Convert.ToDateTime(mkdService["MKDSERVICES_STARTDATE"]);
                                service.EndDate = Convert.ToDateTime(mkdService["MKDSERVICES_ENDDATE"]);
                                // House services pass number 3 and the service type name to
                                // GetNsi, while additional services above pass number 1 and the
                                // additional type name.
                                service.ServiceType = this.nsiHelper.GetNsi<nsiRef>(3, mkdService["MKDSERVICESTYPE_NAME"].ToString());
                                houseServices.Add(service);
                            }
                        }
                        contractObject.AddService = doServices.ToArray();
                        contractObject.HouseService = houseServices.ToArray();
                    }
                    placingCharter.ContractObject = new importCharterRequestPlacingCharterContractObject[] { contractObject };
                    placingCharter.AttachmentCharter = uploadCharterAttachments;

                    // The request is built inside the lambda handed to client.SendRequest;
                    // placingCharter is captured fully built, and the outer request gets a new
                    // TransportGUID.
                    result = client.SendRequest<ImportResult>(() =>
                    {
                        return service.importCharterData(new importCharterRequest
                        {
                            Item = placingCharter,
                            TransportGUID = ServiceHelper.GenerateGUID()
                        });
                    });
                }
                GisGkhApiClient.ThrowErrorIfExists(result);
                // ThrowErrorIfExists runs before GetItem reads the common result; the returned
                // GUID is only written to the log.
                charterGuid = GisGkhApiClient.GetItem<ImportResultCommonResult>(result).GUID;
                client.OnLog("      GUID устава: " + charterGuid, false);

                client.OnLog("    Утверждение договора...");
            }

            client.OnLog("  Обработка данных МКД...");
        }

        /// <summary>
        /// Terminates the current charter version with the reason and date read from the
        /// MKDMANAGEFIRM fields; no files are attached. Without a current charter it only logs and
        /// returns.
        /// </summary>
        public void TerminateCharter()
        {
            var exportedCAChData = this.GetExportCharterData();
            if (exportedCAChData == null)
            {
                client.OnLog("Не найден действующий устав! Попробуйте его создать!");
                return;
            }

            client.OnLog("GUID Устава: " + exportedCAChData.CharterVersionGUID, false);
            importCharterRequestTerminateCharter importCharterRequest = new importCharterRequestTerminateCharter();
            importCharterRequest.CharterVersionGUID = exportedCAChData.CharterVersionGUID;
            // The reason is sent as plain text here, whereas TerminateContract turns it into an
            // nsiRef and attaches files.
            importCharterRequest.Reason = this.Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_TERMINATEREASON");
            importCharterRequest.Terminate = this.Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_TERMINATEDATE");

            ImportResult result = client.SendRequest<ImportResult>(() =>
            {
                return service.importCharterData(
                    new importCharterRequest
                    {
                        Item = importCharterRequest,
                        TransportGUID = ServiceHelper.GenerateGUID()
                    });
            });
            GisGkhApiClient.ThrowErrorIfExists(result);
            client.OnLog(String.Format("Расторжение устава прошло успешно: {0}", Get<string>("HOME.HOME_ADDRESS")));
        }

        /// <summary>
        /// Prolongs the current charter version by sending RollOver = true with its version GUID;
        /// without a current charter it only logs and returns.
        /// </summary>
        public void RollOverCharter()
        {
            var exportedCAChData = this.GetExportCharterData();
            if (exportedCAChData == null)
            {
                client.OnLog("Не найден действующий устав! Попробуйте его создать!");
                return;
            }

            client.OnLog("GUID Устава: " + exportedCAChData.CharterVersionGUID, false);
            importCharterRequestRollOverCharter rolloverCharter = new importCharterRequestRollOverCharter();
            rolloverCharter.RollOver = true;
            rolloverCharter.CharterVersionGUID = exportedCAChData.CharterVersionGUID;
            ImportResult result = client.SendRequest<ImportResult>(() =>
            {
                return service.importCharterData(new importCharterRequest
                {
                    Item = rolloverCharter,
                    TransportGUID = ServiceHelper.GenerateGUID()
                });
            });
            GisGkhApiClient.ThrowErrorIfExists(result);
            client.OnLog(String.Format("Пролонгация устава прошла успешно: {0}", Get<string>("HOME.HOME_ADDRESS")));
        }

        /// <summary>
        /// Builds the charter date details from the firm's day fields. Each day is either the word
        /// "Последний" (last), sent as true, or a number converted with Convert.ToSByte: "25"
        /// becomes 25, while text that is not a number in the sbyte range throws.
        /// </summary>
        private CharterDateDetailsType CharterCreateDateDetails()
        {
            var result = new CharterDateDetailsType();
            result.PeriodMetering = new CharterDateDetailsTypePeriodMetering();

            DeviceMeteringsDaySelectionType treg = new DeviceMeteringsDaySelectionType();
            treg.IsNextMonth = false;
            result.PeriodMetering.StartDate = new DeviceMeteringsDaySelectionType();
            var ind0start = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_METSTARTDAY");
            dynamic item = DBData.IsEquals(ind0start, "Последний") ? (object)true : Convert.ToSByte(ind0start);
            result.PeriodMetering.StartDate.Item = item;
            // A null month flag counts as false here.
            result.PeriodMetering.StartDate.IsNextMonth = Get<bool?>("MKDMANAGEFIRM.MKDMANAGEFIRM_METSTARTCURMON") ?? false;
            result.PeriodMetering.EndDate = new DeviceMeteringsDaySelectionType();
            var ind0end = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_METENDDAY");
            dynamic item2 = DBData.IsEquals(ind0end, "Последний") ? (object)true : Convert.ToSByte(ind0end);
            result.PeriodMetering.EndDate.Item = item2;
            result.PeriodMetering.EndDate.IsNextMonth = Get<bool?>("MKDMANAGEFIRM.MKDMANAGEFIRM_METENDCURMON") ?? false;
            result.PaymentDocumentInterval = new CharterDateDetailsTypePaymentDocumentInterval();
            var ik0 = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_PAYDOCDAY");
            dynamic item3 = DBData.IsEquals(ik0, "Последний") ? (object)true : Convert.ToSByte(ik0);
            result.PaymentDocumentInterval.Item = item3;
            var paydocmon = Get<bool?>("MKDMANAGEFIRM.MKDMANAGEFIRM_PAYDOCCURMON");
            // For the payment document and payment intervals the month is carried by the element
            // name: true picks NextMounth, false or null CurMounth, and Item1 is true whenever the
            // flag had a value. For example null gives CurMounth with Item1 false, false gives
            // CurMounth with Item1 true.
            Item1ChoiceType2 item4 = paydocmon == true ? Item1ChoiceType2.NextMounth : Item1ChoiceType2.CurMounth;
            result.PaymentDocumentInterval.Item1 = paydocmon != null;
            result.PaymentDocumentInterval.Item1ElementName = item4;
            result.PaymentInterval = new CharterDateDetailsTypePaymentInterval();
            var ipk0 = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_PAYDAY");
            dynamic item5 = DBData.IsEquals(ipk0, "Последний") ? (object)true : Convert.ToSByte(ipk0);
            result.PaymentInterval.Item = item5;
            var paymon = Get<bool?>("MKDMANAGEFIRM.MKDMANAGEFIRM_PAYCURMON");
            Item1ChoiceType3 item6 = paymon == true ? Item1ChoiceType3.NextMounth : Item1ChoiceType3.CurMounth;
            result.PaymentInterval.Item1 = paymon != null;
            result.PaymentInterval.Item1ElementName = item6;

            return result;
        }

        /// <summary>
        /// Exports the latest document versions for this organisation (client.RootEntityGUID) and
        /// house FIAS, then returns the first charter whose status is allowed. An error message in
        /// the response is logged and gives null, as does no matching item.
        /// </summary>
        internal exportCAChResultTypeCharter GetExportCharterData(bool includeTerminated = false)
        {
            client.OnLog(String.Format("Экспорт Устава по дому: {0}", this.Get<string>("HOME.HOME_ADDRESS")));
            client.OnLog("Получаем ФИАС дома");
            string homeFIAS = this.Get<string>("HOME.HOME_FIAS");
            client.OnLog(String.Format("\tФИАС дома: {0}", homeFIAS));
            exportCAChRequestCriteriaType exportCAChRequestCriteriaType = new exportCAChRequestCriteriaType();
            // Items and ItemsElementName are parallel: UOGUID, FIASHouseGuid, then LastVersionOnly
            // = true, each value at the same index as its tag.
            exportCAChRequestCriteriaType.Items = new object[3];
            exportCAChRequestCriteriaType.ItemsElementName = new ItemsChoiceType12[3];
            exportCAChRequestCriteriaType.Items[0] = client.RootEntityGUID;
            exportCAChRequestCriteriaType.Items[1] = homeFIAS;
            exportCAChRequestCriteriaType.Items[2] = true;
            exportCAChRequestCriteriaType.ItemsElementName[0] = ItemsChoiceType12.UOGUID;
            exportCAChRequestCriteriaType.ItemsElementName[1] = ItemsChoiceType12.FIASHouseGuid;
            exportCAChRequestCriteriaType.ItemsElementName[2] = ItemsChoiceType12.LastVersionOnly;

            exportCAChResult exportCAChResult = client.SendRequest<exportCAChResult>(() =>
            {
                return service.exportCAChData(new exportCAChRequest()
                {
                    Criteria = new exportCAChRequestCriteriaType[] { exportCAChRequestCriteriaType }
                });
            });
            // An error message is logged, not thrown, so callers see null just as when no charter
            // exists.
            ErrorMessageType errorMessage = GisGkhApiClient.GetItem<ErrorMessageType>(exportCAChResult);
            if (errorMessage != null)
            {
                client.OnLog(errorMessage.ErrorCode + ": " + errorMessage.Description);
                return null;
            }

            exportCAChResultType[] items = GisGkhApiClient.GetItems<exportCAChResultType>(exportCAChResult);

            // By default annulled and terminated charters are skipped; includeTerminated keeps
            // terminated ones and skips only annulled ones.
            var badStatus = new[] { CharterStatus.Annul, CharterStatus.Terminated };
            if (includeTerminated)
            {
                badStatus = new[] { CharterStatus.Annul };
            }
            // Every item is cast to exportCAChResultTypeCharter, and the first in response order
            // that passes the status filter is returned.
            var item = items.FirstOrDefault(p => !badStatus.Contains(((exportCAChResultTypeCharter)p.Item).CharterStatus));
            if(item == null)
              return null;
            return (exportCAChResultTypeCharter)item.Item;
        }

        /// <summary>
        /// Places a management contract for the house unless one exists. An existing approved
        /// contract only logs; any other existing one goes to ApprovalContract. Otherwise, when
        /// settings select PlacingContract, it checks the management basis, uploads contract,
        /// protocol and agreement files, builds and sends the contract, then approves it.
        /// </summary>
        public void ContractDataAndHouse(GisGkhFilePathHelperObsolete fileHelper)
        {
            Int64 MKD_ID = this.Get<Int64>("HOME.HOME_ID");

            var rowHome = set.GetRow("HOME", "HOME_ID", MKD_ID);
            var rowMKD = set.GetRow("MKD", "HOME_ID", MKD_ID);
            // The firm row is read with GetRow here, and rowMKDManageFirm is used again below to
            // find the agreement rows.
            var rowMKDManageFirm = set.GetRow("MKDMANAGEFIRM", "MKD_ID", rowMKD["MKD_ID"]);
            set.AddRows(rowHome, true);
            set.AddRows(rowMKD, true);
            set.AddRows(rowMKDManageFirm, true);

            // GetExportContractData skips annulled and terminated contracts, so null means a new
            // contract is placed.
            var exportedCAChData = GetExportContractData();

            if (exportedCAChData != null)
            {
                if (exportedCAChData.ContractStatus == ContractStatus.Approved)
                {
                    this.client.OnLog("Договор уже создан и утвержден в статусе \"Действующий\".");
                    return;
                }
                client.OnLog("Договор уже создан. Переводим в статус Утвержден!");
                // Утверждение договора
                this.ApprovalContract();
                return;
            }

            string homeFIAS = this.Get<string>("HOME.HOME_FIAS");

            // An empty FIAS stops with an exception before any file or service work.
            if (string.IsNullOrEmpty(homeFIAS)) throw new Exception("Не указан номер ФИАС!");

            if (setting.Contract == GisGkhExportSetting.DUActionKind.PlacingContract)
            {
                client.OnLog("  Обработка договора...");

                // Reads the MANAGEBASETYPE text from the firm row and looks it up in rel, whose
                // entries pair "1" and "2" with the two basis names, converting the result to
                // int?. A null text gives null, which throws just below.
                int? mb = Get<int?>(
                    "MANAGEBASETYPE",
                    "MKDMANAGEFIRM.MKDMANAGEFIRM_MANAGEBASETYPEGIS"
                );
                if (mb == null) throw new Exception("Не указано основание заключения");

                string contractGuid;
                ImportResult result;
                {
                    client.OnLog("    Размещение договора...");

                    importContractRequestContractPlacingContract placingContract = new importContractRequestContractPlacingContract();
                    AttachmentType[] uploadContractAttachments = null;
                    AttachmentType[] uploadOkAttachments = null;
                    AttachmentType[] uploadOkAuctAttachments = null;

                    // Three folders are used: the management contract, the owners' protocol and
                    // the open contest protocol; each is created when missing.
                    string contractAgreementPath = fileHelper.GetMKDManageDocPath(HomeRow);
                    string protocolPath = fileHelper.GetMKDOwnersProtocolPath(HomeRow);
                    string okPath = fileHelper.GetMKDOkProtocolPath(HomeRow);

                    fileHelper.CreateFolders(new List<dynamic> { HomeRow });
                    string[] contractAgreementFileNames = null;
                    string[] protocolFileNames = null;
                    string[] okFileNames = null;

                    if (System.IO.Directory.Exists(contractAgreementPath))
                    {
                        contractAgreementFileNames = System.IO.Directory.GetFiles(contractAgreementPath);
                    }
                    else
                    {
                        Directory.CreateDirectory(contractAgreementPath);
                        contractAgreementFileNames = System.IO.Directory.GetFiles(contractAgreementPath);
                    }

                    if (System.IO.Directory.Exists(protocolPath))
                    {
                        protocolFileNames = System.IO.Directory.GetFiles(protocolPath);
                    }
                    else
                    {
                        Directory.CreateDirectory(protocolPath);
                        protocolFileNames = System.IO.Directory.GetFiles(protocolPath);
                    }

                    if (System.IO.Directory.Exists(okPath))
                    {
                        okFileNames = System.IO.Directory.GetFiles(okPath);
                    }
                    else
                    {
                        Directory.CreateDirectory(okPath);
                        okFileNames = System.IO.Directory.GetFiles(okPath);
                    }

                    // The contract file is always required; basis 1 also needs an owners' protocol
                    // file and basis 2 a contest protocol file. Any other basis value skips both
                    // checks.
                    if (contractAgreementFileNames.Length == 0) throw new System.Exception(string.Format("Отсутствует файл договора управления. По пути: {0}", contractAgreementPath));
                    if (mb == 1) { if (protocolFileNames.Length == 0) throw new System.Exception(string.Format("Отсутствует файл протокола собрания собствеников. По пути: {0}", protocolPath)); }
                    else if (mb == 2) { if (okFileNames.Length == 0) throw new System.Exception(string.Format("Отсутствует файл открытого конкурса. По пути: {0}", okPath)); }

                    {
                        uploadContractAttachments = new AttachmentType[contractAgreementFileNames.Length];
                        for (int i = 0; i < contractAgreementFileNames.Length; i++)
                        {
                            uploadContractAttachments[i] = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, contractAgreementFileNames[i]);
                        }
                    }

                    {
                        // Owners' protocol files are uploaded for every basis; an empty folder
                        // gives an empty array.
                        uploadOkAttachments = new AttachmentType[protocolFileNames.Length];
                        {
                            for (int i = 0; i < protocolFileNames.Length; i++)
                            {
                                uploadOkAttachments[i] = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, protocolFileNames[i]);
                            }
                        }
                    }

                    // Contest protocol files are uploaded only for basis 2, so
                    // uploadOkAuctAttachments stays null otherwise.
                    if (mb == 2)
                    {
                        uploadOkAuctAttachments = new AttachmentType[okFileNames.Length];
                        {
                            for (int i = 0; i < okFileNames.Length; i++)
                            {
                                uploadOkAuctAttachments[i] = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, okFileNames[i]);
                            }
                        }
                    }

                    placingContract.DocNum = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_NUMDOCGIS");
                    placingContract.SigningDate = Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEZAKLDOCGIS");
                    placingContract.EffectiveDate = Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEDOCGIS");
                    placingContract.PlanDateComptetion = Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEENDDOC");
                    placingContract.Validity = new ContractTypeValidity();
                    // ItemElementName Owners with Item = true is the fixed choice sent for every
                    // placed contract.
                    placingContract.ItemElementName = ItemChoiceType2.Owners;
                    placingContract.Item = true;
                    placingContract.DateDetails = this.CreateDateDetails();
                    placingContract.Protocol = new ContractTypeProtocol();

                    ContractTypeProtocolProtocolAdd addprotocol = new ContractTypeProtocolProtocolAdd();
                    var elementNames = new List<ItemsChoiceType5>();
                    var contractProtocols = new List<dynamic>();

                    // Protocol entries are two parallel lists. Basis 1 adds one
                    // ProtocolMeetingOwners per owners' file. Basis 2 adds the PurchaseNumber
                    // string first, then one ProtocolOK per contest file, then the owners' files.
                    // For example basis 2 with two contest files and one owners' file gives
                    // PurchaseNumber, ProtocolOK, ProtocolOK, ProtocolMeetingOwners.
                    if (mb == 1)
                    {
                        if (uploadOkAttachments != null)
                        {
                            for (int i = 0; i < uploadOkAttachments.Length; i++)
                            {
                                elementNames.Add(ItemsChoiceType5.ProtocolMeetingOwners);
                                contractProtocols.Add(uploadOkAttachments[i]);
                            }
                        }
                    }
                    else if (mb == 2)
                    {
                        if (uploadOkAuctAttachments != null)
                        {
                            elementNames.Add(ItemsChoiceType5.PurchaseNumber);
                            contractProtocols.Add(Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_OKPURCHASENUMBER"));

                            for (int i = 0; i < uploadOkAuctAttachments.Length; i++)
                            {
                                elementNames.Add(ItemsChoiceType5.ProtocolOK);
                                contractProtocols.Add(uploadOkAuctAttachments[i]);
                            }
                        }

                        if (uploadOkAttachments != null)
                        {
                            for (int i = 0; i < uploadOkAttachments.Length; i++)
                            {
                                elementNames.Add(ItemsChoiceType5.ProtocolMeetingOwners);
                                contractProtocols.Add(uploadOkAttachments[i]);
                            }
                        }
                    }
                    addprotocol.ItemsElementName = elementNames.ToArray();
                    addprotocol.Items = contractProtocols.ToArray();
                    placingContract.Protocol.Items = new object[] { addprotocol };

                    client.OnLog("\tЗагружаем файлы дополнительных соглашений");
                    var agreementsAttach = new List<ContractTypeAgreementAttachment>();
                    // Agreement rows are looked up by MKDAGREEMENTSCONTRACT_ROWNUM from 1 to the
                    // row count, so a number outside that run is never reached and a missing
                    // number is skipped. For each found row only the first file of its numbered
                    // folder is uploaded, because the loop breaks after one;
                    // GetAllFileNamesInDirectory throws when the folder is missing or empty.
                    var rows = set.GetRows("MKDAGREEMENTSCONTRACT", "MKDMANAGEFIRM_ID", rowMKDManageFirm["MKDMANAGEFIRM_ID"]);

                    if (rows != null)
                    {
                        for (int i = 1; i <= rows.Count; i++)
                        {
                            var row = set.GetRow("MKDAGREEMENTSCONTRACT", new object[] { "MKDAGREEMENTSCONTRACT_ROWNUM", i, "MKDMANAGEFIRM_ID", rowMKDManageFirm["MKDMANAGEFIRM_ID"] });
                            if (row != null)
                            {
                                var agrementPath = fileHelper.GetMKDAdditionalAgreements(HomeRow, i);
                                var files = GetAllFileNamesInDirectory(agrementPath);
                                for (int j = 0; j < files.Length; j++)
                                {
                                    var file = files[j];
                                    client.OnLog($"\t\tЗагружаем файл дополнительного соглашения {Path.GetFileName(file)}.");
                                    var agreementAtt = client.UploadFile<ContractTypeAgreementAttachment>(ServiceHelper.FileService.agreements, file);
                                    // The uploaded attachment is stamped with the agreement's date
                                    // and number from the same row.
                                    agreementAtt.ImprintAgreement = new ImprintAgreementType
                                    {
                                        AgreementDate = Convert.ToDateTime(row["MKDAGREEMENTSCONTRACT_DATE"]),
                                        AgreementNumber = row["MKDAGREEMENTSCONTRACT_NUMBER"].ToString()
                                    };
                                    agreementsAttach.Add(agreementAtt);

                                    break;
                                }

                            }
                        }
                        placingContract.AgreementAttachment = agreementsAttach.ToArray();
                    }

                    // Only bases 1 and 2 have a name; any other value leaves cb null for the
                    // GetNsi call below.
                    string cb = null;
                    if (mb.HasValue)
                    {
                        switch (mb.Value)
                        {
                            case 1:
                                cb = "Решение собрания собственников";
                                break;
                            case 2:
                                cb = "Открытый конкурс";
                                break;
                        }
                    }

                    // Решение собрания собственников ИЛИ Открытый конкурс
                    placingContract.ContractBase = nsiHelper.GetNsi<nsiRef>(58, cb);

                    // The contract object is keyed by the house FIAS and gets its own
                    // TransportGUID; management start and end dates come from the firm row.
                    importContractRequestContractPlacingContractContractObject contractObject = new importContractRequestContractPlacingContractContractObject();
                    contractObject.FIASHouseGuid = homeFIAS;
                    contractObject.TransportGUID = ServiceHelper.GenerateGUID();
                    contractObject.StartDate = Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEMNGSTARTGIS");
                    contractObject.EndDate = Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEMANAGEEND");
                    contractObject.EndDateSpecified = true;
                    contractObject.BaseMService = new BaseServiceType();
                    contractObject.BaseMService.Item = true;

                    List<importContractRequestContractPlacingContractContractObjectHouseService> houseServices = new List<importContractRequestContractPlacingContractContractObjectHouseService>();
                    List<importContractRequestContractPlacingContractContractObjectAddService> doServices = new List<importContractRequestContractPlacingContractContractObjectAddService>();
                    // Same split as in the charter placement: rows with an additional type ID
                    // become AddService entries found by name, the rest HouseService entries; a
                    // missing additional type throws.
                    var services = set.GetRows("MKDSERVICES", "MKD_ID", rowMKD["MKD_ID"]);
                    if (services.Count > 0)
                    {
                        foreach (var mkdService in services)
                        {
                            if (!DBData.IsEmpty(mkdService["MKDADDSERVICESTYPE_ID"]))
                            {
                                var service = new importContractRequestContractPlacingContractContractObjectAddService();
                                service.BaseService = new BaseServiceType { Item = true };
                                service.StartDate = Convert.ToDateTime(mkdService["MKDSERVICES_STARTDATE"]);
                                service.EndDate = Convert.ToDateTime(mkdService["MKDSERVICES_ENDDATE"]);
                                var addServiceType = set.GetRow("MKDADDSERVICESTYPE", "MKDADDSERVICESTYPE_NAME",  mkdService["MKDSERVICESTYPE_NAME"]);
                                if (addServiceType != null)
                                {
                                    service.ServiceType = this.nsiHelper.GetNsi<nsiRef>(1, addServiceType["MKDADDSERVICESTYPE_NAME"].ToString());
                                }
                                else
                                {
                                    throw new Exception("Не найдена соотвесвующая дополнительная услуга для управляемого объекта.");
                                }
                                doServices.Add(service);
                            }
                            else
                            {
                                var service = new importContractRequestContractPlacingContractContractObjectHouseService();
                                service.BaseService = new BaseServiceType { Item = true };
                                service.StartDate = Convert.ToDateTime(mkdService["MKDSERVICES_STARTDATE"]);
                                service.EndDate = Convert.ToDateTime(mkdService["MKDSERVICES_ENDDATE"]);
                                service.ServiceType = this.nsiHelper.GetNsi<nsiRef>(3, mkdService["MKDSERVICESTYPE_NAME"].ToString());
                                houseServices.Add(service);
                            }
                        }
                        contractObject.AddService = doServices.ToArray();
                        contractObject.HouseService = houseServices.ToArray();
                    }

                    placingContract.ContractObject = new importContractRequestContractPlacingContractContractObject[] { contractObject };
                    placingContract.ContractAttachment = uploadContractAttachments;

                    // importContractData takes an array of contract requests; a single placement
                    // is sent with its own TransportGUID.
                    result = client.SendRequest<ImportResult>(() =>
                    {
                        return service.importContractData(
                            new importContractRequestContract[]
                            {
                                new importContractRequestContract
                                {
                                    Item = placingContract,
                                    TransportGUID = ServiceHelper.GenerateGUID(),
                                }
                            });
                    });
                }
                // The response goes through ThrowErrorIfExists before GetItem reads the new
                // contract GUID, which is only logged.
                GisGkhApiClient.ThrowErrorIfExists(result);
                contractGuid = GisGkhApiClient.GetItem<ImportResultCommonResult>(result).GUID;
                client.OnLog("      GUID договора: " + contractGuid, false);

                client.OnLog("    Утверждение договора...");

                // Утверждение договора
                this.ApprovalContract();
            }

            client.OnLog("  Обработка данных МКД...");
        }

        /// <summary>
        /// Makes sure the house exists remotely, creating it through DataHouse when it does not,
        /// then creates or updates the work list tied to the current contract's GUID.
        /// </summary>
        internal void CreateOrUpdateWorkingList()
        {
            var exportedHouse = GetExportHouse();
            DataHouse dataHouse = new DataHouse(this, HomeRow);

            if (!dataHouse.ExistsInTheApi()) { dataHouse.Create(); }

            string contractGuid = GetExportContractData().ContractGUID;
            // HomeFIAS is refreshed from HomeRow before the work-list object is built.
            HomeFIAS = ((DataRowView)HomeRow)["HOME_FIAS"].ToString();

            var dataWorkingList = new DataWorkListBase(this, HomeRow) { ContractGuid = contractGuid };
            dataWorkingList.CreateOrUpdate();
        }

        /// <summary>
        /// Makes sure the house exists remotely, creating it when missing, then creates or updates
        /// the work plan for the house.
        /// </summary>
        internal void CreateOrUpdateWorkingPlan()
        {
            var exportedHouse = GetExportHouse();
            DataHouse dataHouse = new DataHouse(this, HomeRow);

            if (!dataHouse.ExistsInTheApi()) { dataHouse.Create(); }

            HomeFIAS = ((DataRowView)HomeRow)["HOME_FIAS"].ToString();

            DataWorkListPlan dataWorkingPlan = new DataWorkListPlan(this, HomeRow);
            dataWorkingPlan.CreateOrUpdate();
        }

        /// <summary>
        /// Unlike the work-list methods, a house missing remotely is only logged and the method
        /// returns; the exported house result is handed to DataProtocolBase.
        /// </summary>
        internal void CreateOrUpdateVotingProtocol()
        {
            var result = GetExportHouse();
            DataHouse dataHouse = new DataHouse(this, HomeRow);

            if (!dataHouse.ExistsInTheApi())
            {
                client.OnLog($"Дом с ФИАС: {((DataRowView)this.HomeRow)["HOME_FIAS"]} не найден");
                return;
            }

            DataProtocolBase dataProtocol = new DataProtocolBase(this, HomeRow) { exportHouse = result };

            dataProtocol.CreateOrUpdate();
        }

        /// <summary>
        /// A house missing remotely is logged and ends the method; otherwise the metering devices
        /// of HomeRow are created or updated.
        /// </summary>
        internal void CreateOrUpdateMeteringDevices()
        {
            var exportedHouse = GetExportHouse();
            DataHouse dataHouse = new DataHouse(this, HomeRow);

            if (!dataHouse.ExistsInTheApi())
            {
                this.client.OnLog($"Дом с ФИАС: {((DataRowView)this.HomeRow)["HOME_FIAS"]} не найден");
                return;
            }

            DataMeteringDeviceBase dataMeteringDevice = new DataMeteringDeviceBase(this, HomeRow);
            dataMeteringDevice.CreateOrUpdate();
        }

        /// <summary>
        /// A house missing remotely is logged and ends the method; otherwise the public property
        /// contracts of HomeRow are created or updated.
        /// </summary>
        internal void CreateOrUpdatePublicPropertyContracts()
        {
            var exportedHouse = GetExportHouse();
            DataHouse dataHouse = new DataHouse(this, HomeRow);

            if (!dataHouse.ExistsInTheApi())
            {
                this.client.OnLog($"Дом с ФИАС: {((DataRowView)HomeRow)["HOME_FIAS"]} не найден");
                return;
            }

            DataPublicPropertyContractBase dataPublicPropertyContract = new DataPublicPropertyContractBase(this, HomeRow);

            dataPublicPropertyContract.CreateOrUpdate();
        }

        /// <summary>
        /// No house check is done here; the supply resource contract context is built straight from
        /// HomeRow.
        /// </summary>
        internal void CreateOrUpdateSRC()
        {
            var dataSRC = new Data.SRC.DataSupplyResourceContractContext(this, HomeRow);
            dataSRC.CreateOrUpdate();
        }

        /// <summary>
        /// Sends an edit of the current contract version rebuilt from the local firm row and the
        /// files in the folders of the given INN. Without a current contract it only logs and
        /// returns.
        /// </summary>
        public void EditContract(string inn)
        {
            var upcomingContract = GetExportContractData();
            if (upcomingContract == null)
            {
                client.OnLog("Не найден действующий договор! Попробуйте его создать!");
                return;
            }

            importContractRequestContractEditContract editContract = new importContractRequestContractEditContract();

            // HOME_ID and HOME_FIAS are read from HomeRow; rowHome below holds the MKD row found
            // by that HOME_ID.
            object MKD_ID = ((DataRowView)this.HomeRow)["HOME_ID"];
            object homeFIAS = ((DataRowView)this.HomeRow)["HOME_FIAS"];

            var rowHome = set.GetRow("MKD", "HOME_ID", MKD_ID);
            var rowMKDManageFirm = set.GetRow("MKDMANAGEFIRM", "MKD_ID", rowHome["MKD_ID"]);

            int? mb = Get<int?>("MANAGEBASETYPE", "MKDMANAGEFIRM.MKDMANAGEFIRM_MANAGEBASETYPEGIS");

            // A new path helper is built from the given INN, so all files come from that
            // organisation's folders.
            GisGkhFilePathHelperObsolete fileHelper = new GisGkhFilePathHelperObsolete(inn);

            var contractFolder = fileHelper.GetMKDManageDocPath(this.HomeRow);
            client.OnLog("\tЗагружаем файл договора управления.");

            
            // Only the first file of the management contract folder is uploaded;
            // GetAllFileNamesInDirectory throws when the folder is missing or empty.
            var contractAttachment = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, this.GetAllFileNamesInDirectory(contractFolder).FirstOrDefault());
            editContract.ContractAttachment = new[] { contractAttachment };

            editContract.DateDetails = this.CreateDateDetails();
            editContract.Protocol = new ContractTypeProtocol();
            var contractProtocols = new List<dynamic>();
            var elementNames = new List<ItemsChoiceType5>();
            // For basis 2 the purchase number from the firm row goes first, then every contest
            // protocol file; owners' protocol files follow for every basis, and that folder must
            // hold at least one file.
            if (mb == 2)
            {
                contractProtocols.Add(rowMKDManageFirm["MKDMANAGEFIRM_OKPURCHASENUMBER"]);
                elementNames.Add(ItemsChoiceType5.PurchaseNumber);

                client.OnLog("\tЗагружаем файлы протоколов открытого конкурса.");
                var okFilePath = fileHelper.GetMKDOkProtocolPath(this.HomeRow);
                var okfiles = GetAllFileNamesInDirectory(okFilePath);
                for (int i = 0; i < okfiles.Length; i++)
                {
                    var okfile = okfiles[i];
                    client.OnLog($"\t\tЗагружаем файл протокола открытого конкурса {Path.GetFileName(okfile)}.");
                    var uploadedOkFile = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, okfile);
                    contractProtocols.Add(uploadedOkFile);
                    elementNames.Add(ItemsChoiceType5.ProtocolOK);
                }

            }

            client.OnLog("\tЗагружаем файлы протоколов собрания собственников жилья.");
            var filePath = fileHelper.GetMKDOwnersProtocolPath(this.HomeRow);
            var files = GetAllFileNamesInDirectory(filePath);
            for (int i = 0; i < files.Length; i++)
            {
                var file = files[i];
                client.OnLog($"\t\tЗагружаем файл протокола собрания собственников жилья {Path.GetFileName(file)}.");
                var uploadedFile = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, file);
                contractProtocols.Add(uploadedFile);
                elementNames.Add(ItemsChoiceType5.ProtocolMeetingOwners);
            }

            ContractTypeProtocolProtocolAdd addprotocol = new ContractTypeProtocolProtocolAdd();
            addprotocol.Items = contractProtocols.ToArray();
            addprotocol.ItemsElementName = elementNames.ToArray();
            editContract.Protocol.Items = new object[] { addprotocol };


            // Решение собрания собственников ИЛИ Открытый конкурс
            string cb = null;
            if (mb.HasValue)
            {
                switch (mb.Value)
                {
                    case 1:
                        cb = "Решение собрания собственников";
                        break;
                    case 2:
                        cb = "Открытый конкурс";
                        break;
                }
            }
            editContract.ContractBase = nsiHelper.GetNsi<nsiRef>("58", cb);

            // Direct casts from the row are used, so a DBNull date throws InvalidCastException
            // instead of turning into a default.
            editContract.DocNum = rowMKDManageFirm["MKDMANAGEFIRM_NUMDOCGIS"].ToString();
            editContract.EffectiveDate = (DateTime)rowMKDManageFirm["MKDMANAGEFIRM_DATEDOCGIS"];
            editContract.SigningDate = (DateTime)rowMKDManageFirm["MKDMANAGEFIRM_DATEZAKLDOCGIS"];
            editContract.PlanDateComptetion = (DateTime)rowMKDManageFirm["MKDMANAGEFIRM_DATEENDDOC"];
            editContract.Item = true;
            editContract.ItemElementName = ItemChoiceType2.Owners;

            client.OnLog("\tЗагружаем файлы дополнительных соглашений");
            var agreementsAttach = new List<ContractTypeAgreementAttachment>();
            var rows = set.GetRows("MKDAGREEMENTSCONTRACT", "MKDMANAGEFIRM_ID", rowMKDManageFirm["MKDMANAGEFIRM_ID"]);

            if (rows != null)
            {
                // Same agreement walk as in ContractDataAndHouse: rows by number 1 to the count,
                // first file of each numbered folder only.
                for (int i = 1; i <= rows.Count; i++)
                {
                    var row = set.GetRow("MKDAGREEMENTSCONTRACT", new object[] { "MKDAGREEMENTSCONTRACT_ROWNUM", i, "MKDMANAGEFIRM_ID", rowMKDManageFirm["MKDMANAGEFIRM_ID"] });
                    if (row != null)
                    {
                        var agrementPath = fileHelper.GetMKDAdditionalAgreements(this.HomeRow, i);
                        var agreementFiles = GetAllFileNamesInDirectory(agrementPath);
                        for (int j = 0; j < agreementFiles.Length; j++)
                        {
                            var file = agreementFiles[j];
                            client.OnLog($"\t\tЗагружаем файл дополнительного соглашения {Path.GetFileName(file)}.");
                            var agreementAtt = client.UploadFile<ContractTypeAgreementAttachment>(ServiceHelper.FileService.agreements, file);
                            agreementAtt.ImprintAgreement = new ImprintAgreementType
                            {
                                AgreementDate = Convert.ToDateTime(row["MKDAGREEMENTSCONTRACT_DATE"]),
                                AgreementNumber = row["MKDAGREEMENTSCONTRACT_NUMBER"].ToString()
                            };
                            agreementsAttach.Add(agreementAtt);

                            break;
                        }

                    }
                }
                editContract.AgreementAttachment = agreementsAttach.ToArray();
            }

            var contractObject = new importContractRequestContractEditContractContractObject();
            importContractRequestContractEditContractContractObjectEdit editContractObject = new importContractRequestContractEditContractContractObjectEdit();
            editContractObject.FIASHouseGuid = homeFIAS.ToString();
            editContractObject.StartDate = (DateTime)rowMKDManageFirm["MKDMANAGEFIRM_DATEMNGSTARTGIS"];
            editContractObject.EndDate = (DateTime)rowMKDManageFirm["MKDMANAGEFIRM_DATEMANAGEEND"];
            editContractObject.EndDateSpecified = true;
            editContractObject.BaseMService = new BaseServiceType()
            {
                Item = true
            };
            // The edit targets the contract object of the exported contract version that
            // belongs to this house.
            editContractObject.ContractObjectVersionGUID = upcomingContract.ContractObject.First(p => p.FIASHouseGuid == homeFIAS.ToString()).ContractObjectVersionGUID;
            List<importContractRequestContractEditContractContractObjectEditHouseService> houseServices = new List<importContractRequestContractEditContractContractObjectEditHouseService>();
            List<importContractRequestContractEditContractContractObjectEditAddService> doServices = new List<importContractRequestContractEditContractContractObjectEditAddService>();
            // Here the additional type row is found by MKDADDSERVICESTYPE_ID, and a missing row
            // leaves ServiceType unset instead of throwing.
            foreach (var mkdService in set.GetRows("MKDSERVICES", "MKD_ID", rowHome["MKD_ID"]))
            {
                if (!DBData.IsEmpty(mkdService["MKDADDSERVICESTYPE_ID"]))
                {
                    var service = new importContractRequestContractEditContractContractObjectEditAddService();
                    service.BaseService = new BaseServiceType
                    {
                        Item = true,
                    };
                    service.StartDate = Convert.ToDateTime(mkdService["MKDSERVICES_STARTDATE"]);
                    service.EndDate = Convert.ToDateTime(mkdService["MKDSERVICES_ENDDATE"]);
                    var addServiceType = set.GetRow("MKDADDSERVICESTYPE", "MKDADDSERVICESTYPE_ID", mkdService["MKDADDSERVICESTYPE_ID"]);
                    if (addServiceType != null)
                    {
                        service.ServiceType = this.nsiHelper.GetNsi<nsiRef>(1, addServiceType["MKDADDSERVICESTYPE_NAME"].ToString());
                    }
                    doServices.Add(service);
                }
                else
                {
                    var service = new importContractRequestContractEditContractContractObjectEditHouseService();
                    service.BaseService = new BaseServiceType()
                    {
                        Item = true,
                    };
                    service.StartDate = Convert.ToDateTime(mkdService["MKDSERVICES_STARTDATE"]);
                    service.EndDate = Convert.ToDateTime(mkdService["MKDSERVICES_ENDDATE"]);
                    service.ServiceType = this.nsiHelper.GetNsi<nsiRef>(3, mkdService["MKDSERVICESTYPE_NAME"].ToString());
                    houseServices.Add(service);
                }
            }

            editContractObject.HouseService = houseServices.ToArray();
            editContractObject.AddService = doServices.ToArray();

            contractObject.Item = editContractObject;
            contractObject.TransportGUID = ServiceHelper.GenerateGUID();

            editContract.ContractObject = new importContractRequestContractEditContractContractObject[] { contractObject };
            // ContractVersionGUID ties the edit to the version that GetExportContractData returned
            // at the start.
            editContract.ContractVersionGUID = upcomingContract.ContractVersionGUID;

            importContractRequestContract importContractData = new importContractRequestContract()
            {
                Item = editContract,
                TransportGUID = ServiceHelper.GenerateGUID(),
            };

            ImportResult result = client.SendRequest<ImportResult>(() =>
            {
                return this.service.importContractData(
                    new importContractRequestContract[]
                    {
                        importContractData
                    });
            });

            GisGkhApiClient.ThrowErrorIfExists(result);
            client.OnLog($"Изменение Договора управления прошло успешно!");
        }

        /// <summary>
        /// Same day and month rules as CharterCreateDateDetails, filling the contract
        /// DateDetailsType with its own Item1ChoiceType and Item1ChoiceType1 enums;
        /// FillExportedDateDetails turns this shape back into row values.
        /// </summary>
        private DateDetailsType CreateDateDetails()
        {
            var result = new DateDetailsType();
            result.PeriodMetering = new DateDetailsTypePeriodMetering();
            result.PeriodMetering.StartDate = new DeviceMeteringsDaySelectionType();
            var ind0start = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_METSTARTDAY");
            dynamic item = DBData.IsEquals(ind0start, "Последний") ? (object)true : Convert.ToSByte(ind0start);
            result.PeriodMetering.StartDate.Item = item;
            result.PeriodMetering.StartDate.IsNextMonth = Get<bool?>("MKDMANAGEFIRM.MKDMANAGEFIRM_METSTARTCURMON") ?? false;
            result.PeriodMetering.EndDate = new DeviceMeteringsDaySelectionType();
            var ind0end = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_METENDDAY");
            dynamic item2 = DBData.IsEquals(ind0end, "Последний") ? (object)true : Convert.ToSByte(ind0end);
            result.PeriodMetering.EndDate.Item = item2;
            result.PeriodMetering.EndDate.IsNextMonth = Get<bool?>("MKDMANAGEFIRM.MKDMANAGEFIRM_METENDCURMON") ?? false;
            result.PaymentDocumentInterval = new DateDetailsTypePaymentDocumentInterval();
            var ik0 = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_PAYDOCDAY");
            dynamic item3 = DBData.IsEquals(ik0, "Последний") ? (object)true : Convert.ToSByte(ik0);
            result.PaymentDocumentInterval.Item = item3;
            var paydocmon = Get<bool?>("MKDMANAGEFIRM.MKDMANAGEFIRM_PAYDOCCURMON");
            Item1ChoiceType item4 = paydocmon == true ? Item1ChoiceType.NextMounth : Item1ChoiceType.CurMounth;
            result.PaymentDocumentInterval.Item1 = paydocmon != null;
            result.PaymentDocumentInterval.Item1ElementName = item4;
            result.PaymentInterval = new DateDetailsTypePaymentInterval();
            var ipk0 = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_PAYDAY");
            dynamic item5 = DBData.IsEquals(ipk0, "Последний") ? (object)true : Convert.ToSByte(ipk0);
            result.PaymentInterval.Item = item5;
            var paymon = Get<bool?>("MKDMANAGEFIRM.MKDMANAGEFIRM_PAYCURMON");
            Item1ChoiceType1 item6 = paymon == true ? Item1ChoiceType1.NextMounth : Item1ChoiceType1.CurMounth;
            result.PaymentInterval.Item1 = paymon != null;
            result.PaymentInterval.Item1ElementName = item6;

            return result;
        }

        /// <summary>
        /// Approves the current contract version only when its status is Reviewed; no contract or
        /// any other status is logged and nothing is sent.
        /// </summary>
        private void ApprovalContract()
        {
            var exportedCAChData = this.GetExportContractData();
            if (exportedCAChData == null)
            {
                this.client.OnLog("Не найден действующий договор! Попробуйте его создать!");
                return;
            }

            if (exportedCAChData.ContractStatus != ContractStatus.Reviewed)
            {
                this.client.OnLog("Нельзя утвердить договор без статуса \"Просмотрен\"! Попробуйте утвердить его позже!");
                return;
            }

            importContractRequestContract commit = new importContractRequestContract();
            importContractRequestContractApprovalContract approvalContract = new importContractRequestContractApprovalContract();
            approvalContract.Approval = true;
            approvalContract.ContractVersionGUID = exportedCAChData.ContractVersionGUID;
            commit.Item = approvalContract;
            // The approval is a contract request of its own with a fresh TransportGUID and the
            // exported version GUID.
            commit.TransportGUID = ServiceHelper.GenerateGUID();

            ImportResult result = client.SendRequest<ImportResult>(() =>
            {
                return service.importContractData(
                    new importContractRequestContract[]
                {
                commit
                });
            });
            GisGkhApiClient.ThrowErrorIfExists(result);
        }

        /// <summary>
        /// Maps each ContractStatus value to a Russian label; any value not listed throws.
        /// </summary>
        private string ConvertContractStatus(ContractStatus status)
        {
            switch (status)
            {
                case ContractStatus.Annul: return "Анулирован";
                case ContractStatus.ApprovalProcess: return "В процессе утверждения";
                case ContractStatus.Approved: return "Утвержден";
                case ContractStatus.Project: return "Проект";
                case ContractStatus.Rejected: return "Отклонен";
                case ContractStatus.Reviewed: return "Рассмотрен";
                case ContractStatus.Terminated: return "Расторгнут";
                default: throw new Exception("Can not convert Contract Status");
            }
        }

        /// <summary>
        /// Passes true so that a terminated contract is still found for prolongation. A contract
        /// that is not approved first goes through ApprovalContract, and the rollover then uses the
        /// version GUID read before that call.
        /// </summary>
        public void RollOverContractManagmentHouse()
        {
            var exportedCAChData = this.GetExportContractData(true);
            if (exportedCAChData == null)
            {
                this.client.OnLog("Не найден действующий договор! Попробуйте его создать!");
                return;
            }

            if (exportedCAChData.ContractStatus != ContractStatus.Approved)
            {
                this.ApprovalContract();
            }

            string contractGuid = exportedCAChData.ContractVersionGUID;
            string contractDesc = string.Format("GUID ДУ: {0}", contractGuid);
            this.client.OnLog(contractDesc);

            importContractRequestContract importContractRequestContract = new importContractRequestContract()
            {
                TransportGUID = ServiceHelper.GenerateGUID(),
                Item = new importContractRequestContractRollOverContract()
                {
                    RollOver = true,
                    ContractVersionGUID = contractGuid
                }
            };
            ImportResult result = this.client.SendRequest<ImportResult>
                (() => this.service.importContractData(
                    new importContractRequestContract[]
                    {
                        importContractRequestContract
                    }));
            GisGkhApiClient.ThrowErrorIfExists(result);
            client.OnLog(String.Format("Пролонгация договора управления прошла успешно: {0}", Get<string>("HOME.HOME_ADDRESS")));
        }

        /// <summary>
        /// Terminates the current contract version, attaching every file of the terminate folder
        /// (at least one is required) and sending the reason through GetNsi with "54" together with
        /// the termination date.
        /// </summary>
        public void TerminateContract(GisGkhFilePathHelperObsolete fileHelper)
        {
            var exportedCAChData = this.GetExportContractData();
            if (exportedCAChData == null)
            {
                this.client.OnLog("Не найден действующий договор! Попробуйте его создать!");
                return;
            }
            string contractGuid = exportedCAChData.ContractVersionGUID;
            string contractDesc = String.Format("GUID ДУ: {0}", contractGuid);
            this.client.OnLog(contractDesc, false);

            var terminateReason = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_TERMINATEREASON");
            var terminateDate = Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_TERMINATEDATE");
            AttachmentType[] uploadTerminateAttachments = null;
            {
                string terminatePath = fileHelper.GetMKDTerminateManageDocPath(this.HomeRow);
                // Folders are created first, so a missing terminate folder ends in the
                // empty-folder exception that names the path.
                fileHelper.CreateFolders(new List<dynamic>() { HomeRow });
                string[] terminateFileNames = null;
                if (System.IO.Directory.Exists(terminatePath))
                {
                    terminateFileNames = System.IO.Directory.GetFiles(terminatePath);
                }
				else
				{
					Directory.CreateDirectory(terminatePath);
					terminateFileNames = System.IO.Directory.GetFiles(terminatePath);
				}
				if (terminateFileNames.Length == 0) throw new System.Exception(string.Format("Отсутствует файл причины расторжения договора. По пути: {0}", terminatePath));

				uploadTerminateAttachments = new AttachmentType[terminateFileNames.Length];
                for (int i = 0; i < terminateFileNames.Length; i++)
                {
                    uploadTerminateAttachments[i] = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, terminateFileNames[i]);
                }
            }

            importContractRequestContract terminateContract = new importContractRequestContract()
            {
                TransportGUID = ServiceHelper.GenerateGUID(),
                Item = new importContractRequestContractTerminateContract()
                {
                    ReasonRef = nsiHelper.GetNsi<nsiRef>("54", terminateReason),
                    TerminateAttachment = uploadTerminateAttachments,
                    Terminate = terminateDate,
                    ContractVersionGUID = contractGuid,
                }
            };

            ImportResult result = this.client.SendRequest<ImportResult>
                (() => this.service.importContractData(
                    new importContractRequestContract[]
                    {
                        terminateContract
                    }));
            GisGkhApiClient.ThrowErrorIfExists(result);
            client.OnLog(String.Format("Расторжение договора управления прошло успешно: {0}", Get<string>("HOME.HOME_ADDRESS")));
        }

        /// <summary>
        /// Annuls the current contract version with the termination reason text from the firm row
        /// as the annulment reason.
        /// </summary>
        public void AnnulContract()
        {
            var exportedCAChData = this.GetExportContractData();
            if (exportedCAChData == null)
            {
                this.client.OnLog("Не найден действующий договор! Попробуйте его создать!");
                return;
            }

            string terminateReason = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_TERMINATEREASON");
            importContractRequestContract annulmentContract = new importContractRequestContract()
            {
                Item = new importContractRequestContractAnnulmentContract()
                {
                    ReasonOfAnnulment = terminateReason,
                    ContractVersionGUID = exportedCAChData.ContractVersionGUID
                }
            };
            ImportResult result = this.client.SendRequest<ImportResult>(() => this.service.importContractData(new importContractRequestContract[] { annulmentContract }));
            GisGkhApiClient.ThrowErrorIfExists(result);
        }

        /// <summary>
        /// Same export criteria as GetExportCharterData, returning the first contract whose status
        /// passes the filter, or null on an error message or no match.
        /// </summary>
        internal exportCAChResultTypeContract GetExportContractData(bool includeTerminated = false)
        {
            this.client.OnLog(string.Format("Экспорт ДУ по дому: {0}", this.Get<string>("HOME.HOME_ADDRESS")));
            this.client.OnLog("Получаем ФИАС дома");
            string homeFIAS = this.Get<string>("HOME.HOME_FIAS");
            this.client.OnLog(string.Format("\tФИАС дома: {0}", homeFIAS));
            exportCAChRequestCriteriaType exportCAChRequestCriteriaType = new exportCAChRequestCriteriaType();
            exportCAChRequestCriteriaType.Items = new object[3];
            exportCAChRequestCriteriaType.ItemsElementName = new ItemsChoiceType12[3];
            exportCAChRequestCriteriaType.Items[0] = client.RootEntityGUID;
            exportCAChRequestCriteriaType.Items[1] = homeFIAS;
            exportCAChRequestCriteriaType.Items[2] = true;
            exportCAChRequestCriteriaType.ItemsElementName[0] = ItemsChoiceType12.UOGUID;
            exportCAChRequestCriteriaType.ItemsElementName[1] = ItemsChoiceType12.FIASHouseGuid;
            exportCAChRequestCriteriaType.ItemsElementName[2] = ItemsChoiceType12.LastVersionOnly;

            exportCAChResult exportCAChResult = this.client.SendRequest<exportCAChResult>(() =>
            {
                return this.service.exportCAChData(new exportCAChRequest()
                {
                    Criteria = new exportCAChRequestCriteriaType[] { exportCAChRequestCriteriaType }
                });
            });

            ErrorMessageType errorMessage = GisGkhApiClient.GetItem<ErrorMessageType>(exportCAChResult);
            if (errorMessage != null)
            {
                this.client.OnLog($"{errorMessage.ErrorCode}: {errorMessage.Description}");
                return null;
            }

            var items = GisGkhApiClient.GetItems<exportCAChResultType>(exportCAChResult).ToList();
            // Only items whose type is exactly exportCAChResultTypeContract are kept, so charter
            // items in the same response are ignored.
            var contracts = items.Where(p => p.Item.GetType() == typeof(exportCAChResultTypeContract));

            // By default annulled and terminated contracts are skipped; includeTerminated keeps
            // terminated ones for RollOverContractManagmentHouse.
            var badStatus = new[] { ContractStatus.Annul, ContractStatus.Terminated };
            if (includeTerminated)
            {
                badStatus = new[] { ContractStatus.Annul };
            }

            exportCAChResultType item = null;
            // Both the Any-style check and the status search below use the filtered contracts
            // list, so only contract items are cast.
            if (contracts.Count() > 0)
            {
                item = contracts.FirstOrDefault(
                    p => !badStatus.Contains(((exportCAChResultTypeContract)p.Item).ContractStatus)
                );
            }
            if (item == null)
                return null;
            return (exportCAChResultTypeContract)item.Item;
        }

        /// <summary>
        /// Exports the latest document versions and returns either a charter or a contract as
        /// object, chosen by the type of the first returned item; the status filter then casts
        /// every item to that same type.
        /// </summary>
        internal object GetExportCAChData(bool includeTerminated = false)
        {
            this.client.OnLog(String.Format("Экспорт договора управления/устава по дому: {0}", this.Get<string>("HOME.HOME_ADDRESS")));
            this.client.OnLog("Получаем ФИАС дома");
            string homeFIAS = this.Get<string>("HOME.HOME_FIAS");
            this.client.OnLog("\tФИАС дома: " + homeFIAS);
            exportCAChRequestCriteriaType exportCAChRequestCriteriaType = new exportCAChRequestCriteriaType();
            exportCAChRequestCriteriaType.Items = new object[3];
            exportCAChRequestCriteriaType.ItemsElementName = new ItemsChoiceType12[3];
            exportCAChRequestCriteriaType.Items[0] = client.RootEntityGUID;
            exportCAChRequestCriteriaType.Items[1] = homeFIAS;
            exportCAChRequestCriteriaType.Items[2] = true;
            exportCAChRequestCriteriaType.ItemsElementName[0] = ItemsChoiceType12.UOGUID;
            exportCAChRequestCriteriaType.ItemsElementName[1] = ItemsChoiceType12.FIASHouseGuid;
            exportCAChRequestCriteriaType.ItemsElementName[2] = ItemsChoiceType12.LastVersionOnly;

            exportCAChResult exportCAChResult = client.SendRequest<exportCAChResult>(() =>
            {
                return service.exportCAChData(new exportCAChRequest()
                {
                    Criteria = new exportCAChRequestCriteriaType[] { exportCAChRequestCriteriaType }
                });
            });
            ErrorMessageType errorMessage = GisGkhApiClient.GetItem<ErrorMessageType>(exportCAChResult);
            if (errorMessage != null)
            {
                this.client.OnLog(errorMessage.ErrorCode + ": " + errorMessage.Description);
                return null;
            }

            exportCAChResultType[] items = GisGkhApiClient.GetItems<exportCAChResultType>(exportCAChResult);
            if (items.FirstOrDefault().Item.GetType() == typeof(exportCAChResultTypeCharter))
            {
                var badStatus = new[] { CharterStatus.Annul, CharterStatus.Terminated };
                if (includeTerminated)
                {
                    badStatus = new[] { CharterStatus.Annul };
                }
                var item = items.FirstOrDefault(p => !badStatus.Contains(((exportCAChResultTypeCharter)p.Item).CharterStatus));
                if (item == null)
                    return null;
                return (exportCAChResultTypeCharter)item.Item;
            }
            else if (items.FirstOrDefault().Item.GetType() == typeof(exportCAChResultTypeContract))
            {
                var badStatus = new[] { ContractStatus.Annul, ContractStatus.Terminated };
                if (includeTerminated)
                {
                    badStatus = new[] { ContractStatus.Annul };
                }
                var item = items.FirstOrDefault(p => !badStatus.Contains(((exportCAChResultTypeContract)p.Item).ContractStatus));
                if (item == null)
                    return null;
                return (exportCAChResultTypeContract)item.Item;
            }

            // A first item of any other type gives null, as do an error message and no item
            // passing the filter.
            return null;
        }

        /// <summary>
        /// Creates or updates the house itself through DataHouse built from HomeRow.
        /// </summary>
        public void CreateAndUpdateMKD()
        {
            var dataHouse = new DataHouse(this, HomeRow);
            dataHouse.CreateOrUpdate();
        }

        /// <summary>
        /// Reads HOME_FIAS from HomeRow and exports that house.
        /// </summary>
        private exportHouseResult GetExportHouse()
        {
            string fias = ((DataRowView)HomeRow)["HOME_FIAS"].ToString();
            return this.GetExportHouse(fias);
        }

        /// <summary>
        /// Sends exportHouseData for the given FIAS through client.SendRequest and returns the raw
        /// result without checking for errors.
        /// </summary>
        private exportHouseResult GetExportHouse(string fias)
        {
            exportHouseResult result = client.SendRequest<exportHouseResult>(() =>
            {
                return service.exportHouseData(fias);
            });

            return result;
        }

        /// <summary>
        /// Creates the house remotely when missing, then passes the exported house to
        /// DataAccountBase to create or update its accounts.
        /// </summary>
        public void CreateOrUpdateAccountData()
        {
            var exportedHouse = GetExportHouse();

            Console.WriteLine(exportedHouse.ToString());

            DataHouse dataHouse = new DataHouse(this, HomeRow);
            if (!dataHouse.ExistsInTheApi()) { dataHouse.Create(); }
            DataAccountBase dataAccounts = new DataAccountBase(this, HomeRow) { exportHouse = exportedHouse };
            dataAccounts.CreateOrUpdate();
        }

        /// <summary>
        /// Copies every open account of the house (Closed == null) into a new ACCOUNTDATA row, a
        /// new PAYER row and an ACCOUNTTOPAYER link row, then saves the set once at the end.
        /// </summary>
        public void ExportAccountsData()
        {
            var accounts = this.GetExportAccountData().Items.Cast<exportAccountResultType>().Where(p => p.Closed == null);
            foreach (var account in accounts)
            {
                var rowAccount = this.set.NewRow("ACCOUNTDATA", true);
                rowAccount["ACCOUNTDATA_NUMBER"] = account.AccountNumber;
                rowAccount["ACCOUNTDATA_CREATIONDATE"] = account.CreationDate;
                rowAccount["ACCOUNTDATA_TOTALSQUARE"] = account.TotalSquare;
                rowAccount["ACCOUNTDATA_LIVESQUARE"] = account.ResidentialSquare;
                rowAccount["ACCOUNTDATA_HEATQUARE"] = account.HeatedArea;
                rowAccount["ACCOUNTDATA_LIVECNT"] = account.LivingPersonsNumber;

                var rowPayer = set.NewRow("PAYER", true);

                // The payer is either an individual (AccountIndType) or an organisation version
                // (RegOrgVersionType); a null or other item leaves the payer columns unset.
                if (account.PayerInfo.Item?.GetType() == typeof(AccountIndType))
                {
                    AccountIndType accountIndType = account.PayerInfo.Item as AccountIndType;
                    rowPayer["PAYER_LASTNAME"] = accountIndType.Surname;
                    rowPayer["PAYER_FIRSTNAME"] = accountIndType.FirstName;
                    rowPayer["PAYER_SECONDNAME"] = accountIndType.Patronymic;
                    // Sex M is stored as 1 and anything else as 0.
                    rowPayer["PAYER_SEX"] = DBData.IsEquals(accountIndType.Sex, Sex.M) ? 1 : 0;
                    rowPayer["PAYER_DATEBORN"] = accountIndType.DateOfBirth;
                    rowPayer["PAYER_ISRENTOR"] = account.PayerInfo.IsRenter;

                    // An individual's Item is either an identity document (ID) or a plain string,
                    // which is stored as SNILS.
                    if (accountIndType.Item.GetType() == typeof(ID))
                    {
                        ID type = accountIndType.Item as ID;

                        rowPayer["PAYER_IDENTITYDOCNUM"] = type.Number;
                        rowPayer["PAYER_IDENTITYDOCSER"] = type.Series;
                        // The document type code is turned into its NSI value with GetNsiValue(95,
                        // ...), and that value is matched against IDENTITYDOCTYPE_NAME to store
                        // the local type ID.
                        rowPayer["PAYER_IDENTITYDOCTYPE"] = set.GetValue("IDENTITYDOCTYPE", "IDENTITYDOCTYPE_ID", new object[] { "IDENTITYDOCTYPE_NAME", nsiHelper.GetNsiValue(95, type.Type.Code) });
                        rowPayer["PAYER_IDENTITYDOCDATE"] = type.IssueDate;
                    }
                    else if (accountIndType.Item.GetType() == typeof(string))
                    {
                        string snils = accountIndType.Item as string;
                        rowPayer["PAYER_SNILS"] = snils;
                    }
                }
                else if (account.PayerInfo.Item?.GetType() == typeof(RegOrgVersionType))
                {
                    RegOrgVersionType regOrgVersionType = account.PayerInfo.Item as RegOrgVersionType;

                    // Organisation payers need a second registry request by version GUID; KPP and
                    // OGRN are copied according to which of three version types comes back, and a
                    // foreign branch gives KPP only.
                    var itemOrgVersion = this.ExportOrganizationRegistryByVersion(regOrgVersionType.orgVersionGUID).OrgVersion.Item;
                    if (itemOrgVersion.GetType() == typeof(RegOrgCommonService.ForeignBranchType))
                    {
                        RegOrgCommonService.ForeignBranchType foreignBranchType = itemOrgVersion as RegOrgCommonService.ForeignBranchType;

                        rowPayer["PAYER_KPP"] = foreignBranchType.KPP;
                    }
                    else if (itemOrgVersion.GetType() == typeof(RegOrgCommonService.exportOrgRegistryResultTypeOrgVersionSubsidiary))
                    {
                        RegOrgCommonService.exportOrgRegistryResultTypeOrgVersionSubsidiary subsidiaryType = itemOrgVersion as RegOrgCommonService.exportOrgRegistryResultTypeOrgVersionSubsidiary;

                        rowPayer["PAYER_KPP"] = subsidiaryType.KPP;
                        rowPayer["PAYER_OGRN"] = subsidiaryType.OGRN;
                    }
                    else if (itemOrgVersion.GetType() == typeof(RegOrgCommonService.LegalType))
                    {
                        RegOrgCommonService.LegalType legalType = itemOrgVersion as RegOrgCommonService.LegalType;

                        rowPayer["PAYER_KPP"] = legalType.KPP;
                        rowPayer["PAYER_OGRN"] = legalType.OGRN;
                    }
                }

                var rowAccountToPayer = set.NewRow("ACCOUNTTOPAYER", true);
                // The link row copies the ID columns of the account and payer rows created in this
                // iteration.
                rowAccountToPayer["ACCOUNTDATA_ID"] = rowAccount["ACCOUNTDATA_ID"];
                rowAccountToPayer["PAYER_ID"] = rowPayer["PAYER_ID"];
            }
            this.set.Save();
        }

        /// <summary>
        /// Exports the accounts of the house whose FIAS is read from HomeRow; the raw result is
        /// returned, and callers check it for an error message themselves.
        /// </summary>
        public exportAccountResult GetExportAccountData()
        {
            string fias = ((DataRowView)this.HomeRow)["HOME_FIAS"].ToString();
            return client.SendRequest<exportAccountResult>(() =>
            {
                return this.service.exportAccountData(fias);
            });
        }

        /// <summary>
        /// Reads public property contracts from the service and saves them to the database, with
        /// files when downloadFiles is true.
        /// </summary>
        public void ExportPublicPropertyContractData(bool downloadFiles)
        {
            DataPublicPropertyContractBase dataPublicPropertyContract = new DataPublicPropertyContractBase(this);
            dataPublicPropertyContract.SaveToDB(downloadFiles);
        }

        /// <summary>
        /// Reads metering devices from the service and saves them to the database, with files when
        /// downLoadFiles is true.
        /// </summary>
        public void ExportMeteringDeviceData(bool downLoadFiles)
        {
            DataMeteringDeviceBase dataMeteringDevice = new DataMeteringDeviceBase(this);
            dataMeteringDevice.SaveToDB(downLoadFiles);
        }

        /// <summary>
        /// Reads the house from the service and saves it, with the three flags choosing whether
        /// common property, entrances and premises are included.
        /// </summary>
        public void ExportHouse(bool exportOGF, bool exportEntrances, bool exportPremises)
        {
            var dataHouse = new DataHouse(this);
            dataHouse.SaveToDB(exportOGF, exportEntrances, exportPremises);
        }

        /// <summary>
        /// Reads accounts from the service and saves them through DataAccountBase.
        /// </summary>
        public void ExportAccountData()
        {
            DataAccountBase dataAccount = new DataAccountBase(this);
            dataAccount.SaveToDB();
        }

        /// <summary>
        /// Reads voting protocols from the service and saves them, with files when downloadFiles is
        /// true.
        /// </summary>
        public void ExportProtocolData(bool downloadFiles)
        {
            var dataProtocol = new DataProtocolBase(this);
            dataProtocol.SaveToDB(downloadFiles);
        }

        /// <summary>
        /// Reads work plans from the service and saves them through DataWorkingListBase.
        /// </summary>
        public void ExportWorkPlanData()
        {
            var dataWorkPlan = new DataWorkingListBase(this);
            dataWorkPlan.SaveToDB();
        }

        /// <summary>
        /// Sends the house's local payment documents to the bills service, one import request per
        /// month and year. Each document is linked to its open remote account, marked for
        /// withdrawal or exposure by its local state, and carries one charge per PAYMENTDOCSERVICES
        /// row; errors from an import are logged and the next period still runs.
        /// </summary>
        public void CreateOrCancelPaymentDocument()
        {
			client.OnLog(string.Format("Выгрузка платежных документов по дому {0}.", ((DataRowView)HomeRow)["HOME_FIAS"]));

			Int64 MKD_ID = this.Get<Int64>("HOME.HOME_ID");
            var rowHome = set.GetRow("HOME", "HOME_ID", MKD_ID);
            var rowMKD = set.GetRow("MKD", "HOME_ID", MKD_ID);
            var rowMKDManageFirm = set.GetRow("MKDMANAGEFIRM", "MKD_ID", rowMKD["MKD_ID"]);

            // The query walks MKD, entrances, premises, account links and accounts, then joins
            // PAYMENTDOC by account number, all limited to this MKD.
            var strBld = new StringBuilder(@"select distinct PAYMENTDOC.* from mkd 
                                                                                inner join ENTRANCEMKD on ENTRANCEMKD.MKD_ID = MKD.MKD_ID
                                                                                inner join premises on premises.ENTRANCEMKD_ID = ENTRANCEMKD.ENTRANCEMKD_ID
                                                                                inner join ACCOUNTTOPREMISES on ACCOUNTTOPREMISES.PREMISES_ID = PREMISES.PREMISES_ID
                                                                                inner join ACCOUNTDATA on ACCOUNTTOPREMISES.ACCOUNTDATA_ID = ACCOUNTDATA.ACCOUNTDATA_ID
                                                                                inner join PAYMENTDOC on PAYMENTDOC.ACCOUNTDATA_NUMBER = ACCOUNTDATA.ACCOUNTDATA_NUMBER
                                                                                where MKD.MKD_ID = @MKD_ID");
            // The placeholder is replaced with the MKD_ID after Convert.ToInt64, so the inserted
            // text is an integer.
            strBld.Replace("@MKD_ID", Convert.ToInt64(rowMKD["MKD_ID"]).ToString());

            DBTable dbTable = set.GetView(strBld.ToString(), null);
            // A null view or no rows throws, naming the house FIAS.
            if (dbTable == null || dbTable.Count() == 0) throw new Exception(string.Format("Платежные документы для дома {0} не найдены в базе данных.", ((DataRowView)HomeRow)["HOME_FIAS"]));

            // Rows are grouped by month and year, and one import request is sent per period. Each
            // payment document appears once, even when its account is linked to several premises.
            var grouped = dbTable.GroupBy(x => new { PAYMENTDOC_MONTH = x["PAYMENTDOC_MONTH"], PAYMENTDOC_YEAR = x["PAYMENTDOC_YEAR"] });
            foreach (var group in grouped)
            {
                // The group key values are converted to int and short, the types that the request
                // Items and the export helpers expect.
                int paymentDocMonth = Convert.ToInt32(group.Key.PAYMENTDOC_MONTH);
                Int16 paymentDocYear = Convert.ToInt16(group.Key.PAYMENTDOC_YEAR);

                client.OnLog(string.Format("\tНачало выгрузки за период: {0}.{1}", paymentDocMonth, paymentDocYear));

                BillsService.importPaymentDocumentRequest payments = new BillsService.importPaymentDocumentRequest();
                var PaymentInformations = new List<BillsService.importPaymentDocumentRequestPaymentInformation>();
                var PaymentDocuments = new List<BillsService.importPaymentDocumentRequestPaymentDocument>();
                foreach (var rowPAYMENTDOC in group)
                {
                    // A payment information entry is built for each row but kept only for the
                    // first row with a given operating account number, so documents paid to the
                    // same account share one entry.
                    BillsService.importPaymentDocumentRequestPaymentInformation paymentInfo = new BillsService.importPaymentDocumentRequestPaymentInformation
                    {
                        BankBIK = rowPAYMENTDOC["PAYMENTRECEIVER_BIK"].ToString(),
                        operatingAccountNumber = rowPAYMENTDOC["PAYMENTRECEIVER_ACCOUNT"].ToString(),
                        TransportGUID = ServiceHelper.GenerateGUID()
                    };

                    if (!PaymentInformations.Any(i => i.operatingAccountNumber == paymentInfo.operatingAccountNumber))
                    {
                        PaymentInformations.Add(paymentInfo);
                    }

                    this.client.OnLog(string.Format("\tФормируем платежный документ с номером: {0}", rowPAYMENTDOC["PAYMENTDOC_NUMBER"]));
                    BillsService.importPaymentDocumentRequestPaymentDocument paymentDoc = new BillsService.importPaymentDocumentRequestPaymentDocument();
                    {

                        // The house's account list is fetched from the service again for each
                        // document row; an error message, or no open account with the row's
                        // number, logs and skips the row.
                        var valAccount = this.GetExportAccountData();
                        GisGkhApiClient.ErrorMessage resultExportAccountError = GisGkhApiClient.GetErrorMessage(valAccount);
                        if (resultExportAccountError != null)
                        {
                            this.client.OnLog(resultExportAccountError.ToString());
                            continue;
                        }

                        var accounts = valAccount.Items.Cast<exportAccountResultType>().ToArray();
                        // SingleOrDefault throws if two open accounts share the number.
                        var account = accounts.SingleOrDefault(i => i.AccountNumber == rowPAYMENTDOC["ACCOUNTDATA_NUMBER"].ToString() && i.Closed == null);

                        if (account == null)
                        {
                            this.client.OnLog(string.Format("\tВнимание! В системе ГИС ЖКХ не найден лицевой счёт под номером: {0}", rowPAYMENTDOC["ACCOUNTDATA_NUMBER"]));
                            continue;
                        }

                        paymentDoc.AccountGuid = account.AccountGUID;
                        paymentDoc.AddressInfo = new BillsService.PaymentDocumentTypeAddressInfo
                        {
                            TotalSquare = account.TotalSquare,
                            TotalSquareSpecified = true
                        };

                        paymentDoc.PaymentDocumentNumber = rowPAYMENTDOC["PAYMENTDOC_NUMBER"].ToString();

                        // The key is the TransportGUID of the kept entry for this account number,
                        // which may have come from an earlier row rather than the paymentInfo just
                        // built.
                        var PaymentInfo = PaymentInformations.SingleOrDefault(i => i.operatingAccountNumber == paymentInfo.operatingAccountNumber);
                        if (PaymentInfo != null)
                        {
                            paymentDoc.PaymentInformationKey = PaymentInfo.TransportGUID.ToString();
                        }

                        // When the service already holds a document with this number for the
                        // period and house, its PaymentDocumentID is set on the new document; on
                        // an error or no match the ID stays unset.
                        var exportedPayDoc = ExportSingleOrDefaultPaymentDocument(paymentDocMonth, paymentDocYear, rowHome["HOME_FIAS"].ToString(), paymentDoc.PaymentDocumentNumber);
                        if (exportedPayDoc != null)
                        {
                            paymentDoc.PaymentDocumentID = exportedPayDoc.PaymentDocumentID;
                        }

                        // State text "Отозван" selects Withdraw and "Выставлен" Expose; "В
                        // проекте" sets neither, and any other text throws from
                        // ConvertPaymentDocState.
                        if (this.ConvertPaymentDocState(rowPAYMENTDOC["PAYMENTDOC_STATE"].ToString()) == PaymentDocState.Recall)
                        {
                            client.OnLog($"\tПлатежный документ № {paymentDoc.PaymentDocumentNumber} Статус: Отзыв");
                            paymentDoc.Item = true;
                            paymentDoc.ItemElementName = BillsService.ItemChoiceType.Withdraw;
                        }
                        else if (this.ConvertPaymentDocState(rowPAYMENTDOC["PAYMENTDOC_STATE"].ToString()) == PaymentDocState.Propose)
                        {
                            client.OnLog($"\tПлатежный документ № {paymentDoc.PaymentDocumentNumber} Статус: Выставлен на оплату");
                            paymentDoc.Item = true;
                            paymentDoc.ItemElementName = BillsService.ItemChoiceType.Expose;
                        }

                        // Optional sums are sent only when the column is not DBNull, each with its
                        // Specified flag set.
                        if (!(rowPAYMENTDOC["PAYMENTDOC_DEBTPREVIOUSPERIOD"] is DBNull))
                        {
                            paymentDoc.DebtPreviousPeriods = Convert.ToDecimal(rowPAYMENTDOC["PAYMENTDOC_DEBTPREVIOUSPERIOD"]);
                            paymentDoc.DebtPreviousPeriodsSpecified = true;
                        }

                        if (!(rowPAYMENTDOC["PAYMENTDOC_ADVANCE"] is DBNull))
                        {
                            paymentDoc.AdvanceBllingPeriod = Convert.ToDecimal(rowPAYMENTDOC["PAYMENTDOC_ADVANCE"]);
                            paymentDoc.AdvanceBllingPeriodSpecified = true;
                        }

                        if (!(rowPAYMENTDOC["PAYMENTDOC_PICEMALPAY"] is DBNull))
                        {
                            paymentDoc.totalPiecemealPaymentSum = Convert.ToDecimal(rowPAYMENTDOC["PAYMENTDOC_PICEMALPAY"]);
                            paymentDoc.totalPiecemealPaymentSumSpecified = true;
                        }

                        paymentDoc.TransportGUID = ServiceHelper.GenerateGUID();

                        // Charge rows are found by document number alone.
                        var rows = set.GetRows("PAYMENTDOCSERVICES", "PAYMENTDOC_NUMBER", paymentDoc.PaymentDocumentNumber);

                        var chargeInfo = new List<BillsService.PaymentDocumentTypeChargeInfo>();

                        foreach (DBRow row in rows)
                        {
                            BillsService.PaymentDocumentTypeChargeInfo paymentDocumentTypeChargeInfo = new BillsService.PaymentDocumentTypeChargeInfo();

                            // PAYMENTDOC_TYPE picks the charge kind: 2 additional, 1 housing, 3
                            // communal, passing 1, 50 and 51 to GetNsi. The (int) cast needs the
                            // column to hold a boxed int, and a row with any other type still adds
                            // an empty ChargeInfo.
                            if ((int)row["PAYMENTDOC_TYPE"] == 2) // Доп.услуги
                            {
                                client.OnLog($"\t\tДобавление начисления по дополнительной услуге: {row["MKDADDSERVICESTYPE_NAME"]}");
                                BillsService.PDServiceChargeTypeAdditionalService PDServiceChargeTypeAdditionalService = new BillsService.PDServiceChargeTypeAdditionalService();

                                PDServiceChargeTypeAdditionalService.ServiceType = nsiHelper.GetNsi<BillsService.nsiRef>(1, row["MKDADDSERVICESTYPE_NAME"].ToString());
                                PDServiceChargeTypeAdditionalService.Rate = Convert.ToDecimal(row["PAYMENTDOC_RATE"]);
                                PDServiceChargeTypeAdditionalService.TotalPayable = Convert.ToDecimal(row["PAYMENTDOC_TOTALPAY"]);
                                PDServiceChargeTypeAdditionalService.AccountingPeriodTotal = Convert.ToDecimal(row["PAYMENTDOC_ACCOUNTTOTAL"]);

                                // Consumption for additional services is an array holding one
                                // volume.
                                if (!(row["PAYMENTDOC_VOLUME"] is DBNull))
                                {
                                    PDServiceChargeTypeAdditionalService.Consumption = new BillsService.PDServiceChargeTypeAdditionalServiceVolume[]
                                    {
                                        new BillsService.PDServiceChargeTypeAdditionalServiceVolume { Value = Convert.ToDecimal(row["PAYMENTDOC_VOLUME"])  }
                                    };
                                }

                                PDServiceChargeTypeAdditionalService.ServiceCharge = new BillsService.ServiceChargeType();

                                if (!(row["PAYMENTDOC_DISCOUNT"] is DBNull))
                                {
                                    PDServiceChargeTypeAdditionalService.ServiceCharge.MoneyDiscount = Convert.ToDecimal(row["PAYMENTDOC_DISCOUNT"]);
                                    PDServiceChargeTypeAdditionalService.ServiceCharge.MoneyDiscountSpecified = true;
                                }

                                if (!(row["PAYMENTDOC_RECALCULATION"] is DBNull))
                                {
                                    PDServiceChargeTypeAdditionalService.ServiceCharge.MoneyRecalculation = Convert.ToDecimal(row["PAYMENTDOC_RECALCULATION"]);
                                    PDServiceChargeTypeAdditionalService.ServiceCharge.MoneyRecalculationSpecified = true;
                                }

                                PDServiceChargeTypeAdditionalService.CalcExplanation = row["PAYMENTDOC_CALCEXPLANATION"].ToString();

                                paymentDocumentTypeChargeInfo.Item = PDServiceChargeTypeAdditionalService;
                                client.OnLog("\t\tНачисления по услуге добавлены");
                            }

                            // Housing consumption is a single object wrapping one volume value,
                            // unlike the arrays used for additional and communal services.
                            if ((int)row["PAYMENTDOC_TYPE"] == 1) // Жилищные услуги
                            {
                                client.OnLog($"\t\tДобавление начисления по жилищной услуге: {row["MKDSERVICESTYPE_NAME"]}");
                                BillsService.PDServiceChargeTypeHousingService PDServiceChargeTypeHousingService = new BillsService.PDServiceChargeTypeHousingService();

                                PDServiceChargeTypeHousingService.ServiceType = nsiHelper.GetNsi<BillsService.nsiRef>(50, row["MKDSERVICESTYPE_NAME"].ToString());
                                PDServiceChargeTypeHousingService.Rate = Convert.ToDecimal(row["PAYMENTDOC_RATE"]);
                                PDServiceChargeTypeHousingService.TotalPayable = Convert.ToDecimal(row["PAYMENTDOC_TOTALPAY"]);
                                PDServiceChargeTypeHousingService.AccountingPeriodTotal = Convert.ToDecimal(row["PAYMENTDOC_ACCOUNTTOTAL"]);

                                if (!(row["PAYMENTDOC_VOLUME"] is DBNull))
                                {
                                    PDServiceChargeTypeHousingService.Consumption = new BillsService.PDServiceChargeTypeHousingServiceConsumption()
                                    {
                                        Volume = new BillsService.PDServiceChargeTypeHousingServiceConsumptionVolume()
                                        {
                                            Value = Convert.ToDecimal(row["PAYMENTDOC_VOLUME"])
                                        }
                                    };
                                }

                                PDServiceChargeTypeHousingService.ServiceCharge = new BillsService.ServiceChargeType();

                                if (!(row["PAYMENTDOC_DISCOUNT"] is DBNull))
                                {
                                    PDServiceChargeTypeHousingService.ServiceCharge.MoneyDiscount = Convert.ToDecimal(row["PAYMENTDOC_DISCOUNT"]);
                                    PDServiceChargeTypeHousingService.ServiceCharge.MoneyDiscountSpecified = true;
                                }

                                if (!(row["PAYMENTDOC_RECALCULATION"] is DBNull))
                                {
                                    PDServiceChargeTypeHousingService.ServiceCharge.MoneyRecalculation = Convert.ToDecimal(row["PAYMENTDOC_RECALCULATION"]);
                                    PDServiceChargeTypeHousingService.ServiceCharge.MoneyRecalculationSpecified = true;
                                }

                                PDServiceChargeTypeHousingService.CalcExplanation = row["PAYMENTDOC_CALCEXPLANATION"].ToString();

                                paymentDocumentTypeChargeInfo.Item = PDServiceChargeTypeHousingService;
                                client.OnLog("\t\tНачисления по услуге добавлены");
                            }

                            // Communal charges also carry ServiceInformation, created every time,
                            // with each consumption and norm value set only when its column is not
                            // DBNull.
                            if ((int)row["PAYMENTDOC_TYPE"] == 3) // Коммунальные услуги
                            {
                                client.OnLog($"\t\tДобавление начисления по коммунальной услуге: {row["MKDSERVICESTYPE_NAME"]}");
                                BillsService.PDServiceChargeTypeMunicipalService PDServiceChargeTypeMunicipalService = new BillsService.PDServiceChargeTypeMunicipalService();

                                PDServiceChargeTypeMunicipalService.ServiceType = nsiHelper.GetNsi<BillsService.nsiRef>(51, row["MKDSERVICESTYPE_NAME"].ToString());
                                PDServiceChargeTypeMunicipalService.Rate = Convert.ToDecimal(row["PAYMENTDOC_RATE"]);
                                PDServiceChargeTypeMunicipalService.TotalPayable = Convert.ToDecimal(row["PAYMENTDOC_TOTALPAY"]);
                                PDServiceChargeTypeMunicipalService.AccountingPeriodTotal = Convert.ToDecimal(row["PAYMENTDOC_ACCOUNTTOTAL"]);

                                if (!(row["PAYMENTDOC_VOLUME"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.Consumption = new BillsService.PDServiceChargeTypeMunicipalServiceVolume[]
                                    {
                                        new BillsService.PDServiceChargeTypeMunicipalServiceVolume { Value = Convert.ToDecimal(row["PAYMENTDOC_VOLUME"]) }
                                    };
                                }

                                PDServiceChargeTypeMunicipalService.ServiceCharge = new BillsService.ServiceChargeType();

                                if (!(row["PAYMENTDOC_DISCOUNT"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.ServiceCharge.MoneyDiscount = Convert.ToDecimal(row["PAYMENTDOC_DISCOUNT"]);
                                    PDServiceChargeTypeMunicipalService.ServiceCharge.MoneyDiscountSpecified = true;
                                }

                                if (!(row["PAYMENTDOC_RECALCULATION"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.ServiceCharge.MoneyRecalculation = Convert.ToDecimal(row["PAYMENTDOC_RECALCULATION"]);
                                    PDServiceChargeTypeMunicipalService.ServiceCharge.MoneyRecalculationSpecified = true;
                                }

                                PDServiceChargeTypeMunicipalService.ServiceInformation = new BillsService.ServiceInformation();
                                if (!(row["PAYMENTDOC_INDCURVALUE"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.individualConsumptionCurrentValue = Convert.ToDecimal(row["PAYMENTDOC_INDCURVALUE"]);
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.individualConsumptionCurrentValueSpecified = true;
                                }

                                if (!(row["PAYMENTDOC_INDSUMMVOL"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.houseTotalIndividualConsumption = Convert.ToDecimal(row["PAYMENTDOC_INDSUMMVOL"]);
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.houseTotalIndividualConsumptionSpecified = true;
                                }

                                if (!(row["PAYMENTDOC_INDNORM"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.individualConsumptionNorm = Convert.ToDecimal(row["PAYMENTDOC_INDNORM"]);
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.individualConsumptionNormSpecified = true;
                                }

                                if (!(row["PAYMENTDOC_MUNNORM"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.houseOverallNeedsNorm = Convert.ToDecimal(row["PAYMENTDOC_MUNNORM"]);
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.houseOverallNeedsNormSpecified = true;
                                }

                                if (!(row["PAYMENTDOC_MUNSUMMVOL"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.houseTotalHouseOverallNeeds = Convert.ToDecimal(row["PAYMENTDOC_MUNSUMMVOL"]);
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.houseTotalHouseOverallNeedsSpecified = true;
                                }

                                if (!(row["PAYMENTDOC_MUNCURVALUE"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.houseOverallNeedsCurrentValue = Convert.ToDecimal(row["PAYMENTDOC_MUNCURVALUE"]);
                                    PDServiceChargeTypeMunicipalService.ServiceInformation.houseOverallNeedsCurrentValueSpecified = true;
                                }

                                // The communal and individual consumption payable sums are
                                // optional as well and are sent with their Specified flags.
                                if (!(row["PAYMENTDOC_COMPAYSUM"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.MunicipalServiceCommunalConsumptionPayable = Convert.ToDecimal(row["PAYMENTDOC_COMPAYSUM"]);
                                    PDServiceChargeTypeMunicipalService.MunicipalServiceCommunalConsumptionPayableSpecified = true;
                                }

                                if (!(row["PAYMENTDOC_INDPAYSUM"] is DBNull))
                                {
                                    PDServiceChargeTypeMunicipalService.MunicipalServiceIndividualConsumptionPayable = Convert.ToDecimal(row["PAYMENTDOC_INDPAYSUM"]);
                                    PDServiceChargeTypeMunicipalService.MunicipalServiceIndividualConsumptionPayableSpecified = true;
                                }

                                PDServiceChargeTypeMunicipalService.CalcExplanation = row["PAYMENTDOC_CALCEXPLANATION"].ToString();

                                paymentDocumentTypeChargeInfo.Item = PDServiceChargeTypeMunicipalService;
                                client.OnLog("\t\tНачисления по услуге добавлены");
                            }
                            chargeInfo.Add(paymentDocumentTypeChargeInfo);
                        }

                        // Only the charge entries go into the document's Items array.
                        var items = new List<object>();
                        items.AddRange(chargeInfo);
                        paymentDoc.Items = items.ToArray();

                        PaymentDocuments.Add(paymentDoc);

                        client.OnLog("\tПлатежный документ №" + paymentDoc.PaymentDocumentNumber + " сформирован.");
                    }
                }

                // The request's Items array is a choice list in the order month, year, all payment
                // information entries, then all documents.
                var output = new List<object>();
                output.Add(paymentDocMonth);
                output.Add(paymentDocYear);
                output.AddRange(PaymentInformations);
                output.AddRange(PaymentDocuments);

                payments.Items = output.ToArray();

                if (payments.Items.Count() == 0)
                {
                    this.client.OnLog("\tОтсутсвтвуют платежные документы для выгрузки.");
                }

                // The import result is checked with GetErrorMessage, so an error is logged rather
                // than thrown and the next period is still processed.
                var documentResult = GisGkhApiClient.GetErrorMessage(this.client.SendRequest<BillsService.ImportResult>(() =>
                {
                    return this.service.importPaymentDocumentData(payments);
                }));

                if (documentResult == null)
                {
                    this.client.OnLog($"\tВыгрузка за период: {paymentDocMonth}.{paymentDocYear} завершена.");
                } else
                    this.client.OnLog(documentResult.ToString());

            }
            client.OnLog(string.Format("Выгрузка платежных документов по дому {0} завершена.", ((DataRowView)HomeRow)["HOME_FIAS"]));
        }

        /// <summary>
        /// Reads supply resource contracts for the house FIAS and saves them, with files when
        /// downloadFiles is true.
        /// </summary>
        public void ExportSRC(bool downloadFiles)
        {
            var dataSRC = new Data.SRC.DataSupplyResourceContractContext(this, ((DataRowView)HomeRow)["HOME_FIAS"].ToString(), null, true);
            dataSRC.SaveToDB(downloadFiles);
        }

        /// <summary>
        /// Pulls the payment documents of one month and year for every remote account of the house
        /// and stores them as PAYMENTDOC and PAYMENTDOCSERVICES rows, saving the set once at the
        /// end.
        /// </summary>
        public void ExportPaymentDocumentData(int Month, Int16 Year)
        {
            Int64 MKD_ID = this.Get<Int64>("HOME.HOME_ID");
            var rowHome = set.GetRow("HOME", "HOME_ID", MKD_ID);
            var rowMKD = set.GetRow("MKD", "HOME_ID", MKD_ID);
            var rowMKDManageFirm = set.GetRow("MKDMANAGEFIRM", "MKD_ID", rowMKD["MKD_ID"]);

            var accountResult = this.GetExportAccountData();

            var errorResultExportAccount = GisGkhApiClient.GetErrorMessage(accountResult);
            if (errorResultExportAccount != null)
            {
                // The INT002012 code is logged and ends the method without saving; any other error
                // code goes to ThrowErrorIfExists.
                if (errorResultExportAccount.ErrorCode == "INT002012") 
                {
                    Client.OnLog(errorResultExportAccount.ToString());
                    return; 
                }
                else
                    GisGkhApiClient.ThrowErrorIfExists(accountResult);
            }

            var accounts = accountResult.Items.Cast<exportAccountResultType>().ToList();
            foreach (var rs in accounts)
            {
                var exportPayDocResult = this.ExportPaymentDocumentByAccountNumber(Month, Year, rowHome["HOME_FIAS"].ToString(), rs.AccountNumber);

                var errorResult = GisGkhApiClient.GetErrorMessage(exportPayDocResult);
                if (errorResult != null)
                {
                    // The same INT002012 code only skips this account, so the documents read for
                    // the other accounts are still saved.
                    if (errorResult.ErrorCode == "INT002012")
                    {
                        Client.OnLog(errorResult.ToString());
                        continue;
                    }
                    else
                        GisGkhApiClient.ThrowErrorIfExists(exportPayDocResult);
                }

                foreach (var rp in exportPayDocResult.Items.Cast<BillsService.exportPaymentDocumentResultType>())
                {
                    // Each exported item is taken as a payment document; its receiver, number,
                    // period and optional sums fill a new PAYMENTDOC row.
                    var payDoc = rp.Item as BillsService.exportPaymentDocumentResultTypePaymentDocument;
                    var rowPAYMENTDOC = this.Set.NewRow("PAYMENTDOC", true);

                    rowPAYMENTDOC["PAYMENTRECEIVER_BIK"] = payDoc.PaymentInformation.BankBIK;
                    rowPAYMENTDOC["PAYMENTRECEIVER_ACCOUNT"] = payDoc.PaymentInformation.operatingAccountNumber;
                    rowPAYMENTDOC["PAYMENTDOC_NUMBER"] = payDoc.PaymentDocumentNumber;
                    rowPAYMENTDOC["ACCOUNTDATA_NUMBER"] = rs.AccountNumber;
                    rowPAYMENTDOC["PAYMENTDOC_MONTH"] = Month;
                    rowPAYMENTDOC["PAYMENTDOC_YEAR"] = Year;
                    rowPAYMENTDOC["PAYMENTDOC_DEBTPREVIOUSPERIOD"] = payDoc.DebtPreviousPeriods;
                    rowPAYMENTDOC["PAYMENTDOC_ADVANCE"] = payDoc.AdvanceBllingPeriod;
                    rowPAYMENTDOC["PAYMENTDOC_PICEMALPAY"] = payDoc.totalPiecemealPaymentSum;

                    // Only Expose and Withdraw are written, as "Выставлен" and "Отозван", the
                    // texts ConvertPaymentDocState reads when documents are sent back; other
                    // element names leave the state unset.
                    switch (payDoc.ItemElementName)
                    {
                        case BillsService.ItemChoiceType.Expose: rowPAYMENTDOC["PAYMENTDOC_STATE"] = "Выставлен"; break;
                        case BillsService.ItemChoiceType.Withdraw: { rowPAYMENTDOC["PAYMENTDOC_STATE"] = "Отозван"; break; }
                    }


                    foreach (var rr in payDoc.Items.Cast<BillsService.PaymentDocumentTypeChargeInfo>())
                    {
                        var rowPAYMENTDOCSERVICES = this.Set.NewRow("PAYMENTDOCSERVICES", true);

                        // Type codes 2, 1 and 3 match those CreateOrCancelPaymentDocument reads;
                        // the service name is turned back from its code by GetNsiItemValueByCode.
                        if (rr.Item.GetType() == typeof(BillsService.PDServiceChargeTypeAdditionalService))
                        {
                            var PDServiceChargeTypeAdditionalService = (rr.Item as BillsService.PDServiceChargeTypeAdditionalService);

                            rowPAYMENTDOCSERVICES["PAYMENTDOC_TYPE"] = 2;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_NUMBER"] = payDoc.PaymentDocumentNumber;
                            rowPAYMENTDOCSERVICES["MKDSERVICESTYPE_NAME"] = this.GetNsiItemValueByCode(PDServiceChargeTypeAdditionalService.ServiceType.Code);
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_RATE"] = PDServiceChargeTypeAdditionalService.Rate;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_TOTALPAY"] = PDServiceChargeTypeAdditionalService.TotalPayable;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_ACCOUNTTOTAL"] = PDServiceChargeTypeAdditionalService.AccountingPeriodTotal;
                            // Only the first consumption volume is kept.
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_VOLUME"] = PDServiceChargeTypeAdditionalService.Consumption?.FirstOrDefault().Value;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_DISCOUNT"] = PDServiceChargeTypeAdditionalService.ServiceCharge?.MoneyDiscount;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_RECALCULATION"] = PDServiceChargeTypeAdditionalService.ServiceCharge?.MoneyRecalculation;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_CALCEXPLANATION"] = PDServiceChargeTypeAdditionalService.CalcExplanation;
                        }
                        else if (rr.Item.GetType() == typeof(BillsService.PDServiceChargeTypeHousingService))
                        {
                            var PDServiceChargeTypeHousingService = (rr.Item as BillsService.PDServiceChargeTypeHousingService);

                            rowPAYMENTDOCSERVICES["PAYMENTDOC_TYPE"] = 1;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_NUMBER"] = payDoc.PaymentDocumentNumber;
                            rowPAYMENTDOCSERVICES["MKDSERVICESTYPE_NAME"] = this.GetNsiItemValueByCode(PDServiceChargeTypeHousingService.ServiceType.Code);
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_RATE"] = PDServiceChargeTypeHousingService.Rate;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_TOTALPAY"] = PDServiceChargeTypeHousingService.TotalPayable;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_ACCOUNTTOTAL"] = PDServiceChargeTypeHousingService.AccountingPeriodTotal;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_VOLUME"] = PDServiceChargeTypeHousingService.Consumption?.Volume.Value;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_DISCOUNT"] = PDServiceChargeTypeHousingService.ServiceCharge?.MoneyDiscount;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_RECALCULATION"] = PDServiceChargeTypeHousingService.ServiceCharge?.MoneyRecalculation;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_CALCEXPLANATION"] = PDServiceChargeTypeHousingService.CalcExplanation;
                        }
                        else if (rr.Item.GetType() == typeof(BillsService.PDServiceChargeTypeMunicipalService))
                        {
                            var PDServiceChargeTypeMunicipalService = (rr.Item as BillsService.PDServiceChargeTypeMunicipalService);

                            rowPAYMENTDOCSERVICES["PAYMENTDOC_TYPE"] = 3;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_NUMBER"] = payDoc.PaymentDocumentNumber;
                            rowPAYMENTDOCSERVICES["MKDSERVICESTYPE_NAME"] = this.GetNsiItemValueByCode(PDServiceChargeTypeMunicipalService.ServiceType.Code);
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_RATE"] = PDServiceChargeTypeMunicipalService.Rate;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_TOTALPAY"] = PDServiceChargeTypeMunicipalService.TotalPayable;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_ACCOUNTTOTAL"] = PDServiceChargeTypeMunicipalService.AccountingPeriodTotal;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_VOLUME"] = PDServiceChargeTypeMunicipalService.Consumption?.FirstOrDefault().Value;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_DISCOUNT"] = PDServiceChargeTypeMunicipalService.ServiceCharge?.MoneyDiscount;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_RECALCULATION"] = PDServiceChargeTypeMunicipalService.ServiceCharge?.MoneyRecalculation;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_INDCURVALUE"] = PDServiceChargeTypeMunicipalService.ServiceInformation?.individualConsumptionCurrentValue;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_INDSUMMVOL"] = PDServiceChargeTypeMunicipalService.ServiceInformation?.houseTotalIndividualConsumption;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_INDNORM"] = PDServiceChargeTypeMunicipalService.ServiceInformation?.individualConsumptionNorm;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_MUNNORM"] = PDServiceChargeTypeMunicipalService.ServiceInformation?.houseOverallNeedsNorm;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_MUNSUMMVOL"] = PDServiceChargeTypeMunicipalService.ServiceInformation?.houseTotalHouseOverallNeeds;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_MUNCURVALUE"] = PDServiceChargeTypeMunicipalService.ServiceInformation?.houseOverallNeedsCurrentValue;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_COMPAYSUM"] = PDServiceChargeTypeMunicipalService.MunicipalServiceCommunalConsumptionPayable;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_INDPAYSUM"] = PDServiceChargeTypeMunicipalService.MunicipalServiceIndividualConsumptionPayable;
                            rowPAYMENTDOCSERVICES["PAYMENTDOC_CALCEXPLANATION"] = PDServiceChargeTypeMunicipalService.CalcExplanation;
                        }
                    }
                }
            }

            this.set.Save();
        }

        /// <summary>
        /// Fills notifications of order execution for the given month and year from the service and
        /// saves them.
        /// </summary>
        public void ExportPaymentNotificationsData(int Month, Int16 Year)
        {
            DataNotifications dataNotifications = new DataNotifications(this, HomeRow);
            dataNotifications.FillFromApi(Month, Year);
            dataNotifications.SaveToDB();
        }

        private string GetNsiItemValueByCode(string Code)
        {
            // A code is looked up across registries 1, 51 and 50 together, those the organisation
            // has. Single throws if that code is absent or is active in more than one of them.
            var NsiNumbers = new[] { "1", "51", "50" };

            var nsiRows = new List<DBRow>();
            foreach (var Registry in NsiNumbers)
            {
                // One NSI row is looked up per registry number; a registry not found gives a null
                // entry, which the next loop skips.
                nsiRows.Add(set.GetRow("NSI", "NSI_REGISTRYNUMBER", Registry));
            }
            
            var nsiItemRows = new List<DBRow>();
            foreach (var nsi in nsiRows.Where(n => n != null))
            {
                nsiItemRows.AddRange(set.GetRows("NSIITEM", "NSI_ID", nsi["NSI_ID"]));
            }

            // Codes are compared as exact strings, and NSIITEM_ISACTUAL must convert to true.
            return nsiItemRows.Where(p => p["NSIITEM_CODE"].ToString() == Code && Convert.ToBoolean(p["NSIITEM_ISACTUAL"])).Single()["NSIITEM_VALUE"].ToString();
        }

        /// <summary>
        /// Exports the current charter or contract of the house and updates its services through
        /// the matching private overload; throws when neither is found.
        /// </summary>
        public void UpdateServicesContractObject(string inn)
        {
            client.OnLog(string.Format("Обновление услуг по дому {0}.", ((DataRowView)HomeRow)["HOME_FIAS"]));

            var exportedCAChData = GetExportCAChData();
            if (exportedCAChData == null)
            {
                throw new Exception("Не найден действующий договор/устав! Попробуйте его создать!");
            }
            // Устав
            if (exportedCAChData.GetType() == typeof(exportCAChResultTypeCharter))
            {
                UpdateServicesContractObject(exportedCAChData as exportCAChResultTypeCharter, inn);
            }
            // ДУ
            else if (exportedCAChData.GetType() == typeof(exportCAChResultTypeContract))
            {
                UpdateServicesContractObject(exportedCAChData as exportCAChResultTypeContract, inn);
            }
            client.OnLog(string.Format("Услуги по дому {0} обновлены.", ((DataRowView)HomeRow)["HOME_FIAS"]));
        }

        /// <summary>
        /// Rebuilds a charter edit from the exported version: charter and protocol attachments are
        /// downloaded into their folders and re-uploaded from there, date and date details are kept
        /// from the export, and services are replaced by the local MKDSERVICES rows.
        /// </summary>
        private void UpdateServicesContractObject(exportCAChResultTypeCharter exportedCAChData, string inn)
        {
            object MKD_ID = ((DataRowView)this.HomeRow)["HOME_ID"];
            var homeFIAS = set.GetRow("HOME", "HOME_ID", MKD_ID)["HOME_FIAS"];
            var rowMKD = set.GetRow("MKD", "HOME_ID", MKD_ID);
            GisGkhFilePathHelperObsolete fileHelper = new GisGkhFilePathHelperObsolete(inn);

            importCharterRequestEditCharter editCharter = new importCharterRequestEditCharter();



            var charterFolder = fileHelper.GetMKDManageCharterPath(this.HomeRow);
            foreach (var attachment in exportedCAChData.AttachmentCharter)
            {
                this.DownloadAttachment(attachment, charterFolder, ServiceHelper.FileService.agreements);
            }
            AttachmentType[] AttachmentCharter = new AttachmentType[exportedCAChData.AttachmentCharter.Length];
            var uploadCharterAttachments = Directory.GetFiles(charterFolder).ToArray();
            // Files are re-uploaded by position for as many entries as the export had; two
            // exported attachments take the first two files Directory.GetFiles returns, which can
            // include files already in the folder.
            for (int i = 0; i < exportedCAChData.AttachmentCharter.Length; i++)
            {
                AttachmentCharter[i] = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, uploadCharterAttachments[i]);
            }
            editCharter.AttachmentCharter = AttachmentCharter;

            // Устав
            if (exportedCAChData.MeetingProtocol.Items.First().GetType() == typeof(AttachmentType))
            {
                // When the first protocol item is an attachment, every item is downloaded as one
                // and re-uploaded by position from the owners' protocol folder.
                var protocolFolder = fileHelper.GetMKDOwnersProtocolPath(this.HomeRow);
                foreach (var item in exportedCAChData.MeetingProtocol.Items)
                {
                    this.DownloadAttachment(item as AttachmentType, protocolFolder, ServiceHelper.FileService.agreements);
                }

                AttachmentType[] items = new AttachmentType[exportedCAChData.MeetingProtocol.Items.Length];
                var uploadOkAttachments = Directory.GetFiles(protocolFolder).ToArray();
                for (int i = 0; i < exportedCAChData.MeetingProtocol.Items.Length; i++)
                {
                    items[i] = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, uploadOkAttachments[i]);
                }
                editCharter.MeetingProtocol = new CharterTypeMeetingProtocol() { Items = items };
            }
            else
            {
                // Otherwise the exported protocol items are passed on unchanged.
                editCharter.MeetingProtocol = this.ConvertToCharterTypeMeetingProtocol(exportedCAChData.MeetingProtocol);
            }

            editCharter.CharterVersionGUID = exportedCAChData.CharterVersionGUID;
            editCharter.Date = exportedCAChData.Date;
            editCharter.DateDetails = exportedCAChData.DateDetails;

            var houseServices = new List<importCharterRequestEditCharterContractObjectEditHouseService>();
            var doServices = new List<importCharterRequestEditCharterContractObjectEditAddService>();
            foreach (var mkdService in set.GetRows("MKDSERVICES", "MKD_ID", rowMKD["MKD_ID"]))
            {
                if (!DBData.IsEmpty(mkdService["MKDADDSERVICESTYPE_ID"]))
                {
                    var service = new importCharterRequestEditCharterContractObjectEditAddService();
                    service.BaseServiceCharter = new BaseServiceCharterType
                    {
                        Item = true,
                    };
                    service.StartDate = Convert.ToDateTime(mkdService["MKDSERVICES_STARTDATE"]);
                    service.EndDate = Convert.ToDateTime(mkdService["MKDSERVICES_ENDDATE"]);
                    // Additional types are again found by name, and a missing one throws.
                    var serviceType = set.GetRow("MKDADDSERVICESTYPE", "MKDADDSERVICESTYPE_NAME",  mkdService["MKDSERVICESTYPE_NAME"]);
                    if (serviceType != null)
                    {
                        service.ServiceType = this.nsiHelper.GetNsi<nsiRef>(1, serviceType["MKDADDSERVICESTYPE_NAME"].ToString());
                    }
                    else
                    {
                        throw new Exception("Не найдена соотвесвующая дополнительная услуга для управляемого объекта.");
                    }
                    doServices.Add(service);
                }
                else
                {
                    var service = new importCharterRequestEditCharterContractObjectEditHouseService();
                    service.BaseServiceCharter = new BaseServiceCharterType
                    {
                        Item = true,
                    };
                    service.StartDate = Convert.ToDateTime(mkdService["MKDSERVICES_STARTDATE"]);
                    service.EndDate = Convert.ToDateTime(mkdService["MKDSERVICES_ENDDATE"]);
                    service.ServiceType = this.nsiHelper.GetNsi<nsiRef>(3, mkdService["MKDSERVICESTYPE_NAME"].ToString());

                    houseServices.Add(service);
                }
            }

            // The contract object for this house is matched by FIAS string; its version GUID and
            // dates are kept from the export, and only the services change.
            var contractObject = exportedCAChData.ContractObject.Where(p => p.FIASHouseGuid == homeFIAS.ToString()).FirstOrDefault();
            editCharter.ContractObject = new importCharterRequestEditCharterContractObject[]
            {
                  new importCharterRequestEditCharterContractObject()
                  {
                      TransportGUID = ServiceHelper.GenerateGUID(),
                      Item = new importCharterRequestEditCharterContractObjectEdit()
                      {
                          BaseMService = new BaseServiceCharterType()
                          {
                              Item = true
                          },
                          ContractObjectVersionGUID = contractObject.ContractObjectVersionGUID,
                          EndDate = contractObject.EndDate,
                          EndDateSpecified = contractObject.EndDateSpecified,
                          StartDate = contractObject.StartDate,
                          FIASHouseGuid = contractObject.FIASHouseGuid,
                          AddService = doServices.ToArray(),
                          HouseService = houseServices.ToArray()
                      }
                  }
            };

            importCharterRequest importCharterRequest = new importCharterRequest()
            {
                Item = editCharter,
                TransportGUID = ServiceHelper.GenerateGUID(),
            };

            ImportResult result = client.SendRequest<ImportResult>(() =>
            {
                return service.importCharterData(importCharterRequest);
            });
            GisGkhApiClient.ThrowErrorIfExists(result);
        }

        /// <summary>
        /// Copies the exported protocol's Items into the import protocol type.
        /// </summary>
        private CharterTypeMeetingProtocol ConvertToCharterTypeMeetingProtocol(CharterExportTypeMeetingProtocol exportMeetingProtocol)
        {
            return new CharterTypeMeetingProtocol()
            {
                Items = exportMeetingProtocol.Items
            };
        }

        /// <summary>
        /// Rebuilds a contract edit from the exported version: contract, agreement and protocol
        /// files are downloaded and re-uploaded, header fields are copied from the export, and
        /// services are replaced by the local MKDSERVICES rows.
        /// </summary>
        private void UpdateServicesContractObject(exportCAChResultTypeContract exportedCAChData, string inn)
        {
            object MKD_ID = ((DataRowView)this.HomeRow)["HOME_ID"];

            var homeFIAS = set.GetRow("HOME", "HOME_ID", MKD_ID)["HOME_FIAS"];
            var rowMKD = set.GetRow("MKD", "HOME_ID", MKD_ID);
            GisGkhFilePathHelperObsolete fileHelper = new GisGkhFilePathHelperObsolete(inn);
            importContractRequestContractEditContract editContract = new importContractRequestContractEditContract();
            var contractAttahFolder = fileHelper.GetMKDManageDocPath(this.HomeRow);
            foreach (var attachment in exportedCAChData.ContractAttachment)
            {
                this.DownloadAttachment(attachment, contractAttahFolder, ServiceHelper.FileService.agreements);
            }
            // Contract files are re-uploaded by position in the folder listing, as many as the
            // export had.
            AttachmentType[] contractAttachements = new AttachmentType[exportedCAChData.ContractAttachment.Length];
            var uploadContractAttachments = Directory.GetFiles(contractAttahFolder).ToArray();
            for (int i = 0; i < exportedCAChData.ContractAttachment.Length; i++)
            {
                contractAttachements[i] = client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, uploadContractAttachments[i]);
            }
            editContract.ContractAttachment = contractAttachements;

            if(exportedCAChData.AgreementAttachment!=null)
            {
                // Agreement i (counted from 1) is downloaded into its own numbered folder, and
                // then the first file of each numbered folder is uploaded; i and j advance
                // together.
                var index = 1;
                foreach (var att in exportedCAChData.AgreementAttachment)
                {
                    var agrementPath = fileHelper.GetMKDAdditionalAgreements(this.HomeRow, index);
                    this.DownloadAttachment(att, agrementPath, ServiceHelper.FileService.agreements);
                    index++;
                }
                ContractTypeAgreementAttachment[] agrAttachments = new ContractTypeAgreementAttachment[exportedCAChData.AgreementAttachment.Length];
                string[] uploadAgrAtt = new string[exportedCAChData.AgreementAttachment.Length];
                int j = 1;
                for (int i = 1; i <= exportedCAChData.AgreementAttachment.Length; i++)
                {
                    var uploadAgrAttachments = Directory.GetFiles(fileHelper.GetMKDAdditionalAgreements(this.HomeRow, j)).ToArray();
                    uploadAgrAtt[i - 1] = uploadAgrAttachments.FirstOrDefault();
                    agrAttachments[i-1] = client.UploadFile<ContractTypeAgreementAttachment>(ServiceHelper.FileService.agreements, uploadAgrAtt[i - 1]);
                    j++;
                }
                editContract.AgreementAttachment = agrAttachments;
            }

            editContract.Protocol = new ContractTypeProtocol();
            List<object> ok = new List<object>();
            List<ItemsChoiceType5> elementNames = new List<ItemsChoiceType5>();
            // Each exported protocol group is walked by position. Attachments are downloaded into
            // the owners' or contest folder and re-uploaded from Path.Combine(folder, Name), the
            // name DownloadAttachment wrote, and purchase numbers pass through as strings. Other
            // kinds are dropped, and all groups end up in one new ProtocolAdd.
            foreach (ContractTypeProtocolProtocolAdd el in exportedCAChData.Protocol.Items)
            {
                for (int i = 0; i < el.Items.Count(); i++)
                {
                    switch (el.ItemsElementName[i])
                    {
                        case ItemsChoiceType5.ProtocolBuildingOwner:
                            var path1 = fileHelper.GetMKDOwnersProtocolPath(this.HomeRow);
                            DownloadAttachment(el.Items[i] as AttachmentType, path1, ServiceHelper.FileService.agreements);

                            ok.Add(client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, Path.Combine(path1, (el.Items[i] as AttachmentType).Name)));
                            elementNames.Add(ItemsChoiceType5.ProtocolBuildingOwner);
                            break;
                        case ItemsChoiceType5.ProtocolMeetingBoard:
                            var path2 = fileHelper.GetMKDOwnersProtocolPath(this.HomeRow);
                            DownloadAttachment(el.Items[i] as AttachmentType, path2, ServiceHelper.FileService.agreements);

                            ok.Add(client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, Path.Combine(path2, (el.Items[i] as AttachmentType).Name)));
                            elementNames.Add(ItemsChoiceType5.ProtocolMeetingBoard);
                            break;
                        case ItemsChoiceType5.ProtocolMeetingOwners:
                            var path3 = fileHelper.GetMKDOwnersProtocolPath(this.HomeRow);
                            DownloadAttachment(el.Items[i] as AttachmentType, path3, ServiceHelper.FileService.agreements);

                            ok.Add(client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, Path.Combine(path3, (el.Items[i] as AttachmentType).Name)));
                            elementNames.Add(ItemsChoiceType5.ProtocolMeetingOwners);
                            break;
                        case ItemsChoiceType5.ProtocolOK:
                            var path4 = fileHelper.GetMKDOkProtocolPath(this.HomeRow);
                            DownloadAttachment(el.Items[i] as AttachmentType, path4, ServiceHelper.FileService.agreements);

                            ok.Add(client.UploadFile<AttachmentType>(ServiceHelper.FileService.agreements, Path.Combine(path4, (el.Items[i] as AttachmentType).Name)));
                            elementNames.Add(ItemsChoiceType5.ProtocolOK);
                            break;
                        case ItemsChoiceType5.PurchaseNumber:
                            ok.Add((el.Items[i] as string));
                            elementNames.Add(ItemsChoiceType5.PurchaseNumber);
                            break;
                    }
                }
            }

            ContractTypeProtocolProtocolAdd addprot = new ContractTypeProtocolProtocolAdd();
            addprot.Items = ok.ToArray();
            addprot.ItemsElementName = elementNames.ToArray();
            editContract.Protocol.Items = new object[] { addprot };

            List<importContractRequestContractEditContractContractObjectEditHouseService> houseServices = new List<importContractRequestContractEditContractContractObjectEditHouseService>();
            List<importContractRequestContractEditContractContractObjectEditAddService> doServices = new List<importContractRequestContractEditContractContractObjectEditAddService>();
            foreach (var mkdService in set.GetRows("MKDSERVICES", "MKD_ID", rowMKD["MKD_ID"]))
            {
                if (!DBData.IsEmpty(mkdService["MKDADDSERVICESTYPE_ID"]))
                {
                    var service = new importContractRequestContractEditContractContractObjectEditAddService();
                    service.BaseService = new BaseServiceType
                    {
                        Item = true,
                    };
                    set.GetRows("MKDADDSERVICESTYPE");
                    service.StartDate = Convert.ToDateTime(mkdService["MKDSERVICES_STARTDATE"]);
                    service.EndDate = Convert.ToDateTime(mkdService["MKDSERVICES_ENDDATE"]);
                    var serviceType = set.GetRow("MKDADDSERVICESTYPE", "MKDADDSERVICESTYPE_NAME",  mkdService["MKDSERVICESTYPE_NAME"]);
                    if (serviceType != null)
                    {
                        service.ServiceType = this.nsiHelper.GetNsi<nsiRef>(1, serviceType["MKDADDSERVICESTYPE_NAME"].ToString());
                    }
                    else
                    {
                        throw new Exception("Не найдена соотвесвующая дополнительная услуга для управляемого объекта.");
                    }
                    doServices.Add(service);
                }
                else
                {
                    var service = new importContractRequestContractEditContractContractObjectEditHouseService();
                    service.BaseService = new BaseServiceType
                    {
                        Item = true,
                    };
                    service.StartDate = Convert.ToDateTime(mkdService["MKDSERVICES_STARTDATE"]);
                    service.EndDate = Convert.ToDateTime(mkdService["MKDSERVICES_ENDDATE"]);
                    service.ServiceType = this.nsiHelper.GetNsi<nsiRef>(3, mkdService["MKDSERVICESTYPE_NAME"].ToString());

                    houseServices.Add(service);
                }
            }

            // As in the charter overload, the house's contract object is matched by FIAS, and its
            // version GUID and dates are kept.
            var contractObject = exportedCAChData.ContractObject.Where(p => p.FIASHouseGuid == homeFIAS.ToString()).FirstOrDefault();
            editContract.ContractObject = new importContractRequestContractEditContractContractObject[]
            {
                  new importContractRequestContractEditContractContractObject()
                  {
                      TransportGUID = ServiceHelper.GenerateGUID(),
                      Item = new importContractRequestContractEditContractContractObjectEdit()
                      {
                          BaseMService = new BaseServiceType()
                          {
                              Item = true
                          },
                          ContractObjectVersionGUID = contractObject.ContractObjectVersionGUID,
                          EndDate = contractObject.EndDate,
                          EndDateSpecified = contractObject.EndDateSpecified,
                          StartDate = contractObject.StartDate,
                          FIASHouseGuid = contractObject.FIASHouseGuid,
                          AddService = doServices.ToArray(),
                          HouseService = houseServices.ToArray()
                      }
                  }
            };
            // Basis, version GUID, date details, number, dates and the Owners choice are copied
            // unchanged from the exported version.
            editContract.ContractBase = exportedCAChData.ContractBase;
            editContract.ContractVersionGUID = exportedCAChData.ContractVersionGUID;
            editContract.DateDetails = exportedCAChData.DateDetails;
            editContract.DocNum = exportedCAChData.DocNum;
            editContract.EffectiveDate = exportedCAChData.EffectiveDate;
            editContract.Item = exportedCAChData.Item;
            editContract.ItemElementName = exportedCAChData.ItemElementName;
            editContract.PlanDateComptetion = exportedCAChData.PlanDateComptetion;
            editContract.SigningDate = exportedCAChData.SigningDate;

            importContractRequestContract importContractRequest = new importContractRequestContract()
            {
                Item = editContract,
                TransportGUID = ServiceHelper.GenerateGUID(),
            };

            ImportResult result = this.client.SendRequest<ImportResult>(() =>
            {
                return this.service.importContractData(new importContractRequestContract[]
                {
                    importContractRequest,
                });
            });
            GisGkhApiClient.ThrowErrorIfExists(result);
        }

        public void ImportSupplierNotificationsOfOrderExecution()
        {
            DataNotifications dataNotifications = new DataNotifications(this, HomeRow);
            dataNotifications.CreateOrUpdate();
        }

        /// <summary>
        /// Exports notifications of order execution filtered by year, month, house FIAS and
        /// document number, given as parallel values and tags; the raw result is returned.
        /// </summary>
        public BillsService.exportNotificationsOfOrderExecutionResult ExportNotificationOfOrderExecution(int month, Int16 year, string fias, string paymentDocumentNumber)
        {
            BillsService.exportNotificationsOfOrderExecutionRequestSupplierIDs exportedNotificationRequestItem = new BillsService.exportNotificationsOfOrderExecutionRequestSupplierIDs();
            exportedNotificationRequestItem.Items = new object[] { year, month, fias, paymentDocumentNumber };
            exportedNotificationRequestItem.ItemsElementName = new BillsService.ItemsChoiceType4[] { BillsService.ItemsChoiceType4.Year, BillsService.ItemsChoiceType4.Month, BillsService.ItemsChoiceType4.FIASHouseGuid, BillsService.ItemsChoiceType4.PaymentDocumentNumber };

            BillsService.exportNotificationsOfOrderExecutionResult response = client.SendRequest<BillsService.exportNotificationsOfOrderExecutionResult>(() =>
            {
                return service.exportNotificationsOfOrderExecution(exportedNotificationRequestItem);
            });

            return response;
        }

        /// <summary>
        /// Returns the single exported document with this number for the period and house, or null
        /// when the response carries an error message or no item; SingleOrDefault throws on more
        /// than one.
        /// </summary>
        public BillsService.exportPaymentDocumentResultTypePaymentDocument ExportSingleOrDefaultPaymentDocument(int month, Int16 year, string fiasHouse, string payDocNum)
        {
            var resExp = ExportPaymentDocument(month, year, fiasHouse, payDocNum);

            if (GisGkhApiClient.GetErrorMessage(resExp) != null) return null;

            var single = resExp.Items.Cast<BillsService.exportPaymentDocumentResultType>().SingleOrDefault();
            return single?.Item as BillsService.exportPaymentDocumentResultTypePaymentDocument;
        }

        /// <summary>
        /// Exports payment documents filtered by year, month, house FIAS and document number, given
        /// as parallel values and tags.
        /// </summary>
        private BillsService.exportPaymentDocumentResult ExportPaymentDocument(int month, Int16 year, string fiasHouse, string payDocNum)
        {
            BillsService.exportPaymentDocumentRequest exportPaymentDocumentRequest = new BillsService.exportPaymentDocumentRequest();
            exportPaymentDocumentRequest.Items = new object[] { year, month, fiasHouse, payDocNum };
            exportPaymentDocumentRequest.ItemsElementName = new BillsService.ItemsChoiceType3[] { BillsService.ItemsChoiceType3.Year, BillsService.ItemsChoiceType3.Month, BillsService.ItemsChoiceType3.FIASHouseGuid, BillsService.ItemsChoiceType3.PaymentDocumentNumber };

            BillsService.exportPaymentDocumentResult result = client.SendRequest<BillsService.exportPaymentDocumentResult>(() =>
            {
                return service.exportPaymentDocumentData(exportPaymentDocumentRequest);
            });

            return result;
        }

        /// <summary>
        /// Same export as ExportPaymentDocument, filtered by account number instead of document
        /// number.
        /// </summary>
        public BillsService.exportPaymentDocumentResult ExportPaymentDocumentByAccountNumber(int Month, Int16 Year, string FIASHouseGuid, string AccountNumber)
        {
            BillsService.exportPaymentDocumentRequest exportPaymentDocumentRequest = new BillsService.exportPaymentDocumentRequest();
            exportPaymentDocumentRequest.Items = new object[] { Year, Month, FIASHouseGuid, AccountNumber };
            exportPaymentDocumentRequest.ItemsElementName = new BillsService.ItemsChoiceType3[] { BillsService.ItemsChoiceType3.Year, BillsService.ItemsChoiceType3.Month, BillsService.ItemsChoiceType3.FIASHouseGuid, BillsService.ItemsChoiceType3.AccountNumber };

            BillsService.exportPaymentDocumentResult result = client.SendRequest<BillsService.exportPaymentDocumentResult>(() =>
            {
                return service.exportPaymentDocumentData(exportPaymentDocumentRequest);
            });
            return result;
        }

        /// <summary>
        /// Maps the three local state texts to PaymentDocState; any other text throws with a
        /// message listing the allowed words.
        /// </summary>
        private PaymentDocState ConvertPaymentDocState(string state)
        {
            switch (state)
            {
                case "Отозван": return PaymentDocState.Recall;
                case "Выставлен": return PaymentDocState.Propose;
                case "В проекте": return PaymentDocState.InDraft;
                default: throw new Exception("Неправильное имя статуса платежного документа. Возможные варианты: Отозван, Выставлен");
            }
        }

        public void CreateOrUpdateMeteringDeviceData()
        {
        }

        /// <summary>
        /// Copies the current contract into local rows: header fields into MKDMANAGEFIRM (type 1),
        /// agreements into MKDAGREEMENTSCONTRACT and services into new MKDSERVICES rows. It saves,
        /// and when downloadFiles is set it downloads the attachments into the INN's folders and
        /// saves again.
        /// </summary>
        public void ExportContracts(string inn, bool downloadFiles)
        {
            var homeFIAS = this.Get<string>("HOME.HOME_FIAS");
            var address = this.Get<string>("HOME.HOME_ADDRESS");

            exportCAChResultTypeContract upcomingContract = GetExportContractData();
            if (upcomingContract == null)
            {
                client.OnLog("Отсутствует договор управления для дома");
                return;
            }

            client.OnLog("Заполняем данные по ДУ.");

            // The firm row is found or created by the MKD_ID property and type 1, not by HOME_ID.
            var rowMKDManageFirm = this.set.GetRowOrNew("MKDMANAGEFIRM", "MKD_ID", MKD_ID, "MKDMANAGEFIRM_TYPE", 1);
            // The basis name is stored as text, the form that the MANAGEBASETYPE relation later
            // reads back when a contract is placed or edited.
            rowMKDManageFirm["MKDMANAGEFIRM_MANAGEBASETYPEGIS"] = upcomingContract.ContractBase?.Name;
            rowMKDManageFirm["MKDMANAGEFIRM_TYPE"] = 1;
            rowMKDManageFirm["MKDMANAGEFIRM_NUMDOCGIS"] = upcomingContract.DocNum;

            var contractProtocol = upcomingContract?.Protocol?.Items?.OfType<ContractTypeProtocolProtocolAdd>().FirstOrDefault();
            if (contractProtocol != null)
            {
                // The purchase number is taken from the first protocol group, at the position of
                // its PurchaseNumber tag, when there is one.
                var purchaseIndex = Array.IndexOf(contractProtocol.ItemsElementName, ItemsChoiceType5.PurchaseNumber);
                if (purchaseIndex >= 0)
                {
                    rowMKDManageFirm["MKDMANAGEFIRM_OKPURCHASENUMBER"] = contractProtocol.Items[purchaseIndex];
                }
            }

            rowMKDManageFirm["MKDMANAGEFIRM_DATEZAKLDOCGIS"] = upcomingContract.SigningDate;
            rowMKDManageFirm["MKDMANAGEFIRM_DATEDOCGIS"] = upcomingContract.EffectiveDate;
            rowMKDManageFirm["MKDMANAGEFIRM_DATEENDDOC"] = upcomingContract.PlanDateComptetion;
            this.FillExportedDateDetails(rowMKDManageFirm, upcomingContract.DateDetails);

            var contractObject = upcomingContract?.ContractObject?.FirstOrDefault();
            rowMKDManageFirm["MKDMANAGEFIRM_DATEMNGSTARTGIS"] = contractObject?.StartDate;
            rowMKDManageFirm["MKDMANAGEFIRM_DATEMANAGEEND"] = contractObject?.EndDate;

            if (upcomingContract.Terminate != null)
            {
                rowMKDManageFirm["MKDMANAGEFIRM_TERMINATEDATE"] = upcomingContract.Terminate.Terminate;
                rowMKDManageFirm["MKDMANAGEFIRM_TERMINATEREASON"] = upcomingContract.Terminate.ReasonRef?.Name;
            }

            // When there are no agreements, i < null is false and the loop is skipped; ROWNUM i +
            // 1 is the number the placement and edit methods use to find rows and folders.
            for (int i = 0; i < upcomingContract.AgreementAttachment?.Length; i++)
            {
                var item = upcomingContract.AgreementAttachment[i];
                var rowAgrementsContact = set.GetRowOrNew("MKDAGREEMENTSCONTRACT", "MKDMANAGEFIRM_ID", rowMKDManageFirm["MKDMANAGEFIRM_ID"], "MKDAGREEMENTSCONTRACT_DATE", item.ImprintAgreement.AgreementDate, "MKDAGREEMENTSCONTRACT_NUMBER",item.ImprintAgreement.AgreementNumber);
                rowAgrementsContact["MKDMANAGEFIRM_ID"] = rowMKDManageFirm["MKDMANAGEFIRM_ID"];
                rowAgrementsContact["MKDAGREEMENTSCONTRACT_DATE"] = item.ImprintAgreement.AgreementDate;
                rowAgrementsContact["MKDAGREEMENTSCONTRACT_NUMBER"] = item.ImprintAgreement.AgreementNumber;
                rowAgrementsContact["MKDAGREEMENTSCONTRACT_ROWNUM"] = i+1;
            }

            if (contractObject?.AddService != null)
            {
                foreach (var service in contractObject?.AddService)
                {
                    // Each exported additional service gets a new MKDSERVICES row whose type row
                    // is found or created by name.
                    var rowService = set.NewRow("MKDSERVICES", true);
                    rowService["MKD_ID"] = MKD_ID;
                    rowService["MKDSERVICES_STARTDATE"] = service.StartDate;
                    rowService["MKDSERVICES_ENDDATE"] = service.EndDate;
                    var rowAddService = set.GetRowOrNew("MKDADDSERVICESTYPE", "MKDADDSERVICESTYPE_NAME", service.ServiceType.Name);
                    rowService["MKDADDSERVICESTYPE_ID"] = rowAddService["MKDADDSERVICESTYPE_ID"];
                }
            }

            if (contractObject?.HouseService != null)
            {
                foreach (var service in contractObject?.HouseService)
                {
                    // Each exported house service gets a new row holding the service name itself.
                    var rowService = set.NewRow("MKDSERVICES", true);
                    rowService["MKD_ID"] = MKD_ID;
                    rowService["MKDSERVICES_STARTDATE"] = service.StartDate;
                    rowService["MKDSERVICES_ENDDATE"] = service.EndDate;
                    rowService["MKDSERVICESTYPE_NAME"] = service.ServiceType.Name;
                }
            }

            set.Save();

            if (downloadFiles)
            {
                client.OnLog("Загружаем файловые вложения.");
                GisGkhFilePathHelperObsolete fileHelper = new GisGkhFilePathHelperObsolete(inn);
                if (upcomingContract.ContractAttachment != null)
                {
                    foreach (var attachment in upcomingContract.ContractAttachment)
                    {
                        this.DownloadAttachment(attachment, fileHelper.GetMKDManageDocPath(this.HomeRow), ServiceHelper.FileService.agreements);
                    }
                }

                if (upcomingContract.AgreementAttachment != null)
                {
                    for (int i = 0; i < upcomingContract.AgreementAttachment.Length; i++)
                    {
                        var item = upcomingContract.AgreementAttachment[i];
                        // Agreement i is downloaded into the folder numbered i + 1, matching the
                        // ROWNUM written above.
                        this.DownloadAttachment(item, fileHelper.GetMKDAdditionalAgreements(this.HomeRow, i + 1), ServiceHelper.FileService.agreements);
                    }
                }

                var protocols = upcomingContract?.Protocol?.Items?.OfType<ContractTypeProtocolProtocolAdd>().FirstOrDefault();
                if (protocols != null)
                {
                    var index = 0;

                    // IndexOf searches from index; after a hit index moves past it, and when no
                    // more are found IndexOf returns -1, which index++ turns into 0 and ends the
                    // loop. For tags [Owners, OK, Owners] the owners' loop hits 0 and 2, then
                    // stops.
                    do
                    {
                        index = Array.IndexOf(protocols.ItemsElementName, ItemsChoiceType5.ProtocolMeetingOwners, index);
                        if (index >= 0 && downloadFiles)
                        {
                            var pawtn = (protocols.Items[index] as AttachmentType);
                            this.DownloadAttachment(pawtn, fileHelper.GetMKDOwnersProtocolPath(this.HomeRow), ServiceHelper.FileService.agreements);
                        }
                        index++;
                    } while (index > 0);

                    index = 0;
                    do
                    {
                        index = Array.IndexOf(protocols.ItemsElementName, ItemsChoiceType5.ProtocolOK, index);
                        if (index >= 0 && downloadFiles)
                        {
                            var pawok = (protocols.Items[index] as AttachmentType);
                            this.DownloadAttachment(pawok, fileHelper.GetMKDOkProtocolPath(this.HomeRow), ServiceHelper.FileService.agreements);
                        }
                        index++;
                    } while (index > 0);
                }
            }
            set.Save();
        }

        /// <summary>
        /// Reverses CreateDateDetails: a bool day item is stored as "Последний" and any other item
        /// as its number; payment month flags become true only for NextMounth, while metering flags
        /// copy IsNextMonth.
        /// </summary>
        private void FillExportedDateDetails(DBRow row, DateDetailsType dateDetails)
        {
            row["MKDMANAGEFIRM_PAYDOCDAY"] = dateDetails.PaymentDocumentInterval.Item is bool ? "Последний" : dateDetails.PaymentDocumentInterval.Item;
            row["MKDMANAGEFIRM_PAYDOCCURMON"] = dateDetails.PaymentDocumentInterval.Item1ElementName == Item1ChoiceType.NextMounth;
            row["MKDMANAGEFIRM_PAYDAY"] = dateDetails.PaymentInterval.Item is bool ? "Последний" : dateDetails.PaymentInterval.Item;
            row["MKDMANAGEFIRM_PAYCURMON"] = dateDetails.PaymentInterval.Item1ElementName == Item1ChoiceType1.NextMounth;
            row["MKDMANAGEFIRM_METSTARTDAY"] = dateDetails.PeriodMetering.StartDate.Item is bool ? "Последний" : dateDetails.PeriodMetering.StartDate.Item;
            row["MKDMANAGEFIRM_METSTARTCURMON"] = dateDetails.PeriodMetering.StartDate.IsNextMonth;
            row["MKDMANAGEFIRM_METENDDAY"] = dateDetails.PeriodMetering.EndDate.Item is bool ? "Последний" : dateDetails.PeriodMetering.EndDate.Item;
            row["MKDMANAGEFIRM_METENDCURMON"] = dateDetails.PeriodMetering.EndDate.IsNextMonth;
        }

        /// <summary>
        /// Creates the folder when missing, then writes the attachment under its own name with
        /// FileMode.Create, so an existing file of that name is overwritten.
        /// </summary>
        public void DownloadAttachment(AttachmentType attachment, string folderPath, ServiceHelper.FileService fileServie)
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            using (FileStream fs = new FileStream(GetPathInFolder(folderPath, attachment.Name), FileMode.Create))
            {
                service.DownloadFile(fileServie, attachment.Attachment.AttachmentGUID, fs);
            }
        }

        /// <summary>
        /// Resolves the name under the folder and throws IOException when the full path falls
        /// outside it. For folder C:\a and name ..\b.txt the path becomes C:\b.txt, which lacks the
        /// prefix C:\a\ and is rejected; the trailing separator keeps C:\ab\x from counting as
        /// inside C:\a.
        /// </summary>
        private static string GetPathInFolder(string folderPath, string fileName)
        {
            string folder = Path.GetFullPath(folderPath);
            string fullPath = Path.GetFullPath(Path.Combine(folder, fileName));
            string prefix = folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                throw new IOException(string.Format("Недопустимое имя файла вложения: {0}", fileName));
            return fullPath;
        }

        #region Relations

        /// <summary>
        /// Fills rel: MANAGEBASETYPE pairs "1" and "2" with the two basis names, and "28" lists
        /// three values given without a separate key.
        /// </summary>
        private static void InitializeRelations()
        {
            rel = new Relation();

            string enumName;

            enumName = "MANAGEBASETYPE";
            rel.AddRelation(enumName, "1", "Решение собрания собственников");
            rel.AddRelation(enumName, "2", "Открытый конкурс");

            enumName = "28"; // КонструктивИсполнение
            rel.AddRelation(enumName, "Блочный");
            rel.AddRelation(enumName, "Кирпичный");
            rel.AddRelation(enumName, "Панельный");
        }

        #endregion

        /// <summary>
        /// Reads the managing firm's INN through a template that joins FIRMEXTEN to FIRM.
        /// </summary>
        public string GetManageFirmInn()
        {
            return this.Get<string>("FIRMEXTEN(FIRM_ID=FIRM_ID)FIRM.FIRM_INN");
        }

        /// <summary>
        /// Replaces the ":#2" marker: index 0 removes it, and any other index n writes ":#"
        /// followed by n + 1, so index 2 gives ":#3".
        /// </summary>
        private string numTemplate(int index, string template)
        {
            if (index == 0)
                return template.Replace(":#2", "");
            else
                return template.Replace(":#2", ":#" + (index + 1));
        }

        /// <summary>
        /// Reads the DescriptionAttribute of the configured TimeZone enum value and passes its text
        /// to GetNsi with 32; a member without the attribute makes the cast give null and reading
        /// Description throws.
        /// </summary>
        public nsiRef GetOlsonTZ()
        {
            Type speciesType = setting.TimeZone.GetType();
            MemberInfo memberInfo = speciesType.GetField(Enum.GetName(speciesType, setting.TimeZone));
            string description = ((DescriptionAttribute)Attribute.GetCustomAttribute(memberInfo, typeof(DescriptionAttribute))).Description;

            nsiRef result = nsiHelper.GetNsi<nsiRef>(32, description);
            return result;
        }

        /// <summary>
        /// Returns every file in the folder, throwing IOException when the folder does not exist or
        /// holds no file.
        /// </summary>
        private string[] GetAllFileNamesInDirectory(String directoryName)
        {
			if (!Directory.Exists(directoryName))
				throw new IOException(string.Format("Не создан путь: {0}", directoryName));

			var result = Directory.GetFiles(directoryName);
			if (result.Length == 0)
				throw new IOException(string.Format("По пути {0} нет ни одного файла", directoryName));

			return result;
		}

        #region Method "Get"

        /// <summary>
        /// Reads one value by template through client.OnReadTemplate, passing MKD_ID and Tag, then
        /// shapes it with PrepareValue. An empty template throws.
        /// </summary>
        public T Get<T>(
            string template,
            bool? AllowNull = null,
            bool? WriteEmptyString = null,
            int? RoundDigit = null,
            int? MaxStringLength = null,
            bool? AbsDigit = null)
        {
            if (template.Length == 0)
                throw new Exception("Строка шаблона пуста");

            GisGkhApiClient.ReadTemplateEventArgs args = client
                .OnReadTemplate<T>(MKD_ID, template, null, Tag);

            return this.PrepareValue<T>(args.ReturnValue, AllowNull,
                WriteEmptyString, RoundDigit, MaxStringLength, AbsDigit);
        }

        /// <summary>
        /// Looks a value up in rel under enumName. When template0_value1 is false, value is a
        /// template read as a string first; when true, value itself is the key.
        /// </summary>
        public T Get<T>(
            string enumName,
            object value,
            bool template0_value1 = false,
            bool? AllowNull = null,
            bool? WriteEmptyString = null,
            int? RoundDigit = null,
            int? MaxStringLength = null,
            bool? AbsDigit = null)
        {
            dynamic val;
            if (template0_value1 == false)
                val = Get<string>((string)value);
            else
                val = value;
            // A missing value gives null for a nullable T, since Activator.CreateInstance of a
            // Nullable type returns null, and throws for any other T.
            if (val == null)
            {
                var t = typeof(T);
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    return PrepareValue<T>(Activator.CreateInstance(typeof(T)), AllowNull,
                        WriteEmptyString, RoundDigit, MaxStringLength, AbsDigit);
                }
                else
                {
                    throw new Exception(enumName + ": не задано обязательное значение");
                }
            }

            bool result;
            dynamic ret = rel.Get<T>(enumName, val, out result);
            // A failed lookup is only logged; the value rel returned is still passed on to
            // PrepareValue.
            if (result == false && val != null)
            {
                client.OnLog($"Не удаётся найти значение \"{val}\" в перечислении \"{enumName}\"");
            }

            return this.PrepareValue<T>(ret, AllowNull,
                WriteEmptyString, RoundDigit, MaxStringLength, AbsDigit);
        }

        /// <summary>
        /// Applies the optional rules in a fixed order: null default, empty-string text,
        /// truncation, rounding, absolute value. Each rule runs only when its argument is given,
        /// and the dynamic result is converted to T on return.
        /// </summary>
        private T PrepareValue<T>(dynamic value,
            bool? AllowNull, bool? WriteEmptyString, int? RoundDigit,
            int? MaxStringLength, bool? AbsDigit)
        {
            var inputValueType = typeof(T);
            Type nullableType = null;

            if (inputValueType.IsGenericType && inputValueType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                nullableType = Nullable.GetUnderlyingType(inputValueType);
            }

            // With AllowNull false a null becomes "" for string, the underlying default for a
            // nullable type (int? gives 0) or default(T) for other value types.
            if (AllowNull == false)
            {
                if (value == null)
                {
                    if (inputValueType == typeof(string))
                        value = String.Empty;
                    else if (nullableType != null)
                        value = Activator.CreateInstance(nullableType);
                    else
                        value = Activator.CreateInstance(inputValueType);
                }
            }
            // Any non-null WriteEmptyString, even false, turns a null or empty string into "Нет".
            if (WriteEmptyString != null)
            {
                if (inputValueType == typeof(string))
                {
                    if (String.IsNullOrEmpty(value))
                        value = "Нет";
                }
            }
            // A string longer than the limit is cut and a warning logged; a limit of 3 turns
            // "abcdef" into "abc".
            if (MaxStringLength != null && inputValueType == typeof(string))
            {
                if (value != null)
                {
                    string str = value;
                    if (str.Length > MaxStringLength.Value)
                    {
                        client.OnLog(String.Concat(
                            "Предупреждение: Строка '", str,
                            "' была сокращена до ", MaxStringLength.Value,
                            " символов"), true);
                        value = str.Substring(0, MaxStringLength.Value);
                    }
                }
            }
            // Only decimal and double, or their nullable forms, are rounded, using Math.Round's
            // default to-even rule: 2.345m with 2 digits gives 2.34.
            if (RoundDigit != null)
            {
                if (value != null)
                {
                    var type = nullableType != null ? nullableType : inputValueType;
                    int dig = RoundDigit.Value;
                    if (type == typeof(decimal))
                    {
                        value = Math.Round((decimal)value, dig);
                    }
                    if (type == typeof(double))
                    {
                        value = Math.Round((double)value, dig);
                    }
                }
            }
            // Negative decimal or double values are replaced by their absolute value with a
            // warning; -5.5 becomes 5.5.
            if (AbsDigit != null)
            {
                if (value != null)
                {
                    var type = nullableType != null ? nullableType : inputValueType;
                    if (type == typeof(decimal))
                    {
                        var dec = (decimal)value;
                        if (dec < 0)
                        {
                            client.OnLog(
                                "Предупреждение: Значение '" + dec + "' взято по модулю", true);
                            value = Math.Abs(dec);
                        }
                    }
                    if (type == typeof(double))
                    {
                        var dou = (double)value;
                        if (dou < 0)
                        {
                            client.OnLog(
                                "Предупреждение: Значение '" + dou + "' взято по модулю", true);
                            value = Math.Abs(dou);
                        }
                    }
                }
            }

            return value;
        }

        #endregion
    }
}
