/*
 * Holds one room record returned by an account reference lookup by room, read by Newtonsoft.Json
 * as an element of AccountReferenceByRoomResult.Items. Many fields are object and receive whatever
 * primitive or JToken arrives, while HouseRefWithNsi, ApartmentRefWithNsi and HouseMappingInfo are
 * typed classes. No property sets NullValueHandling, so serializing writes nulls explicitly.
 */
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    public class AccountReferenceByRoom
    {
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

        /// <summary>
        /// This is a non-nullable bool: a missing key leaves false, and a JSON null throws a
        /// JsonSerializationException during deserialization; the same holds for every other plain
        /// bool property in this class.
        /// </summary>
        [JsonProperty("readOnly")]
        public bool ReadOnly { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("houseCancelled")]
        public bool HouseCancelled { get; set; }

        [JsonProperty("asyncProcessing")]
        public bool AsyncProcessing { get; set; }

        /// <summary>
        /// Status is free text with no enum mapping, so checks against it are string comparisons.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("cancellationReasonCode")]
        public object CancellationReasonCode { get; set; }

        [JsonProperty("cancellationComment")]
        public object CancellationComment { get; set; }

        /// <summary>
        /// HouseRef and ApartmentRef are untyped, while HouseRefWithNsi and ApartmentRefWithNsi
        /// below are typed classes, so structured access goes through the latter.
        /// </summary>
        [JsonProperty("houseRef")]
        public object HouseRef { get; set; }

        [JsonProperty("apartmentRef")]
        public object ApartmentRef { get; set; }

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
        public bool RoomNumberReadOnly { get; set; }

        /// <summary>
        /// The area arrives as a string, not a number, so arithmetic needs parsing, and the decimal
        /// separator must match the culture used for that parse.
        /// </summary>
        [JsonProperty("square")]
        public string Square { get; set; }

        [JsonProperty("squareReadOnly")]
        public bool SquareReadOnly { get; set; }

        [JsonProperty("registeredCount")]
        public object RegisteredCount { get; set; }

        /// <summary>
        /// RegisteredCount and LivingCount are object here, unlike Account.LivingCount, which is
        /// int?, so a JSON number arrives boxed as a long.
        /// </summary>
        [JsonProperty("livingCount")]
        public object LivingCount { get; set; }

        [JsonProperty("begDate")]
        public object BegDate { get; set; }

        [JsonProperty("endDate")]
        public object EndDate { get; set; }

        /// <summary>
        /// CadastreNumber is a string but OldCadastreNumber and ParentCadastreNumber are object, so
        /// they come back as different runtime types.
        /// </summary>
        [JsonProperty("cadastreNumber")]
        public string CadastreNumber { get; set; }

        [JsonProperty("oldCadastreNumber")]
        public object OldCadastreNumber { get; set; }

        [JsonProperty("parentCadastreNumber")]
        public object ParentCadastreNumber { get; set; }

        [JsonProperty("cadastreNumberIsAbsent")]
        public bool CadastreNumberIsAbsent { get; set; }

        [JsonProperty("parentCadastreNumberMismatch")]
        public bool ParentCadastreNumberMismatch { get; set; }

        [JsonProperty("residentialHouseTypeRef")]
        public object ResidentialHouseTypeRef { get; set; }

        [JsonProperty("uninhabitable")]
        public object Uninhabitable { get; set; }

        [JsonProperty("numberOfLiving")]
        public object NumberOfLiving { get; set; }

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
        /// An array of untyped elements, so each storey entry needs conversion, for example with
        /// JToken.ToObject, before its fields can be read.
        /// </summary>
        [JsonProperty("storeyList")]
        public object[] StoreyList { get; set; }

        [JsonProperty("rosreestrVersionsHistoryExists")]
        public object RosreestrVersionsHistoryExists { get; set; }

        [JsonProperty("floor")]
        public object Floor { get; set; }

        [JsonProperty("floorReadOnly")]
        public bool FloorReadOnly { get; set; }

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

        [JsonProperty("houseRefWithNsi")]
        public HouseRefWithNsi HouseRefWithNsi { get; set; }

        /// <summary>
        /// Reached through the Houses.AdditionalClasses namespace by a qualified name, since the
        /// using directives in this file do not import it.
        /// </summary>
        [JsonProperty("apartmentRefWithNsi")]
        public Houses.AdditionalClasses.ApartmentRefWithNsi ApartmentRefWithNsi { get; set; }

        [JsonProperty("residentialHouseType")]
        public object ResidentialHouseType { get; set; }

        [JsonProperty("houseMappingInfo")]
        public HouseMappingInfo HouseMappingInfo { get; set; }

        /// <summary>
        /// Read from its own key; nothing in this class derives it from Status, HouseCancelled or
        /// AsyncProcessing.
        /// </summary>
        [JsonProperty("canceledOrAsyncProcessed")]
        public bool CanceledOrAsyncProcessed { get; set; }
    }
}
