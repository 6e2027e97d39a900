/*
 * Builds the JSON for one inspection record (details, date, status, organisation, house and log
 * info) and its search result. The last-edit date and guid are left out when null, so a record
 * without them carries neither key. InspectionsSearchResult returns the InspectionDto array.
 */
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Houses.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace GisGkhHttp.Model.Houses.TechState
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class InspectionsNewAndEdit
    {
        [JsonProperty("code")]
        public TypicalView Code { get; set; }

        [JsonProperty("details")]
        public List<Detail> Details { get; set; }

        /// <summary>
        /// Uses the project's own converter for the date, so its text format is set there and not
        /// by the default ISO handling.
        /// </summary>
        [JsonProperty("date")]
        [JsonConverter(typeof(DateTimeShortTimeConverter))]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Written as the enum member name, not its number, and as a non-nullable enum it sends the
        /// type's default member when never set.
        /// </summary>
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TechStateStatus Status { get; set; }

        [JsonProperty("guidOrg")]
        public string GuidOrg { get; set; }

        [JsonProperty("guidHouse")]
        public string GuidHouse { get; set; }

        [JsonProperty("logInfo")]
        public LogInfo LogInfo { get; set; }

        /// <summary>
        /// Both keys disappear from the JSON when null, so setting Guid is what puts "guid" in the
        /// body.
        /// </summary>
        [JsonProperty("lastEditDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastEditDate { get; set; }

        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
    }

    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class InspectionsSearchResult
    {
        /// <summary>
        /// Null when the reply has no "inspectionDtos" key.
        /// </summary>
        [JsonProperty("inspectionDtos")]
        public InspectionDto[] InspectionDtos { get; set; }
    }

    /// <summary>
    /// Wrapper for a single name written under "logInfo".
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class LogInfo
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
