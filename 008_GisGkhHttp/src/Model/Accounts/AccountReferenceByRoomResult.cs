/*
 * Deserialization target pairing the total count with the array of AccountReferenceByRoom items.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    public class AccountReferenceByRoomResult
    {
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("items")]
        public AccountReferenceByRoom[] Items { get; set; }
    }
}
