// Data contracts of the Reforma API service (namespace https://api.reformagkh.ru/api_document_literal) that the generated
// proxy in ReformagkhApiApiWrapper.cs and ApiSoapPortClient.cs refers to, written from their uses in
// this library, GkhImport (Form_reformagkh_api) and ObmeVio (ExportControl): only the members used.
namespace ReformaGkhApi.ReformaGkhService {
    using System;
    using System.Xml.Serialization;

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class ReportingPeriod {
        /// <summary>
        /// XmlSerializer maps each public field to an element with the same name, so renaming a
        /// field changes the XML it reads and writes. id is a plain int: it is always written, and
        /// it reads back as 0 when the element is absent, so a missing id cannot be told from a
        /// real 0.
        /// </summary>
        public int id;
        /// <summary>
        /// date_start and date_end are non-nullable DateTime values. They are always serialized,
        /// and an unset one goes out as DateTime.MinValue rather than being left out.
        /// </summary>
        public DateTime date_start;
        public DateTime date_end;
        /// <summary>
        /// is_988 is a non-nullable bool, so it reads as false when the element is missing. Nothing
        /// in this type links it to the *988 response and data types below.
        /// </summary>
        public bool is_988;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class FullAddress {
        /// <summary>
        /// Every member is a string, so an absent element leaves null and an empty element gives an
        /// empty string. The address is held as separate parts and never as one formatted line.
        /// </summary>
        public string houseguid;
        /// <summary>
        /// Each level comes as a formal_name and short_name pair, and either half may be null on
        /// its own. Code that builds a display address has to combine the pairs itself.
        /// </summary>
        public string region_formal_name;
        public string region_short_name;
        /// <summary>
        /// city1 and city2 are two independent levels with the same pair layout. Either may be
        /// absent, so code joining them should skip null parts.
        /// </summary>
        public string city1_formal_name;
        public string city1_short_name;
        public string city2_formal_name;
        public string city2_short_name;
        public string street_formal_name;
        public string street_short_name;
        /// <summary>
        /// house_number, building, block and letter are strings, not numbers. Any text the service
        /// sends passes through unchanged, and numeric comparison needs parsing first.
        /// </summary>
        public string house_number;
        public string building;
        public string block;
        public string letter;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseData {
        /// <summary>
        /// Pairs the integer house_id with a FullAddress. A missing house_id reads as 0, while a
        /// missing full_address reads as null.
        /// </summary>
        public int house_id;
        public FullAddress full_address;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GetHouseListByPageHandlerResponse {
        /// <summary>
        /// One page of a paged house list. page_count is the count the service reports, and data
        /// holds this page's houses. data stays null when its element is absent, so loops over it
        /// need a null check.
        /// </summary>
        public int page_count;
        public HouseData[] data;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class FiasAddress {
        /// <summary>
        /// Only city_id is modelled, and it is kept as a string so the service's value is stored
        /// as-is without parsing. CompanyProfileData988 uses this type for both legal_address and
        /// actual_address.
        /// </summary>
        public string city_id;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class FileObject {
        /// <summary>
        /// name and data are both strings. XmlSerializer writes data as plain element text and does
        /// no encoding of its own, so binary content has to be turned into text before it is
        /// assigned here.
        /// </summary>
        public string name;
        public string data;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class FileInfo {
        /// <summary>
        /// Holds only the integer id. GetHouseProfile988Response.files_info is an array of these.
        /// </summary>
        public int id;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class RequestState { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class SetRequestForSubmitInnStatus { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseInfo { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class UnlinkHouseFromOrganizationData { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class NewCompanyProfileData { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GetHouseProfileResponse { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GetHouseProfileSFResponse { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GetHouseProfileSF988Response { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GetHouseProfileSFActualResponse { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GetCompanyProfileResponse { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GetCompanyProfileSFResponse { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GetCompanyProfileSF988Response { }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GetHouseProfile988Response {
        /// <summary>
        /// Top-level payload for one house profile. Identifiers and the address sit at the top, the
        /// details are in house_profile_data, and attached files are in files_info. house_id and
        /// stage are plain ints and read as 0 when absent.
        /// </summary>
        public int house_id;
        /// <summary>
        /// inn is a string rather than a number, so leading zeros survive a round trip where an int
        /// would drop them.
        /// </summary>
        public string inn;
        public FullAddress full_address;
        /// <summary>
        /// stage is stored exactly as received, and this type sets no range on it.
        /// </summary>
        public int stage;
        /// <summary>
        /// last_update is a non-nullable DateTime. It is always serialized and reads as
        /// DateTime.MinValue when the element is missing, which is the value to test for an absent
        /// timestamp.
        /// </summary>
        public DateTime last_update;
        public HouseProfileData988 house_profile_data;
        /// <summary>
        /// null when the element is absent. Each entry carries only an id.
        /// </summary>
        public FileInfo[] files_info;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseProfileData988 {
        /// <summary>
        /// Almost every member is nullable. XmlSerializer writes a null Nullable field as an
        /// element marked xsi:nil instead of dropping it, and reads such an element back as null.
        /// Areas use decimal?, so a value such as 1234.56 keeps its exact digits.
        /// </summary>
        public decimal? area_total;
        public decimal? area_residential;
        public decimal? area_non_residential;
        public decimal? area_common_property;
        /// <summary>
        /// is_alarm is the one plain bool here: it is always written and defaults to false.
        /// alarm_info is a separate reference that may be null whatever is_alarm holds, and nothing
        /// in this class keeps the two consistent.
        /// </summary>
        public bool is_alarm;
        public HouseAlarm alarm_info;
        /// <summary>
        /// Integer codes such as this one, house_type, foundation_type, wall_material and the
        /// engineering *_type fields are int? with no enum. Any value the service sends is
        /// accepted.
        /// </summary>
        public int? method_of_forming_overhaul_fund;
        /// <summary>
        /// Years are int? here, while HouseProfileData keeps exploitation_start_year as a string.
        /// Code moving data between the two shapes has to convert.
        /// </summary>
        public int? exploitation_start_year;
        public int? built_year;
        public string project_type;
        public int? house_type;
        /// <summary>
        /// floor_count_max and floor_count_min are independent fields, and nothing here checks that
        /// min does not exceed max.
        /// </summary>
        public int? floor_count_max;
        public int? floor_count_min;
        public int? entrance_count;
        public int? elevators_count;
        /// <summary>
        /// flats_count, living_quarters_count and not_living_quarters_count are separate counts.
        /// This type enforces no sum rule between them.
        /// </summary>
        public int? flats_count;
        public int? living_quarters_count;
        public int? not_living_quarters_count;
        public decimal? area_land;
        public decimal? parking_square;
        public int? energy_efficiency;
        public string additional_info;
        /// <summary>
        /// has_playground and has_sportsground are bool?, so three states survive a round trip:
        /// true, false and null.
        /// </summary>
        public bool? has_playground;
        public bool? has_sportsground;
        public string other_beautification;
        public int? foundation_type;
        public int? floor_type;
        public int? wall_material;
        public decimal? area_basement;
        public int? chute_type;
        public int? chute_count;
        /// <summary>
        /// An array of HouseCadastralNumber wrappers, so a house can carry several numbers here.
        /// HouseProfileData holds a single cadastral_number string instead.
        /// </summary>
        public HouseCadastralNumber[] cadastral_numbers;
        public int? electrical_type;
        public int? electrical_entries_count;
        public int? heating_type;
        public int? hot_water_type;
        public int? cold_water_type;
        public int? sewerage_type;
        public decimal? sewerage_cesspools_volume;
        public int? gas_type;
        public int? ventilation_type;
        public int? firefighting_type;
        public int? drainage_type;
        /// <summary>
        /// The repeating parts from facades through common_meetings are arrays of the House* types
        /// below. Each is null when its element is absent, so iterate only after a null check.
        /// </summary>
        public HouseFacade[] facades;
        public HouseRoof[] roofs;
        public HouseAdditionalEquipment[] additional_equipments;
        public HouseMeteringDevice[] metering_devices;
        public HouseLift[] lifts;
        /// <summary>
        /// management_contract, overhaul and report are single nested objects, not arrays, and are
        /// null when absent.
        /// </summary>
        public HouseManagementContract management_contract;
        public HouseService[] services;
        public HouseCommunalService[] communal_services;
        public HouseCommonProperty[] common_properties;
        public HouseOverhaul overhaul;
        public HouseCommonMeeting[] common_meetings;
        public HouseReport report;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseAlarm {
        /// <summary>
        /// Wraps a single HouseAlarmFailure. Code reading failure details must null-check both
        /// alarm_info and failure.
        /// </summary>
        public HouseAlarmFailure failure;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseAlarmFailure {
        /// <summary>
        /// reason is an int? code. The document is described by three separate fields, and any of
        /// them may be null on its own.
        /// </summary>
        public int? reason;
        public string document_name;
        public DateTime? document_date;
        public string document_number;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseCadastralNumber {
        /// <summary>
        /// Kept as a string, so separators and leading zeros are preserved exactly.
        /// </summary>
        public string cadastral_number;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseFacade {
        /// <summary>
        /// The only member, an int? code. Each element of HouseProfileData988.facades is one of
        /// these.
        /// </summary>
        public int? type;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseRoof {
        /// <summary>
        /// roof_type and roofing_type are two separate int? codes that can be set independently.
        /// </summary>
        public int? roof_type;
        public int? roofing_type;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseAdditionalEquipment {
        /// <summary>
        /// Unlike the other House* entries, type here is free text rather than an int? code, and it
        /// is paired with a free-text description.
        /// </summary>
        public string type;
        public string description;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseMeteringDevice {
        /// <summary>
        /// is_default is bool?, so null stays distinct from false. The four int? members are codes
        /// stored without an enum.
        /// </summary>
        public bool? is_default;
        public int? communal_resource_type;
        public int? availability;
        public int? meter_type;
        public int? unit_of_measurement;
        /// <summary>
        /// Both dates are DateTime?, so a missing date is written as nil rather than as
        /// DateTime.MinValue, which is what the non-nullable dates in this file produce.
        /// </summary>
        public DateTime? commissioning_date;
        public DateTime? calibration_date;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseLift {
        /// <summary>
        /// porch_number is a string, so it can hold non-numeric labels. commissioning_year is an
        /// int?, whereas Lift in the older shape keeps its dates as strings.
        /// </summary>
        public string porch_number;
        public int? type;
        public int? commissioning_year;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseManagementContract {
        /// <summary>
        /// date_start is the one non-nullable date in this class. It is always written and goes out
        /// as DateTime.MinValue when unset, while the other dates are DateTime? and may be nil.
        /// </summary>
        public DateTime date_start;
        public string management_reason;
        public string confirm_method_document_name;
        public DateTime? confirm_method_document_date;
        public string confirm_method_document_number;
        public DateTime? management_contract_date;
        /// <summary>
        /// A bare int[]. With no array attributes, XmlSerializer wraps it in an element named after
        /// the field and writes each value as a child element named int.
        /// </summary>
        public int[] management_contract_files;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseService {
        /// <summary>
        /// name is an int? code and name_other is a free-text alternative. Both can be set at once,
        /// and nothing here prefers one over the other.
        /// </summary>
        public int? id;
        public int? name;
        public string name_other;
        /// <summary>
        /// date_stop and stop_reason_type are both nullable and may be null independently.
        /// </summary>
        public DateTime? date_stop;
        public int? stop_reason_type;
        /// <summary>
        /// costs holds yearly planned costs and report holds reported actuals. report may be null
        /// even when costs is present.
        /// </summary>
        public HouseServiceCost[] costs;
        public HouseServiceReport report;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseServiceCost {
        /// <summary>
        /// year is a non-nullable int, so every entry carries a year (0 if the element is missing),
        /// while plan_cost_per_unit may be nil. This type does not prevent duplicate years within
        /// one costs array.
        /// </summary>
        public int year;
        public decimal? plan_cost_per_unit;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseServiceReport {
        /// <summary>
        /// fact_cost_per_unit sits beside the per-volume breakdown. Nothing here relates it to the
        /// volumes' cost_per_unit values.
        /// </summary>
        public decimal? fact_cost_per_unit;
        public HouseServiceReportVolume[] volumes;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseServiceReportVolume {
        /// <summary>
        /// All members are nullable. periodicity and unit_of_measurement are int? codes, and
        /// cost_per_unit is decimal? for exact amounts.
        /// </summary>
        public int? id;
        public string name;
        public int? periodicity;
        public int? unit_of_measurement;
        public decimal? cost_per_unit;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseCommunalService {
        /// <summary>
        /// The widest House* entry. In one flat class it holds identity, a stop date and reason,
        /// provider and contract data, tariff text, and consumption norms, plus the nested costs,
        /// normative acts and volumes report.
        /// </summary>
        public int? id;
        public bool? is_default;
        public int? type;
        public int? filling_fact;
        public DateTime? date_stop;
        public int? stop_reason_type;
        /// <summary>
        /// stop_reason is free text next to the int? code stop_reason_type. The two are independent
        /// and either can be null.
        /// </summary>
        public string stop_reason;
        public int? service_method;
        /// <summary>
        /// tariff_description and tariff_description_file_id can be set together, singly or not at
        /// all.
        /// </summary>
        public string tariff_description;
        public int? tariff_description_file_id;
        public bool? supplied_via_management_organization;
        /// <summary>
        /// provider_inn is a string, so leading zeros are kept. Nothing checks the provider fields
        /// against supplied_via_management_organization.
        /// </summary>
        public string provider_inn;
        public string provider_name;
        public string provider_additional_info;
        public DateTime? supply_contract_date;
        public string supply_contract_number;
        /// <summary>
        /// Each entry has its own tariff_start_date. The array keeps whatever order the service
        /// sends, so code picking the current tariff should compare dates, not positions.
        /// </summary>
        public HouseCommunalServiceCost[] costs;
        public DateTime? legal_act_of_tariff_date;
        public string legal_act_of_tariff_number;
        public string legal_act_of_tariff_org_name;
        /// <summary>
        /// Two parallel norm groups follow: consumption_norm with its unit code and note, then the
        /// same three fields for common needs. Each value, unit and note is nullable on its own.
        /// </summary>
        public decimal? consumption_norm;
        public int? consumption_norm_unit_of_measurement;
        public string consumption_norm_additional_info;
        public decimal? consumption_norm_on_common_needs;
        public int? consumption_norm_on_common_needs_unit_of_measurement;
        public string consumption_norm_on_common_needs_additional_info;
        public HouseCommunalServiceNormativeAct[] normative_acts;
        /// <summary>
        /// A single nested object, null when absent.
        /// </summary>
        public HouseCommunalServiceVolumesReport volumes_report;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseCommunalServiceCost {
        /// <summary>
        /// tariff is decimal?, so a value such as 12.34 keeps its exact cents. unit_of_measurement
        /// is an int? code.
        /// </summary>
        public int? id;
        public decimal? tariff;
        public DateTime? tariff_start_date;
        public int? unit_of_measurement;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseCommunalServiceNormativeAct {
        /// <summary>
        /// Identifies an act by date, number and issuing organization name. All of these and id are
        /// nullable.
        /// </summary>
        public int? id;
        public DateTime? document_date;
        public string document_number;
        public string document_organization_name;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseCommunalServiceVolumesReport {
        /// <summary>
        /// All amounts are decimal? and independent. No relation between the accrued, paid, arrears
        /// and supplier figures is computed or checked here.
        /// </summary>
        public int? unit_of_measurement;
        public decimal? total_volume;
        public decimal? accrued_consumer;
        public decimal? paid_by_consumers_amount;
        public decimal? consumer_arrears;
        public decimal? cash_to_provider_payment;
        public decimal? paid_to_supplier_amount;
        public decimal? arrear_to_supplier_amount;
        public decimal? total_penalties;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseCommonProperty {
        /// <summary>
        /// name and function are free text and area is decimal?. rent is null when its element is
        /// absent.
        /// </summary>
        public string name;
        public string function;
        public decimal? area;
        public HouseCommonPropertyRent rent;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseCommonPropertyRent {
        /// <summary>
        /// cost_per_month is decimal? for exact money values. The contract and protocol dates are
        /// DateTime? and may be nil independently of their numbers.
        /// </summary>
        public string provider_inn;
        public string provider_name;
        public string contract_number;
        public DateTime? contract_date;
        public DateTime? contract_start_date;
        public decimal? cost_per_month;
        public DateTime? common_meeting_protocol_date;
        public string common_meeting_protocol_number;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseOverhaul {
        /// <summary>
        /// payment_amount_for_1sm is decimal?. The provider and protocol fields repeat the names
        /// used in HouseCommonPropertyRent, and each is nullable on its own.
        /// </summary>
        public string provider_inn;
        public string provider_name;
        public DateTime? common_meeting_protocol_date;
        public string common_meeting_protocol_number;
        public decimal? payment_amount_for_1sm;
        public string additional_info;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseCommonMeeting {
        /// <summary>
        /// protocol_file_id is an int? next to the protocol date and number. Each entry in
        /// common_meetings describes one protocol.
        /// </summary>
        public DateTime? protocol_date;
        public string protocol_number;
        public int? protocol_file_id;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseReport {
        /// <summary>
        /// Groups four report sections, each its own nested class and each null when absent. Check
        /// the section before reading any figure in it.
        /// </summary>
        public HouseReportCommon common;
        public HouseReportCommunalService communal_service;
        public HouseReportClaimsToConsumers claims_to_consumers;
        public HouseReportQualityOfWorkClaims house_report_quality_of_work_claims;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseReportCommon {
        /// <summary>
        /// Opening balances, charges, receipts, a total and closing balances, all decimal?.
        /// cash_total and the balances are stored as sent and are never recomputed from the other
        /// fields.
        /// </summary>
        public decimal? cash_balance_beginning_period_consumers_overpayment;
        public decimal? cash_balance_beginning_period;
        public decimal? cash_balance_beginning_period_consumers_arrears;
        public decimal? charged_for_services;
        public decimal? charged_for_maintenance_of_house;
        public decimal? charged_for_maintenance_work;
        public decimal? charged_for_management_service;
        public decimal? received_cash;
        public decimal? received_cash_from_owners;
        public decimal? received_target_payment_from_owners;
        public decimal? received_subsidies;
        public decimal? received_from_use_of_common_property;
        public decimal? received_from_other;
        public decimal? cash_total;
        public decimal? cash_balance_ending_period_consumers_overpayment;
        public decimal? cash_balance_ending_period;
        public decimal? cash_balance_ending_period_consumers_arrears;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseReportCommunalService {
        /// <summary>
        /// The balances are decimal? amounts and the three claims_* members are int? counts.
        /// Nothing here checks that satisfied plus denied stays within received.
        /// </summary>
        public decimal? balance_beginning_period_consumers_overpayment;
        public decimal? balance_beginning_period;
        public decimal? balance_beginning_period_consumers_arrears;
        public decimal? balance_ending_period_consumers_overpayment;
        public decimal? balance_ending_period;
        public decimal? balance_ending_period_consumers_arrears;
        public int? claims_received_count;
        public int? claims_satisfied_count;
        public int? claims_denied_count;
        public decimal? produced_recalculation_amount;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseReportClaimsToConsumers {
        /// <summary>
        /// Two int? counts and one decimal? amount, all of which may be nil.
        /// </summary>
        public int? sent_claims_count;
        public int? filed_actions_count;
        public decimal? received_cash_amount;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseReportQualityOfWorkClaims {
        /// <summary>
        /// Same four members and types as the claims part of HouseReportCommunalService, but a
        /// separate class. Copying between the two needs member-by-member assignment.
        /// </summary>
        public int? claims_received_count;
        public int? claims_satisfied_count;
        public int? claims_denied_count;
        public decimal? produced_recalculation_amount;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GetCompanyProfile988Response {
        /// <summary>
        /// Top-level company payload: inn and names, house totals, and the detail in
        /// company_profile_data. under_management_houses_square is decimal?, while the detail's
        /// proportion fields are float?.
        /// </summary>
        public string inn;
        public string name_full;
        public string name_short;
        public int? under_management_houses_count;
        public decimal? under_management_houses_square;
        public CompanyProfileData988 company_profile_data;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class CompanyProfileData988 {
        public Okopf okopf;
        /// <summary>
        /// surname, firstname and middlename are three separate strings. Any may be null, and they
        /// are not joined here.
        /// </summary>
        public string surname;
        public string firstname;
        public string middlename;
        public string ogrn;
        /// <summary>
        /// legal_address and actual_address are two independent references that can be null
        /// separately.
        /// </summary>
        public FiasAddress legal_address;
        public FiasAddress actual_address;
        public string phone;
        public string fax;
        public string email;
        public string site;
        public string work_time;
        public string dispatcher_phone;
        public string dispatcher_work_time;
        /// <summary>
        /// proportion_sf and proportion_mo are float?, binary floating point with about seven
        /// significant digits, unlike the decimal? money fields later in this class.
        /// </summary>
        public float? proportion_sf;
        public float? proportion_mo;
        /// <summary>
        /// The total is stored next to its three parts with no sum check. A total of 10 with parts
        /// 3, 4 and 5 passes through unchanged.
        /// </summary>
        public int? staff_regular_total;
        public int? staff_regular_administrative;
        public int? staff_regular_engineers;
        public int? staff_regular_labor;
        public string membership_information;
        /// <summary>
        /// licenses and disturbances are arrays, null when absent.
        /// </summary>
        public License[] licenses;
        public Disturbance[] disturbances;
        /// <summary>
        /// These amounts are decimal?. debt_for_thermal_energy sits beside its by_heating and
        /// by_hot_water parts, and no sum between them is enforced.
        /// </summary>
        public decimal? income_of_mng;
        public decimal? spending_of_mng;
        public decimal? debt_for_ku;
        public decimal? debt_for_thermal_energy;
        public decimal? debt_for_thermal_energy_by_heating;
        public decimal? debt_for_thermal_energy_by_hot_water;
        public decimal? debt_for_hot_water;
        public decimal? debt_for_cold_water;
        public decimal? debt_for_sewerage;
        public decimal? debt_for_gas;
        public decimal? debt_for_electrical_energy;
        public decimal? debt_for_other;
        /// <summary>
        /// Both are bare int[] lists. XmlSerializer writes each as a wrapper element with child
        /// elements named int.
        /// </summary>
        public int[] annual_financial_statement_files;
        public int[] performance_report_files;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class License {
        /// <summary>
        /// license_number is text. The receipt date, the authority and license_document_file_id are
        /// each nullable separately.
        /// </summary>
        public string license_number;
        public DateTime? license_receipt_date;
        public string license_issuing_authority;
        public int? license_document_file_id;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class Disturbance {
        /// <summary>
        /// person_type is an int? code, while person_fio and person_position are free text.
        /// number_of_disturbance is an int? count and amount_of_penalty is a decimal?.
        /// </summary>
        public DateTime? date_of_responsibility;
        public int? person_type;
        public string person_fio;
        public string person_position;
        public string subject_of_disturbance;
        public string supervisory_authority_name;
        public int? number_of_disturbance;
        public decimal? amount_of_penalty;
        /// <summary>
        /// These four fields describe one document and are each nullable. measures_to_eliminate is
        /// free text.
        /// </summary>
        public string document_name;
        public DateTime? document_date;
        public string document_number;
        public int? document_file_id;
        public string measures_to_eliminate;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HouseProfileData {
        /// <summary>
        /// area_total is the only non-nullable number in this class. It is always serialized and
        /// goes out as 0 when unset, while every other area is decimal? and may be nil.
        /// </summary>
        public decimal area_total;
        public decimal? area_residential;
        public decimal? area_non_residential;
        /// <summary>
        /// This shape keeps cadastral_number and exploitation_start_year as single strings.
        /// HouseProfileData988 uses an array of HouseCadastralNumber and an int? year.
        /// </summary>
        public string cadastral_number;
        public string exploitation_start_year;
        public string project_type;
        public string location_description;
        public string individual_name;
        public int? house_type;
        public int? wall_material;
        public int? floor_type;
        /// <summary>
        /// A single int? here, whereas HouseProfileData988 splits floors into floor_count_max and
        /// floor_count_min.
        /// </summary>
        public int? storeys_count;
        public int? entrance_count;
        public int? elevators_count;
        /// <summary>
        /// area_private, area_municipal and area_national are independent decimal? parts, and no
        /// check ties their sum to area_total.
        /// </summary>
        public decimal? area_private;
        public decimal? area_municipal;
        public decimal? area_national;
        public decimal? area_land;
        public decimal? area_territory;
        public string inventory_number;
        public int? flats_count;
        public int? residents_count;
        public int? accounts_count;
        public string construction_features;
        /// <summary>
        /// The actual and normative expense are stored side by side. No ratio or comparison between
        /// them is computed here.
        /// </summary>
        public decimal? thermal_actual_expense;
        public decimal? thermal_normative_expense;
        public int? energy_efficiency;
        /// <summary>
        /// These dates are DateTime?, while the last_overhaul_date members of the nested parts are
        /// plain strings.
        /// </summary>
        public DateTime? energy_audit_date;
        public DateTime? privatization_start_date;
        /// <summary>
        /// deterioration_total is not derived from the three part values that follow.
        /// </summary>
        public decimal? deterioration_total;
        public decimal? deterioration_foundation;
        public decimal? deterioration_bearing_walls;
        public decimal? deterioration_floor;
        /// <summary>
        /// Each building part and system is a single nested object, null when absent. lifts is the
        /// only array in this class.
        /// </summary>
        public Facade facade;
        public Roof roof;
        public Basement basement;
        public CommonSpace common_space;
        public Chute chute;
        public HeatingSystem heating_system;
        public HotWaterSystem hot_water_system;
        public ColdWaterSystem cold_water_system;
        public SewerageSystem sewerage_system;
        public ElectricitySystem electricity_system;
        public GasSystem gas_system;
        public Lift[] lifts;
        public ManagementContract management_contract;
        /// <summary>
        /// Six provider slots reuse the one Provider class, so any change to Provider alters all
        /// six.
        /// </summary>
        public Provider heating_provider;
        public Provider electricity_provider;
        public Provider gas_provider;
        public Provider hot_water_provider;
        public Provider cold_water_provider;
        public Provider drainage_provider;
        public Finance finance;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class Facade {
        /// <summary>
        /// All areas are decimal? and independent. area_total is not derived from the plastered,
        /// panel, siding, glazing and door areas.
        /// </summary>
        public decimal? area_total;
        public decimal? area_plastered;
        public decimal? area_unplastered;
        public decimal? area_panel;
        public decimal? area_tiled;
        public decimal? area_lined_siding;
        public decimal? area_wooden;
        public decimal? area_insulated_decorative_plaster;
        public decimal? area_insulated_tiles;
        public decimal? area_insulated_siding;
        public decimal? area_riprap;
        public decimal? area_glazing_common_wooden;
        public decimal? area_glazing_common_plastic;
        public decimal? area_glazing_individual_wooden;
        public decimal? area_door_fillings_metal;
        public decimal? area_door_fillings_others;
        /// <summary>
        /// A string, not a DateTime, so XmlSerializer passes any text through without parsing or
        /// checking it as a date.
        /// </summary>
        public string last_overhaul_date;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class Roof {
        /// <summary>
        /// area_total is stored beside the pitched and flat areas with no sum check. A total of 100
        /// with parts 40, 30, 20 and 5 is kept as sent.
        /// </summary>
        public decimal? area_total;
        public decimal? area_pitched_slate;
        public decimal? area_pitched_metal;
        public decimal? area_pitched_others;
        public decimal? area_flat;
        public string last_overhaul_date;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class Basement {
        /// <summary>
        /// basement_stage is an int? code. The basement_ prefix on these members is part of the
        /// element names XmlSerializer reads and writes.
        /// </summary>
        public int? basement_stage;
        public decimal? basement_area;
        public string basement_last_overhaul_date;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class CommonSpace {
        /// <summary>
        /// The common_space_ prefix becomes part of the element names, exactly as written.
        /// </summary>
        public decimal? common_space_area;
        public string common_space_overhaul_date;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class Chute {
        /// <summary>
        /// chute_count sits inside this nested object here, while HouseProfileData988 holds
        /// chute_count directly on the profile.
        /// </summary>
        public int? chute_count;
        public string chute_last_overhaul_date;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HeatingSystem {
        /// <summary>
        /// system_name is an int? code. elevators is the one member this class has that
        /// HotWaterSystem lacks.
        /// </summary>
        public int? system_name;
        public int? elevators;
        public decimal? system_length;
        public string last_overhaul_date;
        public int? input_points_count;
        public int? control_nodes_count;
        public int? metering_devices_count;
        public int? provisioning;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class HotWaterSystem {
        public int? system_name;
        public decimal? system_length;
        public string last_overhaul_date;
        public int? input_points_count;
        public int? control_nodes_count;
        public int? metering_devices_count;
        public int? provisioning;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class ColdWaterSystem {
        /// <summary>
        /// Has no control_nodes_count, unlike HeatingSystem and HotWaterSystem. By default
        /// XmlSerializer skips unknown elements, so such an element would be skipped.
        /// </summary>
        public int? system_name;
        public decimal? system_length;
        public string last_overhaul_date;
        public int? input_points_count;
        public int? metering_devices_count;
        public int? provisioning;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class SewerageSystem {
        /// <summary>
        /// Holds only the name code, the length and last_overhaul_date, with no counts or
        /// provisioning code.
        /// </summary>
        public int? system_name;
        public decimal? system_length;
        public string last_overhaul_date;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class ElectricitySystem {
        /// <summary>
        /// Same members in the same order as ColdWaterSystem. Keeping the classes separate means a
        /// change to one leaves the other's XML alone.
        /// </summary>
        public int? system_name;
        public decimal? system_length;
        public string last_overhaul_date;
        public int? input_points_count;
        public int? metering_devices_count;
        public int? provisioning;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class GasSystem {
        /// <summary>
        /// Adds system_length_no_requirements beside system_length. Both are decimal?, and neither
        /// is derived from the other.
        /// </summary>
        public int? system_name;
        public decimal? system_length;
        public decimal? system_length_no_requirements;
        public string last_overhaul_date;
        public int? input_points_count;
        public int? metering_devices_count;
        public int? provisioning;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class Lift {
        /// <summary>
        /// All dates and plan_period are strings here, unlike HouseLift's int? commissioning_year.
        /// stops_count and capacity are int?.
        /// </summary>
        public string porch_number;
        public string factory_number;
        public int? stops_count;
        public int? capacity;
        public string date_exploitation;
        public string date_last_repair;
        public string plan_period;
        public string manufacturer;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class ManagementContract {
        /// <summary>
        /// contract_type is an int? code and the two dates are DateTime?. The remaining members are
        /// free text, so service_cost is not a number and cannot be summed without parsing.
        /// </summary>
        public int? contract_type;
        public DateTime? date_start;
        public DateTime? plan_date_stop;
        public string jobs;
        public string responsibility;
        public string notice;
        public string service_cost;
        public string resources_tsz_zsk;
        public string terms_service_tsz_zsk;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class Provider {
        /// <summary>
        /// inn is a string, so leading zeros are kept. The two bool? members keep null distinct
        /// from false.
        /// </summary>
        public string inn;
        public string alias;
        public string additional_info;
        public bool? supplied_via_management_organization;
        public bool? is_supported;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class Finance {
        /// <summary>
        /// Every amount is decimal? and independent. debt_owners_total and charged_owners_total are
        /// stored as sent and are not summed from the per-resource members.
        /// </summary>
        public decimal? income_management;
        public decimal? income_management_common_property;
        public decimal? management_costs;
        public decimal? debt_owners_total;
        public decimal? charged_owners_total;
        public decimal? payment_claims_compensation;
        public decimal? payment_claims_refusal;
        public decimal? payment_claims_not_delivered;
        public decimal? repair_work;
        public decimal? beautification_work;
        public decimal? raised_funds_subsidies;
        public decimal? raised_funds_credits;
        public decimal? raised_funds_leasing;
        public decimal? raised_funds_energy_service;
        public decimal? raised_funds_contributions;
        public decimal? raised_funds_others;
        /// <summary>
        /// income_supply_*, debt_owners_* and charged_services_* each cover the same six resources
        /// in the same order: heating, electricity, gaz, hot_water, cold_water, wastewater.
        /// </summary>
        public decimal? income_supply_heating;
        public decimal? income_supply_electricity;
        public decimal? income_supply_gaz;
        public decimal? income_supply_hot_water;
        public decimal? income_supply_cold_water;
        public decimal? income_supply_wastewater;
        public decimal? debt_owners_heating;
        public decimal? debt_owners_electricity;
        public decimal? debt_owners_gaz;
        public decimal? debt_owners_hot_water;
        public decimal? debt_owners_cold_water;
        public decimal? debt_owners_wastewater;
        public decimal? charged_services_heating;
        public decimal? charged_services_electricity;
        public decimal? charged_services_gaz;
        public decimal? charged_services_hot_water;
        public decimal? charged_services_cold_water;
        public decimal? charged_services_wastewater;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class CompanyProfileData {
        /// <summary>
        /// Most numeric values in this older company shape are float?, not decimal?, so large money
        /// amounts lose precision. For example, 12345678.9 held as a float becomes 12345679.
        /// </summary>
        public string ogrn;
        /// <summary>
        /// The only DateTime? here. Documents such as annual_financial_statements and audit_report
        /// are kept as strings.
        /// </summary>
        public DateTime? date_assignment_ogrn;
        public string name_authority_assigning_ogrn;
        public string work_time;
        public string phone;
        public string email;
        public string site;
        public float? proportion_sf;
        public float? proportion_mo;
        public string additional_info;
        public string participation_in_associations;
        /// <summary>
        /// srf_count, mo_count and offices_count are int? counts. staff_regular_total sits beside
        /// its three parts without any sum check.
        /// </summary>
        public int? srf_count;
        public int? mo_count;
        public int? offices_count;
        public int? staff_regular_total;
        public int? staff_regular_administrative;
        public int? staff_regular_engineers;
        public int? staff_regular_labor;
        /// <summary>
        /// The nested objects from here to payed_ku_by_needs share a pattern: one member named like
        /// its class in snake_case holds the total, and the others break it down. C# forbids a
        /// member named exactly like its enclosing type, which the PascalCase class names avoid.
        /// </summary>
        public CountDismissed count_dismissed;
        public int? accidents_count;
        public int? prosecute_count;
        public string prosecute_copies_of_documents;
        public string tsg_management_members;
        public string audit_commision_members;
        public string additional_info_freeform;
        public int? residents_count;
        public CountHousesUnderMngReportDate count_houses_under_mng_report_date;
        public CountHousesUnderMngStartPeriod count_houses_under_mng_start_period;
        public SumSqHousesUnderMngReportDate sum_sq_houses_under_mng_report_date;
        public SumSqHousesUnderMngStartPeriod sum_sq_houses_under_mng_start_period;
        public AvgTimeServiceMkd avg_time_service_mkd;
        public IncomeOfMng income_of_mng;
        public IncomeOfUsage income_of_usage;
        public IncomeOfKu income_of_ku;
        public SpendingOfMng spending_of_mng;
        public ClaimsByContractsMng claims_by_contracts_mng;
        public ClaimsByRso claims_by_rso;
        public float? net_assets;
        public string annual_financial_statements;
        public string revenues_expenditures_estimates;
        public string performance_report;
        public string members_meetings_minutes;
        public string audit_commision_report;
        public string audit_report;
        public DebtForMng debt_for_mng;
        /// <summary>
        /// debt_owners and debt_owners_communal are bare float? values, while debt_owners_for_ku is
        /// a nested breakdown. The code does not relate the three.
        /// </summary>
        public float? debt_owners;
        public DebtOwnersForKu debt_owners_for_ku;
        public DebtUoForKu debt_uo_for_ku;
        public float? debt_owners_communal;
        public ChargedForMng charged_for_mng;
        public ChargedForResources charged_for_resources;
        public SpendingRepair spending_repair;
        public SpendingBeauty spending_beauty;
        public SpendingRepairInvests spending_repair_invests;
        public PayedKuByStatements payed_ku_by_statements;
        public PayedKuByNeeds payed_ku_by_needs;
        /// <summary>
        /// A string here, not the ManagementContract class that HouseProfileData uses.
        /// </summary>
        public string management_contract;
        public string services_cost;
        public string tariffs;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class CountDismissed {
        /// <summary>
        /// count_dismissed is the total and the other three split it by staff group. No sum is
        /// checked.
        /// </summary>
        public int? count_dismissed;
        public int? count_dismissed_admins;
        public int? count_dismissed_engineers;
        public int? count_dismissed_workers;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class CountHousesUnderMngReportDate {
        /// <summary>
        /// The total and four serviced_by_* counts are all int?. A total of 10 with parts 2, 3, 4
        /// and 5, which sum to 14, would be kept unchanged.
        /// </summary>
        public int? count_houses_under_mng_report_date;
        public int? serviced_by_tsg;
        public int? serviced_by_tsg_uo;
        public int? serviced_by_owner_uo;
        public int? serviced_by_competition;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class CountHousesUnderMngStartPeriod {
        /// <summary>
        /// Same members as CountHousesUnderMngReportDate except for the total's name. The separate
        /// class gives it its own XML type name.
        /// </summary>
        public int? count_houses_under_mng_start_period;
        public int? serviced_by_tsg;
        public int? serviced_by_tsg_uo;
        public int? serviced_by_owner_uo;
        public int? serviced_by_competition;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class SumSqHousesUnderMngReportDate {
        /// <summary>
        /// The by_houses_* members split the total into bands named by their suffixes, plus an
        /// alarm band. The same suffix set recurs in several classes below.
        /// </summary>
        public float? sum_sq_houses_under_mng_report_date;
        public float? by_houses_25;
        public float? by_houses_26_50;
        public float? by_houses_51_75;
        public float? by_houses_76;
        public float? by_houses_alarm;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class SumSqHousesUnderMngStartPeriod {
        /// <summary>
        /// A start-of-period total and two contract-based areas instead of bands. As a float?, an
        /// area of 1234567.89 is held as 1234567.875.
        /// </summary>
        public float? sum_sq_houses_under_mng_start_period;
        public float? sum_sq_houses_concluded_contracts;
        public float? sum_sq_houses_terminated_contracts;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class AvgTimeServiceMkd {
        /// <summary>
        /// Same six-member band layout as SumSqHousesUnderMngReportDate, and only the total's name
        /// differs.
        /// </summary>
        public float? avg_time_service_mkd;
        public float? by_houses_25;
        public float? by_houses_26_50;
        public float? by_houses_51_75;
        public float? by_houses_76;
        public float? by_houses_alarm;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class IncomeOfMng {
        /// <summary>
        /// Total plus by_houses_* bands, all float?, with no sum check.
        /// </summary>
        public float? income_of_mng;
        public float? by_houses_25;
        public float? by_houses_26_50;
        public float? by_houses_51_75;
        public float? by_houses_76;
        public float? by_houses_alarm;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class IncomeOfUsage {
        /// <summary>
        /// Same band layout as IncomeOfMng.
        /// </summary>
        public float? income_of_usage;
        public float? by_houses_25;
        public float? by_houses_26_50;
        public float? by_houses_51_75;
        public float? by_houses_76;
        public float? by_houses_alarm;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class IncomeOfKu {
        /// <summary>
        /// Breaks the total down by resource rather than by house band: heating, electro, gaz, hot
        /// water, cold water and sewerage.
        /// </summary>
        public float? income_of_ku;
        public float? by_heating;
        public float? by_electro;
        public float? by_gaz;
        public float? by_hot_water;
        public float? by_cold_water;
        public float? by_sewerage;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class SpendingOfMng {
        /// <summary>
        /// Band layout with float? values and no sum check.
        /// </summary>
        public float? spending_of_mng;
        public float? by_houses_25;
        public float? by_houses_26_50;
        public float? by_houses_51_75;
        public float? by_houses_76;
        public float? by_houses_alarm;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class ClaimsByContractsMng {
        /// <summary>
        /// Total plus three claims_for_* parts, stored as float?, so fractional values are
        /// accepted.
        /// </summary>
        public float? claims_by_contracts_mng;
        public float? claims_for_damage;
        public float? claims_for_refusal;
        public float? claims_for_short_shipment;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class ClaimsByRso {
        /// <summary>
        /// Per-resource layout with the same six by_* parts as IncomeOfKu.
        /// </summary>
        public float? claims_by_rso;
        public float? by_heating;
        public float? by_electro;
        public float? by_gaz;
        public float? by_hot_water;
        public float? by_cold_water;
        public float? by_sewerage;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class DebtForMng {
        /// <summary>
        /// Band layout like ChargedForMng and SpendingRepair.
        /// </summary>
        public float? debt_for_mng;
        public float? by_houses_25;
        public float? by_houses_26_50;
        public float? by_houses_51_75;
        public float? by_houses_76;
        public float? by_houses_alarm;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class DebtOwnersForKu {
        /// <summary>
        /// Per-resource layout with six by_* parts.
        /// </summary>
        public float? debt_owners_for_ku;
        public float? by_heating;
        public float? by_electro;
        public float? by_gaz;
        public float? by_hot_water;
        public float? by_cold_water;
        public float? by_sewerage;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class DebtUoForKu {
        /// <summary>
        /// Same members as DebtOwnersForKu except for the total's name.
        /// </summary>
        public float? debt_uo_for_ku;
        public float? by_heating;
        public float? by_electro;
        public float? by_gaz;
        public float? by_hot_water;
        public float? by_cold_water;
        public float? by_sewerage;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class ChargedForMng {
        /// <summary>
        /// Band layout, float? values.
        /// </summary>
        public float? charged_for_mng;
        public float? by_houses_25;
        public float? by_houses_26_50;
        public float? by_houses_51_75;
        public float? by_houses_76;
        public float? by_houses_alarm;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class ChargedForResources {
        /// <summary>
        /// Per-resource layout with six by_* parts.
        /// </summary>
        public float? charged_for_resources;
        public float? by_heating;
        public float? by_electro;
        public float? by_gaz;
        public float? by_hot_water;
        public float? by_cold_water;
        public float? by_sewerage;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class SpendingRepair {
        /// <summary>
        /// Band layout, float? values.
        /// </summary>
        public float? spending_repair;
        public float? by_houses_25;
        public float? by_houses_26_50;
        public float? by_houses_51_75;
        public float? by_houses_76;
        public float? by_houses_alarm;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class SpendingBeauty {
        /// <summary>
        /// Band layout, float? values.
        /// </summary>
        public float? spending_beauty;
        public float? by_houses_25;
        public float? by_houses_26_50;
        public float? by_houses_51_75;
        public float? by_houses_76;
        public float? by_houses_alarm;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class SpendingRepairInvests {
        /// <summary>
        /// Splits the total by funding source rather than by band or resource.
        /// </summary>
        public float? spending_repair_invests;
        public float? subsidy;
        public float? credits;
        public float? fin_lising;
        public float? fin_service;
        public float? contributions_residents;
        public float? other_sources;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class PayedKuByStatements {
        /// <summary>
        /// Per-resource layout with five parts and no by_sewerage member. XmlSerializer's default
        /// handling would skip a by_sewerage element.
        /// </summary>
        public float? payed_ku_by_statements;
        public float? by_heating;
        public float? by_electro;
        public float? by_gaz;
        public float? by_hot_water;
        public float? by_cold_water;
    }

    [Serializable, XmlType(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public partial class PayedKuByNeeds {
        /// <summary>
        /// Same five-part layout as PayedKuByStatements.
        /// </summary>
        public float? payed_ku_by_needs;
        public float? by_heating;
        public float? by_electro;
        public float? by_gaz;
        public float? by_hot_water;
        public float? by_cold_water;
    }
}
