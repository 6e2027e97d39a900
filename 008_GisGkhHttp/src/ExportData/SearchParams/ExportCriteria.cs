/*
 * Account filter serialized under criteria by ExportAccountsParams. No property ignores nulls, so
 * unset values are written as JSON null.
 */
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using Newtonsoft.Json;

namespace GisGkhHttp.ExportData.SearchParams
{
    public class ExportCriteria
    {
        [JsonProperty("accountStatus")]
        public string AccountStatus { get; set; }

        [JsonProperty("addressFias")]
        public AddressFias AddressFias { get; set; }

        [JsonProperty("payer")]
        public Payer Payer { get; set; }

        [JsonProperty("accountManagementType")]
        public string AccountManagementType { get; set; }

        [JsonProperty("accountType")]
        public string AccountType { get; set; }
    }
}
