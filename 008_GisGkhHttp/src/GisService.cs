/*
 * Talks to a remote housing-services portal through one shared HTTP helper: it authorizes, uploads
 * and downloads files, starts server-side export and import jobs, and pages through
 * personal-account lists. Most request methods resolve a relative path with httpHelper.GetFullUri,
 * send JSON together with a "state" path, and deserialize the reply with Newtonsoft.Json. Export
 * and import runs follow a two-step pattern: a Start… method posts the job and gets back a guid,
 * then WaitFileProcessingReady polls the file-processing registry for that guid. Many methods
 * switch httpHelper.UseCache off around their requests and restore the saved value afterwards, so
 * the helper's cache flags are state that all of them share. The host application supplies house
 * lists and template values through the GetMkdListHandler and ReadTemplateHandler events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using GisGkhHttp.Model.Accounts.Enums;
using GisGkhHttp.Helpers;
using GisGkhHttp.Authorize;
using GisGkhHttp.Model.FileData;
using GisGkhHttp.Model.FileDetail;
using GisGkhHttp.Model.Import;
using System.Windows.Forms;
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Files.Enums;
using GisGkhHttp.ExportData;
using GisGkhHttp.ExportData.FileProcessing;
using GisGkhHttp.ExportData.SearchParams;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.MeteringDevices;
using GisGkhHttp.Resource;
using FenveVik;
using FenveVik.AppSettings;
using FenveVik.Export;
using FenveVik.Helpers;
using FenveVik.Logging;

namespace GisGkhHttp
{
	public partial class GisService
	{
		/// <summary>
		/// Created once in each constructor; carries the host, cookies and cache flags used by
		/// every request in the class.
		/// </summary>
		internal readonly HttpGisHelper httpHelper;

		/// <summary>
		/// Builds a new payload from an empty object on every read, for requests that need a body
		/// but no fields.
		/// </summary>
		protected static ObjectJsonData EmptyJson => new object().ToJsonData();

		public EventHandler<LogEventArgs> LogHandler { get; set; }

		/// <summary>
		/// Optional progress output; every write goes through ?., so leaving it null silences that
		/// output.
		/// </summary>
		public TextWriter _writer;

		private Dictionary<string, List<string>> _notificationToPaymentDic;

		public int AgreementItemPerPage { get; set; } = 100;

		public string Host
		{
			get
			{
				return httpHelper.Host;
			}
			set
			{
				httpHelper.Host = value;
			}
		}

		/// <summary>
		/// Defaults to not using the cache and clearing it (false, true).
		/// </summary>
		public GisService(ICacheDb cacheDb)
		{
			httpHelper = new HttpGisHelper(cacheDb, false, true);
		}

		public GisService(ICacheDb cacheDb, bool useCache, bool clearCache)
		{
			httpHelper = new HttpGisHelper(cacheDb, useCache, clearCache);
		}

		public GisService(ICacheDb cacheDb, GisGkhHttpExportSetting setting)
		{
			httpHelper = new HttpGisHelper(cacheDb, setting.UseCache, setting.ClearCache);
		}

		public bool Authorized { get; private set; }

		/// <summary>
		/// Rejects a null or empty uri or state before any network call, resolves the relative uri
		/// through the helper, and deserializes the raw response text straight into T.
		/// </summary>
		public T SendGetRequest<T>(string uri, string state)
		{
			if (string.IsNullOrEmpty(uri))
			{
				throw new ArgumentNullException("uri");
			}
			if (string.IsNullOrEmpty(state))
			{
				throw new ArgumentNullException("state");
			}
			return JsonConvert.DeserializeObject<T>(httpHelper.DoGet(httpHelper.GetFullUri(uri), state));
		}

		/// <summary>
		/// Logs the member that failed to parse and the error text, then marks the error handled so
		/// deserialization carries on past the bad field; a null member becomes an empty string
		/// through Convert.ToString.
		/// </summary>
		protected void NewtonsoftErrorHandler(object sender, Newtonsoft.Json.Serialization.ErrorEventArgs e)
		{
			string message = e.ErrorContext.Error?.Message;
			string member = Convert.ToString(e.ErrorContext.Member);
			OnLog("Во время распознования данных произошла ошибка: Не удалось распознать значение поля \"" + member + "\"");
			OnLog("Дополнительно: " + message);
			e.ErrorContext.Handled = true;
		}

		/// <summary>
		/// Runs at most once per instance because of the Authorized flag. Both cache flags are
		/// saved and switched off for the login exchange, so login responses are neither read from
		/// nor written to the cache, and are then put back.
		/// </summary>
		public void Authorize(AuthorizeService service)
		{
			if (Authorized)
			{
				return;
			}
			bool saveCache = httpHelper.SaveCache;
			bool useCache = httpHelper.UseCache;
			httpHelper.SaveCache = false;
			httpHelper.UseCache = false;
			service.Authorize(httpHelper);
			httpHelper.SaveCache = saveCache;
			httpHelper.UseCache = useCache;
			// Reached only when service.Authorize returns normally.
			Authorized = true;
		}

		public FileDetail GetFileDetails(GisGkhHttp.Model.FileData.FileData fileData)
		{
			return GetFileDetails(fileData.FileInfo.ContentGuid);
		}

		/// <summary>
		/// Queries the filestore detail endpoint with the content guid as fileUid; the state path
		/// is a fixed value sent with every such call.
		/// </summary>
		public FileDetail GetFileDetails(string contentGuid)
		{
			string uri = httpHelper.GetFullUri("filestore/api/rest/services/filestore/fileDetail");
			uri = uri + "?fileUid=" + contentGuid;
			string state = "/agreements/contract/add";
			return JsonConvert.DeserializeObject<FileDetail>(httpHelper.DoGet(uri, state).ToString());
		}

		/// <summary>
		/// Returns null when the file is missing (logged at Trace), when the upload yields no data,
		/// or when the first detail read is null. Otherwise it uploads the file as an xlsx in the
		/// bills context, polls the details until Converted is set, then posts the guid to the
		/// account import endpoint.
		/// </summary>
		public ImportOperationResponce ImportAccounts(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				OnLog("Файл отсутвует:" + fileName, level: LogLevel.Trace);
				return null;
			}
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
			OnLog(string.Format("Файл :{0}\nразмер={1} RO={2} dir={3}", fileName, fileInfo.Length, fileInfo.IsReadOnly, fileInfo.DirectoryName), level: LogLevel.Trace);
			GisGkhHttp.Model.FileData.FileData fileData = UploadFile(GisGkhHttp.Model.Files.Enums.FileContext.bills, fileName, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
			Delay(50.0).Wait();
			// Counts the extra detail reads made while waiting for conversion.
			int attempts = 0;
			if (fileData == null)
			{
				return null;
			}
			FileDetail fileDetails = GetFileDetails(fileData);
			if (fileDetails == null)
			{
				return null;
			}
			// attempts runs from 0 to 15, so there are at most 16 extra reads about 50 ms apart,
			// roughly 0.8 s plus request time. The import request is sent after that whether or
			// not Converted became true.
			while (attempts <= 15 && !fileDetails.Converted)
			{
				Delay(50.0).Wait();
				fileDetails = GetFileDetails(fileData);
				attempts++;
			}
			string targetUri = httpHelper.GetFullUri("/ext-bus-home-management-ie-service/import");
			string resource = "/account/list";
			// Request body is a one-entry object: {"fileGuid": <content guid of the uploaded
			// file>}.
			JsonData content = new JsonData(JsonConvert.SerializeObject(new Dictionary<string, object>(1)
			{
				{
					"fileGuid",
					fileData.FileInfo.ContentGuid
				}
			}));
			return JsonConvert.DeserializeObject<ImportOperationResponce>(httpHelper.DoPost(targetUri, resource, content));
		}

		/// <summary>
		/// Hands the helper's cookie container to the login form, so cookies set during the login
		/// flow land in the same container the helper uses. ShowForm picks modal or modeless
		/// display.
		/// </summary>
		public void AuthorizeEsiaForm(IWin32Window parentForm, bool dialogMode)
		{
			AuthForm authForm = new AuthForm();
			authForm.Cookies = httpHelper.Cookies;
			authForm.FormClosed += AuthForma_FormClosed;
			ShowForm(parentForm, dialogMode, authForm);
		}

		/// <summary>
		/// An empty or whitespace server reply raises an exception naming the file, the content
		/// type and the context; any other reply is deserialized as upload metadata.
		/// </summary>
		public GisGkhHttp.Model.FileData.FileData UploadFile(FileContext context, string fileName, string contentType = null)
		{
			string text = httpHelper.UploadFile(fileName, context, contentType);
			if (string.IsNullOrWhiteSpace(text))
			{
				throw new Exception(string.Format("Ошибка при выгрузке файла на ГИС ЖКХ. Ответ от сервера пустой. Имя файла: {0}, Контент: {1}, Контекст: {2}", fileName, contentType, context));
			}
			return JsonConvert.DeserializeObject<GisGkhHttp.Model.FileData.FileData>(text);
		}

		/// <summary>
		/// context and fileGuid are inserted into the query string without escaping.
		/// </summary>
		public GisGkhHttp.Helpers.Data.FileData DownloadFile(string context, string fileGuid)
		{
			string targetUri = httpHelper.GetFullUri("/filestore/downloadServlet?context=" + context + "&uid=" + fileGuid);
			return httpHelper.DownloadFile(targetUri);
		}

		public GisGkhHttp.Helpers.Data.FileData DownloadFile(string fileGuid)
		{
			string targetUri = httpHelper.GetFullUri("/filestore/downloadServlet?uid=" + fileGuid);
			return httpHelper.DownloadFile(targetUri);
		}

		/// <summary>
		/// The escaped zip name is appended as a bare query segment after uid, not as a key=value
		/// pair.
		/// </summary>
		public GisGkhHttp.Helpers.Data.FileData DownloadFile(string context, string fileGuid, string fileNameZip)
		{
			string targetUri = httpHelper.GetFullUri("/filestore/downloadServlet?context=" + context + "&uid=" + fileGuid + "&" + Uri.EscapeUriString(fileNameZip));
			return httpHelper.DownloadFile(targetUri);
		}

		/// <summary>
		/// Acts only when the form closed with OK; the page text is then parsed into SAML data and
		/// a relay state.
		/// </summary>
		private void AuthForma_FormClosed(object sender, FormClosedEventArgs e)
		{
			AuthForm authForm = sender as AuthForm;
			if (authForm.DialogResult == DialogResult.OK)
			{
				EsiaHelper.ParseSamlAndRelay(authForm.DocumentText, out string samlData, out string relayState);
			}
		}

		/// <summary>
		/// Four cases: modal or modeless, with or without an owner window.
		/// </summary>
		private static void ShowForm(IWin32Window parentForm, bool dialogMode, AuthForm forma)
		{
			if (dialogMode)
			{
				if (parentForm != null)
				{
					forma.ShowDialog(parentForm);
				}
				else
				{
					forma.ShowDialog();
				}
			}
			else if (parentForm != null)
			{
				forma.Show(parentForm);
			}
			else
			{
				forma.Show();
			}
		}


		/// <summary>
		/// Throws when no handler is attached; otherwise the handler is expected to fill
		/// args.MkdList, which is returned as is.
		/// </summary>
		protected GetMkdListEventArgs.MkdListItem[] OnGetMkdList()
		{
			if (GetMkdListHandler == null) throw new Exception("Событие \"GetMkdID\" не подключено");
			var args = new GetMkdListEventArgs();
			GetMkdListHandler(this, args);
			return args.MkdList;
		}

		public EventHandler<GetMkdListEventArgs> GetMkdListHandler { get; set; }

		/// <summary>
		/// Passes the requested type in ReturnValueType and lets the handler set ReturnValue. A
		/// null ReturnValue is accepted. A non-null value must have exactly the expected runtime
		/// type after Nullable&lt;T&gt; is unwrapped: with T = int?, a boxed int passes, but a
		/// boxed long or a subclass instance throws.
		/// </summary>
		public ReadTemplateEventArgs OnReadTemplate<T>(long? MKD_ID, string template, int? verticalIndex, object tag)
		{
			if (ReadTemplateHandler == null) throw new Exception("Событие \"ReadTemplate\" не подключено");
			var returnValueType = typeof(T);
			var args = new ReadTemplateEventArgs();
			args.MKD_ID = MKD_ID;
			args.Template = template;
			args.ReturnValueType = returnValueType;
			args.Tag = tag;
			ReadTemplateHandler(this, args);
			if (args.ReturnValue != null)
			{
				if (returnValueType.IsGenericType && returnValueType.GetGenericTypeDefinition() == typeof(Nullable<>))
				{
					returnValueType = Nullable.GetUnderlyingType(returnValueType);
				}

				// Exact type equality, not assignability.
				if (args.ReturnValue.GetType() != returnValueType)
				{
					throw new Exception("Значение не соответствует требуемому типу");
				}
			}
			return args;
		}
		public EventHandler<ReadTemplateEventArgs> ReadTemplateHandler { get; set; }

		public HttpGisHelper HttpHelper => httpHelper;

		/// <summary>
		/// Forwards message, level and destination to the application-wide log system.
		/// </summary>
		public void OnLog(string message, string destination = "", LogLevel level = LogLevel.Debug, bool TimeStamp = true)
		{
			AppContextHelper.Context.LogSystem.Log(message, level, destination);
		}

		/// <summary>
		/// Экспорт данных о документах ЭПД (Файлы, обработанные оператором)
		/// </summary>
		public FileProcessingList GetFileProcessingList(int items = 1000, FileSearchParams searchParams = null)
		{
			// Fetches only the first page of the registry, holding items entries. The cache is
			// disabled for the call, so repeated polls always see fresh statuses.
			var uri = httpHelper.GetFullUri($"/monitoring/api/rest/services/files/search;page=1;itemsPerPage={items}");
			var state = "/file/registry";
			var useCache = httpHelper.UseCache;
			httpHelper.UseCache = false;
			// Without filters, a search object with all four date bounds at their default values
			// is sent.
			if (searchParams == null) searchParams = new FileSearchParams { CreateDateFrom = default, CreateDateTo = default, ProcessDateFrom = default, ProcessDateTo = default };
			var answer = httpHelper.DoPost(uri, state, searchParams.ToJsonData());
			httpHelper.UseCache = useCache;
			return JsonConvert.DeserializeObject<FileProcessingList>(answer);
		}
		/// <summary>
		/// Returns null unless the start reply's status equals "OK" in any letter case; otherwise
		/// blocks until the job is finished or polling gives up.
		/// </summary>
		public FileProcessingData DeviceResExport(int? year = default, int? month = default)
		{
			var responce = StartDeviceResExport(year, month);
			if (responce.Status.ToUpper() != "OK")
				return null;
			return WaitFileProcessingReady(responce.Guid);
		}

		public FileProcessingData HouseDataExport()
		{
			var responce = StartHousesExport();
			if (responce.Status.ToUpper() != "OK")
				return null;
			return WaitFileProcessingReady(responce.Guid);
		}


		/// <summary>
		/// Экспорт данных о ППУ
		/// </summary>
		public StartExportResponse StartDeviceResExport(int? year = default, int? month = default)
		{
			// Year and month are passed through ExportDeviceResParams; both may be null.
			var uri = httpHelper.GetFullUri($"/ext-bus-device-metering-ie-service/export/");
			var state = "/file/registry";
			var content = new JsonData(JsonConvert.SerializeObject(new ExportDeviceResParams(year, month)));
			var useCache = httpHelper.UseCache;
			httpHelper.UseCache = false;
			var answer = httpHelper.DoPost(uri, state, content);
			httpHelper.UseCache = useCache;
			return JsonConvert.DeserializeObject<StartExportResponse>(answer);
		}

		/// <summary>
		/// Экспорт данных о домах МКД
		/// </summary>
		public StartExportResponse StartHousesExport()
		{
			var uri = httpHelper.GetFullUri($"/ext-bus-home-management-ie-service/export/");
			var state = "/house/list";
			var content = new JsonData(JsonConvert.SerializeObject(ExportHousesParams.GetExportHousesParams()));
			var useCache = httpHelper.UseCache;
			httpHelper.UseCache = false;
			var answer = httpHelper.DoPost(uri, state, content);
			httpHelper.UseCache = useCache;
			return JsonConvert.DeserializeObject<StartExportResponse>(answer);
		}


		/// <summary>
		/// Экспорт данных о лицевых счетах
		/// </summary>
		/// <param name="isCurrent">
		///  true - текущие ассоциативные ЛС;
		///  false - прекратившие.
		/// </param>
		public StartExportResponse StartAccountsExport(AccountType accountType, bool isCurrent)
		{
			var uri = httpHelper.GetFullUri($"/ext-bus-home-management-ie-service/export");
			var state = "/account/list";
			// isCurrent selects the "RUNNING" or "COMPLETED" management status for the export
			// query.
			var query = ExportAccountsParams.GetExportParamsAllAccounts(accountType, isCurrent ? "RUNNING" : "COMPLETED");
			var content = new JsonData(JsonConvert.SerializeObject(query));
			var useCache = httpHelper.UseCache;
			httpHelper.UseCache = false;
			var answer = httpHelper.DoPost(uri, state, content);
			httpHelper.UseCache = useCache;
			return JsonConvert.DeserializeObject<StartExportResponse>(answer);
		}

		/// <summary>
		/// Completes the returned task from a one-shot timer; AutoReset = false makes Elapsed fire
		/// only once. Callers in this class block on it with Wait().
		/// </summary>
		public static Task Delay(double milliseconds)
		{
			var tcs = new TaskCompletionSource<bool>();
			var timer = new System.Timers.Timer();
			timer.Elapsed += (object obj, System.Timers.ElapsedEventArgs args) =>
			{
				tcs.TrySetResult(true);
			};
			timer.Interval = milliseconds;
			timer.AutoReset = false;
			timer.Start();
			return tcs.Task;
		}

		/// <summary>
		/// Gives the helper a callback that requests a ten-item file-processing list.
		/// </summary>
		public void ConnectServer()
		{
			httpHelper.ConnectServer(() =>
			{
				GetFileProcessingList(10);
			});
		}

		/// <summary>
		/// Экспорт всех ЛС
		/// </summary>
		public FileProcessingData AccountsExport(AccountType accountType = AccountType.MANAGEMENT, bool isCurrent = true)
		{
			var useCache = httpHelper.UseCache;
			httpHelper.UseCache = false;
			var i = 0;
			FileProcessingData res;
			do
			{
				var responce = StartAccountsExport(accountType, isCurrent);                //запускаем формирование файла ЛС
				i++;
				if (responce.Status.ToUpper() != "OK")
					return null;
				_writer?.WriteLine("Ждем готовности файла " + responce.Guid);
				res = WaitFileProcessingReady(responce.Guid);        //ждем подготовки
				_writer?.WriteLine("Готов файл " + res.FileName + " " + res.ResultContentGuid + " " + res.Status);
			} while (i <= 3 && string.IsNullOrEmpty(res.ResultContentGuid));
			httpHelper.UseCache = useCache;
			if (string.IsNullOrEmpty(res.ResultContentGuid))
			{
				throw new Exception("AccountsExport: Не удалось сформировать файл ЕЛС");
			}
			return res;
		}


		/// <summary>
		/// Polls about every 100 ms until the record's status is "PROCESSED" (any case), for at
		/// most 1001 reads (i = 0…1000), and returns the last snapshot even if it never reached
		/// that status. First() throws when the guid is not among the registry entries returned by
		/// GetFileProcessingList.
		/// </summary>
		private FileProcessingData WaitFileProcessingReady(string fileGuid)
		{
			FileProcessingData res;
			var i = 0;
			do
			{
				Delay(100).Wait();
				res = GetFileProcessingList().Items.Where(fileData => fileData.Guid == fileGuid).First();
				_writer?.WriteLine($"#{i}: {res.Guid} - {res.FileName} - {res.Status}");
				_writer?.Flush();
				i++;
			} while (i <= 1000 && res.Status.ToUpper() != "PROCESSED");
			return res;
		}

		/// <summary>
		/// Waits once for waitMillisecond, then returns whatever the registry shows for the guid,
		/// processed or not.
		/// </summary>
		private FileProcessingData WaitFileProcessingReady(string fileGuid, int waitMillisecond)
		{
			Delay(waitMillisecond).Wait();
			FileProcessingData res;
			res = GetFileProcessingList().Items.Where(fileData => fileData.Guid == fileGuid).First();
			return res;
		}

		/// <summary>
		/// получение шаблона документов ЕПД
		/// </summary>
		public StartExportResponse StartExportPaymentTemplate()
		{
			var uri = httpHelper.GetFullUri($"/ext-bus-bills-ie-service/export");
			var state = "/payment/documents";
			// Uses a fixed export query built by ExportAccountsParams.
			var query = ExportAccountsParams.GetExportParams4AllAccounts2();
			var content = new JsonData(JsonConvert.SerializeObject(query));
			var useCache = httpHelper.UseCache;
			httpHelper.UseCache = false;
			var answer = httpHelper.DoPost(uri, state, content);
			httpHelper.UseCache = useCache;
			return JsonConvert.DeserializeObject<StartExportResponse>(answer);
		}

		/// <summary>
		/// Same retry scheme as AccountsExport: at most four starts, null on a non-OK start, and an
		/// exception if no result guid is ever produced.
		/// </summary>
		public FileProcessingData PaymentTemplateExport()
		{
			var useCache = httpHelper.UseCache;
			httpHelper.UseCache = false;
			var i = 0;
			FileProcessingData res;
			do
			{
				StartExportResponse responce = StartExportPaymentTemplate();
				i++;
				if (responce.Status.ToUpper() != "OK")
					return null;
				res = WaitFileProcessingReady(responce.Guid);
			} while (i <= 3 && string.IsNullOrEmpty(res.ResultContentGuid));
			httpHelper.UseCache = useCache;
			if (string.IsNullOrEmpty(res.ResultContentGuid))
			{
				throw new Exception("PaymentTemplateExport: Не удалось сформировать файл шаблона платежных документов");
			}
			return res;
		}



		// загружаем файл, проверяем что все хорошо, получаем guid  и запускаем процедуру обработки
		public ImportOperationResponce StartImportPaymensTemlate(string fileName)
		{
			//загружаем файт на ГИС ЖКХ
			GisGkhHttp.Model.FileData.FileData fd = UploadFile(GisGkhHttp.Model.Files.Enums.FileContext.bills, fileName, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
			// Reached only if deserialization returned null, since an empty reply already threw
			// inside UploadFile.
			if (fd == null)
			{
				return null;
			}
			_writer?.WriteLine("file uploaded: " + fd.Description + " " + fd.Status + " " + fd.FileInfo.FileName);
			//проверяем, что файл загружен и корректен
			Delay(50).Wait();
			// Three detail reads are spaced by short delays before the loop; each is written to
			// _writer.
			GisGkhHttp.Model.FileDetail.FileDetail fleinfo = GetFileDetails(fd);
			_writer?.WriteLine($"file detail: {fleinfo.FileName} {fleinfo.Converted} {fleinfo.ContentType}");
			Delay(20).Wait();
			fleinfo = GetFileDetails(fd);
			_writer?.WriteLine($"file detail: {fleinfo.FileName} {fleinfo.Converted} {fleinfo.ContentType}");
			Delay(20).Wait();
			fleinfo = GetFileDetails(fd);
			_writer?.WriteLine($"file detail: {fleinfo.FileName} {fleinfo.Converted} {fleinfo.ContentType}");
			int i = 0;
			Delay(50).Wait();
			// i reaches 8 on the eighth loop read, which triggers the break, so at most eight more
			// reads about 50 ms apart. The import is then started even if conversion was never
			// reported.
			while (fleinfo?.Converted != true)
			{
				fleinfo = GetFileDetails(fd);
				_writer?.WriteLine($"file detail: {fleinfo.FileName} {fleinfo.Converted} {fleinfo.ContentType}");
				i++;
				if (i > 7)
				{
					break;
				}
				Delay(50).Wait();
			}

			//запускаем процедуру обработки
			var targetUri = httpHelper.GetFullUri("/ext-bus-bills-ie-service/import");
			var resource = "/payment/documents";
			// A null content guid is sent as an empty string rather than null.
			var content = new JsonData(JsonConvert.SerializeObject(new Dictionary<string, object>
			{
				["fileGuid"] = fd.FileInfo.ContentGuid ?? ""
			}));
			return JsonConvert.DeserializeObject<ImportOperationResponce>(httpHelper.DoPost(targetUri, resource, content));
		}

		/// <summary>
		/// Disables the cache only for the upload and start; afterwards it checks the registry once
		/// after 200 ms instead of waiting for PROCESSED.
		/// </summary>
		public FileProcessingData ImportPaymensTemlate(string fileName)
		{
			var useCache = httpHelper.UseCache;
			httpHelper.UseCache = false;
			ImportOperationResponce res = StartImportPaymensTemlate(fileName);
			httpHelper.UseCache = useCache;
			return WaitFileProcessingReady(res.Guid, 200);
		}

		/// <summary>
		/// Makes no network call: it only checks that the file exists and fills a status record
		/// accordingly.
		/// </summary>
		public FileProcessingData ImportPaymensTemlateTest(string fileName)
		{
			var res = new FileProcessingData();
			if (!File.Exists(fileName))
			{
				res.Status = "Error";
				res.ErrorType = "File not found";
				return res;
			}
			res.Status = "Test ok";
			res.ErrorType = "no error";
			return res;
		}





		//--------------------------------------------------------
		// ИМПОРТ ДАННЫХ О ППУ
		//--------------------------------------------------------


		// загружаем файл, проверяем что все хорошо, получаем guid  и запускаем процедуру обработки
		public ImportOperationResponce StartImportDeviceDataTemlate(string fileName, DeviceImportOperationType type = DeviceImportOperationType.IMPORT_DEVICES_INFO)
		{
			//загружаем файт на ГИС ЖКХ
			GisGkhHttp.Model.FileData.FileData fd = UploadFile(GisGkhHttp.Model.Files.Enums.FileContext.bills, fileName, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
			if (fd == null)
			{
				return null;
			}
			//запускаем процедуру обработки
			var targetUri = httpHelper.GetFullUri("/ext-bus-device-metering-ie-service/import/");
			var resource = "/device/list";
			var content = new JsonData(JsonConvert.SerializeObject(new DeviceImportParams
			{
				FileGuid = fd.FileInfo.ContentGuid,
				OperationType = type
			}));
			_writer?.WriteLine("StartImportDeviceDataTemlate:");
			_writer?.WriteLine(content.ToString());
			var useCache = httpHelper.UseCache;
			httpHelper.UseCache = false;
			var res = httpHelper.DoPost(targetUri, resource, content);
			httpHelper.UseCache = useCache;
			return JsonConvert.DeserializeObject<ImportOperationResponce>(res);
		}

		/// <summary>
		/// Returns the registry record 200 ms after the start, whatever its status.
		/// </summary>
		public FileProcessingData ImportDeviceDataTemlate(string fileName, DeviceImportOperationType operationType = DeviceImportOperationType.IMPORT_DEVICES_INFO)
		{
			var useCache = httpHelper.UseCache;
			httpHelper.UseCache = false;
			ImportOperationResponce responce = StartImportDeviceDataTemlate(fileName, operationType);
			httpHelper.UseCache = useCache;
			return WaitFileProcessingReady(responce.Guid, 200);
		}


		#region загрузка списка ЛС как итератора с блочным чтением списка
		/// <summary>
		/// Списковый метод загрузки ЛС
		/// Загружает все ЛС
		/// </summary>
		public IEnumerable<AccountInfo> GetAccountListLazy(List<string> fiasHouseList = null, string accountManagementType = "RUNNING")
		{
			List<AccountSearchRequest> account_list_search_request_list = new List<AccountSearchRequest>();

			foreach (var itemAccountType in Enum.GetNames(typeof(AccountType)))
			{
				var accountType = itemAccountType.GetEnum<AccountType>();

				// A null list and an empty list both fall through to requests without an address.
				if (fiasHouseList != null)
				{
					if (fiasHouseList?.Count > 0)
					{
						foreach (var fiasHouse in fiasHouseList)
						{
							var address = GetAddressHouse(fiasHouse);

							if (accountManagementType == "RUNNINGandCOMPLETED")
							{
								account_list_search_request_list.Add(new AccountSearchRequest(accountType, "RUNNING", address));
								account_list_search_request_list.Add(new AccountSearchRequest(accountType, "COMPLETED", address));
							}
							else
							{
								account_list_search_request_list.Add(new AccountSearchRequest(accountType, accountManagementType, address));
							}
						}
						// Skips the address-less requests for this account type once per-house
						// ones were added.
						continue;
					}
				}

				if (accountManagementType == "RUNNINGandCOMPLETED")
				{
					account_list_search_request_list.Add(new AccountSearchRequest(accountType, "RUNNING", null));
					account_list_search_request_list.Add(new AccountSearchRequest(accountType, "COMPLETED", null));
				}
				else
				{
					account_list_search_request_list.Add(new AccountSearchRequest(accountType, accountManagementType, null));
				}
			}

			foreach (var account_list_search_request in account_list_search_request_list)
			{
				int page = 1;
				int itemsPerPage = GisResourceDefines.GET_LIMIT;
				AccountInfo[] accountInfoItems;
				do
				{
					// Pages start at 1; each page result is logged at Trace level.
					accountInfoItems = GetAccountList(account_list_search_request, page, itemsPerPage).Accounts;
					OnLog(string.Format("Получено {0}  ЛС типа {1} статус {2}", accountInfoItems.Length, account_list_search_request.AccountType, account_list_search_request.AccountManagementType), level: LogLevel.Trace);
					if (accountInfoItems.Length != 0)
					{
						page++;
						foreach (AccountInfo accountInfo in accountInfoItems)
							yield return accountInfo;
					}
				}
				while (accountInfoItems.Count() == itemsPerPage);
			}
		}

		/// <summary>
		/// Обертка вокруг спискового метода для вытягивания всех значений на бекенд за раз. Загружает все ЛС сразу и возвращает полный список
		/// </summary>
		public AccountSearchResult GetAccountList(AccountSearchRequest accountSeacrch, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			int page = 1;
			List<AccountInfo> accustionInfoItems = new List<AccountInfo>();
			AccountInfo[] itemsReaded;
			do
			{
				itemsReaded = GetAccountList(accountSeacrch, page, itemsPerPage).Accounts;
				_writer?.WriteLine(string.Format("Получено {0}  ЛС типа {1}", itemsReaded.Length, accountSeacrch.AccountType));
				accustionInfoItems.AddRange(itemsReaded);
				page++;
			}
			while (itemsReaded.Count() == itemsPerPage);
			return new AccountSearchResult { Accounts = accustionInfoItems.ToArray() };
		}


		/// <summary>
		/// Списковый метод для вытягивания ЛС на бекенд
		/// </summary>
		/// <param name="itemsPerPage">Управляет количеством загружаемых объектов.</param>
		public AccountSearchResult GetAccountList(AccountSearchRequest accountSeacrch, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			var targetState = "/account/list";
			var targetUri = "";
			targetUri = httpHelper.GetFullUri(Resource.AccountService.findAccountsWithNsi, page, itemsPerPage);
			var answer = "";
			try
			{
				answer = httpHelper.DoPost(targetUri, targetState, accountSeacrch.ToJsonData());
				OnLog(answer, "httptest");
			}
			catch (Exception ex)
			{
				// Matches the status text in the exception message; only a 403 is turned into an
				// access-rights message, and all other errors are rethrown with their stack
				// intact.
				if (ex.Message.Contains("(403) Forbidden"))
				{
					throw new Exception("Ошибка получения данных. Нет прав доступа к списку лицевых счетов.");
				}
				throw;
			}
			return JsonConvert.DeserializeObject<AccountSearchResult>(answer);
		}
		#endregion загрузка списка ЛС как итератора с блочным чтением списка
	}
}
