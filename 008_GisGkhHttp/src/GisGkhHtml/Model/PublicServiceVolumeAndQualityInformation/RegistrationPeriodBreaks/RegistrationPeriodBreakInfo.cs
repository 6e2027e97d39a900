/*
 * Full typed view of a break. It has an enum type read and written by name, nullable start and
 * finish dates through a custom converter, typed houses, service-resource pairs and agreement
 * info. Null handling is set only on type, dates and agreement info. Other members such as status,
 * reasons and rootGuid are written as JSON null when unset.
 */
using System;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.AdditionalClasses;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class RegistrationPeriodBreakInfo
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("volumeQualityGuid")]
        public string VolumeQualityGuid { get; set; }

        [JsonProperty("versionInfo")]
        public VersionInfo VersionInfo { get; set; }

        /// <summary>
        /// Type is a non-nullable enum, so the ignore setting never omits it on output. Reading
        /// fails through StringEnumConverter if the JSON name matches no enum member.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RegistrationPeriodTypeEnum Type { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Both dates are nullable, so a missing or null start or finish stays null instead of
        /// defaulting.
        /// </summary>
        [JsonProperty("start", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeConverter))]
        public DateTime? Start { get; set; }

        [JsonProperty("finish", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeConverter))]
        public DateTime? Finish { get; set; }

        [JsonProperty("houses")]
        public House[] Houses { get; set; }

        [JsonProperty("reason")]
        public string Reason { get; set; }

        [JsonProperty("annulmentReason")]
        public string AnnulmentReason { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("municipalPairs")]
        public MunicipalPair[] MunicipalPairs { get; set; }

        /// <summary>
        /// Declared as object, so whatever JSON arrives is kept as is: a string, null or a token
        /// object.
        /// </summary>
        [JsonProperty("creatorOrgName")]
        public object CreatorOrgName { get; set; }

        [JsonProperty("agreementInfo", NullValueHandling = NullValueHandling.Ignore)]
        public AgreementInfo AgreementInfo { get; set; }
    }
}
