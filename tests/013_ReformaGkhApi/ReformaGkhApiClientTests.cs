/*
 * Fills the 988 house and company profiles of the Reforma API client from a dictionary of template
 * values, with no server, and checks the converted fields, the log warnings and the errors thrown.
 * Each template string the export helper asks for through ReadTemplateHandler is looked up in that
 * dictionary. The global PathSetting points at a temporary folder for each test instance and is
 * restored in Dispose, which also deletes the folder. The static relation-text and address helpers
 * are checked directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FenveVik.AppSettings;
using FenveVik.Export;
using ReformaGkhApi;
using ReformaGkhApi.ReformaGkhService;
using Xunit;

namespace Tests.ReformaGkhApi
{
	/// <summary>
	/// What the Reforma API client does without the server: the 988 house and company profiles filled from
	/// template values through ReadTemplateHandler (as ObmeVio's ExportControl hands them), and the address text.
	/// </summary>
	public class ReformaGkhApiClientTests : IDisposable
	{
		readonly string filesDir = Path.Combine(Path.GetTempPath(), "reforma-" + Guid.NewGuid().ToString("N"));
		readonly PathSetting oldPathSetting = AppSetting.PathSetting;
		readonly List<string> log = new List<string>();
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly ReformaGkhApiClient client = new ReformaGkhApiClient(false, false, "login", "password");

		public ReformaGkhApiClientTests()
		{
			AppSetting.PathSetting = new PathSetting();
			AppSetting.PathSetting.Edit(filesDir);
			// ExportManage is off and ExportFiles is not set; the company test relies on that to
			// keep the file ids already on the profile.
			client.Settings882 = new ReformaExportGlobalSettings882
			{
				ExportMainInfo = true, ExportIngener = true, ExportConstract = true, ExportLifts = true, ExportManage = false,
				ExportAnketaDisturbance = true, ExportAnketaLicenses = true
			};
			client.LogHandler = (s, e) => log.Add(e.Message);
			client.ReadTemplateHandler = (s, e) =>
			{
				object value;
				// A template missing from the dictionary leaves e.ReturnValue unset, so each test
				// fills only the fields it checks.
				if (values.TryGetValue(e.Template, out value))
					e.ReturnValue = value;
			};
		}

		public void Dispose()
		{
			AppSetting.PathSetting = oldPathSetting;
			Directory.Delete(filesDir, true);
		}

		[Fact]
		public void FillHouseProfileData988_FromTemplateValues()
		{
			// 1234.567 comes back as area_total 1234.57, rounded to two decimals. The value must
			// be a decimal, as Fill_ValueOfWrongType_Throws shows.
			values["MKD.MKD_SHOME"] = 1234.567m;
			values["MKD.MKD_FACTDOCAH"] = false;
			values["MKD.MKD_YEARBUILD"] = 1975;
			values["MKD(MKDTYPE_ID=MKDTYPE_ID)MKDTYPE.MKDTYPE_NAME"] = "многоквартирный дом";
			values["MKD.MKD_CLASSENEF"] = "В";
			// No wall-material code matches this text, so wall_material stays null, and a log line
			// names both the text and HouseWallMaterial988Enum.
			values["MKD(TYPEWALLS_ID=TYPEWALLS_ID)TYPEWALLS.TYPEWALLS_NAMEREFORMA"] = "Кирпичные";
			values["MKD.MKD_AREANUMKAD"] = "66:41:0000000:1";
			values["MKDHEATING(MKDHEATINGTYPE_ID=MKDHEATINGTYPE_ID)MKDHEATINGTYPE.MKDHEATINGTYPE_NAMEREFORMA882"] = "автономное";
			values["MKDFACADE(MKDFACADETYPE_ID=MKDFACADETYPE_ID)MKDFACADETYPE.MKDFACADETYPE_NAME"] = "Сайдинг";
			// The :#2 suffix addresses the second facade row; with both rows given, facades holds
			// their two types in order, 6 then 3.
			values["MKDFACADE:#2(MKDFACADETYPE_ID=MKDFACADETYPE_ID)MKDFACADETYPE.MKDFACADETYPE_NAME"] = "Окрашенный";
			values["MKD(EXISTENCETYPE_ID_LIFT=EXISTENCETYPE_ID)EXISTENCETYPE.EXISTENCETYPE_NAME"] = "Да";
			values["MKDLIFT.MKDLIFT_ENTRANCENUM"] = "1";
			values["MKDLIFT(MKDLIFTTYPE_ID=MKDLIFTTYPE_ID)MKDLIFTTYPE.MKDLIFTTYPE_NAME"] = "Пассажирский";
			values["MKDLIFT.MKDLIFT_YEARIN"] = 1985;
			// Lift row 3 gives only a porch number, yet it becomes the second lift, lifts[1], with
			// porch "3".
			values["MKDLIFT:#3.MKDLIFT_ENTRANCENUM"] = "3";
			// cadastral_numbers starts empty, and the single MKD_AREANUMKAD value becomes its one
			// entry.
			var house = new HouseProfileData988 { cadastral_numbers = new HouseCadastralNumber[0] };

			new ReformaGkhApiClient.ProfileDataExportHelper(client) { MKD_ID = 1 }.FillHouseProfileData988(house, new ReformaFilePathHelper882("6600000000"));

			Assert.Equal(1234.57m, house.area_total);
			Assert.Equal(1975, house.built_year);
			Assert.Equal(1, house.house_type);
			Assert.Equal(8, house.energy_efficiency);
			Assert.Equal(3, house.heating_type);
			Assert.Equal("66:41:0000000:1", Assert.Single(house.cadastral_numbers).cadastral_number);
			// A text that no code of the table has is logged and sent empty.
			Assert.Null(house.wall_material);
			Assert.Contains(log, m => m.Contains("\"Кирпичные\"") && m.Contains("HouseWallMaterial988Enum"));
			Assert.Equal(new int?[] { 6, 3 }, Array.ConvertAll(house.facades, f => f.type));
			Assert.Equal(2, house.lifts.Length);
			Assert.Equal("1", house.lifts[0].porch_number);
			Assert.Equal(1, house.lifts[0].type);
			Assert.Equal(1985, house.lifts[0].commissioning_year);
			Assert.Equal("3", house.lifts[1].porch_number);
			// No alarm info: the emergency flag stays false.
			Assert.False(house.is_alarm);
		}

		[Fact]
		public void FillCompanyProfileData988_FromTemplateValues()
		{
			// Company templates carry the FIRM join as a prefix, and rows of repeated tables are
			// picked by ROWNUM in braces.
			const string firm = "FIRM(FIRM_ID=FIRM_ID)";
			values["FIRMEXTEN(FIRM_ID=FIRM_ID)FIRM.FIRM_INN"] = "6600000000";
			values["FIRM.FIRM_NUMBEROGRN"] = "1026600000000";
			// The two numbers take 38 characters: 18 + 2 + 18. The first 32 (18 + 2 + 12) are
			// kept, cutting the second number after "111", as the phone assertion shows.
			values["FIRM.FIRM_TELEPHONE"] = "+7 (343) 000-00-00, +7 (343) 111-11-11";
			values["FIRM.FIRM_SHARERF"] = 12.5f;
			values["FIRM.FIRM_STAFFTOTAL"] = 40;
			values[firm + "FIRMEXTEN.FIRMEXTEN_FP_1"] = 1000.5m;
			values[firm + "FIRMOFFENSE:F{FIRMOFFENSE_ROWNUM=1}.FIRMOFFENSE_PERSONDATE"] = new DateTime(2023, 3, 1);
			// This person-type text maps to code 2 in the disturbance.
			values[firm + "FIRMOFFENSE:F{FIRMOFFENSE_ROWNUM=1}(PERSONTYPE_ID=PERSONTYPE_ID)PERSONTYPE.PERSONTYPE_NAME"] = "Должностное лицо";
			values[firm + "FIRMOFFENSE:F{FIRMOFFENSE_ROWNUM=1}.FIRMOFFENSE_PERSONFIO"] = "Иванов И. И.";
			values[firm + "FIRMOFFENSE:F{FIRMOFFENSE_ROWNUM=1}.FIRMOFFENSE_FINESUM"] = 5000m;
			values[firm + "FIRMLICENSE:F{FIRMLICENSE_ROWNUM=1}.FIRMLICENSE_NUMBER"] = "066-000001";
			// Licence rows 1 and 4, with no rows 2 or 3, give exactly two licences in row order,
			// and the date lands on the second.
			values[firm + "FIRMLICENSE:F{FIRMLICENSE_ROWNUM=4}.FIRMLICENSE_NUMBER"] = "066-000004";
			values[firm + "FIRMLICENSE:F{FIRMLICENSE_ROWNUM=4}.FIRMLICENSE_DATE"] = new DateTime(2015, 4, 30);
			// The profile already carries file id 7 and both addresses. The fill keeps the id and
			// clears city_id on the actual address only.
			var company = new CompanyProfileData988
			{
				annual_financial_statement_files = new[] { 7 },
				actual_address = new FiasAddress { city_id = "c2deb16a-0330-4f05-821f-1d09c93331e6" },
				legal_address = new FiasAddress()
			};

			new ReformaGkhApiClient.ProfileDataExportHelper(client).FillCompanyProfileData988(company);

			Assert.Equal("1026600000000", company.ogrn);
			// The phone is cut to 32 characters, with a warning.
			Assert.Equal("+7 (343) 000-00-00, +7 (343) 111", company.phone);
			Assert.Contains(log, m => m.Contains("сокращена до 32"));
			Assert.Equal(12.5f, company.proportion_sf);
			Assert.Equal(40, company.staff_regular_total);
			Assert.Equal(1000.5m, company.income_of_mng);
			var disturbance = Assert.Single(company.disturbances);
			Assert.Equal(2, disturbance.person_type);
			Assert.Equal("Иванов И. И.", disturbance.person_fio);
			Assert.Equal(5000m, disturbance.amount_of_penalty);
			Assert.Equal(new[] { "066-000001", "066-000004" }, Array.ConvertAll(company.licenses, l => l.license_number));
			Assert.Equal(new DateTime(2015, 4, 30), company.licenses[1].license_receipt_date);
			// File upload is off: the ids already on the profile stay.
			Assert.Equal(new[] { 7 }, company.annual_financial_statement_files);
			// A Moscow city id only on the actual address is cleared.
			Assert.Null(company.actual_address.city_id);
		}

		[Fact]
		public void Fill_WithoutReadTemplateHandler_Throws()
		{
			// Without a handler the fill throws a plain Exception whose message names
			// ReadTemplate, rather than leaving fields empty.
			client.ReadTemplateHandler = null;
			var ex = Assert.Throws<Exception>(() => new ReformaGkhApiClient.ProfileDataExportHelper(client).FillCompanyProfileData988(new CompanyProfileData988()));
			Assert.Contains("ReadTemplate", ex.Message);
		}

		[Fact]
		public void Fill_ValueOfWrongType_Throws()
		{
			// A double where a decimal is expected is not converted, so the fill throws with the
			// type-mismatch message.
			values["MKD.MKD_SHOME"] = 1234.5;
			var ex = Assert.Throws<Exception>(() => new ReformaGkhApiClient.ProfileDataExportHelper(client).FillHouseProfileData988(new HouseProfileData988(), new ReformaFilePathHelper882("6600000000")));
			Assert.Equal("Значение не соответствует требуемому типу", ex.Message);
		}

		[Fact]
		public void GetRelationTextValue_RussianNames()
		{
			Assert.Equal("Многоквартирный дом", ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValue(RelatonType.МногоКвартирныйДом, 1));
			Assert.Equal("отопление", ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValueLower(RelatonType.ТипРесурсаКУ, 5));
			Assert.Equal("кв.м", ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValue(RelatonType.ЕдиницыИзмерения, 1));
			// A code outside the relation's table gives null, not an error.
			Assert.Null(ReformaGkhApiClient.ProfileDataExportHelper.GetRelationTextValue(RelatonType.ТипКровли, 99));
		}

		/// <summary>
		/// Short names get a trailing dot. The house number is trimmed, so " 5 " becomes "д. 5".
		/// Letter, building and block follow as лит., стр. and к.
		/// </summary>
		[Theory]
		[InlineData("г", "Екатеринбург", null, null, "ул", "Ленина", " 5 ", "А", null, "2", "г. Екатеринбург, ул. Ленина, д. 5, лит. А, к. 2")]
		[InlineData("г", "Москва", "п", "Внуково", "ул", "Центральная", "1", null, "3", null, "г. Москва, п. Внуково, ул. Центральная, д. 1, стр. 3")]
		[InlineData(null, null, null, null, "ул", "Мира", "10", null, null, null, "обл. Свердловская, ул. Мира, д. 10")]
		public void GetAddress(string city1Short, string city1, string city2Short, string city2, string streetShort, string street,
			string house, string letter, string building, string block, string expected)
		{
			var address = new FullAddress
			{
				region_short_name = "обл", region_formal_name = "Свердловская",
				city1_short_name = city1Short, city1_formal_name = city1, city2_short_name = city2Short, city2_formal_name = city2,
				street_short_name = streetShort, street_formal_name = street,
				house_number = house, letter = letter, building = building, block = block
			};
			// With no city at all the region leads the address; when a city is present, as in the
			// first two rows, the region is left out.
			Assert.Equal(expected, ReformaGkhApiClient.GetAddress(address));
		}
	}
}
