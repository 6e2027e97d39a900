/*
 * Detail payload for one member, holding the full HoaMemberData record in HoaMemberDetail
 * alongside an address, a name and two actuality flags. RegDate goes through DateConverter, and a
 * missing flag key reads as false.
 */
using System;
using System.Reflection;
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HoaMembers
{
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class MemberDetails
    {
        [JsonProperty("hoaMemberDetail")]
        public HoaMemberData HoaMemberDetail { get; set; }

        [JsonProperty("homeOwnerAddress")]
        public string HomeOwnerAddress { get; set; }

        [JsonProperty("regDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? RegDate { get; set; }

        [JsonProperty("fullName")]
        public string FullName { get; set; }

        [JsonProperty("isOrgActual")]
        public bool IsOrgActual { get; set; }

        [JsonProperty("isHoaActual")]
        public bool IsHoaActual { get; set; }
    }
}
