/*
 * House management data in flat form, plus two small value types. Apart from ReconstructionClass,
 * properties have no JsonProperty attribute, so Json.NET matches them by property name, ignoring
 * case when reading. Many areas and counts are strings and many flags are nullable, so an absent
 * value stays null rather than becoming 0 or false.
 */
using Newtonsoft.Json;
using System;
using FenveVik.Helpers;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.Enums;
using GisGkhHttp.Model.Houses.Print;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    /// <summary>
    /// This type is serialized through APartFull rather than Json.NET's default object handling.
    /// </summary>
    [JsonConverter(typeof(APartFull))]
    public class NormativeGkalOutOfPlace
    {
        public string MeasureUnit { get; set; }
        public double Value { get; set; }
    }

    public class HouseManagmentBase
    {
        public string HouseGuid { get; set; }
        public DateTime? LiftCommissioningDate { get; set; }
        /// <summary>
        /// Areas like this one are strings, so the text received passes through untouched and
        /// callers must parse it themselves.
        /// </summary>
        public string LivingQuartersTotalArea { get; set; }
        public ManagementNoticeParam ManagementNotice { get; set; }
        public DateTime? OperationStartDate { get; set; }
        public string ParkingArea { get; set; }
        /// <summary>
        /// Nullable flags tell an absent value (null) apart from an explicit false.
        /// </summary>
        public bool? ParkingAvailabilityIndicator { get; set; }
        public string ParkingCondition { get; set; }
        public NormativeGkalOutOfPlace NormativeGkalOutOfPlace { get; set; }
        public PurchaseAgreementParam PurchaseAgreement { get; set; }
        public string RemovableEnergyResources { get; set; }
        public ResettleWarningParam ResettleWarning { get; set; }
        public bool? WarmountanceEquipmentAvailabilityIndicator { get; set; }
        public bool? FacadeMetersAvailabilityIndicator { get; set; }
        /// <summary>
        /// The JSON name HouseReconstruction differs from the property name, so renaming the
        /// property leaves the wire name unchanged.
        /// </summary>
        [JsonProperty("HouseReconstruction")]
        public ReconstructionClass ReconstructionClass { get; set; }
        public string TechnicalCondition { get; set; }
        public string TechnicalConditionCode { get; set; }
        public bool? ActualInstallParkingArea { get; set; }
        public string InnerUnitParkingAvailabilityCode { get; set; }
        public string ParkingLotTotalArea { get; set; }
        public bool? ParkingLotAvailabilitySign { get; set; }
        public string AreaShare { get; set; }
        public string CommonImprovementArea { get; set; }
        public string LandCadastralNumber { get; set; }
        public AllowedPrintForm AllowedPrintForm { get; set; }
        public TemplateParam DefaultPrintForm { get; set; }
        public string CadastrNumber { get; set; }
        public PassportHCSCalcParams PrintHouse { get; set; }
        /// <summary>
        /// Not nullable: when absent, HouseStatus keeps the enum's default value.
        /// </summary>
        public HouseStatusType HouseStatus { get; set; }
        public bool? IsHouseContracts { get; set; }
        public string HousingCapacity { get; set; }

        //-Предельная (норма), требуемая для обеспечения функционального назначения, норма площади двора для выгульных площадок для дрессировки или выгула собак (кв. м)
        public string HousingDenominator { get; set; }

        //-Предельная (норма), требуемая для обеспечения функционального назначения, норма площади дворов для детских игровых площадок (кв. м)
        public string HousingNumerator { get; set; }

        public string AverageEstimatedIncome { get; set; }
        public string BuildRequiredReserves { get; set; }

        /// <summary>
        /// Поставщики услуг по содержанию общего имущества
        /// </summary>
        public BaseOrganizationParam[] ContractorsForCommunalServices { get; set; }

        /// <summary>
        /// Иные поставщики коммунальных услуг в данном доме.
        /// </summary>
        public BaseOrganizationParam[] CommunalResourcesOrganizations { get; set; }

    }
    /// <summary>
    /// A capacity value with its unit and contract start dates, all kept as strings.
    /// </summary>
    public class ConnectionCapacityInfo
    {
        public string ContractStartDates { get; set; }
        public string MeasureUnit { get; set; }
        public string Value { get; set; }
    }
}
