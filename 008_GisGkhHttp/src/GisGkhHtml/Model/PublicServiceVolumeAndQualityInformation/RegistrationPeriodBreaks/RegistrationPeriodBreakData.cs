/*
 * Loosely typed view of a break. Type, status and start remain raw strings and houses an untyped
 * array, so only services and version info are mapped to models. No null handling is set, so nulls
 * are written out under default settings.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class RegistrationPeriodBreakData
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("volumeQualityGuid")]
        public string VolumeQualityGuid { get; set; }

        [JsonProperty("versionInfo")]
        public VersionInfo2 VersionInfo { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("municipalService")]
        public MunicipalService MunicipalService { get; set; }

        [JsonProperty("municipalResource")]
        public MunicipalResource MunicipalResource { get; set; }

        [JsonProperty("start")]
        public string Start { get; set; }

        /// <summary>
        /// Each element is declared as object, so Json.NET fills the array with JSON token objects
        /// rather than House instances.
        /// </summary>
        [JsonProperty("houses")]
        public object[] Houses { get; set; }

        [JsonProperty("reason")]
        public string Reason { get; set; }

        [JsonProperty("annulmentReason")]
        public string AnnulmentReason { get; set; }
    }
}
