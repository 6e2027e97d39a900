/*
 * Reference contracts for municipal services, municipal resources and paid resources. Services and
 * resources always write guid and code and make name optional. The service adds an optional actual
 * flag and a lastUpdate number; both are nullable, so an absent JSON value stays null rather than
 * becoming false or zero. The paid resource is reached through the paidResource member of
 * PaidResourceRateDimensionUnit, and its name is always written.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class MunicipalService
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)] public bool? Actual { get; set; }
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)] public long? LastUpdate { get; set; }
    }

    public class MunicipalResource
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class PaidResource
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("paidResourceName")] public string PaidResourceName { get; set; }
    }

    public class PaidResourceRateDimensionUnit
    {
        [JsonProperty("paidResource")] public PaidResource PaidResource { get; set; }
    }
}
