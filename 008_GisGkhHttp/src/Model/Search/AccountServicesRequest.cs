/*
 * Holds a request body, serialized to JSON, that names an account, an organization and a
 * year-month period.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class AccountServicesRequest
    {
        [JsonProperty("accountGuid")]
        public string AccountGuid { get; set; }

        /// <summary>
        /// Year and month are plain ints sent as given. An unset one is written as 0, and no range
        /// is checked here.
        /// </summary>
        [JsonProperty("organizationAccountPeriodYear")]
        public int OrganizationAccountPeriodYear { get; set; }

        [JsonProperty("organizationAccountPeriodMonth")]
        public int OrganizationAccountPeriodMonth { get; set; }

        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }

        [JsonProperty("notProvided")]
        public bool NotProvided { get; set; }

        [JsonProperty("insurance")]
        public bool Insurance { get; set; }
    }
}
