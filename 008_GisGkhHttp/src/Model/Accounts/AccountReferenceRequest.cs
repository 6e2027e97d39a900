/*
 * Request body for looking up account references, filtering by apartment, house or room guids;
 * null filters are omitted from the JSON through NullValueHandling.Ignore.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    public class AccountReferenceRequest
    {
        [JsonProperty("apartmentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ApartmentGuid { get; set; }

        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseGuid { get; set; }

        /// <summary>
        /// Sent as a JSON array of strings when set; an empty array is still written, since Ignore
        /// only drops null.
        /// </summary>
        [JsonProperty("roomGuids", NullValueHandling = NullValueHandling.Ignore)]
        public string[] RoomGuids { get; set; }


        [JsonProperty("accountManagementType", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountManagementType { get; set; }

        [JsonProperty("accountType", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountType { get; set; }

        /// <summary>
        /// This is non-nullable, so Ignore never applies: the key is always sent, as false when
        /// left unset.
        /// </summary>
        [JsonProperty("withAccountsByBillngCenter", NullValueHandling = NullValueHandling.Ignore)]
        public bool WithAccountsByBillngCenter { get; set; }
    }
}
