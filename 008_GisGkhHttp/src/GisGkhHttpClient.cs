/*
 * Connects to the housing service, uploads management agreements and charters from the local
 * database, and moves an agreement towards the running status. Each constructor builds a local
 * database set, initializes a cache database, creates the GisService that makes every remote call,
 * authorizes it and loads the current user before TemporaryData is built. GetFiasHouseList must
 * run before ImportAgreements, because the import, the demo filtering and GetHouseList all read
 * the FiasHouseList it fills. ImportAgreements matches each local row to a remote agreement, skips
 * locked or externally owned ones, then hands the pair to ProfileDataHelper steps chosen by the
 * contract settings. TryChangeAgreementStatus walks the withdraw, approve and submit requests and
 * re-checks the status after each.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using GisGkhHttp.Authorize;
using GisGkhHttp.Data;
using GisGkhHttp.Data.OrganizationWork;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Model.Accounts.Enums;
using GisGkhHttp.Model.AgreementInfo;
using GisGkhHttp.Model.Document;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using GisGkhHttp.Model.Managment.Agreement.Enums;
using GisGkhHttp.Model.Payment;
using GisGkhHttp.Model.Payment.PaymentAcquiring;
using GisGkhHttp.Model.Ppa;
using Newtonsoft.Json.Linq;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Enums;
using FenveVik;
using FenveVik.Export;
using FenveVik.Helpers;

namespace GisGkhHttp
{
    public partial class GisGkhHttpClient
    {
        /// <summary>
        /// Local database access, created in both constructors and exposed read-only through DBSet;
        /// the HOME, MKDMANAGEFIRM and MKDMANAGECO rows below come from it.
        /// </summary>
        internal DBSetExtension.DBSet Set;
        /// <summary>
        /// Assigned only by the settings-based constructor, so Authorize, GetFiasHouseList and
        /// ImportAgreements, which all read it, need that constructor to have been used.
        /// </summary>
        internal GisGkhHttpExportSetting Settings;
        /// <summary>
        /// Every remote request in this class goes through this service; it is authorized in the
        /// constructor before any other call is made on it.
        /// </summary>
        public GisService Service;
        public CurrentUser CurrentUser;
        public OrganizationSettings OrganizationSettings;
        public TemporaryData tempData;
        /// <summary>
        /// When true, GetFiasHouseList demands exactly one allowed house and ImportAgreements
        /// narrows the rows to those linked to that single house.
        /// </summary>
        public bool IsDemoMode;
        public bool IsPromoMode;
        private TextWriter _writer;
        private Dictionary<string, PaymentDocumentResult> _cachePayments;
        private List<PaymentDocument> _paymentDocItems;
        /// <summary>
        /// Background thread started by StartPing; StopPing only ever reaches the thread stored
        /// here.
        /// </summary>
        private Thread myThread;
        private AcquiringData _acquiringDataExisting;
        public ListWork listWork;

        public DBSetExtension.DBSet DBSet
        {
            get { return Set; }
        }

        public string _testpath = "";

        /// <summary>
        /// These template paths are relative, so file APIs resolve them against the process working
        /// directory.
        /// </summary>
        public string AccountImportExcelTemplate { get; set; } = "Res\\Шаблон ГИС ЛС.xlsx";

        public string AccountGroundsImportExcelTemplate { get; set; } = "Res\\Шаблон обновления оснований ЛС.xlsx";

        public string DeviceImportExcelTemplate { get; set; } = "Res\\Шаблон ГИС ПУ.xlsx";

        public string DeviceResPUImportExcelTemplate { get; set; } = "Res\\Шаблон импорта показаний ИПУ.xlsx";

        public string DeviceResODPUImportExcelTemplate { get; set; } = "Res\\Шаблон импорта показаний ОДПУ.xlsx";

        private List<DocumentImportDTO> DocumentImportDTOList = new List<DocumentImportDTO>();
        private Dictionary<AccountType, FenveVik.Excel.ExcelInteropWorkerX> excelWorkrer = new Dictionary<AccountType, FenveVik.Excel.ExcelInteropWorkerX>();
        private Dictionary<AgreementType, object> agreementListFull = new Dictionary<AgreementType, object>();
        private DateTime _minPaymentDate = DateTime.Now;
        private DateTime _maxPaymentDate = DateTime.Now.AddYears(-3);

        /// <summary>
        /// Order matters here: authorization must finish before GetUser, the user's OrgGuid is
        /// needed for the organization settings, and TemporaryData receives this instance only
        /// after CurrentUser is set. LastFillPaymentDocumentId starts one month before now.
        /// </summary>
        public GisGkhHttpClient(GisGkhHttpExportSetting setting, string dbPath = null, string dbClientLibraryPath = null, string dbCachePath = null)
        {
            Set = Global.CreateDBSet(dbPath, dbClientLibraryPath);
            Settings = setting;
            var cacheDb = new CacheDb();
            cacheDb.Initialize(dbCachePath, dbClientLibraryPath);
            Service = new GisService(cacheDb, setting);
            Service._writer = _writer;
            Authorize();
            CurrentUser = Service.GetUser(Settings.INN);
            OrganizationSettings = Service.GetOrganizationSettings(CurrentUser.OrgGuid);
            tempData = new TemporaryData(this);
            LastFillPaymentDocumentId = DateTime.Now.AddMonths(-1);
        }

        /// <summary>
        /// Takes an already built authorization service, passes useCache and clearCache to
        /// GisService, and asks for the user with a null INN. Settings and OrganizationSettings
        /// stay unassigned on this path.
        /// </summary>
        public GisGkhHttpClient(AuthorizeService auth, string dbPath = null, string dbClientLibraryPath = null, string dbCachePath = null, bool useCache = false, bool clearCache = true)
        {
            Set = Global.CreateDBSet(dbPath, dbClientLibraryPath);
            var cacheDb = new CacheDb();
            cacheDb.Initialize(dbCachePath, dbClientLibraryPath);
            Service = new GisService(cacheDb, useCache, clearCache);
            Service._writer = _writer;
            Service.Authorize(auth);
            CurrentUser = Service.GetUser(null);
            tempData = new TemporaryData(this);
            LastFillPaymentDocumentId = DateTime.Now.AddMonths(-1);
        }

        /// <summary>
        /// Picks the authorization service from Settings.Stend: both Sit kinds send the normal and
        /// the Sit login pairs, while Prod sends login, password, auth type, INN and OGRN. Any
        /// other stand throws, and the constructor fails with it.
        /// </summary>
        private void Authorize()
        {
            switch (Settings.Stend)
            {
                case GisGkhExportSetting.StendKind.Sit01:
                    Service.Authorize(new AuthorizeSit01Service(Settings.Login, Settings.Password, Settings.SitLogin, Settings.SitPassword));
                    return;
                case GisGkhExportSetting.StendKind.Sit02:
                    Service.Authorize(new AuthorizeSit02Service(Settings.Login, Settings.Password, Settings.SitLogin, Settings.SitPassword));
                    return;
                case GisGkhExportSetting.StendKind.Prod:
                    Service.Authorize(new AuthorizeGeneralService(Settings.Login, Settings.Password, Settings.AuthType, Settings.INN, Settings.OGRN));
                    return;
                default:
                    throw new Exception("Выбранный стенд не поддерживается");
            }
        }

        /// <summary>
        /// Runs Service.ConnectServer on a new thread; a second call overwrites myThread, so
        /// StopPing then stops only the later thread.
        /// </summary>
        public void StartPing()
        {
            myThread = new Thread(new ThreadStart(Service.ConnectServer));
            myThread.Start();
        }

        /// <summary>
        /// When no thread was started or it has already ended, this only clears the field.
        /// </summary>
        public void StopPing()
        {
            if (myThread != null && myThread.IsAlive)
            {
                myThread.Abort();
            }
            myThread = null;
        }

        public List<string> FiasHouseList { get; set; }

        /// <summary>
        /// Keeps HOME rows whose HOME_FIAS is non-empty and passes the license check for the INN.
        /// For example, three rows with one empty FIAS and one rejected by the check give a list of
        /// one code. Outside demo mode a null row set leaves FiasHouseList null.
        /// </summary>
        public void GetFiasHouseList()
        {
            var homeRows = Set.GetRows("HOME");
            var allowedRows = homeRows?.Where(p =>
                    !string.IsNullOrEmpty(p["HOME_FIAS"]?.ToString())
                    && FenveVik.AppSettings.AppContextHelper.License.IsDemoFias(Settings.INN, p["HOME_FIAS"]?.ToString()))
                .ToList();
            var fiasList = allowedRows?.Select(p => p["HOME_FIAS"]?.ToString()).ToList();

            // With zero or several allowed houses the method throws before the assignment below,
            // so FiasHouseList keeps its earlier value.
            if (IsDemoMode)
            {
                if (fiasList.Count == 1)
                {
                    // Only the first returned house supplies the address for the log message; a
                    // missing house or address yields an empty interpolation.
                    var address = Service.GetHouseList(fiasList, 100).FirstOrDefault()?.Address?.FormattedAddress;
                    OnLog($"В демо версии доступна выгрузка \"{address}\"", true);
                }
                else
                {
                    throw new Exception("Для установленной лицензии действует ограничение выгрузки.");
                }
            }

            FiasHouseList = fiasList;
        }

        /// <summary>
        /// Reads FiasHouseList, so it returns meaningful data only after GetFiasHouseList has
        /// filled the list.
        /// </summary>
        private HouseInfo[] GetHouseList()
        {
            var fiasList = FiasHouseList;
            return Service.GetHouseList(fiasList, 100);
        }

        /// <summary>
        /// Each MKDMANAGEFIRM row becomes a DataAgreement, is matched to one remote agreement and,
        /// unless that agreement is external or locked, is passed through the import steps enabled
        /// in Settings.Contract.
        /// </summary>
        public void ImportAgreements()
        {
            var contractSettings = Settings.Contract;

            OnLog($"Выгрузка Договоров управления, связанных с ними управляемых объектов и доп. соглашений", true);
            OnLog(string.Empty, false);

            var exportHelper = new GisGkhFilePathHelper(CurrentUser.Inn);
            var profileDataHelper = new ProfileDataHelper(this, exportHelper);

           
            // All remote agreements for the selected houses are fetched once and then searched for
            // every local row.
            var allGisAgreements = Service.GetAgreementList(FiasHouseList);

            // The mode is decided from the first remote agreement only: MANAGEMENT gives 1, the
            // contract path; anything else, including a null or empty list, gives 2, the charter
            // path.
            int houseCount;
            if (allGisAgreements != null && allGisAgreements.FirstOrDefault()?.AgreementType == AgreementType.MANAGEMENT)
            {
                houseCount = 1;
            }
            else
            {
                houseCount = 2;
            }

            var houseRows = Set.GetRows("MKDMANAGEFIRM").ToList();
           // In demo mode the rows are rebuilt from the MKDMANAGECO records of the single allowed
           // house, so contracts of other houses are not uploaded.
           if (IsDemoMode)
            {
                houseRows = new List<DBSetExtension.DBRow>();
                var homeMgmtRows = Set.GetRows("MKDMANAGECO", new object[] { "HOME_FIAS", FiasHouseList.FirstOrDefault() }).ToList();
                foreach (var homeMgmt in homeMgmtRows)
                {
                    var homeMgmtDatas = Set.GetRows("MKDMANAGEFIRM", new object[] { "MKDMANAGEFIRM_GUID", homeMgmt["MKDMANAGECO_GUID"] }).ToList();
                    if (homeMgmtDatas.Count == 0)
                    {
                        // When no firm row carries the record's GUID, the record's number is
                        // matched against MKDMANAGEFIRM_NUMDOCGIS instead.
                        homeMgmtDatas = Set.GetRows("MKDMANAGEFIRM", new object[] { "MKDMANAGEFIRM_NUMDOCGIS", homeMgmt["MKDMANAGECO_NUMBER"] }).ToList();
                    }
                    if (homeMgmtDatas.Count != 0)
                    {
                        foreach (var row in homeMgmtDatas)
                        {
                            // Rows are de-duplicated by comparing MKDMANAGEFIRM_ID as strings; two
                            // records that resolve to the same firm row add it once.
                            var exists = houseRows.Where(w => w["MKDMANAGEFIRM_ID"].ToString() == row["MKDMANAGEFIRM_ID"].ToString());
                            if(exists.Count() == 0)
                                houseRows.Add(row);
                        }
                    }
                }
            }
            

            Model.AgreementInfo.AgreementInfo currentGisAgreement = null;
           foreach (var row in houseRows)
            {
                // A failure in one row is logged, with the stack trace at debug level, and the
                // loop continues with the next row.
                try
                {
                    // The mode is written into the row before DataAgreement is built from it.
                    row["MKDMANAGEFIRM_TYPE"] = houseCount;
                    var agreement = new DataAgreement(profileDataHelper, row);

                    if (houseCount == 1)
                    {
                        OnLog($"Договор Управления №\"{agreement.Number}\" от {agreement.StartDate?.ToString("dd.MM.yyy")} - начало выгрузки...", true);

                        // This empty placeholder is replaced by the lookup result and ends up null
                        // when nothing matches.
                        currentGisAgreement = new Model.AgreementInfo.AgreementInfo();
                        // With a unique number, more than one remote match throws; otherwise the
                        // match is by Guid, where SingleOrDefault also throws if several
                        // agreements share it. Both exceptions are caught below and only this row
                        // is skipped.
                        if (agreement.IsNumberUnic)
                        {
                            if (allGisAgreements.Where(p => p.Number == agreement.Number).Count() > 1)
                            {
                                throw new Exception($"По указанному уникальному номеру найдено более одного договора управления");
                            }
                            else
                            {
                                currentGisAgreement = allGisAgreements.Where(p => p.Number == agreement.Number).SingleOrDefault();
                            }
                        }
                        else
                        {
                            currentGisAgreement = allGisAgreements.Where(p => p.Guid == agreement.Guid).SingleOrDefault();
                        }


                        AgreementData agreementData;

                        if (currentGisAgreement != null)
                        {
                            // A remote match is loaded in full; agreements owned by an external
                            // system are skipped.
                            agreementData = Service.GetAgreement(currentGisAgreement);

                            if (agreementData.FromExternalSystem)
                            {
                                OnLog($"Договор Управления №\"{agreement.Number}\" от {agreement.StartDate?.ToString("dd.MM.yyy")} - заблокирован для редактирования через HTTP.", true);
                                continue;
                            }

                            // When Reestablish accepts the remote data, the status is set to the
                            // project text, restoration is requested, and Update is called on
                            // agreementData before the import steps use it. Otherwise a locked
                            // status skips the row.
                            if (agreement.Reestablish(agreementData))
                            {
                                agreement.Status = "Проект";
                                Service.RestorationAgreement(agreementData);
                                agreementData.Update(profileDataHelper);
                            }
                            else if (agreementData.AgreementStatus.IsLocked())
                            {
                                OnLog($"Договор Управления №\"{agreement.Number}\" от {agreement.StartDate?.ToString("dd.MM.yyy")} - не доступен для изменения. Текущий статус договора \"{agreementData.AgreementStatus.GetText()}\".", true);
                                continue;
                            }

                        }
                        else
                        {
                            // With no remote match, a null agreementData is passed by ref so the
                            // import steps can assign one.
                            agreementData = null;
                        }

                        // The steps run in this order and share agreementData by ref, so an object
                        // created or replaced by ImportAgreement is seen by the managed objects,
                        // services, additional agreements and status steps. The reports and
                        // payments flags are checked independently afterwards.
                        if (contractSettings.Contracts)
                        {

                            profileDataHelper.ImportAgreement(row, ref agreement, ref agreementData);

                            // Здания и помещения в многоквартирном доме, в отношении которых заключен договор управления многоквартирным домом
                            profileDataHelper.ImportManageObjects(row, agreement, ref agreementData);
                            this.SynhronizeObjectServices(row, agreement, ref agreementData);
                            profileDataHelper.ImportAdditionalAgreements(row, agreement, ref agreementData);
                            profileDataHelper.AgreementTrySyncStatus(row, agreement, agreementData);
                        }
                        if (contractSettings.ReportContract)
                        {
                            profileDataHelper.ImportAgreementReports(row, agreement, ref agreementData);
                        }
                        if (contractSettings.PaymentContract)
                        {
                            profileDataHelper.ImportAgreementPayments(row, agreement, ref agreementData);
                        }

                        OnLog($"Договор Управления №\"{agreement.Number}\" от {agreement.StartDate?.ToString("dd.MM.yyy")} - выгрузка завершена...", true);

                    }

                    // houseCount is always 1 or 2, so each row goes through exactly one of the two
                    // branches.
                    if (houseCount == 2)
                    {
                        OnLog($"Устав для №\"{agreement.Number}\" - начало выгрузки...", true);


                        currentGisAgreement = new Model.AgreementInfo.AgreementInfo();
                        // Without a Guid, the charter is found by address: an agreement qualifies
                        // when exactly one of its managed objects has a formatted address or house
                        // code equal to agreement.Address. Two qualifying agreements throw.
                        if (string.IsNullOrEmpty(agreement.Guid))
                        {
                            var searchResult = allGisAgreements.Where(p =>
                                    p.ManagedObjectList.Where(m =>
                                        m.FiasHouseAddress?.FormattedAddress == agreement.Address
                                    || m.FiasHouseAddress?.HouseRef?.Code == agreement.Address).Count() == 1);
                            if (searchResult.Count() > 1)
                            {
                                throw new Exception($"По указанному уникальному номеру найдено более одного Устава");
                            }
                            else
                            {
                                currentGisAgreement = searchResult.SingleOrDefault();
                            }
                        }
                        else
                        {
                            currentGisAgreement = allGisAgreements.Where(p => p.Guid == agreement.Guid).SingleOrDefault();
                        }


                        AgreementData agreementData;

                        if (currentGisAgreement != null)
                        {
                            // Charters are loaded by Guid and have no restoration step, so a
                            // locked charter is always skipped.
                            agreementData = Service.GetAgreementRegulation(currentGisAgreement.Guid);

                            if (agreementData.FromExternalSystem)
                            {
                                OnLog($"Устав для №\"{agreement.Number}\" - заблокирован для редактирования через HTTP.", true);
                                continue;
                            }

                            if (agreementData.AgreementStatus.IsLocked())
                            {
                                OnLog($"Устав для №\"{agreement.Number}\" - не доступен для изменения.", true);
                                continue;
                            }

                        }
                        else
                        {
                            agreementData = null;
                        }

                        // The charter path runs neither additional agreements nor reports, only
                        // object import, services, status sync and, when enabled, payments.
                        if (contractSettings.Contracts)
                        {

                            profileDataHelper.ImportAgreementRegulation(row, ref agreement, ref agreementData);

                            // Здания и помещения в многоквартирном доме, в отношении которых заключен договор управления многоквартирным домом
                            profileDataHelper.ImportManageObjects(row, agreement, ref agreementData);
                            this.SynhronizeObjectServices(row, agreement, ref agreementData);
                            profileDataHelper.AgreementTrySyncStatus(row, agreement, agreementData);
                        }
                        if (contractSettings.PaymentContract)
                        {
                            profileDataHelper.ImportAgreementPayments(row, agreement, ref agreementData);
                        }

                        OnLog($"Устав для №\"{agreement.Number}\" - выгрузка завершена...", true);
                    }

                }
                catch (Exception ex)
                {
                    OnLog($"ОШИБКА ВЫГРУЗКИ: {ex.Message}", false);
                    OnLog($"ПОДРОБНЕЕ ОБ ОШИБКИ: {Environment.NewLine}{ex.StackTrace}", false, FenveVik.Logging.LogLevel.Debug);
                }

            }

        }

        /// <summary>
        /// The only target handled is RUNNING; any other differing target only logs that the change
        /// is unavailable. External or locked agreements return before any request is sent.
        /// </summary>
        internal void TryChangeAgreementStatus(AgreementData currentGisAgreement, ManagementAgreementStatus neededStatus)
        {
            if (currentGisAgreement.FromExternalSystem)
            {
                OnLog($"Договор Управления №\"{currentGisAgreement.Number}\" от {currentGisAgreement.SignDate.ToString("dd.MM.yyy")} - заблокирован для редактирования через HTTP.", true);
                return;
            }

            if (currentGisAgreement.AgreementStatus.IsLocked())
            {
                OnLog($"Договор Управления №\"{currentGisAgreement.Number}\" от {currentGisAgreement.SignDate.ToString("dd.MM.yyy")} - не доступен для изменения. Текущий статус договора \"{currentGisAgreement.AgreementStatus.GetText()}\".", true);
                return;
            }

            // A helper without a file path helper is enough here, because it is used only by the
            // Update calls.
            var profileDataHelper = new ProfileDataHelper(this, null);

            OnLog($"Обновление статуса - начало...", true);


            var gisStatus = currentGisAgreement.AgreementStatus;
            if (neededStatus != gisStatus)
            {
                if (neededStatus == ManagementAgreementStatus.RUNNING)
                {
                    // An agreement without managed objects is only logged and left unchanged.
                    if (currentGisAgreement.ManagedObjectList.Count() == 0)
                    {
                        OnLog($"Обновление статуса - для перевода договора управления в статус \"{ManagementAgreementStatus.RUNNING.GetText()}\" необходим как минимум один управляемый объект.", true);
                    }
                    else if (!currentGisAgreement.ManagedObjectList.Where(o => o.ManagedObjectStatus != ManagedObjectStatus.ARCHIVED).All(p => p.ManagedObjectStatus == ManagedObjectStatus.APPROVED))
                    {
                        // A pending application is withdrawn only when it is based on termination
                        // or archiving; any other base type is only logged.
                        if (currentGisAgreement.AgreementStatus == ManagementAgreementStatus.APPLICATION)
                        {
                            OnLog($"Обновление статуса - текущий статус договора \"{ManagementAgreementStatus.APPLICATION.GetText()}\".", true);
                            if (
                                    currentGisAgreement.ApplicationBaseType == ApplicationBaseType.AGREEMENT_TERMINATION
                                    || currentGisAgreement.ApplicationBaseType == ApplicationBaseType.AGREEMENT_ARCHIVING
                                    )
                            {
                                OnLog($"Обновление статуса - основание утверждения договора \"{currentGisAgreement.ApplicationBaseType.GetText()}\".", true);
                                OnLog($"Обновление статуса - отзываем заявку на утверждение...", true);
                                Service.RestorationAgreement(currentGisAgreement);
                                OnLog($"Обновление статуса - заявка отозвана.", true);

                                currentGisAgreement.Update(profileDataHelper);
                                // The recursive call re-checks everything on the updated object,
                                // and it withdraws again only if the status is still APPLICATION
                                // with the same base type.
                                TryChangeAgreementStatus(currentGisAgreement, neededStatus);
                            }
                        }
                        else
                        {
                            OnLog($"Обновление статуса - один или более объектов управления не утверждены.", true);
                            OnLog($"Обновление статуса - отправляем запрос на утверждение объектов управления...", true);
                            // Approval is requested first. If the refreshed status is still
                            // APPLICATION the method stops and asks for a retry; otherwise it
                            // submits and refreshes again.
                            Service.AgreementApprove(currentGisAgreement);
                            OnLog($"Обновление статуса - запрос отправлен.", true);

                            currentGisAgreement.Update(profileDataHelper);

                            if (currentGisAgreement.AgreementStatus == ManagementAgreementStatus.APPLICATION)
                            {
                                OnLog($"Обновление статуса - текущий статус договора \"{currentGisAgreement.AgreementStatus.GetText()}\" , попробуйте повторить операцию после утверждения.", true);
                            }
                            else
                            {
                                OnLog($"Обновление статуса - текущий статус договора \"{currentGisAgreement.AgreementStatus.GetText()}\" , отправляем запрос на размещение...", true);
                                Service.AgreementSubmit(currentGisAgreement);
                                OnLog($"Обновление статуса - запрос на размещение отправлен.", true);

                                currentGisAgreement.Update(profileDataHelper);
                                OnLog($"Обновление статуса - текущий статус договора \"{currentGisAgreement.AgreementStatus.GetText()}\".", true);
                            }
                        }

                    }
                    else
                    {
                        // All non-archived objects are approved, so submission is sent at once and
                        // the refreshed status is logged.
                        OnLog($"Обновление статуса - текущий статус договора \"{currentGisAgreement.AgreementStatus.GetText()}\" , отправляем запрос на размещение...", true);
                        Service.AgreementSubmit(currentGisAgreement);
                        OnLog($"Обновление статуса - запрос на размещение отправлен.", true);

                        currentGisAgreement.Update(profileDataHelper);
                        OnLog($"Обновление статуса - текущий статус договора \"{currentGisAgreement.AgreementStatus.GetText()}\".", true);
                    }
                }
                else
                {
                    OnLog($"Обновление статуса - перевод в требуемый статус не доступен.", true);
                }

            }
            else
            {
                OnLog($"Обновление статуса - текущий статус соотвествует требуемому. Операция не требуется.", true);
            }

            // Logged after every branch, but not after the two early returns at the top.
            OnLog($"Обновление статуса - завершено.", true);
        }
    }


}
