/*
 * Pulls one organization's disclosure data from the Reforma GKH web API for a single reporting
 * period and writes it into the dataset prepared by the import base class, optionally downloading
 * attached files to disk. One method does all the work in a fixed order: settings check, dataset
 * creation and cleanup, API client setup, period lookup, the organization questionnaire with its
 * licenses and offenses, and then each house profile with its many child tables. The organization
 * row is keyed by its short name and each house by its address. The resulting FIRM_ID and MKD_ID
 * values link every child row. Save is called once, after the last house.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using GkhImport.ImportCore;
using System.IO;
using FenveVik.Export;

namespace GkhImport.Form
{
    /// <summary>
    /// Import form for the Reforma GKH API source. It uses the dataset and Save inherited from
    /// ImportBase, and its only override is FillDataBase.
    /// </summary>
    class Form_reformagkh_api : ImportBase
    {
		/// <summary>
		/// The empty structure assigned here is what FillDataBase later casts importFormStructure
		/// to. Assigning any other structure type would make that explicit cast throw.
		/// </summary>
		public Form_reformagkh_api() : base()
		{
			this.importFormStructure = new GkhImport.FormStructure.Structure_empty();
		}
		/// <summary>
		/// Заполнение моей  базы
		/// </summary>
		/// <param name="dbPath">Путь к создаваемой базе</param>
		/// <param name="dbClientLibPath">Путь к библиотекам для работы с БД</param>
		/// <param name="dbCachePath">Путь к базе кэша</param>
		public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
			// An explicit cast, so it throws InvalidCastException if importFormStructure is no
			// longer a Structure_empty.
			var formStructure = (GkhImport.FormStructure.Structure_empty)this.importFormStructure;
			// Because this uses as, a settings object of another type gives null. The UpdateCache
			// check right below would then throw NullReferenceException.
			var setting = this.importSetting as GkhImport.FormSetting.Setting_reformagkh_api;

			// With cache updating off, the method returns before the dataset is created. No API
			// call, cleanup or Save happens in that case.
			if (!setting.UpdateCache)
				return;

			// Создаем датасет
			base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);
			// Очищаем временные таблицы
			FormHelper.ClearUserData(set);

			// Создаем клиент
			var api = new ReformaGkhApi.ReformaGkhApiClient(false, setting.DebugMode, setting.Login, setting.Password);
			// Forwards the client's own log messages into the import log, so API progress appears
			// alongside the import's entries.
			api.LogHandler = (sender, e) => Logs.WriteLogInfo(e.Message);
			// Инициализируем клиент (это необходимо для быстроты дальнейшей работы с API)
			api.Initialize(setting.OrgInn);
			// Следующие организация будут выгружаться
			api.SetRequestForSubmit(setting.OrgInn);

			#region Получаем отчетный период
			// The period is chosen once and reused for the organization profile, every house
			// profile and the FP begin and end date fields.
			ReformaGkhApi.ReformaGkhService.ReportingPeriod reportingPeriod = null;
			{
				Logs.WriteLogInfo("Получение отчетного периода");
				// An ArchiveYear of 0 means the current calendar year from the local clock. Any
				// other value is used as given.
				var reportingYear = setting.ArchiveYear;
				if (reportingYear == 0)
					reportingYear = DateTime.Now.Year;

				// Array.Find returns the first period flagged is_988 whose start date falls in
				// that year, so if two qualify, the one earlier in the array wins. If none
				// matches, the import stops with an exception before any profile data is
				// requested, although the dataset has already been created and cleared.
				reportingPeriod = Array.Find(api.ReportingPeriods, x => x.is_988 && x.date_start.Year == reportingYear);
				if (reportingPeriod == null)
					throw new Exception($"Для выбранного {reportingYear} года на сайте не существует отчётного периода");
			}
			#endregion

			// These locals are shared by the organization and house sections. row and rowExten are
			// reassigned per section, orgId keys every organization child table, and houseId is
			// set again for each house.
			object orgId = null;
			DBSetExtension.DBRow row, rowExten;
			DBSetExtension.DBRowCollection rows;
			object houseId = null;
			// Created once from the organization INN; it supplies every download folder used
			// below, both for the organization and for each house.
			var filePathHelper = new FenveVik.Export.ReformaFilePathHelper882(setting.OrgInn);
			#region Создаем анкету организации
			Logs.WriteLogInfo("Загрузка анкеты организации");
			// One call returns the whole organization questionnaire for the chosen period. The
			// fields below are copied from it without further API requests.
			var profile = api.GetCompanyProfile988(reportingPeriod);

			var fullName = profile.name_full;
			var shortName = profile.name_short;

			// The organization row is found by FIRM_NAME equal to the short name, so a profile
			// whose short name differs from the stored one yields a separate FIRM row. Its FIRM_ID
			// then keys FIRMEXTEN and the license and offense tables.
			row = set.GetRowOrNew("FIRM", "FIRM_NAME", shortName);
			rowExten = set.GetRowOrNew("FIRMEXTEN", "FIRM_ID", row["FIRM_ID"]);
			// Needed when the extension row is freshly created, because it was looked up by
			// FIRM_ID and must carry that id to stay linked to FIRM.
			rowExten["FIRM_ID"] = row["FIRM_ID"];
			// Held in its own variable because row is reassigned to the house record later in the
			// method.
			orgId = row["FIRM_ID"];
			row["FIRM_NAME"] = shortName;
			row["FIRM_FULLNAME"] = fullName;
			row["FIRM_ORGFORM"] = profile.company_profile_data.okopf.XmlEnumName();
			// C# concatenation treats a null part as empty. A surname "A" with no first name and
			// middle name "B" is stored as "A  B", with two spaces, and three missing parts give
			// just two spaces.
			row["FIRM_FIO"] = profile.company_profile_data.surname + " " + profile.company_profile_data.firstname + " " + profile.company_profile_data.middlename;
			row["FIRM_INN"] = profile.inn;
			row["FIRM_NUMBEROGRN"] = profile.company_profile_data.ogrn;
			row["FIRM_MODEOPERAT"] = profile.company_profile_data.work_time;
			row["FIRM_DISPSERVPHONES"] = profile.company_profile_data.dispatcher_phone;
			row["FIRM_DISPSERVWORKMODE"] = profile.company_profile_data.dispatcher_work_time;
			row["FIRM_TELEPHONE"] = profile.company_profile_data.phone;
			row["FIRM_FAX"] = profile.company_profile_data.fax;
			row["FIRM_EMAIL"] = profile.company_profile_data.email;
			row["FIRM_SITE"] = profile.company_profile_data.site;
			row["FIRM_SHARERF"] = profile.company_profile_data.proportion_sf;
			row["FIRM_SHAREMUN"] = profile.company_profile_data.proportion_mo;
			// The managed house count and managed area go to the extension row, not to FIRM.
			rowExten["FIRMEXTEN_HOMECOUNT"] = profile.under_management_houses_count;
			rowExten["FIRMEXTEN_S"] = profile.under_management_houses_square;
			row["FIRM_STAFFTOTAL"] = profile.company_profile_data.staff_regular_total;
			row["FIRM_STAFFADMIN"] = profile.company_profile_data.staff_regular_administrative;
			row["FIRM_STAFFENGINEER"] = profile.company_profile_data.staff_regular_engineers;
			row["FIRM_STAFFWORKER"] = profile.company_profile_data.staff_regular_labor;
			row["FIRM_SHAREORG"] = profile.company_profile_data.membership_information;
			// The period bounds are stored next to the financial indicators, so those values stay
			// tied to the period they were reported for.
			rowExten["FIRMEXTEN_FP_ENDDATE"] = reportingPeriod.date_end;
			rowExten["FIRMEXTEN_FP_BEGINDATE"] = reportingPeriod.date_start;

			// Income, spending and the debt breakdown fill numbered FP columns of the extension
			// row. FP_6 takes the total debt, and FP_6_1 to FP_6_9 take the debt per resource.
			rowExten["FIRMEXTEN_FP_1"] = profile.company_profile_data.income_of_mng;
			rowExten["FIRMEXTEN_FP_4"] = profile.company_profile_data.spending_of_mng;
			rowExten["FIRMEXTEN_FP_6"] = profile.company_profile_data.debt_for_ku;
			rowExten["FIRMEXTEN_FP_6_9"] = profile.company_profile_data.debt_for_thermal_energy;
			rowExten["FIRMEXTEN_FP_6_1"] = profile.company_profile_data.debt_for_thermal_energy_by_heating;
			rowExten["FIRMEXTEN_FP_6_7"] = profile.company_profile_data.debt_for_thermal_energy_by_hot_water;
			rowExten["FIRMEXTEN_FP_6_4"] = profile.company_profile_data.debt_for_hot_water;
			rowExten["FIRMEXTEN_FP_6_5"] = profile.company_profile_data.debt_for_cold_water;
			rowExten["FIRMEXTEN_FP_6_6"] = profile.company_profile_data.debt_for_sewerage;
			rowExten["FIRMEXTEN_FP_6_3"] = profile.company_profile_data.debt_for_gas;
			rowExten["FIRMEXTEN_FP_6_2"] = profile.company_profile_data.debt_for_electrical_energy;
			rowExten["FIRMEXTEN_FP_6_8"] = profile.company_profile_data.debt_for_other;

			// Files are fetched only when GetFileData is set. The field values above are imported
			// either way.
			if (setting.GetFileData)
			{
				// Скачиваем файлы вкладки "Финансовые показатели" архитектуры Анкета (прошлый приказ "Бухгалтерский баланс")
				if (profile.company_profile_data.performance_report_files != null)
				{
					// All financial report files of the questionnaire go into the single folder
					// given by the path helper.
					var pathListF = filePathHelper.AnketaFinancePath;
					api.DownloadFiles(profile.company_profile_data.performance_report_files, pathListF);
				}
			}

			// Лицензии
			rows = set.GetRows("FIRMLICENSE", "FIRM_ID", orgId);
			// Existing licenses of this organization are deleted before the API list is written.
			// The table then matches the current profile instead of piling up old entries.
			rows.DeleteRows();
			set.AddRows(rows);

			// licenses?.Length is null when the profile has no license array, and i < null is
			// false, so the loop is skipped without an exception. The other array loops below
			// written with ?.Length rely on the same rule.
			for (int i = 0; i < profile.company_profile_data.licenses?.Length; i++)
			{
				var license = profile.company_profile_data.licenses[i];
				var number = license.license_number;

				var rowLicense = set.NewRow("FIRMLICENSE", true);
				rowLicense["FIRM_ID"] = orgId;
				rowLicense["FIRMLICENSE_NUMBER"] = number;
				rowLicense["FIRMLICENSE_DATE"] = license.license_receipt_date;
				rowLicense["FIRMLICENSE_ORGAN"] = license.license_issuing_authority;
				// The file id is stored as text even when downloading is off, so the reference to
				// the file is kept without the file itself.
				rowLicense["FIRMLICENSE_FILE"] = license.license_document_file_id?.ToString();
				// Row numbers are 1-based and follow the order of the API array.
				rowLicense["FIRMLICENSE_ROWNUM"] = i + 1;

				if (setting.GetFileData && license.license_document_file_id != null)
				{
					var path = filePathHelper.AnketaLicense;
					// Each license file goes into its own subfolder named by the same row number.
					// For example, the second license goes into folder "2" under the license path.
					string pathLicense = Path.Combine(path, (i + 1).ToString());

					api.DownloadFile(license.license_document_file_id ?? 0, pathLicense);
				}
			}

			// Привлечения к ответственности
			rows = set.GetRows("FIRMOFFENSE", "FIRM_ID", orgId);
			// Each existing offense may point to a DOCUMENT row. Those documents are removed first
			// because the offenses referencing them are deleted next, and a fresh document is
			// built below for every offense that names one.
			foreach (DBSetExtension.DBRow r in rows)
			{
				object idDocNew = r["DOCUMENT_ID"];
				// Offenses without a linked document have nothing extra to remove.
				if (DBData.IsEmpty(idDocNew))
					continue;
				var docs = set.GetRows("DOCUMENT", "DOCUMENT_ID", idDocNew);
				docs.DeleteRows();
				set.AddRows(docs);
			}
			// The offenses themselves are deleted only after their documents have been collected.
			rows.DeleteRows();
			set.AddRows(rows);

			for (int i = 0; i < profile.company_profile_data.disturbances?.Length; i++)
			{
				var info = profile.company_profile_data.disturbances[i];
				var dateOfResponsibility = info.date_of_responsibility;
				// Entries without a responsibility date are skipped, but the row number still uses
				// the API index. Skipping the second of three entries therefore gives rows
				// numbered 1 and 3.
				if (DBData.IsEmpty(dateOfResponsibility))
					continue;

				var rowAdmini = set.NewRow("FIRMOFFENSE", true);
				rowAdmini["FIRM_ID"] = orgId;
				rowAdmini["FIRMOFFENSE_PERSONDATE"] = dateOfResponsibility;
				if (info.person_type != null)
					rowAdmini["PERSONTYPE_ID"] = set.GetValue("PERSONTYPE", "PERSONTYPE_ID", "PERSONTYPE_NAME", ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValue(ReformaGkhApi.RelatonType.РолиРаботниковОрганизации, info.person_type));
				rowAdmini["FIRMOFFENSE_PERSONFIO"] = info.person_fio;
				rowAdmini["FIRMOFFENSE_PERSONPOST"] = info.person_position;
				rowAdmini["FIRMOFFENSE_OBJECT"] = info.subject_of_disturbance;
				rowAdmini["FIRMOFFENSE_CONTROLORGAN"] = info.supervisory_authority_name;
				rowAdmini["FIRMOFFENSE_COUNT"] = info.number_of_disturbance;
				rowAdmini["FIRMOFFENSE_FINESUM"] = info.amount_of_penalty;
				rowAdmini["FIRMOFFENSE_ROWNUM"] = i + 1;
				var documentName = info.document_name;
				if (!DBData.IsEmpty(documentName))
				{
					// A document row is created only when the API gives a document name. Its new
					// DOCUMENT_ID is copied into the offense to link the two.
					var rowDocument = set.NewRow("DOCUMENT", true);
					rowDocument["DOCUMENT_NAME"] = documentName;
					rowDocument["DOCUMENT_DATE"] = info.document_date;
					rowDocument["DOCUMENT_NUMBER"] = info.document_number;
					rowDocument["DOCUMENT_FILE"] = info.document_file_id;
					rowAdmini["DOCUMENT_ID"] = rowDocument["DOCUMENT_ID"];
				}
				rowAdmini["FIRMOFFENSE_ELIMINATION"] = info.measures_to_eliminate;

				// The penalty file is downloaded even when the document name is empty and no
				// DOCUMENT row exists. Its folder number matches FIRMOFFENSE_ROWNUM.
				if (setting.GetFileData && info.document_file_id != null)
				{
					var path = filePathHelper.AnketaPenalty;

					string pathHostag = Path.Combine(path, (i + 1).ToString());

					api.DownloadFile(info.document_file_id.Value, pathHostag);
				}
			}
			#endregion 
			#region Список домов
			// MaxMKDDownload caps how many houses from the start of the list are processed, in API
			// order.
			int houseCount = setting.MaxMKDDownload;
			Logs.WriteLogInfo("Получение списка домов");
			ReformaGkhApi.ReformaGkhService.HouseData[] houseList = null;
			// The same flag picks the profile method inside the loop, so the list call and the
			// profile calls always target the same kind of house.
			if (setting.ImportNotManageHouse)
				houseList = api.GetNotManageHouseList();
			else
				houseList = api.GetHouseList();

			// Если указано загрузить больше чем есть, то загружаем столько, сколько доступно
			if (houseCount > houseList.Length)
				houseCount = houseList.Length;

			// Если указана 0, то загружаем все до ед.
			if (houseCount == 0)
				houseCount = houseList.Length;

			// After the two adjustments, a list of 37 houses with a limit of 10 keeps 10, a limit
			// of 50 becomes 37 and a limit of 0 becomes 37. A negative limit, or an empty list,
			// leaves the loop without a single pass.
			for (int ih = 0; ih < houseCount; ih++)
			{
				var houseData = houseList[ih];
				// The formatted address is both the lookup key of the HOME row and part of several
				// download paths below.
				string address = ReformaGkhApi.ReformaGkhApiClient.GetAddress(houseData.full_address);
				// Progress is logged as, for example, "[3/37]" followed by the address.
				Logs.WriteLogInfo("[{0}/{1}] {2}", ih + 1, houseCount, address);
				#region Создаем дом
				// Always true here, because the period was selected with is_988 in its filter.
				if (reportingPeriod.is_988)
				{
					#region API 988
					ReformaGkhApi.ReformaGkhService.GetHouseProfile988Response houseProfile = null;
					// Only a failing profile request is caught: the house is logged and skipped,
					// and the loop moves on. Exceptions in the mapping code below are not caught,
					// so they end the whole import before Save is reached.
					try
					{
						if (setting.ImportNotManageHouse)
							houseProfile = api.GetNotManageHouseProfile988(reportingPeriod, houseData);
						else
							houseProfile = api.GetHouseProfile988(reportingPeriod, houseData);
					}
					catch (Exception err)
					{
						OnLog("При получении информации о доме произошла ошибка." + Environment.NewLine, FenveVik.Logging.LogLevel.Error);
						OnLog(err.Message, FenveVik.Logging.LogLevel.Error);
						// The stack trace goes to debug level, so ordinary error logs show only
						// the message.
						OnLog(err.StackTrace, FenveVik.Logging.LogLevel.Debug);
						continue;
					}
					// A house is matched by its address text. The MKD row hangs off HOME_ID, and
					// its MKD_ID becomes houseId, the key of every house child table below.
					var rowHome = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);
					row = set.GetRowOrNew("MKD", "HOME_ID", rowHome["HOME_ID"]);
					houseId = row["MKD_ID"];
					rowHome["HOME_FIAS"] = houseData.full_address.houseguid;
					// The numeric API house id is stored as a string.
					rowHome["HOME_REFORMAID"] = Convert.ToString(houseData.house_id);
					row["MKD_YEARBUILD"] = houseProfile.house_profile_data.built_year;
					row["MKD_YEARCOMMIS"] = houseProfile.house_profile_data.exploitation_start_year;
					#region Тип проекта здания
					var projectType = houseProfile.house_profile_data.project_type;
					if (!DBData.IsEmpty(projectType))
					{
						// The project type is fetched or added by its name, so a type text not yet
						// in HOMETYPE gets its own entry there.
						row["HOMETYPE_ID"] = set.GetRowOrNew("HOMETYPE", "HOMETYPE_NAME", projectType)["HOMETYPE_ID"];
					}
					#endregion
					#region Тип дома
					if (houseProfile.house_profile_data.house_type != null)
					{
						// Relation codes from the API are turned into text by the helper before
						// they are matched against dictionary names. An empty result leaves the
						// house type unset.
						var houseType = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.МногоКвартирныйДом, houseProfile.house_profile_data.house_type);
						if (!DBData.IsEmpty(houseType))
						{
							row["MKDTYPE_ID"] = set.GetRowOrNew("MKDTYPE", "MKDTYPE_NAME", houseType)["MKDTYPE_ID"];
						}
					}
					#endregion

					row["MKD_FACTDOCAH"] = houseProfile.house_profile_data.is_alarm;
					if (houseProfile.house_profile_data.method_of_forming_overhaul_fund != null)
						row["MKD_FONDFORMMETHOD"] = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.СпособФормированияФонда, houseProfile.house_profile_data.method_of_forming_overhaul_fund);
					row["MKD_NUMFLOORMX"] = houseProfile.house_profile_data.floor_count_max;
					row["MKD_NUMFLOORMN"] = houseProfile.house_profile_data.floor_count_min;
					row["MKD_NUMENTRAN"] = houseProfile.house_profile_data.entrance_count;
					row["MKD_LIFTCOUNT"] = houseProfile.house_profile_data.elevators_count;
					if (houseProfile.house_profile_data.energy_efficiency != null)
						row["MKD_CLASSENEF"] = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.КлассЭнергетическойЭффективности, houseProfile.house_profile_data.energy_efficiency);
					row["MKD_NUMFLATALL"] = houseProfile.house_profile_data.flats_count;
					row["MKD_NUMFLAT"] = houseProfile.house_profile_data.living_quarters_count;
					row["MKD_NLIFENO"] = houseProfile.house_profile_data.not_living_quarters_count;
					row["MKD_SHOME"] = houseProfile.house_profile_data.area_total;
					row["MKD_SLIFETOTAL"] = houseProfile.house_profile_data.area_residential;
					row["MKD_SUNLIFETOTAL"] = houseProfile.house_profile_data.area_non_residential;

					// Общие помещения
					var rowCommonArea = set.GetRowOrNew("MKDCOMMONAREAS", "MKD_ID", houseId);
					// The common property area lives in its own MKDCOMMONAREAS row, one per house.
					rowCommonArea["MKDCOMMONAREAS_STOTAL"] = houseProfile.house_profile_data.area_common_property;

					row["MKD_AREAMEZEV"] = houseProfile.house_profile_data.area_land;
					row["MKD_AREAPARKING"] = houseProfile.house_profile_data.parking_square;
					// Only the first cadastral number is kept. With no numbers, the field is set
					// to DBNull so a value from an earlier import does not remain.
					if (houseProfile.house_profile_data.cadastral_numbers != null && houseProfile.house_profile_data.cadastral_numbers.Length > 0)
						row["MKD_AREANUMKAD"] = houseProfile.house_profile_data.cadastral_numbers[0].cadastral_number;
					else
						row["MKD_AREANUMKAD"] = DBNull.Value;
					row["MKD_HAVEPLATCH"] = houseProfile.house_profile_data.has_playground.ToInt();
					row["MKD_HAVEPLATSP"] = houseProfile.house_profile_data.has_sportsground.ToInt();
					row["MKD_PLATOTHER"] = houseProfile.house_profile_data.other_beautification;
					row["MKD_ADDITINFO"] = houseProfile.house_profile_data.additional_info;
					if (houseProfile.house_profile_data.foundation_type != null)
					{
						var value = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипФундамента, houseProfile.house_profile_data.foundation_type);
						// The foundation type text is mapped, and the id is then read from
						// MKDFOUNDATIONTYPE by name. The floor, wall and chute blocks below follow
						// the same pattern.
						row["MKDFOUNDATIONTYPE_ID"] = set.GetValue("MKDFOUNDATIONTYPE", "MKDFOUNDATIONTYPE_ID", "MKDFOUNDATIONTYPE_NAME", g.rel["MKDFOUNDATIONTYPE", value]);
					}
					if (houseProfile.house_profile_data.floor_type != null)
					{
						var value = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.МатериалПерекрытий, houseProfile.house_profile_data.floor_type);
						row["TYPEOVERLAP_ID"] = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", "TYPEOVERLAP_NAME", g.rel["TYPEOVERLAP", value]);
					}
					if (houseProfile.house_profile_data.wall_material != null)
					{
						var value = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.МатериалСтен, houseProfile.house_profile_data.wall_material);
						// Walls are matched on TYPEWALLS_NAMEREFORMA rather than a plain name
						// column. Chutes below likewise use MKDCHUTEPZKTYPE_REFORMANAME.
						row["TYPEWALLS_ID"] = set.GetValue("TYPEWALLS", "TYPEWALLS_ID", "TYPEWALLS_NAMEREFORMA", g.rel["TYPEWALLS", value]);
					}
					row["MKD_STEHNPODV"] = houseProfile.house_profile_data.area_basement;
					if (houseProfile.house_profile_data.chute_type != null)
					{
						var value = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипМусоропровода, houseProfile.house_profile_data.chute_type);
						row["MKDCHUTEPZKTYPE_ID"] = set.GetValue("MKDCHUTEPZKTYPE", "MKDCHUTEPZKTYPE_ID", "MKDCHUTEPZKTYPE_REFORMANAME", g.rel["MKDCHUTEPZKTYPE", value]);
					}
					row["MKD_CHUTECOUNT"] = houseProfile.house_profile_data.chute_count;
					// Фасады
					var rowsFacade = set.GetRows("MKDFACADE", "MKD_ID", houseId);
					// Old facade rows of the house are removed, so the facade list is rebuilt from
					// the profile on each import.
					set.AddRows(rowsFacade);
					rowsFacade.DeleteRows();
					for (int ic = 0; ic < houseProfile.house_profile_data.facades?.Length; ic++)
					{
						var facade = houseProfile.house_profile_data.facades[ic];
						var facadeType = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.МатериалФасада, facade.type);
						// Facades whose type gives no text are skipped.
						if (DBData.IsEmpty(facadeType))
							continue;
						var rowFacade = set.NewRow("MKDFACADE", true);
						rowFacade["MKD_ID"] = houseId;
						rowFacade["MKDFACADETYPE_ID"] = set.GetValue("MKDFACADETYPE", "MKDFACADETYPE_ID", "MKDFACADETYPE_NAME", g.rel["MKDFACADETYPE", facadeType]);
					}
					// Кровля
					var rowsRoof = set.GetRows("MKDROOF", "MKD_ID", houseId);
					set.AddRows(rowsRoof);
					rowsRoof.DeleteRows();
					for (int ir = 0; ir < houseProfile.house_profile_data.roofs?.Length; ir++)
					{
						var roof = houseProfile.house_profile_data.roofs[ir];
						var roofType = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипКровли, roof.roof_type);
						var materialType = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.МатериалКровли, roof.roofing_type);
						// Unlike facades, a roof row is added even when neither roof type nor
						// roofing material resolves, leaving both ids empty.
						var rowRoof = set.NewRow("MKDROOF", true);
						rowRoof["MKD_ID"] = houseId;
						if (!DBData.IsEmpty(roofType))
						{
							rowRoof["MKDROOFTYPE_ID"] = set.GetValue("MKDROOFTYPE", "MKDROOFTYPE_ID", "MKDROOFTYPE_NAME", g.rel["MKDROOFTYPE", roofType]);
						}
						if (!DBData.IsEmpty(materialType))
						{
							rowRoof["MKDROOFINGTYPE_ID"] = set.GetValue("MKDROOFINGTYPE", "MKDROOFINGTYPE_ID", "MKDROOFINGTYPE_NAME", g.rel["MKDROOFINGTYPE", materialType]);
						}
					}
					// Доп. оборудование
					var rowsUtilitiesOther = set.GetRows("UTILITESOTHER", "MKD_ID", houseId);
					set.AddRows(rowsUtilitiesOther);
					rowsUtilitiesOther.DeleteRows();
					for (int ia = 0; ia < houseProfile.house_profile_data.additional_equipments?.Length; ia++)
					{
						var eq = houseProfile.house_profile_data.additional_equipments[ia];
						var name = eq.type;
						var description = eq.description;
						// An equipment entry is kept when either its name or its description is
						// present.
						if (DBData.IsEmpty(name) && DBData.IsEmpty(description))
							continue;
						var rowAdd = set.NewRow("UTILITESOTHER", true);
						rowAdd["MKD_ID"] = houseId;
						rowAdd["UTILITESOTHER_NAME"] = name;
						rowAdd["UTILITESOTHER_DESTINATION"] = description;
					}

					#region Электроснабжение
					// These per-system rows are fetched or created even when the API gives no
					// type. After import, each house has one row in the electricity, heating, hot
					// water, cold water, sewerage, gas, ventilation and drainage tables.
					var rowEle = set.GetRowOrNew("MKDELECTRICITY", "MKD_ID", houseId);
					if (houseProfile.house_profile_data.electrical_type != null)
					{
						var eletricType = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипЭлектроснабжения, houseProfile.house_profile_data.electrical_type);
						rowEle["MKDELECTRICITYTYPE_ID"] = set.GetValue("MKDELECTRICITYTYPE", "MKDELECTRICITYTYPE_ID", "MKDELECTRICITYTYPE_NAME", g.rel["MKDELECTRICITYTYPE", eletricType]);
					}
					// The electrical entries count goes to the default service-input row with
					// PROPERTY_ID 24, which is created if missing.
					var rowServiceInput = set.GetRowOrNew("MKDSERVICEINPUTS", "MKD_ID", houseId, "PROPERTY_ID", 24, "MKDSERVICEINPUTS_ISDEFAULT", true);
					rowServiceInput["MKDSERVICEINPUTS_COUNT"] = houseProfile.house_profile_data.electrical_entries_count;
					#endregion
					#region Отопление
					var rowHeat = set.GetRowOrNew("MKDHEATING", "MKD_ID", houseId);
					if (houseProfile.house_profile_data.heating_type != null)
					{
						var heatType = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипОтопления, houseProfile.house_profile_data.heating_type);
						rowHeat["MKDHEATINGTYPE_ID"] = set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", "MKDHEATINGTYPE_NAME", g.rel["MKDHEATINGTYPE", heatType]);
					}
					#endregion
					#region Hot water
					var rowHotWater = set.GetRowOrNew("MKDHOTWS", "MKD_ID", houseId);
					if (houseProfile.house_profile_data.hot_water_type != null)
					{
						var hotWater = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипГВС, houseProfile.house_profile_data.hot_water_type);
						rowHotWater["MKDHOTWSTYPE_ID"] = set.GetValue("MKDHOTWSTYPE", "MKDHOTWSTYPE_ID", "MKDHOTWSTYPE_NAME", g.rel["MKDHOTWSTYPE", hotWater]);
					}
					#endregion
					#region Cold water
					var rowColdWater = set.GetRowOrNew("MKDCOLDWS", "MKD_ID", houseId);
					if (houseProfile.house_profile_data.cold_water_type != null)
					{
						var coldWater = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипХВС, houseProfile.house_profile_data.cold_water_type);
						rowColdWater["MKDCOLDWSTYPE_ID"] = set.GetValue("MKDCOLDWSTYPE", "MKDCOLDWSTYPE_ID", "MKDCOLDWSTYPE_NAME", g.rel["MKDCOLDWSTYPE", coldWater]);
					}
					#endregion
					#region Sewerage
					var rowSewerage = set.GetRowOrNew("MKDSEVERAGE", "MKD_ID", houseId);
					if (houseProfile.house_profile_data.sewerage_type != null)
					{
						var sewerage = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипВодоотведения, houseProfile.house_profile_data.sewerage_type);
						rowSewerage["MKDSEVERAGETYPE_ID"] = set.GetValue("MKDSEVERAGETYPE", "MKDSEVERAGETYPE_ID", "MKDSEVERAGETYPE_NAME", g.rel["MKDSEVERAGETYPE", sewerage]);
					}
					// The cesspool volume is written whether or not a sewerage type was given.
					rowSewerage["MKDSEVERAGE_SINKHOLEVOLUME"] = houseProfile.house_profile_data.sewerage_cesspools_volume;
					#endregion
					#region Gas
					var rowGas = set.GetRowOrNew("MKDGAS", "MKD_ID", houseId);
					if (houseProfile.house_profile_data.gas_type != null)
					{
						var gasType = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипГазоснабжения, houseProfile.house_profile_data.gas_type);
						rowGas["MKDGASTYPE_ID"] = set.GetValue("MKDGASTYPE", "MKDGASTYPE_ID", "MKDGASTYPE_NAME", g.rel["MKDGASTYPE", gasType]);
					}
					#endregion
					#region Ventilation
					var rowVentilation = set.GetRowOrNew("MKDVENTILATION", "MKD_ID", houseId);
					if (houseProfile.house_profile_data.ventilation_type != null)
					{
						var vent = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипВентиляции, houseProfile.house_profile_data.ventilation_type);
						rowVentilation["MKDVENTILATIONTYPE_ID"] = set.GetValue("MKDVENTILATIONTYPE", "MKDVENTILATIONTYPE_ID", "MKDVENTILATIONTYPE_NAME", g.rel["MKDVENTILATIONTYPE", vent]);
					}
					if (houseProfile.house_profile_data.firefighting_type != null)
					{
						var fire = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипПротивопожарныйСистемы, houseProfile.house_profile_data.firefighting_type);
						// The fire system type is stored on the MKD row, not on the ventilation
						// row fetched above.
						row["MKDFIRESYSTEMTYPE_ID"] = set.GetValue("MKDFIRESYSTEMTYPE", "MKDFIRESYSTEMTYPE_ID", "MKDFIRESYSTEMTYPE_NAME", g.rel["MKDFIRESYSTEMTYPE", fire]);
					}
					#endregion
					#region Drain
					var rowDrain = set.GetRowOrNew("MKDDRAIN", "MKD_ID", houseId);
					if (houseProfile.house_profile_data.drainage_type != null)
					{
						var drain = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипВодостока, houseProfile.house_profile_data.drainage_type);
						rowDrain["MKDDRAINTYPE_ID"] = set.GetValue("MKDDRAINTYPE", "MKDDRAINTYPE_ID", "MKDDRAINTYPE_NAME", g.rel["MKDDRAINTYPE", drain]);
					}
					#endregion
					#region Lift
					// This is a three-state flag. No lift array gives "не заполнено", an empty
					// array gives "Нет", and at least one lift gives "Да". The text is then
					// resolved to an EXISTENCETYPE id.
					object existValueLift = "не заполнено";
					if (houseProfile.house_profile_data.lifts != null)
					{
						if (houseProfile.house_profile_data.lifts.Length > 0)
							existValueLift = "Да";
						else
							existValueLift = "Нет";
					}
					row["EXISTENCETYPE_ID_LIFT"] = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID", "EXISTENCETYPE_NAME", g.rel["EXISTENCETYPE", existValueLift]);
					if (houseProfile.house_profile_data.lifts != null)
					{
						// Lifts are written in porch order. OrderBy is stable, so lifts with the
						// same porch number keep their API order.
						var liftsSort = houseProfile.house_profile_data.lifts.OrderBy(l => l.porch_number).ToArray();
						for (int j = 0; j < liftsSort.Length; j++)
						{
							var lift = liftsSort[j];
							var porchNumber = lift.porch_number;
							object type = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипЛифтов, lift.type);
							var commissioningYear = lift.commissioning_year;
							// A lift is skipped only when porch number, type and commissioning
							// year are all empty.
							if (DBData.IsEmpty(porchNumber) && DBData.IsEmpty(type) && DBData.IsEmpty(commissioningYear))
								continue;
							var rowLift = set.NewRow("MKDLIFT", true);
							rowLift["MKD_ID"] = houseId;
							rowLift["MKDLIFT_ENTRANCENUM"] = porchNumber;
							if (!DBData.IsEmpty(type))
							{
								rowLift["MKDLIFTTYPE_ID"] = set.GetValue("MKDLIFTTYPE", "MKDLIFTTYPE_ID", "MKDLIFTTYPE_NAME", g.rel["MKDLIFTTYPE", type]);
							}
							rowLift["MKDLIFT_YEARIN"] = commissioningYear;
						}
					}
					#endregion
					#region Metering device
					// Прибор учета
					for (int d = 0; d < houseProfile.house_profile_data.metering_devices?.Length; d++)
					{
						var counter = houseProfile.house_profile_data.metering_devices[d];
						// A device without availability is treated as "Отсутствует, установка не
						// требуется". That text still fills the install type below.
						object isSet = counter.availability != null ? ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.СтатусЗаполненияПУ, counter.availability) : "Отсутствует, установка не требуется";
						object resource = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.РесурсПУ, counter.communal_resource_type);
						// Devices whose resource gives no text are skipped, because the resource
						// is needed to find the PROPERTY id that keys the row.
						if (DBData.IsEmpty(resource))
							continue;
						var resourceId = set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", resource]);
						DBSetExtension.DBRow rowCommunalService;
						// A default device reuses the single default service-input row for its
						// resource. Each non-default device adds a new row, so two non-default
						// devices for the same resource produce two rows.
						if (counter.is_default == true)
							rowCommunalService = set.GetRowOrNew("MKDSERVICEINPUTS", "MKD_ID", houseId, "PROPERTY_ID", resourceId, "MKDSERVICEINPUTS_ISDEFAULT", true);
						else
							rowCommunalService = set.NewRow("MKDSERVICEINPUTS", "MKD_ID", houseId, "PROPERTY_ID", resourceId, "MKDSERVICEINPUTS_ISDEFAULT", false);
						if (!DBData.IsEmpty(isSet))
						{
							rowCommunalService["MKDACCOUNTINSTALLTYPE_ID"] = set.GetValue("MKDACCOUNTINSTALLTYPE", "MKDACCOUNTINSTALLTYPE_ID", "MKDACCOUNTINSTALLTYPE_NAME", g.rel["MKDACCOUNTINSTALLTYPE", isSet]);
						}
						// Meter type, unit and the commissioning and calibration dates are copied
						// only when availability is given.
						if (counter.availability != null)
						{
							if (counter.meter_type != null)
							{
								object meterType = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипПУ, counter.meter_type);
								rowCommunalService["MKDACCOUNTTYPE_ID"] = set.GetValue("MKDACCOUNTTYPE", "MKDACCOUNTTYPE_ID", "MKDACCOUNTTYPE_NAME", g.rel["MKDACCOUNTTYPE", meterType]);
							}
							if (counter.unit_of_measurement != null)
							{
								object meterUnit = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ЕдиницыИзмерения, counter.unit_of_measurement);
								rowCommunalService["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", meterUnit]);
							}
							rowCommunalService["MKDSERVICEINPUTS_DATEON"] = counter.commissioning_date;
							rowCommunalService["MKDSERVICEINPUTS_DATECHECK"] = counter.calibration_date;
						}
					}
					#endregion
					#region Договор управления
					// При наличии договора с УО, скачиваем его
					if (houseProfile.house_profile_data.management_contract != null)
					{
						var manageContract = houseProfile.house_profile_data.management_contract;
						// There is one management record per house, and its fields are overwritten
						// with the contract data on each import.
						DBSetExtension.DBRow rowManagerFirm = set.GetRowOrNew("MKDMANAGEFIRM", "MKD_ID", houseId);
						rowManagerFirm["MKDMANAGEFIRM_DATEMANAGESTART"] = manageContract.date_start;
						rowManagerFirm["MKDMANAGEFIRM_MANAGEBASETYPE"] = manageContract.management_reason;
						rowManagerFirm["MKDMANAGEFIRM_NAMEDOC"] = manageContract.confirm_method_document_name;
						rowManagerFirm["MKDMANAGEFIRM_DATEDOC"] = manageContract.confirm_method_document_date;
						rowManagerFirm["MKDMANAGEFIRM_NUMDOC"] = manageContract.confirm_method_document_number;
						rowManagerFirm["MKDMANAGEFIRM_DATEZAKLDOC"] = manageContract.management_contract_date;

						if (setting.GetFileData)
						{
							if (manageContract.management_contract_files != null)
							{
								// Contract files go into a folder derived from the house address.
								var pathManageDocCopy = filePathHelper.GetMKDManageDocCopyPath(address);
								api.DownloadFiles(manageContract.management_contract_files, pathManageDocCopy);
							}
						}
					}
					#endregion
					#region Коммунальные услуги
					for (int ic = 0; ic < houseProfile.house_profile_data.communal_services?.Length; ic++)
					{
						var service = houseProfile.house_profile_data.communal_services[ic];
						if (g.breaking)
							Debugger.Break();
						var rowType = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипРесурсаКУ, service.type);
						if (DBData.IsEmpty(rowType))
							continue;
						var typeId = set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", rowType]);
						// There is one MKDPUBSERVICE row per house and service. The volumes pass
						// further down writes into this same row.
						var rowHouseCommunalService = set.GetRowOrNew("MKDPUBSERVICE", "MKD_ID", houseId, "SERVICE_ID", typeId);
						rowHouseCommunalService["SERVICE_ID"] = typeId;
						// The mapped value resolves as follows. A missing or zero value becomes 2.
						// "Предоставляется", "Не предоставляется" and "Прекращено" become 1, 2 and
						// 3. Any other text is stored unchanged.
						object valueSubmitting = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ХарактерЗаполненияРесурсаКУ, service.filling_fact);
						if (DBData.IsEquals(valueSubmitting, 0) || valueSubmitting == null)
							valueSubmitting = 2;
						if (DBData.IsEquals(valueSubmitting, "Предоставляется"))
							valueSubmitting = 1;
						else if (DBData.IsEquals(valueSubmitting, "Не предоставляется"))
							valueSubmitting = 2;
						else if (DBData.IsEquals(valueSubmitting, "Прекращено"))
							valueSubmitting = 3;
						rowHouseCommunalService["MKDPUBSERVICE_SUBMITTING"] = valueSubmitting;
						if (service.service_method != null)
						{
							var methodType = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.СпособПоставкиРесурсаКУ, service.service_method);
							// The supply method text is matched directly against MANAGEBASETYPE
							// names.
							rowHouseCommunalService["MANAGEBASETYPE_ID"] = set.GetValue("MANAGEBASETYPE", "MANAGEBASETYPE_ID", "MANAGEBASETYPE_NAME", methodType);
						}
						rowHouseCommunalService["MKDPUBSERVICE_DIFFERENCETARIFS"] = service.tariff_description;
						rowHouseCommunalService["MKDPUBSERVICE_OVERUO"] = service.supplied_via_management_organization;
						rowHouseCommunalService["MKDPUBSERVICE_UOINN"] = service.provider_inn;
						rowHouseCommunalService["MKDPUBSERVICE_UONAME"] = service.provider_name;
						rowHouseCommunalService["MKDPUBSERVICE_UOADDITINFO"] = service.provider_additional_info;
						rowHouseCommunalService["MKDPUBSERVICE_DOCUMENTDATE"] = service.supply_contract_date;
						rowHouseCommunalService["MKDPUBSERVICE_DOCUMENTNUMBER"] = service.supply_contract_number;

						if (setting.GetFileData)
						{
							// The tariff file path needs the numeric service id. The download is
							// skipped when the service type did not resolve to one.
							if (service.tariff_description_file_id != null && !DBData.IsEmpty(typeId))
							{
								var pathTarifDescrip = filePathHelper.GetMKDCommunalServiceTarifDescriptionPath(address, Convert.ToInt32(typeId));
								api.DownloadFile(service.tariff_description_file_id.Value, pathTarifDescrip);
							}
						}

						// Tariffs of this service are replaced on each import: the old rows are
						// deleted and new ones are built from the API cost array.
						var rowsTarif = set.GetRows("MKDSERVICETARIF", "MKDPUBSERVICE_ID", rowHouseCommunalService["MKDPUBSERVICE_ID"]);
						rowsTarif.DeleteRows();
						set.AddRows(rowsTarif);
						for (int it = 0; it < service.costs?.Length; it++)
						{
							var costs = service.costs[it];
							var costsDate = costs.tariff_start_date;
							var rowTarif = set.NewRow("MKDSERVICETARIF", true);
							rowTarif["MKDPUBSERVICE_ID"] = rowHouseCommunalService["MKDPUBSERVICE_ID"];
							rowTarif["MKDSERVICETARIF_BEGINDATE"] = costsDate;
							rowTarif["MKDSERVICETARIF_TARIFCOST"] = costs.tariff;
							if (costs.unit_of_measurement != null)
							{
								var measure = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ЕдиницыИзмерения, costs.unit_of_measurement);
								rowTarif["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", measure]);
							}
						}
						rowHouseCommunalService["MKDPUBSERVICE_NPANUMBER"] = service.legal_act_of_tariff_number;
						rowHouseCommunalService["MKDPUBSERVICE_NPADATE"] = service.legal_act_of_tariff_date;
						rowHouseCommunalService["MKDPUBSERVICE_NPAORGANNAME"] = service.legal_act_of_tariff_org_name;

						rowHouseCommunalService["MKDPUBSERVICE_LIFENORM"] = service.consumption_norm;
						if (service.consumption_norm_unit_of_measurement != null)
						{
							var normMeasure = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ЕдиницыИзмерения, service.consumption_norm_unit_of_measurement);
							rowHouseCommunalService["UNIT_ID_LIFENORM"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", normMeasure]);
						}
						rowHouseCommunalService["MKDPUBSERVICE_LIFEADDIT"] = service.consumption_norm_additional_info;
						rowHouseCommunalService["MKDPUBSERVICE_GENERALNORM"] = service.consumption_norm_on_common_needs;
						// The unit of the common-needs norm is set only when the raw filling_fact
						// code is present and not 2. The norm value itself is copied either way.
						if (service.filling_fact != null && service.filling_fact != 2)
						{
							if (service.consumption_norm_on_common_needs_unit_of_measurement != null)
							{
								var commonNorm = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ЕдиницыИзмерения, service.consumption_norm_on_common_needs_unit_of_measurement);
								rowHouseCommunalService["UNIT_ID_GENERALNORM"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", commonNorm]);
							}
						}
						rowHouseCommunalService["MKDPUBSERVICE_GENERALADDIT"] = service.consumption_norm_on_common_needs_additional_info;

						// Normative acts are replaced the same way as the tariffs above, one new
						// row per act in the API array.
						var rowNpa = set.GetRows("MKDSERVICENPA", "MKDPUBSERVICE_ID", rowHouseCommunalService["MKDPUBSERVICE_ID"]);
						rowNpa.DeleteRows();
						set.AddRows(rowNpa);
						for (int inp = 0; inp < service.normative_acts?.Length; inp++)
						{
							var rowInpNew = set.NewRow("MKDSERVICENPA", true);
							var inp1 = service.normative_acts[inp];
							rowInpNew["MKDPUBSERVICE_ID"] = rowHouseCommunalService["MKDPUBSERVICE_ID"];
							rowInpNew["MKDSERVICENPA_NORMDATE"] = inp1.document_date;
							rowInpNew["MKDSERVICENPA_NORMNUMBER"] = inp1.document_number;
							rowInpNew["MKDSERVICENPA_NORMNAME"] = inp1.document_organization_name;
						}
					}
					#endregion
					#region Общие работы и услуги по дому
					// This records whether the house has a capital repair provider. No overhaul
					// block gives "Не заполнено", a block without a provider INN gives "Нет", and
					// one with an INN gives "Да".
					object valueGeneralRepairRes0 = "Не заполнено";
					if (houseProfile.house_profile_data.overhaul != null)
					{
						if (DBData.IsEmpty(houseProfile.house_profile_data.overhaul.provider_inn))
							valueGeneralRepairRes0 = "Нет";
						else
							valueGeneralRepairRes0 = "Да";
					}
					row["EXISTENCETYPE_ID_GENERALREPAIR"] = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID", "EXISTENCETYPE_NAME", g.rel["EXISTENCETYPE", valueGeneralRepairRes0]);
					var rowsGeneralservices = set.GetRowOrNew("MKDOVERHAUL", "MKD_ID", houseId);
					// Without a provider INN, the MKDOVERHAUL row is deleted, even one just
					// created by GetRowOrNew. The table then holds only houses that have a
					// provider.
					if (DBData.IsEmpty(houseProfile.house_profile_data.overhaul?.provider_inn))
					{
						rowsGeneralservices.Delete();
					}
					else
					{
						rowsGeneralservices["MKDOVERHAUL_OWNERINN"] = houseProfile.house_profile_data.overhaul.provider_inn;
						rowsGeneralservices["MKDOVERHAUL_OWNERNAME"] = houseProfile.house_profile_data.overhaul.provider_name;
						rowsGeneralservices["MKDOVERHAUL_DOCDATE"] = houseProfile.house_profile_data.overhaul.common_meeting_protocol_date;
						rowsGeneralservices["MKDOVERHAUL_DOCNUM"] = houseProfile.house_profile_data.overhaul.common_meeting_protocol_number;
						rowsGeneralservices["MKDOVERHAUL_VZNOS"] = houseProfile.house_profile_data.overhaul.payment_amount_for_1sm;
						rowsGeneralservices["MKDOVERHAUL_ADDITINFO"] = houseProfile.house_profile_data.overhaul.additional_info;
					}
					#endregion
					#region Протоколы
					// Наличие протоколов ОСС
					object valueProtocol0 = "Не заполнено";
					// The same three-state rule as for lifts, based on the common_meetings array.
					if (houseProfile.house_profile_data.common_meetings != null)
					{
						if (houseProfile.house_profile_data.common_meetings.Length > 0)
							valueProtocol0 = "Да";
						else
							valueProtocol0 = "Нет";
					}
					row["EXISTENCETYPE_ID_MEETING"] = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID", "EXISTENCETYPE_NAME", g.rel["EXISTENCETYPE", valueProtocol0]);
					// Protocol rows are rebuilt on each import. Both the row number and the
					// protocol file path use the 1-based API index.
					var rowsProtocol = set.GetRows("MKDMEETING", "MKD_ID", houseId);
					rowsProtocol.DeleteRows();
					set.AddRows(rowsProtocol);
					for (int ip = 0; ip < houseProfile.house_profile_data.common_meetings?.Length; ip++)
					{
						var protocol = houseProfile.house_profile_data.common_meetings[ip];
						var protocolDateString = protocol.protocol_date;
						var protocolNumber = protocol.protocol_number;
						var rowPro = set.NewRow("MKDMEETING", true);
						rowPro["MKD_ID"] = houseId;
						rowPro["MKDMEETING_DATE"] = protocolDateString;
						rowPro["MKDMEETING_NUMBER"] = protocolNumber;
						rowPro["MKDMEETING_ROWNUM"] = ip + 1;
						if (setting.GetFileData)
						{
							if (protocol.protocol_file_id != null)
							{
								var protocoLFileOutPutPath = filePathHelper.GetMKDProtocolPath(address, ip + 1);
								api.DownloadFile(protocol.protocol_file_id.Value, protocoLFileOutPutPath);
							}
						}
					}
					#endregion
					#region ОИ внутридомовых инженерных систем
					// Нет информации о данных в МКД
					object valueCommonProperty0 = "Не заполнено";
					// The same three-state rule again, this time based on the common_properties
					// array.
					if (houseProfile.house_profile_data.common_properties != null)
					{
						if (houseProfile.house_profile_data.common_properties.Length > 0)
							valueCommonProperty0 = "Да";
						else
							valueCommonProperty0 = "Нет";
					}
					row["EXISTENCETYPE_ID_COMMONPROPERTY"] = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID", "EXISTENCETYPE_NAME", g.rel["EXISTENCETYPE", valueCommonProperty0]);
					var rowsCommonArea = set.GetRows("MKDROOM", "MKD_ID", houseId);
					rowsCommonArea.DeleteRows();
					set.AddRows(rowsCommonArea);
					for (int iv = 0; iv < houseProfile.house_profile_data.common_properties?.Length; iv++)
					{
						var commonProperty = houseProfile.house_profile_data.common_properties[iv];
						var rowProperty = set.NewRow("MKDROOM", true);
						rowProperty["MKD_ID"] = houseId;
						rowProperty["MKDROOM_GENERALPROPNAME"] = commonProperty.name;
						rowProperty["MKDROOM_PROPPURPOSE"] = commonProperty.function;
						rowProperty["MKDROOM_PROPS"] = commonProperty.area;
						// A rent block marks the common property as leased and copies the lease
						// details. Without one, the lease flag is set to false.
						if (commonProperty.rent != null)
						{
							rowProperty["MKDROOM_ARENDA"] = true;
							rowProperty["MKDROOM_OWNERINN"] = commonProperty.rent.provider_inn;
							rowProperty["MKDROOM_OWNERNAME"] = commonProperty.rent.provider_name;
							rowProperty["MKDROOM_DOCDATE"] = commonProperty.rent.contract_date;
							rowProperty["MKDROOM_DOCNUMBER"] = commonProperty.rent.contract_number;
							rowProperty["MKDROOM_DOCBEGINDATE"] = commonProperty.rent.contract_start_date;
							rowProperty["MKDROOM_MONTHSUM"] = commonProperty.rent.cost_per_month;
							rowProperty["MKDROOM_PROTOCOLDATE"] = commonProperty.rent.common_meeting_protocol_date;
							rowProperty["MKDROOM_PROTOCOLNUMBER"] = commonProperty.rent.common_meeting_protocol_number;

						}
						else
						{
							rowProperty["MKDROOM_ARENDA"] = false;
						}
					}
					#endregion
					#region Выполнение работ по обслуживанию, сроку содержания и ремонту
					for (int ivs = 0; ivs < houseProfile.house_profile_data.services?.Length; ivs++)
					{
						var serv = houseProfile.house_profile_data.services[ivs];
						var typeService = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.РаботаУслуга, serv.name);
						var otherService = serv.name_other;
						// A service with no resolved type but a free-text "other" name is filed
						// under the type "Прочая работа (услуга)".
						if (string.IsNullOrEmpty(typeService) && !string.IsNullOrEmpty(otherService))
							typeService = "Прочая работа (услуга)";

						var completeType = set.GetValue("MKDCOMPLETEWORKTYPE", "MKDCOMPLETEWORKTYPE_ID", "MKDCOMPLETEWORKTYPE_NAME", g.rel["MKDCOMPLETEWORKTYPE", typeService]);
						DBSetExtension.DBRow rowSetCompleteWork;
						// When the resolved type id equals 14, the work name joins the key, so
						// several differently named works of that type can coexist for one house.
						// Any other type has at most one row per house.
						if (!DBData.IsEquals(completeType, 14))
							rowSetCompleteWork = set.GetRowOrNew("MKDCOMPLETEWORK", DBSetExtension.DBSelectMode.SkipUndeleted, "MKD_ID", houseId, "MKDCOMPLETEWORKTYPE_ID", completeType);
						else
							rowSetCompleteWork = set.GetRowOrNew("MKDCOMPLETEWORK", DBSetExtension.DBSelectMode.SkipUndeleted, "MKD_ID", houseId, "MKDCOMPLETEWORKTYPE_ID", 14, "MKDCOMPLETEWORK_WORKNAME", otherService);

						// Only the cost entry for the year in YearCompleteWork is used, and the
						// first matching entry wins. With no match, the plan cost is left unset.
						var cost = serv.costs?.FirstOrDefault(c => c.year == setting.YearCompleteWork);
						if (cost?.plan_cost_per_unit != null)
						{
							double? planValue = (double?)cost.plan_cost_per_unit.Value;
							// Costs are rounded to two decimals, so 1234.5678 becomes 1234.57.
							if (!DBData.IsEmpty(planValue))
								rowSetCompleteWork["MKDCOMPLETEWORK_PLANWORKCOST"] = Math.Round((double)DBData.Convert<double>(planValue), 2);
						}

						if (serv.report != null)
						{
							if (serv.report.fact_cost_per_unit != null)
							{
								double? factValue = (double?)serv.report.fact_cost_per_unit.Value;
								if (!DBData.IsEmpty(factValue))
									rowSetCompleteWork["MKDCOMPLETEWORK_FACTWORKCOST"] = Math.Round((double)DBData.Convert<double>(factValue), 2);
							}

							// Each reported volume becomes a sub-work row linked to the work row
							// through MKDCOMPLETEWORK_ID.
							for (int iwv = 0; iwv < serv.report.volumes?.Length; iwv++)
							{
								var workVolum = serv.report.volumes[iwv];
								var workName = workVolum.name;
								var periodic = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.Периодичность, workVolum.periodicity);
								var unit = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ЕдиницыИзмерения, workVolum.unit_of_measurement);

								double? workCost = null;
								if (workVolum.cost_per_unit != null)
								{
									// When the API gives no unit cost, workCost stays null and
									// null is written to MKDCOMPLETESUBWORK_UNITCOST.
									workCost = (double)workVolum.cost_per_unit.Value;
									if (!DBData.IsEmpty(workCost))
										workCost = Math.Round((double)DBData.Convert<double>(workCost), 2);
								}

								var rowWV = set.NewRow("MKDCOMPLETESUBWORK", "MKDCOMPLETEWORK_ID", rowSetCompleteWork["MKDCOMPLETEWORK_ID"]);
								rowWV["MKDCOMPLETESUBWORK_WORKNAME"] = workName;
								rowWV["MKDCOMPLETESUBWORK_PERIODIC"] = periodic;
								if (!DBData.IsEmpty(unit))
								{
									rowWV["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", unit]);
								}
								rowWV["MKDCOMPLETESUBWORK_UNITCOST"] = workCost;
							}
						}
					}
					#endregion
					// Объемы коммунальных услуг
					for (int iv = 0; iv < houseProfile.house_profile_data.communal_services?.Length; iv++)
					{
						// A second pass over the same communal services, touching only those with
						// a volumes report. It runs after the first pass, so the row for each
						// house and service normally exists already.
						var service = houseProfile.house_profile_data.communal_services[iv];
						if (service.volumes_report != null)
						{
							if (g.breaking)
								Debugger.Break();
							var typeResource = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ТипРесурсаКУ, service.type);
							if (DBData.IsEmpty(typeResource))
								continue;
							object typeId = set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", typeResource]);
							// The key is the same as in the first pass, MKD_ID plus SERVICE_ID, so
							// tariffs, norms and volumes all end up in one row.
							var rowVolume = set.GetRowOrNew("MKDPUBSERVICE", "MKD_ID", houseId, "SERVICE_ID", typeId);
							if (service.volumes_report.unit_of_measurement != null)
							{
								var unit = ReformaGkhApi.ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(ReformaGkhApi.RelatonType.ЕдиницыИзмерения, service.volumes_report.unit_of_measurement);
								rowVolume["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", unit]);
							}
							rowVolume["MKDPUBSERVICE_CREDITPOTR"] = service.volumes_report.accrued_consumer;
							rowVolume["MKDPUBSERVICE_GENERPOTR"] = service.volumes_report.total_volume;
							rowVolume["MKDPUBSERVICE_DEBITPOTR"] = service.volumes_report.paid_by_consumers_amount;
							rowVolume["MKDPUBSERVICE_DEBTPOTR"] = service.volumes_report.consumer_arrears;
							rowVolume["MKDPUBSERVICE_CREDITPROVID"] = service.volumes_report.cash_to_provider_payment;
							rowVolume["MKDPUBSERVICE_DEBITPROV"] = service.volumes_report.paid_to_supplier_amount;
							rowVolume["MKDPUBSERVICE_DEBTPROV"] = service.volumes_report.arrear_to_supplier_amount;
							rowVolume["MKDPUBSERVICE_PENALTY"] = service.volumes_report.total_penalties;
						}
					}

					#region Отчетные данные
					if (houseProfile.house_profile_data.report != null)
					{
						// All finance fields go to one MKDFINANCE row per house, which is fetched
						// or created only when the profile has a report. Each of the four
						// sub-blocks below is copied only when present.
						var rowFinance = set.GetRowOrNew("MKDFINANCE", "MKD_ID", houseId);
						#region Общее
						if (houseProfile.house_profile_data.report.common != null)
						{
							var common = houseProfile.house_profile_data.report.common;
							// Balances at the start and end of the period, plus charges and
							// receipts, for all services of the house together.
							rowFinance["MKDFINANCE_STARTAVANS"] = common.cash_balance_beginning_period_consumers_overpayment;
							rowFinance["MKDFINANCE_STARTOSTATOK"] = common.cash_balance_beginning_period;
							rowFinance["MKDFINANCE_STARTDEBTPOTR"] = common.cash_balance_beginning_period_consumers_arrears;
							rowFinance["MKDFINANCE_NACHALL"] = common.charged_for_services;
							rowFinance["MKDFINANCE_NACHHOME"] = common.charged_for_maintenance_of_house;
							rowFinance["MKDFINANCE_NACHTR"] = common.charged_for_maintenance_work;
							rowFinance["MKDFINANCE_NACHMANAGE"] = common.charged_for_management_service;
							rowFinance["MKDFINANCE_POLALL"] = common.received_cash;
							rowFinance["MKDFINANCE_POLMONEY"] = common.received_cash_from_owners;
							rowFinance["MKDFINANCE_POLVZNOS"] = common.received_target_payment_from_owners;
							rowFinance["MKDFINANCE_POLSUBSID"] = common.received_subsidies;
							rowFinance["MKDFINANCE_POLPROPERTY"] = common.received_from_use_of_common_property;
							rowFinance["MKDFINANCE_POLOTHER"] = common.received_from_other;
							rowFinance["MKDFINANCE_ALLWITHOSTAT"] = common.cash_total;
							rowFinance["MKDFINANCE_ENDAVANS"] = common.cash_balance_ending_period_consumers_overpayment;
							rowFinance["MKDFINANCE_ENDPEREHOD"] = common.cash_balance_ending_period;
							rowFinance["MKDFINANCE_ENDDEBT"] = common.cash_balance_ending_period_consumers_arrears;
						}

						#endregion
						#region По коммунальным услугам
						if (houseProfile.house_profile_data.report.communal_service != null)
						{
							var communal = houseProfile.house_profile_data.report.communal_service;
							// The K-prefixed columns hold the same kind of balances and claim
							// figures for communal services only.
							rowFinance["MKDFINANCE_KSTARTAVANS"] = communal.balance_beginning_period_consumers_overpayment;
							rowFinance["MKDFINANCE_KSTARTOSTATOK"] = communal.balance_beginning_period;
							rowFinance["MKDFINANCE_KSTARTDEBTPOTR"] = communal.balance_beginning_period_consumers_arrears;
							rowFinance["MKDFINANCE_KENDAVANS"] = communal.balance_ending_period_consumers_overpayment;
							rowFinance["MKDFINANCE_KENDPEREHOD"] = communal.balance_ending_period;
							rowFinance["MKDFINANCE_KENDDEBT"] = communal.balance_ending_period_consumers_arrears;
							rowFinance["MKDFINANCE_KCLAIMCOUNT"] = communal.claims_received_count;
							rowFinance["MKDFINANCE_KCOMPCLAIMCOUNT"] = communal.claims_satisfied_count;
							rowFinance["MKDFINANCE_KCOMPDISCLAIMCOUNT"] = communal.claims_denied_count;
							rowFinance["MKDFINANCE_KRECALCSUM"] = communal.produced_recalculation_amount;
						}
						#endregion
						#region Претензионная
						//2014 приказ. Count claims to consumer
						if (houseProfile.house_profile_data.report.claims_to_consumers != null)
						{
							// Claims and lawsuits the organization sent to consumers, and the
							// money received from them.
							var claimsForConsumer = houseProfile.house_profile_data.report.claims_to_consumers;
							rowFinance["MKDFINANCE_DIRECTCLAIMCOUNT"] = claimsForConsumer.sent_claims_count;
							rowFinance["MKDFINANCE_DIRECTISKCOUNT"] = claimsForConsumer.filed_actions_count;
							rowFinance["MKDFINANCE_FINCLAIMSUM"] = claimsForConsumer.received_cash_amount;
						}
						//    992 приказ. Претензионная работа с собственниками помещений
						if (houseProfile.house_profile_data.report.house_report_quality_of_work_claims != null)
						{
							// Claims received from owners about work quality, and the resulting
							// recalculation amount.
							var claimsFromConsumer = houseProfile.house_profile_data.report.house_report_quality_of_work_claims;
							rowFinance["MKDFINANCE_CLAIMCOUNT"] = claimsFromConsumer.claims_received_count;
							rowFinance["MKDFINANCE_COMPCLAIMCOUNT"] = claimsFromConsumer.claims_satisfied_count;
							rowFinance["MKDFINANCE_COMPDISCLAIMCOUNT"] = claimsFromConsumer.claims_denied_count;
							rowFinance["MKDFINANCE_RECALCSUM"] = claimsFromConsumer.produced_recalculation_amount;
						}
						#endregion
					}
					#endregion
					#endregion
				}
				#endregion
			}
			#endregion

			// Save is called once, after every house has been processed. An exception anywhere
			// above skips it.
			Save();
		}
	}

}
