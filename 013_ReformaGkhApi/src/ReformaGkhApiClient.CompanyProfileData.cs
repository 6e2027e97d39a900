/*
 * Copies a company's profile values onto a CompanyProfileData object from the ReformaGkhService
 * reference, reading each value through the helper's Get<T> call. FillCompanyProfileData is the
 * only method here, and it belongs to the nested ProfileDataExportHelper inside the partial
 * ReformaGkhApiClient. Each value is addressed by a string key that names a field of FIRM, either
 * directly or through FIRMEXTEN. The type argument on each call sets what Get returns. Single
 * values are assigned straight to the target, while grouped figures are packed into new nested
 * objects that hold a total and its breakdowns.
 */
using System;
using FenveVik.Helpers;
using System.ServiceModel;
using ReformaGkhApi.ReformaGkhService;

namespace ReformaGkhApi
{
    /// <summary>
    /// Класс для взаимодействия с API
    /// </summary>
    public partial class ReformaGkhApiClient
    {
        public partial class ProfileDataExportHelper
        {
            /// <summary>
            /// Fills the passed company in place and returns nothing. The steps are plain
            /// assignments run top to bottom with no checks. A null company throws
            /// NullReferenceException at the first assignment. If any Get call throws, the fields
            /// assigned before it keep their new values and the rest keep their old ones. Every
            /// nested group property is replaced with a fresh instance, so whatever those
            /// properties held before the call is dropped.
            /// </summary>
            public void FillCompanyProfileData(CompanyProfileData company)
            {
                // Keys of the form FIRM.NAME address a field of FIRM itself. Nothing else in this
                // method maps names, so if a source field is renamed, the key string here must
                // change to match.
                company.ogrn = Get<string>("FIRM.FIRM_NUMBEROGRN");

                // The type argument is Nullable<DateTime>, so the assigned value may be null
                // rather than a default DateTime.
                company.date_assignment_ogrn = Get<Nullable<DateTime>>("FIRM.FIRM_DATEOGRN");

                company.name_authority_assigning_ogrn = Get<string>("FIRM.FIRM_ADMINOGRN");

                // This key puts FIRMEXTEN before the (FIRM_ID=FIRM_ID) clause and FIRM after it.
                // That is the reverse of the FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN form used from
                // residents_count on, so keep each key's form as written when copying one to make
                // another.
                company.work_time = Get<string>("FIRMEXTEN(FIRM_ID=FIRM_ID)FIRM.FIRM_DISPSERVWORKMODE");

                // Contact fields are read as strings. Whatever text Get returns is stored
                // unchanged, since this method does no formatting or validation.
                company.phone = Get<string>("FIRM.FIRM_TELEPHONE");

                company.email = Get<string>("FIRM.FIRM_EMAIL");

                company.site = Get<string>("FIRM.FIRM_SITE");

                // Shares are read as Nullable<float>, so the two share fields take fractional
                // values or null.
                company.proportion_sf = Get<Nullable<float>>("FIRM.FIRM_SHARERF");

                company.proportion_mo = Get<Nullable<float>>("FIRM.FIRM_SHAREMUN");

                company.additional_info = Get<string>("FIRM.FIRM_ADDITINFO");

                company.participation_in_associations = Get<string>("FIRM.FIRM_SHAREORG");

                // Counts use Nullable<int>, so the target gets whole numbers or null rather than a
                // forced zero.
                company.srf_count = Get<Nullable<int>>("FIRM.FIRM_COUNTRFSUBJECTS");

                company.mo_count = Get<Nullable<int>>("FIRM.FIRM_COUNTMUNS");

                company.offices_count = Get<Nullable<int>>("FIRM.FIRM_OFFICECOUNT");

                // The staff totals and the three staff categories are separate flat fields, each
                // read with its own key. No sum is computed or checked here.
                company.staff_regular_total = Get<Nullable<int>>("FIRM.FIRM_STAFFTOTAL");

                company.staff_regular_administrative = Get<Nullable<int>>("FIRM.FIRM_STAFFADMIN");

                company.staff_regular_engineers = Get<Nullable<int>>("FIRM.FIRM_STAFFENGINEER");

                company.staff_regular_labor = Get<Nullable<int>>("FIRM.FIRM_STAFFWORKER");

                // The dismissal total and its three category counts are built in an object
                // initializer. The new CountDismissed is assigned to company.count_dismissed only
                // after all four Get calls return. If one of them throws, the property keeps its
                // previous object.
                company.count_dismissed = new CountDismissed
                {
                    count_dismissed = Get<Nullable<int>>("FIRM.FIRM_STAFFFIRETOTAL"),
                    count_dismissed_admins = Get<Nullable<int>>("FIRM.FIRM_STAFFFIREDADMIN"),
                    count_dismissed_engineers = Get<Nullable<int>>("FIRM.FIRM_STAFFFIREDENGINEER"),
                    count_dismissed_workers = Get<Nullable<int>>("FIRM.FIRM_STAFFFIREDWORKER")
                };

                // Accident and penalty counts are flat Nullable<int> values read straight from
                // FIRM.
                company.accidents_count = Get<Nullable<int>>("FIRM.FIRM_ACCIDENTCOUNT");

                company.prosecute_count = Get<Nullable<int>>("FIRM.FIRM_PENALTYCOUNT");

                // Document and membership fields are plain strings with no type conversion, unlike
                // the numeric fields around them.
                company.prosecute_copies_of_documents = Get<string>("FIRM.FIRM_COPYDOCS");

                company.tsg_management_members = Get<string>("FIRM.FIRM_MEMBERTSJ");

                company.audit_commision_members = Get<string>("FIRM.FIRM_MEMBERCOMISS");

                company.additional_info_freeform = Get<string>("FIRM.FIRM_ARBITINFO");

                // From this field on, keys take the FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN prefix followed
                // by a letter group and a number. The group here is JF_1.
                company.residents_count = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_1");

                // Key numbering follows the nesting. The total takes the bare key JF_2, and each
                // breakdown appends _1 to _4 in field order, so JF_2_3 feeds serviced_by_owner_uo.
                company.count_houses_under_mng_report_date = new CountHousesUnderMngReportDate
                {
                    count_houses_under_mng_report_date = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_2"),
                    serviced_by_tsg = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_2_1"),
                    serviced_by_tsg_uo = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_2_2"),
                    serviced_by_owner_uo = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_2_3"),
                    serviced_by_competition = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_2_4"),
                };

                // Same four breakdowns as the report-date group above, but every key uses JF_3.
                // The target is a distinct type, CountHousesUnderMngStartPeriod, with its own
                // total field.
                company.count_houses_under_mng_start_period = new CountHousesUnderMngStartPeriod
                {
                    count_houses_under_mng_start_period = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_3"),
                    serviced_by_tsg = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_3_1"),
                    serviced_by_tsg_uo = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_3_2"),
                    serviced_by_owner_uo = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_3_3"),
                    serviced_by_competition = Get<Nullable<int>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_3_4"),
                };

                // Area sums use Nullable<float>. JF_4 feeds the total, and JF_4_1 to JF_4_5 feed
                // by_houses_25, by_houses_26_50, by_houses_51_75, by_houses_76 and by_houses_alarm
                // in that order.
                company.sum_sq_houses_under_mng_report_date = new SumSqHousesUnderMngReportDate
                {
                    sum_sq_houses_under_mng_report_date = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_4"),
                    by_houses_25 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_4_1"),
                    by_houses_26_50 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_4_2"),
                    by_houses_51_75 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_4_3"),
                    by_houses_76 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_4_4"),
                    by_houses_alarm = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_4_5"),
                };

                // A three-key group: JF_5 is the total, JF_5_1 feeds the concluded-contracts area
                // and JF_5_2 feeds the terminated-contracts area.
                company.sum_sq_houses_under_mng_start_period = new SumSqHousesUnderMngStartPeriod
                {
                    sum_sq_houses_under_mng_start_period = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_5"),
                    sum_sq_houses_concluded_contracts = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_5_1"),
                    sum_sq_houses_terminated_contracts = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_5_2"),
                };

                // Uses the same five by_houses breakdowns as the area group, with JF_6 keys. The
                // last initializer entry has no trailing comma, which C# allows either way.
                company.avg_time_service_mkd = new AvgTimeServiceMkd
                {
                    avg_time_service_mkd = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_6"),
                    by_houses_25 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_6_1"),
                    by_houses_26_50 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_6_2"),
                    by_houses_51_75 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_6_3"),
                    by_houses_76 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_6_4"),
                    by_houses_alarm = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_JF_6_5")
                };

                // The FP keys start here. Money is read as Nullable<float>, which keeps about
                // seven significant digits. For example, 12345678.9 is stored as 12345679, so
                // larger amounts lose their fractional part at this step.
                company.income_of_mng = new IncomeOfMng
                {
                    income_of_mng = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_1"),
                    by_houses_25 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_1_1"),
                    by_houses_26_50 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_1_2"),
                    by_houses_51_75 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_1_3"),
                    by_houses_76 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_1_4"),
                    by_houses_alarm = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_1_5"),
                };

                // The same total-plus-five-breakdowns shape as income_of_mng, with FP_2 keys.
                company.income_of_usage = new IncomeOfUsage
                {
                    income_of_usage = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_2"),
                    by_houses_25 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_2_1"),
                    by_houses_26_50 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_2_2"),
                    by_houses_51_75 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_2_3"),
                    by_houses_76 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_2_4"),
                    by_houses_alarm = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_2_5")
                };

                // Utility breakdowns use six keys: FP_3_1 to FP_3_6 feed by_heating, by_electro,
                // by_gaz, by_hot_water, by_cold_water and by_sewerage in that order. The debt and
                // charge groups below follow the same pattern.
                company.income_of_ku = new IncomeOfKu
                {
                    income_of_ku = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_3"),
                    by_heating = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_3_1"),
                    by_electro = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_3_2"),
                    by_gaz = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_3_3"),
                    by_hot_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_3_4"),
                    by_cold_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_3_5"),
                    by_sewerage = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_3_6")
                };

                // Spending follows the by_houses pattern with FP_4 keys, FP_4 for the total and
                // FP_4_1 to FP_4_5 for the breakdowns.
                company.spending_of_mng = new SpendingOfMng
                {
                    spending_of_mng = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_4"),
                    by_houses_25 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_4_1"),
                    by_houses_26_50 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_4_2"),
                    by_houses_51_75 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_4_3"),
                    by_houses_76 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_4_4"),
                    by_houses_alarm = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_4_5")
                };

                // The claims group has a total under FP_5 and three named claim types under FP_5_1
                // to FP_5_3.
                company.claims_by_contracts_mng = new ClaimsByContractsMng
                {
                    claims_by_contracts_mng = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_5"),
                    claims_for_damage = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_5_1"),
                    claims_for_refusal = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_5_2"),
                    claims_for_short_shipment = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_5_3")
                };

                // Uses the six-utility pattern with FP_6 keys.
                company.claims_by_rso = new ClaimsByRso
                {
                    claims_by_rso = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6"),
                    by_heating = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_1"),
                    by_electro = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_2"),
                    by_gaz = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_3"),
                    by_hot_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_4"),
                    by_cold_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_5"),
                    by_sewerage = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_6_6")
                };

                company.net_assets = Get<Nullable<float>>("");

                // The financial document fields are strings read from FP_8 through FP_13, each
                // assigned to a flat property.
                company.annual_financial_statements = Get<string>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_8");

                company.revenues_expenditures_estimates = Get<string>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_9");

                company.performance_report = Get<string>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_10");

                company.members_meetings_minutes = Get<string>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_11");

                company.audit_commision_report = Get<string>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_12");

                company.audit_report = Get<string>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_FP_13");

                // The Z keys start here. The debt group uses the by_houses pattern, with Z_1 for
                // the total and Z_1_1 to Z_1_5 for the breakdowns.
                company.debt_for_mng = new DebtForMng
                {
                    debt_for_mng = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_1"),
                    by_houses_25 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_1_1"),
                    by_houses_26_50 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_1_2"),
                    by_houses_51_75 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_1_3"),
                    by_houses_76 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_1_4"),
                    by_houses_alarm = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_1_5"),
                };

                // A single flat value read from Z_2, assigned between two nested groups.
                company.debt_owners = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_2");

                // The owners' utility debt uses the six-utility pattern with Z_3 keys.
                company.debt_owners_for_ku = new DebtOwnersForKu
                {
                    debt_owners_for_ku = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_3"),
                    by_heating = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_3_1"),
                    by_electro = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_3_2"),
                    by_gaz = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_3_3"),
                    by_hot_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_3_4"),
                    by_cold_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_3_5"),
                    by_sewerage = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_3_6")
                };

                // This group reads Z_5 keys even though it comes before the Z_4 field below.
                // Statement order and key numbers do not line up one to one, so match fields by
                // key rather than by position.
                company.debt_uo_for_ku = new DebtUoForKu
                {
                    debt_uo_for_ku = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_5"),
                    by_heating = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_5_1"),
                    by_electro = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_5_2"),
                    by_gaz = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_5_3"),
                    by_hot_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_5_4"),
                    by_cold_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_5_5"),
                    by_sewerage = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_5_6")
                };

                // This flat field takes Z_4 and is assigned after the Z_5 group.
                company.debt_owners_communal = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_4");

                // Charges follow the by_houses pattern: Z_6 is the total and Z_6_1 to Z_6_5 are
                // the breakdowns.
                company.charged_for_mng = new ChargedForMng
                {
                    charged_for_mng = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_6"),
                    by_houses_25 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_6_1"),
                    by_houses_26_50 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_6_2"),
                    by_houses_51_75 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_6_3"),
                    by_houses_76 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_6_4"),
                    by_houses_alarm = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_6_5"),
                };

                // Resource charges follow the six-utility pattern with Z_7 keys.
                company.charged_for_resources = new ChargedForResources
                {
                    charged_for_resources = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_7"),
                    by_heating = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_7_1"),
                    by_electro = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_7_2"),
                    by_gaz = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_7_3"),
                    by_hot_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_7_4"),
                    by_cold_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_7_5"),
                    by_sewerage = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_Z_7_6")
                };

                // The D keys start here. Repair spending uses the by_houses pattern with D_1 keys.
                company.spending_repair = new SpendingRepair
		        {
		            spending_repair = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_1"),
                    by_houses_25 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_1_1"),
                    by_houses_26_50 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_1_2"),
                    by_houses_51_75 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_1_3"),
                    by_houses_76 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_1_4"),
                    by_houses_alarm = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_1_5"),
                };

                // The same by_houses pattern with D_2 keys, for SpendingBeauty.
                company.spending_beauty = new SpendingBeauty
				{
				    spending_beauty = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_2"),
                    by_houses_25 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_2_1"),
                    by_houses_26_50 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_2_2"),
                    by_houses_51_75 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_2_3"),
                    by_houses_76 = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_2_4"),
                    by_houses_alarm = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_2_5"),
                };

                // The funding sources for repair investment are six named parts under D_3_1 to
                // D_3_6, plus the total under D_3.
                company.spending_repair_invests = new SpendingRepairInvests
				{
				    spending_repair_invests = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_3"),
                    subsidy = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_3_1"),
                    credits = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_3_2"),
                    fin_lising = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_3_3"),
                    fin_service = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_3_4"),
                    contributions_residents = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_3_5"),
                    other_sources = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_3_6"),
                };

                // This group sets five utility breakdowns, D_4_1 to D_4_5, for by_heating through
                // by_cold_water. It also sets the total under D_4.
                company.payed_ku_by_statements = new PayedKuByStatements
				{
				    payed_ku_by_statements = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_4"),
                    by_heating = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_4_1"),
                    by_electro = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_4_2"),
                    by_gaz = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_4_3"),
                    by_hot_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_4_4"),
                    by_cold_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_4_5"),
                };

                // Same five breakdowns as the group above, with D_5 keys, for PayedKuByNeeds.
                company.payed_ku_by_needs = new PayedKuByNeeds
				{
				    payed_ku_by_needs = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_5"),
                    by_heating = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_5_1"),
                    by_electro = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_5_2"),
                    by_gaz = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_5_3"),
                    by_hot_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_5_4"),
                    by_cold_water = Get<Nullable<float>>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_5_5"),
                };

                // The last three fields are strings from D_6, D_7 and D_8. After them the method
                // ends, with company fully assigned as far as this code sets it.
                company.management_contract = Get<string>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_6");

                company.services_cost = Get<string>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_7");

                company.tariffs = Get<string>("FIRM(FIRM_ID=FIRM_ID)FIRMEXTEN.FIRMEXTEN_D_8");
            }
        }
    }
}
