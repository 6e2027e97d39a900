/*
 * Guid and code reference for a voting question type; both keys are always written.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Voting.AdditionalClasses
{
    public class QuestionType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
    }
}
