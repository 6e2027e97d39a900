/*
 * Imports data from the GIS GKH API into the program's database, with every option taken from a
 * Setting_gis_api instance. The Client property builds one API client from those settings and
 * attaches two handlers: one supplies the house list from the database, the other fills template
 * values. FillDataBase prepares the database, initializes the client with certificates, then runs
 * each export the settings enable in a fixed order and saves at the end. In demo mode, several
 * exports are replaced by a warning.
 */
using System;
using System.Linq;

using GkhImport.FormSetting;
using GkhImport.FormStructure;
using GkhImport.ImportCore;
using GisGkhApi;
using FenveVik.Logging;
using ObmeVio.DBModel;
using ObmeVio.DBModel.Repository;

namespace GkhImport.Form
{
	public class Form_gis_api : ImportBase
	{
		/// <summary>
		/// Created on the first read of Client and reused by every later call.
		/// </summary>
		private GisGkhApi.GisGkhApiClient client;
		public GisGkhApi.GisGkhApiClient Client
		{
			get
			{
				if (this.client == null)
				{
					// Only a Setting_gis_api is accepted; any other settings type throws
					// InvalidCastException.
					Setting_gis_api setting = (this.importSetting as Setting_gis_api);
					if (setting == null)
						throw new InvalidCastException("Не смог привести тип ImportSettingsBase к типу Setting_gis_api");

					this.client = new GisGkhApiClient(
						new FenveVik.Export.GisGkhExportSetting
						{
							Stend = setting.StendKind,
							TimeZone = setting.TimeZone,
							Timeout = TimeSpan.FromMinutes(15),
						}
					);
					this.client.Setting.TimeZone = setting.TimeZone;
					this.client.Setting.Stend = setting.StendKind;
					// The parts after the house list are loaded per house of the program's database (HOME with its MKD).
					this.client.GetMkdListHandler = (s, e) =>
					{
						var repo = RepositoryFactory.CreateRepository(new FbDBInfo());
						// Each HOME row is paired with its first MKD row, and homes with no MKD
						// are dropped, so three homes where one lacks an MKD give two items. Tag
						// holds the home row, which the template handler casts to DataRowView:
						// template "HOME.HOME_ADDRESS" reads column HOME_ADDRESS. Any template
						// that neither ends with FIRM.FIRM_INN nor starts with "HOME." yields
						// null.
						e.MkdList = repo.GetAllHome().Cast<object>()
							.Select(home => new { Home = home, Mkd = repo.GetMKD(DBRepository.GetValue<long>(home, "HOME_ID")).Cast<object>().FirstOrDefault() })
							.Where(h => h.Mkd != null)
							.Select(h => new GisGkhApiClient.GetMkdListEventArgs.MkdListItem { MKD_ID = DBRepository.GetValue<long>(h.Mkd, "MKD_ID"), Address = DBRepository.GetStringValue(h.Home, "HOME_ADDRESS"), HomeRow = h.Home, Tag = h.Home })
							.ToArray();
					};
					// Templates: the house's own fields (HOME.X) from its row, the firm's INN from the settings (FIRM is cleared).
					this.client.ReadTemplateHandler = (s, e) => e.ReturnValue = e.Template.EndsWith("FIRM.FIRM_INN") ? setting.INN
						: e.Template.StartsWith("HOME.") ? DBData.Convert(((System.Data.DataRowView)e.Tag)[e.Template.Substring(5)], e.ReturnValueType) : null;
				}
				return this.client;
			}
		}

		public Form_gis_api()
		{
			// FillDataBase later casts this field back to Structure_empty.
			importFormStructure = new Structure_empty();
		}

		public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
		{
			// Checked before base.FillDataBase, so a wrong settings type fails before any database
			// work.
			var setting = this.importSetting as Setting_gis_api;
			if (setting == null)
				throw new InvalidCastException("Не смог привести тип ImportSettingsBase к типу Setting_gis_api");

			base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);
			var thisFormStructure = (Structure_empty)importFormStructure;
			FormHelper.ClearUserData(set);

			// Only the item at index 0 of each collection is passed to Initialize.
			var transportCertificateCollection = GisGkhApi.GisGkhApiClient.GetTransportCertificates();
			var signCertificateCollection = GisGkhApi.GisGkhApiClient.GetSignCertificates();

			// Set before Initialize so the client's messages during setup reach the log.
			Client.LogHandler = new EventHandler<GisGkhApiClient.LogEventArgs>((csender, ce) => Logs.WriteLogInfo(ce.Message));
			Client.Initialize(transportCertificateCollection[0], signCertificateCollection[0], setting.OGRN);

			if (setting.UpdateNSI)
			{
				Client.UpdateNsi();
			}

			if (setting.CustomNsi)
			{
				OnLog("");
				OnLog("Загрузка справочника 1 \"Дополнительные услуги\"");
				Client.ExportAdditionalServices();

				OnLog("");
				OnLog("Загрузка справочника 51 \"Коммунальные услуги\"");
				Client.ExportMunicipalServices();

				OnLog("");
				OnLog("Загрузка справочника 59 \"Работы и услуги организации\"");
				Client.ExportOrganizationWorks();
			}


			OnLog("");
			OnLog("Обновление Списка домов");
			// Always runs, whatever the flags are, passing setting.MkdCount.
			Client.ExportHouseList(setting.MkdCount);

			if (setting.DU)
			{
				OnLog("");
				OnLog("Загрузка данных по договорам управления");
				Client.ExportContractsData(setting.INN, setting.DownloadFiles);
			}

			if (setting.DRSO)
			{
				OnLog("");
				OnLog("Загрузка данных по договорам ресурсоснабжения");
				Client.ExportSupplyResourceContractType(setting.INN, setting.DownloadFiles);
			}

			// With OGF and Premises set outside demo mode, the text "Загрузка МКД, помещений,"
			// loses its trailing comma through Trim. In demo mode with only Entrance set, the text
			// stays "Загрузка" and ExportHouse gets three false flags.
			if (setting.OGF || setting.Entrance || setting.Premises)
			{
				OnLog("");
				var logText = "Загрузка";
				if (setting.OGF)
					logText += " МКД,";
				if (!IsDemoMode && setting.Entrance)
					logText += " подъездов,";
				if (!IsDemoMode && setting.Premises)
					logText += " помещений,";
				logText = logText.Trim(',');
				OnLog(logText);
				Client.ExportHouse(setting.OGF, !IsDemoMode && setting.Entrance, !IsDemoMode && setting.Premises);
				// Entrance and Premises were passed as false above, so a warning is logged for
				// them instead.
				if (IsDemoMode && (setting.Entrance || setting.Premises))
				{
					OnLog("Загрузка подъездов и помещений");
					LogDemoMessage();
				}

			}

			// From here on, each step follows the same rule: in demo mode its export is not called
			// and only a warning is logged.
			if (setting.LC)
			{
				OnLog("");
				OnLog("Загрузка лицевых счетов");
				if (!IsDemoMode)
				{
					Client.ExportAccountsData();
				}
				else
				{
					LogDemoMessage();
				}
			}

			if (setting.VoitingProtocols)
			{
				OnLog("");
				OnLog("Загрузка протоколов общих собраний");
				if (!IsDemoMode)
				{
					Client.ExportProtocols(setting.DownloadFiles);
				}
				else
				{
					LogDemoMessage();
				}
			}

			if (setting.WorkPlan)
			{
				OnLog("");
				OnLog("Загрузка плана выполняемых работ");
				if (!IsDemoMode)
				{
					Client.ExportWorkPlans();
				}
				else
				{
					LogDemoMessage();
				}
			}

			if (setting.PU)
			{
				OnLog("");
				OnLog("Загрузка приборов учета");
				if (!IsDemoMode)
				{
					Client.ExportMeteringDevices(setting.DownloadFiles);
				}
				else
				{
					LogDemoMessage();
				}
			}

			if (setting.DOI)
			{
				OnLog("");
				OnLog("Загрузка ДОИ");
				if (!IsDemoMode)
				{
					Client.ExportPublicPropertyContracts(setting.DownloadFiles, setting.INN);
				}
				else
				{
					LogDemoMessage();
				}
			}

			if (setting.PaymentDocuments)
			{
				OnLog("");
				OnLog("Загрузка Платежных документов");
				if (!IsDemoMode)
				{
					// Month and Year from the settings choose the period that is exported.
					Client.ExportPaymentDocuments(setting.Month, setting.Year);
				}
				else
				{
					LogDemoMessage();
				}
			}

			if (setting.Notifications)
			{
				OnLog("");
				OnLog("Загрузка Оплат");
				if (!IsDemoMode)
				{
					Client.ExportPaymentNotifications(setting.Month, setting.Year);
				}
				else
				{
					LogDemoMessage();
				}
			}

			// Runs only after every enabled step has finished; an exception in any step leaves
			// Save unreached.
			Save();
		}

		/// <summary>
		/// Logs the shared warning for steps that demo mode skips.
		/// </summary>
		private void LogDemoMessage()
		{
			OnLog("НЕ ПОДДЕРЖИВАЕТСЯ В ДЕМОНСТРАЦИОННОЙ ВЕРСИИ", LogLevel.Warning);
		}
	}
}
