/*
 * Body for editing a break. Type, status, start and finish are plain strings passed through
 * without conversion, while houses and version info use the typed models. Without null handling,
 * unset properties are serialized as JSON null under default settings.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class RegistrationPeriodBreakEdit
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("volumeQualityGuid")]
        public string VolumeQualityGuid { get; set; }

        [JsonProperty("municipalService")]
        public MunicipalService MunicipalService { get; set; }

        [JsonProperty("municipalResource")]
        public MunicipalResource MunicipalResource { get; set; }

        [JsonProperty("start")]
        public string Start { get; set; }

        [JsonProperty("reason")]
        public string Reason { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("houses")]
        public House[] Houses { get; set; }

        [JsonProperty("versionInfo")]
        public VersionInfo VersionInfo { get; set; }

        /// <summary>
        /// Finish is a string here, unlike the DateTime? in the add and info models, so its text
        /// format is up to the caller.
        /// </summary>
        [JsonProperty("finish")]
        public string Finish { get; set; }
    }
}
