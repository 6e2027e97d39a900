/*
 * Deserialization target pairing the total count with the array of AccountReferenceByApartment
 * items.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    public class AccountReferenceByApartmentResult
    {
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("items")]
        public AccountReferenceByApartment[] Items { get; set; }
    }
}
