/*
 * Data classes for a lift search response: LiftSearchResult carries an array of LiftInfo entries,
 * a server-supplied count and a flag about non-actual lifts. LiftInfo has the same JSON keys as
 * LiftData except params, plus cancellation and async-processing fields, and uses the same House,
 * LiftTypeRef and UnitRef reference types. Json.NET binds each key through JsonProperty.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.Lift
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class LiftSearchResult
    {
        [JsonProperty("responseTimestamp")]
        public object ResponseTimestamp { get; set; }

        [JsonProperty("sourceType")]
        public object SourceType { get; set; }

        [JsonProperty("liftList")]
        public LiftInfo[] LiftList { get; set; }

        /// <summary>
        /// Read from the JSON, not computed from LiftList, so it need not equal LiftList.Length;
        /// being non-nullable, a JSON null here throws.
        /// </summary>
        [JsonProperty("liftListCount")]
        public int LiftListCount { get; set; }

        /// <summary>
        /// Nullable: both a missing key and a JSON null give null, which is distinct from an
        /// explicit false.
        /// </summary>
        [JsonProperty("hasNotActualLifts")]
        public bool? HasNotActualLifts { get; set; }
    }
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class LiftInfo
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public string VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public long LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("house")]
        public House House { get; set; }

        [JsonProperty("porchNumber")]
        public string PorchNumber { get; set; }

        [JsonProperty("fiasHouseCode")]
        public object FiasHouseCode { get; set; }

        [JsonProperty("address")]
        public object Address { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; }

        [JsonProperty("inventoryNumber")]
        public object InventoryNumber { get; set; }

        [JsonProperty("usedSince")]
        public object UsedSince { get; set; }

        [JsonProperty("liftTypeRef")]
        public LiftTypeRef LiftTypeRef { get; set; }

        [JsonProperty("capacity")]
        public object Capacity { get; set; }

        [JsonProperty("capacityUnitRef")]
        public UnitRef CapacityUnitRef { get; set; }

        [JsonProperty("life")]
        public object Life { get; set; }

        [JsonProperty("lifeUnitRef")]
        public UnitRef LifeUnitRef { get; set; }

        [JsonProperty("lifeLimit")]
        public object LifeLimit { get; set; }

        [JsonProperty("lifeLimitUnitRef")]
        public UnitRef LifeLimitUnitRef { get; set; }

        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public LiftStatus Status { get; set; }

        /// <summary>
        /// Unlike LiftData, where these two fields are object, here they are non-nullable bool: a
        /// JSON null throws and a missing key reads as false. Editing one class does not change the
        /// other.
        /// </summary>
        [JsonProperty("canUpdate")]
        public bool CanUpdate { get; set; }

        [JsonProperty("hasFewVersions")]
        public bool HasFewVersions { get; set; }

        /// <summary>
        /// The fields from here down exist only on LiftInfo and are nullable, so they stay null
        /// when the response omits them.
        /// </summary>
        [JsonProperty("houseCancelled")]
        public bool? HouseCancelled { get; set; }

        [JsonProperty("asyncProcessing")]
        public bool? AsyncProcessing { get; set; }

        [JsonProperty("cancellationReasonCode")]
        public object CancellationReasonCode { get; set; }

        [JsonProperty("cancellationComment")]
        public object CancellationComment { get; set; }

        [JsonProperty("canceledOrAsyncProcessed")]
        public bool? CanceledOrAsyncProcessed { get; set; }

        [JsonProperty("asyncProcessType")]
        public object AsyncProcessType { get; set; }

        [JsonProperty("approved")]
        public bool? Approved { get; set; }
    }
}
