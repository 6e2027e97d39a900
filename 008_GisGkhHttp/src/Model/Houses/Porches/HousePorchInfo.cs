/*
 * Holds a house's porch summary reply: a PorchSummary array plus counts of premises and accounts.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Houses.Porches
{
    public class HousePorchInfo
    {
        /// <summary>
        /// Object-typed fields take whatever JSON appears, so Json.NET stores primitives or
        /// JObject/JArray tokens here for callers to inspect.
        /// </summary>
        [JsonProperty("responseTimestamp")]
        public Object ResponseTimestamp  { get; set; }

        [JsonProperty("sourceType")]
        public Object SourceType { get; set; }

        [JsonProperty("error")]
        public Object Error { get; set; }

        /// <summary>
        /// The C# name is singular, but the property holds the whole "porchSummaryList" array, and
        /// it stays null when the key is absent.
        /// </summary>
        [JsonProperty("porchSummaryList")]
        public PorchSummary[] PorchSummary  { get; set; }

        /// <summary>
        /// Nullable counts, so a missing or null value stays null and is not read as zero.
        /// </summary>
        [JsonProperty("nonResidentialPremiseCount")]
        public int? NonResidentialPremiseCount { get; set; }

        [JsonProperty("nonResidentialPremiseAccountCount")]
        public int? NonResidentialPremiseAccountCount { get; set; }

        [JsonProperty("residentialPremisesWithoutPorchesCount")]
        public int? ResidentialPremisesWithoutPorchesCount { get; set; }

        [JsonProperty("residentialPremisesWithoutPorchesAndAccountCount")]
        public int? ResidentialPremisesWithoutPorchesAndAccountCount { get; set; }

        [JsonProperty("hasNotActualPorches")]
        public bool? HasNotActualPorches { get; set; }
    }
}
