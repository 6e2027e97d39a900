/*
 * Data classes that Json.NET fills from a lift-detail response: LiftDataResult wraps the response
 * metadata around one LiftData record, which links to shared reference types (House, LiftTypeRef,
 * UnitRef, Param) from AdditionalClasses. Each property is bound to its JSON key by JsonProperty,
 * so renaming a C# property leaves the wire names alone, while editing the string breaks the
 * mapping. Properties typed object accept any JSON token, held as a boxed primitive or a
 * JObject/JArray, so callers check the runtime type before use.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.Lift
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class LiftDataResult
    {
        [JsonProperty("responseTimestamp")]
        public object ResponseTimestamp { get; set; }

        [JsonProperty("sourceType")]
        public object SourceType { get; set; }

        [JsonProperty("liftData")]
        public LiftData LiftData { get; set; }
    }
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class LiftData
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public string VersionNumber { get; set; }

        /// <summary>
        /// Non-nullable: a JSON null here makes Json.NET throw during deserialization, while a
        /// missing key leaves 0.
        /// </summary>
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

        /// <summary>
        /// NullValueHandling.Ignore leaves a null list out when writing, and a JSON null leaves the
        /// property untouched when reading, so Params stays null rather than empty; check before
        /// iterating.
        /// </summary>
        [JsonProperty("params", NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<Param> Params { get; set; }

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

        /// <summary>
        /// StringEnumConverter reads the status as a member name (or integer) and writes the name
        /// back; an unknown name or a JSON null throws, and a missing key leaves the enum's zero
        /// value.
        /// </summary>
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public LiftStatus Status { get; set; }

        [JsonProperty("canUpdate")]
        public object CanUpdate { get; set; }

        [JsonProperty("hasFewVersions")]
        public object HasFewVersions { get; set; }
    }
}
