/*
 * Maps a web portal's form and JSON data to and from typed house-profile objects, in both
 * directions. One lazily created HttpHelper carries every request for an instance, from the login
 * in Authorize through the house list, profile download and save calls. GetNotManageHouseList
 * resolves an organization by INN and returns its houses. GetNotManageHouseProfile then uses a
 * returned HouseData to find the reporting-period profile and fill a response section by section.
 * SaveNotManageHouse sends an edited profile back as form posts and passes server error messages
 * to OnLog. Codes translates the site's dictionary identifiers to API codes and back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ReformaGkhApi.ReformaGkhService;
using Json;

namespace ReformaGkhApi.HttpHelpers
{
	/// <summary>
	/// Holds one HttpHelper for the instance's lifetime, so the login made in Authorize and every
	/// later fetch or post go through the same helper object.
	/// </summary>
	internal class ReformaHttpHelper
	{
		/// <summary>
		/// One row of a code table: the identifier the site uses, the matching API code and a
		/// readable label. A null ApiCode marks the row the site uses for an unfilled value.
		/// </summary>
		private class ReformaCode
		{
			public int? SiteCode { get; set; }
			public int? ApiCode { get; set; }
			public string Description { get; set; }
		}

		/// <summary>
		/// Keys into Codes. Each key names one dictionary table and is passed as the reference
		/// argument of GetApiCode and GetSiteCode.
		/// </summary>
		public const string CommunalResourceTypeRef = "c.d988_house_metering_devices.communal_resource_type_id";
		public const string UnitRef = "c.d988_house_metering_devices.unit_of_measurement_id";
		public const string FillingFactRef = "c.the_fact_of";
		public const string PeriodicityRef = "c.d988_house_report_maintenance_works.periodicity";
		public const string ServiceNameRef = "c.d988_house_services.name_id";
		public const string CommunalServiceRef = "c.d988_house_communal_services.service_method_id";

		/// <summary>
		/// Starts with an empty handler, so PrintErrors can raise it even when no subscriber is
		/// attached.
		/// </summary>
		public event Action<string> OnLog = s => { };

		/// <summary>
		/// Set to true by Authorize once the login post returns; the response content is not
		/// inspected first.
		/// </summary>
		public bool Authorized = false;

		/// <summary>
		/// Maps each reference key to its code table. The constructor fills all six tables and
		/// nothing changes them afterwards, so lookups only read.
		/// </summary>
		private Dictionary<string, ReformaCode[]> Codes = null;


		public ReformaHttpHelper()
		{
			// Builds the six lookup tables. In each table SiteCode values are distinct, and
			// exactly one row has a null ApiCode. That row is what GetSiteCode returns for a null
			// API value, and its site code is what GetApiCode turns back into null.
			Codes = new Dictionary<string, ReformaCode[]>();
			// For example, site code 286 becomes API code 1 on download. An API value of null
			// becomes site code 549 on upload, because 549 is this table's only row with a null
			// ApiCode.
			Codes.Add(CommunalResourceTypeRef, new[] {
				new ReformaCode(){ ApiCode = 1, SiteCode = 286, Description = "Холодное водоснабжение"},
				new ReformaCode(){ ApiCode = 2, SiteCode = 287, Description = "Горячее водоснабжение"},
				new ReformaCode(){ ApiCode = 3, SiteCode = 288, Description = "Водоотведение"},
				new ReformaCode(){ ApiCode = 4, SiteCode = 289, Description = "Электроснабжение"},
				new ReformaCode(){ ApiCode = 5, SiteCode = 290, Description = "Отопление"},
				new ReformaCode(){ ApiCode = 6, SiteCode = 291, Description = "Газоснабжение"},
				new ReformaCode(){ ApiCode = null, SiteCode = 549, Description = "Не заполнено"},
				new ReformaCode(){ ApiCode = 7, SiteCode = 618, Description = "Холодная вода для нужд ГВС"},
				new ReformaCode(){ ApiCode = 8, SiteCode = 619, Description = "Тепловая энергия для подогрева холодной воды для нужд ГВС"},
				new ReformaCode(){ ApiCode = 9, SiteCode = 620, Description = "Газоснабжение для подогрева холодной воды для нужд ГВС"},
				new ReformaCode(){ ApiCode = 10, SiteCode = 647, Description = "Компонент на тепловую энергию для ГВС"},
				new ReformaCode(){ ApiCode = 11, SiteCode = 1015, Description = "Обращение с твердыми коммунальными отходами"},
				new ReformaCode(){ ApiCode = 12, SiteCode = 1135, Description = "Компонент на теплоноситель для ГВС"}
			});
			// Site codes here are not contiguous (317 is absent, and 551 is the unfilled row), so
			// API codes 17 and up do not equal site code minus 300. The mapping has to go through
			// the table.
			Codes.Add(UnitRef, new[] {
				new ReformaCode(){ ApiCode = 1, SiteCode = 301, Description = "кв.м"},
				new ReformaCode(){ ApiCode = 2, SiteCode = 302, Description = "пог.м."},
				new ReformaCode(){ ApiCode = 3, SiteCode = 303, Description = "шт."},
				new ReformaCode(){ ApiCode = 4, SiteCode = 304, Description = "куб.м"},
				new ReformaCode(){ ApiCode = 5, SiteCode = 305, Description = "Гкал"},
				new ReformaCode(){ ApiCode = 6, SiteCode = 306, Description = "Гкал/кв.м"},
				new ReformaCode(){ ApiCode = 7, SiteCode = 307, Description = "Гкал/час"},
				new ReformaCode(){ ApiCode = 8, SiteCode = 308, Description = "Гкал*час/кв.м"},
				new ReformaCode(){ ApiCode = 9, SiteCode = 309, Description = "Гкал/год"},
				new ReformaCode(){ ApiCode = 10, SiteCode = 310, Description = "чел."},
				new ReformaCode(){ ApiCode = 11, SiteCode = 311, Description = "ед."},
				new ReformaCode(){ ApiCode = 12, SiteCode = 312, Description = "руб."},
				new ReformaCode(){ ApiCode = 13, SiteCode = 313, Description = "%"},
				new ReformaCode(){ ApiCode = 14, SiteCode = 314, Description = "°С*сут"},
				new ReformaCode(){ ApiCode = 15, SiteCode = 315, Description = "км"},
				new ReformaCode(){ ApiCode = 16, SiteCode = 316, Description = "куб.м/сут."},
				new ReformaCode(){ ApiCode = 17, SiteCode = 318, Description = "куб.м/квартира"},
				new ReformaCode(){ ApiCode = 18, SiteCode = 319, Description = "куб.м/чел.в мес."},
				new ReformaCode(){ ApiCode = 19, SiteCode = 320, Description = "Вт/куб.м"},
				new ReformaCode(){ ApiCode = 20, SiteCode = 321, Description = "кВт"},
				new ReformaCode(){ ApiCode = 21, SiteCode = 322, Description = "кВА"},
				new ReformaCode(){ ApiCode = 22, SiteCode = 323, Description = "Вт/(куб.м*°С)"},
				new ReformaCode(){ ApiCode = 23, SiteCode = 324, Description = "час"},
				new ReformaCode(){ ApiCode = 24, SiteCode = 325, Description = "дн."},
				new ReformaCode(){ ApiCode = 25, SiteCode = 326, Description = "тыс.руб."},
				new ReformaCode(){ ApiCode = 26, SiteCode = 327, Description = "м"},
				new ReformaCode(){ ApiCode = 27, SiteCode = 328, Description = "кг"},
				new ReformaCode(){ ApiCode = 28, SiteCode = 329, Description = "кг/куб.м"},
				new ReformaCode(){ ApiCode = 29, SiteCode = 330, Description = "мВт"},
				new ReformaCode(){ ApiCode = 30, SiteCode = 331, Description = "кВт/куб.м"},
				new ReformaCode(){ ApiCode = 31, SiteCode = 332, Description = "кВт/ч"},
				new ReformaCode(){ ApiCode = 32, SiteCode = 333, Description = "кВт*ч"},
				new ReformaCode(){ ApiCode = null, SiteCode = 551, Description = "Не заполнено"},
				new ReformaCode(){ ApiCode = 33, SiteCode = 585, Description = "руб/куб.м"},
				new ReformaCode(){ ApiCode = 34, SiteCode = 586, Description = "куб.м/кв.м"},
				new ReformaCode(){ ApiCode = 35, SiteCode = 587, Description = "кВт.ч/кв.м"},
				new ReformaCode(){ ApiCode = 36, SiteCode = 588, Description = "руб./Гкал"},
				new ReformaCode(){ ApiCode = 37, SiteCode = 589, Description = "руб./кВт.ч"},
				new ReformaCode(){ ApiCode = 38, SiteCode = 614, Description = "Гкал/чел."},
				new ReformaCode(){ ApiCode = 39, SiteCode = 615, Description = "Гкал/куб.м"},
				new ReformaCode(){ ApiCode = 40, SiteCode = 616, Description = "кВт/чел."},
				new ReformaCode(){ ApiCode = 41, SiteCode = 617, Description = "кВт*ч/чел.в мес."},
				new ReformaCode(){ ApiCode = 42, SiteCode = 621, Description = "руб./1000куб.м."},
				new ReformaCode(){ ApiCode = 43, SiteCode = 622, Description = "куб.м/кв.м общ. имущества в мес."},
				new ReformaCode(){ ApiCode = 44, SiteCode = 623, Description = "кВт*ч/кв.м общ. имущества в мес."},
				new ReformaCode(){ ApiCode = 45, SiteCode = 630, Description = "кВт/кв.м"},
				new ReformaCode(){ ApiCode = 46, SiteCode = 631, Description = "Гкал/кв.м в мес."},
				new ReformaCode(){ ApiCode = 47, SiteCode = 696, Description = "Гкал/кв.м. в год"},
				new ReformaCode(){ ApiCode = 48, SiteCode = 841, Description = "руб./чел. в мес."},
				new ReformaCode(){ ApiCode = 49, SiteCode = 849, Description = "руб./кв.м"},
				new ReformaCode(){ ApiCode = 50, SiteCode = 880, Description = "руб./кг"},
				new ReformaCode(){ ApiCode = 51, SiteCode = 1018, Description = "1 пролёт"},
				new ReformaCode(){ ApiCode = 52, SiteCode = 1019, Description = "10 погонных метров"},
				new ReformaCode(){ ApiCode = 53, SiteCode = 1020, Description = "10 шт."},
				new ReformaCode(){ ApiCode = 54, SiteCode = 1021, Description = "100 кв.м."},
				new ReformaCode(){ ApiCode = 55, SiteCode = 1022, Description = "100 куб.м."},
				new ReformaCode(){ ApiCode = 56, SiteCode = 1023, Description = "100 погонных метров"},
				new ReformaCode(){ ApiCode = 57, SiteCode = 1024, Description = "100 шт."},
				new ReformaCode(){ ApiCode = 58, SiteCode = 1025, Description = "1000 кв.м."},
				new ReformaCode(){ ApiCode = 59, SiteCode = 1026, Description = "1 м фальца"},
				new ReformaCode(){ ApiCode = 60, SiteCode = 1126, Description = "Квартира"},
				new ReformaCode(){ ApiCode = 61, SiteCode = 1144, Description = "руб/ч"},
				new ReformaCode(){ ApiCode = 62, SiteCode = 1145, Description = "руб/шт"},
				new ReformaCode(){ ApiCode = 63, SiteCode = 1179, Description = "Комплекс работ/мес."},
				new ReformaCode(){ ApiCode = 64, SiteCode = 1180, Description = "кв.м./мес."},
				new ReformaCode(){ ApiCode = 65, SiteCode = 1181, Description = "погонный метр/мес."},
				new ReformaCode(){ ApiCode = 66, SiteCode = 1182, Description = "шт./мес."},
				new ReformaCode(){ ApiCode = 67, SiteCode = 1183, Description = "этаж/мес."},
				new ReformaCode(){ ApiCode = 68, SiteCode = 1184, Description = "куб.м/мес."},
				new ReformaCode(){ ApiCode = 69, SiteCode = 1185, Description = "1000 куб.м."}
			});
			// On download, site code 645 maps to API code 3 and 468 maps to null. On upload, a
			// null filling fact is sent as 468.
			Codes.Add(FillingFactRef, new[] {
				new ReformaCode(){ ApiCode = 1, SiteCode = 466, Description = "Предоставляется"},
				new ReformaCode(){ ApiCode = 2, SiteCode = 467, Description = "Не предоставляется"},
				new ReformaCode(){ ApiCode = null, SiteCode = 468, Description = "Не заполнено"},
				new ReformaCode(){ ApiCode = 3, SiteCode = 645, Description = "Прекращено"}
			});
			// This table translates each report volume's periodicity in both directions
			// (FillHouseReportService and ConvertToHouseReportServicePostData).
			Codes.Add(PeriodicityRef, new[] {
				new ReformaCode(){ ApiCode = 1, SiteCode = 412, Description = "Ежедневно"},
				new ReformaCode(){ ApiCode = 2, SiteCode = 413, Description = "Еженедельно"},
				new ReformaCode(){ ApiCode = 3, SiteCode = 414, Description = "Ежемесячно"},
				new ReformaCode(){ ApiCode = 4, SiteCode = 415, Description = "Ежеквартально"},
				new ReformaCode(){ ApiCode = 5, SiteCode = 416, Description = "Ежегодно"},
				new ReformaCode(){ ApiCode = 6, SiteCode = 417, Description = "Один раз в сутки"},
				new ReformaCode(){ ApiCode = 7, SiteCode = 418, Description = "Два и более раз в сутки"},
				new ReformaCode(){ ApiCode = 8, SiteCode = 419, Description = "Один раз в неделю"},
				new ReformaCode(){ ApiCode = 9, SiteCode = 420, Description = "Два и более раз в неделю"},
				new ReformaCode(){ ApiCode = 10, SiteCode = 421, Description = "Один раз в месяц"},
				new ReformaCode(){ ApiCode = 11, SiteCode = 422, Description = "Два и более раз в месяц"},
				new ReformaCode(){ ApiCode = 12, SiteCode = 423, Description = "Один раз в квартал"},
				new ReformaCode(){ ApiCode = 13, SiteCode = 424, Description = "Два и более раз в квартал"},
				new ReformaCode(){ ApiCode = 14, SiteCode = 425, Description = "Один раз в год"},
				new ReformaCode(){ ApiCode = 15, SiteCode = 426, Description = "Два и более раз в год"},
				new ReformaCode(){ ApiCode = 16, SiteCode = 427, Description = "Один раз в сутки, при отрицательной температуре"},
				new ReformaCode(){ ApiCode = 17, SiteCode = 428, Description = "Два и более раз в сутки, при отрицательной температуре"},
				new ReformaCode(){ ApiCode = 18, SiteCode = 429, Description = "Один раз в неделю, при отрицательной температуре"},
				new ReformaCode(){ ApiCode = 19, SiteCode = 430, Description = "Два и более раз в неделю, при отрицательной температуре"},
				new ReformaCode(){ ApiCode = 20, SiteCode = 431, Description = "Один раз в сутки, при снегопаде"},
				new ReformaCode(){ ApiCode = 21, SiteCode = 432, Description = "Два и более раз в сутки, при снегопаде"},
				new ReformaCode(){ ApiCode = 22, SiteCode = 433, Description = "Один раз в неделю, при снегопаде"},
				new ReformaCode(){ ApiCode = 23, SiteCode = 434, Description = "Два и более раз в неделю, при снегопаде"},
				new ReformaCode(){ ApiCode = 24, SiteCode = 435, Description = "При проведении капитального ремонта"},
				new ReformaCode(){ ApiCode = 25, SiteCode = 436, Description = "При проведении текущего ремонта"},
				new ReformaCode(){ ApiCode = 26, SiteCode = 437, Description = "При подготовке к зиме"},
				new ReformaCode(){ ApiCode = 27, SiteCode = 438, Description = "По мере необходимости"},
				new ReformaCode(){ ApiCode = 28, SiteCode = 439, Description = "По графику"},
				new ReformaCode(){ ApiCode = 29, SiteCode = 440, Description = "По мере выявления"},
				new ReformaCode(){ ApiCode = null, SiteCode = 555, Description = "Не заполнено"},
				new ReformaCode(){ ApiCode = 30, SiteCode = 633, Description = "Ежедневно, кроме выходных и праздничных дней"},
				new ReformaCode(){ ApiCode = 31, SiteCode = 634, Description = "Ежедневно, кроме воскресных и праздничных дней"},
				new ReformaCode(){ ApiCode = 32, SiteCode = 635, Description = "Не реже одного раза в три дня"},
				new ReformaCode(){ ApiCode = 33, SiteCode = 636, Description = "Постоянно при подготовке к отопительному сезону"},
				new ReformaCode(){ ApiCode = 34, SiteCode = 637, Description = "После отопительного сезона"},
				new ReformaCode(){ ApiCode = 35, SiteCode = 638, Description = "Один раз в месяц (с ноября по апрель)"},
				new ReformaCode(){ ApiCode = 36, SiteCode = 639, Description = "Иная"}
			});
			// API code 14 is the "other work (service)" row. Code elsewhere treats that value
			// specially and matches such services by name_other as well, because several services
			// can share this name code.
			Codes.Add(ServiceNameRef, new[] {
				new ReformaCode(){ ApiCode = 1, SiteCode = 396, Description = "Работы (услуги) по управлению многоквартирным домом" },
				new ReformaCode(){ ApiCode = 2, SiteCode = 397, Description = "Работы по содержанию помещений, входящих в состав общего имущества в многоквартирном доме" },
				new ReformaCode(){ ApiCode = 3, SiteCode = 398, Description = "Работы по обеспечению вывоза бытовых отходов" },
				new ReformaCode(){ ApiCode = 4, SiteCode = 399, Description = "Работы по содержанию и ремонту конструктивных элементов (несущих конструкций и ненесущих конструкций) многоквартирных домов" },
				new ReformaCode(){ ApiCode = 5, SiteCode = 400, Description = "Работы по содержанию и ремонту оборудования и систем инженерно-технического обеспечения, входящих в состав общего имущества в многоквартирном доме" },
				new ReformaCode(){ ApiCode = 6, SiteCode = 401, Description = "Работы по содержанию и ремонту мусоропроводов в многоквартирном доме" },
				new ReformaCode(){ ApiCode = 7, SiteCode = 402, Description = "Работы по содержанию и ремонту лифта (лифтов) в многоквартирном доме" },
				new ReformaCode(){ ApiCode = 8, SiteCode = 403, Description = "Работы по обеспечению требований пожарной безопасности" },
				new ReformaCode(){ ApiCode = 9, SiteCode = 404, Description = "Работы по содержанию и ремонту систем дымоудаления и вентиляции" },
				new ReformaCode(){ ApiCode = 10, SiteCode = 405, Description = "Работы по содержанию и ремонту систем внутридомового газового оборудования" },
				new ReformaCode(){ ApiCode = 11, SiteCode = 406, Description = "Обеспечение устранения аварий на внутридомовых инженерных системах в многоквартирном доме" },
				new ReformaCode(){ ApiCode = 12, SiteCode = 407, Description = "Проведение дератизации и дезинсекции помещений, входящих в состав общего имущества в многоквартирном доме" },
				new ReformaCode(){ ApiCode = 13, SiteCode = 408, Description = "Работы по содержанию земельного участка с элементами озеленения и благоустройства, иными объектами, предназначенными для обслуживания и эксплуатации многоквартирного дома" },
				new ReformaCode(){ ApiCode = 14, SiteCode = 410, Description = "Прочая работа (услуга)" },
				new ReformaCode(){ ApiCode = null, SiteCode = 554, Description = "Не заполнено"}
			});
			// Used only for the communal service's serviceMethod field, in both directions.
			Codes.Add(CommunalServiceRef, new[] {
				new ReformaCode(){ ApiCode = 1, SiteCode = 442, Description = "Предоставляется через договор управления" },
				new ReformaCode(){ ApiCode = 2, SiteCode = 443, Description = "Предоставляется через договор с ТСЖ или ЖСК" },
				new ReformaCode(){ ApiCode = 3, SiteCode = 444, Description = "Предоставляется через прямые договоры с собственниками" },
				new ReformaCode(){ ApiCode = null, SiteCode = 556, Description = "Не заполнено"}
			});
		}




		/// <summary>
		/// Входит на сервер Реформы ЖКХ
		/// </summary>
		/// <param name="login">Логин пользователя</param>
		/// <param name="password">Пароль пользователя</param>
		public void Authorize(string login, string password)
		{
			// Form field names that the login post sends; the password is sent as the credential
			// field.
			var loginData = new Dictionary<string, string>() { { "identity", login }, { "credential", password } };

			var siteUri = "https://ais.reformagkh.ru";

			// Loads the site root before posting the login. The page content is discarded, so only
			// the request itself matters, made through the same helper that sends the login.
			HttpHelper.DoGet(siteUri);

			var loginUri = "https://ais.reformagkh.ru/user/login";

			// Posts the credentials through the same helper instance that every later request
			// uses.
			HttpHelper.DoPost(loginUri, loginData);

			// Set without checking the login response, so true here only means both requests
			// completed without throwing.
			Authorized = true;
		}






		/// <summary>
		/// Backing field for the lazy property below. SaveNotManageHouse reads this field directly,
		/// which relies on GetHouseProfile having already gone through the property.
		/// </summary>
		private HttpHelper httpHelper = null;
		/// <summary>
		/// Creates the helper on first access and returns that same instance on every later access,
		/// which keeps one helper per ReformaHttpHelper.
		/// </summary>
		private HttpHelper HttpHelper { get { if (httpHelper == null) httpHelper = new HttpHelper(); return httpHelper; } }




		/// <summary>
		/// Запрашивает список домов упрвляемых ОПУ
		/// </summary>
		/// <param name="inn">ИНН ОРУ</param>
		public HouseData[] GetNotManageHouseList(string inn)
		{
			// Looks up the organization by exact INN string match in the downloaded registry. The
			// result is null when no entry matches.
			var org = GetOrganizationData(inn);

			// A missing organization ends the call with an exception instead of returning an empty
			// house list.
			if (org == null)
				throw new Exception($"Организация с ИНН: {inn} не найдена");

			// The registry's organization id, as a string, is the key that management-history rows
			// are filtered by.
			var orgId = Convert.ToString(org["id"]);

			// Gets the raw management-history rows for this organization; an empty array gives an
			// empty result.
			var houseDataRaw = GetHouseDataSource(orgId);

			// Converts each row independently; the result keeps the order of the filtered rows.
			return houseDataRaw.Select(h => ConvertHouseData(h)).ToArray();
		}

		/// <summary>
		/// Builds the minimal HouseData that the later calls need. house_id goes into every profile
		/// and report address, and houseguid is used by GetHouseProfile to list the house's
		/// reporting-period profiles.
		/// </summary>
		private HouseData ConvertHouseData(Dictionary<string, object> h)
		{
			// The row's address text is stored as street_formal_name and its id as houseguid. A
			// missing key throws, and a null value converts to 0 or null through Convert.
			var result = new HouseData()
			{
				house_id = Convert.ToInt32(h["houseId"]),
				full_address = new FullAddress()
				{
					street_formal_name = Convert.ToString(h["address"]),
					houseguid = Convert.ToString(h["id"])
				}
			};

			return result;
		}





		/// <summary>
		/// Запрашивает исходные данные дома
		/// </summary>
		/// <param name="orgId">ID ОРУ</param>
		private Dictionary<string, object>[] GetHouseDataSource(string orgId)
		{
			// Requests up to 10000 history rows in one page. Rows beyond that limit are never seen
			// by this method.
			var housesData = Json.JsonParser.FromJson(
				HttpHelper.DoGet(
					"https://ais.reformagkh.ru/management-history/history?page=1&start=0&limit=10000"));

			// Compares ids as strings, so a numeric JSON id 42 matches the organization id "42"
			// produced by Convert.ToString.
			var result = ((IList<object>)housesData["data"]).Cast<Dictionary<string, object>>()
				.Where(d => Convert.ToString(d["managementOrganizationsId"]) == orgId)
				.ToArray();

			return result;
		}





		/// <summary>
		/// Запрашивает данные о ОРУ
		/// </summary>
		/// <param name="inn">ИНН ОРУ</param>
		private IDictionary<string, object> GetOrganizationData(string inn)
		{
			// Fetches a single page of at most 1000 organizations; an organization beyond that
			// page yields null.
			var housesData = Json.JsonParser.FromJson(
					 HttpHelper.DoGet(
							 "https://ais.reformagkh.ru/d988/organization/registry?page=1&start=0&limit=1000"));

			// Returns the first entry whose INN, converted to a string, equals the argument
			// exactly. There is no trimming or case folding.
			var result = ((IList<object>)housesData["organizations"]).Cast<IDictionary<string, object>>()
				.FirstOrDefault(d => Convert.ToString(d["inn"]) == inn);

			return result;
		}




		/// <summary>
		/// Загружает дом по отчетному периоду и ID дома ОРСД
		/// </summary>
		/// <param name="reportingPeriod">Отчетный период</param>
		/// <param name="houseProfile">ID дома в ОРСД</param>
		/// <param name="inn">ИНН ОРУ</param>
		public GetHouseProfile988Response GetNotManageHouseProfile(
			ReportingPeriod reportingPeriod,
			HouseData houseProfile,
			string inn)
		{
			// Finds the profile record for this house and reporting period. Its id selects the
			// profile in every URL below.
			var profile = GetHouseProfile(reportingPeriod, houseProfile);

			// Without a matching reporting period no section can be fetched, so the whole download
			// stops with an exception.
			if (profile == null)
				throw new Exception("Ошибка: не найден период отчетности");

			// Every later URL embeds both house_id and this profile id.
			var profileDataId = Convert.ToString(profile["id"]);

			// Starts a fresh response. last_update is the local time of the download, and the
			// house identity is copied from the caller's HouseData.
			var response = new GetHouseProfile988Response()
			{
				files_info = new FileInfo[0],
				house_id = houseProfile.house_id,
				full_address = houseProfile.full_address,
				house_profile_data = new HouseProfileData988(),
				inn = inn,
				last_update = DateTime.Now,
				stage = 1
			};
			// report is created before any Fill*Report method runs, because those methods assign
			// into houseData.report without checking it for null.
			var houseData = response.house_profile_data;
			houseData.report = new HouseReport();

			var uri = $"https://ais.reformagkh.ru/d988/mkd-passport/overview/{houseProfile.house_id}/{profileDataId}";
			var housePassport = GetHouseDataRawPart(uri);

			uri = $"https://ais.reformagkh.ru/d988/mkd/management/{houseProfile.house_id}/{profileDataId}";
			var managementInfo = GetHouseDataRawPart(uri);
			// The management section must exist in the downloaded data. FillHouseManagement
			// indexes fixed keys, and a missing key throws.
			FillHouseManagement(houseData, managementInfo);

			uri = $"https://ais.reformagkh.ru/d988/mkd-profile/housing-services-registry/{houseProfile.house_id}/{profileDataId}?page=1&start=0&limit=1000";
			var servicesList = GetHouseDataRawPart(uri);
			// Plan services are filled before the report services, so FillHouseReportServices can
			// merge report data into them by name instead of creating duplicates.
			FillHouseServices(houseProfile.house_id.ToString(), profileDataId, houseData, servicesList, reportingPeriod.date_start.Year);

			// Communal services are filled before the volume report.
			// FillHouseReportCommunalServiceVolume attaches volumes to an existing service of the
			// same resource type and only adds a new service when none matches.
			FillHouseCommunalServices(houseProfile, profileDataId, houseData);

			uri = $"https://ais.reformagkh.ru/d988/mkd-report/overview/{houseProfile.house_id}/{profileDataId}";
			var housereport = GetHouseDataRawPart(uri);
			// Fills report.common from the report overview.
			FillHouseReportCommon(houseData, housereport);

			// Merges each report service into houseData.services, which replaces that array with
			// the merged set.
			FillHouseReportServices(houseProfile, profileDataId, houseData);

			uri = $"https://ais.reformagkh.ru/d988/mkd-report/quality-claims-of-works/{houseProfile.house_id}/{profileDataId}?page=1&start=0&limit=1000";
			var quality = GetHouseDataRawPart(uri);
			// Quality claims are fetched from the first page of at most 1000 rows, but only the
			// flat counters under the houseReport keys are read.
			FillHouseReportWorkClaims(houseData, quality);

			// Fetches the per-resource volume rows and folds them into communal_services. It runs
			// after FillHouseCommunalServices so that the type matching has entries to find.
			FillHouseReportCommunalServiceVolume(houseProfile, profileDataId, houseData);
			uri = $"https://ais.reformagkh.ru/d988/mkd-report/communal-services/{houseProfile.house_id}/{profileDataId}";
			var communalserve = GetHouseDataRawPart(uri);
			// Fills report.communal_service from the communal-services report page.
			FillHouseReportCommunalService(houseData, communalserve);

			uri = $"https://ais.reformagkh.ru/d988/mkd-report/punishment-work/{houseProfile.house_id}/{profileDataId}";
			var punishment = GetHouseDataRawPart(uri);
			// Fills the claims-to-consumers counters last; the report object already exists from
			// the step at the top.
			FillHouseReportClaimsConsumer(houseData, punishment);


			return response;
		}



		/// <summary>
		/// Fetches the volume registry for a house and profile id, then delegates the merge.
		/// SaveNotManageHouse reuses this method to learn the server-side ids of volume rows.
		/// </summary>
		private void FillHouseReportCommunalServiceVolume(HouseData houseProfile, string profileDataId, HouseProfileData988 houseData)
		{
			var uri = $"https://ais.reformagkh.ru/d988/mkd-report/get-communal-services-volume/{houseProfile.house_id}/{profileDataId}?page=1&start=0&limit=1000";
			var data = GetHouseDataRawPart(uri);

			FillHouseReportCommunalServiceVolume(houseData, data);
		}

		/// <summary>
		/// Copies the management-contract fields of the downloaded form into the profile. The
		/// contract object is created once and then overwritten field by field.
		/// </summary>
		private void FillHouseManagement(
			HouseProfileData988 houseData,
			IDictionary<string, object> data)
		{
			if (houseData.management_contract == null)
				houseData.management_contract = new HouseManagementContract();

			// Dates here are parsed with the current culture. ConvertToHouseManagementPostData
			// formats them back as dd.MM.yyyy.
			houseData.management_contract.confirm_method_document_date = ConvertValue<DateTime?>(data["contract[confirmMethodDocumentDate]"], CultureInfo.CurrentCulture);
			houseData.management_contract.confirm_method_document_name = ConvertValue<string>(data["contract[confirmMethodDocumentName]"]);
			houseData.management_contract.confirm_method_document_number = ConvertValue<string>(data["contract[confirmMethodDocumentNumber]"]);
			// date_start is a non-nullable DateTime. A null or DBNull value becomes DateTime.Now
			// through ConvertValue rather than failing.
			houseData.management_contract.date_start = ConvertValue<DateTime>(data["contract[dateStart]"], CultureInfo.CurrentCulture);
			houseData.management_contract.management_contract_date = ConvertValue<DateTime?>(data["contract[managementContractDate]"], CultureInfo.CurrentCulture);
			houseData.management_contract.management_reason = ConvertValue<string>(data["contract[managementReason]"]);

			// The contract files arrive as a list of objects; only each object's id is kept, in
			// list order. A missing list key throws.
			var files = ((IList<object>)data["contract[managementContractFiles]"]).Cast<IDictionary<string, object>>().ToArray();
			houseData.management_contract.management_contract_files = new int[files.Length];
			for (var i = 0; i < files.Length; i++)
			{
				var file = files[i];
				houseData.management_contract.management_contract_files[i] = ConvertValue<int>(file["id"]);
			}
		}

		/// <summary>
		/// Fetches the list stored under the communalServices root instead of the default data
		/// root, then fills each service entry.
		/// </summary>
		private void FillHouseCommunalServices(HouseData houseProfile, string profileDataId, HouseProfileData988 houseData)
		{
			var uri = $"https://ais.reformagkh.ru/d988/mkd-profile/communal-services/{houseProfile.house_id}/{profileDataId}?page=1&start=0&limit=1000";
			var data = GetHouseDataRawPartList(uri, "communalServices");

			FillHouseCommunalServices(houseProfile.house_id.ToString(), profileDataId, houseData, data);
		}

		/// <summary>
		/// Fills communal_services slot by slot from the downloaded list. Each slot needs one more
		/// request for its edit form.
		/// </summary>
		private void FillHouseCommunalServices(
			string houseId,
			string profileDataId,
			HouseProfileData988 houseData,
			IList<object> data)
		{
			// A list element that is not a dictionary fails this cast.
			var services = data.Select(item => (IDictionary<string, object>)item).ToArray();

			// The array is sized from the server only when it is null. If it already exists, its
			// length drives the loop and slot i takes downloaded entry i.
			if (houseData.communal_services == null)
				houseData.communal_services = new HouseCommunalService[services.Length];

			// Example: 3 downloaded entries and a null array give 3 new HouseCommunalService
			// objects and 3 edit-form requests.
			for (var i = 0; i < houseData.communal_services.Length; i++)
			{
				if (houseData.communal_services[i] == null)
					houseData.communal_services[i] = new HouseCommunalService();

				var houseService = houseData.communal_services[i];
				var serviceData = services[i];

				// This id is stored on the service and also put in the edit-form query, which ties
				// the detail data to this slot.
				var serviceId = ConvertValue<int?>(serviceData["id"]);

				houseService.id = serviceId;
				houseService.is_default = ConvertValue<bool?>(serviceData["isDefault"]);

				// The detail request; the form data sits under the data root.
				var uri = $"https://ais.reformagkh.ru/d988/mkd-profile/edit-communal-service/{houseId}/{profileDataId}?communalServiceId={serviceId}";
				var data1 = GetHouseDataRawPart(uri);

				FillHouseCommunalService(houseService, data1);
			}
		}

		/// <summary>
		/// Copies one communal service's edit form into houseService. Coded fields pass through
		/// GetApiCode, so an unknown or unfilled site code becomes null.
		/// </summary>
		private void FillHouseCommunalService(
		HouseCommunalService houseService,
		IDictionary<string, object> serviceData)
		{
			// Decimals go through ConvertValue with the invariant culture, so a string "12.5"
			// parses as 12.5 regardless of machine locale.
			houseService.consumption_norm = ConvertValue<decimal?>(serviceData["communalService[consumptionNorm]"]);
			houseService.consumption_norm_additional_info = ConvertValue<string>(serviceData["communalService[consumptionNormAddInfo]"]);
			houseService.consumption_norm_on_common_needs = ConvertValue<decimal?>(serviceData["communalService[consumptionNormOnCommonNeeds]"]);
			houseService.consumption_norm_on_common_needs_additional_info = ConvertValue<string>(serviceData["communalService[consumptionNormOnCommonNeedsAddInfo]"]);
			// Example: a site unit of 304 becomes API unit 4; site 551 or any code not in the
			// table becomes null.
			houseService.consumption_norm_on_common_needs_unit_of_measurement = GetApiCode(UnitRef, ConvertValue<int?>(serviceData["communalService[consumptionNormOnCommonNeedsUnitOfMeasurement]"]));
			houseService.consumption_norm_unit_of_measurement = GetApiCode(UnitRef, ConvertValue<int?>(serviceData["communalService[consumptionNormUnitOfMeasurement]"]));
			houseService.date_stop = ConvertValue<DateTime?>(serviceData["communalService[dateStop]"]);
			// Site 466 becomes 1, 467 becomes 2, 645 becomes 3, and 468 becomes null.
			houseService.filling_fact = GetApiCode(FillingFactRef, ConvertValue<int?>(serviceData["communalService[fillingFact]"]));
			houseService.legal_act_of_tariff_date = ConvertValue<DateTime?>(serviceData["communalService[legalActOfTariffDate]"]);
			houseService.legal_act_of_tariff_number = ConvertValue<string>(serviceData["communalService[legalActOfTariffNumber]"]);
			houseService.legal_act_of_tariff_org_name = ConvertValue<string>(serviceData["communalService[legalActOfTariffOrgName]"]);
			houseService.provider_additional_info = ConvertValue<string>(serviceData["communalService[providerAddInfo]"]);
			houseService.provider_inn = ConvertValue<string>(serviceData["communalService[providerInn]"]);
			houseService.provider_name = ConvertValue<string>(serviceData["communalService[providerName]"]);
			houseService.service_method = GetApiCode(CommunalServiceRef, ConvertValue<int?>(serviceData["communalService[serviceMethod]"]));
			// Converts in two steps, first to int and then to bool. A value of 1 gives true and 0
			// gives false, and a missing value first becomes 0 and so false, never null.
			houseService.supplied_via_management_organization = ConvertValue<bool?>((int?)ConvertValue<int>(serviceData["communalService[supplierViaMo]"]));
			houseService.supply_contract_date = ConvertValue<DateTime?>(serviceData["communalService[supplyContractDate]"]);
			houseService.supply_contract_number = ConvertValue<string>(serviceData["communalService[supplyContractNumber]"]);
			houseService.tariff_description = ConvertValue<string>(serviceData["communalService[tariffDescription]"]);
			houseService.tariff_description_file_id = ConvertValue<int?>(serviceData["communalService[tariffFile]"]);
			houseService.type = GetApiCode(CommunalResourceTypeRef, ConvertValue<int?>(serviceData["communalService[type]"]));
			// The stop reason fields are always cleared on download.
			houseService.stop_reason = null;
			houseService.stop_reason_type = null;

			// costs is reallocated when it is null or empty; otherwise existing slots are reused
			// by index. Each cost's id is reset to null, so the upload sends no cost ids.
			var costs = ((IList<object>)serviceData["communalService[houseCommunalServiceCosts]"]).Cast<IDictionary<string, object>>().ToArray();
			if (houseService.costs == null || houseService.costs.Length == 0)
				houseService.costs = new HouseCommunalServiceCost[costs.Length];

			for (var i = 0; i < costs.Length; i++)
			{
				var cost = costs[i];

				// Slots can be null in a reused array, so each one is created on demand before
				// being filled.
				if (houseService.costs[i] == null)
					houseService.costs[i] = new HouseCommunalServiceCost();

				var hsc = houseService.costs[i];
				hsc.id = null;
				hsc.tariff = ConvertValue<decimal?>(cost["tariff"]);
				hsc.tariff_start_date = ConvertValue<DateTime?>(cost["tariffStartedDate"]);
				hsc.unit_of_measurement = GetApiCode(UnitRef, ConvertValue<int?>(cost["unitOfMeasurement"]));
			}

			// Normative acts follow the same reuse-by-index and null-id rules as the costs above.
			var acts = ((IList<object>)serviceData["communalService[houseCommunalServiceNormativeActs]"]).Cast<IDictionary<string, object>>().ToArray();
			if (houseService.normative_acts == null || houseService.normative_acts.Length == 0)
				houseService.normative_acts = new HouseCommunalServiceNormativeAct[acts.Length];

			for (var i = 0; i < acts.Length; i++)
			{
				var act = acts[i];

				if (houseService.normative_acts[i] == null)
					houseService.normative_acts[i] = new HouseCommunalServiceNormativeAct();

				var hna = houseService.normative_acts[i];
				hna.id = null;
				hna.document_date = ConvertValue<DateTime?>(act["documentDate"]);
				hna.document_number = ConvertValue<string>(act["documentNumber"]);
				hna.document_organization_name = ConvertValue<string>(act["documentOrgName"]);
			}
		}


		/// <summary>
		/// Fetches the report-service registry (first page, at most 1000 rows) and merges it into
		/// houseData.services. SaveNotManageHouse also calls this method to collect server-side ids
		/// by name.
		/// </summary>
		private void FillHouseReportServices(HouseData houseProfile, string profileDataId, HouseProfileData988 houseData)
		{
			var uri = $"https://ais.reformagkh.ru/d988/mkd-report/report-services-registry/{houseProfile.house_id}/{profileDataId}?page=1&start=0&limit=1000";
			var data = GetHouseDataRawPart(uri);

			FillHouseReportServices(houseProfile.house_id.ToString(), profileDataId, houseData, data);
		}


		/// <summary>
		/// Fills the plan services one by one. Each registry row needs a separate housing-service
		/// request for its details.
		/// </summary>
		private void FillHouseServices(
			string houseId,
			string profileDataId,
			HouseProfileData988 houseData,
			IDictionary<string, object> data,
			int periodYear)
		{
			// Registry rows are read from the data list of the already-fetched page. A
			// non-dictionary element fails the cast.
			var services = ((IList<object>)data["data"]).Select(item => (IDictionary<string, object>)item).ToArray();

			// As with communal services, the array is only sized from the server when null; an
			// existing array's length drives the loop.
			if (houseData.services == null)
				houseData.services = new HouseService[services.Length];

			// Slot i takes registry row i and then its detail page.
			for (var i = 0; i < houseData.services.Length; i++)
			{
				if (houseData.services[i] == null)
					houseData.services[i] = new HouseService();

				var houseService = houseData.services[i];
				var serviceId = ConvertValue<int?>(services[i]["id"]);
				houseService.id = serviceId;

				var uri = $"https://ais.reformagkh.ru/d988/mkd-profile/housing-service/{houseId}/{profileDataId}?serviceId={serviceId}";
				var data1 = GetHouseDataRawPart(uri);

				// The detail form is read from the data root of the response.
				FillHouseService(houseService, data1, periodYear);
			}
		}

		/// <summary>
		/// Copies one housing service's detail form: stop date, coded name, free-text name and the
		/// yearly plan costs.
		/// </summary>
		private void FillHouseService(
			HouseService houseService,
			IDictionary<string, object> serviceData,
			int periodYear)
		{
			houseService.date_stop = ConvertValue<DateTime?>(serviceData["houseService[dateStop]"]);
			// Site code 410 becomes name code 14, the "other" row. Site 554 or an unknown code
			// becomes null.
			houseService.name = GetApiCode(ServiceNameRef, ConvertValue<int?>(serviceData["houseService[name]"]));
			houseService.name_other = ConvertValue<string>(serviceData["houseService[nameOther]"]);

			// Each cost object gives a year and a plan cost per unit. A missing costs list throws.
			var costs = ((IList<object>)serviceData["houseService[houseServiceCosts]"]).Cast<IDictionary<string, object>>().ToArray();

			// Existing costs are kept when the array is non-null, and entries are overwritten by
			// index. An existing array shorter than the downloaded list would not grow.
			if (houseService.costs == null)
				houseService.costs = new HouseServiceCost[costs.Length];

			for (var i = 0; i < costs.Length; i++)
			{
				var cost = costs[i];
				// A missing year converts to 0 through ConvertValue<int>.
				var year = ConvertValue<int>(cost["year"]);

				if (houseService.costs[i] == null)
					houseService.costs[i] = new HouseServiceCost();
				var hsc = houseService.costs[i];
				hsc.plan_cost_per_unit = ConvertValue<decimal?>(cost["planCostPerUnit"]);
				hsc.year = year;
			}
		}

		/// <summary>
		/// Merges per-resource volume rows into communal_services, matched by API resource type.
		/// Types with no existing service get a new entry, and the array is rebuilt from the merged
		/// set at the end.
		/// </summary>
		private void FillHouseReportCommunalServiceVolume(HouseProfileData988 houseData, IDictionary<string, object> data)
		{
			var volumes = ((IList<object>)data["data"]).Select(item => (IDictionary<string, object>)item).ToArray();

			// The set starts with every current communal service, so each one is kept in the
			// result whether or not a volume row matches it.
			var communalServices = new HashSet<HouseCommunalService>();

			// A null array leaves the set empty, so every volume row creates a new service.
			// SaveNotManageHouse relies on this to get a list built only from server data.
			if (houseData.communal_services != null)
				communalServices.UnionWith(houseData.communal_services);


			for (var i = 0; i < volumes.Length; i++)
			{
				var volume = volumes[i];

				// The type is read as a plain int, so a missing value becomes 0, has no row in the
				// table and maps to null.
				var type = GetApiCode(CommunalResourceTypeRef, ConvertValue<int>(volume["type"]));

				// Matches the first service of the same type. A null element in the set counts as
				// a match only when the row's type is also null.
				var communalService = communalServices.FirstOrDefault(s =>
				{
					if (s == null)
						return type == null;

					return s.type == type;
				});

				// A new service is created and added to the set when no service of this type
				// exists yet.
				if (communalService == null)
				{
					communalService = new HouseCommunalService();
					communalServices.Add(communalService);
				}


				if (communalService.volumes_report == null)
					communalService.volumes_report = new HouseCommunalServiceVolumesReport();


				// type, date_stop and filling_fact are always overwritten by the volume row,
				// including on a service that already existed.
				communalService.type = type;
				communalService.date_stop = ConvertValue<DateTime?>(volume["dateStop"]);
				communalService.filling_fact = GetApiCode(FillingFactRef, ConvertValue<int?>(volume["fillingFact"]));

				// An existing id is kept. Only a service without one takes the volume row's id,
				// which is how SaveNotManageHouse learns the volume row ids.
				if (communalService.id == null)
					communalService.id = ConvertValue<int?>(volume["id"]);

				// Defaults is_default only when it is unset. Example: type 5 gives true, type 7
				// gives false, and a null type compares false.
				if (communalService.is_default == null)
					communalService.is_default = communalService.type <= 6;


				var report = communalService.volumes_report;

				report.accrued_consumer = ConvertValue<decimal?>(volume["accruedConsumer"]);
				report.arrear_to_supplier_amount = ConvertValue<decimal?>(volume["arrearToSupplierAmount"]);
				report.cash_to_provider_payment = ConvertValue<decimal?>(volume["cashToProviderPayment"]);
				report.consumer_arrears = ConvertValue<decimal?>(volume["consumerArrears"]);
				report.paid_by_consumers_amount = ConvertValue<decimal?>(volume["paidByConsumersAmount"]);
				report.paid_to_supplier_amount = ConvertValue<decimal?>(volume["paidToSupplierAmount"]);
				report.total_penalties = ConvertValue<decimal?>(volume["totalPenalties"]);
				report.total_volume = ConvertValue<decimal?>(volume["totalVolume"]);
				report.unit_of_measurement = GetApiCode(UnitRef, ConvertValue<int?>(volume["unitOfMeasurement"]));
			}

			// The final array comes from the set, so it holds each service only once.
			houseData.communal_services = communalServices.ToArray();
		}

		/// <summary>
		/// Merges report-service rows into houseProfileData.services. Each row needs a detail
		/// request; rows are matched to existing services by name code, and by name_other as well
		/// when the name is 14.
		/// </summary>
		private void FillHouseReportServices(
			string houseId,
			string reportId,
			HouseProfileData988 houseProfileData,
			IDictionary<string, object> data)
		{
			// Collects the services that will make up the final array: the existing ones plus any
			// created for unmatched rows.
			var savedServices = new HashSet<HouseService>();

			var services = ((IList<object>)data["data"]).Select(item => (IDictionary<string, object>)item).ToArray();
			// With a null array a placeholder array is assigned, but the set stays empty and the
			// placeholder is replaced at the end by only the services built from server rows.
			if (houseProfileData.services == null)
				houseProfileData.services = new HouseService[services.Length];
			else
				savedServices.UnionWith(houseProfileData.services);

			for (var i = 0; i < services.Length; i++)
			{
				var serviceId = ConvertValue<int?>(services[i]["id"]);

				var uri = $"https://ais.reformagkh.ru/d988/mkd-report/report-service/{houseId}/{reportId}?serviceId={serviceId}";
				var data1 = GetHouseDataRawPart(uri);

				var name = GetApiCode(ServiceNameRef, ConvertValue<int?>(data1["D988HouseReportService[name]"]));
				var nameOther = ConvertValue<string>(data1["D988HouseReportService[nameOther]"]);

				// Example: two report rows with name 14 and name_other values "A" and "B" map to
				// two different existing services. A row with name 3 matches the first service
				// whose name is 3.
				var houseService = savedServices.FirstOrDefault(s => s.name == name && (name != 14 || s.name_other == nameOther));
				if (houseService == null)
					houseService = new HouseService();

				// A matched service keeps its own id; only a service with no id takes the report
				// row's id.
				if (houseService.id == null)
					houseService.id = serviceId;

				FillHouseReportService(houseService, data1);
				// Adding a matched service again leaves the set unchanged, so only new services
				// grow it.
				savedServices.Add(houseService);
			}

			// Replaces the array with the merged set, dropping any null slots that the original
			// array held.
			houseProfileData.services = savedServices.ToArray();
		}

		/// <summary>
		/// Copies one report service's detail form into houseService: fact cost, stop date, name
		/// and the list of volumes.
		/// </summary>
		private void FillHouseReportService(
			HouseService houseService,
			IDictionary<string, object> serviceData)
		{
			if (houseService.report == null)
				houseService.report = new HouseServiceReport();

			houseService.report.fact_cost_per_unit = ConvertValue<decimal?>(serviceData["D988HouseReportService[factCostPerUnit]"]);
			houseService.date_stop = ConvertValue<DateTime?>(serviceData["D988HouseReportService[houseService][dateStop]"]);
			houseService.name = GetApiCode(ServiceNameRef, ConvertValue<int?>(serviceData["D988HouseReportService[name]"]));
			houseService.name_other = ConvertValue<string>(serviceData["D988HouseReportService[nameOther]"]);

			// Volume rows are read from the form's volumes list; a missing key throws.
			var volumes = ((IList<object>)serviceData["D988HouseReportService[houseReportServicesVolumes]"]).Cast<IDictionary<string, object>>().ToArray();
			// Existing non-null volumes are reused by position, and new ones are created for rows
			// beyond them.
			var savedVolumes = new HashSet<HouseServiceReportVolume>();
			if (houseService.report.volumes != null)
				savedVolumes.UnionWith(houseService.report.volumes.Where(v => v != null));

			for (var i = 0; i < volumes.Length; i++)
			{
				// Picks the i-th saved volume in set order. Example: 2 saved volumes and 3 rows
				// reuse 2 and create 1. With 3 saved and 2 rows, the third saved volume stays in
				// the result unchanged.
				var serviceVolume = savedVolumes.ElementAtOrDefault(i);
				if (serviceVolume == null)
					serviceVolume = new HouseServiceReportVolume();

				// A reused volume is already in the set, so only a newly created one is actually
				// added here.
				savedVolumes.Add(serviceVolume);

				var volume = volumes[i];

				serviceVolume.cost_per_unit = ConvertValue<decimal?>(volume["costPerUnit"]);
				serviceVolume.name = ConvertValue<string>(volume["name"]);
				serviceVolume.periodicity = GetApiCode(PeriodicityRef, ConvertValue<int?>(volume["periodicity"]));
				serviceVolume.unit_of_measurement = GetApiCode(UnitRef, ConvertValue<int?>(volume["unitOfMeasurement"]));
			}

			// The id of a reused volume is kept, while a newly created one has no id set.
			houseService.report.volumes = savedVolumes.ToArray();
		}

		/// <summary>
		/// Always replaces claims_to_consumers with a new object, so no earlier values survive.
		/// </summary>
		private void FillHouseReportClaimsConsumer(HouseProfileData988 houseData, IDictionary<string, object> data)
		{
			houseData.report.claims_to_consumers = new HouseReportClaimsToConsumers();
			houseData.report.claims_to_consumers.filed_actions_count = ConvertValue<int?>(data["houseReport[punishmentWork][sentIsksCount]"]);
			houseData.report.claims_to_consumers.received_cash_amount = ConvertValue<decimal?>(data["houseReport[punishmentWork][receivedAmount]"]);
			houseData.report.claims_to_consumers.sent_claims_count = ConvertValue<int?>(data["houseReport[punishmentWork][sentClaimsCount]"]);
		}

		/// <summary>
		/// Always replaces report.communal_service. The server's producedAllocationAmount field is
		/// stored as produced_recalculation_amount.
		/// </summary>
		private void FillHouseReportCommunalService(HouseProfileData988 houseData, IDictionary<string, object> data)
		{
			houseData.report.communal_service = new HouseReportCommunalService();
			houseData.report.communal_service.balance_beginning_period = ConvertValue<decimal?>(data["houseReport[communalService][csBalanceBeginningPeriod]"]);
			houseData.report.communal_service.balance_beginning_period_consumers_arrears = ConvertValue<decimal?>(data["houseReport[communalService][csBalanceBeginningPeriodConsumersArrears]"]);
			houseData.report.communal_service.balance_beginning_period_consumers_overpayment = ConvertValue<decimal?>(data["houseReport[communalService][csBalanceBeginningPeriodConsumersOverpayment]"]);
			houseData.report.communal_service.balance_ending_period = ConvertValue<decimal?>(data["houseReport[communalService][csBalanceEndingPeriod]"]);
			houseData.report.communal_service.balance_ending_period_consumers_arrears = ConvertValue<decimal?>(data["houseReport[communalService][csBalanceEndingPeriodConsumersArrears]"]);
			houseData.report.communal_service.balance_ending_period_consumers_overpayment = ConvertValue<decimal?>(data["houseReport[communalService][csBalanceEndingPeriodConsumersOverpayment]"]);
			houseData.report.communal_service.claims_denied_count = ConvertValue<int?>(data["houseReport[communalService][claimsDeniedCount]"]);
			houseData.report.communal_service.claims_received_count = ConvertValue<int?>(data["houseReport[communalService][claimsReceivedCount]"]);
			houseData.report.communal_service.claims_satisfied_count = ConvertValue<int?>(data["houseReport[communalService][claimsSatisfiedCount]"]);
			houseData.report.communal_service.produced_recalculation_amount = ConvertValue<decimal?>(data["houseReport[communalService][producedAllocationAmount]"]);
		}

		/// <summary>
		/// Reuses the existing claims object if there is one; all four counters are overwritten
		/// regardless.
		/// </summary>
		private void FillHouseReportWorkClaims(HouseProfileData988 houseData, IDictionary<string, object> data)
		{
			if (houseData.report.house_report_quality_of_work_claims == null)
				houseData.report.house_report_quality_of_work_claims = new HouseReportQualityOfWorkClaims();

			var claim = houseData.report.house_report_quality_of_work_claims;

			claim.claims_denied_count = ConvertValue<int?>(data["houseReport[qualityClaimsOfWorks][claimsDeniedCount]"]);
			claim.claims_received_count = ConvertValue<int?>(data["houseReport[qualityClaimsOfWorks][claimsReceivedCount]"]);
			claim.claims_satisfied_count = ConvertValue<int?>(data["houseReport[qualityClaimsOfWorks][claimsSatisfiedCount]"]);
			claim.produced_recalculation_amount = ConvertValue<decimal?>(data["houseReport[qualityClaimsOfWorks][producedAllocationAmount]"]);
		}

		/// <summary>
		/// Reuses report.common if it exists and overwrites every field from the report overview
		/// keys. A missing key throws.
		/// </summary>
		private void FillHouseReportCommon(HouseProfileData988 houseData, IDictionary<string, object> data)
		{
			if (houseData.report.common == null)
				houseData.report.common = new HouseReportCommon();

			houseData.report.common.cash_balance_beginning_period = ConvertValue<decimal?>(data["houseReport[cashBalanceBeginningPeriod]"]);
			houseData.report.common.cash_balance_beginning_period_consumers_arrears = ConvertValue<decimal?>(data["houseReport[cashBalanceBeginningPeriodConsumersArrears]"]);
			houseData.report.common.cash_balance_beginning_period_consumers_overpayment = ConvertValue<decimal?>(data["houseReport[cashBalanceBeginningPeriodConsumersOverpayment]"]);
			houseData.report.common.cash_balance_ending_period = ConvertValue<decimal?>(data["houseReport[cashBalanceEndingPeriod]"]);
			houseData.report.common.cash_balance_ending_period_consumers_arrears = ConvertValue<decimal?>(data["houseReport[cashBalanceEndingPeriodConsumersArrears]"]);
			houseData.report.common.cash_balance_ending_period_consumers_overpayment = ConvertValue<decimal?>(data["houseReport[cashBalanceEndingPeriodConsumersOverpayment]"]);
			houseData.report.common.cash_total = ConvertValue<decimal?>(data["houseReport[cashTotal]"]);
			houseData.report.common.charged_for_maintenance_of_house = ConvertValue<decimal?>(data["houseReport[chargedForMaintenanceOfHouse]"]);
			houseData.report.common.charged_for_maintenance_work = ConvertValue<decimal?>(data["houseReport[chargedForMaintenanceWork]"]);
			houseData.report.common.charged_for_management_service = ConvertValue<decimal?>(data["houseReport[chargedForManagementService]"]);
			houseData.report.common.charged_for_services = ConvertValue<decimal?>(data["houseReport[chargedForServices]"]);
			houseData.report.common.received_cash = ConvertValue<decimal?>(data["houseReport[receiveCash]"]);
			houseData.report.common.received_cash_from_owners = ConvertValue<decimal?>(data["houseReport[receiveCashFromOwners]"]);
			houseData.report.common.received_from_other = ConvertValue<decimal?>(data["houseReport[receiveFromOther]"]);
			houseData.report.common.received_from_use_of_common_property = ConvertValue<decimal?>(data["houseReport[receiveFromUseOfCommonProperty]"]);
			houseData.report.common.received_subsidies = ConvertValue<decimal?>(data["houseReport[receiveSubsidies]"]);
			houseData.report.common.received_target_payment_from_owners = ConvertValue<decimal?>(data["houseReport[receiveTargetPaymentFromOwners]"]);
		}

		/// <summary>
		/// Converts with the invariant culture, so decimals use "." both when parsing downloaded
		/// values and when formatting posted ones.
		/// </summary>
		protected static T ConvertValue<T>(object value)
		{
			return ConvertValue<T>(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts a JSON or model value to T. Null maps to a per-type default, and IConvertible
		/// values go through Convert.ChangeType using Nullable's underlying type.
		/// </summary>
		protected static T ConvertValue<T>(object value, CultureInfo culture)
		{
			var type = typeof(T);

			// && binds tighter than ||, so this reads as (Nullable<>) OR (any class). It is true
			// for string and every other reference type, and false for plain value types such as
			// int or DateTime.
			var isNullable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>) || type.IsClass;

			// Unwraps Nullable<X> to X, because Convert.ChangeType cannot target Nullable types
			// directly.
			if (type.IsGenericType)
			{
				if (type.GetGenericTypeDefinition() == typeof(Nullable<>))
				{
					type = type.GetGenericArguments()[0];
				}
				else
				{
					// Any other generic T, such as a generic list type, is rejected.
					throw new Exception("Не верный тип данных");
				}
			}

			// Null and DBNull.Value are handled the same way.
			if (value == null || value == DBNull.Value)
			{
				if (isNullable)
				{
					// Nullable value types and reference types, string included, get null.
					// ConvertValue<string>(null) is null, so such post fields carry a null value.
					return (T)(object)null;
				}
				else if (type == typeof(string))
				{
					return (T)(object)string.Empty;
				}
				else if (type == typeof(DateTime))
				{
					// A missing non-nullable DateTime becomes the current time; this is how a null
					// contract start date ends up as the current time.
					return (T)(object)DateTime.Now;
				}
				else
				{
					// Any other value type gets its zero default, for example int 0, bool false or
					// decimal 0.
					return (T)Activator.CreateInstance(type);
				}
			}

			// Example: ConvertValue<int?>("5") converts "5" to int 5, which unboxes as int? 5.
			// ConvertValue<string>(12.5m) gives "12.5", and ConvertValue<string>(7) gives "7".
			if (value is IConvertible)
			{
				return (T)Convert.ChangeType(value, type, culture);
			}

			// Values that are not IConvertible, such as lists or dictionaries, are cast directly,
			// and a type mismatch throws InvalidCastException.
			return (T)value;
		}




		/// <summary>
		/// Запрашивает период отчетности из списка
		/// </summary>
		private IDictionary<string, object> GetHouseProfile(
			ReportingPeriod reportingPeriod,
			HouseData houseProfile)
		{
			// Uses the houseguid set by ConvertHouseData to list the house's contract profiles,
			// first page of at most 1000 rows.
			var uri = "https://ais.reformagkh.ru/archive-profiles/contract/list/" + houseProfile.full_address.houseguid + "?page=1&start=0&limit=1000";
			var res = Json.JsonParser.FromJson(HttpHelper.DoGet(uri));

			// The profiles are nested one level deeper than in the other requests, under
			// data.data.
			var profiles = ((IList<object>)((IDictionary<string, object>)res["data"])["data"]).Cast<IDictionary<string, object>>().ToArray();

			// Matches by string form of the reporting period id, so numeric and string ids compare
			// the same; it returns null when none match.
			var result = profiles.FirstOrDefault(d =>
				Convert.ToString(d["rpId"]) == Convert.ToString(reportingPeriod.id));

			return result;
		}




		/// <summary>
		/// Метод запрашивает с сервера данные
		/// </summary>
		/// <param name="uri">Ссылка для запроса данных</param>
		/// <param name="rootNode">Корневой узел, в котором искать данные</param>
		private IList<object> GetHouseDataRawPartList(string uri, string rootNode = "data")
		{
			// Returns the list under rootNode; the cast throws if that node is not a list.
			var data = Json.JsonParser.FromJson(HttpHelper.DoGet(uri));
			// A missing root key throws instead of returning an empty list.
			return (IList<object>)data[rootNode];
		}
		/// <summary>
		/// Метод запрашивает с сервера данные
		/// </summary>
		/// <param name="uri">Ссылка для запроса данных</param>
		/// <param name="rootNode">Корневой узел, в котором искать данные</param>
		private IDictionary<string, object> GetHouseDataRawPart(string uri, string rootNode = "data")
		{
			// Same request as above, but the root node must be an object, and its fields are read
			// by their form key names.
			var data = Json.JsonParser.FromJson(HttpHelper.DoGet(uri));
			return (IDictionary<string, object>)data[rootNode];
		}






		/// <summary>
		/// Uploads an edited profile section by section in a fixed order. Each post's result goes
		/// through ParseResult and PrintErrors, so server errors are logged and the remaining posts
		/// still run.
		/// </summary>
		public void SaveNotManageHouse(
			int house_id,
			ReportingPeriod reportingPeriod,
			HouseData houseData,
			HouseProfileData988 houseProfile)
		{
			// Resolves the profile id the same way as on download. This first call also creates
			// the HttpHelper instance that the direct field accesses below need.
			var profile = GetHouseProfile(reportingPeriod, houseData);
			if (profile == null)
				throw new Exception("Ошибка: не нейден период отчетности");

			// Every URL in this method uses this profile id together with the house_id argument.
			var profileDataId = Convert.ToString(profile["id"]);

			var uri = string.Empty;

			Dictionary<string, string> postData = null;
			string result = string.Empty;

			// Reused by every step; only its errors are reported, and no step depends on an
			// earlier step's success.
			Result success = null;

			//Сведения об управлении МКД 1.6
			{
				// Management data is posted first. It reads management_contract without a null
				// check, so the profile must contain one.
				postData = ConvertToHouseManagementPostData(houseProfile);
				uri = $"https://ais.reformagkh.ru/d988/mkd/management/{house_id}/{profileDataId}";
				// Plain form post to the management endpoint.
				result = httpHelper.DoPost(uri, postData);

				success = ParseResult(result);
				PrintErrors(success);
			}

			//Сведения о текущих объемах 3.1
			{
				//Убираем стоимости за прошлые годы
				foreach (var service in houseProfile.services)
				{
					// Keeps only costs dated in or after the reporting period's start year. For
					// example, a cost whose year is one less than that start year is removed, and
					// null cost entries are dropped.
					service.costs = service.costs
						?.Where(c=>c?.year >= reportingPeriod.date_start.Year)
						.ToArray();
				}

				// Services left with no costs, or with a null costs array, are removed from
				// houseProfile itself, so the caller's object is changed by this method.
				houseProfile.services = houseProfile.services.Where(s => s.costs?.Length > 0).ToArray();

				//Детализация об оказанных ЖКХ
				foreach (var service in houseProfile.services)
				{
					// Each remaining plan service is posted separately with its id and its yearly
					// costs.
					postData = ConvertToHouseServicePostData(service);
					uri = $"https://ais.reformagkh.ru/d988/mkd-profile/housing-service/{house_id}/{profileDataId}";
					result = httpHelper.DoPost(uri, postData);

					success = ParseResult(result);
					PrintErrors(success);
				}
			}

			//Информация о поставщиках коммунальных услуг 1.7
			{
				//Запись данных
				foreach (var service in houseProfile.communal_services)
				{
					// Each communal service is posted with its costs and normative acts.
					postData = ConvertToHouseCommunalServicePostData(service);
					uri = $"https://ais.reformagkh.ru/d988/mkd-profile/edit-communal-service/{house_id}/{profileDataId}";
					// This endpoint takes a multipart form instead of the plain form post used
					// elsewhere.
					result = httpHelper.DoPostMultiform(uri, postData);
					success = ParseResult(result);
					PrintErrors(success);
				}
			}

			//Сведения из отчетности РСО
			{
				//Сведения об отчете
				postData = ConvertToHouseReportCommonPostData(houseProfile);
				// Posts report.common; the profile's report and report.common must be set.
				uri = $"https://ais.reformagkh.ru/d988/mkd-report/overview/{house_id}/{profileDataId}";
				result = httpHelper.DoPost(uri, postData);

				success = ParseResult(result);
				PrintErrors(success);
			}

			//Суммарная информация по видам услуг
			{
				// Swaps services out so FillHouseReportServices builds a list only from server
				// rows. The local list is restored right after, and only the server ids are
				// carried over.
				var houseServices = houseProfile.services;
				houseProfile.services = null;
				FillHouseReportServices(houseData, profileDataId, houseProfile);
				var services = houseProfile.services;
				houseProfile.services = houseServices;
				foreach (var service in houseProfile.services)
				{
					// Gives each local service the id of the server row with the same name (and
					// the same name_other for code 14), or null when no server row matches.
					service.id = services.FirstOrDefault(s =>
					{
						return s.name == service.name && (service.name != 14 || service.name_other == s.name_other);
					})?.id;
				}

				//Детализация об оказанных ЖКХ
				foreach (var service in houseProfile.services)
				{
					// Services without a server id or without report data are not posted.
					if (service.id == null || service.report == null)
						continue;

					postData = ConvertToHouseReportServicePostData(service);
					uri = $"https://ais.reformagkh.ru/d988/mkd-report/report-service/{house_id}/{profileDataId}";
					result = httpHelper.DoPost(uri, postData);

					success = ParseResult(result);
					PrintErrors(success);
				}

				postData = ConvertToHouseReportWorkClaimsPostData(houseProfile);
				uri = $"https://ais.reformagkh.ru/d988/mkd-report/quality-claims-of-works/{house_id}/{profileDataId}";
				result = httpHelper.DoPost(uri, postData);

				success = ParseResult(result);
				PrintErrors(success);


				// The same swap as above: a null communal_services array makes the volume fill
				// build a list from server rows only, which supplies the volume ids.
				var houseCommunalServices = houseProfile.communal_services;
				houseProfile.communal_services = null;
				FillHouseReportCommunalServiceVolume(houseData, profileDataId, houseProfile);
				var communalServices = houseProfile.communal_services;
				houseProfile.communal_services = houseCommunalServices;
				foreach (var service in houseProfile.communal_services)
				{
					// Matches by resource type only; a local service whose type has no server row
					// gets a null id and is skipped below.
					service.id = communalServices.FirstOrDefault(s => s.type == service.type)?.id;
				}

				foreach (var service in houseProfile.communal_services)
				{
					// Only services with both a server id and a volumes report are posted.
					if (service.id == null || service.volumes_report == null)
						continue;

					postData = ConvertToHouseReportCommunalServiceVolumePostData(service);
					uri = $"https://ais.reformagkh.ru/d988/mkd-report/save-communal-service-volume/{house_id}/{profileDataId}";
					result = httpHelper.DoPost(uri, postData);

					success = ParseResult(result);
					PrintErrors(success);
				}
			}

			//Информация о размере дохода
			{
				// Posts the communal-service income section; report.communal_service must be set.
				postData = ConvertToHouseReportCommunalServicePostData(houseProfile);
				uri = $"https://ais.reformagkh.ru/d988/mkd-report/communal-services/{house_id}/{profileDataId}";
				result = httpHelper.DoPost(uri, postData);

				success = ParseResult(result);
				PrintErrors(success);

				//Запрос исковых заявлений 
				postData = ConvertToHouseReportClaimsConsumerPostData(houseProfile);
				// Posts the claims-to-consumers counters last.
				uri = $"https://ais.reformagkh.ru/d988/mkd-report/punishment-work/{house_id}/{profileDataId}";
				result = httpHelper.DoPost(uri, postData);

				success = ParseResult(result);
				PrintErrors(success);
			}
		}

		/// <summary>
		/// Builds the management form. Dates are formatted as dd.MM.yyyy, and a null contract date
		/// posts a null value.
		/// </summary>
		private Dictionary<string, string> ConvertToHouseManagementPostData(HouseProfileData988 houseProfile)
		{
			var post = new Dictionary<string, string>();

			// date_start is non-nullable, so it always yields a formatted date.
			post.Add("contract[dateStart]", ConvertValue<string>(houseProfile.management_contract.date_start.ToString("dd.MM.yyyy")));
			post.Add("contract[managementReason]", ConvertValue<string>(houseProfile.management_contract.management_reason));
			post.Add(
				"contract[managementContractDate]",
				ConvertValue<string>(
					houseProfile.management_contract.management_contract_date?.ToString("dd.MM.yyyy")));

			// With a null files array the lifted comparison is false and no file fields are added.
			// Each file id is sent under its index, for example
			// contract[managementContractFiles][0][id].
			for (var i = 0;
				i < houseProfile.management_contract.management_contract_files?.Length;
				i++)
			{
				var file = houseProfile.management_contract.management_contract_files[i];
				post.Add($"contract[managementContractFiles][{i}][id]", ConvertValue<string>(file));
			}

			return post;
		}

		/// <summary>
		/// Builds the communal-service edit form. Coded fields go back through GetSiteCode, so a
		/// null API value posts the table's unfilled site code, for example a null filling fact
		/// posts 468.
		/// </summary>
		private Dictionary<string, string> ConvertToHouseCommunalServicePostData(HouseCommunalService service)
		{
			// Date formats differ by field: the tariff act date is sent as yyyy-MM-dd, the supply
			// contract date as dd.MM.yyyy.
			var post = new Dictionary<string, string>()
			{
				{ "communalService[consumptionNorm]", ConvertValue<string>(service.consumption_norm) },
				{ "communalService[consumptionNormAddInfo]", ConvertValue<string>(service.consumption_norm_additional_info) },
				{ "communalService[consumptionNormOnCommonNeeds]", ConvertValue<string>(service.consumption_norm_on_common_needs) },
				{ "communalService[consumptionNormOnCommonNeedsAddInfo]", ConvertValue<string>(service.consumption_norm_on_common_needs_additional_info) },
				{ "communalService[consumptionNormOnCommonNeedsUnitOfMeasurement]", ConvertValue<string>(GetSiteCode(UnitRef, service.consumption_norm_on_common_needs_unit_of_measurement)) },
				{ "communalService[consumptionNormUnitOfMeasurement]", ConvertValue<string>(GetSiteCode(UnitRef, service.consumption_norm_unit_of_measurement)) },
				{ "communalService[fillingFact]", ConvertValue<string>(GetSiteCode(FillingFactRef, service.filling_fact)) },
				{ "communalServiceId", ConvertValue<string>(service.id) },
				{
					"communalService[legalActOfTariffDate]",
					ConvertValue<string>(service.legal_act_of_tariff_date?.ToString("yyyy-MM-dd"))
				},
				{ "communalService[legalActOfTariffNumber]", ConvertValue<string>(service.legal_act_of_tariff_number) },
				{ "communalService[legalActOfTariffOrgName]", ConvertValue<string>(service.legal_act_of_tariff_org_name) },
				{ "communalService[providerAddInfo]", ConvertValue<string>(service.provider_additional_info) },
				{ "communalService[providerInn]", ConvertValue<string>(service.provider_inn) },
				{ "communalService[providerName]", ConvertValue<string>(service.provider_name) },
				{ "communalService[serviceMethod]", ConvertValue<string>(GetSiteCode(CommunalServiceRef, service.service_method)) },
				{ "communalService[supplierViaMo]", ConvertValue<string>(ConvertValue<int>(service.supplied_via_management_organization)) },
				{
					"communalService[supplyContractDate]",
					ConvertValue<string>(service.supply_contract_date?.ToString("dd.MM.yyyy"))
				},
				{ "communalService[supplyContractNumber]", ConvertValue<string>(service.supply_contract_number) },
				{ "communalService[tariffDescription]", ConvertValue<string>(service.tariff_description) },
				{ "communalService[tariffFile]", ConvertValue<string>(service.tariff_description_file_id) },
				{ "communalService[type]", ConvertValue<string>(GetSiteCode(CommunalResourceTypeRef, service.type)) }
			};

			// Costs are posted under their array index with the id that the download reset to
			// null. Tariff dates are formatted as yyyy-MM-dd.
			for (var i = 0; i < service.costs?.Length; i++)
			{
				var cost = service.costs[i];

				post.Add($"communalService[houseCommunalServiceCosts][{i}][id]", ConvertValue<string>(cost.id));
				post.Add($"communalService[houseCommunalServiceCosts][{i}][tariff]", ConvertValue<string>(cost.tariff));
				post.Add($"communalService[houseCommunalServiceCosts][{i}][tariffStartedDate]", ConvertValue<string>(cost.tariff_start_date?.ToString("yyyy-MM-dd")));
				post.Add($"communalService[houseCommunalServiceCosts][{i}][unitOfMeasurement]", ConvertValue<string>(GetSiteCode(UnitRef, cost.unit_of_measurement)));
			}

			// Normative acts are indexed the same way as the costs; a null array adds no fields.
			for (var i = 0; i < service.normative_acts?.Length; i++)
			{
				var act = service.normative_acts[i];

				post.Add($"communalService[houseCommunalServiceNormativeActs][{i}][id]", ConvertValue<string>(act.id));
				post.Add($"communalService[houseCommunalServiceNormativeActs][{i}][documentDate]", ConvertValue<string>(act.document_date?.ToString("yyyy-MM-dd")));
				post.Add($"communalService[houseCommunalServiceNormativeActs][{i}][documentNumber]", ConvertValue<string>(act.document_number));
				post.Add($"communalService[houseCommunalServiceNormativeActs][{i}][documentOrgName]", ConvertValue<string>(act.document_organization_name));
			}

			return post;
		}

		/// <summary>
		/// Sends each error of a failed result to OnLog, one message per call; successful results
		/// log nothing.
		/// </summary>
		private void PrintErrors(Result result)
		{
			if (!result.Success)
			{
				foreach (var error in result.Errors)
				{
					OnLog(error);
				}
			}
		}

		/// <summary>
		/// Outcome of one post: the server's success flag and the messages to log when it is false.
		/// </summary>
		private class Result
		{
			public bool Success { get; set; }
			public string[] Errors { get; set; }
		}

		/// <summary>
		/// Parses a post response. An empty body counts as success. A false success flag collects
		/// messages from the errors list, or from message, which wins when both are present.
		/// </summary>
		private static Result ParseResult(string result)
		{
			var success = true;
			var errors = new string[0];

			// A null or empty body means success with no errors.
			if (string.IsNullOrEmpty(result))
				return new Result()
				{
					Success = success,
					Errors = errors
				};

			var raw = Json.JsonParser.FromJson(result);

			// The success key must be present; a missing or null value converts to false through
			// ConvertValue<bool>.
			success = ConvertValue<bool>(raw["success"]);

			if (!success)
			{
				// Example: an entry with id "name" and msg ["a", "b"] becomes "name: a b". An
				// entry with an empty msg list makes Aggregate throw.
				if (raw.ContainsKey("errors"))
				{
					var errs = ((IList<object>)raw["errors"]).Cast<IDictionary<string, object>>();
					errors = errs.Select(er => ConvertValue<string>(er["id"]) + ": " + ((IList<object>)er["msg"]).Cast<string>().Aggregate((s1, s2) => s1 + " " + s2)).ToArray();
				}
				// A top-level message replaces any errors collected from the list above with a
				// single entry.
				if (raw.ContainsKey("message"))
				{
					errors = new string[] { ConvertValue<string>(raw["message"]) };
				}
			}

			return new Result()
			{
				Success = success,
				Errors = errors
			};
		}

		/// <summary>
		/// Builds the plan service form: id, the site code of the name, free-text name, and one
		/// group of fields per yearly cost.
		/// </summary>
		private Dictionary<string, string> ConvertToHouseServicePostData(HouseService service)
		{
			var post = new Dictionary<string, string>()
			{
				{ "serviceId", ConvertValue<string>(service.id) },
				{ "houseService[name]", ConvertValue<string>(GetSiteCode(ServiceNameRef, service.name)) },
				{ "houseService[nameOther]", ConvertValue<string>(service.name_other) }
			};

			for (var i = 0; i < service.costs?.Length; i++)
			{
				var cost = service.costs[i];

				post.Add($"houseService[houseServiceCosts][{i}][year]", ConvertValue<string>(cost.year));
				post.Add($"houseService[houseServiceCosts][{i}][planCostPerUnit]", ConvertValue<string>(cost.plan_cost_per_unit));
				// Each cost id is posted with a null value.
				post.Add($"houseService[houseServiceCosts][{i}][id]", ConvertValue<string>(null));
			}

			return post;
		}

		/// <summary>
		/// Builds the flat volume form for one communal service; volumes_report must be non-null,
		/// which the caller checks.
		/// </summary>
		private Dictionary<string, string> ConvertToHouseReportCommunalServiceVolumePostData(HouseCommunalService service)
		{
			return new Dictionary<string, string>()
			{
				{ "id", ConvertValue<string>(service.id) },
				
				{ "unitOfMeasurement",    ConvertValue<string>(GetSiteCode(UnitRef, service.volumes_report.unit_of_measurement)) },
				{ "totalVolume",          ConvertValue<string>(service.volumes_report.total_volume) },
				{ "accruedConsumer",      ConvertValue<string>(service.volumes_report.accrued_consumer) },
				{ "paidByConsumersAmount", ConvertValue<string>(service.volumes_report.paid_by_consumers_amount) },
				{ "consumerArrears",      ConvertValue<string>(service.volumes_report.consumer_arrears) },
				{ "cashToProviderPayment", ConvertValue<string>(service.volumes_report.cash_to_provider_payment) },
				{ "paidToSupplierAmount", ConvertValue<string>(service.volumes_report.paid_to_supplier_amount) },
				{ "arrearToSupplierAmount", ConvertValue<string>(service.volumes_report.arrear_to_supplier_amount) },
				{ "totalPenalties", ConvertValue<string>(service.volumes_report.total_penalties) }
			};
		}

		/// <summary>
		/// Builds the report-service form; service.report.volumes is used without a null check.
		/// </summary>
		private Dictionary<string, string> ConvertToHouseReportServicePostData(HouseService service)
		{
			var post = new Dictionary<string, string>()
			{
				{ "serviceId", ConvertValue<string>(service.id) },
				
				{ "D988HouseReportService[factCostPerUnit]", ConvertValue<string>(service.report.fact_cost_per_unit) }
			};

			// Each volume is posted under its index with its id, which is null for volumes created
			// during the download merge.
			for (var i = 0; i < service.report.volumes.Length; i++)
			{
				var volume = service.report.volumes[i];

				post.Add($"D988HouseReportService[houseReportServicesVolumes][{i}][costPerUnit]", ConvertValue<string>(volume.cost_per_unit));
				post.Add($"D988HouseReportService[houseReportServicesVolumes][{i}][id]", ConvertValue<string>(volume.id));
				post.Add(
					$"D988HouseReportService[houseReportServicesVolumes][{i}][name]",
					ConvertValue<string>(volume.name));
				post.Add(
					$"D988HouseReportService[houseReportServicesVolumes][{i}][periodicity]",
					ConvertValue<string>(GetSiteCode(PeriodicityRef, volume.periodicity)));
				post.Add(
					$"D988HouseReportService[houseReportServicesVolumes][{i}][unitOfMeasurement]",
					ConvertValue<string>(GetSiteCode(UnitRef, volume.unit_of_measurement)));
			}

			return post;
		}

		/// <summary>
		/// Posts the three claims-to-consumers counters; report.claims_to_consumers must be set.
		/// </summary>
		private Dictionary<string, string> ConvertToHouseReportClaimsConsumerPostData(HouseProfileData988 houseProfile)
		{
			return new Dictionary<string, string>()
			{
				{ "houseReport[punishmentWork][sentClaimsCount]", ConvertValue<string>(houseProfile.report.claims_to_consumers.sent_claims_count) },
				{ "houseReport[punishmentWork][sentIsksCount]", ConvertValue<string>(houseProfile.report.claims_to_consumers.filed_actions_count) },
				{ "houseReport[punishmentWork][receivedAmount]", ConvertValue<string>(houseProfile.report.claims_to_consumers.received_cash_amount) }
			};
		}

		/// <summary>
		/// Posts the communal-service balances and claim counters. produced_recalculation_amount
		/// goes back under the producedAllocationAmount key it was read from.
		/// </summary>
		private Dictionary<string, string> ConvertToHouseReportCommunalServicePostData(HouseProfileData988 houseProfile)
		{
			return new Dictionary<string, string>()
			{
				{ "houseReport[communalService][csBalanceBeginningPeriodConsumersOverpayment]", ConvertValue<string>(houseProfile.report.communal_service.balance_beginning_period_consumers_overpayment) },
				{ "houseReport[communalService][csBalanceBeginningPeriod]", ConvertValue<string>(houseProfile.report.communal_service.balance_beginning_period) },
				{ "houseReport[communalService][csBalanceBeginningPeriodConsumersArrears]", ConvertValue<string>(houseProfile.report.communal_service.balance_beginning_period_consumers_arrears) },
				{ "houseReport[communalService][csBalanceEndingPeriodConsumersOverpayment]", ConvertValue<string>(houseProfile.report.communal_service.balance_ending_period_consumers_overpayment) },
				{ "houseReport[communalService][csBalanceEndingPeriod]", ConvertValue<string>(houseProfile.report.communal_service.balance_ending_period) },
				{ "houseReport[communalService][csBalanceEndingPeriodConsumersArrears]", ConvertValue<string>(houseProfile.report.communal_service.balance_ending_period_consumers_arrears) },
				{ "houseReport[communalService][claimsReceivedCount]", ConvertValue<string>(houseProfile.report.communal_service.claims_received_count) },
				{ "houseReport[communalService][claimsSatisfiedCount]", ConvertValue<string>(houseProfile.report.communal_service.claims_satisfied_count) },
				{ "houseReport[communalService][claimsDeniedCount]", ConvertValue<string>(houseProfile.report.communal_service.claims_denied_count) },
				{ "houseReport[communalService][producedAllocationAmount]", ConvertValue<string>(houseProfile.report.communal_service.produced_recalculation_amount) }
			};
		}

		/// <summary>
		/// Posts the quality-of-work claim counters; house_report_quality_of_work_claims must be
		/// set.
		/// </summary>
		private Dictionary<string, string> ConvertToHouseReportWorkClaimsPostData(HouseProfileData988 houseProfile)
		{
			return new Dictionary<string, string>()
			{
				{ "houseReport[qualityClaimsOfWorks][claimsReceivedCount]", ConvertValue<string>(houseProfile.report.house_report_quality_of_work_claims.claims_received_count) },
				{ "houseReport[qualityClaimsOfWorks][claimsSatisfiedCount]", ConvertValue<string>(houseProfile.report.house_report_quality_of_work_claims.claims_satisfied_count) },
				{ "houseReport[qualityClaimsOfWorks][claimsDeniedCount]", ConvertValue<string>(houseProfile.report.house_report_quality_of_work_claims.claims_denied_count) },
				{ "houseReport[qualityClaimsOfWorks][producedAllocationAmount]", ConvertValue<string>(houseProfile.report.house_report_quality_of_work_claims.produced_recalculation_amount) }
			};
		}

		/// <summary>
		/// Posts the report.common fields under the same keys that FillHouseReportCommon reads.
		/// </summary>
		private Dictionary<string, string> ConvertToHouseReportCommonPostData(HouseProfileData988 houseProfile)
		{
			return new Dictionary<string, string>()
			{
				{ "houseReport[cashBalanceBeginningPeriodConsumersOverpayment]", ConvertValue<string>(houseProfile.report.common.cash_balance_beginning_period_consumers_overpayment) },
				{ "houseReport[cashBalanceBeginningPeriod]", ConvertValue<string>(houseProfile.report.common.cash_balance_beginning_period) },
				{ "houseReport[cashBalanceBeginningPeriodConsumersArrears]", ConvertValue<string>(houseProfile.report.common.cash_balance_beginning_period_consumers_arrears) },

				{ "houseReport[chargedForServices]", ConvertValue<string>(houseProfile.report.common.charged_for_services) },
				{ "houseReport[chargedForMaintenanceOfHouse]", ConvertValue<string>(houseProfile.report.common.charged_for_maintenance_of_house) },
				{ "houseReport[chargedForMaintenanceWork]", ConvertValue<string>(houseProfile.report.common.charged_for_maintenance_work) },
				{ "houseReport[chargedForManagementService]", ConvertValue<string>(houseProfile.report.common.charged_for_management_service) },

				{ "houseReport[receiveCash]", ConvertValue<string>(houseProfile.report.common.received_cash) },
				{ "houseReport[receiveCashFromOwners]", ConvertValue<string>(houseProfile.report.common.received_cash_from_owners) },
				{ "houseReport[receiveTargetPaymentFromOwners]", ConvertValue<string>(houseProfile.report.common.received_target_payment_from_owners) },
				{ "houseReport[receiveSubsidies]", ConvertValue<string>(houseProfile.report.common.received_subsidies) },
				{ "houseReport[receiveFromUseOfCommonProperty]", ConvertValue<string>(houseProfile.report.common.received_from_use_of_common_property) },
				{ "houseReport[receiveFromOther]", ConvertValue<string>(houseProfile.report.common.received_from_other) },

				{ "houseReport[cashTotal]", ConvertValue<string>(houseProfile.report.common.cash_total) },

				{ "houseReport[cashBalanceEndingPeriodConsumersOverpayment]", ConvertValue<string>(houseProfile.report.common.cash_balance_ending_period_consumers_overpayment) },
				{ "houseReport[cashBalanceEndingPeriod]", ConvertValue<string>(houseProfile.report.common.cash_balance_ending_period) },
				{ "houseReport[cashBalanceEndingPeriodConsumersArrears]", ConvertValue<string>(houseProfile.report.common.cash_balance_ending_period_consumers_arrears) }
			};
		}


		/// <summary>
		/// Finds the first row with this API code. A null API code returns the table's unfilled
		/// site code (for example 551 for units), and an unknown code returns null. An unknown
		/// reference key throws KeyNotFoundException.
		/// </summary>
		private int? GetSiteCode(string reference, int? apiCode)
		{
			var site = Codes[reference].FirstOrDefault(item => item.ApiCode == apiCode);
			return site?.SiteCode;
		}

		/// <summary>
		/// Finds the row with this site code. A null or unknown site code returns null, as does the
		/// unfilled row, whose ApiCode is null.
		/// </summary>
		private int? GetApiCode(string reference, int? siteCode)
		{
			var api = Codes[reference].FirstOrDefault(item => item.SiteCode == siteCode);
			return api?.ApiCode;
		}
	}
}
