/*
 * Data class for one room record, as held in RoomList.Items: identity and version fields, links to
 * the parent house and apartment (HouseRef, ApartmentRef and their WithNsi variants), registry and
 * cadastre fields, occupancy figures, permission flags, and device and account data. Unlike the
 * lift and public house models, every value-type field here is nullable, so a JSON null or a
 * missing key leaves null instead of throwing or defaulting. Callers must handle null in flags
 * such as Active or Approved rather than reading it as false. Fields typed object or object[] keep
 * raw Json.NET values, boxed primitives or JObject/JArray, for the caller to interpret.
 */
using System;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Houses.Rooms
{
    public class RoomInfo
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        /// <summary>
        /// long? rather than long, so a record without a timestamp gives null instead of an
        /// exception or 0.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public bool? ReadOnly { get; set; }

        [JsonProperty("active")]
        public bool? Active { get; set; }

        [JsonProperty("houseCancelled")]
        public bool? HouseCancelled { get; set; }

        [JsonProperty("asyncProcessing")]
        public bool? AsyncProcessing { get; set; }

        /// <summary>
        /// A plain string, not an enum with StringEnumConverter as in the lift models, so any
        /// status text is accepted without error and comparisons must match the server's exact
        /// spelling.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("cancellationReasonCode")]
        public object CancellationReasonCode { get; set; }

        [JsonProperty("cancellationComment")]
        public object CancellationComment { get; set; }

        [JsonProperty("houseRef")]
        public HouseRef HouseRef { get; set; }

        [JsonProperty("apartmentRef")]
        public ApartmentRef ApartmentRef { get; set; }

        [JsonProperty("rosreestrRootGuid")]
        public object RosreestrRootGuid { get; set; }

        [JsonProperty("rightRootGuidList")]
        public object RightRootGuidList { get; set; }

        [JsonProperty("rosreestrAddress")]
        public object RosreestrAddress { get; set; }

        [JsonProperty("rosreestrLocationNote")]
        public object RosreestrLocationNote { get; set; }

        [JsonProperty("rosreestrObjectName")]
        public object RosreestrObjectName { get; set; }

        [JsonProperty("roomUid")]
        public string RoomUid { get; set; }

        [JsonProperty("roomNumber")]
        public string RoomNumber { get; set; }

        [JsonProperty("roomNumberReadOnly")]
        public bool? RoomNumberReadOnly { get; set; }

        /// <summary>
        /// Area is kept as text, so arithmetic needs an explicit parse, and the culture chosen for
        /// that parse decides how a decimal separator is read.
        /// </summary>
        [JsonProperty("square")]
        public string Square { get; set; }

        [JsonProperty("squareReadOnly")]
        public bool? SquareReadOnly { get; set; }

        [JsonProperty("registeredCount")]
        public object RegisteredCount { get; set; }

        /// <summary>
        /// Occupancy appears twice with different types: LivingCount is int? while NumberOfLiving
        /// further down is a string, and nothing in this class relates the two.
        /// </summary>
        [JsonProperty("livingCount")]
        public int? LivingCount { get; set; }

        [JsonProperty("begDate")]
        public object BegDate { get; set; }

        [JsonProperty("endDate")]
        public object EndDate { get; set; }

        [JsonProperty("cadastreNumber")]
        public object CadastreNumber { get; set; }

        [JsonProperty("oldCadastreNumber")]
        public object OldCadastreNumber { get; set; }

        [JsonProperty("parentCadastreNumber")]
        public object ParentCadastreNumber { get; set; }

        [JsonProperty("cadastreNumberIsAbsent")]
        public bool? CadastreNumberIsAbsent { get; set; }

        [JsonProperty("parentCadastreNumberMismatch")]
        public bool? ParentCadastreNumberMismatch { get; set; }

        [JsonProperty("residentialHouseTypeRef")]
        public object ResidentialHouseTypeRef { get; set; }

        [JsonProperty("uninhabitable")]
        public object Uninhabitable { get; set; }

        [JsonProperty("numberOfLiving")]
        public string NumberOfLiving { get; set; }

        [JsonProperty("hasShare")]
        public object HasShare { get; set; }

        [JsonProperty("hasActualShare")]
        public object HasActualShare { get; set; }

        [JsonProperty("hasDummyShare")]
        public object HasDummyShare { get; set; }

        [JsonProperty("hasDevices")]
        public object HasDevices { get; set; }

        [JsonProperty("cadastreNumberDate")]
        public object CadastreNumberDate { get; set; }

        [JsonProperty("cadastreRemovalDate")]
        public object CadastreRemovalDate { get; set; }

        [JsonProperty("prevStateRegNumber")]
        public object PrevStateRegNumber { get; set; }

        [JsonProperty("fmsInfo")]
        public object FmsInfo { get; set; }

        /// <summary>
        /// Typed object[]: each element becomes a JObject for a JSON object or a boxed value for a
        /// primitive, so reading storey details needs JToken access or ToObject.
        /// </summary>
        [JsonProperty("storeyList")]
        public object[] StoreyList { get; set; }

        [JsonProperty("rosreestrVersionsHistoryExists")]
        public object RosreestrVersionsHistoryExists { get; set; }

        [JsonProperty("floor")]
        public object Floor { get; set; }

        [JsonProperty("floorReadOnly")]
        public bool? FloorReadOnly { get; set; }

        [JsonProperty("canDelete")]
        public object CanDelete { get; set; }

        [JsonProperty("canAdd")]
        public object CanAdd { get; set; }

        [JsonProperty("canUnlinkFromRosreestr")]
        public object CanUnlinkFromRosreestr { get; set; }

        [JsonProperty("hasMunicipalServices")]
        public object HasMunicipalServices { get; set; }

        [JsonProperty("canUnlinkWithEGRP")]
        public object CanUnlinkWithEGRP { get; set; }

        [JsonProperty("canLinkWithEGRP")]
        public object CanLinkWithEGRP { get; set; }

        [JsonProperty("canUpdateFms")]
        public object CanUpdateFms { get; set; }

        /// <summary>
        /// A second pair of house and apartment links alongside HouseRef and ApartmentRef; each
        /// pair is filled from its own keys, so one may be null while the other is set.
        /// </summary>
        [JsonProperty("houseRefWithNsi")]
        public HouseRefWithNsi HouseRefWithNsi { get; set; }

        [JsonProperty("apartmentRefWithNsi")]
        public ApartmentRefWithNsi ApartmentRefWithNsi { get; set; }

        [JsonProperty("residentialHouseType")]
        public object ResidentialHouseType { get; set; }

        /// <summary>
        /// Bound to the shared HouseMappingInfo class; null when the response lacks the key.
        /// </summary>
        [JsonProperty("houseMappingInfo")]
        public HouseMappingInfo HouseMappingInfo { get; set; }

        [JsonProperty("canceledOrAsyncProcessed")]
        public bool? CanceledOrAsyncProcessed { get; set; }

        [JsonProperty("confirmedBySupplier")]
        public bool? ConfirmedBySupplier { get; set; }

        [JsonProperty("updatedBySupplier")]
        public object UpdatedBySupplier { get; set; }

        /// <summary>
        /// Like StoreyList, these arrays are null when absent and hold raw Json.NET values.
        /// </summary>
        [JsonProperty("accountRefWithBills")]
        public object[] AccountRefWithBills { get; set; }

        [JsonProperty("devices")]
        public object[] Devices { get; set; }

        [JsonProperty("hasLinkWithDevice")]
        public bool? HasLinkWithDevice { get; set; }

        [JsonProperty("ableEnterDeviceMetering")]
        public bool? AbleEnterDeviceMetering { get; set; }

        /// <summary>
        /// Reported by the server, not derived from AccountRefWithBills, so it need not match that
        /// array's length.
        /// </summary>
        [JsonProperty("accountsCount")]
        public int? AccountsCount { get; set; }

        [JsonProperty("hasActiveDevices")]
        public bool? HasActiveDevices { get; set; }

        [JsonProperty("asyncProcessType")]
        public object AsyncProcessType { get; set; }

        [JsonProperty("approved")]
        public bool? Approved { get; set; }

        [JsonProperty("canViewShare")]
        public bool? CanViewShare { get; set; }

        [JsonProperty("rosreestrNumber")]
        public object RosreestrNumber { get; set; }
    }
}
