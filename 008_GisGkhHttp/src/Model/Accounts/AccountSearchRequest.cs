/*
 * Builds the JSON filter for an account search. The constructor sets all seven fields, so a caller
 * only picks the account type and, optionally, the management type and FIAS address; status
 * defaults to "ACTUAL" and sorting to ascending by account number.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    /// Summary:
    ///     Фильтр поиска по лицевым счетам
    public class AccountSearchRequest
    {
        public AccountSearchRequest(Enums.AccountType type, string accountManagementType = "RUNNING", Address fias = null)
        {
            AccountManagementType = accountManagementType;
            AccountStatus = "ACTUAL";
            // ToString gives the enum member name, the same text StringEnumConverter writes for
            // AccountType in AccountData.
            AccountType = type.ToString();
            SortCriteria = new SortCriteria() { Asceding = true, SortedBy = "accountNumber" };
            CalcCount = false;
            // Created even when fias is null, in which case all four codes are null, so
            // addressFias is never dropped by NullValueHandling.Ignore. Whether its inner nulls
            // are written depends on AddressFias itself.
            AddressFias = new AdditionalClasses.AddressFias()
            {
                CityCode = fias?.City?.Code,
                HouseCode = fias?.House?.Code,
                RegionCode = fias?.Region?.Code,
                StreetCode = fias?.Street?.Code
            };
            Payer = new AdditionalClasses.Payer();
            
        }
        [JsonProperty("addressFias",NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.AddressFias AddressFias { get; set; }

        [JsonProperty("payer",NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.Payer Payer { get; set; }

        /// <summary>
        /// A bool is never null, so Ignore has no effect here and calcCount is always sent; the
        /// constructor sets it to false.
        /// </summary>
        [JsonProperty("calcCount",NullValueHandling = NullValueHandling.Ignore)]
        public bool CalcCount { get; set; }

        [JsonProperty("accountManagementType",NullValueHandling = NullValueHandling.Ignore)]
        public string AccountManagementType { get; set; }

        [JsonProperty("accountType", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountType { get; set; }

        [JsonProperty("accountStatus", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountStatus { get; set; }

        [JsonProperty("sortCriteria", NullValueHandling = NullValueHandling.Ignore)]
        public SortCriteria SortCriteria { get; set; }
    }
}
