/*
 * Wraps one response of the member search. Items deserializes into HoaMemberData records, while
 * HasActiveAgreement, Total and PageIndex are read as-is, so a missing key leaves false or 0.
 */
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HoaMembers
{
    /// <summary>
    /// Результат поиска для страницы "Члены товариществ и кооперативов"
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class HoaMembersSearchResult
    {
        [JsonProperty("hasActiveAgreement")]
        public bool HasActiveAgreement { get; set; }

        [JsonProperty("items")]
        public List<HoaMemberData> Items { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("pageIndex")]
        public int PageIndex { get; set; }
    }
}
