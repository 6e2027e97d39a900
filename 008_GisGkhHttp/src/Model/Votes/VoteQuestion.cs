/*
 * JSON shapes for a voting question and an ownership reference. Question keeps its create and
 * last-event dates as raw strings, and its last update as a nullable long. The name and question
 * type are always written, while the remaining fields vanish when null. Ownership has only a guid
 * and a type string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.Model.Voting.AdditionalClasses;

namespace GisGkhHttp.Model.Votes
{
    public class Question
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)] public string CreateDate { get; set; }
        [JsonProperty("lastEventDate", NullValueHandling = NullValueHandling.Ignore)] public string LastEventDate { get; set; }
        /// <summary>
        /// A null value drops the key; no date conversion is applied to this long.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)] public long? LastUpdateUnixTime { get; set; }
        [JsonProperty("questionName")] public string QuestionName { get; set; }
        [JsonProperty("questionNumber", NullValueHandling = NullValueHandling.Ignore)] public int? QuestionNumber { get; set; }
        /// <summary>
        /// The type reference has no null handling, so it is written even when null.
        /// </summary>
        [JsonProperty("questionType")] public QuestionType QuestionType { get; set; }
        [JsonProperty("houseManagementType", NullValueHandling = NullValueHandling.Ignore)] public GisGkhHttp.Model.HouseManagementType HouseManagementType { get; set; }
        [JsonProperty("majorRepairsFormingMethod", NullValueHandling = NullValueHandling.Ignore)] public MajorRepairsFormingMethodData MajorRepairsFormingMethod { get; set; }
    }

    public class Ownership
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)] public string Type { get; set; }
    }
}
