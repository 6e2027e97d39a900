/*
 * Fills a CompanyProfileData988 from values read through Get<T> path expressions over FIRM and its
 * linked tables, and uploads the attached files from folders built by ReformaFilePathHelper882.
 * Violation and licence rows are exported only when the matching Settings882 flags are on, each
 * row addressed by a 1-based row number in its tag. Last, it adjusts the city ids of the two
 * addresses when one holds an id from a fixed set and the other has none. It also supplies a flat
 * table of communal-service names with integer codes and flags.
 */
using FenveVik.Export;
using ReformaGkhApi.ReformaGkhService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReformaGkhApi
{
    public partial class ReformaGkhApiClient : IDisposable
    {
		public partial class ProfileDataExportHelper
		{
			/// <summary>
			/// Returns twelve entries packed as consecutive triples of name, integer code and flag,
			/// 36 elements in all, so readers must step by three; the first six entries carry true
			/// and the last six false.
			/// </summary>
			static object[] GetHouseCommunalServiceInfo()
			{
				return new object[] {
					"Холодное водоснабжение",  7, true, 		// холодная вода (куб)
					"Горячее водоснабжение", 6, true,					// горячая вода (куб)
                    "Водоотведение", 8, true,					// сточные воды (куб)
					"Электроснабжение", 2, true,						// электроэнергия (кВт*ч)
					"Отопление", 1, true,						        // тепло плотность (массу) (Гкал, м3)
					"Газоснабжение", 3, true, 						// газоснабжение (куб)
					"Тепловая энергия для подогрева холодной воды для нужд ГВС", 9, false, // тепловая энергия для подогрева холодной воды для нужд ГВС
					"Холодная вода для нужд ГВС", 10, false,							// холодная вода для нужд ГВС
					"Газоснабжение для подогрева холодной воды для нужд ГВС", 11, false,	// газоснабжение для подогрева холодной воды для нужд ГВС
					"Компонент на тепловую энергию для ГВС", 12, false,	// компонент на тепловую энергию для ГВС
					"Компонент на теплоноситель для ГВС", 13, false,			// компонент на теплоноситель для ГВС
					"Обращение с твердыми коммунальными отходами", 14, false	// твердые бытовые отходы
				};
			}

			public void FillCompanyProfileData988(CompanyProfileData988 company)
			{
				// Each Get path names a table and column; paths like
				// FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN follow a join from FIRM to a linked table before
				// picking the column.
				company.ogrn = Get<string>("FIRM.FIRM_NUMBEROGRN");
				company.phone = Get<string>("FIRM.FIRM_TELEPHONE", null, true, null, 32);
				company.fax = Get<string>("FIRM.FIRM_FAX");
				company.email = Get<string>("FIRM.FIRM_EMAIL");
				company.site = Get<string>("FIRM.FIRM_SITE");
				company.work_time = Get<string>("FIRM.FIRM_MODEOPERAT");

				company.dispatcher_phone = Get<string>("FIRM.FIRM_DISPSERVPHONES");
				company.dispatcher_work_time = Get<string>("FIRM.FIRM_DISPSERVWORKMODE");

				company.proportion_sf = Get<float?>("FIRM.FIRM_SHARERF");
				company.proportion_mo = Get<float?>("FIRM.FIRM_SHAREMUN");
				company.staff_regular_total = Get<int?>("FIRM.FIRM_STAFFTOTAL");
				company.staff_regular_administrative = Get<int?>("FIRM.FIRM_STAFFADMIN");
				company.staff_regular_engineers = Get<int?>("FIRM.FIRM_STAFFENGINEER");
				company.staff_regular_labor = Get<int?>("FIRM.FIRM_STAFFWORKER");
				company.membership_information = Get<string>("FIRM.FIRM_SHAREORG");
				company.income_of_mng = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_1");
				company.spending_of_mng = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_4");
				company.debt_for_ku = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6");
				company.debt_for_thermal_energy = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_9");
				company.debt_for_thermal_energy_by_heating = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_1");
				company.debt_for_thermal_energy_by_hot_water = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_7");
				company.debt_for_hot_water = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_4");
				company.debt_for_cold_water = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_5");
				company.debt_for_sewerage = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_6");
				company.debt_for_gas = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_3");
				company.debt_for_electrical_energy = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_2");
				company.debt_for_other = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_8");
				// The helper is built from the managing firm's INN, and its folders feed the
				// financial statement, violation and licence uploads below.
				var helper = new ReformaFilePathHelper882(GetManageFirmInn());
				// The current value is passed in, and whatever UploadFiles returns replaces it.
				company.annual_financial_statement_files = UploadFiles(company.annual_financial_statement_files, helper.AnketaFinancePath);
				
				// With the flag off, company.disturbances is not assigned here.
				if (client.Settings882.ExportAnketaDisturbance)
				{
					var l_disturbances = new List<Disturbance>();
					// No upper bound: rows are read until the first row number with no
					// responsibility date, so a gap in numbering ends the list early.
					for (var i = 0; ; i++)
					{
						var disturbance = new Disturbance();
						// For i = 0 the tag becomes FIRMOFFENSE:F{FIRMOFFENSE_ROWNUM=1}, so row
						// numbers start at 1.
						var tag = "FIRMOFFENSE:F{FIRMOFFENSE_ROWNUM=#i}".Replace("#i", (i + 1).ToString());
						disturbance.date_of_responsibility = Get<DateTime?>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMOFFENSE_PERSONDATE");
						if (!disturbance.date_of_responsibility.HasValue)
							break;
                        disturbance.person_type = Get<int?>("PersonType", "FIRM(FIRM_ID=FIRM_ID)" + tag + "(PERSONTYPE_ID=PERSONTYPE_ID)PERSONTYPE.PERSONTYPE_NAME");
                        // Name and position are read only when person_type is 2; for any other
                        // value or null both are sent as null.
                        if (disturbance.person_type != null && disturbance.person_type.Value == 2)
                        {
                            disturbance.person_fio = Get<string>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMOFFENSE_PERSONFIO");
                            disturbance.person_position = Get<string>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMOFFENSE_PERSONPOST");
                        }
                        else
                        {
                            disturbance.person_fio = null;
                            disturbance.person_position = null;
                        }
                        disturbance.subject_of_disturbance = Get<string>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMOFFENSE_OBJECT");
						disturbance.supervisory_authority_name = Get<string>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMOFFENSE_CONTROLORGAN");
						disturbance.number_of_disturbance = Get<int?>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMOFFENSE_COUNT");
						disturbance.amount_of_penalty = Get<decimal?>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMOFFENSE_FINESUM");
						disturbance.document_name = Get<string>("FIRM(FIRM_ID=FIRM_ID)" + tag + "(DOCUMENT_ID=DOCUMENT_ID)DOCUMENT.DOCUMENT_NAME");
						disturbance.document_date = Get<DateTime?>("FIRM(FIRM_ID=FIRM_ID)" + tag + "(DOCUMENT_ID=DOCUMENT_ID)DOCUMENT.DOCUMENT_DATE");
						disturbance.document_number = Get<string>("FIRM(FIRM_ID=FIRM_ID)" + tag + "(DOCUMENT_ID=DOCUMENT_ID)DOCUMENT.DOCUMENT_NUMBER");
						// Each violation's document is uploaded from its own subfolder named by
						// its row number, e.g. AnketaPenalty/1 for the first row.
						var anketaPenalty = System.IO.Path.Combine(helper.AnketaPenalty, (i + 1).ToString());
						disturbance.document_file_id = UploadFile(disturbance.document_file_id, anketaPenalty);
						disturbance.measures_to_eliminate = Get<string>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMOFFENSE_ELIMINATION");
						l_disturbances.Add(disturbance);
					}
					company.disturbances = l_disturbances.ToArray();
				}

                // With the flag off, company.licenses is not assigned here.
                if (client.Settings882.ExportAnketaLicenses)
                {
					var l_licenses = new List<License>();
					// Exactly rows 1 to 5 are checked; unlike violations, an empty row is skipped
					// rather than ending the loop, so rows 1 and 3 can be exported with row 2
					// blank.
					for (var i = 0; i < 5; i++)
					{
						var license = new License();
						var tag = "FIRMLICENSE:F{FIRMLICENSE_ROWNUM=#i}".Replace("#i", (i + 1).ToString());
						license.license_number = Get<string>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMLICENSE_NUMBER");
						// A row counts as present only when its licence number is non-empty; date,
						// authority and file are not read otherwise.
						if (string.IsNullOrEmpty(license.license_number)) continue;
						license.license_receipt_date = Get<DateTime?>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMLICENSE_DATE");
						license.license_issuing_authority = Get<string>("FIRM(FIRM_ID=FIRM_ID)" + tag + ".FIRMLICENSE_ORGAN");
						// Licence files come from a subfolder of AnketaLicense named by row
						// number, matching the tag's row number.
						var licenseAnketaDir = System.IO.Path.Combine(helper.AnketaLicense, (i + 1).ToString());
						license.license_document_file_id = UploadFile(license.license_document_file_id, licenseAnketaDir);
						l_licenses.Add(license);
					}
					company.licenses = l_licenses.ToArray();
				}

				// Entries are stored upper-case and the checks below call ToUpper, so matching
				// ignores case.
				var moscowCityIds = new HashSet<string>();
				moscowCityIds.Add("C2DEB16A-0330-4F05-821F-1D09C93331E6");
				moscowCityIds.Add("0C5B2444-70A0-4932-980C-B4DC0D3F02B5");
				// Both addresses must already be set on company. When only the actual address has
				// a city id and it is in the set, it is replaced by the legal address's null,
				// leaving neither address with a city id.
				if (company.actual_address.city_id != null && company.legal_address.city_id == null && moscowCityIds.Contains(company.actual_address.city_id.ToUpper()))
					company.actual_address.city_id = company.legal_address.city_id;

				// Mirror case for the legal address. If both ids are set, or the first check
				// already cleared the actual one, this condition is false and nothing changes.
				if (company.legal_address.city_id != null && company.actual_address.city_id == null && moscowCityIds.Contains(company.legal_address.city_id.ToUpper()))
					company.legal_address.city_id = company.actual_address.city_id;


			}
		}
    }
}
