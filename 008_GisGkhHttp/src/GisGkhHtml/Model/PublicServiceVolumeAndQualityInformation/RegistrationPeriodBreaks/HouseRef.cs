/*
 * House reference with guid, code, update stamp and actual flag. All of them are nullable and
 * skipped on output when null.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class HouseRef
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int? LastUpdate { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }
    }
}
