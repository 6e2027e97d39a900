/*
 * Receives the service's answer to one account operation: the response time, the account guid and
 * both account identifiers. Source type and error are untyped objects that hold whatever JSON
 * arrives.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    //
    // Summary:
    //     Результат обработки запроса
    public class AccountResult
    {
        [JsonProperty("responseTimestamp")]
        public string ResponseTimestamp { get; set; }

        [JsonProperty("sourceType")]
        public object SourceType { get; set; }

        [JsonProperty("error")]
        public object Error { get; set; }

        [JsonProperty("accountGuid")]
        public string AccountGuid { get; set; }

        [JsonProperty("accountNumberGisHcs")]
        public string AccountNumberGisHcs { get; set; }

        [JsonProperty("accountServicesId")]
        public string AccountServicesId { get; set; }
    }
}
