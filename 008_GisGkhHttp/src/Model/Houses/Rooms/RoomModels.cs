/*
 * Describes the JSON shapes exchanged with a room endpoint, mapped by Newtonsoft.Json through the
 * JsonProperty names. A request is built as RoomNew and wrapped in RoomNewRequest, which
 * serializes it under a single "room" key. The reply is read into RoomResult, whose room member
 * carries the full RoomData record. RoomData is a read model with many untyped members. RoomNew is
 * a write model whose per-property null handling decides which keys appear in the outgoing body.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Houses.Rooms
{
    /// <summary>
    /// Read model for one room as returned in a reply. Members typed object accept whatever JSON
    /// token arrives (string, number, object, array or null) without failing deserialization, so
    /// callers must check the runtime type before using them. Nullable bool, long and double
    /// members stay null when the key is absent or null, which is distinct from false or zero.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class RoomData
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        /// <summary>
        /// Numeric timestamp kept next to the textual LastUpdateDate; this model converts neither
        /// of them to a DateTime, so any conversion is the caller's job.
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
        /// Area arrives as a JSON number here, whereas RoomNew sends it as a string, so copying
        /// between the two models needs an explicit conversion with a chosen format.
        /// </summary>
        [JsonProperty("square")]
        public double? Square { get; set; }

        [JsonProperty("squareReadOnly")]
        public bool? SquareReadOnly { get; set; }

        [JsonProperty("registeredCount")]
        public object RegisteredCount { get; set; }

        [JsonProperty("livingCount")]
        public object LivingCount { get; set; }

        [JsonProperty("begDate")]
        public object BegDate { get; set; }

        [JsonProperty("endDate")]
        public object EndDate { get; set; }

        [JsonProperty("cadastreNumber")]
        public string CadastreNumber { get; set; }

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
        public object NumberOfLiving { get; set; }

        [JsonProperty("hasShare")]
        public bool? HasShare { get; set; }

        [JsonProperty("hasActualShare")]
        public bool? HasActualShare { get; set; }

        [JsonProperty("hasDummyShare")]
        public bool? HasDummyShare { get; set; }

        [JsonProperty("hasDevices")]
        public bool? HasDevices { get; set; }

        [JsonProperty("cadastreNumberDate")]
        public object CadastreNumberDate { get; set; }

        [JsonProperty("cadastreRemovalDate")]
        public object CadastreRemovalDate { get; set; }

        [JsonProperty("prevStateRegNumber")]
        public object PrevStateRegNumber { get; set; }

        [JsonProperty("fmsInfo")]
        public object FmsInfo { get; set; }

        /// <summary>
        /// Array of untyped elements; a JSON null leaves the property null rather than an empty
        /// array, so guard before iterating.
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
        public bool? CanDelete { get; set; }

        [JsonProperty("canAdd")]
        public bool? CanAdd { get; set; }

        [JsonProperty("canUnlinkFromRosreestr")]
        public bool? CanUnlinkFromRosreestr { get; set; }

        [JsonProperty("hasMunicipalServices")]
        public bool? HasMunicipalServices { get; set; }

        [JsonProperty("canUnlinkWithEGRP")]
        public bool? CanUnlinkWithEGRP { get; set; }

        [JsonProperty("canLinkWithEGRP")]
        public bool? CanLinkWithEGRP { get; set; }

        [JsonProperty("canUpdateFms")]
        public object CanUpdateFms { get; set; }

        [JsonProperty("confirmedBySupplier")]
        public bool? ConfirmedBySupplier { get; set; }

        [JsonProperty("houseRefWithNsi")]
        public HouseRefWithNsi HouseRefWithNsi { get; set; }

        [JsonProperty("apartmentRefWithNsi")]
        public ApartmentRefWithNsi ApartmentRefWithNsi { get; set; }

        [JsonProperty("residentialHouseType")]
        public object ResidentialHouseType { get; set; }

        [JsonProperty("houseMappingInfo")]
        public object HouseMappingInfo { get; set; }

        /// <summary>
        /// Same as StoreyList: null unless the reply carries an array, and its elements are
        /// untyped.
        /// </summary>
        [JsonProperty("accountRefWithBills")]
        public object[] AccountRefWithBills { get; set; }

        [JsonProperty("canceledOrAsyncProcessed")]
        public bool? CanceledOrAsyncProcessed { get; set; }

        [JsonProperty("updatedBySupplier")]
        public bool? UpdatedBySupplier { get; set; }

        [JsonProperty("asyncProcessType")]
        public object AsyncProcessType { get; set; }

        [JsonProperty("approved")]
        public bool? Approved { get; set; }

        [JsonProperty("canViewShare")]
        public bool? CanViewShare { get; set; }

        [JsonProperty("rosreestrNumber")]
        public object RosreestrNumber { get; set; }
    }

    /// <summary>
    /// Write model for a room sent in a request body. Properties marked NullValueHandling.Ignore
    /// are left out of the JSON when null, while the rest are written as explicit nulls. The
    /// attribute choice therefore decides whether the server sees a missing key or a null one.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class RoomNew
    {
        [JsonProperty("houseRef")]
        public HouseRef HouseRef { get; set; }

        [JsonProperty("apartmentRef")]
        public ApartmentRef ApartmentRef { get; set; }

        [JsonProperty("roomNumber")]
        public string RoomNumber { get; set; }

        [JsonProperty("rosreestrRootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RosreestrRootGuid { get; set; }

        [JsonProperty("roomNumberReadOnly")]
        public bool? RoomNumberReadOnly { get; set; }

        [JsonProperty("squareReadOnly", NullValueHandling = NullValueHandling.Ignore)]
        public bool? SquareReadOnly { get; set; }

        /// <summary>
        /// Sent as a string, unlike the double in RoomData; an area of 45.5 must be formatted to
        /// text by the caller, and the decimal separator depends on the formatting used.
        /// </summary>
        [JsonProperty("square")]
        public string Square { get; set; }

        [JsonProperty("parentCadastreNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object ParentCadastreNumber { get; set; }

        [JsonProperty("cadastreNumber")]
        public object CadastreNumber { get; set; }

        [JsonProperty("floor", NullValueHandling = NullValueHandling.Ignore)]
        public object Floor { get; set; }

        [JsonProperty("floorReadOnly", NullValueHandling = NullValueHandling.Ignore)]
        public bool? FloorReadOnly { get; set; }

        [JsonProperty("cadastreNumberIsAbsent")]
        public bool? CadastreNumberIsAbsent { get; set; }

        /// <summary>
        /// Plain bool, so it is always serialized and is false unless the caller sets it.
        /// </summary>
        [JsonProperty("confirmedBySupplier")]
        public bool ConfirmedBySupplier { get; set; }

        /// <summary>
        /// Additional parameter entries; with no null-handling override, a null array is written as
        /// "params": null.
        /// </summary>
        [JsonProperty("params")]
        public Param[] Params { get; set; }

        /// <summary>
        /// Omitted from the body while null, so a room built without a guid is sent with no guid
        /// key; assigning one adds the key.
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
    }

    /// <summary>
    /// Envelope that nests RoomNew under the "room" key, which is the shape the request body takes.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class RoomNewRequest
    {
        [JsonProperty("room")]
        public RoomNew Room { get; set; }
    }

    /// <summary>
    /// Reply envelope in which Guid and HmError sit beside the room data; HmError is untyped, so an
    /// error payload of any shape is read without throwing.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class RoomResult
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("responseTimestamp")]
        public object ResponseTimestamp { get; set; }

        [JsonProperty("hmError")]
        public object HmError { get; set; }

        [JsonProperty("room")]
        public RoomData Room { get; set; }
    }
}
