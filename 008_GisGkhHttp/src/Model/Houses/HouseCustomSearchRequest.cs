/*
 * Body of a house search by address and filters. Only calcCount and calcCountLimit are always
 * written. Every other filter left null is dropped from the JSON, so a request sends only the
 * filters that are set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Houses
{
    public class HouseCustomSearchRequest
    {
        [JsonProperty("calcCount")] public bool CalcCount { get; set; }
        /// <summary>
        /// An int, so it is sent as 0 when not set.
        /// </summary>
        [JsonProperty("calcCountLimit")] public int CalcCountLimit { get; set; }
        [JsonProperty("regionCode", NullValueHandling = NullValueHandling.Ignore)] public string RegionCode { get; set; }
        [JsonProperty("regionGuid", NullValueHandling = NullValueHandling.Ignore)] public string RegionGuid { get; set; }
        [JsonProperty("cityCode", NullValueHandling = NullValueHandling.Ignore)] public string CityCode { get; set; }
        [JsonProperty("cityGuid", NullValueHandling = NullValueHandling.Ignore)] public string CityGuid { get; set; }
        [JsonProperty("streetCode", NullValueHandling = NullValueHandling.Ignore)] public string StreetCode { get; set; }
        [JsonProperty("streetGuid", NullValueHandling = NullValueHandling.Ignore)] public string StreetGuid { get; set; }
        /// <summary>
        /// An empty array, unlike null, is still written and sent as [].
        /// </summary>
        [JsonProperty("fiasHouseCodeList", NullValueHandling = NullValueHandling.Ignore)] public string[] FiasHouseCodeList { get; set; }
        /// <summary>
        /// The reference lists and oktmo are typed as object, so their contents are serialized as
        /// whatever objects are placed in them.
        /// </summary>
        [JsonProperty("houseManagementTypeRefList", NullValueHandling = NullValueHandling.Ignore)] public object[] HouseManagementTypeRefList { get; set; }
        [JsonProperty("houseTypeRefList", NullValueHandling = NullValueHandling.Ignore)] public object[] HouseTypeRefList { get; set; }
        [JsonProperty("managementOrganizationGuid", NullValueHandling = NullValueHandling.Ignore)] public string ManagementOrganizationGuid { get; set; }
        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)] public object Oktmo { get; set; }
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)] public string Status { get; set; }
    }
}
