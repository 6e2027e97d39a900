/*
 * Builds the JSON body for a house search with Json.NET, and every filter except fiasHouseCodeList
 * is left out of the output when it is null. A caller fills in only the criteria it wants, and the
 * unset ones never reach the wire.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace GisGkhHttp.Model.Houses
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class HouseSearch
    {
        /// <summary>
        /// Nullable, so there are three cases: true, false, or no "active" key at all when left
        /// null.
        /// </summary>
        [JsonProperty("active" , NullValueHandling = NullValueHandling.Ignore)]
        public bool? Active { get; set; }

        [JsonProperty("calcCount", NullValueHandling = NullValueHandling.Ignore)]
        public bool? CalcCount { get; set; }

        [JsonProperty("calcCountLimit", NullValueHandling = NullValueHandling.Ignore)]
        public int? CalcCountLimit { get; set; }

        [JsonProperty("regionCode", NullValueHandling = NullValueHandling.Ignore)]
        public string RegionCode { get; set; }

        /// <summary>
        /// This property has no NullValueHandling, so a null list is written as
        /// "fiasHouseCodeList": null rather than omitted, while an empty list is written as [].
        /// </summary>
        [JsonProperty("fiasHouseCodeList")]
        public List<string> FiasHouseCodeList { get; set; }

        [JsonProperty("planningStructureElementCode", NullValueHandling = NullValueHandling.Ignore)]
        public string PlanningStructureElementCode { get; set; }

        [JsonProperty("streetCode", NullValueHandling = NullValueHandling.Ignore)]
        public string StreetCode { get; set; }

        /// <summary>
        /// Typed as object, so whatever the caller assigns (a string, number, list or nested
        /// object) is serialized as it stands, and the caller alone decides its JSON shape.
        /// </summary>
        [JsonProperty("estStatus", NullValueHandling = NullValueHandling.Ignore)]
        public Object EstStatus { get; set; }

        [JsonProperty("strStatus", NullValueHandling = NullValueHandling.Ignore)]
        public Object StrStatus { get; set; }

        [JsonProperty("houseTypeRefList", NullValueHandling = NullValueHandling.Ignore)]
        public Object HouseTypeRefList { get; set; }

        [JsonProperty("houseManagementTypeRefList", NullValueHandling = NullValueHandling.Ignore)]
        public Object HouseManagementTypeRefList { get; set; }

        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)]
        public Object Oktmo { get; set; }
    }
}
