/*
 * Models the objects that AgreementData lists in ManagedObjectList, each carrying house address
 * and house data, plus two small request payloads. ManagedObject marks almost every property with
 * NullValueHandling.Ignore, so nulls are left out when it is written and JSON nulls are skipped
 * when it is read. ManagedObjectRemoval pairs a guid with a last-update value.
 * ManageObjectListRequest asks for the objects of one agreement version, filtered by status
 * strings.
 */
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Address;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Enums;
using GisGkhHttp.Model.Managment.ContractObjectService;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class ManagedObject
    {
        /// <summary>
        /// Guid has no Ignore setting, so a null guid is still written as JSON null.
        /// </summary>
        [JsonProperty("guid")]

        public string Guid { get; set; }

        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]

        public long? LastUpdate { get; set; }

        /// <summary>
        /// Ignore has no effect when writing non-nullable members such as IsArchived, Published,
        /// ManagedByOrg and ManagedObjectStatus: they are always sent, as false or the enum default
        /// when unset. When reading, a JSON null for any of them is skipped instead of raising a
        /// conversion error.
        /// </summary>
        [JsonProperty("isArchived", NullValueHandling = NullValueHandling.Ignore)]

        public bool IsArchived { get; set; }

        [JsonProperty("fiasHouseAddress", NullValueHandling = NullValueHandling.Ignore)]
        public FiasHouseAddress FiasHouseAddress { get; set; }

        [JsonProperty("houseHMGuid", NullValueHandling = NullValueHandling.Ignore)]

        public string HouseHMGuid { get; set; }

        [JsonProperty("published", NullValueHandling = NullValueHandling.Ignore)]

        public bool Published { get; set; }

        /// <summary>
        /// Sent and read as the enum member name, not its number.
        /// </summary>
        [JsonProperty("managedObjectStatus", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagedObjectStatus ManagedObjectStatus { get; set; }

        [JsonProperty("managedObjectApplicationStatus", NullValueHandling = NullValueHandling.Ignore)]

        public string ManagedObjectApplicationStatus { get; set; }

        [JsonProperty("applicationGuid", NullValueHandling = NullValueHandling.Ignore)]

        public string ApplicationGuid { get; set; }

        [JsonProperty("conditionallyApproved", NullValueHandling = NullValueHandling.Ignore)]

        public bool? ConditionallyApproved { get; set; }

        [JsonProperty("managedByOrg", NullValueHandling = NullValueHandling.Ignore)]

        public bool ManagedByOrg { get; set; }

        [JsonProperty("managementTypeDiff", NullValueHandling = NullValueHandling.Ignore)]

        public bool? ManagementTypeDiff { get; set; }

        [JsonProperty("houseManagementTypeInfo", NullValueHandling = NullValueHandling.Ignore)]

        public HouseManagementTypeInfo HouseManagementTypeInfo { get; set; }

        /// <summary>
        /// Unlike ManagedObjectStatus, this property has no StringEnumConverter attribute of its
        /// own, while AgreementData.AgreementType does.
        /// </summary>
        [JsonProperty("agreementType", NullValueHandling = NullValueHandling.Ignore)]

        public AgreementType AgreementType { get; set; }

        /// <summary>
        /// Both managed dates go through the project's DateConverter. Because they are nullable, an
        /// absent or null date stays null and is omitted on output.
        /// </summary>
        [JsonProperty("managedDateStart", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? ManagedDateStart { get; set; }

        [JsonProperty("managedDateEnd", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? ManagedDateEnd { get; set; }

        /// <summary>
        /// The communal and additional service lists use typed CommunalServiceCO and
        /// AdditionalServiceCO items, while HousingServiceList below stays object[], so its entries
        /// arrive as untyped JSON values.
        /// </summary>
        [JsonProperty("communalServiceList", NullValueHandling = NullValueHandling.Ignore)]

        public CommunalServiceCO[] CommunalServiceList { get; set; }

        [JsonProperty("additionalServiceList", NullValueHandling = NullValueHandling.Ignore)]

        public AdditionalServiceCO[] AdditionalServiceList { get; set; }

        [JsonProperty("documentGuid", NullValueHandling = NullValueHandling.Ignore)]

        public string DocumentGuid { get; set; }

        [JsonProperty("baseDocumentGuid", NullValueHandling = NullValueHandling.Ignore)]

        public string BaseDocumentGuid { get; set; }

        [JsonProperty("objectStatus", NullValueHandling = NullValueHandling.Ignore)]

        public string ObjectStatus { get; set; }

        [JsonProperty("publicTenderExists", NullValueHandling = NullValueHandling.Ignore)]

        public bool? PublicTenderExists { get; set; }

        [JsonProperty("publicTenderNotUOExists", NullValueHandling = NullValueHandling.Ignore)]

        public bool? PublicTenderNotUOExists { get; set; }

        [JsonProperty("annuledInFias", NullValueHandling = NullValueHandling.Ignore)]

        public bool? AnnuledInFias { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]

        public string RootEntityGuid { get; set; }

        [JsonProperty("houseInfo", NullValueHandling = NullValueHandling.Ignore)]
        public Houses.HouseInfo HouseInfo { get; set; }

        /// <summary>
        /// AgreementVersionNumber is nullable, so a reply without it leaves null rather than zero.
        /// </summary>
        [JsonProperty("agreementVersionNumber", NullValueHandling = NullValueHandling.Ignore)]

        public int? AgreementVersionNumber { get; set; }

        [JsonProperty("housingServiceList", NullValueHandling = NullValueHandling.Ignore)]

        public object[] HousingServiceList { get; set; }

        [JsonProperty("deleted", NullValueHandling = NullValueHandling.Ignore)]

        public bool? Deleted { get; set; }

        /// <summary>
        /// CreationDate, like LastUpdate, is a raw long number and is not converted to DateTime the
        /// way the managed dates are.
        /// </summary>
        [JsonProperty("creationDate", NullValueHandling = NullValueHandling.Ignore)]

        public long? CreationDate { get; set; }

        [JsonProperty("useOriginalStartDate", NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseOriginalStartDate { get; set; }

        [JsonProperty("applicationNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string ApplicationNumber { get; set; }

        [JsonProperty("lockLevel", NullValueHandling = NullValueHandling.Ignore)]

        public string LockLevel { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]

        public bool? Actual { get; set; }
    }

    /// <summary>
    /// A minimal payload of a guid and a nullable last-update value; with no Ignore setting, a null
    /// lastUpdate is written as JSON null.
    /// </summary>
    public class ManagedObjectRemoval
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("lastUpdate")]
        public long? LastUpdate { get; set; }
    }

    public class ManageObjectListRequest
    {
        [JsonProperty("agreementVersionGuid")]
        public string AgreementVersionGuid { get; set; }

        /// <summary>
        /// Statuses are plain strings here, not the ManagedObjectStatus enum, so each value is sent
        /// exactly as given.
        /// </summary>
        [JsonProperty("managedObjectStatusList")]
        public string[] ManagedObjectStatusList { get; set; }
    }
}
