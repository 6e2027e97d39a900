/*
 * Holds one house record read from JSON through Newtonsoft.Json, with each property bound to a
 * camel-case key by its JsonProperty attribute. Renaming a C# member is harmless, but the string
 * in the attribute must match the payload key exactly. The class has no logic of its own. Nested
 * values use the types from AdditionalClasses and the rent agreement model. Members whose JSON
 * shape is not pinned down are typed object and receive whatever Newtonsoft builds for them.
 * Nullable value types accept both a missing key and an explicit null, while the few plain bool
 * and int members do not accept null.
 */
using GisGkhHttp.Model.AgreementRent;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses
{
  [Obfuscation(Feature = "trigger", Exclude = false)]
  public class HouseData
  {
    /// <summary>
    /// Guid is a string, so nothing checks its format on read, and a value that is not a GUID still
    /// deserializes.
    /// </summary>
    [JsonProperty("guid")]
    public string Guid { get; set; }

    /// <summary>
    /// Members typed object, such as RootGuid, receive a primitive for a JSON scalar under default
    /// serializer settings: a string, long, double, bool, or DateTime for a date-like string. They
    /// receive a JToken for a JSON object or array, so test the runtime type before casting.
    /// </summary>
    [JsonProperty("rootGuid")]
    public object RootGuid { get; set; }

    [JsonProperty("versionNumber")]
    public object VersionNumber { get; set; }

    [JsonProperty("lastUpdateUnixTime")]
    public object LastUpdateUnixTime { get; set; }

    /// <summary>
    /// LastUpdateDate is kept as raw text, so callers parse it themselves, while CreateDate below,
    /// typed object, may already come back as a DateTime under default date parsing.
    /// </summary>
    [JsonProperty("lastUpdateDate")]
    public string LastUpdateDate { get; set; }

    [JsonProperty("createDate")]
    public object CreateDate { get; set; }

    /// <summary>
    /// A bool? holds three states: true, false, and null for a key that is absent or explicitly
    /// null. Read it with ?? or HasValue rather than a direct cast.
    /// </summary>
    [JsonProperty("readOnly")]
    public bool? ReadOnly { get; set; }

    [JsonProperty("active")]
    public object Active { get; set; }

    /// <summary>
    /// Address is a nested object that stays null when the key is missing or null, so reach its
    /// fields with a null-conditional access.
    /// </summary>
    [JsonProperty("address")]
    public Address Address { get; set; }

    [JsonProperty("rosreestrRootGuid")]
    public string RosreestrRootGuid { get; set; }

    [JsonProperty("oktmo")]
    public Oktmo Oktmo { get; set; }

    [JsonProperty("oldOktmo")]
    public object OldOktmo { get; set; }

    [JsonProperty("oktmoReadOnly")]
    public bool? OktmoReadOnly { get; set; }

    /// <summary>
    /// Arrays such as ParentOktmos, Attachments, MunicipalityOrganizationList and
    /// DemolitionAttachments stay null when their key is missing; they are never replaced with
    /// empty arrays, so check for null before iterating.
    /// </summary>
    [JsonProperty("parentOktmos")]
    public object[] ParentOktmos { get; set; }

    [JsonProperty("oktmoFromFias")]
    public bool? OktmoFromFias { get; set; }

    [JsonProperty("houseType")]
    public HouseType HouseType { get; set; }

    [JsonProperty("houseUid")]
    public string HouseUid { get; set; }

    [JsonProperty("cadastreNumber")]
    public string CadastreNumber { get; set; }

    [JsonProperty("cadastreNumberIsAbsent")]
    public bool? CadastreNumberIsAbsent { get; set; }

    /// <summary>
    /// FloorCount is a string although it holds a count. A JSON number is stored as its text on
    /// read, so arithmetic needs an explicit parse first.
    /// </summary>
    [JsonProperty("floorCount")]
    public string FloorCount { get; set; }

    /// <summary>
    /// FloorCountReadOnly is a plain bool: a missing key leaves false, and an explicit JSON null
    /// makes Newtonsoft throw a JsonSerializationException that fails the whole HouseData. The same
    /// holds for UndergroundFloorCountReadOnly, CanUpdateFms, CanCancel, HasIncorrectObjects and
    /// the two confirmed premise counts.
    /// </summary>
    [JsonProperty("floorCountReadOnly")]
    public bool FloorCountReadOnly { get; set; }

    /// <summary>
    /// TotalSquare is double? here but a string in HouseInfo and HouseNew, so a value copied from
    /// this class into those needs explicit formatting, for example with the invariant culture.
    /// </summary>
    [JsonProperty("totalSquare")]
    public double? TotalSquare { get; set; }

    [JsonProperty("totalSquareReadOnly")]
    public bool? TotalSquareReadOnly { get; set; }

    [JsonProperty("residentialSquare")]
    public object ResidentialSquare { get; set; }

    [JsonProperty("landSurveyTotalSquare")]
    public object LandSurveyTotalSquare { get; set; }

    [JsonProperty("landSurveyTotalSquareReadOnly")]
    public bool? LandSurveyTotalSquareReadOnly { get; set; }

    [JsonProperty("cadastreRemovalDate")]
    public object CadastreRemovalDate { get; set; }

    [JsonProperty("managementOrganization")]
    public ManagementOrganization ManagementOrganization { get; set; }

    [JsonProperty("houseCondition")]
    public HouseCondition HouseCondition { get; set; }

    [JsonProperty("houseManagementType")]
    public HouseManagementType HouseManagementType { get; set; }

    [JsonProperty("deterioration")]
    public object Deterioration { get; set; }

    [JsonProperty("buildingYear")]
    public object BuildingYear { get; set; }

    [JsonProperty("operationYear")]
    public int? OperationYear { get; set; }

    [JsonProperty("operationYearReadOnly")]
    public bool? OperationYearReadOnly { get; set; }

    [JsonProperty("planSeries")]
    public object PlanSeries { get; set; }

    [JsonProperty("documentGuid")]
    public string DocumentGuid { get; set; }

    [JsonProperty("documentType")]
    public string DocumentType { get; set; }

    [JsonProperty("managementContractDate")]
    public string ManagementContractDate { get; set; }

    [JsonProperty("endContractDate")]
    public string EndContractDate { get; set; }

    [JsonProperty("attachments")]
    public Attachment[] Attachments { get; set; }

    [JsonProperty("accountCount")]
    public int? AccountCount { get; set; }

    [JsonProperty("intWallMaterialList")]
    public object IntWallMaterialList { get; set; }

    [JsonProperty("houseEnergyEfficiency")]
    public object HouseEnergyEfficiency { get; set; }

    [JsonProperty("energyInspectionDate")]
    public object EnergyInspectionDate { get; set; }

    [JsonProperty("municipalityOrganizationList")]
    public MunicipalityOrganizationList[] MunicipalityOrganizationList { get; set; }

    [JsonProperty("culturalHeritage")]
    public bool? CulturalHeritage { get; set; }

    [JsonProperty("culturalHeritageReadOnly")]
    public bool? CulturalHeritageReadOnly { get; set; }

    [JsonProperty("landPlotCadastreNumber")]
    public object LandPlotCadastreNumber { get; set; }

    [JsonProperty("prevStateRegNumber")]
    public object PrevStateRegNumber { get; set; }

    [JsonProperty("olsonTZ")]
    public OlsonTZ OlsonTZ { get; set; }

    [JsonProperty("apartmentsExist")]
    public bool? ApartmentsExist { get; set; }

    [JsonProperty("rosreestrVersionsHistoryExists")]
    public bool? RosreestrVersionsHistoryExists { get; set; }

    [JsonProperty("votingResultGuid")]
    public object VotingResultGuid { get; set; }

    [JsonProperty("canUnlinkFromRosreestr")]
    public bool? CanUnlinkFromRosreestr { get; set; }

    [JsonProperty("canAdd")]
    public bool? CanAdd { get; set; }

    [JsonProperty("hasMunicipalServices")]
    public bool? HasMunicipalServices { get; set; }

    [JsonProperty("isLicenseInfoExist")]
    public bool? IsLicenseInfoExist { get; set; }

    [JsonProperty("minFloorCount")]
    public object MinFloorCount { get; set; }

    [JsonProperty("undergroundFloorCount")]
    public string UndergroundFloorCount { get; set; }

    [JsonProperty("undergroundFloorCountReadOnly")]
    public bool UndergroundFloorCountReadOnly { get; set; }

    [JsonProperty("overhaulFundContribution")]
    public object OverhaulFundContribution { get; set; }

    [JsonProperty("overhaulFundForming")]
    public OverhaulFundForming OverhaulFundForming { get; set; }

    [JsonProperty("protocolGuid")]
    public object ProtocolGuid { get; set; }

    /// <summary>
    /// The namespace-qualified name is needed because the enclosing GisGkhHttp.Model namespace
    /// contains a namespace called AgreementRent. A bare AgreementRent would resolve to that
    /// namespace before the using directive is consulted.
    /// </summary>
    [JsonProperty("rentAgreementList")]
    public AgreementRent.AgreementRent[] RentAgreementList { get; set; }

    [JsonProperty("estateObjectParams")]
    public bool? EstateObjectParams { get; set; }

    [JsonProperty("canViewEGRP")]
    public bool? CanViewEGRP { get; set; }

    [JsonProperty("residentialPremiseActualCount")]
    public int? ResidentialPremiseActualCount { get; set; }

    [JsonProperty("nonResidentialPremiseActualCount")]
    public int? NonResidentialPremiseActualCount { get; set; }

    /// <summary>
    /// The setter is internal, so code outside this assembly cannot assign BlockedHouse. Newtonsoft
    /// still fills it on deserialization, because the JsonProperty attribute lets it use a
    /// non-public setter.
    /// </summary>
    [JsonProperty("blockedHouse")]
    public bool? BlockedHouse { get; internal set; }

    [JsonProperty("houseCancelled")]
    public bool? HouseCancelled { get; set; }

    [JsonProperty("asyncProcessing")]
    public bool? AsyncProcessing { get; set; }

    [JsonProperty("status")]
    public string Status { get; set; }

    [JsonProperty("cancellationReasonCode")]
    public object CancellationReasonCode { get; set; }

    [JsonProperty("cancellationComment")]
    public object CancellationComment { get; set; }

    [JsonProperty("oldCadastreNumber")]
    public object OldCadastreNumber { get; set; }

    [JsonProperty("fmsInfo")]
    public object FmsInfo { get; set; }

    [JsonProperty("canUpdateFms")]
    public bool CanUpdateFms { get; set; }

    [JsonProperty("canCancel")]
    public bool CanCancel { get; set; }

    [JsonProperty("cancellationReason")]
    public object CancellationReason { get; set; }

    [JsonProperty("hasIncorrectObjects")]
    public bool HasIncorrectObjects { get; set; }

    [JsonProperty("houseMappingInfo")]
    public HouseMappingInfo HouseMappingInfo { get; set; }

    /// <summary>
    /// The confirmed counts are plain int, unlike the nullable actual counts above. A missing key
    /// therefore reads as 0 and cannot be told apart from a real zero.
    /// </summary>
    [JsonProperty("residentialPremiseConfirmedCount")]
    public int ResidentialPremiseConfirmedCount { get; set; }

    [JsonProperty("nonResidentialPremiseConfirmedCount")]
    public int NonResidentialPremiseConfirmedCount { get; set; }

    [JsonProperty("buildingSquare")]
    public object BuildingSquare { get; set; }

    [JsonProperty("canceledOrAsyncProcessed")]
    public bool? CanceledOrAsyncProcessed { get; set; }

    [JsonProperty("asyncProcessType")]
    public object AsyncProcessType { get; set; }

    [JsonProperty("lifeCycleStage")]
    public LifeCycleStageInfo LifeCycleStage { get; set; }

    [JsonProperty("demolitionDate")]
    public object DemolitionDate { get; set; }

    [JsonProperty("demolitionReason")]
    public object DemolitionReason { get; set; }

    [JsonProperty("demolitionAttachments")]
    public object[] DemolitionAttachments { get; set; }

    [JsonProperty("emergencyDocumentNumber")]
    public object EmergencyDocumentNumber { get; set; }

    [JsonProperty("emergencyDocumentDate")]
    public object EmergencyDocumentDate { get; set; }

    [JsonProperty("approved")]
    public bool? Approved { get; set; }

    [JsonProperty("houseTypeReadOnly")]
    public bool? HouseTypeReadOnly { get; set; }

    [JsonProperty("managementOrganizationRole")]
    public object ManagementOrganizationRole { get; set; }

    [JsonProperty("resourceProvisionOrganizationList")]
    public object ResourceProvisionOrganizationList { get; set; }

    [JsonProperty("reconstructionYear")]
    public object ReconstructionYear { get; set; }

    [JsonProperty("deteriorationDate")]
    public object DeteriorationDate { get; set; }
  }
}
