/*
 * Describes the JSON shapes for technical-state records of a house, keyed by house and
 * organisation guids. TechStateDto is the read form, returned one at a time inside TechStatesData
 * or as a list in TechStatesSearchResult. TechStatesNewAndEdit is the outgoing form and hides most
 * of its optional members when they are null. The element and status enums travel as their names
 * through StringEnumConverter, and dates go through DateTimeShortTimeConverter in both directions.
 */
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Houses.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace GisGkhHttp.Model.Houses.TechState
{
    /// <summary>
    /// Read form of one technical-state record. Value, Element, Actual and Status are non-nullable,
    /// so a JSON null for any of them cannot be stored and makes Newtonsoft.Json raise an error
    /// while reading. Absent keys leave default values instead: 0, false, or the enum member with
    /// value zero.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class TechStateDto
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("guidOrg")]
        public string GuidOrg { get; set; }

        [JsonProperty("guidHouse")]
        public string GuidHouse { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// Handled by DateTimeShortTimeConverter instead of the default date handling; nullable, so
        /// an absent or null date stays null.
        /// </summary>
        [JsonProperty("date")]
        [JsonConverter(typeof(DateTimeShortTimeConverter))]
        public DateTime? Date { get; set; }

        [JsonProperty("publishDate")]
        public object PublishDate { get; set; }

        [JsonProperty("value")]
        public double Value { get; set; }

        /// <summary>
        /// Written and read as the enum member name; an incoming string that matches no member of
        /// ConstructElements makes deserialization fail.
        /// </summary>
        [JsonProperty("element")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ConstructElements Element { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }

        /// <summary>
        /// Edit time is kept as three raw strings (date, offset and zone), and this model does not
        /// combine them into a DateTimeOffset.
        /// </summary>
        [JsonProperty("lastEditDate")]
        public string LastEditDate { get; set; }

        [JsonProperty("lastEditDateTimeZoneOffset")]
        public string LastEditDateTimeZoneOffset { get; set; }

        [JsonProperty("lastEditDateTimeZone")]
        public string LastEditDateTimeZone { get; set; }

        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TechStateStatus Status { get; set; }

        [JsonProperty("numberVersion")]
        public int? NumberVersion { get; set; }

        [JsonProperty("user")]
        public User User { get; set; }

        [JsonProperty("reason", NullValueHandling = NullValueHandling.Ignore)]
        public string Reason { get; set; }

        [JsonProperty("versionsAmount")]
        public int? VersionsAmount { get; set; }

        [JsonProperty("logInfo")]
        public LogInfo LogInfo { get; set; }

        [JsonProperty("headGuid")]
        public string HeadGuid { get; set; }
    }

    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class TechStatesData
    {
        [JsonProperty("guid")]
        public object Guid { get; set; }

        [JsonProperty("guidOrg")]
        public object GuidOrg { get; set; }

        [JsonProperty("guidHouse")]
        public object GuidHouse { get; set; }

        [JsonProperty("techStateDto")]
        public TechStateDto TechStateDto { get; set; }
    }

    /// <summary>
    /// Outgoing form for creating or editing a record. GuidHouse, Date, Element, ElementName,
    /// Value, GuidOrg, LogInfo and Menu are always written, null or not. The remaining keys appear
    /// only when set, so a record sent without Guid carries no guid key.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class TechStatesNewAndEdit
    {
        [JsonProperty("guidHouse")]
        public string GuidHouse { get; set; }

        [JsonProperty("date")]
        [JsonConverter(typeof(DateTimeShortTimeConverter))]
        public DateTime? Date { get; set; }

        [JsonProperty("element")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ConstructElements Element { get; set; }

        [JsonProperty("elementName")]
        public string ElementName { get; set; }

        [JsonProperty("value")]
        public double Value { get; set; }

        [JsonProperty("guidOrg")]
        public string GuidOrg { get; set; }

        [JsonProperty("logInfo")]
        public LogInfo LogInfo { get; set; }

        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("publishDate", NullValueHandling = NullValueHandling.Ignore)]
        public object PublishDate { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        [JsonProperty("lastEditDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastEditDate { get; set; }

        [JsonProperty("lastEditDateTimeZoneOffset", NullValueHandling = NullValueHandling.Ignore)]
        public string LastEditDateTimeZoneOffset { get; set; }

        [JsonProperty("lastEditDateTimeZone", NullValueHandling = NullValueHandling.Ignore)]
        public string LastEditDateTimeZone { get; set; }

        /// <summary>
        /// A non-nullable enum is never null, so the ignore rule has no effect here and the status
        /// name is always written, even when left at its default member.
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public TechStateStatus Status { get; set; }

        [JsonProperty("numberVersion", NullValueHandling = NullValueHandling.Ignore)]
        public int? NumberVersion { get; set; }

        [JsonProperty("user", NullValueHandling = NullValueHandling.Ignore)]
        public User User { get; set; }

        [JsonProperty("reason", NullValueHandling = NullValueHandling.Ignore)]
        public string Reason { get; set; }

        [JsonProperty("versionsAmount", NullValueHandling = NullValueHandling.Ignore)]
        public int? VersionsAmount { get; set; }

        [JsonProperty("headGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string HeadGuid { get; set; }

        [JsonProperty("formattedLastEditDate", NullValueHandling = NullValueHandling.Ignore)]
        public string FormattedLastEditDate { get; set; }
        /// <summary>
        /// Has no null-handling override, so an unset Menu is sent as "menu": null.
        /// </summary>
        [JsonProperty("menu")]
        public Menu[] Menu { get; set; }
    }

    /// <summary>
    /// Search reply; ResultList holds the records and is null when the key is missing or null.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class TechStatesSearchResult
    {
        [JsonProperty("guid")]
        public object Guid { get; set; }

        [JsonProperty("guidOrg")]
        public object GuidOrg { get; set; }

        [JsonProperty("guidHouse")]
        public object GuidHouse { get; set; }

        [JsonProperty("resultList")]
        public TechStateDto[] ResultList { get; set; }
    }

    /// <summary>
    /// Minimal user reference attached to a record; only Guid is typed, and the other members
    /// accept any JSON token.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class User
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("userFIO")]
        public object UserFIO { get; set; }

        [JsonProperty("orgName")]
        public object OrgName { get; set; }

        [JsonProperty("jobPosition")]
        public object JobPosition { get; set; }
    }
}
