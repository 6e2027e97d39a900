/*
 * Service and resource reference contracts. Guid and code are always written and name is omitted
 * when null, so a reference can be sent by guid and code alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.AdditionalClasses
{
    public class Service
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class Resource
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }
}
