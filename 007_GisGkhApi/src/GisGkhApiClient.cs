/*
 * Runs bulk data exchanges with the state housing information service for a list of apartment
 * buildings that the host program supplies. The host subscribes to GetMkdListHandler,
 * ReadTemplateHandler and LogHandler. The constructor builds the local DBSet, the reference-book
 * helper and the ServiceHelper, and Initialize binds the certificates and fills RootEntityGUID and
 * the sender ID from the organization registry. Most public operations share one loop: check the
 * time zone, ask the host for the houses, build a ProfileDataHelper for each house, run one
 * operation on it, log failures per house and abort only when the endpoint cannot be reached.
 * Static helpers find typed results and error objects inside service responses by reflection, and
 * SendRequest repeats calls that fail to reach the endpoint.
 */
using DBSetExtension;
using FenveVik;
using FenveVik.Export;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Security;
using System.Threading;
using System.Windows.Forms;

namespace GisGkhApi
{
	// ======================================================================================================================================================================================
	//
	//	КЛИЕНТ API ГИС ЖКХ
	//	Выполняет выгрузку информации в ГИС ЖКХ.
	//	
	//	
	// ======================================================================================================================================================================================
	public class GisGkhApiClient
	{
		/// <summary>
		/// Holds the code, description and stack trace that GetErrorMessage reads by property name
		/// from an error object found in a service response.
		/// </summary>
		public class ErrorMessage
		{
			public string ErrorCode { get; set; }
			public string Description { get; set; }
			public string StackTrace { get; set; }

			/// <summary>
			/// Throws a plain Exception whose message is the description, a newline, then the
			/// service-side stack trace; ErrorCode is not part of the message, so it can only be
			/// read from this object before throwing.
			/// </summary>
			public void ThrowException()
			{
				throw new Exception(Description + Environment.NewLine + StackTrace);
			}

			/// <summary>
			/// Formats as "code: description", e.g. code A with description B gives "A: B"; the
			/// stack trace is left out.
			/// </summary>
			public override string ToString()
			{
				return string.Format("{0}: {1}", ErrorCode, Description);
			}
		}

		/// <summary>
		/// Carries the house list back from the host: OnGetMkdList creates it with MkdList unset,
		/// the handler fills MkdList, and each bulk operation iterates the array it gets.
		/// </summary>
		public class GetMkdListEventArgs : EventArgs
		{
			public MkdListItem[] MkdList { get; set; }

			/// <summary>
			/// One house as the host supplies it; MKD_ID, MKDFolderName, Tag and HomeRow are copied
			/// unchanged onto that house's ProfileDataHelper, and Address is only used in the
			/// progress log.
			/// </summary>
			public class MkdListItem
			{
				/// <summary>
				/// Must hold a boxed long: the loops unbox it with (long), which throws
				/// InvalidCastException for any other boxed type, such as an int, and
				/// NullReferenceException for null.
				/// </summary>
				public object MKD_ID { get; set; }
				public string Address { get; set; }
				public object Tag { get; set; }
				public string MKDFolderName { get; set; }
				public object HomeRow { get; set; }
			}
		}
		/// <summary>
		/// Needed by every operation that walks the house list; OnGetMkdList throws when it is
		/// unset.
		/// </summary>
		public EventHandler<GetMkdListEventArgs> GetMkdListHandler { get; set; }

		/// <summary>
		/// One template lookup: the client fills the house, template and expected type (their
		/// setters are internal), and the host answers through ReturnValue and may replace Tag.
		/// </summary>
		public class ReadTemplateEventArgs : EventArgs
		{
			public long? MKD_ID { get; internal set; }
			public string Template { get; internal set; }
			public Type ReturnValueType { get; internal set; }
			/// <summary>
			/// Either null or a value of exactly the requested type, with Nullable&lt;T&gt;
			/// unwrapped to T; OnReadTemplate throws for any other type.
			/// </summary>
			public object ReturnValue { get; set; }
			public object Tag { get; set; }
		}
		/// <summary>
		/// Needed by OnReadTemplate, which throws when it is unset.
		/// </summary>
		public EventHandler<ReadTemplateEventArgs> ReadTemplateHandler { get; set; }


		public class LogEventArgs : EventArgs
		{
			public string Message { get; internal set; }
			public bool IncludeTimeStamp { get; internal set; }
		}
		/// <summary>
		/// Optional; OnLog drops messages silently while it is null.
		/// </summary>
		public EventHandler<LogEventArgs> LogHandler { get; set; }


		// ==================================================================================================================================================
		/// <summary>
		/// Настройки экспорта данных в ГИС ЖКХ
		/// </summary>
		public GisGkhExportSetting Setting { get; set; }

		// ==================================================================================================================================================
		// Сервис ГИС ЖКХ
		public ServiceHelper service;

		// ID организации
		public string RootEntityGUID;

		// БД
		public DBSet set;

		// Хелпер для импорта ВСЕХ справочников (универсальный загрузчик/поиск)
		public NsiHelper nsiHelper;

		// Список загружаемых справочников: реестровый номер, наименование
		private static string[] usedNsiList;

		// ==================================================================================================================================================
		public GisGkhApiClient(GisGkhExportSetting setting)
		{
			// The DBSet is created first because NsiHelper receives this field by reference and
			// needs it set.
			set = Global.CreateDBSet();
			Setting = setting;
			nsiHelper = new NsiHelper(ref set);
			service = new ServiceHelper(setting);
			// Log messages from the service layer are forwarded through OnLog, so one LogHandler
			// subscriber sees both the client's and the service's messages, with the service's own
			// timestamp flag kept.
			service.LogHandler = delegate (object sender, ServiceHelper.LogEventArgs e)
			{
				OnLog(e.Message, e.IncludeTimeStamp);
			};
			// Flat list of pairs: an even index holds a registry number and the next index its
			// display name. UpdateNsi walks it in steps of two, so the array length must stay
			// even; 29 pairs are listed. The field is static and every new client reassigns it
			// with the same contents.
			usedNsiList = new[]
			{
				"24", "Состояние",
				"28", "Тип проекта здания",
				"32", "Часовые зоны по Olson",
				"49", "Тип внутренних стен",
				"58", "Основание заключения договора",
				"62", "Способ формирования фонда капитального ремонта",
				"54", "Причина расторжения договора",
				"3", "Вид коммунальной услуги",
				"30", "Характеристика помещения",
				"13", "Классификатор видов работ (услуг)",
				"56", "Вид работ",
				"67", "Обязательные работы, обеспечивающие надлежащее содержание МКД",
				"50", "Вид жилищной услуги",
				"16", "Межповерочный интервал",
				"21", "Причина архивации прибора учета",
				"224", "Причина выхода ПУ из строя",
				"95", "Документ, удостоверяющий личность",
				"2", "Вид коммунального ресурса",
				"1", "Дополнительные услуги",
				"51", "Коммунальные услуги",
				"59", "Работы и услуги организации",
				"197", "Форма описания объектов ЖФ",
				"12", "Класс энергоэффективности",
				"102", "Группа капитальности",
				"255", "Разновидность территорий",
				"252", "Категория потребителей, приравненных к населению",
				"273", "Основание признания многоквартирного дома аварийным",
				"239", "Тарифицируемый ресурс",
				"276", "Показатели качества коммунальных ресурсов"
			};
		}


		/// <summary>
		/// Возвращает список транспортных сертификатов информационной системы
		/// </summary>
		public static X509Certificate2Collection GetTransportCertificates()
		{
			// Opens the current user's personal store; OpenExistingOnly makes Open throw when the
			// store does not exist instead of creating it.
			var store = new X509Store("My", StoreLocation.CurrentUser);
			store.Open(OpenFlags.OpenExistingOnly);

			X509Certificate2Collection transportCert = null;
			// The selection dialog runs on the UI thread through Invoke on the first open form,
			// which also serves as the dialog's owner window; with no form open, indexing
			// OpenForms throws.
			var form = Application.OpenForms[0];
			form.Invoke(new MethodInvoker(() =>
			{
				transportCert = X509Certificate2UI.SelectFromCollection(store.Certificates, "Выберите сертификат информационной системы", "", X509SelectionFlag.SingleSelection, form.Handle);
			}));

			// With SingleSelection the dialog returns at most one certificate; an empty collection
			// means it was closed without a choice.
			if (transportCert.Count == 0)
				throw new Exception("Не выбран сертификат информационной системы.");
			// Only element 0 is checked, which is the sole selected certificate.
			if (!transportCert[0].HasPrivateKey)
				throw new Exception("В сертификате отсутствует закрытый ключ");

			var cert = transportCert[0];
			var alg = cert.PrivateKey.SignatureAlgorithm.ToString();

			// The collection itself is returned, not the certificate at index 0.
			return transportCert;
		}


		/// <summary>
		/// Возвращает список сертификатов поставщика информации
		/// </summary>
		public static X509Certificate2Collection GetSignCertificates()
		{
			// Same flow as GetTransportCertificates: personal store of the current user, a
			// single-selection dialog owned by the first open form, and the same two checks; only
			// the dialog title and the first error text differ.
			var store = new X509Store("My", StoreLocation.CurrentUser);
			store.Open(OpenFlags.OpenExistingOnly);

			X509Certificate2Collection signingCert = null;

			var form = Application.OpenForms[0];
			form.Invoke(new MethodInvoker(() =>
			{
				signingCert = X509Certificate2UI.SelectFromCollection(store.Certificates, "Выберите сертификат поставщика данных", "", X509SelectionFlag.SingleSelection, form.Handle);
			}));

			if (signingCert.Count == 0)
				throw new Exception("Не выбран сертификат поставщика данных.");
			if (!signingCert[0].HasPrivateKey)
				throw new Exception("В сертификате отсутствует закрытый ключ");

			var cert = signingCert[0];
			var alg = cert.PrivateKey.SignatureAlgorithm.ToString();

			return signingCert;
		}


		// ==================================================================================================================================================
		// Инициализация учетных данных и отправка запроса для получения организации
		public void Initialize(X509Certificate2 transportCert, X509Certificate2 signCert, string ogrn)
		{
			// Timeout and both certificates are placed on the shared service before the registry
			// request below, which already goes through that service.
			service.Timeout = Setting.Timeout;
			service.TransportCertificate = transportCert;
			service.SigningCertificate = signCert;

			// Получить ID организации через запрос информации об организации
			if (string.IsNullOrEmpty(ogrn))
				throw new Exception("Отсутствует ОГРН организации.");

			// An empty or null OGRN was rejected above, so no request is sent without one.
			OnLog("Получение информации об организации (ОГРН: " + ogrn + ")...");
			// Asks the organization registry for registered organizations with this OGRN;
			// SendRequest repeats the call every 15 seconds for as long as the endpoint cannot be
			// reached.
			var response = SendRequest(() => service.exportOrgRegistry(new RegOrgCommonService.exportOrgRegistryRequest()
			{
				SearchCriteria = new RegOrgCommonService.exportOrgRegistryRequestSearchCriteria[] {
					new RegOrgCommonService.exportOrgRegistryRequestSearchCriteria() {
						isRegistered = true, isRegisteredSpecified = true,
						Items = new[] {ogrn}, ItemsElementName = new [] {RegOrgCommonService.ItemsChoiceType3.OGRN}
					}
				}
			}));

			OnLog("Проверка на ошибки полученного результата получения информации об организации", false);
			// An error object anywhere along the first-item chain of the response becomes an
			// exception here, before the result type is looked for.
			ThrowErrorIfExists(response);

			OnLog("Получение результата информации об организации", false);
			// GetItem returns null when the first item found is not exactly of this type, which
			// the next check turns into an exception.
			var result = GetItem<RegOrgCommonService.exportOrgRegistryResultType>(response);

			if (result == null)
				throw new Exception("Не удалось получить результат информации об организации");

			// Kept on this public field so that code holding this client instance can read it
			// after initialization.
			RootEntityGUID = result.orgRootEntityGUID;
			OnLog(string.Format("\tID организации: '{0}'", RootEntityGUID), false);

			// The same registry value, orgPPAGUID, becomes both the sender ID and the
			// data-provider ID of the service.
			service.SenderID = result.orgPPAGUID;
			service.Dataprovider = result.orgPPAGUID;
			OnLog(string.Format("\tID поставщика данных: '{0}'", service.SenderID), false);
		}

		// ==================================================================================================================================================
		// ВЫГРУЗКА ДАННЫХ

		// 9.1 Размещение устава многоквартирного дома в системе
		public void PlacingCharter(string inn)
		{
			// Every bulk operation opens with this check, so an unassigned time zone ends the call
			// before the host is asked for houses.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			// The host's handler supplies the houses; if it leaves MkdList null, reading Length
			// below throws before any house is processed.
			var MKDList = OnGetMkdList();

			// Built once per call from the given INN and shared by all houses of the run.
			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				// Unboxed before the try block, so a wrongly typed MKD_ID ends the whole run
				// instead of being logged as one house's failure.
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				// An empty line without timestamp separates houses in the log; the next line shows
				// progress, e.g. "(3/10)" for the third of ten houses.
				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				// EndpointNotFoundException is rethrown and stops the run for all remaining
				// houses; any other exception is logged with its stack trace and the loop goes on
				// with the next house.
				try
				{
					// A new ProfileDataHelper is built for each house from this client and that
					// house's values from the host.
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// The path helper is handed over as an argument here; other operations pass it
					// through FileHelper or pass the INN instead.
					data.PlacingCharterAndHouse(helper);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}


		// 9.3 Модификация в системе значений атрибутов объекта учета "Устав многоквартирного дома"
		// 9.7 Подписание устава многоквартирного дома
		public void TerminateCharter(string inn)
		{
			// Same guard and per-house loop as PlacingCharter, with each house running the
			// helper's TerminateCharter.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					data.TerminateCharter();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}

		// 9.5 Перевод объекта учета "Устав многоквартирного дома" в состояние "Прекратил действие"
		// 9.3 Модификация в системе значений атрибутов объекта учета "Устав многоквартирного дома"
		public void RollOverCharter(string inn)
		{
			// Same guard and per-house loop as PlacingCharter, with each house running
			// RollOverCharter.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					data.RollOverCharter();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}

		// 9.9 Изменение атрибутов устава многоквартирного дома
		// 9.3 Модификация в системе значений атрибутов объекта учета "Устав многоквартирного дома"
		// 9.7 Подписание устава многоквартирного дома
		public void EditCharter(string inn)
		{
			// Same guard, house list and per-house logging as the other charter operations.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}

		// 7.3 Импорт договоров управления многоквартирными домами
		public void ImportContractData(string inn)
		{
			// Same per-house loop; each house runs ContractDataAndHouse with the INN-based path
			// helper passed as argument.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					data.ContractDataAndHouse(helper);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}

		// 5.2 Создание и внесение изменений в информацию о многоквартирном доме (MKD)
		public void ExportHouseInformation(string inn)
		{
			// Same per-house loop; each house runs CreateAndUpdateMKD.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					data.CreateAndUpdateMKD();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}

		// 7.4.9. Модификация в системе значений атрибутов объекта учета "договор управления многоквартирным домом"
		// 7.4.5. Перевод объекта учета "договор управления многоквартирным домом" в состояние "Прекратил действие"
		public void RollOverContract(string inn)
		{
			// Same per-house loop; each house runs RollOverContractManagmentHouse.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					data.RollOverContractManagmentHouse();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}
		// 7.4.3. Модификация в системе значений атрибутов объекта учета "Договор управления многоквартирным домом"
		// 7.4.7. Подписание договора управления многоквартирным домом
		// 7.4.8. Продление объекта учета «Договор управления многоквартирным домом» в системе
		public void TerminateContract(string inn)
		{
			// Same per-house loop; each house runs TerminateContract with the INN-based path
			// helper passed as argument.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					data.TerminateContract(helper);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}
		// 7.4.1. Размещение договоров управления многоквартирными домами в системе
		// 7.4.3. Модификация в системе значений атрибутов объекта учета "Договор управления многоквартирным домом"
		// 7.4.7. Подписание договора управления многоквартирным домом
		public void EditContract(string inn)
		{
			// Same per-house loop; each house receives the raw INN string through EditContract
			// rather than a path helper.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					data.EditContract(inn);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}

		// 9.1 Размещение в системе данных о лицевом счете
		// 9.2 Модификация в системе значений атрибутов объекта учета "Лицевой счет"
		public void CreateAccountData()
		{
			// Same per-house loop, but the INN is not a parameter here; it is read below from the
			// database.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			// A helper with no house set is used only to read the management firm's INN for the
			// path helper.
			var profile = new ProfileDataHelper(this);
			var helper = new GisGkhFilePathHelperObsolete(profile.GetManageFirmInn());
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// Each house runs CreateOrUpdateAccountData.
					data.CreateOrUpdateAccountData();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}

		// 5.4 Экспорт данных о лицевых счетах (AC)
		// 7.2.1 Экспорт данных о лицевых счетах
		public void ExportAccountsData()
		{
			// Same per-house loop, with the INN taken from GetManageFirmInn as in
			// CreateAccountData.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var profile = new ProfileDataHelper(this);
			var helper = new GisGkhFilePathHelperObsolete(profile.GetManageFirmInn());
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// Each house runs ExportAccountData.
					data.ExportAccountData();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}

		// 7.5 Импорт данных протоколов общих собраний собственников в МКД
		// 7.5.1 Размещение в системе данных о протоколах общих собраний собственников в МКД
		// 7.5.2 Модификация в системе значений атрибутов объекта учета "Протокол общего собрания собственников в МКД"
		public void CreateVotingProtocol(string inn)
		{
			// Same per-house loop with the INN passed as parameter.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					// The path helper travels on the FileHelper property here instead of as a
					// method argument.
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow,
						FileHelper = helper
					};
					data.CreateOrUpdateVotingProtocol();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}



		// Инвентаризационный объект "Счетчик"
		// Объект учета "Показания прибора учета"
		// 7.6 Импорт данных о приборах учета и их показаниях (ОБЪЕКТ УЧЕТА «ПРИБОР УЧЕТА»)
		// 7.6.1 Размещение и модификация объектов учета «Прибор учета» в системе
		public void CreateOrUpdateMeteringDevices(string inn)
		{
			// Same per-house loop with the INN passed as parameter.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					// FileHelper carries the INN-based path helper to the metering device
					// operation.
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow,
						FileHelper = helper
					};
					data.CreateOrUpdateMeteringDevices();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}


		// 5.5.Экспорт данных о приборах учета(DM) / 7.6.2.2.Получение данных из системы
		public void ExportMeteringDevices(bool downloadFiles)
		{
			// Same per-house loop; the INN for the path helper comes from GetManageFirmInn.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var profile = new ProfileDataHelper(this);
			var helper = new GisGkhFilePathHelperObsolete(profile.GetManageFirmInn());
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						FileHelper = helper,
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// The downloadFiles flag is passed unchanged to each house's export.
					data.ExportMeteringDeviceData(downloadFiles);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}


		// ==================== СОГЛАШЕНИЕ ОБ УСЛУГАХ ПО УПРАВЛЕНИЮ МНОГОКВАРТИРНЫМ ДОМОМ ====================
		// 9.2.3 Размещение в системе данных о соглашении об услугах по управлению многоквартирным домом, содержании и ремонте иного имущества собственников помещений в многоквартирном доме
		// 9.3.1 Модификация в системе данных о соглашении об услугах по управлению многоквартирным домом, содержании и ремонте иного имущества собственников помещений в многоквартирном доме
		public void CreateOrUpdatePublicPropertyContracts(string inn)
		{
			// Same per-house loop with the INN passed as parameter.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					// FileHelper carries the INN-based path helper to the agreement operation.
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow,
						FileHelper = helper
					};
					data.CreateOrUpdatePublicPropertyContracts();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}


		// 5.6.1.Получение данных из системы
		public void ExportPublicPropertyContracts(bool downloadFiles, string inn)
		{
			// Same per-house loop with the INN passed as parameter.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						FileHelper = helper,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// The downloadFiles flag is passed unchanged to each house's export.
					data.ExportPublicPropertyContractData(downloadFiles);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}
		// ==================== СОГЛАШЕНИЕ ОБ УСЛУГАХ по управлению многоквартирным домом ====================


		public void ExportHouse(bool exportOGF, bool exportEntrances, bool exportPremises)
		{
			// Same per-house loop; the INN for the path helper comes from GetManageFirmInn.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var profile = new ProfileDataHelper(this);
			var helper = new GisGkhFilePathHelperObsolete(profile.GetManageFirmInn());

			// The three tables are cleared once before the loop rather than per house, so rows
			// stored for one house are not removed when the next house is processed.
			set.ClearTables("ENTRANCEMKD", "PREMISES", "PREMISESLIVINGROOM");
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// The three flags pass unchanged to each house and choose which parts of the
					// house are exported.
					data.ExportHouse(exportOGF, exportEntrances, exportPremises);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}




		// 7.5.1.2 Получение данных из системы
		public void ExportProtocols(bool downloadFiles)
		{
			// Same per-house loop; the INN for the path helper comes from GetManageFirmInn.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			// The helper used to read the INN is created inline and not kept.
			var helper = new GisGkhFilePathHelperObsolete(new ProfileDataHelper(this).GetManageFirmInn());
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						FileHelper = helper,
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					data.ExportProtocolData(downloadFiles);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}



		// Импорт планов выполнения работ
		public void ExportWorkPlans()
		{
			// Same per-house loop; the INN for the path helper comes from GetManageFirmInn.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var profile = new ProfileDataHelper(this);
			var helper = new GisGkhFilePathHelperObsolete(profile.GetManageFirmInn());
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// Each house runs ExportWorkPlanData.
					data.ExportWorkPlanData();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}



		/// <summary>
		/// Reads payment documents of one month for each house; Month and Year pass unchanged to
		/// each house's helper, and the INN for the path helper comes from GetManageFirmInn.
		/// </summary>
		public void ExportPaymentDocuments(int Month, short Year)
		{
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var profile = new ProfileDataHelper(this);
			var helper = new GisGkhFilePathHelperObsolete(profile.GetManageFirmInn());
			// The local payment documents are replaced by those of all the houses read below.
			set.ClearTables("PAYMENTDOC", "PAYMENTDOCSERVICES");
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// Each house receives the same period.
					data.ExportPaymentDocumentData(Month, Year);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}

		/// <summary>
		/// Reads payment notifications of one month for each house; the period passes unchanged to
		/// each house's helper.
		/// </summary>
		public void ExportPaymentNotifications(int Month, short Year)
		{
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var profile = new ProfileDataHelper(this);
			var helper = new GisGkhFilePathHelperObsolete(profile.GetManageFirmInn());
			// The local payments are replaced by those of all the houses read below. ACKNOWLEDGMENT
			// comes first because its rows point at PAYMENTNOTIFICATIONS by id.
			set.ClearTables("ACKNOWLEDGMENT", "PAYMENTNOTIFICATIONS");
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// Each house receives the same period.
					data.ExportPaymentNotificationsData(Month, Year);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}


		/// <summary>
		/// Same per-house loop with the INN passed as parameter.
		/// </summary>
		public void ImportPaymentDocuments(string inn)
		{
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// Both steps share one try block, so when the first throws, the payment
					// document step is skipped for that house and the loop moves on.
					data.UpdateServicesContractObject(inn);
					data.CreateOrCancelPaymentDocument();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}

		/// <summary>
		/// Same per-house loop without any INN or path helper.
		/// </summary>
		public void ImportSupplierNotificationsOfOrderExecution()
		{
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					data.ImportSupplierNotificationsOfOrderExecution();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}



		// 8.4.3.1 Создание рабочих перечней и внесение в них изменений
		public void CreateWorkingList(string inn)
		{
			// Same per-house loop with the INN passed as parameter, except for the error filter
			// below.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow,
						FileHelper = helper
					};
					data.CreateOrUpdateWorkingList();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex)
				{
					// Exceptions whose message contains this text are dropped without a log line;
					// any other message is logged as usual, and in both cases the next house
					// follows.
					if (!ex.Message.Contains("Non-terminating decimal expansion"))
						OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false);
				}
			}
		}

		// 8.4.4.1 Экспорт данных протоколов работ, выполненных по заключенному договору
		// 8.4.4.1.2 Получение данных из системы
		// 8.4.2.1 Получение перечней работ по видам коммунальных ресурсов или сводного перечня работ из системы
		public void ImportSupplyResourceContractType(string inn)
		{
			// Same per-house loop with the INN passed as parameter.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow,
						FileHelper = helper
					};
					// Each house runs CreateOrUpdateSRC with the path helper on FileHelper.
					data.CreateOrUpdateSRC();
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}


		// 8.4.4.1 Экспорт данных протоколов работ, выполненных по заключенному договору
		// 8.4.4.1.2 Получение данных из системы
		// 8.4.2.1 Получение перечней работ по видам коммунальных ресурсов или сводного перечня работ из системы
		public void ExportSupplyResourceContractType(string inn, bool downloadFiles)
		{
			// The seven supply contract tables are emptied at the start of the call, before the
			// houses are read.
			set.ClearTables("SRCCS", "SRC", "SRCOJF", "SRCQUAL", "SRCOTHERQUAL", "SRCOJFPAIR", "SRCTEMP");

			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);
			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow,
						FileHelper = helper
					};
					// The downloadFiles flag is passed unchanged to each house's export.
					data.ExportSRC(downloadFiles);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}


		// 5.8.1.Получение данных из системы
		// Получение документов заключенных в системе договоров
		public void ExportContractsData(string inn, bool downloadFiles)
		{
			// Same per-house loop with the INN passed as parameter.
			if (Setting.TimeZone == GisGkhExportSetting.TimeZonesEnum.Unassigned)
				throw new Exception("Не выбрана часовая зона.");

			OnLog("Получение списка МКД...");
			var MKDList = OnGetMkdList();

			var helper = new GisGkhFilePathHelperObsolete(inn);

			var _set = Global.CreateDBSet();

			for (int i = 0, len = MKDList.Length; i < len; i++)
			{
				var MKD_ID = (long)MKDList[i].MKD_ID;
				var Address = MKDList[i].Address;

				OnLog(string.Empty, false);
				OnLog(string.Format("({0}/{1}) Выгрузка \"{2}\"", i + 1, len, Address));
				try
				{
					var data = new ProfileDataHelper(this)
					{
						MKD_ID = MKD_ID,
						MKDFolderName = MKDList[i].MKDFolderName,
						Tag = MKDList[i].Tag,
						HomeRow = MKDList[i].HomeRow
					};
					// Each house receives both the raw INN and the download flag.
					data.ExportContracts(inn, downloadFiles);
				}
				catch (EndpointNotFoundException) { throw; } // Прерываем выгрузку, т.к. это ошибка подключения
				catch (Exception ex) { OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message + Environment.NewLine + ex.StackTrace, false); }
			}
		}


		// ПОДГОТОВКА СПИСКА АДРЕСОВ

		/// <summary>
		/// Выгрузка списка домов через запрос экспорта поставщиком данных
		/// </summary>
		/// <param name="mkdCount">Максимальное количество домов (0 - без ограничения)</param>
		public void ExportHouseList(int mkdCount)
		{
			// ЭКСПОРТ КОНТРАКТА
			var responseContract = service.exportSupplyResourceContractData(null, null);

			// Список обработанных идентификаторов аддресса с договора
			var HomeFiaslist = new List<string>();

			// The contract export contributes addresses only when it carries no error object; on
			// error this source adds nothing and the method goes on with the charter export.
			if (GetErrorMessage(responseContract) == null)
			{
				// Takes the house GUIDs of every contract with a non-null ObjectAddress and
				// removes duplicates within this source.
				var list = responseContract.Items?.Cast<HouseManagementService.exportSupplyResourceContractResultType>()
					.Where(c => c.ObjectAddress != null).SelectMany(c => c.ObjectAddress)?
					.Select(p => p.FIASHouseGuid)?.Distinct()?.ToList();
				// list is null when the response has no Items (no contracts).
				if (list != null) HomeFiaslist.AddRange(list);
			}

			// ЭКСПОРТ БД Формирует список адреса из устава и договора УО
			var responseCAChAsync = service.exportCAChDataAsync(new HouseManagementServiceAsync.exportCAChAsyncRequest { Criteria = null });
			// The request returned by the asynchronous export call is passed to
			// HouseManagementServiceWaitAsync, whose result supplies the Items read below.
			var responseCAChAsyncResult = service.HouseManagementServiceWaitAsync(responseCAChAsync);

			// ТЕКУЩИЕ НАЙДЕННЫЕ ДОМА
			var HomeFiaslistContract = new List<HouseManagementServiceAsync.exportCAChResultTypeContract>();
			var HomeFiaslistCharter = new List<HouseManagementServiceAsync.exportCAChResultTypeCharter>();
			// Each result holds either a contract or a charter in Item; runtime types are compared
			// exactly, so any other item type is ignored.
			foreach (var typeResult in responseCAChAsyncResult.Items.Cast<HouseManagementServiceAsync.exportCAChResultType>())
			{
				if (typeResult.Item.GetType() == typeof(HouseManagementServiceAsync.exportCAChResultTypeContract))
					HomeFiaslistContract.Add((HouseManagementServiceAsync.exportCAChResultTypeContract)typeResult.Item);
				else if (typeResult.Item.GetType() == typeof(HouseManagementServiceAsync.exportCAChResultTypeCharter))
					HomeFiaslistCharter.Add((HouseManagementServiceAsync.exportCAChResultTypeCharter)typeResult.Item);
			}

			// ВЫБОРКА ДОМОВ С КОНТРАКТА УО
			var HomeFiaslistSelectFromContract = new List<string>();
			if (HomeFiaslistContract.Count > 0)
			{
				// Only contracts in ApprovalProcess or Approved status contribute the GUIDs of
				// their objects.
				HomeFiaslistSelectFromContract = HomeFiaslistContract
					.Where(c => c.ContractStatus == HouseManagementServiceAsync.ContractStatus.ApprovalProcess || c.ContractStatus == HouseManagementServiceAsync.ContractStatus.Approved)
					.SelectMany(c => c.ContractObject)
					.Select(p => p.FIASHouseGuid).ToList();

				HomeFiaslist.AddRange(HomeFiaslistSelectFromContract);
			}

			// ВЫБОРКА ДОМОВ С УСТАВА
			var HomeFiaslistSelectFromCharter = new List<string>();
			if (HomeFiaslistCharter.Count > 0)
			{
				// Only charters in Approved status contribute the GUIDs of their objects.
				HomeFiaslistSelectFromCharter = HomeFiaslistCharter
					.Where(c => c.CharterStatus == HouseManagementServiceAsync.CharterStatus.Approved)
					.SelectMany(c => c.ContractObject)
					.Select(p => p.FIASHouseGuid).ToList();

				HomeFiaslist.AddRange(HomeFiaslistSelectFromCharter);
			}

			// ОПРЕДЕЛЯЕМ ФИАС ДОМОВ ДЛЯ ЗАПИСИ В БД
			var _set = Global.CreateDBSet();
			// HOME and MKD are emptied before writing, so the rows created below replace the
			// previous house list.
			_set.ClearTables("HOME", "MKD");

			var num = 0;
			// A GUID found in several of the three sources (contracts and the charter) is taken once:
			// one HOME row and one MKD row, counted once toward mkdCount.
			foreach (var id in HomeFiaslist.Distinct())
			{
				// mkdCount 0 means no limit; otherwise the loop stops once num reaches it, e.g.
				// mkdCount 2 with five distinct GUIDs writes two houses and breaks on the third.
				if (mkdCount != 0) if (num >= mkdCount) break;

				// Определяем адрес дома по его ФИАС
				var row_dict = _set.GetRowOrNew("HOME", "HOME_FIAS", id);
				// The address text is looked up by GUID through FiasHelper.FindAddress and stored
				// on the HOME row.
				string addressString = FenveVik.Helpers.FiasHelper.FindAddress(id);
				row_dict["HOME_ADDRESS"] = addressString;

				// Создаем МКД в таблице
				var _mkd = _set.NewRow("MKD");
				// Each MKD row points at its HOME row through HOME_ID.
				_mkd["HOME_ID"] = row_dict["HOME_ID"];
				num++;
			}

			// Сохраняем адреса МКД
			_set.Save();

		}





		#region Экспорт

		// Метод для получения массива Items из полученного результата (отбрасывает Acknowledgement, если есть)
		protected static object[] _getItems(object result, string containTypeText)
		{
			// Keeps the object being examined, which is returned when nothing deeper is found.
			var thisObj = result;

			// Если массив не пустой то возвращаем его
			var items = ServiceHelper.GetPropertyValue<object[]>(result, "Items");
			object item;
			// Only element 0 is inspected; when it matches by name, the whole array is returned,
			// and when it does not, the search descends into that element alone, never into its
			// siblings.
			if (items != null && items.Length > 0)
			{
				item = items[0];

				// Если типы не совпадают, то продолжается искать данные в глубину дерева ответа на запрос
				if (item.GetType().Name.Contains(containTypeText))
				{
					return items;
				}
			}
			else
			{
				// An empty or missing Items array makes the single Item property the candidate
				// instead.
				item = ServiceHelper.GetPropertyValue<object>(result, "Item");
				if (item != null && item.GetType().Name.Contains(containTypeText))
				{
					return new[] { item };
				}
			}

			// Если одиночного объекта нет, то возвращаем входящий объект
			if (item == null)
			{
				// Example: a response with no Items and a null Item comes back as itself in a
				// one-element array, so GetItem<T> still succeeds when the response itself is of
				// type T.
				return new[] { thisObj };
			}

			// Если но когда массив пустой, а одиночный объект не пустой, то проверяем одиночный объект в глубину
			return _getItems(item, containTypeText);
		}

		// Метод позволяет получить Items по типу Т (отбрасывает Acknowledgement, если есть)
		public static T[] GetItems<T>(object result)
		{
			// The search uses Contains on the type name, so the exact name comparison below
			// decides; _getItems never returns an empty array, so element 0 always exists.
			var type = typeof(T);

			// Получаем массив Items или объект в Item
			var items = _getItems(result, type.Name);


			// Если Items возвращает элементы типа T, то конвертируем Items в массив T
			if (items[0].GetType().Name == type.Name)
			{
				return items.Cast<T>().ToArray();
			}
			else
			{
				// A type whose name only contains T's name, or any other type, yields an empty
				// array rather than an exception.
				return new T[0];
			}
		}

		// Получает один элемент из запроса по типу T (отбрасывает Acknowledgement, если есть)
		public static T GetItem<T>(object result)
		{
			// Same search as GetItems, returning only the first element.
			var type = typeof(T);

			// Получаем массив Items или объект в Item
			object[] items = _getItems(result, type.Name);


			// Если Items возвращает элементы типа T, то конвертируем Items в массив T
			if (items != null && items.Length > 0 && items[0].GetType().Name == type.Name)
			{
				// Example: for exportOrgRegistryResultType, a response whose Items[0] has that
				// exact type name returns Items[0] cast to it; any other first item gives
				// default(T), null for classes.
				return (T)items[0];
			}
			else
			{
				return default(T);
			}
		}

		// Метод для проверки содержит ли результат ответа с ошибками
		protected static bool IsErrorMessage(object result)
		{
			// Any type whose name contains "Error" counts, wherever it first appears along the
			// item chain, including the response object itself.
			object[] items = _getItems(result, "Error");
			return items != null && items.Length > 0 && items[0].GetType().Name.Contains("Error");
		}

		/// <summary>
		/// Returns null when IsErrorMessage finds no error object; otherwise reads ErrorCode,
		/// Description and StackTrace from it by property name, e.g. an error with code C and
		/// description D gives an ErrorMessage that prints as "C: D".
		/// </summary>
		public static ErrorMessage GetErrorMessage(object result)
		{
			if (!IsErrorMessage(result))
				return null;

			var error = new ErrorMessage();

			// The same search runs again, so the object read here is the one IsErrorMessage found.
			object[] items = _getItems(result, "Error");
			if (items != null && items.Length > 0)
			{
				var errorObj = items[0];
				error.ErrorCode = ServiceHelper.GetPropertyValue<string>(errorObj, "ErrorCode");
				error.Description = ServiceHelper.GetPropertyValue<string>(errorObj, "Description");
				error.StackTrace = ServiceHelper.GetPropertyValue<string>(errorObj, "StackTrace");
			}

			return error;
		}

		// Метод для проверки содержит ли результат ответа с ошибками и выбрасывает исключение
		public static void ThrowErrorIfExists(object result)
		{
			// Throws through ErrorMessage.ThrowException, whose message carries only the
			// description and stack trace.
			if (IsErrorMessage(result))
				GetErrorMessage(result).ThrowException();
		}
		// Метод для проверки содержит ли результат ответа с ошибками и выбрасывает исключение если это не ошибка отсутствия зарегистрованного отчета
		public static void ThrowIfNonExportError(object result)
		{
			// An error with code INT002012 is let through; every other error code still throws.
			if (IsErrorMessage(result) && GetErrorMessage(result).ErrorCode != "INT002012")
				GetErrorMessage(result).ThrowException();
		}

		/// <summary>
		/// Static, so one value is shared by all client instances in the process.
		/// </summary>
		static internal bool Breaking = false;

		#endregion

		#region Справочники (инициализация и получение)

		/// <summary>
		/// Registry numbers handled by ImportCustomNsi instead of the generic reader; they are
		/// loaded only because they also appear in usedNsiList.
		/// </summary>
		private static readonly string[] customNSI = { "1", "51", "59" };
		/// <summary>
		/// Rebuilds the NSI and NSIITEM tables from the registries in usedNsiList and saves once at
		/// the end; an exception from any registry propagates before Save is reached.
		/// </summary>
		public void UpdateNsi()
		{
			OnLog("Загрузка справочников...");

			// Очищаем таблицы справочников
			set.ClearTables("NSI", "NSIITEM");

			var num = 1;
			// Steps over the pair list two at a time; num counts pairs, so the first line shows
			// "(1/29)" for registry 24.
			for (var i = 0; i < usedNsiList.Length; i += 2)
			{
				var registryNumber = usedNsiList[i];
				var nsiName = usedNsiList[i + 1];

				OnLog(string.Format("  ({0}/{1}) Справочник {2} '{3}'", num++, usedNsiList.Length / 2, registryNumber, nsiName));

				// Numbers in customNSI go to their own data classes; all others use the generic
				// reader.
				if (customNSI.Contains(registryNumber))
					ImportCustomNsi(registryNumber, nsiName);
				else
					ImportCommonNsi(registryNumber, nsiName);
			}


			OnLog("Сохранение справочников...");
			set.Save();
			OnLog("\tСправочники успешно сохранены", false);
		}
		/// <summary>
		/// Reads one shared registry through exportNsiItem and adds an NSI row plus one NSIITEM row
		/// per kept element, each with a value from a field chosen by the registry name.
		/// </summary>
		private void ImportCommonNsi(string nsiRegistryNumber, string nsiName)
		{
			// Registries listed here are requested with ListGroup.Item67 instead of Item20, and
			// their elements are kept even when they are not actual.
			var Rao = new[] { "67", "197", "96", "12", "102", "255", "273", "252" };
			var request = SendRequest(() => service.exportNsiItem(new NsiCommonService.exportNsiItemRequest()
			{
				ListGroup = Rao.Contains(nsiRegistryNumber) ? NsiCommonService.ListGroup.Item67 : NsiCommonService.ListGroup.Item20,
				RegistryNumber = nsiRegistryNumber
			}));

			// Если ошибка, то прекращаем обрабатывать
			if (IsErrorMessage(request))
			{
				// On a service error only its description is logged and no NSI row is created;
				// UpdateNsi then goes on with the next registry.
				var error = GetErrorMessage(request);
				OnLog("   \t" + error.Description, false);
				return;
			}

			var response = GetItem<NsiCommonService.NsiItemType>(request);

			// The NSI row exists before any element is read, so it stays in the set with the items
			// added so far when processing stops early below.
			var dictRow = set.NewRow("NSI");
			dictRow["NSI_NAME"] = nsiName;
			dictRow["NSI_REGISTRYNUMBER"] = nsiRegistryNumber;
			dictRow["NSI_MODIFIEDTIME"] = DateTime.Now;
			foreach (var nsiItem in response.NsiElement)
			{
				// Elements that are not actual are skipped, except for registries in Rao.
				if (!nsiItem.IsActual && !Rao.Contains(nsiRegistryNumber)) continue;

				object fieldValue = null;
				object fieldSubValue = null;
				{
					string fieldName;
					string fieldSubName = null;
					// Maps the registry display name to the element field holding the value and,
					// for some names, a second field for NSIITEM_SUBVALUE; a name without a case
					// uses itself, e.g. "Состояние" looks for a field named "Состояние".
					switch (nsiName)
					{
						case "Дополнительные услуги":
							fieldName = "Вид дополнительной услуги";
							break;
						case "Класс энергетической эффективности зданий":
							fieldName = "Обозначение класса энергетической эффективности";
							break;
						case "Классификатор видов работ (услуг)":
							fieldName = "Работа (услуга)";
							break;
						case "Часовые зоны":
							fieldName = "Часовая зона по UTC";
							break;
						case "Часовые зоны по Olson":
							fieldName = "Часовая зона (русскоязычное наименование)";
							break;
						case "Вид объекта коммунальной инфраструктуры":
							fieldName = "Вид объекта";
							fieldSubName = "Группа объектов";
							break;
						case "Вид жилищной услуги":
							fieldName = "Вид жилищной  услуги";
							break;
						case "Коммунальные услуги":
							fieldName = "Главная коммунальная услуга";
							break;

						case "Тип лица":
							fieldName = "Полное наименование";
							break;
						case "Тип решения общего собрания собственников":
							fieldName = "Краткое наименование";
							break;
						case "Обязательные работы, обеспечивающие надлежащее содержание МКД":
							fieldName = "Наименование";
							break;
						case "Тип электронного документа реестра лицензий":
							fieldName = "Наименование типа документа";
							break;
						case "Вид документа программы":
							fieldName = "Вид документа";
							break;
						case "Вид программы":
							fieldName = "Сфера реализации программы";
							break;
						case "Тип отчетов программы":
							fieldName = "Вид отчета программы";
							break;
						case "Вид решения Фонда":
							fieldName = "Вид решения";
							break;
						case "Причина принятия решения Фондом":
							fieldName = "Причина приостановления финансовой поддержки за счет средств Фонда";
							break;
						case "Вид целевого показателя":
							fieldName = "Наименование целевого показателя";
							break;
						case "Доступный отчетный период":
							fieldName = "Наименование";
							fieldSubName = "Формат отчетного периода";
							break;
						case "Вид процессуальных документов":
							fieldName = "Наименование вида";
							break;
						case "Вид результата по делу об административном правонарушении":
							fieldName = "Наименование";
							break;
						case "Категория процессуальных документов":
							fieldName = "Наименование категории";
							break;
						case "Предмет административного правонарушения":
							fieldName = "Сфера деятельности";
							fieldSubName = "Наименование правонарушения";
							break;
						case "Код субъектов Российской Федерации (регионов)":
							fieldName = "Наименование субъекта";
							fieldSubName = "Код субъекта";
							break;
						case "Форма описания объектов ЖФ":
							fieldName = "Наименование";
							break;
						case "Тарифицируемый ресурс":
							fieldName = "Тарифицируемый ресурс";
							break;
						case "Показатели качества коммунальных ресурсов":
							fieldName = "Наименование показателя качества";
							break;

						default:
							fieldName = nsiName;
							break;
					}

					// Элемент без полей прекращает обработку справочника
					if (nsiItem.NsiElementField == null)
						break;

					// Если поле одно, то берется его имя
					if (nsiItem.NsiElementField.Length == 1)
						fieldName = nsiItem.NsiElementField[0].Name;

					// The break above sits after the switch, so it ends the whole element loop; an
					// element with exactly one field uses that field whatever its name, and when
					// the chosen name is absent the method logs and returns, keeping the rows
					// added so far.
					var field = Array.Find(nsiItem.NsiElementField, x => x.Name == fieldName);
					if (field == null)
					{
						OnLog("\tНе удалось выполнить обработку справочника.", false);
						return;
					}

					// Value is read by reflection on the field's runtime type.
					fieldValue = field.GetType().GetProperty("Value").GetValue(field, null);

					if (fieldSubName != null)
					{
						// The second field is looked up only for names whose case set
						// fieldSubName.
						field = Array.Find(nsiItem.NsiElementField, x => x.Name == fieldSubName);
						fieldSubValue = field.GetType().GetProperty("Value").GetValue(field, null);
					}
				}

				// Each item row is linked to the registry row through NSI_ID.
				var itemDict = set.NewRow("NSIITEM", "NSI_ID", dictRow["NSI_ID"]);
				itemDict["NSIITEM_ISACTUAL"] = nsiItem.IsActual;
				itemDict["NSIITEM_CODE"] = nsiItem.Code;
				itemDict["NSIITEM_GUID"] = nsiItem.GUID;
				itemDict["NSIITEM_MODIFIEDTIME"] = DateTime.Now;
				itemDict["NSIITEM_VALUE"] = fieldValue;
				itemDict["NSIITEM_SUBVALUE"] = fieldSubValue;

				// Registry 197 is hierarchical; its children are flattened into rows under the
				// same NSI_ID as the top-level elements.
				if (nsiRegistryNumber == "197") // Вложенные элементы заносятся в тот же справочник
				{
					ExtractChildElements(set, nsiItem, nsiRegistryNumber, dictRow["NSI_ID"]);
				}
			}
		}

		/// <summary>
		/// Adds a row for each actual child, and recursively for its actual descendants, under the
		/// same NSI_ID; a child that is not actual is skipped together with its whole subtree. The
		/// value comes from the child's first field, NSIITEM_SUBVALUE is left unset, and nothing is
		/// added when the parent has no fields.
		/// </summary>
		private void ExtractChildElements(DBSet set, NsiCommonService.NsiElementType nsiItem, string registryNumber, object NSI_ID)
		{
			if (nsiItem.ChildElement != null)
			{
				foreach (var childItem in nsiItem.ChildElement)
				{
					string fieldName;
					if (childItem.IsActual && nsiItem.NsiElementField != null)
					{
						fieldName = childItem.NsiElementField[0].Name;

						var field = Array.Find(childItem.NsiElementField, x => x.Name == fieldName);
						var fieldValue = field.GetType().GetProperty("Value").GetValue(field, null);

						var itemDict = set.NewRow("NSIITEM", "NSI_ID", NSI_ID);
						itemDict["NSIITEM_ISACTUAL"] = childItem.IsActual;
						itemDict["NSIITEM_CODE"] = childItem.Code;
						itemDict["NSIITEM_GUID"] = childItem.GUID;
						itemDict["NSIITEM_MODIFIEDTIME"] = DateTime.Now;
						itemDict["NSIITEM_VALUE"] = fieldValue;

						if (childItem.ChildElement != null)
						{
							ExtractChildElements(set, childItem, registryNumber, NSI_ID);
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills registries 1, 51 and 59 through their own data classes: each is loaded from the
		/// service with FillFromAPI and then written with SaveToNsiTable, in that order. Any other
		/// number throws.
		/// </summary>
		private void ImportCustomNsi(string nsiRegistryNumber, string nsiName)
		{
			var profile = new ProfileDataHelper(this);
			switch (nsiRegistryNumber)
			{
				// Дополнительные услуги
				case "1":
					var AdditionalServices = new Data.NsiCustom.DataAdditionalServices(profile);
					AdditionalServices.FillFromAPI();
					AdditionalServices.SaveToNsiTable();
					break;

				case "51":
					// Коммунальные услуги
					var MunicipalServices = new Data.NsiCustom.DataMunicipalServices(profile);
					MunicipalServices.FillFromAPI();
					MunicipalServices.SaveToNsiTable();
					break;

				case "59":
					// Работы и услуги организации
					var OrganizationWorks = new Data.NsiCustom.DataOrganizationWorks(profile);
					OrganizationWorks.FillFromAPI();
					OrganizationWorks.SaveToNsiTable();
					break;

				default:
					throw new Exception("Доступные справочники поставщика информации: 1,51,59");
			}
		}

		/// <summary>
		/// Runs Synchronize on the registry 59 data class, which is built around a helper with no
		/// house set; log lines come before and after.
		/// </summary>
		public void ImportOrganizationWorks()
		{
			OnLog("Обновляем справочник №59 Работы и услуги организации");
			var organizationWorks = new Data.NsiCustom.DataOrganizationWorks(new ProfileDataHelper(this));


			organizationWorks.Synchronize();
			OnLog("Справочник №59 обновлен.");
		}

		/// <summary>
		/// Same as ImportOrganizationWorks for registry 1.
		/// </summary>
		public void ImportAdditionalServices()
		{
			OnLog("Обновляем справочник №1 Дополнительные услуги");
			var additionalServices = new Data.NsiCustom.DataAdditionalServices(new ProfileDataHelper(this));


			additionalServices.Synchronize();
			OnLog("Справочник №1 обновлен.");
		}

		/// <summary>
		/// Same as ImportOrganizationWorks for registry 51.
		/// </summary>
		public void ImportMunicipalServices()
		{
			OnLog("Обновляем справочник №51 Коммунальные услуги");
			var municipalServices = new Data.NsiCustom.DataMunicipalServices(new ProfileDataHelper(this));


			municipalServices.Synchronize();
			OnLog("Справочник №51 обновлен.");
		}

		/// <summary>
		/// Calls ExportFromApi on the registry 59 data class without writing any log lines here.
		/// </summary>
		public void ExportOrganizationWorks()
		{
			var organizationWorks = new Data.NsiCustom.DataOrganizationWorks(new ProfileDataHelper(this));
			organizationWorks.ExportFromApi();
		}
		/// <summary>
		/// Same as ExportOrganizationWorks, but for the registry 1 data class.
		/// </summary>
		public void ExportAdditionalServices()
		{
			var organizationWorks = new Data.NsiCustom.DataAdditionalServices(new ProfileDataHelper(this));
			organizationWorks.ExportFromApi();
		}
		/// <summary>
		/// Same as ExportOrganizationWorks, but for the registry 51 data class.
		/// </summary>
		public void ExportMunicipalServices()
		{
			var organizationWorks = new Data.NsiCustom.DataMunicipalServices(new ProfileDataHelper(this));
			organizationWorks.ExportFromApi();
		}

		#endregion


		/// <summary>
		/// Calls requestFunc until a call ends without EndpointNotFoundException, logging and
		/// waiting 15 seconds between attempts; the loop sets no attempt limit. Any other exception
		/// propagates at once, and the value of the successful call is returned.
		/// </summary>
		public T SendRequest<T>(Func<T> requestFunc)
		{
			var result = default(T);
			while (true)
			{
				try
				{
					result = requestFunc();
				}
				catch (EndpointNotFoundException ex)
				{
					OnLog(ex.Message, true);
					OnLog("ОШИБКА СОЕДИНЕНИЯ, ПОВТОР ЗАПРОСА ЧЕРЕЗ 15 СЕКУНД...", false);
					Thread.Sleep(new TimeSpan(0, 0, 15));
					continue;
				}
				catch
				{
					throw;
				}
				// Reached only after a call that did not throw.
				break;
			}

			return result;
		}

		#region Загрузка файлов

		/// <summary>
		/// Выгрузка файлов из папки
		/// </summary>
		/// <param name="fileService">Тип сервиса загрузки файлов</param>
		/// <param name="folderPath">Путь к папке с файлами</param>
		/// <returns>Список ссылок на файлы</returns>
		internal T[] UploadFiles<T>(ServiceHelper.FileService fileService, string folderPath)
		{
			// Если папки нет, то выбрасываем исключение
			if (!Directory.Exists(folderPath))
				throw new Exception("Не найдена папка: " + folderPath);

			// Получаем файлы из папки
			var filepaths = Directory.GetFiles(folderPath);
			// Only files directly inside the folder are taken, not those in subfolders; a missing
			// folder or one with no files throws before anything is uploaded.
			if (filepaths.Length == 0)
				throw new Exception("Не найдены файлы в папке: " + folderPath);

			// Массив для вставки ссылок на файлы
			var filearray = new T[filepaths.Length];
			// Files are uploaded one at a time in the order GetFiles returns; a failure stops the
			// loop, and files uploaded before it stay on the server.
			for (int i = 0; i < filepaths.Length; i++)
			{
				filearray[i] = UploadFile<T>(fileService, filepaths[i]);
			}
			return filearray;
		}

		/// <summary>
		/// Выгрузка файла и загрузка простого объекта
		/// </summary>
		/// <param name="fileService">Тип сервиса загрузки файлов</param>
		/// <param name="filePath">Путь к файлу</param>
		/// <returns></returns>
		internal T UploadFile<T>(ServiceHelper.FileService fileService, string filePath)
		{
			// The bare file name is used both in the log and in the returned object.
			var fileName = Path.GetFileName(filePath);
			OnLog(string.Format("   Выгрузка файла '{0}'...", fileName));

			// Если файла нет, то выбрасываем исключение
			if (!File.Exists(filePath))
				throw new Exception("Файл не существует: " + filePath);

			// Загрузка файла на сервер приема файлов ГИС ЖКХ
			var attchGuid = service.UploadFile(fileService, filePath);

			// Создаем объект
			// Типы FileAttachRef
			var file = Activator.CreateInstance<T>();
			// T needs a public parameterless constructor for Activator.CreateInstance<T>; its
			// Attachment object receives the GUID returned by the upload.
			var att = ServiceHelper.CreateInstance(file, "Attachment");
			ServiceHelper.SetPropertyValue(att, "AttachmentGUID", attchGuid);

			// Вычисляем хэш, записываем в объект
			using (FileStream stream = File.OpenRead(filePath))
			{
				// The hash is computed over the local file after the upload, reading it a second
				// time.
				string hash = ServiceHelper.ComputeGostHashHex(stream);
				ServiceHelper.SetPropertyValue(file, "AttachmentHASH", hash);
			}
			// Name and Description both get the bare file name, e.g. folder\a.pdf gives "a.pdf".
			ServiceHelper.SetPropertyValue(file, "Name", fileName);
			ServiceHelper.SetPropertyValue(file, "Description", fileName);

			OnLog("   Файл загружен.", false);
			return file;
		}
		#endregion

		#region Заглушка для вызова событий

		/// <summary>
		/// Raises GetMkdListHandler with empty arguments and returns whatever MkdList the handler
		/// set, which is null if it set nothing.
		/// </summary>
		protected GetMkdListEventArgs.MkdListItem[] OnGetMkdList()
		{
			if (GetMkdListHandler == null)
				throw new Exception("Событие \"GetMkdID\" не подключено");

			var e = new GetMkdListEventArgs();
			GetMkdListHandler(this, e);
			return e.MkdList;
		}


		/// <summary>
		/// Raises ReadTemplateHandler for one house and template, then checks the answer: a
		/// non-null ReturnValue must have exactly T's type, or T's underlying type when T is
		/// Nullable&lt;&gt;. Example: for T = int?, a boxed int passes and a boxed long throws; a
		/// null answer always passes. The event arguments are returned whole so the caller can read
		/// Tag too.
		/// </summary>
		public ReadTemplateEventArgs OnReadTemplate<T>(long? MKD_ID, string template, int? verticalIndex, object tag)
		{
			if (ReadTemplateHandler == null)
				throw new Exception("Событие \"ReadTemplate\" не подключено");

			var type = typeof(T);
			var e = new ReadTemplateEventArgs();
			e.MKD_ID = MKD_ID;
			e.Template = template;
			e.ReturnValueType = type;
			e.Tag = tag;
			ReadTemplateHandler(this, e);

			// Исправление значения для NULLABLE
			if (e.ReturnValue != null)
			{
				// Если это Nullable (Like: System.Nullable[System.Int32], Convertible)
				if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
					type = System.Nullable.GetUnderlyingType(type); // тогда вычисляем тип значения

				// Exact type equality, so neither numeric conversions nor derived types are
				// accepted.
				if (e.ReturnValue.GetType() != type)
					throw new Exception("Значение не соответствует требуемому типу");
			}


			return e;
		}

		/// <summary>
		/// Wraps the message in LogEventArgs and raises LogHandler; without a subscriber the
		/// message is dropped. TimeStamp defaults to true, and continuation lines in this class
		/// pass false.
		/// </summary>
		public void OnLog(string message, bool TimeStamp = true)
		{
			if (LogHandler == null)
				return;

			var e = new LogEventArgs();
			e.Message = message;
			e.IncludeTimeStamp = TimeStamp;
			LogHandler(this, e);
		}

		#endregion

		/// <summary>
		/// Disposes the DBSet created by the constructor, so the set field must not be used
		/// afterwards; the service and nsiHelper are left as they are.
		/// </summary>
		public void Close()
		{
			if (set != null)
			{
				set.Dispose();
			}
		}

	}// Class GisGkhApiClient
}// Namespace GisGkhApi
