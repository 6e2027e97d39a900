/*
 * Organization search filter: the INN and name keys are omitted when null, so a request can carry
 * either, both or neither.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class OrgSearchParams
    {
        [JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)] public string Inn { get; set; }
        [JsonProperty("organizationName", NullValueHandling = NullValueHandling.Ignore)] public string OrganizationName { get; set; }
    }
}
