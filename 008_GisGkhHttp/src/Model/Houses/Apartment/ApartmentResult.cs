/*
 * Short apartment record with identity, category, flat number and timestamps, bound through
 * explicit JSON key names. Unlike ApartmentData it also carries fiasHouseCode and lastEventDate.
 */
using System;
using Newtonsoft.Json;
using GisGkhHttp.Model.Houses.AdditionalClasses;
namespace GisGkhHttp.Model.Houses.Apartment
{
    public class ApartmentResult
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        /// <summary>
        /// Typed long? here while ApartmentData uses object, so a JSON integer binds directly, null
        /// gives null, and a non-numeric string makes deserialization throw.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// A string here, so the date text is kept as sent rather than possibly becoming a DateTime
        /// as an object-typed property could.
        /// </summary>
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("apartmentUid")]
        public string ApartmentUid { get; set; }

        [JsonProperty("apartmentCategory")]
        public ApartmentCategory ApartmentCategory { get; set; }

        [JsonProperty("fiasHouseCode")]
        public object FiasHouseCode { get; set; }

        [JsonProperty("address")]
        public object Address { get; set; }

        [JsonProperty("flatNumber")]
        public string FlatNumber { get; set; }

        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }
    }
}
