/*
 * Reply to a member save, read from JSON: just the memberGuid string.
 */
using System.Reflection;

namespace GisGkhHttp.Model.HoaMembers
{
   [Obfuscation(Feature = "trigger", Exclude = false)]
    public class HoaMemberSaveResult
    {
        [Newtonsoft.Json.JsonProperty("memberGuid")]
        public string MemberGuid { get; set; }
    }
}
