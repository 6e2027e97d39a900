/*
 * Holds one room record, with its guid, room number, cadastre number and status flags, as a
 * Newtonsoft.Json data contract. Every property uses NullValueHandling.Ignore and the flags are
 * bool?, so a missing or null key stays null and is left out again when the object is serialized.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    public class AccountSharePremisRoom
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// RootGuid and VersionNumber are strings here, unlike the object-typed fields with the
        /// same keys in Account and the reference classes.
        /// </summary>
        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootGuid { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        /// <summary>
        /// Nullable flags give three states, true, false and null, where null means the key was
        /// absent or null in the JSON.
        /// </summary>
        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Active { get; set; }

        /// <summary>
        /// HouseCancelled is object and AsyncProcessing is string here, whereas
        /// AccountReferenceByRoom types both as bool, so moving values between the two classes
        /// needs conversion.
        /// </summary>
        [JsonProperty("houseCancelled", NullValueHandling = NullValueHandling.Ignore)]
        public object HouseCancelled { get; set; }

        [JsonProperty("asyncProcessing", NullValueHandling = NullValueHandling.Ignore)]
        public string AsyncProcessing { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// The cancellation reason and comment are strings here but object in
        /// AccountReferenceByRoom.
        /// </summary>
        [JsonProperty("cancellationReasonCode", NullValueHandling = NullValueHandling.Ignore)]
        public string CancellationReasonCode { get; set; }

        [JsonProperty("cancellationComment", NullValueHandling = NullValueHandling.Ignore)]
        public string CancellationComment { get; set; }

        [JsonProperty("roomUid", NullValueHandling = NullValueHandling.Ignore)]
        public string RoomUid { get; set; }

        [JsonProperty("roomNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string RoomNumber { get; set; }

        [JsonProperty("cadastreNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string CadastreNumber { get; set; }

        [JsonProperty("cadastreNumberIsAbsent", NullValueHandling = NullValueHandling.Ignore)]
        public bool? CadastreNumberIsAbsent { get; set; }

        [JsonProperty("canceledOrAsyncProcessed", NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanceledOrAsyncProcessed { get; set; }

        /// <summary>
        /// AsyncProcessType and RosreestrRootGuid are untyped and receive whatever primitive or
        /// JToken the JSON carries.
        /// </summary>
        [JsonProperty("asyncProcessType", NullValueHandling = NullValueHandling.Ignore)]
        public object AsyncProcessType { get; set; }

        [JsonProperty("rosreestrRootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RosreestrRootGuid { get; set; }

        [JsonProperty("confirmedBySupplier", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ConfirmedBySupplier { get; set; }

        [JsonProperty("approved", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Approved { get; set; }
    }
}
