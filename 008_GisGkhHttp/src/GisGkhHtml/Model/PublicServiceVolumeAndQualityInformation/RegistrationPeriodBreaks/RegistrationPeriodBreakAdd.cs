/*
 * Typed body for adding a break. It holds an enum type written by name, nullable start and finish
 * dates passed through a custom converter, services, houses and version info. Every null member is
 * omitted, so only assigned values go out.
 */
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class RegistrationPeriodBreakAdd
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Type is a non-nullable enum, so the ignore setting never drops it. An unassigned Type
        /// still goes out as its default value, written by name through StringEnumConverter.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RegistrationPeriodTypeEnum Type { get; set; }

        [JsonProperty("volumeQualityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string VolumeQualityGuid { get; set; }

        [JsonProperty("municipalService", NullValueHandling = NullValueHandling.Ignore)]
        public MunicipalService MunicipalService { get; set; }

        [JsonProperty("municipalResource", NullValueHandling = NullValueHandling.Ignore)]
        public MunicipalResource MunicipalResource { get; set; }

        /// <summary>
        /// Start and Finish are nullable. When left null, the key is omitted rather than passed to
        /// the converter.
        /// </summary>
        [JsonProperty("start", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeConverter))]
        public DateTime? Start { get; set; }

        [JsonProperty("reason", NullValueHandling = NullValueHandling.Ignore)]
        public string Reason { get; set; }

        [JsonProperty("houses", NullValueHandling = NullValueHandling.Ignore)]
        public House[] Houses { get; set; }

        [JsonProperty("finish", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeConverter))]
        public DateTime? Finish { get; set; }

        [JsonProperty("versionInfo", NullValueHandling = NullValueHandling.Ignore)]
        public VersionInfo VersionInfo { get; set; }
    }
}
