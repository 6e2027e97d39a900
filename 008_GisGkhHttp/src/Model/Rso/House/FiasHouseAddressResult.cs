/*
 * Wrapper that deserializes the JSON items array into FiasHouseAddress records.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Rso.House
{
    public class FiasHouseAddressResult
    {
        [JsonProperty("items")] public FiasHouseAddress[] Items { get; set; }
    }
}
