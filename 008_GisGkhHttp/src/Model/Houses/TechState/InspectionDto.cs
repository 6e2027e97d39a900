/*
 * Inspection as exchanged with the inspections service, under camelCase JSON names.
 * InspectionsPublish and InspectionsAnnul send back Guid, GuidHouse and LastEditDate from this
 * object and build the log name from Code.
 */
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Houses.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace GisGkhHttp.Model.Houses.TechState
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class InspectionDto
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("guidOrg")]
        public string GuidOrg { get; set; }

        [JsonProperty("guidHouse")]
        public string GuidHouse { get; set; }

        /// <summary>
        /// Read and written through DateTimeShortTimeConverter instead of Json.NET's default date
        /// handling.
        /// </summary>
        [JsonProperty("date")]
        [JsonConverter(typeof(DateTimeShortTimeConverter))]
        public DateTime? Date { get; set; }

        [JsonProperty("code")]
        public TypicalView Code { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }

        /// <summary>
        /// Held as a string, so the text received is sent back unchanged by publish and annul.
        /// </summary>
        [JsonProperty("lastEditDate")]
        public string LastEditDate { get; set; }

        [JsonProperty("lastEditDateTimeZoneOffset")]
        public string LastEditDateTimeZoneOffset { get; set; }

        [JsonProperty("lastEditDateTimeZone")]
        public String LastEditDateTimeZone { get; set; }

        /// <summary>
        /// Typed as object, like Reason and LogInfo, so any JSON value is accepted.
        /// </summary>
        [JsonProperty("publishDate")]
        public Object PublishDate { get; set; }

        /// <summary>
        /// StringEnumConverter reads and writes the TechStateStatus member name.
        /// </summary>
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TechStateStatus Status { get; set; }

        /// <summary>
        /// Nullable, so an absent version number stays null.
        /// </summary>
        [JsonProperty("numberVersion")]
        public int? NumberVersion { get; set; }

        [JsonProperty("versionsAmount")]
        public int? VersionsAmount { get; set; }

        [JsonProperty("details")]
        public List<Detail> Details { get; set; }

        [JsonProperty("user")]
        public User User { get; set; }

        [JsonProperty("reason")]
        public Object Reason { get; set; }

        [JsonProperty("logInfo")]
        public Object LogInfo { get; set; }

        [JsonProperty("headGuid")]
        public string HeadGuid { get; set; }

        [JsonProperty("attachments")]
        public FileDetails[] Attachments { get; set; }
    }
}
