/*
 * Describes a room lookup for a house or apartment and the room records it returns.
 * RoomsForSelectSearchRequest is serialized with all four keys always present. RoomSelectResult
 * carries the total and the Room array. Room mirrors a wide JSON record: fields callers act on are
 * typed strings or bools, most others are object so any JSON value is accepted without failing.
 * The three nested reference types come from the AdditionalClasses namespace by full name, because
 * this file does not import it.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Houses
{
    /// <summary>
    /// No property ignores nulls, so a null HouseGuid or ApartmentGuid is written as an explicit
    /// null.
    /// </summary>
    public class RoomsForSelectSearchRequest
    {
        /// <summary>
        /// Object-typed, so the guid can be given as a string or any other value the caller
        /// chooses, and it is serialized as assigned.
        /// </summary>
        [JsonProperty("houseGuid")]
        public Object HouseGuid { get; set; }

        [JsonProperty("apartmentGuid")]
        public string ApartmentGuid { get; set; }

        /// <summary>
        /// Plain bools, so both flags are always written and default to false, which leaves
        /// outdated and annulled rooms out of the request unless set.
        /// </summary>
        [JsonProperty("includeOutdatedRooms")]
        public bool IncludeOutdatedRooms { get; set; }

        [JsonProperty("includeAnnulledRooms")]
        public bool IncludeAnnulledRooms { get; set; }
    }

    /// <summary>
    /// One room record. Fields typed as bool or int fail to deserialize on a JSON null, while
    /// object-typed fields accept anything.
    /// </summary>
    public class Room
    {
        /// <summary>
        /// Guid, status, roomUid, roomNumber, square and cadastreNumber are the string fields, and
        /// each is null when its key is absent.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public Object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public Object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public Object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public Object CreateDate { get; set; }

        /// <summary>
        /// These flags are non-nullable: a missing key reads as false, and a JSON null throws.
        /// </summary>
        [JsonProperty("readOnly")]
        public bool ReadOnly { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("houseCancelled")]
        public bool HouseCancelled { get; set; }

        [JsonProperty("asyncProcessing")]
        public bool AsyncProcessing { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("cancellationReasonCode")]
        public Object CancellationReasonCode { get; set; }

        [JsonProperty("cancellationComment")]
        public Object CancellationComment { get; set; }

        /// <summary>
        /// Reference fields are kept as raw tokens (JObject when the server sends an object), so
        /// callers must read them through Json.NET's token API.
        /// </summary>
        [JsonProperty("houseRef")]
        public Object HouseRef { get; set; }

        [JsonProperty("apartmentRef")]
        public Object ApartmentRef { get; set; }

        [JsonProperty("rosreestrRootGuid")]
        public Object RosreestrRootGuid { get; set; }

        [JsonProperty("rightRootGuidList")]
        public Object RightRootGuidList { get; set; }

        [JsonProperty("rosreestrAddress")]
        public Object RosreestrAddress { get; set; }

        [JsonProperty("rosreestrLocationNote")]
        public Object RosreestrLocationNote { get; set; }

        [JsonProperty("rosreestrObjectName")]
        public Object RosreestrObjectName { get; set; }

        [JsonProperty("roomUid")]
        public string RoomUid { get; set; }

        [JsonProperty("roomNumber")]
        public string RoomNumber { get; set; }

        [JsonProperty("roomNumberReadOnly")]
        public bool RoomNumberReadOnly { get; set; }

        /// <summary>
        /// Area is a string and is not parsed, so its decimal format stays as the server sent it,
        /// and conversion to a number is up to the caller.
        /// </summary>
        [JsonProperty("square")]
        public string Square { get; set; }

        [JsonProperty("squareReadOnly")]
        public bool SquareReadOnly { get; set; }

        /// <summary>
        /// Counts are object-typed: a JSON integer becomes a long, and null stays null.
        /// </summary>
        [JsonProperty("registeredCount")]
        public Object RegisteredCount { get; set; }

        [JsonProperty("livingCount")]
        public Object LivingCount { get; set; }

        /// <summary>
        /// With default Json.NET settings, ISO-like date strings in object-typed fields are read as
        /// DateTime, while other strings stay strings.
        /// </summary>
        [JsonProperty("begDate")]
        public Object BegDate { get; set; }

        [JsonProperty("endDate")]
        public Object EndDate { get; set; }

        [JsonProperty("cadastreNumber")]
        public string CadastreNumber { get; set; }

        [JsonProperty("oldCadastreNumber")]
        public Object OldCadastreNumber { get; set; }

        [JsonProperty("parentCadastreNumber")]
        public Object ParentCadastreNumber { get; set; }

        /// <summary>
        /// Non-nullable like the other bools here, so an absent key means false.
        /// </summary>
        [JsonProperty("cadastreNumberIsAbsent")]
        public bool CadastreNumberIsAbsent { get; set; }

        [JsonProperty("parentCadastreNumberMismatch")]
        public bool ParentCadastreNumberMismatch { get; set; }

        [JsonProperty("residentialHouseTypeRef")]
        public Object ResidentialHouseTypeRef { get; set; }

        [JsonProperty("uninhabitable")]
        public Object Uninhabitable { get; set; }

        [JsonProperty("numberOfLiving")]
        public Object NumberOfLiving { get; set; }

        [JsonProperty("hasShare")]
        public Object HasShare { get; set; }

        [JsonProperty("hasActualShare")]
        public Object HasActualShare { get; set; }

        [JsonProperty("hasDummyShare")]
        public Object HasDummyShare { get; set; }

        [JsonProperty("hasDevices")]
        public Object HasDevices { get; set; }

        [JsonProperty("cadastreNumberDate")]
        public Object CadastreNumberDate { get; set; }

        [JsonProperty("cadastreRemovalDate")]
        public Object CadastreRemovalDate { get; set; }

        [JsonProperty("prevStateRegNumber")]
        public Object PrevStateRegNumber { get; set; }

        [JsonProperty("fmsInfo")]
        public Object FmsInfo { get; set; }

        /// <summary>
        /// Array of raw tokens, one per storey entry, and null if the key is missing.
        /// </summary>
        [JsonProperty("storeyList")]
        public Object[] StoreyList { get; set; }

        [JsonProperty("rosreestrVersionsHistoryExists")]
        public Object RosreestrVersionsHistoryExists { get; set; }

        [JsonProperty("floor")]
        public Object Floor { get; set; }

        [JsonProperty("floorReadOnly")]
        public bool FloorReadOnly { get; set; }

        [JsonProperty("canDelete")]
        public Object CanDelete { get; set; }

        [JsonProperty("canAdd")]
        public Object CanAdd { get; set; }

        [JsonProperty("canUnlinkFromRosreestr")]
        public Object CanUnlinkFromRosreestr { get; set; }

        [JsonProperty("hasMunicipalServices")]
        public Object HasMunicipalServices { get; set; }

        [JsonProperty("canUnlinkWithEGRP")]
        public Object CanUnlinkWithEGRP { get; set; }

        [JsonProperty("canLinkWithEGRP")]
        public Object CanLinkWithEGRP { get; set; }

        [JsonProperty("canUpdateFms")]
        public Object CanUpdateFms { get; set; }

        /// <summary>
        /// These three nested types are deserialized into typed objects, unlike the object-typed
        /// references above.
        /// </summary>
        [JsonProperty("houseRefWithNsi")]
        public GisGkhHttp.Model.Houses.AdditionalClasses.HouseRefWithNsi HouseRefWithNsi { get; set; }

        [JsonProperty("apartmentRefWithNsi")]
        public GisGkhHttp.Model.Houses.AdditionalClasses.ApartmentRefWithNsi ApartmentRefWithNsi { get; set; }

        [JsonProperty("residentialHouseType")]
        public Object ResidentialHouseType { get; set; }

        [JsonProperty("houseMappingInfo")]
        public GisGkhHttp.Model.Houses.AdditionalClasses.HouseMappingInfo HouseMappingInfo { get; set; }

        [JsonProperty("canceledOrAsyncProcessed")]
        public bool CanceledOrAsyncProcessed { get; set; }
    }

    /// <summary>
    /// Result page: the total count plus the rooms returned.
    /// </summary>
    public class RoomSelectResult
    {
        /// <summary>
        /// Non-nullable: a missing "total" reads as 0, and a JSON null throws.
        /// </summary>
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("items")]
        public Room[] Items { get; set; }
    }
}
