/*
 * Reference shapes used by tariff data. NpaDocumentNsiRef, OktmoRef and TariffTypeNsiRef are
 * identical guid and code pairs whose keys are always written. UserInfo and Component instead drop
 * any key whose value is null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Tariff
{
    public class UserInfo
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("fullName", NullValueHandling = NullValueHandling.Ignore)] public string FullName { get; set; }
    }

    public class NpaDocumentNsiRef
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
    }

    public class OktmoRef
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
    }

    public class TariffTypeNsiRef
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
    }

    public class Component
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
        /// <summary>
        /// A null value drops the key, while an explicit 0 is still sent.
        /// </summary>
        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)] public double? Value { get; set; }
    }
}
