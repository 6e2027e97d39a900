/*
 * Entry of a MunicipalServiceOkeiLinkResource list. It holds class type, guid, code, root entity
 * guid, actual flag, update and creation dates, a service and an array of paid resource rate
 * dimension units. All members are nullable and omitted from output when null.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class ResultList
    {
        [JsonProperty("classType", NullValueHandling = NullValueHandling.Ignore)]
        public string ClassType { get; set; }

        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        /// <summary>
        /// Both dates are kept as raw strings, with no converter applied.
        /// </summary>
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        [JsonProperty("municipalService", NullValueHandling = NullValueHandling.Ignore)]
        public MunicipalService MunicipalService { get; set; }

        /// <summary>
        /// An array of units, left null when the JSON omits it. An empty JSON array gives an empty
        /// array.
        /// </summary>
        [JsonProperty("paidResourceRateDimensionUnits", NullValueHandling = NullValueHandling.Ignore)]
        public PaidResourceRateDimensionUnit[] PaidResourceRateDimensionUnits { get; set; }
    }
}
