/*
 * Wrapper mapping the JSON key foundObjects onto an array of FoundObjects records.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Tariff
{
    public class FoundObjectsResult
    {
        [JsonProperty("foundObjects")] public FoundObjects[] FoundObjectsList { get; set; }
    }
}
