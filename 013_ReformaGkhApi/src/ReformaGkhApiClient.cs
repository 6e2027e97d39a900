/*
 * Wraps the reformagkh.ru SOAP API and a separate HTTP helper to read house and organization
 * questionnaires of form 98.8, fill them from host data supplied through event handlers, and
 * optionally send them back. The SOAP client is built lazily on first use, and every request and
 * response passes through PrepareSoapRequest and PrepareSoapResponse, which add the login block,
 * swap namespace URLs in test mode and log in debug mode. A caller constructs the client, attaches
 * GetMkdInfoHandler, ReadTemplateHandler and LogHandler, calls Initialize with the organization
 * INN, then runs ExportCompanyProfile or ExportHouseList for one of ReportingPeriods. Houses go
 * through a ThreadQueue sized by ApiThreadsCount, and each save goes through TrySave, which
 * retries other failures every 15 seconds.
 */
using FenveVik;
using FenveVik.Export;
using FenveVik.Logging;
using ReformaGkhApi.ReformaGkhService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using ReformaGkhApi.HttpHelpers;
using System.Threading;

namespace ReformaGkhApi
{
    /// <summary>
    /// Клиент API сайта ГИС "ЖКХ" - reformagkh.ru
    /// </summary>
    public partial class ReformaGkhApiClient
    {
        internal static bool Breaking = false;

        /// <summary>
        /// Chooses the beta endpoint in ServiceClient and turns on URL swapping in both message
        /// handlers; it is read at first use, so only the constructor sets it.
        /// </summary>
        bool testMode;
        /// <summary>
        /// When true, each outgoing request (with the password masked) and each incoming response
        /// is written to LogSystem at DEBUG level.
        /// </summary>
        bool debugMode;
        /// <summary>
        /// Sent in plain text inside every SOAP request's Login element and passed to the HTTP
        /// helper's Authorize call.
        /// </summary>
        string login;
        string password;
        
        /// <summary>
        /// Set only by Initialize; GetHouseList, GetNotManageHouseList, the company profile calls
        /// and the not-managed house profile calls all read it, so Initialize has to run before
        /// them.
        /// </summary>
        string orgInn;

        ReformaHttpHelper httpHelper;
        /// <summary>
        /// Created on first access, with OnLog subscribed so the helper's messages reach
        /// LogHandler. Callers check Authorized and call Authorize themselves before using it.
        /// </summary>
        ReformaHttpHelper HttpHelper
        {
            get
            {
                if (httpHelper == null)
                {
                    httpHelper = new ReformaHttpHelper();
                    httpHelper.OnLog += new Action<string>(OnLog);
                }
                return httpHelper;
            }
        }

        ReformaExportGlobalSettings882 settings882;
        /// <summary>
        /// Глобальные настройки
        /// </summary>
        public ReformaExportGlobalSettings882 Settings882
        {
            // Returns a default settings object when none was assigned; assigning null just brings
            // back a fresh default on the next read.
            get
            {
                if (settings882 == null)
                {
                    settings882 = new ReformaExportGlobalSettings882();
                }
                return settings882;
            }
            set
            {
                settings882 = value;
            }
        }

        ReformaExportGlobalSettings731 settings731;
        /// <summary>
        /// Глобальные настройки
        /// </summary>
        public ReformaExportGlobalSettings731 Settings731
        {
            // Same lazy default as Settings882: a null assignment is replaced by a new default
            // object on the next read.
            get
            {
                if (settings731 == null)
                {
                    settings731 = new ReformaExportGlobalSettings731();
                }
                return settings731;
            }
            set
            {
                settings731 = value;
            }
        }

        ApiSoapPortClient serviceClient;
        private const string serviceUrl = "https://api.reformagkh.ru/api_document_literal";
        private const string testServiceUrl = "https://api-beta.reformagkh.ru/api_document_literal";

        /// <summary>
        /// Builds, configures and opens the SOAP client once, then returns the same instance on
        /// every later call.
        /// </summary>
        private ApiSoapPortClient ServiceClient
        {
            get
            {
                if (serviceClient != null)
                    return serviceClient;

                // The endpoint is fixed on first use, so testMode must be set (in the constructor)
                // before any service call.
                // The appSettings key "ReformaGkhApiUrl" points the client at another host (such as a local stand-in).
                var url = System.Configuration.ConfigurationManager.AppSettings["ReformaGkhApiUrl"];
                // HTTPS addresses get transport security and any other scheme gets none, so an
                // http URL in the appSettings key works without TLS.
                var endpointAddress = new EndpointAddress(!string.IsNullOrEmpty(url) ? url : testMode ? testServiceUrl : serviceUrl);
                // All timeouts are TimeSpan.MaxValue (the send timeout int.MaxValue ms, the longest
                // Mono's HTTP request takes), so a stalled call never times out on its
                // own; message size quotas are int.MaxValue so large base64 files in GetFileByID
                // fit in one buffered message.
                var binding = new BasicHttpBinding(endpointAddress.Uri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
                {
                    CloseTimeout = TimeSpan.MaxValue,
                    OpenTimeout = TimeSpan.MaxValue,
                    ReceiveTimeout = TimeSpan.MaxValue,
                    SendTimeout = TimeSpan.FromMilliseconds(int.MaxValue),

                    AllowCookies = false,
                    BypassProxyOnLocal = false,
                    HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,

                    MaxBufferSize = int.MaxValue,
                    MaxBufferPoolSize = int.MaxValue,
                    MaxReceivedMessageSize = int.MaxValue,
                    MessageEncoding = WSMessageEncoding.Text,
                    TextEncoding = Encoding.UTF8,
                    TransferMode = TransferMode.Buffered,
                    UseDefaultWebProxy = true,

                    ReaderQuotas =
                    {
                        MaxDepth = 32,
                        MaxStringContentLength = int.MaxValue,
                        MaxArrayLength = int.MaxValue,
                        MaxBytesPerRead = int.MaxValue,
                        MaxNameTableCharCount = int.MaxValue
                    }
                };

                serviceClient = new ApiSoapPortClient(binding, endpointAddress);
                // Clears the default endpoint behaviors so that ServiceClientBehavior, with its
                // request and response hooks, is the only one left on the endpoint.
                serviceClient.Endpoint.Behaviors.Clear();
                var behavior = new ServiceClientBehavior();
                behavior.RequestMessageHandler = new ServiceClientBehavior.MessageHandler(PrepareSoapRequest);
                behavior.ResponseMessageHandler = new ServiceClientBehavior.MessageHandler(PrepareSoapResponse);
                serviceClient.Endpoint.Behaviors.Add(behavior);
                // Opening here means a connection or configuration error shows up at the first
                // property access, inside whichever API call touched it first.
                serviceClient.Open();


                return serviceClient;
            }
        }


        /// <summary>
        /// Выполнить подготовку тела SOAP-запроса
        /// </summary>
        /// <param name="message">Тело сообщения</param>
        private void PrepareSoapRequest(ref Message message)
        {
            // Serializes the outgoing message into an XmlDocument so it can be edited as a DOM and
            // rebuilt; a WCF Message can be read only once, which is why a new Message replaces
            // the ref argument.
            XmlDocument doc = new XmlDocument();

            MemoryStream ms = new MemoryStream();
            var xw = XmlWriter.Create(ms);
            message.WriteMessage(xw);
            xw.Flush();
            ms.Position = 0;

            doc.Load(ms);

            // The Login element uses the production URL as its namespace even in test mode; the
            // replace step below then rewrites that namespace together with every other
            // occurrence.
            XmlElement elLogin = doc.CreateElement("Login", serviceUrl);
            XmlElement elLoginName = doc.CreateElement("login", elLogin.NamespaceURI);
            XmlElement elPasword = doc.CreateElement("password", elLogin.NamespaceURI);

            elLoginName.InnerText = login;
            elPasword.InnerText = password;
            elLogin.AppendChild(elLoginName);
            elLogin.AppendChild(elPasword);
            // Appends the credentials to the first child of the envelope root, which in a SOAP
            // envelope is the Header when one is present.
            doc.DocumentElement.ChildNodes[0].AppendChild(elLogin);

            if (testMode)
            {
                var uri = serviceUrl;
                var xml = doc.InnerXml;
                // Plain text replace over the whole document. Every occurrence of the production
                // URL, both namespaces and text, becomes the beta URL, and PrepareSoapResponse
                // reverses it so that the proxy's production namespaces still match.
                xml = xml.Replace(uri, testServiceUrl);
                doc.LoadXml(xml);
            }

            // Reuses the same stream: truncating it drops the old bytes before the edited document
            // is written back from position 0.
            ms.SetLength(0);
            xw = XmlWriter.Create(ms);
            doc.WriteTo(xw);
            xw.Flush();
            ms.Position = 0;

            var xr = XmlReader.Create(ms);
            // The rebuilt message keeps the original SOAP version, and int.MaxValue allows headers
            // of any size.
            message = Message.CreateMessage(xr, int.MaxValue, message.Version);

            if (debugMode)
            {
                // Logs a deep copy so that masking password elements with *** does not change the
                // message already sent.
                var logDoc = (XmlDocument)doc.CloneNode(true);
                foreach (XmlNode node in logDoc.SelectNodes("//*[local-name()='password']"))
                    node.InnerText = "***";
                LogSystem logSystem = new LogSystem();
                logSystem.Log(logDoc.InnerXml, LogLevel.DEBUG, "sys", true);
            }
        }

        /// <summary>
        /// Выполнить подготовку тела SOAP-ответа
        /// </summary>
        /// <param name="message">Тело сообщения</param>
        private void PrepareSoapResponse(ref Message message)
        {
            // Mirrors PrepareSoapRequest for replies: it loads the reply into a DOM, maps beta
            // URLs back to production ones in test mode and rebuilds the message.
            XmlDocument doc = new XmlDocument();

            MemoryStream ms = new MemoryStream();
            var xw = XmlWriter.Create(ms);
            message.WriteMessage(xw);
            xw.Flush();
            ms.Position = 0;

            doc.Load(ms);

            if (testMode)
            {
                var uri = testServiceUrl;
                var xml = doc.InnerXml;
                // Turns the beta namespace back into the production one that the generated proxy
                // types expect, so replies from the beta host deserialize.
                xml = xml.Replace(uri, serviceUrl);
                doc.LoadXml(xml);
            }

            ms.SetLength(0);
            xw = XmlWriter.Create(ms);
            doc.WriteTo(xw);
            xw.Flush();
            ms.Position = 0;

            var xr = XmlReader.Create(ms);
            message = Message.CreateMessage(xr, int.MaxValue, message.Version);

            if (debugMode)
            {
                LogSystem logSystem = new LogSystem();
                // Responses are logged whole; no masking is applied here.
                logSystem.Log(doc.InnerXml, LogLevel.DEBUG, "sys", true);
            }
        }

        /// <summary>
        /// Only stores settings and credentials; no network activity happens until a method touches
        /// ServiceClient or HttpHelper.
        /// </summary>
        public ReformaGkhApiClient(bool testMode, bool debugMode, string login, string password)
        {
            this.testMode = testMode;
            this.debugMode = debugMode;
            this.login = login;
            this.password = password;
        }

        /// <summary>
        /// Инициализация API (авторизация и получение информации)
        /// </summary>
        /// <param name="organizationInn">ИНН организации</param>
        public void Initialize(string organizationInn)
        {
            // The INN is stored before the call, so it stays set even if fetching periods fails.
            this.orgInn = organizationInn;

            try
            {
                OnLog("Получение списка отчётных периодов...");
                // Nothing else in this file fills ReportingPeriods, so it stays null until this
                // call succeeds. A FaultException is rethrown as a plain Exception carrying the
                // parsed fault text, and any other exception is rethrown unchanged.
                ReportingPeriods = ServiceClient.GetReportingPeriodList();
            }
            catch (Exception ex)
            {
                throw PrepareException(ex);
            }
        }

        public void SetRequestForSubmit(params string[] inn)
        {
            // Forwards the INNs as one array straight to the service, with no fault formatting;
            // calling it with no arguments sends an empty array.
            ServiceClient.SetRequestForSubmit(inn);
        }

        /// <summary>
        /// Отчётные периоды
        /// </summary>
        public ReportingPeriod[] ReportingPeriods { get; private set; }

        /// <summary>
        /// Выгрузка списка МКД из ГИС ЖКХ
        /// </summary>
        /// <param name="reportingPeriod">Отчётный период</param>
        public void ExportHouseList(ReportingPeriod reportingPeriod)
        {
            // Runs one export pass over all houses for the given period. Per-house errors are
            // logged and skipped, while an error in getting the list or setting up is rethrown
            // through PrepareException.
            OnLog("Выгрузка информации о МКД");

            try
            {
                // The management company INN only names output paths through
                // ReformaFilePathHelper882; it does not pick which houses are listed, since the
                // list calls use orgInn.
                string manageFirmInn = new ProfileDataExportHelper(this).GetManageFirmInn();
                ReformaFilePathHelper882 fileHelper882 = new ReformaFilePathHelper882(manageFirmInn);

                OnLog("Получение списка МКД...");
                HouseData[] houseList = null;
                // ExportNotmanageHouse switches the whole run to the HTTP helper path: the list,
                // each profile and the save. Otherwise the SOAP API is used for all three.
                if (this.Settings882.ExportNotmanageHouse)
                {
                    houseList = GetNotManageHouseList();
                }
                else
                {
                    houseList = GetHouseList();
                }
                // The ThreadQueue is sized by ApiThreadsCount and houseList.Length, and StartIndex
                // comes from ApiStartIndex. This line reads the settings882 field directly, which
                // works because Settings882 was already read above.
                ThreadQueue threadQueue = new ThreadQueue(this.settings882.ApiThreadsCount, houseList.Length) { StartIndex = this.settings882.ApiStartIndex };
                // The lambda gets an index into houseList. Its own try/catch logs any exception
                // with the address, so one bad house never ends the pass.
                threadQueue.Start((int index) =>
                {
                    string address = string.Empty;
                    try
                    {
                        HouseData houseProfile = houseList[index];
                        address = GetAddress(houseProfile.full_address);

                        OnLog(string.Empty, false);
                        // Index is zero-based, so the tenth of 40 houses logs as (10/40).
                        OnLog($"({index + 1}/{houseList.Length}) Выгрузка \"{address}\"");

                        // Получение ID МКД
                        GetMkdInfoEventArgs e = OnGetMkdInfo(houseProfile);
                        // The host can skip a house by setting CancelUpload; this skip writes
                        // nothing to the log.
                        if (e.CancelUpload)
                        {
                            return;
                        }
                        long? MKD_ID = e.MKD_ID;
                        // A null MKD_ID means the host has no record of the house. The house is
                        // logged as not exported and the pass goes on.
                        if (MKD_ID == null)
                        {
                            OnLog("\tДОМ НЕ ВЫГРУЗИЛСЯ: МКД \"" + address + "\" не найден в БД", false);
                            return;
                        }
                        string mkdFolderName = e.MKDFolderName;
                        var helper = new ProfileDataExportHelper(this) { MKD_ID = MKD_ID, MKDFolderName = mkdFolderName, Tag = e.Tag };

                        //head profile form 98.8
                        if (reportingPeriod.is_988)
                        {
                            GetHouseProfile988Response responseHouse = null;
                            if (this.Settings882.ExportNotmanageHouse)
                            {
                                responseHouse = GetNotManageHouseProfile988(reportingPeriod, houseProfile);
                            }
                            else
                            {
                                responseHouse = GetHouseProfile988(reportingPeriod, houseProfile);
                            }
                            // Fills house_profile_data in place, so the same response object that
                            // is saved below carries the host's values.
                            helper.FillHouseProfileData988(responseHouse.house_profile_data, fileHelper882);
                            //Сохранение
                            if (this.Settings882.Save)
                            {
                                if (this.Settings882.ExportNotmanageHouse)
                                {
                                    // TrySave writes failures to the log instead of throwing, so a
                                    // failed save still lets this house's lambda return normally.
                                    TrySave(address, () =>
                                    {
                                        this.HttpHelper.SaveNotManageHouse(responseHouse.house_id, reportingPeriod, houseProfile, responseHouse.house_profile_data);
                                    });
                                }
                                else
                                {
                                    TrySave(address, () =>
                                    {
                                        ServiceClient.SetHouseProfile988(responseHouse.house_id, reportingPeriod.id, responseHouse.house_profile_data);
                                    });
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        OnLog($"ПРОИЗОШЛА ОШИБКА ВЫГРУЗКИ (\"{address}\"):\r\n{ex.Message}\r\n{ex.StackTrace}");
                    }
                });

                // Blocks until the queue finishes, so ExportHouseList does not return while houses
                // are still being processed.
                threadQueue.Join();
            }
            catch (Exception ex)
            {
                throw PrepareException(ex);
            }
        }

        /// <summary>
        /// Загрузка файлов
        /// </summary>
        /// <param name="fileId">ID файлов</param>
        /// <param name="path">Путь для загрузки файлов</param>
        public void DownloadFiles(int[] fileId, string path)
        {
            // DownloadFile logs its own errors, so one failing ID does not stop the remaining
            // downloads.
            foreach (int fId in fileId)
            {
                DownloadFile(fId, path);
            }
        }

        /// <summary>
        /// Загрузка файла
        /// </summary>
        /// <param name="fileId">ID файла</param>
        /// <param name="path">Путь для загрузки файла</param>
        public void DownloadFile(int fileId, string path)
        {
            try
            {
                // A null FileObject is skipped with no log message and no file written.
                FileObject fileService = ServiceClient.GetFileByID(fileId);
                if (fileService != null)
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // The full path is normalized to end in exactly one separator. Without it, a
                    // base of C:\out would also accept C:\outside\x.txt in the prefix check below.
                    string basePath = System.IO.Path.GetFullPath(path).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                    string filePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, fileService.name));
                    // A file name that resolves outside the target folder, such as ..\x.txt,
                    // throws here, and the catch below turns that into a log entry. The comparison
                    // ignores case.
                    if (!filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException($"Недопустимое имя файла: {fileService.name}");
                    }
                    // Decodes the base64 payload and writes it in one call, replacing any file of
                    // the same name.
                    File.WriteAllBytes(filePath, Convert.FromBase64String(fileService.data));
                }
            }
            catch (Exception ex)
            {
                // All errors, from the service, the file system or base64 decoding, end up only in
                // the log; the caller gets no exception.
                OnLog($"Ошибка загрузки файла с ИД={fileId}:{Environment.NewLine}{ex.Message}");
            }
        }

        /// <summary>
        /// Возвращает Анкету Дома 98.8
        /// </summary>
        public GetHouseProfile988Response GetHouseProfile988(ReportingPeriod reportingPeriod, HouseData houseProfile)
        {
            // Calls SOAP directly with no fault formatting, so a FaultException reaches the caller
            // raw unless it is wrapped, as in ExportHouseList.
            return ServiceClient.GetHouseProfile988(houseProfile.house_id, reportingPeriod.id);
        }

        public GetHouseProfile988Response GetNotManageHouseProfile988(ReportingPeriod reportingPeriod, HouseData houseProfile)
        {
            // Logs in through the HTTP helper only once; Authorized stays true for the helper's
            // lifetime, so later calls skip the login.
            if (!HttpHelper.Authorized)
            {
                HttpHelper.Authorize(login, password);
            }
            return this.HttpHelper.GetNotManageHouseProfile(reportingPeriod, houseProfile, this.orgInn);
        }

        public HouseData[] GetNotManageHouseList()
        {
            if (!HttpHelper.Authorized)
            {
                HttpHelper.Authorize(login, password);
            }
            // Same lazy login as GetNotManageHouseProfile988, then the not-managed house list for
            // orgInn.
            return this.HttpHelper.GetNotManageHouseList(this.orgInn);
        }

        public HouseData[] GetHouseList()
        {
            //моя реализация получения полного списка домов
            var collection = new List<HouseData>();
            // Pages are 1-based, and the do/while always fetches page 1 first. With page_count 3
            // it fetches pages 1, 2 and 3; with page_count 0 or 1 it fetches only page 1.
            var page = 1;
            int pageCount;
            do
            {
                var result = ServiceClient.GetHouseListByPage(this.orgInn, page);
                pageCount = result.page_count;
                page++;
                // Every page's data is added as returned, so a null data array throws
                // ArgumentNullException from AddRange.
                collection.AddRange(result.data);
            } while (page <= pageCount);

            var resultCollection = collection.ToArray();
            //сортируем по Домам
            Array.Sort(resultCollection, (x, y) => {
                // The sort key joins region, city, street, house number, block and letter, where a
                // null part adds nothing. Comparison is culture-sensitive string order, so house
                // number 10 sorts before 9 on the same street.
                var xSortData =
                    x.full_address.region_formal_name +
                    x.full_address.region_short_name +
                    x.full_address.city1_formal_name +
                    x.full_address.city1_short_name +
                    x.full_address.street_formal_name +
                    x.full_address.street_short_name +
                    x.full_address.house_number +
                    x.full_address.block +
                    x.full_address.letter;

                var ySortData =
                    y.full_address.region_formal_name +
                    y.full_address.region_short_name +
                    y.full_address.city1_formal_name +
                    y.full_address.city1_short_name +
                    y.full_address.street_formal_name +
                    y.full_address.street_short_name +
                    y.full_address.house_number +
                    y.full_address.block +
                    y.full_address.letter;

                // Houses with identical keys have no fixed relative order, because Array.Sort is
                // not stable.
                return xSortData.CompareTo(ySortData);
            });
            return resultCollection;
        }

        /// <summary>
        /// Выгрузка Анкеты организации
        /// </summary>
        /// <param name="reportingPeriod">ID отчётного периода</param>
        public void ExportCompanyProfile(ReportingPeriod reportingPeriod)
        {
            OnLog("Выгрузка анкеты организации...");

            try
            {
                ProfileDataExportHelper helper = new ProfileDataExportHelper(this);
                // A null MKD_ID marks the data as organization-level rather than house-level for
                // the helper's lookups.
                helper.MKD_ID = null;

                //company form 98.8
                if (reportingPeriod.is_988)
                {
                    GetCompanyProfile988Response responseCompany = GetCompanyProfile988(reportingPeriod);
                    helper.FillCompanyProfileData988(responseCompany.company_profile_data);
                    //Сохранение
                    if (this.Settings882.Save)
                    {
                        // The save result is logged, not thrown, so the method returns normally
                        // even when the upload was rejected.
                        TrySave("АНКЕТА ОРГАНИЗАЦИИ", () =>
                        {
                            ServiceClient.SetCompanyProfile988(this.orgInn, reportingPeriod.id, responseCompany.company_profile_data);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                throw PrepareException(ex);
            }
        }

        /// <summary>
        /// Возвращает Анкету организации 98.8
        /// </summary>
        public GetCompanyProfile988Response GetCompanyProfile988(ReportingPeriod reportingPeriod)
        {
            // A SOAP fault is passed up raw here; ExportCompanyProfile formats it through
            // PrepareException.
            return ServiceClient.GetCompanyProfile988(this.orgInn, reportingPeriod.id);
        }

        public EventHandler<GetMkdInfoEventArgs> GetMkdInfoHandler { get; set; }

        protected GetMkdInfoEventArgs OnGetMkdInfo(HouseData house)
        {
            // Throws at the first house when no handler is attached, and ExportHouseList's
            // per-house catch logs it. The ?. on the next lines is therefore never the thing that
            // skips the call.
            if (GetMkdInfoHandler == null)
                throw new Exception("Событие \"GetMkdID\" не подключено");

            var e = new GetMkdInfoEventArgs();
            e.HouseData = house;
            GetMkdInfoHandler?.Invoke(this, e);
            return e;
        }

        public EventHandler<ReadTemplateEventArgs> ReadTemplateHandler { get; set; }

        /// <summary>
        /// Asks the host for a value for the template and checks its runtime type against T. For a
        /// Nullable T the underlying type is compared, so T = long? accepts a boxed 5L but rejects
        /// a boxed int 5. A null ReturnValue is always accepted.
        /// </summary>
        protected ReadTemplateEventArgs OnReadTemplate<T>(long? MKD_ID, string template, object tag)
        {
            if (ReadTemplateHandler == null)
                throw new Exception("Событие \"ReadTemplate\" не подключено");

            var returnValueType = typeof(T);

            var e = new ReadTemplateEventArgs();
            e.MKD_ID = MKD_ID;
            e.Template = template;
            e.ReturnValueType = returnValueType;
            e.Tag = tag;
            ReadTemplateHandler?.Invoke(this, e);

            if (e.ReturnValue != null)
            {
                if (returnValueType.IsGenericType && returnValueType.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    returnValueType = Nullable.GetUnderlyingType(returnValueType);
                }
                // The match must be exact: a derived type or a numerically compatible type still
                // throws.
                if (e.ReturnValue.GetType() != returnValueType)
                    throw new Exception("Значение не соответствует требуемому типу");
            }

            return e;
        }

        public EventHandler<LogEventArgs> LogHandler { get; set; }

        protected void OnLog(string message)
        {
            OnLog(message, true);
        }

        /// <summary>
        /// Without a LogHandler, messages are dropped silently. A one-argument call resolves to the
        /// overload above, which always asks for a timestamp.
        /// </summary>
        protected void OnLog(string message, bool TimeStamp = true)
        {
            if (LogHandler == null)
                return;

            var e = new LogEventArgs() { Message = message, InsertTimeStamp = TimeStamp };
            LogHandler(this, e);
        }

        /// <summary>
        /// Builds a readable address from its parts. For example, street Ленина with short name ул,
        /// city Москва with short name г, house "5 " and letter А gives "г. Москва, ул. Ленина, д.
        /// 5, лит. А".
        /// </summary>
        public static string GetAddress(FullAddress fullAddress)
        {
            var street_template = string.Empty;
            if (!string.IsNullOrEmpty(fullAddress.street_formal_name))
            {
                if (!string.IsNullOrEmpty(fullAddress.street_short_name))
                {
                    // With a short name, the street part carries its own leading space and
                    // trailing comma. Without one it is the bare name, which gives "г.
                    // Москва,Ленина д. 5".
                    street_template = $" {fullAddress.street_short_name}. {fullAddress.street_formal_name},";
                }
                else
                {
                    street_template = fullAddress.street_formal_name;
                }
            }
            var city1_short_name = fullAddress.city1_short_name;
            var city1_formal_name = fullAddress.city1_formal_name;
            var city2_short_name = fullAddress.city2_short_name;
            var city2_formal_name = fullAddress.city2_formal_name;
            var region_short_name = fullAddress.region_short_name;
            var region_formal_name = fullAddress.region_formal_name;
            var cityTemplate = string.Empty;
            // Region is used only when there is no first-level city. The second-level city is
            // added only when the first is present.
            if (string.IsNullOrEmpty(city1_formal_name))
            {
                cityTemplate = $"{region_short_name}. {region_formal_name}";
            }
            else if (string.IsNullOrEmpty(city2_formal_name))
            {
                cityTemplate = $"{city1_short_name}. {city1_formal_name}";
            }
            else
            {
                cityTemplate = $"{city1_short_name}. {city1_formal_name}, {fullAddress.city2_short_name}. {fullAddress.city2_formal_name}";
            }
            var result = street_template;
            // cityTemplate always contains ". ", so it is never empty and only house_number
            // decides whether the city and house are included. Without a house number the result
            // starts from the street part alone.
            if (!string.IsNullOrEmpty(cityTemplate)
                && !string.IsNullOrEmpty(fullAddress.house_number))
                result = $"{cityTemplate},{street_template} д. {fullAddress.house_number.Trim()}";
            // Letter, building and block are added in that order after the house, each as ", label
            // value".
            if (!string.IsNullOrEmpty(fullAddress.letter))
                result += $", лит. {fullAddress.letter}";
            if (!string.IsNullOrEmpty(fullAddress.building))
                result += $", стр. {fullAddress.building}";
            if (!string.IsNullOrEmpty(fullAddress.block))
                result += $", к. {fullAddress.block}";
            return result;
        }

        /// <summary>
        /// Подготовка ошибок для вывода на экран
        /// </summary>
        /// <param name="ex">Ошибка</param>
        private Exception PrepareException(Exception ex)
        {
            // Only FaultException is reformatted. Any other exception, ProtocolException included,
            // is returned as the same object.
            if (ex is FaultException fex)
            {
                var messageFault = fex.CreateMessageFault();
                // Rebuilds the fault as a message to read its body as XML, then looks inside the
                // Detail element for code, name and description by local name, ignoring
                // namespaces.
                var msg = Message.CreateMessage(MessageVersion.Default, messageFault, fex.Action);

                var docNode = msg.GetBody<XElement>().Elements();
                var detail = (from x in docNode where x.Name.LocalName == "Detail" select x).Elements();
                var code = (from x in detail where x.Name.LocalName == "code" select x).FirstOrDefault();
                var name = (from x in detail where x.Name.LocalName == "name" select x).FirstOrDefault();
                var description = (from x in detail where x.Name.LocalName == "description" select x).FirstOrDefault();

                var sb = new StringBuilder();
                sb.Append("Ошибка SOAP-запроса");
                if (code != null)
                {
                    // With all three parts present, the text reads "Ошибка SOAP-запроса (code):"
                    // and then the tab-indented name and description lines.
                    sb.AppendFormat(" ({0})", code.Value);
                }
                sb.AppendLine(":");
                if (name != null)
                {
                    sb.AppendLine("\t" + name.Value);
                }
                if (description != null)
                {
                    sb.AppendLine("\t" + description.Value);
                }
                // If any of the three is missing, the whole fault message XML is appended so that
                // nothing from the server is lost.
                if (code == null || name == null || description == null)
                {
                    sb.AppendLine().AppendLine(msg.ToString());
                }

                // The original fault is kept as InnerException.
                return new Exception(sb.ToString(), fex);
            }
            return ex;
        }

        private void TrySave(string caption, Action action)
        {
            // Faults and protocol errors are logged once and given up on. Any other exception,
            // such as a timeout or a network error, is logged and retried after 15 seconds with no
            // retry limit, which blocks the calling thread until the action succeeds.
            while (true)
            {
                try
                {
                    action.Invoke();
                    break;
                }
                catch (FaultException ex)
                {
                    OnLog($"ДАННЫЕ НЕ ВЫГРУЗИЛИСЬ ({caption}): {PrepareException(ex).Message}");
                    break;
                }
                catch (ProtocolException ex)
                {
                    OnLog($"ДАННЫЕ НЕ ВЫГРУЗИЛИСЬ ({caption}): {PrepareException(ex).Message}");
                    break;
                }
                catch (Exception ex)
                {
                    OnLog($"ПОВТОР (15 сек.)... ({caption}): {PrepareException(ex).Message}");
                    Thread.Sleep(15000);
                }
            }
        }

        public partial class ProfileDataExportHelper
        {
            /// <summary>
            /// Static, so one value is shared by every helper instance, including helpers for
            /// different houses running at the same time.
            /// </summary>
            static Relation rel = null;

            /// <summary>
            /// The owning client; every helper in this file is created with this, giving it the
            /// client's settings and event handlers.
            /// </summary>
            ReformaGkhApiClient client;
        }
    }
}
