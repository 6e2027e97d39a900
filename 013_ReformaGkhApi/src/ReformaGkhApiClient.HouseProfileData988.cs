/*
 * Fills a HouseProfileData988 object in place from the current house record, one section at a
 * time, with each section switched on by its own flag in client.Settings882. Each value comes from
 * a Get call on a path expression, often through a named enum mapping, and repeated rows are read
 * by index through TemplateHelper.NumTemplate up to a fixed cap. Where the house already carries
 * arrays (metering devices, services, communal services), existing entries are matched and reused
 * so their unread fields survive, and unmatched ones are dropped or marked stopped. Later sections
 * read what earlier ones wrote, and a final block builds the financial report and normalizes alarm
 * info and tariff rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenveVik;
using FenveVik.DBSetExtension;
using FenveVik.Export;
using ReformaGkhApi.ReformaGkhService;

namespace ReformaGkhApi {
    public partial class ReformaGkhApiClient {
        public partial class ProfileDataExportHelper {
            /// <summary>
            /// Mutates house and returns nothing. The sections run in a fixed order, and later ones
            /// depend on earlier ones: the volume report edits the communal services the utilities
            /// section rebuilt, and the completed-work report attaches to the services the
            /// completed-work section rebuilt. When their flags are on, house.metering_devices,
            /// house.communal_services, house.management_contract and house.services must be
            /// non-null. Array.FindIndex and Array.FindAll throw ArgumentNullException on a null
            /// array, and the other two are dereferenced directly. fileHelper only supplies folder
            /// paths for the file uploads.
            /// </summary>
            public void FillHouseProfileData988(HouseProfileData988 house, ReformaFilePathHelper882 fileHelper) {
                // Every scalar below is overwritten unconditionally. A null read therefore clears
                // a value the house object already had, rather than leaving it alone.
                if(client.Settings882.ExportMainInfo) {
                    house.area_total = Get<decimal?>("MKD.MKD_SHOME", null, null, 2);
                    house.area_residential = Get<decimal?>("MKD.MKD_SLIFETOTAL", null, null, 2);
                    house.area_non_residential = Get<decimal?>("MKD.MKD_SUNLIFETOTAL", null, null, 2);
                    house.area_common_property = Get<decimal?>("MKDCOMMONAREAS.MKDCOMMONAREAS_STOTAL", null, null, 2);
                    house.is_alarm = Get<bool>("MKD.MKD_FACTDOCAH", null, null);
                    // This overload takes an enum name ahead of the source path and yields an
                    // int?, the same form used for every enum-valued field in this method.
                    house.method_of_forming_overhaul_fund = Get<int?>("FormingOverhaulFundEnum", "MKD.MKD_FONDFORMMETHOD", false, null, null, null);
                    house.exploitation_start_year = Get<int?>("MKD.MKD_YEARCOMMIS", null, null);
                    // The parenthesised pair links MKD to a lookup table by matching key columns,
                    // so the value read is that lookup row's column rather than a column of MKD
                    // itself.
                    house.project_type = Get<string>("MKD(HOMETYPE_ID=HOMETYPE_ID)HOMETYPE.HOMETYPE_NAME", null, null, null, 2500);
                    house.built_year = Get<int?>("MKD.MKD_YEARBUILD", null, null, 2);
                    house.house_type = Get<int?>("HouseType988Enum", "MKD(MKDTYPE_ID=MKDTYPE_ID)MKDTYPE.MKDTYPE_NAME", false, null, null, 2);
                    house.floor_count_max = Get<int?>("MKD.MKD_NUMFLOORMX", null, null);
                    house.floor_count_min = Get<int?>("MKD.MKD_NUMFLOORMN", null, null);
                    house.entrance_count = Get<int?>("MKD.MKD_NUMENTRAN", null, null);
                    house.elevators_count = Get<int?>("MKD.MKD_LIFTCOUNT", null, null);
                    house.flats_count = Get<int?>("MKD.MKD_NUMFLATALL", null, null);
                    house.living_quarters_count = Get<int?>("MKD.MKD_NUMFLAT", null, null);
                    house.not_living_quarters_count = Get<int?>("MKD.MKD_NLIFENO", null, null);
                    house.area_land = Get<decimal?>("MKD.MKD_AREAMEZEV", null, null, 2);
                    house.parking_square = Get<decimal?>("MKD.MKD_AREAPARKING", null, null, 2);
                    house.energy_efficiency = Get<int?>("HouseEnergyEfficiencyClass988Enum", "MKD.MKD_CLASSENEF", false, null, null);
                    house.additional_info = Get<string>("MKD.MKD_ADDITINFO", null, null, null, 2500);
                    house.has_playground = Get<bool?>("MKD.MKD_HAVEPLATCH", null, null);
                    house.has_sportsground = Get<bool?>("MKD.MKD_HAVEPLATSP", null, null);
                    house.other_beautification = Get<string>("MKD.MKD_PLATOTHER", null, null, null, 2500);
                    house.foundation_type = Get<int?>("HouseFoundationTypeEnum", "MKD(MKDFOUNDATIONTYPE_ID=MKDFOUNDATIONTYPE_ID)MKDFOUNDATIONTYPE.MKDFOUNDATIONTYPE_NAME",
                                                      false, null, null);
                    house.floor_type = Get<int?>("HouseFloorType988Enum", "MKD(TYPEOVERLAP_ID=TYPEOVERLAP_ID)TYPEOVERLAP.TYPEOVERLAP_NAME", false, null, null);
                    house.wall_material = Get<int?>("HouseWallMaterial988Enum", "MKD(TYPEWALLS_ID=TYPEWALLS_ID)TYPEWALLS.TYPEWALLS_NAMEREFORMA", false, null, null);
                    house.area_basement = Get<decimal?>("MKD.MKD_STEHNPODV", null, null, 2);
                    house.chute_type = Get<int?>("HouseChuteTypeEnum", "MKD(MKDCHUTEPZKTYPE_ID=MKDCHUTEPZKTYPE_ID)MKDCHUTEPZKTYPE.MKDCHUTEPZKTYPE_REFORMANAME", false,
                                                 null, null);
                    house.chute_count = Get<int?>("MKD.MKD_CHUTECOUNT", null, null);
                    // The exported profile carries exactly one cadastral number. A null array, an
                    // empty one or one with two or more entries is replaced by a single fresh
                    // element. For example, an incoming array of three numbers becomes one empty
                    // HouseCadastralNumber before the value is read into it.
                    if(house.cadastral_numbers == null || house.cadastral_numbers.Length != 1) {
                        house.cadastral_numbers = new[] { new HouseCadastralNumber() };
                    }
                    // Only element 0 is written, so when the incoming array already had exactly
                    // one element, its object is reused and its other fields stay as they were.
                    HouseCadastralNumber cadastral_number = house.cadastral_numbers[0];
                    cadastral_number.cadastral_number = Get<string>("MKD.MKD_AREANUMKAD", null, null, null, 250);
                }
                // Engineering systems: each field is a single enum-mapped read from a per-system
                // table joined to its type lookup.
                if(client.Settings882.ExportIngener) {
                    house.electrical_type = Get<int?>("HouseElectricalTypeEnum",
                                                      "MKDELECTRICITY(MKDELECTRICITYTYPE_ID=MKDELECTRICITYTYPE_ID)MKDELECTRICITYTYPE.MKDELECTRICITYTYPE_NAMEREF882", false,
                                                      null, null);
                    // The filter block keeps only service-input rows with PROPERTY_ID 24 that are
                    // flagged default. This is the same property id paired with the electricity
                    // entry in the metering list further down.
                    house.electrical_entries_count = Get<int?>("MKDSERVICEINPUTS:F{PROPERTY_ID=24 & MKDSERVICEINPUTS_ISDEFAULT=1}.MKDSERVICEINPUTS_COUNT", null, null);
                    house.heating_type = Get<int?>("HouseHeatingTypeEnum",
                                                   "MKDHEATING(MKDHEATINGTYPE_ID=MKDHEATINGTYPE_ID)MKDHEATINGTYPE.MKDHEATINGTYPE_NAMEREFORMA882", false,
                                                   null, null);
                    house.hot_water_type = Get<int?>("HouseHotWaterTypeEnum",
                                                     "MKDHOTWS(MKDHOTWSTYPE_ID=MKDHOTWSTYPE_ID)MKDHOTWSTYPE.MKDHOTWSTYPE_NAMEREFORMA882", false,
                                                     null, null);
                    house.cold_water_type = Get<int?>("HouseColdWaterTypeEnum",
                                                      "MKDCOLDWS(MKDCOLDWSTYPE_ID=MKDCOLDWSTYPE_ID)MKDCOLDWSTYPE.MKDCOLDWSTYPE_NAMEREFORMA882", false,
                                                      null, null);
                    house.sewerage_type = Get<int?>("HouseSewerageTypeEnum",
                                                    "MKDSEVERAGE(MKDSEVERAGETYPE_ID=MKDSEVERAGETYPE_ID)MKDSEVERAGETYPE.MKDSEVERAGETYPE_NAMEREFORMA882", false,
                                                    null, null);
                    house.sewerage_cesspools_volume = Get<decimal?>("MKDSEVERAGE.MKDSEVERAGE_SINKHOLEVOLUME", null, null, 2);
                    house.gas_type = Get<int?>("HouseGasTypeEnum", "MKDGAS(MKDGASTYPE_ID=MKDGASTYPE_ID)MKDGASTYPE.MKDGASTYPE_NAMEREFORMA882", false, null, null);
                    house.ventilation_type = Get<int?>("HouseVentilationTypeEnum",
                                                       "MKDVENTILATION(MKDVENTILATIONTYPE_ID=MKDVENTILATIONTYPE_ID)MKDVENTILATIONTYPE.MKDVENTILATIONTYPE_NAMEREF882",
                                                       false, null, null);
                    house.firefighting_type = Get<int?>("HouseFirefightingTypeEnum",
                                                        "MKD(MKDFIRESYSTEMTYPE_ID=MKDFIRESYSTEMTYPE_ID)MKDFIRESYSTEMTYPE.MKDFIRESYSTEMTYPE_NAMEREF882", false,
                                                        null, null);
                    house.drainage_type = Get<int?>("HouseDrainageTypeEnum",
                                                    "MKDDRAIN(MKDDRAINTYPE_ID=MKDDRAINTYPE_ID)MKDDRAINTYPE.MKDDRAINTYPE_NAMEREFORMA882", false, null,
                                                    null);
                }
                // The facade, roof and extra-equipment lists are rebuilt from scratch each time,
                // so any entries the house already had are discarded.
                if(client.Settings882.ExportConstract) {
                    List<HouseFacade> facades = new List<HouseFacade>();
                    // Up to three facade rows are read, with index i substituted into the #2 slot
                    // of the template by NumTemplate. Rows whose mapped type is null are skipped,
                    // so gaps do not produce empty entries.
                    for(int i = 0; i < 3; i++) {
                        HouseFacade facade = new HouseFacade();
                        facade.type = Get<int?>("HouseFacadeTypeEnum",
                                                TemplateHelper.NumTemplate(
                                                    "MKDFACADE:#2(MKDFACADETYPE_ID=MKDFACADETYPE_ID)MKDFACADETYPE.MKDFACADETYPE_NAME",
                                                    i), false, null, null);
                        if(facade.type != null) {
                            facades.Add(facade);
                        }
                    }
                    house.facades = facades.ToArray();

                    // Roofs are read the same way, three rows at most, but each row has two enum
                    // fields from separate lookups on the same MKDROOF row.
                    List<HouseRoof> roofs = new List<HouseRoof>();
                    for(int i = 0; i < 3; i++) {
                        HouseRoof roof = new HouseRoof();
                        roof.roof_type = Get<int?>("HouseRoofTypeEnum",
                                                   TemplateHelper.NumTemplate(
                                                       "MKDROOF:#2(MKDROOFTYPE_ID=MKDROOFTYPE_ID)MKDROOFTYPE.MKDROOFTYPE_NAME",
                                                       i), false, null, null);
                        roof.roofing_type = Get<int?>("HouseRoofingTypeEnum",
                                                      TemplateHelper.NumTemplate(
                                                    "MKDROOF:#2(MKDROOFINGTYPE_ID=MKDROOFINGTYPE_ID)MKDROOFINGTYPE.MKDROOFINGTYPE_NAME",
                                                    i), false, null, null);
                        // A roof is kept when at least one of its two types is known. Only rows
                        // where both reads are null are dropped.
                        if(roof.roof_type == null && roof.roofing_type == null) {
                            continue;
                        }
                        roofs.Add(roof);
                    }
                    house.roofs = roofs.ToArray();

                    List<HouseAdditionalEquipment> additional_equipments = new List<HouseAdditionalEquipment>();
                    // All 100 index slots are read; the loop does not stop at the first empty row.
                    // A row survives when it has either a name or a description, so a name-only or
                    // description-only row is still exported.
                    for(int i = 0; i < 100; i++) {
                        HouseAdditionalEquipment additional_equipment = new HouseAdditionalEquipment();
                        additional_equipment.type = Get<string>(TemplateHelper.NumTemplate("UTILITESOTHER:#2.UTILITESOTHER_NAME", i), null, null, null, 255);
                        additional_equipment.description = Get<string>(TemplateHelper.NumTemplate("UTILITESOTHER:#2.UTILITESOTHER_DESTINATION", i), null, null, null, 2500);
                        if(additional_equipment.type != null || additional_equipment.description != null) {
                            additional_equipments.Add(additional_equipment);
                        }
                    }
                    house.additional_equipments = additional_equipments.ToArray();
                }
                if(client.Settings882.ExportMetering) {
                    // Flat array of pairs: a service name string followed by its PROPERTY_ID. The
                    // loop below walks it two items at a time, so its length must stay even.
                    object[] services = new object[] {
                        "Холодное водоснабжение", 21,
                        "Горячее водоснабжение", 20,
                        "Водоотведение", 22,
                        "Электроснабжение", 24,
                        "Отопление", 19,
                        "Газоснабжение", 23,
                    };
                    List<HouseMeteringDevice> metering_devices = new List<HouseMeteringDevice>();
                    // With six pairs the outer loop runs for serviceIndex 0, 2, 4, 6, 8 and 10.
                    // The casts to string and int assume the pair order is kept.
                    for(int serviceIndex = 0; serviceIndex < services.Length; serviceIndex += 2) {
                        string serviceName = (string) services[serviceIndex];
                        int serviceId = (int) services[serviceIndex + 1];


                        // The resource type is resolved once per service from its display name and
                        // is shared by every device of that service. It is also the key used to
                        // match existing devices below.
                        int? houseMeteringDevice_communal_resource_type = Get<int?>("HouseCommunalServiceTypeEnum", serviceName, true, null, null);
                        // Slot i = 0 is the single default device (ISDEFAULT=1, row 0). Slots 1 to
                        // 99 walk the non-default rows, shifted down by one. For example, i = 1
                        // reads non-default row 0 and i = 5 reads non-default row 4.
                        for(int i = 0; i < 100; i++) {
                            int houseMeteringDeviceIsDefault;
                            int itemIndex;
                            if(i == 0) {
                                houseMeteringDeviceIsDefault = 1;
                                itemIndex = 0;
                            } else {
                                houseMeteringDeviceIsDefault = 0;
                                itemIndex = i - 1;
                            }

                            // The availability read uses the same filter as every later field of
                            // this device, so all of one device's values come from the same
                            // service-input row.
                            int? houseMeteringDevice_availability = Get<int?>("MeteringDeviceAvailabilityEnum",
                                                                              TemplateHelper.NumTemplate(
                                                                                  "MKDSERVICEINPUTS:#2:F{PROPERTY_ID=" + serviceId + " & MKDSERVICEINPUTS_ISDEFAULT=" + houseMeteringDeviceIsDefault + "}(MKDACCOUNTINSTALLTYPE_ID=MKDACCOUNTINSTALLTYPE_ID)MKDACCOUNTINSTALLTYPE.MKDACCOUNTINSTALLTYPE_NAME",
                                                                                  itemIndex), false, null,
                                                                              null);
                            // The default slot is always emitted, even when no availability was
                            // found. A non-default slot is emitted only when its row has an
                            // availability value, so missing rows add nothing.
                            if(houseMeteringDeviceIsDefault == 1 || houseMeteringDevice_availability != null) {
                                // Looks for an existing device with the same default flag and
                                // resource type. The ?. operators let slots already nulled by an
                                // earlier match be skipped without throwing.
                                int metering_devicesIndex = Array.FindIndex(house.metering_devices, x => x?.is_default == (houseMeteringDeviceIsDefault == 1) && x?.communal_resource_type == houseMeteringDevice_communal_resource_type);
                                HouseMeteringDevice metering_device;
                                if(metering_devicesIndex != -1) {
                                    metering_device = house.metering_devices[metering_devicesIndex];
                                    // The matched slot is nulled so the same device cannot be
                                    // claimed twice, for example by a second non-default row of
                                    // the same service.
                                    house.metering_devices[metering_devicesIndex] = null;
                                } else {
                                    // A newly created device starts with is_default set to false
                                    // and only the resource type filled in. Everything else is set
                                    // below.
                                    metering_device = new HouseMeteringDevice();
                                    metering_device.is_default = false;
                                    metering_device.communal_resource_type = houseMeteringDevice_communal_resource_type;
                                }
                                metering_devices.Add(metering_device);
                                metering_device.availability = houseMeteringDevice_availability;
                                // When availability is known, the type, unit and dates are read
                                // from the same row. Otherwise they are explicitly cleared, so a
                                // reused device does not carry stale values from an earlier
                                // export.
                                if(metering_device.availability != null) {
                                    metering_device.meter_type = Get<int?>("HouseMeterTypeEnum",
                                                                           TemplateHelper.NumTemplate(
                                                                               "MKDSERVICEINPUTS:#2:F{PROPERTY_ID=" + serviceId + " & MKDSERVICEINPUTS_ISDEFAULT=" + houseMeteringDeviceIsDefault + "}(MKDACCOUNTTYPE_ID=MKDACCOUNTTYPE_ID)MKDACCOUNTTYPE.MKDACCOUNTTYPE_NAME",
                                                                               itemIndex), false, null,
                                                                           null);

                                    metering_device.unit_of_measurement = Get<int?>("UnitOfMeasureEnum",
                                                                                    TemplateHelper.NumTemplate(
                                                                                        "MKDSERVICEINPUTS:#2:F{PROPERTY_ID=" + serviceId + " & MKDSERVICEINPUTS_ISDEFAULT=" + houseMeteringDeviceIsDefault + "}(UNIT_ID=UNIT_ID)UNIT.UNIT_NAME",
                                                                                        itemIndex), false, null, null);

                                    metering_device.commissioning_date = Get<DateTime?>(
                                        TemplateHelper.NumTemplate("MKDSERVICEINPUTS:#2:F{PROPERTY_ID=" + serviceId + " & MKDSERVICEINPUTS_ISDEFAULT=" + houseMeteringDeviceIsDefault + "}.MKDSERVICEINPUTS_DATEON",
                                                    itemIndex), null, null, null);
                                    metering_device.calibration_date = Get<DateTime?>(
                                        TemplateHelper.NumTemplate("MKDSERVICEINPUTS:#2:F{PROPERTY_ID=" + serviceId + " & MKDSERVICEINPUTS_ISDEFAULT=" + houseMeteringDeviceIsDefault + "}.MKDSERVICEINPUTS_DATECHECK",
                                                    itemIndex), null, null, null);
                                } else {
                                    metering_device.meter_type = null;
                                    metering_device.unit_of_measurement = null;
                                    metering_device.commissioning_date = null;
                                    metering_device.calibration_date = null;
                                }
                            }
                        }
                    }
                    // The old array is replaced wholesale. Any existing device that no slot
                    // matched is left out of the result.
                    house.metering_devices = metering_devices.ToArray();
                }
                if(client.Settings882.ExportLifts) {
                    // The existence lookup text picks one of three outcomes: "Да" reads the lift
                    // rows, "Нет" exports an empty array, and anything else, including a null read
                    // turned into an empty string by ??, exports null.
                    switch(Get<string>("MKD(EXISTENCETYPE_ID_LIFT=EXISTENCETYPE_ID)EXISTENCETYPE.EXISTENCETYPE_NAME", null, null, null, null) ?? string.Empty) {
                        case "Да":
                            List<HouseLift> lifts = new List<HouseLift>();
                            lifts = new List<HouseLift>();
                            // Up to 15 lift rows are read by index, and a row is kept when any one
                            // of porch number, type or commissioning year is present.
                            for(int i = 0; i < 15; i++) {
                                HouseLift lift = new HouseLift();
                                lift.porch_number = Get<string>(TemplateHelper.NumTemplate("MKDLIFT:#2.MKDLIFT_ENTRANCENUM", i), null, null, null, null);
                                lift.type = Get<int?>("HouseLiftTypeEnum",
                                                      TemplateHelper.NumTemplate("MKDLIFT:#2(MKDLIFTTYPE_ID=MKDLIFTTYPE_ID)MKDLIFTTYPE.MKDLIFTTYPE_NAME",
                                                                  i), false, null, null);
                                lift.commissioning_year = Get<int?>(TemplateHelper.NumTemplate("MKDLIFT:#2.MKDLIFT_YEARIN", i), null, null);
                                if((lift.porch_number != null) || (lift.type != null) || (lift.commissioning_year != null)) {
                                    lifts.Add(lift);
                                }
                            }
                            house.lifts = lifts.ToArray();
                            break;
                        case "Нет":
                            // An empty array and null are different results here. The empty array
                            // states that there are no lifts, while null, set in the default
                            // branch, leaves the field unset.
                            house.lifts = new HouseLift[0];
                            break;
                        default:
                            house.lifts = null;
                            break;
                    }
                }
                if(client.Settings882.ExportManage) {
                    // The existing contract object is edited in place, so
                    // house.management_contract must already be set before this section runs.
                    HouseManagementContract management_contract = house.management_contract;
                    // Unlike the other dates, this one is read as a non-nullable DateTime, so it
                    // always receives a value from the read.
                    management_contract.date_start = Get<DateTime>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEMANAGESTART", null, null, null, null);
                    management_contract.management_reason = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_MANAGEBASETYPE", null, true, null, 255);
                    management_contract.confirm_method_document_name = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_NAMEDOC", null, null, null, 2500);
                    management_contract.confirm_method_document_date = Get<DateTime?>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEDOC", null, null, null, null);
                    management_contract.confirm_method_document_number = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_NUMDOC", null, null, null, 2500);
                    management_contract.management_contract_date = Get<DateTime?>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEZAKLDOC", null, null, null, null);
                    // UploadFiles receives the currently stored file references together with the
                    // folder returned by fileHelper. Its result replaces the references.
                    management_contract.management_contract_files = UploadFiles(management_contract.management_contract_files, fileHelper.GetMKDManageDocCopyPath(MKDFolderName));
                }
                if(client.Settings882.ExportCompleteWork) {
                    // The result set starts with every service the house already has, so services
                    // not touched below are still exported. The wrapper list tracks which of them
                    // a completed-work row matched.
                    HashSet<HouseService> services = new HashSet<HouseService>();
                    List<ApiServiceWrapper> houseServicesWrappers = new List<ApiServiceWrapper>();
                    if(house.services != null) {
                        services.UnionWith(house.services);
                        houseServicesWrappers.AddRange(house.services.Select(s => new ApiServiceWrapper { Service = s, Used = false }));
                    }
                    // Fourteen names indexed by work type id minus one, so type 1 maps to element
                    // 0 and type 14, the catch-all "other" type, maps to element 13.
                    string[] houseService_name_enum = new string[] {
                        "Работы (услуги) по управлению многоквартирным домом",
                        "Работы по содержанию помещений, входящих в состав общего имущества в многоквартирном доме",
                        "Работы по обеспечению вывоза бытовых отходов",
                        "Работы по содержанию и ремонту конструктивных элементов (несущих конструкций и ненесущих конструкций) многоквартирных домов",
                        "Работы по содержанию и ремонту оборудования и систем инженерно-технического обеспечения, входящих в состав общего имущества в многоквартирном доме",
                        "Работы по содержанию и ремонту мусоропроводов в многоквартирном доме",
                        "Работы по содержанию и ремонту лифта (лифтов) в многоквартирном доме",
                        "Работы по обеспечению требований пожарной безопасности",
                        "Работы по содержанию и ремонту систем дымоудаления и вентиляции",
                        "Работы по содержанию и ремонту систем внутридомового газового оборудования",
                        "Обеспечение устранения аварий на внутридомовых инженерных системах в многоквартирном доме",
                        "Проведение дератизации и дезинсекции помещений, входящих в состав общего имущества в многоквартирном доме",
                        "Работы по содержанию земельного участка с элементами озеленения и благоустройства, иными объектами, предназначенными для обслуживания и эксплуатации многоквартирного дома",
                        "Прочая работа (услуга)",
                    };
                    // Types 1 to 13 are treated as single-row types, and type 14 may have many
                    // rows, each identified by its own free-text name.
                    for(int MKDCOMPLETEWORKTYPE_ID = 1; MKDCOMPLETEWORKTYPE_ID <= 14; MKDCOMPLETEWORKTYPE_ID++) {
                        // For types 1 to 13 the first row is processed and the break at the end of
                        // the body ends the row loop. For type 14 every one of the 100 rows is
                        // tried and rows without a plan cost are skipped.
                        for(int i = 0; i < 100; i++) {
                            string houseService_name_enumValue = houseService_name_enum[MKDCOMPLETEWORKTYPE_ID - 1];
                            decimal? houseService_costs_plan_cost_per_unit =
                                Get<decimal?>(
                                    TemplateHelper.NumTemplate("MKDCOMPLETEWORK:#2:F{MKDCOMPLETEWORKTYPE_ID=" + MKDCOMPLETEWORKTYPE_ID + "}.MKDCOMPLETEWORK_PLANWORKCOST",
                                                               i), null, null, 2, null, true);
                            // A missing plan cost means there is nothing to export for that row.
                            // For a single-row type it ends that type, and for type 14 it only
                            // skips the row, so gaps between "other" rows are tolerated.
                            if(!houseService_costs_plan_cost_per_unit.HasValue) {
                                if(MKDCOMPLETEWORKTYPE_ID == 14) {
                                    continue;
                                } else {
                                    break;
                                }
                            }
                            int? houseService_name = Get<int?>("HouseServiceNameEnum", houseService_name_enumValue, true, null, null);
                            string houseService_name_other = null;
                            if(MKDCOMPLETEWORKTYPE_ID == 14) {
                                // The free-text work name is read only for type 14. It is the
                                // second key that tells the catch-all services apart.
                                houseService_name_other = Get<string>(TemplateHelper.NumTemplate("MKDCOMPLETEWORK:#2:F{MKDCOMPLETEWORKTYPE_ID=14}.MKDCOMPLETEWORK_WORKNAME",
                                                                         i), null, null, null, 255);
                            }
                            // Existing services are matched on the mapped name, and for type 14
                            // also on name_other, through DBData.IsEquals. The match is not
                            // limited to unused wrappers, so one existing service can be picked by
                            // more than one row.
                            IEnumerable<ApiServiceWrapper> serviceWrappers = houseServicesWrappers
                                .Where(os => DBData.IsEquals(os.Service.name, houseService_name) && (MKDCOMPLETEWORKTYPE_ID != 14 || DBData.IsEquals(os.Service.name_other, houseService_name_other)));
                            // Prefers a matched service whose costs exist but have no entry for
                            // the report year. Failing that, it takes the first match of any kind.
                            ApiServiceWrapper serviceWrapper = serviceWrappers.FirstOrDefault(os => os.Service.costs != null && os.Service.costs.All(osc => osc.year != client.Settings882.ReportPeriodYearCompleteWork));
                            if(serviceWrapper == null) {
                                serviceWrapper = serviceWrappers.FirstOrDefault();
                            }
                            HouseService houseService = null;
                            if(serviceWrapper != null) {
                                houseService = serviceWrapper.Service;
                                // Marking the wrapper used keeps this service out of the cleanup
                                // pass after the loops.
                                serviceWrapper.Used = true;
                            }
                            // No existing service matched, so a new one is built from the mapped
                            // name, plus the free-text name when the type is 14.
                            if(houseService == null) {
                                houseService = new HouseService();
                                houseService.name = houseService_name;
                                if(MKDCOMPLETEWORKTYPE_ID == 14) {
                                    houseService.name_other = houseService_name_other;
                                }
                            }
                            HouseServiceCost current_houseService_cost = null;
                            // Costs are copied into a set so the report year's entry can be found
                            // and updated while the other years' entries are kept.
                            HashSet<HouseServiceCost> new_houseService_costs = new HashSet<HouseServiceCost>();
                            if(houseService.costs != null) {
                                new_houseService_costs.UnionWith(houseService.costs);
                                current_houseService_cost = new_houseService_costs.FirstOrDefault(c => c.year == client.Settings882.ReportPeriodYearCompleteWork);
                            }
                            if(current_houseService_cost == null) {
                                // When no entry for the report year exists, a new one is added.
                                // For example, costs for 2022 and 2023 with a report year of 2024
                                // grow to three entries.
                                new_houseService_costs.Add(current_houseService_cost = new HouseServiceCost());
                            }
                            current_houseService_cost.plan_cost_per_unit = houseService_costs_plan_cost_per_unit;
                            current_houseService_cost.year = client.Settings882.ReportPeriodYearCompleteWork;
                            // The costs array is rebuilt from the set, so the new entry is
                            // included. The order of entries follows the set's enumeration.
                            houseService.costs = new_houseService_costs.ToArray();

                            // Adding to a HashSet keeps a reused service that was seeded from
                            // house.services from appearing twice.
                            services.Add(houseService);

                            if(MKDCOMPLETEWORKTYPE_ID != 14) {
                                break;
                            }
                        }
                    }

                    // Cleans up existing services that no row matched. Their entry for the report
                    // year is removed, since the source has no plan cost for it this period.
                    foreach(ApiServiceWrapper notUsedWrapper in houseServicesWrappers.Where(sw => !sw.Used)) {
                        if(notUsedWrapper.Service.costs != null) {
                            List<HouseServiceCost> costs = notUsedWrapper.Service.costs.ToList();
                            // Example: with a report year of 2024, costs for 2023 and 2024 shrink
                            // to just 2023 and the service stays active. If 2024 was the only
                            // entry, the list is empty and the service is marked stopped instead,
                            // with its costs array left as it was.
                            HouseServiceCost currentYearCost = costs.FirstOrDefault(c => c.year == client.Settings882.ReportPeriodYearCompleteWork);
                            if(currentYearCost != null) {
                                costs.Remove(currentYearCost);
                            }
                            if(costs.Count > 0) {
                                notUsedWrapper.Service.costs = costs.ToArray();
                            } else {
                                // A stopped service is given a stop reason from the enum and has
                                // its report cleared. It stays in the exported set because the set
                                // was seeded with all existing services.
                                notUsedWrapper.Service.stop_reason_type = Get<int?>("ServiceStopReasonTypeEnum", "Услуга была включена в список предоставляемых услуг по ошибке", true, null, null);
                                notUsedWrapper.Service.report = null;
                            }
                        }
                    }

                    // The final list contains the existing services, whether matched, trimmed or
                    // stopped, plus any new ones, in set order.
                    house.services = services.ToArray();
                }
                if(client.Settings882.ExportUtilities) {
                    // GetHouseCommunalServiceInfo returns flat triplets of display name,
                    // SERVICE_ID and a default flag, so the loop steps by three and casts each
                    // item by its position.
                    object[] houseCommunalService_name_enum = GetHouseCommunalServiceInfo();
                    List<HouseCommunalService> communal_services = new List<HouseCommunalService>();
                    for(int idx = 0; idx < houseCommunalService_name_enum.Length; idx += 3) {
                        string houseCommunalService_nameValue = (string) houseCommunalService_name_enum[idx];
                        int houseCommunalService_countValue = (int) houseCommunalService_name_enum[idx + 1];
                        bool communalServiceIsDefault = (bool) houseCommunalService_name_enum[idx + 2];

                        // The filling fact is read from the service row chosen by SERVICE_ID. It
                        // decides whether the service is exported at all and how much detail is
                        // read for it.
                        int? houseCommunalService_filling_fact = Get<int?>("CommunalServiceFillingFactEnum",
                                                                           "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                                                           "}(MKDPUBSERVICE_SUBMITTING=SUBMITTINGTYPE_ID)SUBMITTINGTYPE.SUBMITTINGTYPE_NAME",
                                                                           false, null, null);
                        // A default service is always exported. A non-default service is exported
                        // only when its filling fact maps to 1.
                        if(communalServiceIsDefault || houseCommunalService_filling_fact == 1) {
                            int? houseCommunalService_type = Get<int?>("HouseCommunalServiceTypeEnum", houseCommunalService_nameValue, true, null, null);
                            // Existing entries are matched on the default flag and type, and ?.
                            // skips the slots already nulled by earlier matches in this loop.
                            int index = Array.FindIndex(house.communal_services, x => x?.is_default == communalServiceIsDefault
                                                                                      && x?.type == houseCommunalService_type);
                            HouseCommunalService communal_service;
                            if(index != -1) {
                                communal_service = house.communal_services[index];
                                // The matched slot is nulled so the service counts as consumed.
                                // Whatever is still non-null after the loop is treated as no
                                // longer provided.
                                house.communal_services[index] = null;
                            } else {
                                communal_service = new HouseCommunalService();
                                // A new service starts with is_default set to false and only its
                                // type set.
                                communal_service.is_default = false;
                                communal_service.type = houseCommunalService_type;
                            }
                            communal_services.Add(communal_service);

                            communal_service.filling_fact = houseCommunalService_filling_fact;
                            // Detail fields are read only for a known filling fact other than 2.
                            // In every other case the else branch clears volumes_report and leaves
                            // the service's other fields as they were.
                            if(communal_service.filling_fact != null && communal_service.filling_fact != 2) {
                                communal_service.service_method = Get<int?>("CommunalServiceMethodEnum",
                                                                            "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                                                            "}(MANAGEBASETYPE_ID=MANAGEBASETYPE_ID)MANAGEBASETYPE.MANAGEBASETYPE_NAME", false, null,
                                                                            null);
                                communal_service.tariff_description = Get<string>(
                                    "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_DIFFERENCETARIFS", null, null, null,
                                    2500);

                                // UploadFile receives the current file id together with the folder
                                // for this SERVICE_ID, and its return value replaces the stored
                                // id.
                                communal_service.tariff_description_file_id =
                                    UploadFile(communal_service.tariff_description_file_id, fileHelper.GetMKDCommunalServiceTarifDescriptionPath(MKDFolderName, houseCommunalService_countValue));

                                communal_service.supplied_via_management_organization =
                                    Get<bool?>("MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_OVERUO", null, null);

                                // When the service is supplied through the management
                                // organization, the provider and supply-contract fields are
                                // cleared so that values from an earlier export do not linger.
                                if(communal_service.supplied_via_management_organization == true) {
                                    communal_service.provider_inn = null;
                                    communal_service.provider_name = null;
                                    communal_service.provider_additional_info = null;
                                    communal_service.supply_contract_date = null;
                                    communal_service.supply_contract_number = null;
                                } else {
                                    communal_service.provider_inn = Get<string>("MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_UOINN", null, null, null, 12);
                                    communal_service.provider_name = Get<string>("MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_UONAME", null, null, null, 255);
                                    // An INN that fails FenveVik.CheckINN.IsINN only produces a
                                    // log warning. The value is still exported as read.
                                    if(!string.IsNullOrEmpty(communal_service.provider_inn) && !FenveVik.CheckINN.IsINN(communal_service.provider_inn)) {
                                        client.OnLog(string.Format("\tПредупреждение: неверный ИНН (Коммунальные услуги->{0}->'{1}' {2})", houseCommunalService_name_enum[idx], communal_service.provider_inn, communal_service.provider_name), false);
                                    }
                                    communal_service.provider_additional_info = Get<string>("MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_UOADDITINFO", false, null, null, null);

                                    communal_service.supply_contract_date = Get<DateTime?>(
                                        "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_DOCUMENTDATE", false, null, null, null);
                                    communal_service.supply_contract_number = Get<string>(
                                        "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_DOCUMENTNUMBER", false, null, null, 255);
                                }
                                List<HouseCommunalServiceCost> costs = new List<HouseCommunalServiceCost>();
                                // Up to ten tariff rows are read per service. A row is kept only
                                // when it has a start date, even if its tariff or unit is present.
                                for(int j = 0; j < 10; j++) {
                                    HouseCommunalServiceCost cost = new HouseCommunalServiceCost();
                                    cost.tariff_start_date = Get<DateTime?>(
                                        TemplateHelper.NumTemplate(
                                            "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                            "}(MKDPUBSERVICE_ID=MKDPUBSERVICE_ID)MKDSERVICETARIF:#2.MKDSERVICETARIF_BEGINDATE",
                                            j), null, null, null, null);
                                    cost.unit_of_measurement = Get<int?>("UnitOfMeasureEnum",
                                                                         TemplateHelper.NumTemplate(
                                                                             "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                                                             "}(MKDPUBSERVICE_ID=MKDPUBSERVICE_ID)MKDSERVICETARIF:#2(UNIT_ID=UNIT_ID)UNIT.UNIT_NAME",
                                                                             j), false, null, null);
                                    cost.tariff = Get<decimal?>(
                                        TemplateHelper.NumTemplate(
                                            "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                            "}(MKDPUBSERVICE_ID=MKDPUBSERVICE_ID)MKDSERVICETARIF:#2.MKDSERVICETARIF_TARIFCOST",
                                            j), null, null, null);

                                    if(cost.tariff_start_date != null) {
                                        costs.Add(cost);
                                    }
                                }
                                communal_service.costs = costs.ToArray();
                                // The legal act and consumption norm fields come straight from the
                                // service row, with no row index.
                                communal_service.legal_act_of_tariff_date = Get<DateTime?>(
                                    "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_NPADATE", null, null, null, null);
                                communal_service.legal_act_of_tariff_number = Get<string>(
                                    "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_NPANUMBER", null, null, null, 255);
                                communal_service.legal_act_of_tariff_org_name = Get<string>(
                                    "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_NPAORGANNAME", null, null, null, 255);

                                communal_service.consumption_norm = Get<decimal?>("MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_LIFENORM",
                                                                                  false, null, 5, null);
                                communal_service.consumption_norm_unit_of_measurement = Get<int?>("UnitOfMeasureEnum",
                                                                                                  "MKDPUBSERVICE:F{SERVICE_ID=" +
                                                                                                  houseCommunalService_countValue +
                                                                                                  "}(UNIT_ID_LIFENORM=UNIT_ID)UNIT.UNIT_NAME", false, null, null);
                                communal_service.consumption_norm_additional_info = Get<string>(
                                    "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_LIFEADDIT", null, null, null, 2500);

                                communal_service.consumption_norm_on_common_needs = Get<decimal?>(
                                    "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_GENERALNORM", null, null, 5, null);
                                if(communal_service.filling_fact != 2) {
                                    communal_service.consumption_norm_on_common_needs_unit_of_measurement = Get<int?>("UnitOfMeasureEnum",
                                        "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                        "}(UNIT_ID_GENERALNORM=UNIT_ID)UNIT.UNIT_NAME", false, null, null);
                                }

                                communal_service.consumption_norm_on_common_needs_additional_info = Get<string>(
                                    "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_GENERALADDIT", null, null, null, 2500);
                                List<HouseCommunalServiceNormativeAct> normative_acts = new List<HouseCommunalServiceNormativeAct>();
                                // Up to five normative-act rows are read, and a row is kept only
                                // when it has a document date.
                                for(int j = 0; j < 5; j++) {
                                    HouseCommunalServiceNormativeAct normative_act = new HouseCommunalServiceNormativeAct();
                                    normative_act.document_date = Get<DateTime?>(
                                        TemplateHelper.NumTemplate(
                                            "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                            "}(MKDPUBSERVICE_ID=MKDPUBSERVICE_ID)MKDSERVICENPA:#2.MKDSERVICENPA_NORMDATE",
                                            j), null, null, null, null);
                                    normative_act.document_number = Get<string>(
                                        TemplateHelper.NumTemplate(
                                            "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                            "}(MKDPUBSERVICE_ID=MKDPUBSERVICE_ID)MKDSERVICENPA:#2.MKDSERVICENPA_NORMNUMBER",
                                            j), null, null, null, 255);
                                    normative_act.document_organization_name = Get<string>(
                                        TemplateHelper.NumTemplate(
                                            "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                            "}(MKDPUBSERVICE_ID=MKDPUBSERVICE_ID)MKDSERVICENPA:#2.MKDSERVICENPA_NORMNAME",
                                            j), null, null, null, 255);

                                    if(normative_act.document_date != null) {
                                        normative_acts.Add(normative_act);
                                    }
                                }
                                communal_service.normative_acts = normative_acts.ToArray();
                                // A service with filling fact 1 and service method 3 loses its
                                // volume report, matching the volume section below, which builds
                                // reports only when the method is not 3.
                                if((communal_service.filling_fact == 1) && (communal_service.service_method == 3)) {
                                    communal_service.volumes_report = null;
                                }
                            } else {
                                communal_service.volumes_report = null;
                            }
                        }
                    }
                    // Every slot still non-null in the original array is an existing service that
                    // no triplet claimed. Each one is marked with the stopped filling fact and a
                    // stop reason, has its volume report cleared, and is appended after the active
                    // ones.
                    HouseCommunalService[] community_services = Array.FindAll(house.communal_services, x => x != null);
                    for(int i = 0; i < community_services.Length; i++) {
                        HouseCommunalService communal_service = community_services[i];
                        communal_service.filling_fact = Get<int?>("CommunalServiceFillingFactEnum", "Прекращено", true, null, null);
                        communal_service.stop_reason_type = Get<int?>("ServiceStopReasonTypeEnum", "Услуга была включена в список предоставляемых услуг по ошибке", true, null, null);
                        communal_service.volumes_report = null;
                        communal_services.Add(communal_service);
                    }
                    // The rebuilt array holds the active services in triplet order followed by the
                    // stopped ones.
                    house.communal_services = communal_services.ToArray();
                }
                // Adds volume reports to communal services already on the house. It never creates
                // services, so it relies on house.communal_services, which the utilities section
                // may have just rebuilt.
                if(client.Settings882.ExportReportUtilitesVolume) {
                    object[] houseCommunalService_name_enum = GetHouseCommunalServiceInfo();
                    for(int idx = 0; idx < houseCommunalService_name_enum.Length; idx += 3) {
                        string houseCommunalService_nameValue = (string) houseCommunalService_name_enum[idx];
                        int houseCommunalService_countValue = (int) houseCommunalService_name_enum[idx + 1];
                        bool communalServiceIsDefault = (bool) houseCommunalService_name_enum[idx + 2];

                        // This reads the reporting filling-fact column, a different column from
                        // the one the utilities section used. A non-null value is enough to
                        // consider the service here.
                        int? houseCommunalService_filling_fact_volume = Get<int?>("CommunalServiceFillingFactEnum",
                                                                                  "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                                                                  "}(MKDPUBSERVICE_SUBMITTINGREP=SUBMITTINGTYPE_ID)SUBMITTINGTYPE.SUBMITTINGTYPE_NAME",
                                                                                  false, null, null);
                        if(communalServiceIsDefault || houseCommunalService_filling_fact_volume != null) {
                            int? houseCommunalService_type = Get<int?>("HouseCommunalServiceTypeEnum", houseCommunalService_nameValue, true, null, null);
                            int index = Array.FindIndex(house.communal_services, x => x?.is_default == communalServiceIsDefault
                                                                                      && x?.type == houseCommunalService_type);
                            // When no existing entry matches, nothing happens for that triplet.
                            // The service is not added.
                            if(index != -1) {
                                HouseCommunalService communal_service = house.communal_services[index];

                                // The decision uses the filling fact and service method already
                                // stored on the service, not the value read just above. A report
                                // is built only for filling fact 1 with a method other than 3, and
                                // is cleared otherwise.
                                if(communal_service.filling_fact == 1 && communal_service.service_method != 3) {
                                    HouseCommunalServiceVolumesReport volumes_report = new HouseCommunalServiceVolumesReport();
                                    volumes_report.unit_of_measurement = Get<int?>("UnitOfMeasureEnum",
                                                                                   "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue +
                                                                                   "}(UNIT_ID=UNIT_ID)UNIT.UNIT_NAME", false, null, null);
                                    volumes_report.total_volume = Get<decimal?>("MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_GENERPOTR", null, null, 2, null);
                                    volumes_report.accrued_consumer = Get<decimal?>("MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_CREDITPOTR", null, null, 2, null);
                                    volumes_report.paid_by_consumers_amount = Get<decimal?>(
                                        "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_DEBITPOTR", null, null, 2, null);
                                    // This read passes one more argument than its neighbours, the
                                    // same extra true flag used for the plan cost reads earlier.
                                    volumes_report.consumer_arrears = Get<decimal?>("MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_DEBTPOTR", false, null, 2, null, true);
                                    volumes_report.cash_to_provider_payment = Get<decimal?>(
                                        "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_CREDITPROVID", null, null, 2, null);
                                    volumes_report.paid_to_supplier_amount = Get<decimal?>(
                                        "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_DEBITPROV", null, null, 2, null);
                                    volumes_report.arrear_to_supplier_amount = Get<decimal?>(
                                        "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_DEBTPROV", null, null, 2, null);
                                    volumes_report.total_penalties = Get<decimal?>(
                                        "MKDPUBSERVICE:F{SERVICE_ID=" + houseCommunalService_countValue + "}.MKDPUBSERVICE_PENALTY", null, null, 2, null);

                                    communal_service.volumes_report = volumes_report;
                                } else {
                                    communal_service.volumes_report = null;
                                }
                            }
                        }
                    }
                }
                if(client.Settings882.ExportCommonProperty) {
                    // Same three-way switch as for lifts: "Да" reads rows, "Нет" gives an empty
                    // array, and anything else, including a null read, gives null.
                    switch(Get<string>("MKD(EXISTENCETYPE_ID_COMMONPROPERTY=EXISTENCETYPE_ID)EXISTENCETYPE.EXISTENCETYPE_NAME", null, null, null, null) ?? string.Empty) {
                        case "Да":
                            List<HouseCommonProperty> common_properties = new List<HouseCommonProperty>();
                            int common_propertiesCount = 7;
                            // Seven room rows are read, and each row is kept only when it has a
                            // name. The rent details are attached even when all of them are null.
                            for(int i = 0; i < common_propertiesCount; i++) {
                                HouseCommonProperty common_property = new HouseCommonProperty();
                                common_property.name = Get<string>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_GENERALPROPNAME", i), null,
                                                                   null, null, 255);
                                common_property.function = Get<string>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_PROPPURPOSE", i), false, null, null,
                                                                       2500);
                                common_property.area = Get<decimal?>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_PROPS", i), null, null, 2);

                                HouseCommonPropertyRent rent = new HouseCommonPropertyRent();
                                rent.provider_inn = Get<string>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_OWNERINN", i), null, null, null, 12);
                                rent.provider_name = Get<string>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_OWNERNAME", i), null, null, null, 255);
                                // An INN that fails the check is only logged. This OnLog call
                                // passes the message alone, unlike the calls that pass false as a
                                // second argument.
                                if(!string.IsNullOrEmpty(rent.provider_inn) && !FenveVik.CheckINN.IsINN(rent.provider_inn)) {
                                    client.OnLog(string.Format("Предупреждение: неверный ИНН (Общее имущество->'{0}' {1})", rent.provider_inn, rent.provider_name));
                                }
                                rent.contract_number = Get<string>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_DOCNUMBER", i), null, null, null, 255);
                                rent.contract_date = Get<DateTime?>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_DOCDATE", i), null, null, null, null);
                                rent.contract_start_date = Get<DateTime?>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_DOCBEGINDATE", i), null, null, null, null);
                                rent.cost_per_month = Get<decimal?>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_MONTHSUM", i), null, null, 2, null);
                                rent.common_meeting_protocol_date = Get<DateTime?>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_PROTOCOLDATE", i), null, null, null, null);
                                rent.common_meeting_protocol_number = Get<string>(TemplateHelper.NumTemplate("MKDROOM:#2.MKDROOM_PROTOCOLNUMBER", i), null, null, null, 255);
                                common_property.rent = rent;
                                if(common_property.name != null) {
                                    common_properties.Add(common_property);
                                }
                            }
                            house.common_properties = common_properties.ToArray();
                            break;
                        case "Нет":
                            house.common_properties = new HouseCommonProperty[0];
                            break;
                        default:
                            house.common_properties = null;
                            break;
                    }
                }
                if(client.Settings882.ExportCapitalRepair) {
                    // Reuses the existing overhaul object when there is one, so its fields not
                    // read below keep their values.
                    HouseOverhaul overhaul = house.overhaul != null ? house.overhaul : new HouseOverhaul();
                    overhaul.provider_inn = Get<string>("MKDOVERHAUL.MKDOVERHAUL_OWNERINN", null, null, null, 12);
                    overhaul.provider_name = Get<string>("MKDOVERHAUL.MKDOVERHAUL_OWNERNAME", null, null, null, 255);
                    // An INN that fails the check is logged as a warning and exported unchanged.
                    if(!string.IsNullOrEmpty(overhaul.provider_inn) && !FenveVik.CheckINN.IsINN(overhaul.provider_inn)) {
                        client.OnLog(string.Format("\tПредупреждение: неверный ИНН (Капитальный ремонт->'{0}' {1})", overhaul.provider_inn, overhaul.provider_name), false);
                    }
                    overhaul.common_meeting_protocol_date = Get<DateTime?>("MKDOVERHAUL.MKDOVERHAUL_DOCDATE", null, null, null, null);
                    overhaul.common_meeting_protocol_number = Get<string>("MKDOVERHAUL.MKDOVERHAUL_DOCNUM", null, null, null, 255);
                    overhaul.payment_amount_for_1sm = Get<decimal?>("MKDOVERHAUL.MKDOVERHAUL_VZNOS", null, null, 2, null);
                    overhaul.additional_info = Get<string>("MKDOVERHAUL.MKDOVERHAUL_ADDITINFO", null, null, null, 2500);
                    house.overhaul = overhaul;
                }
                if(client.Settings882.ExportCommonMeeting) {
                    // Same three-way switch on the existence lookup, this time for general
                    // meetings.
                    switch(Get<string>("MKD(EXISTENCETYPE_ID_MEETING=EXISTENCETYPE_ID)EXISTENCETYPE.EXISTENCETYPE_NAME", null, null, null, null) ?? string.Empty) {
                        case "Да":
                            List<HouseCommonMeeting> common_meetings = new List<HouseCommonMeeting>();
                            int common_meetingsCount = 18;
                            // Eighteen meeting rows are read. Rows are selected by
                            // MKDMEETING_ROWNUM equal to i + 1 through string Replace, not through
                            // NumTemplate, so the numbering here is 1-based.
                            for(int i = 0; i < common_meetingsCount; i++) {
                                HouseCommonMeeting common_meeting = new HouseCommonMeeting();
                                common_meeting.protocol_date = Get<DateTime?>("MKDMEETING:F{MKDMEETING_ROWNUM=#i}.MKDMEETING_DATE".Replace("#i", (i + 1).ToString()),
                                                                              null, null, null, null);
                                common_meeting.protocol_number = Get<string>("MKDMEETING:F{MKDMEETING_ROWNUM=#i}.MKDMEETING_NUMBER".Replace("#i", (i + 1).ToString()),
                                                                             null, null, null, 255);
                                // The protocol folder is also numbered from 1, and the upload runs
                                // only when that directory exists. Otherwise protocol_file_id
                                // keeps the default of a new object.
                                string houseCommonMeetingDocument = fileHelper.GetMKDProtocolPath(MKDFolderName, i + 1);
                                if(Directory.Exists(houseCommonMeetingDocument)) {
                                    common_meeting.protocol_file_id = UploadFile(common_meeting.protocol_file_id, houseCommonMeetingDocument);
                                }
                                // A meeting is kept when it has a date, a number or an uploaded
                                // file, so a protocol file with no data still produces an entry.
                                if(common_meeting.protocol_date != null || common_meeting.protocol_number != null || common_meeting.protocol_file_id != null) {
                                    common_meetings.Add(common_meeting);
                                }
                            }
                            house.common_meetings = common_meetings.ToArray();
                            break;
                        case "Нет":
                            house.common_meetings = new HouseCommonMeeting[0];
                            break;
                        default:
                            house.common_meetings = null;
                            break;
                    }
                }
                // Attaches completed-work reports to services in house.services, which must be
                // non-null. When the completed-work section ran earlier, this is the set it just
                // rebuilt.
                if(client.Settings882.ExportReportCompleteWork) {
                    string[] houseService_name_enum = new string[] {
                        "Работы (услуги) по управлению многоквартирным домом",
                        "Работы по содержанию помещений, входящих в состав общего имущества в многоквартирном доме",
                        "Работы по обеспечению вывоза бытовых отходов",
                        "Работы по содержанию и ремонту конструктивных элементов (несущих конструкций и ненесущих конструкций) многоквартирных домов",
                        "Работы по содержанию и ремонту оборудования и систем инженерно-технического обеспечения, входящих в состав общего имущества в многоквартирном доме",
                        "Работы по содержанию и ремонту мусоропроводов в многоквартирном доме",
                        "Работы по содержанию и ремонту лифта (лифтов) в многоквартирном доме",
                        "Работы по обеспечению требований пожарной безопасности",
                        "Работы по содержанию и ремонту систем дымоудаления и вентиляции",
                        "Работы по содержанию и ремонту систем внутридомового газового оборудования",
                        "Обеспечение устранения аварий на внутридомовых инженерных системах в многоквартирном доме",
                        "Проведение дератизации и дезинсекции помещений, входящих в состав общего имущества в многоквартирном доме",
                        "Работы по содержанию земельного участка с элементами озеленения и благоустройства, иными объектами, предназначенными для обслуживания и эксплуатации многоквартирного дома",
                        "Прочая работа (услуга)",
                    };

                    // Types 1 to 13 are not cut short after row 0 here. Row j keeps increasing
                    // until a row has no matching service or no fact cost, and each later row with
                    // a report overwrites the same service's report.
                    for(int i = 1; i <= 14; i++) {
                        for(int j = 0; j < 100; j++) {
                            string houseService_name_enumValue = houseService_name_enum[i - 1];

                            int? houseService_name = Get<int?>("HouseServiceNameEnum", houseService_name_enumValue, true, null, null);
                            string houseService_name_other = null;
                            if(i == 14) {
                                houseService_name_other = Get<string>(
                                    TemplateHelper.NumTemplate("MKDCOMPLETEWORK:#2:F{MKDCOMPLETEWORKTYPE_ID=14}.MKDCOMPLETEWORK_WORKNAME", j), null, null, null, 255);
                            }
                            // Takes the first service with the same mapped name that has no stop
                            // reason. name_other is compared only when the mapped name value
                            // equals 14, and for other values any name_other is accepted.
                            HouseService houseService_report = house.services.FirstOrDefault(hs => hs.name == houseService_name && hs.stop_reason_type == null && (houseService_name != 14 || hs.name_other == houseService_name_other));
                            // With no active service to attach to, a single-row type stops and
                            // type 14 skips to the next row.
                            if(houseService_report == null) {
                                if(i == 14) {
                                    continue;
                                } else {
                                    break;
                                }
                            }


                            HouseServiceReport report = new HouseServiceReport();
                            // A missing fact cost ends the rows in the same way: a break for types
                            // 1 to 13 and a continue for type 14.
                            decimal? report_value = Get<decimal?>(TemplateHelper.NumTemplate("MKDCOMPLETEWORK:#2:F{MKDCOMPLETEWORKTYPE_ID=" + i + "}.MKDCOMPLETEWORK_FACTWORKCOST",
                                                                      j), null, null, null, null);
                            if(!report_value.HasValue) {
                                if(i == 14) {
                                    continue;
                                } else {
                                    break;
                                }
                            }
                            report.fact_cost_per_unit = report_value;
                            List<HouseServiceReportVolume> volumes = new List<HouseServiceReportVolume>();
                            // Sub-work rows have no fixed cap. The loop reads row k under work row
                            // j, both substituted by NumTemplate, until the name read is null or
                            // empty.
                            for(int k = 0;; k++) {
                                string costsName = Get<string>(TemplateHelper.NumTemplate("MKDCOMPLETEWORK:#2:F{MKDCOMPLETEWORKTYPE_ID=" + i + "}(MKDCOMPLETEWORK_ID=MKDCOMPLETEWORK_ID)MKDCOMPLETESUBWORK:#2.MKDCOMPLETESUBWORK_WORKNAME",
                                                                           j, k), false, null, null);
                                if(string.IsNullOrEmpty(costsName)) {
                                    break;
                                } else {
                                    HouseServiceReportVolume volume = new HouseServiceReportVolume();
                                    volume.name = costsName;
                                    volume.periodicity = Get<int?>("HouseReportServicesVolumesPeriodicityEnum",
                                                                   TemplateHelper.NumTemplate("MKDCOMPLETEWORK:#2:F{MKDCOMPLETEWORKTYPE_ID=" + i +
                                                                   "}(MKDCOMPLETEWORK_ID=MKDCOMPLETEWORK_ID)MKDCOMPLETESUBWORK:#2.MKDCOMPLETESUBWORK_PERIODIC",
                                                                       j, k), false, null, null);
                                    volume.unit_of_measurement = Get<int?>("UnitOfMeasureEnum",
                                                                           TemplateHelper.NumTemplate("MKDCOMPLETEWORK:#2:F{MKDCOMPLETEWORKTYPE_ID=" + i +
                                                                           "}(MKDCOMPLETEWORK_ID=MKDCOMPLETEWORK_ID)MKDCOMPLETESUBWORK:#2(UNIT_ID=UNIT_ID)UNIT.UNIT_NAME",
                                                                               j, k), false, null, null);
                                    volume.cost_per_unit = Get<decimal?>(TemplateHelper.NumTemplate("MKDCOMPLETEWORK:#2:F{MKDCOMPLETEWORKTYPE_ID=" + i +
                                                                         "}(MKDCOMPLETEWORK_ID=MKDCOMPLETEWORK_ID)MKDCOMPLETESUBWORK:#2.MKDCOMPLETESUBWORK_UNITCOST",
                                                                             j, k), null, null, null);
                                    volumes.Add(volume);
                                }
                            }
                            report.volumes = volumes.ToArray();
                            // The report is attached only when a fact cost exists and at least one
                            // sub-work row was read. Otherwise the service keeps whatever report
                            // it already had.
                            if((report.fact_cost_per_unit != null) && (report.volumes.Length != 0)) {
                                houseService_report.report = report;
                            }
                        }
                    }
                }
                {
                    // Collects the financial report parts. Each part is built from scratch, so a
                    // disabled part stays null in the new report.
                    HouseReport house_report = new HouseReport();
                    // Records whether any part was built. When none was, house.report is left
                    // untouched rather than replaced by an empty report.
                    bool presentReport = false;
                    if(client.Settings882.ExportReportMainInfo) {
                        // The income and balance figures come from single MKDFINANCE columns, with
                        // no row index.
                        HouseReportCommon common = new HouseReportCommon();
                        common.cash_balance_beginning_period_consumers_overpayment = Get<decimal?>("MKDFINANCE.MKDFINANCE_STARTAVANS", null, null, 2, null);
                        common.cash_balance_beginning_period = Get<decimal?>("MKDFINANCE.MKDFINANCE_STARTOSTATOK", null, null, 2, null);
                        common.cash_balance_beginning_period_consumers_arrears = Get<decimal?>("MKDFINANCE.MKDFINANCE_STARTDEBTPOTR", null, null, 2, null);
                        common.charged_for_services = Get<decimal?>("MKDFINANCE.MKDFINANCE_NACHALL", null, null, 2, null);
                        common.charged_for_maintenance_of_house = Get<decimal?>("MKDFINANCE.MKDFINANCE_NACHHOME", null, null, 2, null);
                        common.charged_for_maintenance_work = Get<decimal?>("MKDFINANCE.MKDFINANCE_NACHTR", null, null, 2, null);
                        common.charged_for_management_service = Get<decimal?>("MKDFINANCE.MKDFINANCE_NACHMANAGE", null, null, 2, null);
                        common.received_cash = Get<decimal?>("MKDFINANCE.MKDFINANCE_POLALL", null, null, 2, null);
                        common.received_cash_from_owners = Get<decimal?>("MKDFINANCE.MKDFINANCE_POLMONEY", null, null, 2, null);
                        common.received_target_payment_from_owners = Get<decimal?>("MKDFINANCE.MKDFINANCE_POLVZNOS", null, null, 2, null);
                        common.received_subsidies = Get<decimal?>("MKDFINANCE.MKDFINANCE_POLSUBSID", false, null, 2, null);
                        common.received_from_use_of_common_property = Get<decimal?>("MKDFINANCE.MKDFINANCE_POLPROPERTY", null, null, 2, null);
                        common.received_from_other = Get<decimal?>("MKDFINANCE.MKDFINANCE_POLOTHER", null, null, 2, null);
                        common.cash_total = Get<decimal?>("MKDFINANCE.MKDFINANCE_ALLWITHOSTAT", null, null, 2, null);
                        common.cash_balance_ending_period_consumers_overpayment = Get<decimal?>("MKDFINANCE.MKDFINANCE_ENDAVANS", null, null, 2, null);
                        common.cash_balance_ending_period = Get<decimal?>("MKDFINANCE.MKDFINANCE_ENDPEREHOD", null, null, 2, null);
                        common.cash_balance_ending_period_consumers_arrears = Get<decimal?>("MKDFINANCE.MKDFINANCE_ENDDEBT", null, null, 2, null);

                        house_report.common = common;
                        presentReport = true;
                    }
                    if(client.Settings882.ExportReportUtilites) {
                        // This reads the K-prefixed MKDFINANCE columns, a separate set from the
                        // general figures above, for balances and claim counts.
                        HouseReportCommunalService common = new HouseReportCommunalService();
                        common.balance_beginning_period_consumers_overpayment = Get<decimal?>("MKDFINANCE.MKDFINANCE_KSTARTAVANS", null, null, 2, null);
                        common.balance_beginning_period = Get<decimal?>("MKDFINANCE.MKDFINANCE_KSTARTOSTATOK", null, null, 2, null);
                        common.balance_beginning_period_consumers_arrears = Get<decimal?>("MKDFINANCE.MKDFINANCE_KSTARTDEBTPOTR", null, null, 2, null);
                        common.balance_ending_period_consumers_overpayment = Get<decimal?>("MKDFINANCE.MKDFINANCE_KENDAVANS", null, null, 2, null);
                        common.balance_ending_period = Get<decimal?>("MKDFINANCE.MKDFINANCE_KENDPEREHOD", null, null, 2, null);
                        common.balance_ending_period_consumers_arrears = Get<decimal?>("MKDFINANCE.MKDFINANCE_KENDDEBT", null, null, 2, null);

                        common.claims_received_count = Get<int?>("MKDFINANCE.MKDFINANCE_KCLAIMCOUNT", null, null, null, null);
                        common.claims_satisfied_count = Get<int?>("MKDFINANCE.MKDFINANCE_KCOMPCLAIMCOUNT", null, null, null, null);
                        common.claims_denied_count = Get<int?>("MKDFINANCE.MKDFINANCE_KCOMPDISCLAIMCOUNT", null, null, null, null);
                        common.produced_recalculation_amount = Get<decimal?>("MKDFINANCE.MKDFINANCE_KRECALCSUM", null, null, 2, null);

                        house_report.communal_service = common;
                        presentReport = true;
                    }
                    if(client.Settings882.ExportReportWorkQualityClaims) {
                        HouseReportClaimsToConsumers common = new HouseReportClaimsToConsumers();
                        common.sent_claims_count = Get<int?>("MKDFINANCE.MKDFINANCE_DIRECTCLAIMCOUNT", null, null, null, null);
                        common.filed_actions_count = Get<int?>("MKDFINANCE.MKDFINANCE_DIRECTISKCOUNT", null, null, null, null);
                        common.received_cash_amount = Get<decimal?>("MKDFINANCE.MKDFINANCE_FINCLAIMSUM", null, null, 2, null);

                        house_report.claims_to_consumers = common;
                        presentReport = true;
                    }
                    if(client.Settings882.ExportReportClaimWork) {
                        HouseReportQualityOfWorkClaims common = new HouseReportQualityOfWorkClaims();
                        common.claims_received_count = Get<int?>("MKDFINANCE.MKDFINANCE_CLAIMCOUNT", null, null, null, null);
                        common.claims_satisfied_count = Get<int?>("MKDFINANCE.MKDFINANCE_COMPCLAIMCOUNT", null, null, null, null);
                        common.claims_denied_count = Get<int?>("MKDFINANCE.MKDFINANCE_COMPDISCLAIMCOUNT", null, null, null, null);
                        common.produced_recalculation_amount = Get<decimal?>("MKDFINANCE.MKDFINANCE_RECALCSUM", null, null, 2, null);

                        house_report.house_report_quality_of_work_claims = common;
                        presentReport = true;
                    }
                    // Replaces any previous report only when at least one part was enabled.
                    if(presentReport) {
                        house.report = house_report;
                    }
                    // For a failure reason of 1, the failure's document date, name and number are
                    // cleared. The explicit HasValue check makes a null reason skip this.
                    if((house.alarm_info != null) && (house.alarm_info.failure != null) && (house.alarm_info.failure.reason.HasValue) && (house.alarm_info.failure.reason == 1)) {
                        house.alarm_info.failure.document_date = null;
                        house.alarm_info.failure.document_name = null;
                        house.alarm_info.failure.document_number = null;
                    }
                    // A house not flagged as alarm but carrying alarm info gets that info replaced
                    // by a bare failure with reason 1. Any previous failure details are dropped.
                    if((!house.is_alarm) && (house.alarm_info != null)) {
                        house.alarm_info = new HouseAlarm { failure = new HouseAlarmFailure { reason = 1 } };
                    }
                    // Without alarm info the alarm flag is forced to false. Together with the step
                    // above, is_alarm and alarm_info end up consistent in both directions.
                    if(house.alarm_info == null) {
                        house.is_alarm = false;
                    }
                    // Every service with filling fact 1 ends up with at least one cost row with
                    // all three fields set. Each element is dereferenced, so the array must not
                    // contain null slots at this point.
                    if(house.communal_services != null) {
                        for(int i = 0; i < house.communal_services.Length; i++) {
                            HouseCommunalService communalService = house.communal_services[i];
                            if(communalService.filling_fact.HasValue) {
                                if(communalService.filling_fact.Value == 1) {
                                    // A null or empty cost list is replaced by one blank cost,
                                    // which the loop below then fills with default values.
                                    if(communalService.costs == null || communalService.costs.Length == 0) {
                                        communalService.costs = new HouseCommunalServiceCost[] { new HouseCommunalServiceCost() };
                                    }
                                    for(int j = 0; j < communalService.costs.Length; j++) {
                                        HouseCommunalServiceCost cost = communalService.costs[j];
                                        if(cost.tariff == null) {
                                            // A missing tariff becomes 0 and a missing start date
                                            // becomes the local current time from DateTime.Now. A
                                            // missing unit is set to the enum value 11.
                                            cost.tariff = new decimal();
                                        }
                                        if(cost.tariff_start_date == null) {
                                            cost.tariff_start_date = DateTime.Now;
                                        }
                                        if(cost.unit_of_measurement == null) {
                                            cost.unit_of_measurement = 11;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
