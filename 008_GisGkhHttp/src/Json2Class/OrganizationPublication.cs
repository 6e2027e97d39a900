/*
 * Newtonsoft.Json targets for an organization list payload: OrgListData holds an array of Su
 * entries, the one and lst flags and a size count, with each property bound to its lowercase JSON
 * key.
 */
using System.Reflection;
using Newtonsoft.Json;

namespace GisGkhHttp.Json2Class
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    class Su
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("orgType")]
        public string OrgType { get; set; }
        [JsonProperty("ogrn")]
        public string Ogrn { get; set; }
        [JsonProperty("branch")]
        public string Branch { get; set; }
        [JsonProperty("org")]
        public string Org { get; set; }
    }

    [Obfuscation(Feature = "trigger", Exclude = false)]
    class OrgListData
    {
        [JsonProperty("sus")]
        public Su[] Sus { get; set; }
        [JsonProperty("one")]
        public bool One { get; set; }
        [JsonProperty("lst")]
        public bool Lst { get; set; }
        /// <summary>
        /// Size is read as sent, and nothing here ties it to the length of Sus.
        /// </summary>
        [JsonProperty("size")]
        public int Size { get; set; }
    }

}
