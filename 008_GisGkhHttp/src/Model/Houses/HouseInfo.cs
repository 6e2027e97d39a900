/*
 * Describes a house record read from JSON by Newtonsoft.Json, using the same one-attribute-per-key
 * mapping as HouseData. Many keys overlap with HouseData, but several member types differ.
 * TotalSquare is a string here, and CanCancel, HasIncorrectObjects and the confirmed premise
 * counts are nullable, so this class accepts nulls there that HouseData rejects. It also carries
 * members HouseData lacks, such as the device list, account references and share flags.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses
{
  [Obfuscation(Feature = "trigger", Exclude = false)]
  public class HouseInfo
  {
    /// <summary>
    /// Guid and HouseGuid are separate keys, both kept, and nothing here ties one to the other.
    /// Check which one a caller expects before treating either as the house identifier.
    /// </summary>
    [JsonProperty("guid")]
    public string Guid { get; set; }

    [JsonProperty("rootGuid")]
    public object RootGuid { get; set; }

    [JsonProperty("versionNumber")]
    public object VersionNumber { get; set; }

    [JsonProperty("lastUpdateUnixTime")]
    public object LastUpdateUnixTime { get; set; }

    [JsonProperty("lastUpdateDate")]
    public string LastUpdateDate { get; set; }

    [JsonProperty("createDate")]
    public object CreateDate { get; set; }

    [JsonProperty("readOnly")]
    public bool? ReadOnly { get; set; }

    [JsonProperty("active")]
    public object Active { get; set; }

    [JsonProperty("address")]
    public Address Address { get; set; }

    [JsonProperty("planSeries")]
    public object PlanSeries { get; set; }

    [JsonProperty("planType")]
    public object PlanType { get; set; }

    [JsonProperty("buildingYear")]
    public object BuildingYear { get; set; }

    [JsonProperty("operationYear")]
    public int? OperationYear { get; set; }

    /// <summary>
    /// ResidentialPremiseCount is object while ResidentialPremiseActualCount below is int?. The
    /// first needs a runtime type check before use and the second only a null check.
    /// </summary>
    [JsonProperty("residentialPremiseCount")]
    public object ResidentialPremiseCount { get; set; }

    [JsonProperty("nonResidentialPremiseCount")]
    public object NonResidentialPremiseCount { get; set; }

    [JsonProperty("residentialPremiseActualCount")]
    public int? ResidentialPremiseActualCount { get; set; }

    [JsonProperty("nonResidentialPremiseActualCount")]
    public int? NonResidentialPremiseActualCount { get; set; }

    [JsonProperty("managementOrganization")]
    public ManagementOrganization ManagementOrganization { get; set; }

    [JsonProperty("municipalityOrganization")]
    public object MunicipalityOrganization { get; set; }
    
    [JsonProperty("minFloorCount")]
    public object MinFloorCount { get; set; }

    /// <summary>
    /// MaxFloorCount is a string but MinFloorCount above is object, so both must be converted to
    /// numbers before they can be compared.
    /// </summary>
    [JsonProperty("maxFloorCount")]
    public string MaxFloorCount { get; set; }

    [JsonProperty("deterioration")]
    public object Deterioration { get; set; }

    [JsonProperty("houseType")]
    public HouseType HouseType { get; set; }

    /// <summary>
    /// A JSON number arriving here is stored as its string form, formatted with the reader's
    /// invariant culture. Parse it with CultureInfo.InvariantCulture so a culture with a comma
    /// decimal separator does not misread it.
    /// </summary>
    [JsonProperty("totalSquare")]
    public string TotalSquare { get; set; }

    [JsonProperty("residentialSquare")]
    public object ResidentialSquare { get; set; }

    [JsonProperty("accountCount")]
    public int? AccountCount { get; set; }

    [JsonProperty("houseCondition")]
    public HouseCondition HouseCondition { get; set; }

    /// <summary>
    /// Devices and AccountRefs stay null, not empty, when their keys are absent.
    /// </summary>
    [JsonProperty("devices")]
    public AdditionalClasses.Device[] Devices { get; set; }

    [JsonProperty("accountRefs")]
    public object[] AccountRefs { get; set; }

    [JsonProperty("apartmentsWithoutAccountCount")]
    public int? ApartmentsWithoutAccountCount { get; set; }

    [JsonProperty("ableEnterDeviceMetering")]
    public bool? AbleEnterDeviceMetering { get; set; }

    [JsonProperty("houseManagementType")]
    public HouseManagementType HouseManagementType { get; set; }

    [JsonProperty("oktmo")]
    public Oktmo Oktmo { get; set; }

    [JsonProperty("canAdd")]
    public bool? CanAdd { get; set; }

    [JsonProperty("hasMunicipalServices")]
    public bool? HasMunicipalServices { get; set; }

    [JsonProperty("hasDummyShare")]
    public bool? HasDummyShare { get; set; }

    [JsonProperty("hasShare")]
    public bool? HasShare { get; set; }

    [JsonProperty("userOrganizationRole")]
    public string UserOrganizationRole { get; set; }

    [JsonProperty("blockedHouse")]
    public bool? BlockedHouse { get; set; }

    [JsonProperty("cadastreNumber")]
    public string CadastreNumber { get; set; }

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

    [JsonProperty("houseGuid")]
    public string HouseGuid { get; set; }

    /// <summary>
    /// These counts are int? here but int in HouseData. A null that this class keeps as null would
    /// throw if the same JSON were read into HouseData.
    /// </summary>
    [JsonProperty("residentialPremiseConfirmedCount")]
    public int? ResidentialPremiseConfirmedCount { get; set; }

    [JsonProperty("nonResidentialPremiseConfirmedCount")]
    public int? NonResidentialPremiseConfirmedCount { get; set; }

    [JsonProperty("oldCadastreNumber")]
    public object OldCadastreNumber { get; set; }

    [JsonProperty("canCancel")]
    public bool? CanCancel { get; set; }

    [JsonProperty("cancellationReason")]
    public object CancellationReason { get; set; }

    [JsonProperty("hasIncorrectObjects")]
    public bool? HasIncorrectObjects { get; set; }

    [JsonProperty("canceledOrAsyncProcessed")]
    public bool? CanceledOrAsyncProcessed { get; set; }

    [JsonProperty("hasActiveDevices")]
    public bool? HasActiveDevices { get; set; }

    [JsonProperty("canReadShare")]
    public bool? CanReadShare { get; set; }

    [JsonProperty("asyncProcessType")]
    public object AsyncProcessType { get; set; }

    [JsonProperty("approved")]
    public bool? Approved { get; set; }
  }
}
