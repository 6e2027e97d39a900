/*
 * A paged search request plus result wrapper for rate-consumption reference entries. Results
 * arrive under items as base RateConsumption objects; RateConsumptionData adds no members.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.RateConsumption
{
    public class RateConsumption
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class RateConsumptionData : RateConsumption
    {
    }

    public class RateConsumptionResult
    {
        /// <summary>
        /// The JSON key items is mapped onto ResultList.
        /// </summary>
        [JsonProperty("items")] public RateConsumption[] ResultList { get; set; }
    }

    public class RateConsumptionSearch
    {
        /// <summary>
        /// When no code is given, the key is left out of the request body entirely instead of being
        /// sent as null.
        /// </summary>
        [JsonProperty("oktmoCode", NullValueHandling = NullValueHandling.Ignore)] public string OktmoCode { get; set; }
        [JsonProperty("page")] public int Page { get; set; }
        [JsonProperty("itemsPerPage")] public int ItemsPerPage { get; set; }
        /// <summary>
        /// Because this is the only constructor, Json.NET uses it when deserializing and matches
        /// its parameters to JSON keys by name.
        /// </summary>
        public RateConsumptionSearch(string oktmoCode, int page, int itemsPerPage)
        {
            OktmoCode = oktmoCode;
            Page = page;
            ItemsPerPage = itemsPerPage;
        }
    }
}
