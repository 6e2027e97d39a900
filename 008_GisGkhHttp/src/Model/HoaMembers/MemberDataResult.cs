using System.Reflection;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HoaMembers
{
    /// <summary>
    /// Данные для страницы "Деталная информация о члене ТСЖ, ЖСК"
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class MemberDataResult
    {
        /// <summary>
        /// Wrapper that matches the nesting of the portal's JSON response.
        /// </summary>
        [JsonProperty("memberDetails")]
        public MemberDetails MemberDetails { get; set; }
    }
}
