/*
 * Fills a HouseProfileData object in place, using values looked up through the helper's Get
 * method, with one lookup key per field. The flat house fields are set first. Then each nested
 * section is built as a new object, filled and attached to the house: facade, roof, basement,
 * common space, chute, the utility systems, lifts, management contract, providers and finance.
 * Most keys have a "TABLE.COLUMN" shape, and some carry a filter part such as F{SERVICE_ID=n}.
 * Lift keys are built from a numbered template, and provider keys by substituting a placeholder.
 * Nothing is returned, so the caller reads the results from the house it passed in.
 */
using ReformaGkhApi.ReformaGkhService;
using System;
using System.Collections.Generic;

namespace ReformaGkhApi
{
    public partial class ReformaGkhApiClient
    {
        public partial class ProfileDataExportHelper
        {
            /// <summary>
            /// The caller passes in an existing house, and every field this method touches is
            /// overwritten. Nested sections get new objects rather than being merged with any
            /// already present. A null house fails at the first assignment with a
            /// NullReferenceException. The generic argument of each Get call picks the requested
            /// type: nullable numbers for most measures, String for text and year-style values, and
            /// DateTime? or Boolean? where noted.
            /// </summary>
            public void FillHouseProfileData(HouseProfileData house)
            {
                // This is the only numeric field requested as a non-nullable type. Every other
                // number in this method uses a nullable type argument, so this request has no null
                // form to fall back on.
                house.area_total = Get<Decimal>("MKD.MKD_SLIFETOTAL");
                // area_residential reads MKD.MKD_SLIFETOTAL and area_non_residential reads
                // MKD.MKD_SUNLIFETOTAL.
                house.area_residential = Get<Decimal?>("MKD.MKD_SLIFETOTAL");
                house.area_non_residential = Get<Decimal?>("MKD.MKD_SUNLIFETOTAL");
                // The cadastral number and the commissioning year are both requested as strings,
                // so no numeric or date conversion is asked of Get for them.
                house.cadastral_number = Get<String>("MKD.MKD_AREANUMKAD");
                house.exploitation_start_year = Get<String>("MKD.MKD_YEARCOMMIS");
                house.project_type = Get<String>("MKD.HOMETYPE_ID");
                house.location_description = Get<String>("MKD.MKD_PLACE");
                house.individual_name = Get<String>("");
                house.house_type = Get<Int32?>("HouseTypeEnum", "");
                house.wall_material = Get<Int32?>("HouseWallMaterialEnum", "");
                house.floor_type = Get<Int32?>("HouseFloorTypeEnum", "");
                house.storeys_count = Get<Int32?>("MKD.MKD_FLOORHOME");

                // Entrance and elevator counts are requested as Int32?. The elevator count here is
                // a single figure and is independent of the lift list built further down.
                house.entrance_count = Get<Int32?>("MKD.MKD_NUMENTRAN");
                house.elevators_count = Get<Int32?>("MKD.MKD_LIFTCOUNT");
                // The three ownership areas are private, municipal and state, each from its own
                // MKD column. The method keeps no sum or check tying them to area_total.
                house.area_private = Get<Decimal?>("MKD.MKD_SLIFEPRIV");
                house.area_municipal = Get<Decimal?>("MKD.MKD_SLIFEMUN");
                house.area_national = Get<Decimal?>("MKD.MKD_SLIFEGOS");
                house.area_land = Get<Decimal?>("MKD.MKD_AREAFACT");
                house.area_territory = Get<Decimal?>("MKD.MKD_AREAHOMETO");
                house.inventory_number = Get<String>("MKD.MKD_AREANUMINV");
                house.flats_count = Get<Int32?>("MKD.MKD_NUMFLAT");
                house.residents_count = Get<Int32?>("MKD.MKD_NUMPEOPLE");
                house.accounts_count = Get<Int32?>("MKD.MKD_NUMACCOUNT");
                house.construction_features = Get<String>("MKD.MKD_DESINGFEATURES");
                // The actual and normative heat flow rates are requested separately as Decimal?,
                // and no comparison between them is made here.
                house.thermal_actual_expense = Get<Decimal?>("MKD.MKD_SPECIFICHEAFLOWRATEFACT");
                house.thermal_normative_expense = Get<Decimal?>("MKD.MKD_SPECIFICHEAFLOWRATENORM");
                // The two-argument form of Get takes an enum name string first and the source key
                // second. Every field holding an enum code is read this way: energy class here,
                // and later basement stage, system names, provisioning and contract type.
                house.energy_efficiency = Get<Int32?>("HouseEnergyEfficiencyClassEnum", "MKD.MKD_CLASSENEF");
                house.energy_audit_date = Get<DateTime?>("");
                // The privatization start date is requested as DateTime?, unlike the overhaul
                // dates of the sections below, which are requested as strings.
                house.privatization_start_date = Get<DateTime?>("MKD.MKD_PRIVATIZACIASTARTDATE");
                // decimal? is the C# alias of Decimal?, so these four requests use the same type
                // as the other nullable decimals in this method.
                house.deterioration_total = Get<decimal?>("");
                house.deterioration_foundation = Get<decimal?>("");
                house.deterioration_bearing_walls = Get<decimal?>("");
                house.deterioration_floor = Get<decimal?>("");
                // The facade section gathers area breakdowns by finish type and glazing from
                // MKDFRONT keys. The object is filled completely before it is attached to the
                // house.
                var facade = new Facade();

                facade.area_total = Get<Decimal?>("MKDFRONT.MKDFRONT_STOTAL");
                facade.area_plastered = Get<Decimal?>("MKDFRONT.MKDFRONT_SPLASTER");
                facade.area_unplastered = Get<Decimal?>("MKDFRONT.MKDFRONT_SNOTPLASTER");
                facade.area_panel = Get<Decimal?>("MKDFRONT.MKDFRONT_SPANEL");
                facade.area_tiled = Get<Decimal?>("MKDFRONT.MKDFRONT_SPLITKA");
                facade.area_lined_siding = Get<Decimal?>("MKDFRONT.MKDFRONT_SSIDING");
                facade.area_wooden = Get<Decimal?>("MKDFRONT.MKDFRONT_SWOOD");
                facade.area_insulated_decorative_plaster = Get<Decimal?>("MKDFRONT.MKDFRONT_SDECORPLASTER");
                facade.area_insulated_tiles = Get<Decimal?>("MKDFRONT.MKDFRONT_SWARMEDPANEL");
                facade.area_insulated_siding = Get<Decimal?>("MKDFRONT.MKDFRONT_SWARMEDSIDING");
                facade.area_riprap = Get<Decimal?>("MKDFRONT.MKDFRONT_SBLINDAREA");
                facade.area_glazing_common_wooden = Get<Decimal?>("MKDFRONT.MKDFRONT_SGLAZINGCOMMONUSEWOOD");
                facade.area_glazing_common_plastic = Get<Decimal?>("MKDFRONT.MKDFRONT_SGLAZINGCOMMONUSEPLAST");
                facade.area_glazing_individual_wooden = Get<Decimal?>("MKDFRONT.MKDFRONT_SGLAZINGPRIVUSEWOOD");
                facade.area_door_fillings_metal = Get<Decimal?>("MKDFRONT.MKDFRONT_SMETALDOORFILLING");
                facade.area_door_fillings_others = Get<Decimal?>("MKDFRONT.MKDFRONT_SOTHERDOORFILLING");
                // The facade overhaul date is read as a string from a ...YEARSTR column. The roof,
                // basement, chute and system sections follow the same pattern.
                facade.last_overhaul_date = Get<string>("MKDFRONT.MKDFRONT_LASTREPAIRYEARSTR");

                house.facade = facade;

                var roof = new Roof();
                // The roof total area and its pitched slate, pitched metal, pitched other and flat
                // parts all come from MKDDRAIN keys.
                roof.area_total = Get<Decimal?>("MKDDRAIN.MKDDRAIN_STOTAL");
                roof.area_pitched_slate = Get<Decimal?>("MKDDRAIN.MKDDRAIN_SSHIVERPITCHED");
                roof.area_pitched_metal = Get<Decimal?>("MKDDRAIN.MKDDRAIN_SMETALPITCHED");
                roof.area_pitched_others = Get<Decimal?>("MKDDRAIN.MKDDRAIN_SOTHERPITCHED");
                roof.area_flat = Get<Decimal?>("MKDDRAIN.MKDDRAIN_SFLAT");
                roof.last_overhaul_date = Get<string>("MKDDRAIN.MKDDRAIN_LASTREPAIRYEARSTR");
                house.roof = roof;

                var basement = new Basement();
                // The basement stage goes through BasementStageEnum with the MKDBASEMENT type id
                // as the source key. Area and overhaul date are plain lookups.
                basement.basement_stage = Get<Int32?>("BasementStageEnum", "MKDBASEMENT.TYPEBASEMENT_ID");
                basement.basement_area = Get<Decimal?>("MKDBASEMENT.MKDBASEMENT_STOTAL");
                basement.basement_last_overhaul_date = Get<string>("MKDBASEMENT.MKDBASEMENT_LASTREPAIRYEARSTR");
                house.basement = basement;

                var common_space = new CommonSpace();
                // The common space section holds only an area and an overhaul date string.
                common_space.common_space_area = Get<Decimal?>("MKDCOMMONAREAS.MKDCOMMONAREAS_STOTAL");
                common_space.common_space_overhaul_date = Get<string>("MKDCOMMONAREAS.MKDCOMMONAREAS_LASTREPAIRYEARST");
                house.common_space = common_space;

                var chute = new Chute();
                // The chute count is an Int32? taken from the MKDCHUTE table.
                chute.chute_count = Get<Int32?>("MKDCHUTE.MKDCHUTE_ST");
                chute.chute_last_overhaul_date = Get<string>("MKDCHUTE.MKDCHUTE_LASTREPAIRYEARSTR");
                house.chute = chute;

                var heating = new HeatingSystem();
                // The heating system name is an enum code. The elevators value below is a separate
                // Int32? from MKDHEATING and is not the same as house.elevators_count.
                heating.system_name = Get<Int32?>("HeatingSystemNameEnum", "MKDHEATING.MKDHEATINGTYPE_ID");
                heating.elevators = Get<Int32?>("MKDHEATING.MKDHEATING_ELEV");
                heating.system_length = Get<Decimal?>("MKDHEATING.MKDHEATING_LENTUBE");
                heating.last_overhaul_date = Get<string>("MKDHEATING.MKDHEATING_LASTREPAIRYEARSTR");
                heating.input_points_count = Get<Int32?>("MKDHEATING.MKDHEATING_INPUTPOINTCOUNT");
                heating.control_nodes_count = Get<Int32?>("MKDHEATING.MKDHEATING_CONTROLNODECOUNT");
                // Heating and hot water take their metering device counts from ACCOUNTINGDEVICECNT
                // columns. Cold water, electricity and gas take theirs from CONTROLDEVICECNT
                // columns.
                heating.metering_devices_count = Get<Int32?>("MKDHEATING.MKDHEATING_ACCOUNTINGDEVICECNT");
                // ProvisioningEnum is shared by the heating, hot water, cold water, electricity
                // and gas sections. In each one the source key is that system's
                // TYPEACCOUNTINGDEVICE_ID.
                heating.provisioning = Get<Int32?>("ProvisioningEnum", "MKDHEATING.TYPEACCOUNTINGDEVICE_ID");
                house.heating_system = heating;

                var hot_water = new HotWaterSystem();
                // Hot water mirrors heating except that it has no elevators field. Its keys come
                // from the MKDHOTWS table.
                hot_water.system_name = Get<Int32?>("HotWaterSystemNameEnum", "MKDHOTWS.MKDHOTWSTYPE_ID");
                hot_water.system_length = Get<Decimal?>("MKDHOTWS.MKDHOTWS_LENTUBE");
                hot_water.last_overhaul_date = Get<string>("MKDHOTWS.MKDHOTWS_LASTREPAIRYEARSTR");
                hot_water.input_points_count = Get<Int32?>("MKDHOTWS.MKDHOTWS_INPUTPOINTCOUNT");
                hot_water.control_nodes_count = Get<Int32?>("MKDHOTWS.MKDHOTWS_CONTROLNODECOUNT");
                hot_water.metering_devices_count = Get<Int32?>("MKDHOTWS.MKDHOTWS_ACCOUNTINGDEVICECNT");
                hot_water.provisioning = Get<Int32?>("ProvisioningEnum", "MKDHOTWS.TYPEACCOUNTINGDEVICE_ID");
                house.hot_water_system = hot_water;

                var cold_water = new ColdWaterSystem();
                // Cold water has no control nodes count; it sets name, length, overhaul date,
                // input points, metering devices and provisioning.
                cold_water.system_name = Get<Int32?>("ColdWaterSystemNameEnum", "MKDCOLDWS.MKDCOLDWSTYPE_ID");
                cold_water.system_length = Get<Decimal?>("MKDCOLDWS.MKDCOLDWS_LENTUBE");
                cold_water.last_overhaul_date = Get<string>("MKDCOLDWS.MKDCOLDWS_LASTREPAIRYEARSTR");
                cold_water.input_points_count = Get<Int32?>("MKDCOLDWS.MKDCOLDWS_INPUTPOINTCOUNT");
                cold_water.metering_devices_count = Get<Int32?>("MKDCOLDWS.MKDCOLDWS_CONTROLDEVICECNT");
                cold_water.provisioning = Get<Int32?>("ProvisioningEnum", "MKDCOLDWS.TYPEACCOUNTINGDEVICE_ID");
                house.cold_water_system = cold_water;

                var sewerage = new SewerageSystem();
                // The sewerage section sets only system name, pipe length and overhaul date, and
                // it has no provisioning value.
                sewerage.system_name = Get<Int32?>("SewerageSystemNameEnum", "MKDSEVERAGE.MKDSEVERAGETYPE_ID");
                sewerage.system_length = Get<Decimal?>("MKDSEVERAGE.MKDSEVERAGE_LENTUBE");
                sewerage.last_overhaul_date = Get<string>("MKDSEVERAGE.MKDSEVERAGE_LASTREPAIRYEARSTR");
                house.sewerage_system = sewerage;

                var electricity = new ElectricitySystem();
                electricity.system_name = Get<Int32?>("ElectricitySystemNameEnum", "MKDELECTRICITY.MKDELECTRICITYTYPE_ID");
                // For electricity the system length comes from a cable length column (LENCABLE)
                // rather than a tube length.
                electricity.system_length = Get<Decimal?>("MKDELECTRICITY.MKDELECTRICITY_LENCABLE");
                electricity.last_overhaul_date = Get<string>("MKDELECTRICITY.MKDELECTRICITY_LASTREPAIRYEARST");
                electricity.input_points_count = Get<Int32?>("MKDELECTRICITY.MKDELECTRICITY_INPUTPOINTCOUNT");
                electricity.metering_devices_count = Get<Int32?>("MKDELECTRICITY.MKDELECTRICITY_CONTROLDEVICECNT");
                electricity.provisioning = Get<Int32?>("ProvisioningEnum", "MKDELECTRICITY.TYPEACCOUNTINGDEVICE_ID");
                house.electricity_system = electricity;

                var gaz = new GasSystem();
                gaz.system_name = Get<Int32?>("GasSystemNameEnum", "MKDGAS.MKDGASTYPE_ID");
                gaz.system_length = Get<Decimal?>("MKDGAS.MKDGAS_LENTUBE");
                // Gas carries two lengths: the total tube length, and a second length read from
                // the MKDGAS_LENTUBEBAD column.
                gaz.system_length_no_requirements = Get<Decimal?>("MKDGAS.MKDGAS_LENTUBEBAD");
                gaz.last_overhaul_date = Get<string>("MKDGAS.MKDGAS_LASTREPAIRYEARSTR");
                gaz.input_points_count = Get<Int32?>("MKDGAS.MKDGAS_INPUTPOINTCOUNT");
                gaz.metering_devices_count = Get<Int32?>("MKDGAS.MKDGAS_CONTROLDEVICECNT");
                gaz.provisioning = Get<Int32?>("ProvisioningEnum", "MKDGAS.TYPEACCOUNTINGDEVICE_ID");
                house.gas_system = gaz;

                // The loop always creates exactly 15 Lift entries, for indexes 0 to 14, whether or
                // not the source holds that many. As a result, house.lifts is always a 15-element
                // array.
                var lifts = new List<Lift>();
                for (var i = 0; i < 15; ++i)
                {
                    var lift = new Lift();
                    // Each of the eight keys per lift is produced by TemplateHelper.NumTemplate
                    // from a template containing "#2" together with the loop index i. The same
                    // index is used for every field of one lift, so the fields of entry i come
                    // from the same numbered lift.
                    lift.porch_number = Get<String>(TemplateHelper.NumTemplate("MKDLIFT:#2.MKDLIFT_PORCHNUM", i));
                    lift.factory_number = Get<String>(TemplateHelper.NumTemplate("MKDLIFT:#2.MKDLIFT_ZAVODNUM", i));
                    lift.stops_count = Get<Int32?>(TemplateHelper.NumTemplate("MKDLIFT:#2.MKDLIFT_NOST", i));
                    lift.capacity = Get<Int32?>(TemplateHelper.NumTemplate("MKDLIFT:#2.MKDLIFT_GRUZ", i));
                    lift.date_exploitation = Get<String>(TemplateHelper.NumTemplate("MKDLIFT:#2.MKDLIFT_YEARIN", i));
                    lift.date_last_repair = Get<String>(TemplateHelper.NumTemplate("MKDLIFT:#2.MKDLIFT_YEARREM", i));
                    lift.plan_period = Get<String>(TemplateHelper.NumTemplate("MKDLIFT:#2.MKDLIFT_PLANCHANGEDATE", i));
                    lift.manufacturer = Get<String>(TemplateHelper.NumTemplate("MKDLIFT:#2.ZAVOD_ID", i));
                    lifts.Add(lift);
                }
                // The list is converted to an array because the house's lifts field is assigned an
                // array here.
                house.lifts = lifts.ToArray();
                var contract = new ManagementContract();

                // The contract type goes through ContractTypeEnum. The start and planned stop
                // dates are requested as DateTime?, while the cost and the other descriptive terms
                // are requested as strings.
                contract.contract_type = Get<Int32?>("ContractTypeEnum", "MKDMANAGEFIRM.MKDMANAGEFIRM_DOCTYPE");
                contract.date_start = Get<DateTime?>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEMANAGESTART");
                contract.plan_date_stop = Get<DateTime?>("MKDMANAGEFIRM.MKDMANAGEFIRM_DATEMANAGEEND");
                contract.jobs = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_JOBS");
                contract.responsibility = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_RESPONSIBILITY");
                contract.notice = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_NOTICE");
                contract.service_cost = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_COSTSERVICE");
                contract.resources_tsz_zsk = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_RESOURCESTSZZSK");
                contract.terms_service_tsz_zsk = Get<string>("MKDMANAGEFIRM.MKDMANAGEFIRM_TERMSRESOURCESTSZ");
                house.management_contract = contract;

                // The position of each service id in this array decides which house provider field
                // it fills in the assignments after the loop. Index 0 ("1") goes to heating, 1
                // ("2") to electricity, 2 ("3") to gas, 3 ("6") to hot water, 4 ("7") to cold
                // water and 5 ("8") to drainage.
                var provider_types = new[] {"1", "2", "3", "6", "7", "8"};
                var providers = new Provider[provider_types.Length];
                for (var i = 0; i < provider_types.Length; ++i)
                {
                    var provider = new Provider();
                    // Replace swaps the "___" placeholder for the current service id. For example,
                    // with i = 2 the id is "3", so the key becomes
                    // "MKDPUBLICSERVICE:F{SERVICE_ID=3}(FIRM_ID_RESOURCE=FIRM_ID)FIRM.FIRM_INN".
                    // The first three keys end in FIRM columns and the last two in
                    // MKDPUBLICSERVICE columns.
                    provider.inn = Get<String>("MKDPUBLICSERVICE:F{SERVICE_ID=___}(FIRM_ID_RESOURCE=FIRM_ID)FIRM.FIRM_INN".Replace("___", provider_types[i]));
                    provider.alias = Get<String>("MKDPUBLICSERVICE:F{SERVICE_ID=___}(FIRM_ID_RESOURCE=FIRM_ID)FIRM.FIRM_NAME".Replace("___", provider_types[i]));
                    provider.additional_info = Get<String>("MKDPUBLICSERVICE:F{SERVICE_ID=___}(FIRM_ID_RESOURCE=FIRM_ID)FIRM.FIRM_ADDITINFO".Replace("___", provider_types[i]));
                    // Both flags are requested as Boolean?, and each provider is stored at the
                    // same index as its service id.
                    provider.supplied_via_management_organization = Get<Boolean?>("MKDPUBLICSERVICE:F{SERVICE_ID=___}.MKDPUBLICSERVICE_ISMANORG".Replace("___", provider_types[i]));
                    provider.is_supported = Get<Boolean?>("MKDPUBLICSERVICE:F{SERVICE_ID=___}.MKDPUBLICSERVICE_INACTIVE".Replace("___", provider_types[i]));
                    // actually this flag shows that ISN'T supported and can't be set but I don not dare to change the name which is too deep in interface
                    providers[i] = provider;
                }
                // These fixed indexes must stay in step with the order of provider_types.
                // Reordering that array without changing these lines would attach each firm to the
                // wrong service field.
                house.heating_provider = providers[0];
                house.electricity_provider = providers[1];
                house.gas_provider = providers[2];
                house.hot_water_provider = providers[3];
                house.cold_water_provider = providers[4];
                house.drainage_provider = providers[5];

                var finance = new Finance();
                // The first finance group reads MKDMONTHFIN columns with no filter. These are
                // house-wide monthly totals for management income and costs, owner debt and
                // charges, claims, works and raised funds.
                finance.income_management = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_INCOMEMANAGE");
                finance.income_management_common_property = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_INCOMEMANAGECOMMON");
                finance.management_costs = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_COSTSMANAGE");
                finance.debt_owners_total = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_DEBTOWNERSTOTAL");
                finance.charged_owners_total = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_CHARGEDOWNERSTOTAL");
                finance.payment_claims_compensation = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_PAIMENTCLAIMCOMPENS");
                finance.payment_claims_refusal = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_PAIMENTCLAIMREFUSAL");
                finance.payment_claims_not_delivered = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_PAIMENTCLAIMNOTDEL");
                finance.repair_work = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_REPAIRWORK");
                finance.beautification_work = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_BEAUTYWORK");
                finance.raised_funds_subsidies = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_RAISEDFUNDSSUBSID");
                finance.raised_funds_credits = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_RAISEDFUNDCREDITS");
                finance.raised_funds_leasing = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_RAISEDFUNDLEASING");
                finance.raised_funds_energy_service = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_RAISEDFUNDENERGY");
                finance.raised_funds_contributions = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_RAISEDFUNDCONTRIB");
                finance.raised_funds_others = Get<Decimal?>("MKDMONTHFIN.MKDMONTHFIN_RAISEDFUNDOTHERS");
                // The per-service income, debt and charge figures use the same service ids as
                // provider_types: 1 heating, 2 electricity, 3 gas, 6 hot water, 7 cold water, 8
                // wastewater. They are written out literally here and do not read that array, so a
                // change to one must be repeated in the other.
                finance.income_supply_heating = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=1}.MKDPUBSERVMONTHINFO_INCOMESUP");
                finance.income_supply_electricity = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=2}.MKDPUBSERVMONTHINFO_INCOMESUP");
                finance.income_supply_gaz = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=3}.MKDPUBSERVMONTHINFO_INCOMESUP");
                finance.income_supply_hot_water = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=6}.MKDPUBSERVMONTHINFO_INCOMESUP");
                finance.income_supply_cold_water = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=7}.MKDPUBSERVMONTHINFO_INCOMESUP");
                finance.income_supply_wastewater = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=8}.MKDPUBSERVMONTHINFO_INCOMESUP");
                // The debt values for each service come from the DUTYEND column and follow the
                // same order of service ids as the income block above.
                finance.debt_owners_heating = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=1}.MKDPUBSERVMONTHINFO_DUTYEND");
                finance.debt_owners_electricity = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=2}.MKDPUBSERVMONTHINFO_DUTYEND");
                finance.debt_owners_gaz = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=3}.MKDPUBSERVMONTHINFO_DUTYEND");
                finance.debt_owners_hot_water = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=6}.MKDPUBSERVMONTHINFO_DUTYEND");
                finance.debt_owners_cold_water = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=7}.MKDPUBSERVMONTHINFO_DUTYEND");
                finance.debt_owners_wastewater = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=8}.MKDPUBSERVMONTHINFO_DUTYEND");
                // The charged amounts come from the LEVIED column, again one lookup per service id
                // in the same order.
                finance.charged_services_heating = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=1}.MKDPUBSERVMONTHINFO_LEVIED");
                finance.charged_services_electricity = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=2}.MKDPUBSERVMONTHINFO_LEVIED");
                finance.charged_services_gaz = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=3}.MKDPUBSERVMONTHINFO_LEVIED");
                finance.charged_services_hot_water = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=6}.MKDPUBSERVMONTHINFO_LEVIED");
                finance.charged_services_cold_water = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=7}.MKDPUBSERVMONTHINFO_LEVIED");
                finance.charged_services_wastewater = Get<Decimal?>("MKDPUBSERVMONTHINFO:F{SERVICE_ID=8}.MKDPUBSERVMONTHINFO_LEVIED");

                // The finance section is attached last, and with it every nested section of the
                // house has been replaced.
                house.finance = finance;
            }
        }
    }
}
