/*
 * Pushes database rows to the GIS service as consumer appeals, payment documents, personal
 * accounts, metering devices and meter readings. Each import wraps its row in a Data* object and
 * looks up the matching server object by a key: the agreement guid, the account number, the FIAS
 * house guid or a device duplicate check. It then adds the object, edits it, or skips it when the
 * row already equals the server copy. Accounts can also go in bulk, where existing server accounts
 * are exported once per type, their ids are copied into DTOs, and the DTOs are written to an Excel
 * template whose output files are uploaded. Progress and errors go to Client.OnLog, and missing
 * required fields end several imports with an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GisGkhHttp.Data.Accounts;
using GisGkhHttp.Data.Appeals;
using GisGkhHttp.Data.Device;
using GisGkhHttp.Data.Device.DataDeviceMetering;
using GisGkhHttp.Data.Document;
using GisGkhHttp.ExcelTemplate;
using GisGkhHttp.ExportData;
using GisGkhHttp.ExportData.FileProcessing;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Model.Accounts.Enums;
using GisGkhHttp.Model.Device;
using GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation;
using GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.Appeal;
using NPOI.XSSF.UserModel;

using GisGkhHttp.Model.Houses;
using NPOI.SS.UserModel;
using FenveVik;
using FenveVik.Logging;

using GisGkhHtml.Model.MeteringDevices; using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation; using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks; using GisGkhHttp.ExcelTemplate; using GisGkhHttp.ExportData; using GisGkhHttp.ExportData.FileProcessing; using GisGkhHttp.Model.MeteringDevices; using HtmlAgilityPack;
using Newtonsoft.Json; using NPOI.SS.Formula.Functions;
using FenveVik.Controls;

using GisGkhHttp.Data.Appeals;
using GisGkhHttp.Data.Device;
using static GisGkhHttp.Data.Device.DataDevice;
using GisGkhHttp.Model.Device.Enums;
using GisGkhHttp.Model.MeteringDevices;
using GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.Appeal;
using NPOI.OpenXmlFormats.Dml.Spreadsheet;
using FenveVik.Controls.Elements;

// ReSharper disable once CheckNamespace
namespace GisGkhHttp
{
	public partial class ProfileDataHelper
	{
		/// <summary>
		///     Импортирует обращение в ГИС
		/// </summary>
		/// <param name="rowAPPEAL">Обращение</param>
		/// <param name="currentAgreement">Договор</param>
		internal void ImportAppeal(DBSetExtension.DBRow rowAPPEAL,
			AgreementInfo currentAgreement)
		{
			var appealData = new DataAppeal(this, rowAPPEAL);
			//Проверяем есть ли отчет по договору, если нет - создаем
			var info =
				Service.GetPublicServiceVolumeAndQualityInformationList().Where(p => p.AgreementInfo.Guid == currentAgreement.Guid)
					.SingleOrDefault();

			// When the agreement has no report yet, one is added and the list is read again;
			// SingleOrDefault throws if more than one report carries the agreement guid.
			if (info == null)
			{
				Service.AddPublicServiceVolumeAndQualityInformation(
					new PublicServiceVolumeAndQualityInformationAdd { AgreementInfo = currentAgreement });
				info =
					Service.GetPublicServiceVolumeAndQualityInformationList()
						.Where(p => p.AgreementInfo.Guid == currentAgreement.Guid)
						.SingleOrDefault();
			}

			// The appeal is built against the report guid, then added and approved in two calls;
			// approval needs the guid that the add call returns, so the order cannot change.
			Appeal appealInfo = appealData.GetCreateData(info.Guid, currentAgreement);
			var guid = Service.AddConsumerAppeal(info.Guid, appealInfo);
			Service.ApproveConsumerAppeal(info.Guid, guid);
		}



		/// <summary>
		///     Импортирует платежный документ
		/// </summary>
		/// <param name="rowPAYMENTDOC">Платежный документ</param>
		internal void ImportDocument(DBSetExtension.DBRow rowPAYMENTDOC)
		{
			var document = new DataDocument(this, rowPAYMENTDOC);
			Client.OnLog("Платежный документ №\"" + Convert.ToString(document.DocumentNumber) + "\" - начало выгрузки.");
			// Only accounts in the RUNNING state are fetched, so a document whose account is in
			// any other state takes the "account not found" branch.
			var allAccounts = Service.GetAccountList(AccountState.RUNNING.ToString());
			if (allAccounts.Accounts.Any(p => p.AccountNumber == document.AccountNumber))
			{
				// Single throws if two running accounts share the document's account number; the
				// full account is then fetched by guid and passed to the document's create step.
				var accountData = Service.GetAccount(allAccounts.Accounts.Where(p => p.AccountNumber == document.AccountNumber).Single().Guid);
				document.GetCreateData(accountData);
				Client.OnLog("Платежный документ №\"" + Convert.ToString(document.DocumentNumber) + "\" - выгрузка завершена.");
			}
			else
			{
				Client.OnLog("Платежный документ №\"" + Convert.ToString(document.DocumentNumber) + "\" - не найден лицевой счет с номером " + document.AccountNumber + ".");
			}
		}

		/// <summary>
		/// Выгружает файл с существующими ЛС из ГИС
		/// </summary>
		internal List<AccountImportDTO> AccountsExport( AccountType accountType, bool isCurrent)
		{
			var result = new List<AccountImportDTO>();
			try
			{
				Client.OnLog("Выгружаем лицевые счета с сайта для избежания дубликатов ЛС");
				// The export runs as a server task; its result file is downloaded into the system
				// temp folder and parsed according to the account type.
				FileProcessingData exporttaskinfo = Service.AccountsExport(accountType, isCurrent);
				var exportedfilename = ExportFileHelper.DownLoadFile(
					Service,
					exporttaskinfo,
					Path.GetTempPath());
				Client.OnLog("Выгружены лицевые счета в файл " + exportedfilename);
				var acclist = AccountExportData.LoadExportedAccounts(exportedfilename, accountType);
				Client.OnLog($"Прочитано {acclist.Count} лицевых счетов из файла {exportedfilename}");
				result.AddRange(acclist);
				Client.OnLog($"Всего прочитано {result.Count}", false, LogLevel.Debug);
			}
			catch (Exception ex)
			{
				// The error is logged with message, stack trace and source, then rethrown, so
				// callers see the failure.
				Client.OnLog("ОШИБКА Загрузки экспортированных данных: " + ex.Message);
				Client.OnLog(ex.StackTrace, false, LogLevel.Debug);
				Client.OnLog(ex.Source, false, LogLevel.Debug);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Returns the number of rows written to the template. A non-null excelTemplate selects it
		/// for every row; otherwise groundsExcelTemplate is used, and it must then be non-null.
		/// </summary>
		internal int ImportAccountsTemp(DBSetExtension.DBRowCollection accountRows, AccountsExcelTemplate excelTemplate, AccountsGroundsExcelTemplate groundsExcelTemplate)
		{
			var count = 0;

			Client.OnLog("Подготавливаем данные для загрузки на сайт");

			Client.OnLog($"В БД имеется {accountRows.Count} записей", false, LogLevel.Debug);

			try
			{
				// A failure while exporting houses or filling premises uids is only logged, and
				// the run goes on with the rows as they are.
				Client.OnLog("Выгружаем данные по домам");
				var exportdata = Client.GetHouseExportData();

				Client.OnLog($"Прочитано {exportdata.Count} записей о домах и помещениях");
				Client.OnLog("Вносим в БД идентификаторы помещений ГИС");

				var chk = Client.FillAccountHomeUid(exportdata);
				Client.OnLog($"Внесено изменений в {chk} записей", false, LogLevel.Debug);
			}
			catch (Exception ex)
			{
				Client.OnLog("ОШИБКА Загрузки экспортированных данных: " + ex.Message);
				Client.OnLog(ex.StackTrace, false, LogLevel.Debug);
				Client.OnLog(ex.Source, false, LogLevel.Debug);
			}

			///Готовим справочники с уже зарузенными ЛС
			var exportedAccounts = new Dictionary<string, List<AccountImportDTO>>();

			foreach (var accountRow in accountRows)
			{
				var account = new DataAccount(this, accountRow);

				// Готовим справочник 
				var key = $"{account.AccountType}-{excelTemplate != null}";

				if (!exportedAccounts.ContainsKey(key))
				{
					// AccountsExport rethrows on any failure, so a failed export stops the run
					// instead of leaving every row of this key treated as new.
					exportedAccounts[key] = AccountsExport(account.AccountType, excelTemplate != null);
				}
				var dtoAccount = account.GetImportDTO();
				// Every exported account with the same number is collected; an empty list leaves
				// the DTO as a new account.
				var existsAccounts = exportedAccounts[key].Where(a => a.AccountNumber == account.AccountNumber).ToList();

				// Проверяем существующие записи, если есть пробуем 
				// скопировать ид адреса ГУИД
				if (existsAccounts.Any())
				{
					// With several matches, each iteration overwrites the ids, so the last
					// matching exported account supplies AccountServicesId and
					// AccountNumberGisHcs.
					foreach (var existsAccount in existsAccounts)
					{
						dtoAccount.AccountServicesId = existsAccount.AccountServicesId;
						dtoAccount.AccountNumberGisHcs = existsAccount.AccountNumberGisHcs;

						foreach (var premis in dtoAccount.SharePremises)
						{

							// The address is copied only when exactly one exported premise has the
							// same Uid; zero or several matches leave the premise unchanged.
							var exactUids = existsAccount.SharePremises.Where(p => p.Uid == premis.Uid).ToList();
							if (exactUids.Count() == 1)
							{
								premis.FormattedAddress = exactUids.First().FormattedAddress;

								premis.Uid = exactUids.First().Uid;
							}
						}
					}

				}

				// Имитируем режим создания
				if (excelTemplate != null)
				{
					// Every row is added with the same second argument, 0.
					excelTemplate.Add(
						dtoAccount,
						0
					);
				}
				else
				{
					groundsExcelTemplate.Add(
						dtoAccount,
						0
					);
				}
				count++;
			}
			// FillTemplate runs after all rows are added and before OutFileNames is read, since
			// the upload uses the file names the template produces.
			if (excelTemplate != null)
			{
				excelTemplate.FillTemplate();

				Client.OnLog("Данные по лицевым счетам готовы для загрузки на сайт, начинаем загрузку");
				Client.OnLog($"В шаблон добавлено {count} записей", false, LogLevel.Debug);

				ImportAccountPutTemplate(excelTemplate.OutFileNames);
			}
			else
			{
				groundsExcelTemplate.FillTemplate();

				Client.OnLog("Данные по лицевым счетам готовы для загрузки на сайт, начинаем загрузку");
				Client.OnLog($"В шаблон добавлено {count} записей", false, LogLevel.Debug);

				ImportAccountPutTemplate(groundsExcelTemplate.OutFileNames);
			}

			return count;
		}

		/// <summary>
		/// Each file name is checked on disk; a missing file is logged and skipped, and the others
		/// are uploaded one by one in list order.
		/// </summary>
		internal void ImportAccountPutTemplate(List<string> fileNames)
		{
			foreach (var fileName in fileNames)
			{
				if (!File.Exists(fileName))
				{
					Client.OnLog($"Ошибка- файл \"{fileName}\" не найден!");
				}
				else
				{
					var tmp = Service.ImportAccounts(fileName);

					var d = new FileInfo(fileName);

					// File details are written at debug level after the upload attempt.
					Client.OnLog($"file={fileName} e={d.Exists} RO={d.IsReadOnly} size={d.Length}", false, LogLevel.Debug);

					// A null upload result is reported as an error; otherwise the server's current
					// status for that file is logged.
					Client.OnLog(tmp == null
						? $"Ошибка при загрузке файла \"{fileName}\""
						: $"Файл \"{fileName}\" загружен, текущий статус \"{tmp.Status}\"");
				}
			}
			// The closing message is logged on every call, even when every file was missing.
			Client.OnLog("Зарузка лицевых счетов завершена.");
		}

		/// <summary>
		///     Импортирует лицевые счета.
		/// </summary>
		/// <param name="rowACCOUNTDATA">The row accountdata.</param>
		/// <param name="accountInfo">The account information.</param>
		/// <param name="exportedHousesInfo">The exported houses information.</param>
		public void ImportAccount(AccountInfo[] accountInfo, DBSetExtension.DBRow rowACCOUNTDATA, HouseInfo[] exportedHousesInfo)
		{
			// The house is matched by comparing the FIAS house guid as a string; a row whose FIAS
			// matches no exported house is only logged, not sent.
			var account = new DataAccount(this, rowACCOUNTDATA); //Выгружаемый ЛС
			Client.OnLog("Лицевой Счет №\"" + Convert.ToString(account.AccountNumber) + "\" - начало выгрузки.");

			if (exportedHousesInfo.Any(p => Convert.ToString(p.Address.House.HouseGuid) == account.Fias))
			{
				// Single throws if two exported houses share the FIAS guid.
				var houseInfo = Service.GetHouse(exportedHousesInfo.Where(p => Convert.ToString(p.Address.House.HouseGuid) == account.Fias).Single());
				if (accountInfo.Any(p => p.AccountNumber == account.AccountNumber))
				{
					var accountData = Service.GetAccount(accountInfo.Where(p => p.AccountNumber == account.AccountNumber).Single().Guid);
					var exportedAccountData = new DataAccount(this, accountData);
					// An account equal to its server copy is left alone and the method returns
					// without the completion message.
					if (account.Equals(exportedAccountData))
					{
						Client.OnLog("Лицевой Счет №\"" + Convert.ToString(account.AccountNumber) + "\" - соответсвует объекту в ГИС ЖКХ.");
						return;
					}
					// The edit payload starts from the create data, then drops the number and
					// type, moves the shares into SharesPremises, and takes Guid,
					// LastUpdateUnixTime and the linked accounts from the server record.
					var tmp = account.GetCreateData(houseInfo);
					tmp.AccountNumber = null;
					tmp.AccountType = null;
					tmp.SharesPremises = tmp.Shares;
					tmp.Shares = null;
					tmp.Guid = accountData.Guid;
					tmp.LastUpdateUnixTime = accountData.LastUpdateUnixTime;
					tmp.Divided = accountData.Divided; // Cвязанные ЛС
					Service.AccountEdit(tmp);
				}
				else
				{
					// With no server account of that number, the full create data is sent as a new
					// account.
					var tmp = account.GetCreateData(houseInfo);
					Service.AccountAdd(tmp);
				}
				Client.OnLog("Лицевой Счет №\"" + Convert.ToString(account.AccountNumber) + "\" - выгрузка завершена.");
			}
			else
			{
				Client.OnLog("Лицевой Счет №\"" + Convert.ToString(account.AccountNumber) + "\" - не найден дом с ФИАС " + account.Fias + ".");
			}

		}

		/// <summary>
		///     Импортирует прибор учета
		/// </summary>
		/// <param name="rowDEVICE">Прибор учета</param>
		/// <param name="houses">Адреса домов ГИС</param>
		internal void ImportDevice(DBSetExtension.DBRow rowDEVICE, HouseInfo[] houses,
			GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo[] devices, out string deviceRootGuid, out DataDevice outDataDevice)
		{
			// The out value is assigned before any check, so it holds the parsed device on every
			// path that returns.
			var dataDevice = new DataDevice(this, rowDEVICE);
			outDataDevice = dataDevice;
			if (String.IsNullOrEmpty(dataDevice.DeviceNumber))
			{
				throw new Exception("Прибор учета - не заполнено обязательное поле - \"Заводской (серийный) номер прибора учета\".");
			}
			if (String.IsNullOrEmpty(dataDevice.HomeFias))
			{
				throw new Exception("Прибор учета №\"" + dataDevice.DeviceNumber + "\" - не заполнено обязательное поле \"ФИАС Дома\"");
			}
			Client.OnLog("Прибор учета №\"" + dataDevice.DeviceNumber + "\" - начало выгрузки...");
			// SingleOrDefault throws if two houses share the FIAS guid; no match ends the import
			// with an exception.
			var home = houses.Where(p => p.Address.House.HouseGuid == dataDevice.HomeFias).SingleOrDefault();
			if (home == null)
			{
				throw new Exception("Прибор учета №\"" + dataDevice.DeviceNumber + "\" - не найден дом с ФИАС:\"" + dataDevice.HomeFias + "\"");
			}

			GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo ndevice;
			// For a known device, deviceRootGuid is set from the server record first, so it is
			// filled even when the device turns out equal or archived.
			if (DataDevice.IsDublicateRecord(devices, dataDevice, out ndevice))
			{
				var nndevice = ndevice;
				deviceRootGuid = nndevice.RootGuid;
				var webDevice = Service.GetDevice(nndevice.RootGuid);
				var webDataDevice = new DataDevice(this, webDevice);
				if (dataDevice.Equals(webDataDevice))
				{
					Client.OnLog("Прибор учета №\"" + dataDevice.DeviceNumber + "\" - Соотвествует объекту в ГИС ЖКХ.");
					return;
				}
				// Archived devices are never edited; the method logs and returns.
				if (webDevice.Status == DeviceStatus.ARCHIVE)
				{
					Client.OnLog("Прибор учета №\"" + dataDevice.DeviceNumber + "\" - Статус прибора учета - Архивирован.");
					return;
				}

				// The create data is reused for the edit, carrying the server's Guid and RootGuid.
				var tmp = dataDevice.GetCreateData(home);
				tmp.Device.Guid = nndevice.Guid;
				tmp.Device.RootGuid = nndevice.RootGuid;

				// The individual, common (apartment) and room types go to the IPU call, the
				// collective house type goes to the ODPU call, and any other text throws.
				switch (dataDevice.DeviceType)
				{
					case "Индивидуальный":
						Service.EditIpuDevice(tmp);
						break;
					case "Общий (квартирный)":
						Service.EditIpuDevice(tmp);
						break;
					case "Коллективный (общедомовой)":
						Service.EditOdpuDevice(tmp);
						break;
					case "Комнатный":
						Service.EditIpuDevice(tmp);
						break;
					default:
						throw new Exception("Прибор учета №\"" + dataDevice.DeviceNumber + "\" - не распознано обязательное поле \"Тип прибора учета\".");
				}
			}
			else
			{
				// For a new device, deviceRootGuid is whatever the add call returns.
				var tmp = dataDevice.GetCreateData(home);

				switch (dataDevice.DeviceType)
				{
					case "Индивидуальный":
						deviceRootGuid = Service.AddIpuDevice(tmp);
						break;
					case "Общий (квартирный)":
						deviceRootGuid = Service.AddIpuDevice(tmp);
						break;
					case "Коллективный (общедомовой)":
						deviceRootGuid = Service.AddOdpuDevice(tmp);
						break;
					case "Комнатный":
						deviceRootGuid = Service.AddIpuDevice(tmp);
						break;
					default:
						throw new Exception("Прибор учета №\"" + dataDevice.DeviceNumber + "\" - не распознано обязательное поле \"Тип прибора учета\".");
				}
			}

			Client.OnLog("Прибор учета №\"" + dataDevice.DeviceNumber + "\" - выгрузка завершена.");
		}

		/// <summary>
		///     Импортирует показание прибора учета
		/// </summary>
		/// <param name="rowDEVICEMETERING">The rowdevicemetering.</param>
		/// <param name="devices">Информация о приборах учета</param>
		internal void ImportDeviceMetering(DBSetExtension.DBRow rowDEVICEMETERING,
			 GisGkhHtml.Model.MeteringDevices.MeteringDeviceSearchResult devices)
		{
			var dataMetering = new DataDeviceMetering(this, rowDEVICEMETERING);

			// The reading date is formatted as day.month.year in each log line for this row.
			Client.OnLog("Показания для прибора учета  №\"" + dataMetering.DeviceNumber + $"\" за " + dataMetering.MeteringDate.Value.ToString("dd.MM.yyyy") + " - начало выгрузки...");

			GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo ndevice;

			// Readings are sent only when their device is found among the search results;
			// otherwise the row is just logged.
			if (DataDeviceMetering.IsRecordExist(devices.Items, dataMetering, out ndevice))
			{
				var getedDevice = Service.GetDeviceMeteringsHistory(ndevice.RootGuid);

				// The device's reading history is flattened and cut to readings of the same type
				// as the row; null Items gives null here, which the next step replaces with an
				// empty list.
				List<Model.Device.DateDeviceMeteringResource> webDeviceMetering = getedDevice.Items?
						.SelectMany(p => p.DeviceMeteringList.Select(u => u))
						.Where(p => p.MeteringType == dataMetering.GetMeteringTypeGisLike())?.ToList();

				List<global::GisGkhHttp.Data.Device.DataDeviceMetering.DateDeviceMeteringResource> toAdd =
					(webDeviceMetering ?? new List<Model.Device.DateDeviceMeteringResource>()).Select(p => new global::GisGkhHttp.Data.Device.DataDeviceMetering.DateDeviceMeteringResource(this, p)).ToList();
				// Local resources are compared with the server readings through
				// DeviceMeteringComparer, and diff keeps only the local ones ExceptAll leaves
				// after that comparison. For example, two local resources with one already on the
				// server leave one in diff.
				List<global::GisGkhHttp.Data.Device.DataDeviceMetering.DateDeviceMeteringResource> diff =
					dataMetering.Resources.ToList().ExceptAll(
						toAdd.ToList(),
						new global::GisGkhHttp.Data.Device.DataDeviceMetering.DeviceMeteringComparer()).ToList();
				if (diff.Count != 0)
				{
					// Only the new resources are sent: CURRENT readings use the current call,
					// VERIFICATION readings the control call, and any other type throws.
					if (dataMetering.GetMeteringTypeGisLike() == ("CURRENT"))
					{
						var t = dataMetering.GetCurrentCreateData(diff, ndevice);

						Service.AddCurrentDeviceMetering(t);
					}
					else if (dataMetering.GetMeteringTypeGisLike() == ("VERIFICATION"))
					{
						var t = dataMetering.GetControlCreateData(diff, ndevice);


						Service.AddControlDeviceMetering(t);
					}
					else
					{
						throw new Exception("Не распознано значение поля \"Тип показания\"");
					}
				}
				else
				{
					// An empty diff means the server already holds every resource, so nothing is
					// sent.
					Client.OnLog("Показания для прибора учета  №\"" + dataMetering.DeviceNumber + $"\" за " + dataMetering.MeteringDate.Value.ToString("dd.MM.yyyy") + " - выгрузка не требуется.");
				}
			}
			else
			{
				Client.OnLog("Показания для прибора учета  №\"" + dataMetering.DeviceNumber + $"\" за " + dataMetering.MeteringDate.Value.ToString("dd.MM.yyyy") + " - не найден прибор учета.");
			}
		}

	}
}
