/*
 * Exports the program's database from this screen in two ways: a browser-driven upload to the
 * Reforma ZhKKh site and an API upload to GIS ZhKKh. Each starts from a button after a licence
 * check and runs on a background thread. The site export walks the database homes and feeds lists
 * of browser steps to WebIns through Run, which waits on reformaRun so that Pause stops it between
 * step lists. The API path first loads Excel files on the UI thread, then gives GisGkhApiClient
 * houses and template values through handlers and runs the actions the settings enable. Worker
 * threads report through the WriteLog helpers, which marshal each append onto the text box's
 * thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ExampleAppWebPars;
using GisGkhApi;
using GkhImport.FormSetting;
using GkhImport.ImportCore;
using FenveVik.AppSettings;
using FenveVik.Export;
using FenveVik.Helpers;
using FenveVik.Logging;
using ObmeVio.Controls.Importer;
using ObmeVio.DBModel;
using ObmeVio.DBModel.Repository;

namespace ObmeVio.Controls
{
	/// <summary>
	/// Дом, к которому относится запрос значения шаблона при выгрузке через АПИ
	/// </summary>
	internal class ReformaApiMKDInfo
	{
		/// <summary>
		/// Carried in each house list item's Tag so that the template handler can get back the
		/// database row of the house a value is asked for; it holds the same object as HomeRow.
		/// </summary>
		public object Home { get; set; }
	}

	public partial class ExportControl
	{
		/// <summary>
		/// Шаблон ГИС ЖКХ.xlsx, в который выгружаются данные базы
		/// </summary>
		private const string DefaultCheckGisGkhFileName = @"Res\ГИС ЖКХ.xlsx";

		/// <summary>
		/// These settings objects live as long as the control. ExportControl_Load binds three of
		/// them to property grids, and the exports read their current values when they run, so grid
		/// edits apply to the next run.
		/// </summary>
		private readonly ReformaExportGlobalSettings882 globalSettings882 = new ReformaExportGlobalSettings882();
		private readonly ReformaExportGlobalSettings731 globalSettings731 = new ReformaExportGlobalSettings731();
		private readonly GisGkhHttpExportSetting globalHttpSettingsGis = new GisGkhHttpExportSetting();
		private readonly GisGkhExportSetting globalSettingsGisApi = new GisGkhExportSetting();
		private XmlSerializer settingXmlSerializer;
		/// <summary>
		/// Worker of the GIS HTTP export; btnGisHttpStart_Click will not start another while this
		/// one is alive.
		/// </summary>
		private Thread thread;
		/// <summary>
		/// Worker of the Reforma site export; while it is alive, the start button resumes it
		/// instead of starting a new one.
		/// </summary>
		private Thread threadReforma;
		/// <summary>
		/// Created signalled, so Run passes straight through until Pause resets it; Set from the
		/// start button lets a blocked worker go on.
		/// </summary>
		private readonly ManualResetEvent reformaRun = new ManualResetEvent(true);
		/// <summary>
		/// The tab that was selected before the last OpenPage call.
		/// </summary>
		private TabPage prevTab;
		/// <summary>
		/// Log destinations registered in ExportControl_Load, one for each log text box.
		/// </summary>
		private readonly List<LogBase> loggers = new List<LogBase>();

		/// <summary>
		/// Папка файлов Excel, загружаемых перед выгрузкой в ГИС ЖКХ
		/// </summary>
		private string ImportDirectoryGis => Path.Combine(AppSetting.PathSetting.ExportPath, GisGkhFilePathHelper.GisFolderName);

		public ExportControl()
		{
			InitializeComponent();
		}

		private void ExportControl_Load(object sender, EventArgs e)
		{
			propertyGridReforma.SelectedObject = globalSettings882;
			propertyGridGisHttp.SelectedObject = globalHttpSettingsGis;
			propertyGridGisApi.SelectedObject = globalSettingsGisApi;
			// Until OpenPage is first called, the starting tab counts as the previous one.
			prevTab = tablessControl1.SelectedTab;

			// Журналы загрузок Excel перед выгрузками
			var logSystem = AppContextHelper.Context.LogSystem;
			// Destination names tie messages to a box: the GIS API path later passes
			// "ExportGisGkhApi" to LoadExcelFile, which is the name registered here for
			// tbLogGisGkh.
			loggers.Add(logSystem.AddLogDest(new TextBoxLogger(LogLevel.Info, myTextBox1, "ExportReformaGkh822")));
			loggers.Add(logSystem.AddLogDest(new TextBoxLogger(LogLevel.Info, tbLogGisHttp, "ExportGisGkhHttp")));
			loggers.Add(logSystem.AddLogDest(new TextBoxLogger(LogLevel.Info, tbLogGisGkh, "ExportGisGkhApi")));
		}

		private void OpenPage(TabPage page)
		{
			prevTab = tablessControl1.SelectedTab;
			tablessControl1.SelectedTab = page;
		}

		/// <summary>
		/// ИНН организации из базы программы: с ним сверяется лицензия перед выгрузкой
		/// </summary>
		private static string GetFirmInn()
		{
			// A new repository is created on every call, so the INN is read from the current
			// database each time.
			return DBRepositoryHelper.GetExtenFirmINN(RepositoryFactory.CreateRepository(new FbDBInfo()));
		}

		#region Реформа ЖКХ

		private void btnReformaStart_Click(object sender, EventArgs e)
		{
			// Продолжение после паузы
			if (threadReforma != null && threadReforma.IsAlive)
			{
				// Signalling reformaRun lets the worker blocked in Run go on with its next step
				// list.
				reformaRun.Set();
				btnReformaStart.Enabled = false;
				btnReformaPause.Enabled = true;
				return;
			}
			// The licence is checked here before the thread starts, and again inside the worker
			// against the INN it reads there.
			if (!VerifyLicenseSafe(GetFirmInn()))
			{
				return;
			}
			btnReformaStart.Enabled = false;
			btnReformaPause.Enabled = true;
			// The text boxes are read here on the UI thread, and the worker gets plain strings,
			// because WinForms controls must not be touched from another thread.
			string login = tbLogin.Text, password = tbPassword.Text;
			// A background thread does not keep the process alive after the main window closes.
			threadReforma = new Thread(() => ExportReforma882Site(login, password)) { IsBackground = true };
			threadReforma.Start();
		}

		private void btnReformaPause_Click(object sender, EventArgs e)
		{
			// After the reset, the next Run call blocks; a step list that is already running in
			// the browser finishes first.
			reformaRun.Reset();
			btnReformaPause.Enabled = false;
			btnReformaStart.Enabled = true;
			WriteLog882("Пауза: выгрузка остановится после текущего шага, \"Начать\" продолжит её");
		}

		private void btnReformaApi_Click(object sender, EventArgs e)
		{
			if (VerifyLicenseSafe(GetFirmInn()))
			{
				ExportReforma882Api();
			}
		}

		/// <summary>
		/// Выгрузка на сайт Реформы ЖКХ в браузере: вход, анкета организации и дома по спискам шагов 882
		/// </summary>
		private void ExportReforma882Site(string login, string password)
		{
			WebIns web = null;
			try
			{
				var dbInfo = new FbDBInfo();
				var repo = RepositoryFactory.CreateRepository(dbInfo);
				string inn = DBRepositoryHelper.GetExtenFirmINN(repo);
				// A wrong INN raises LicenseNotSupportedException, which the catch below turns
				// into a log line, so nothing is sent to the site.
				if (!LicenseHelper.CorrectINN(inn))
				{
					throw new LicenseNotSupportedException("Для выгружаемой организации не установлена лицензия");
				}
				// Copies the run flags from the grid-bound settings into a fresh object, which is
				// passed to the organisation and house form step builders.
				var settings = new ReformaExportSettings882
				{
					ImportFilesPath = AppSetting.PathSetting.FilesPath,
					ExportFiles = globalSettings882.ExportFiles,
					ExportOnlyFiles = globalSettings882.ExportOnlyFiles,
					ExportMainInfo = globalSettings882.ExportMainInfo,
					ExportLifts = globalSettings882.ExportLifts,
					ExportManage = globalSettings882.ExportManage,
					ExportIngener = globalSettings882.ExportIngener,
					ExportMetering = globalSettings882.ExportMetering,
					ExportConstract = globalSettings882.ExportConstract,
					ExportCompleteWork = globalSettings882.ExportCompleteWork,
					ExportUtilities = globalSettings882.ExportUtilities,
					ExportCommonProperty = globalSettings882.ExportCommonProperty,
					ExportCapitalRepair = globalSettings882.ExportCapitalRepair,
					ExportCommonMeeting = globalSettings882.ExportCommonMeeting,
					ExportReportMainInfo = globalSettings882.ExportReportMainInfo,
					ExportReportCompleteWork = globalSettings882.ExportReportCompleteWork,
					ExportReportWorkQualityClaims = globalSettings882.ExportReportWorkQualityClaims,
					ExportReportUtilitesVolume = globalSettings882.ExportReportUtilitesVolume,
					ExportReportUtilites = globalSettings882.ExportReportUtilites,
					ExportReportClaimWork = globalSettings882.ExportReportClaimWork,
					Save = globalSettings882.Save,
					FileTimeDelay = globalSettings882.FileDelayTime,
					DeleteFilesFromSait = globalSettings882.DeleteFilesFromSite
				};
				var rules = new UploadRulesHelperSelenium882();
				// The dictionaries are loaded once, before any step list is built.
				rules.LoadDictionaries(dbInfo);
				var homes = repo.GetAllHome().Cast<object>().ToList();

				WriteLog882("Начало выгрузки на сайт Реформы ЖКХ");
				web = new WebIns(Browser.Chrome, "https://my.reformagkh.ru/");
				// Authorization runs first, in the same browser that all later step lists drive.
				Run(web, rules.GetAuthorizeSteps(login, password));
				// The organisation form is filled from the first home, so this block is skipped
				// when the database has no homes.
				if (globalSettings882.ExportAnketa && homes.Count > 0)
				{
					WriteLog882("Анкета организации");
					Run(web, rules.GetOpenAnketaSteps());
					Run(web, rules.GetFillOrganizationInfoSteps(homes[0], settings, dbInfo));
				}
				if (globalSettings882.ExportMKD)
				{
					foreach (object home in homes)
					{
						WriteLog882("Дом: " + DBRepository.GetStringValue(home, "HOME_ADDRESS"));
						// The MKD list page is opened again before each house, so every house form
						// is filled starting from that page.
						Run(web, rules.GetOpenMKDListSteps());
						Run(web, rules.GetFillHouseFormSteps(home, settings, dbInfo));
					}
				}
				// Logout is reached only when no earlier step threw.
				Run(web, rules.GetLogoutSteps());
			}
			catch (Exception ex)
			{
				WriteLog882($"ОШИБКА ВЫГРУЗКИ НА САЙТ:\r\n\t{ex.Message}");
			}
			finally
			{
				// With NotCloseBrawser set, the browser stays open after the run, including after
				// an error.
				if (web != null && !globalSettings882.NotCloseBrawser)
				{
					web.Dispose();
				}
				// Written without a timestamp, as a separator line.
				WriteLog882(new string('=', 30) + Environment.NewLine + "Операция выгрузки завершена.", false);
				// This runs on the worker, so BeginInvoke queues the button reset on the UI thread
				// without waiting for it.
				BeginInvoke(new Action(() =>
				{
					btnReformaStart.Enabled = true;
					btnReformaPause.Enabled = false;
				}));
			}
		}

		/// <summary>
		/// Выполняет список шагов в браузере; на паузе ждёт продолжения
		/// </summary>
		private void Run(WebIns web, List<WebIns.ItemStep> steps)
		{
			// Blocks while paused, so a pause takes effect only between step lists.
			reformaRun.WaitOne();
			web.ExecRules(steps);
		}

		#endregion

		#region ГИС ЖКХ

		private void btnGisHttpStart_Click(object sender, EventArgs e)
		{
			// Only one GIS HTTP export may run at a time; a second click while the worker is alive
			// only writes a warning.
			if (thread != null && thread.IsAlive)
			{
				WriteLogGisHttp("На данный момент не окончена предыдущая выгрузка!", true);
				return;
			}
			if (VerifyLicenseSafe(GetFirmInn()))
			{
				thread = new Thread(ExportGisGkhInThreadHttp) { IsBackground = true };
				thread.Start();
			}
		}

		private void btnGisApiStart_Click(object sender, EventArgs e)
		{
			if (VerifyLicenseSafe(GetFirmInn()))
			{
				ExportGisGkhApi();
			}
		}

		private void btnGisExcel_Click(object sender, EventArgs e)
		{
			ExportToExcel();
		}

		/// <summary>
		/// Выгрузка в ГИС ЖКХ через АПИ (GisGkhApiClient): данные домов берутся по шаблонам из базы программы
		/// </summary>
		private void ExportGisGkhApiInThread()
		{
			try
			{
				bool needReturn = false;
				// Invoke runs the Excel load synchronously on the UI thread, so needReturn is
				// already set when it is read below.
				Invoke(new Action(() =>
				{
					string testDbSourcePath = Path.Combine("Fb", "Db", "JKH_Clear.fdb");
					string destDbPath = Path.Combine(FbDBInfo.DefaultPath, FbDBInfo.DefaultFileName);
					// A false result ends the run here, before anything is sent; the call gets the
					// grid's LoadExcelFile flag and the log destination name of tbLogGisGkh.
					needReturn = !LoadExcelFile(testDbSourcePath, destDbPath, ImportDirectoryGis, new Setting_gis_template(), globalSettingsGisApi.LoadExcelFile, "ExportGisGkhApi");
				}));
				if (needReturn) return;

				WriteLogGisGkh("Начало выгрузки на ГИС ЖКХ через АПИ", true);
				var dbInfo = new FbDBInfo();
				var repo = RepositoryFactory.CreateRepository(dbInfo);
				string inn = DBRepositoryHelper.GetExtenFirmINN(repo);
				if (!LicenseHelper.CorrectINN(inn))
				{
					throw new LicenseNotSupportedException("Для выгружаемой организации не установлена лицензия");
				}
				// The certificate pickers are passed as delegates, so ExportGisGkhApiClient can
				// also be called with other certificate sources.
				ExportGisGkhApiClient(dbInfo, repo, inn, GisGkhApiClient.GetTransportCertificates, GisGkhApiClient.GetSignCertificates);
			}
			catch (Exception ex)
			{
				WriteLogGisGkh($"ОШИБКА РАБОТЫ АПИ-КЛИЕНТА:\r\n\t{ex.Message}", true);
			}
			finally
			{
				WriteLogGisGkh(new string('=', 30) + Environment.NewLine + "Операция выгрузки завершена.", false);
			}
		}

		/// <summary>
		/// The client calls that follow the licence checks: the houses of the database by their templates; the
		/// transport and signing certificates are the first of those the pickers give.
		/// </summary>
		internal void ExportGisGkhApiClient(DBInfo dbInfo, DBRepository repo, string inn, Func<X509Certificate2Collection> transportCertificates, Func<X509Certificate2Collection> signCertificates)
		{
			// Stays null if building the matching or the client throws, which is why the finally
			// uses ?.
			GisGkhApiClient client = null;
			try
			{
				var matching = new TemplateMatching(dbInfo);
				matching.LoadDictionaries();
				client = new GisGkhApiClient(globalSettingsGisApi);
				client.LogHandler = (s, ce) => WriteLogGisGkh(ce.Message, ce.IncludeTimeStamp);
				// Builds the house list when the client asks for it. Homes without an MKD row are
				// left out, and only a home's first MKD row is used. Example: three homes, one of
				// them without an MKD row, give two items.
				client.GetMkdListHandler = (s, ce) =>
				{
					ce.MkdList = repo.GetAllHome().Cast<object>()
						.Select(home => new { Home = home, Mkd = repo.GetMKD(DBRepository.GetValue<long>(home, "HOME_ID")).Cast<object>().FirstOrDefault() })
						.Where(h => h.Mkd != null)
						.Select(h => new GisGkhApiClient.GetMkdListEventArgs.MkdListItem
						{
							MKD_ID = DBRepository.GetValue<long>(h.Mkd, "MKD_ID"),
							Address = DBRepository.GetStringValue(h.Home, "HOME_ADDRESS"),
							MKDFolderName = ReformaFilePathHelper882.CorrectPathName(DBRepository.GetStringValue(h.Home, "HOME_ADDRESS")),
							HomeRow = h.Home,
							Tag = new ReformaApiMKDInfo { Home = h.Home }
						}).ToArray();
				};
				client.ReadTemplateHandler = (s, ce) =>
				{
					// A Tag of another type gives a null home. The value is converted to the
					// requested type, and conversion warnings are logged without a timestamp.
					object value = matching.GetValue((ce.Tag as ReformaApiMKDInfo)?.Home, ce.Template);
					ce.ReturnValue = DBData.Convert(value, ce.ReturnValueType, true, msg => WriteLogGisGkh("Предупреждение: " + msg, false));
				};
				// Uses the first certificate of each collection; an empty collection throws, and
				// the catch below logs it.
				client.Initialize(transportCertificates()[0], signCertificates()[0], globalSettingsGisApi.OGRN);

				// Reference data is refreshed before any upload when UpdateNsi is set.
				if (globalSettingsGisApi.UpdateNSI) client.UpdateNsi();
				if (globalSettingsGisApi.UploadContractsAndHouses)
				{
					// An enum value without a case here does no contract action; the same holds
					// for the charter switch below.
					switch (globalSettingsGisApi.Contract)
					{
						case GisGkhExportSetting.DUActionKind.Create: client.ImportContractData(inn); break;
						case GisGkhExportSetting.DUActionKind.Edit: client.EditContract(inn); break;
						case GisGkhExportSetting.DUActionKind.RollOver: client.RollOverContract(inn); break;
						case GisGkhExportSetting.DUActionKind.Terminate: client.TerminateContract(inn); break;
					}
					switch (globalSettingsGisApi.Charter)
					{
						case GisGkhExportSetting.CharterActionKind.Create: client.PlacingCharter(inn); break;
						case GisGkhExportSetting.CharterActionKind.Edit: client.EditCharter(inn); break;
						case GisGkhExportSetting.CharterActionKind.RollOver: client.RollOverCharter(inn); break;
						case GisGkhExportSetting.CharterActionKind.Terminate: client.TerminateCharter(inn); break;
					}
					// House information is sent only for the Export kind.
					if (globalSettingsGisApi.HouseData == GisGkhExportSetting.OGFActionKind.Export) client.ExportHouseInformation(inn);
					if (globalSettingsGisApi.ExportSupplyResourceContract) client.ImportSupplyResourceContractType(inn);
				}
				// These run in this fixed order after the contract and house block, each one only
				// when its flag is set.
				if (globalSettingsGisApi.ExportLS) client.CreateAccountData();
				if (globalSettingsGisApi.ExportPubRoomsDog) client.CreateOrUpdatePublicPropertyContracts(inn);
				if (globalSettingsGisApi.ExportPrUch) client.CreateOrUpdateMeteringDevices(inn);
				if (globalSettingsGisApi.ExportNach) client.ImportPaymentDocuments(inn);
				if (globalSettingsGisApi.ExportProt) client.CreateVotingProtocol(inn);
				if (globalSettingsGisApi.ExportOpl) client.ImportSupplierNotificationsOfOrderExecution();
				if (globalSettingsGisApi.ExportKomUsl) client.ImportMunicipalServices();
				if (globalSettingsGisApi.ExportVRPlan) client.CreateWorkingList(inn);

				// Reached only when every enabled action returned without throwing.
				WriteLogGisGkh("Выгрузка на ГИС ЖКХ завершена", true);
			}
			catch (Exception ex)
			{
				WriteLogGisGkh($"ОШИБКА РАБОТЫ АПИ-КЛИЕНТА:\r\n\t{ex.Message}", true);
			}
			finally
			{
				// Runs whether or not an action failed.
				client?.Close();
			}
		}

		#endregion

		private static void WriteLog(TextBox textBox, string message, bool timeStamp)
		{
			// Invoke blocks the calling worker until the text is appended, so lines stay in call
			// order; with timeStamp a line reads, for example, "[14:05:09]: message".
			textBox.Invoke(new Action(() =>
			{
				textBox.AppendText(timeStamp ? $"[{DateTime.Now:HH:mm:ss}]: {message}" : message);
				textBox.AppendText(Environment.NewLine);
			}));
		}

		private void WriteLogGisGkh(string message, bool timeStamp = true)
		{
			WriteLog(tbLogGisGkh, message, timeStamp);
		}

		private void WriteLogGisHttp(string message, bool timeStamp = true)
		{
			WriteLog(tbLogGisHttp, message, timeStamp);
		}

		/// <summary>
		/// Отладочный журнал выгрузки в ГИС ЖКХ через сайт (трассировки ошибок)
		/// </summary>
		private void WriteLogGisHttpDebug(string message, bool timeStamp = true)
		{
			WriteLog(tbLogGisHttpDebug, message, timeStamp);
		}
	}
}
