/*
 * Static factory methods that build request bodies for account exports, each returning a new
 * object ready for Json.NET serialization.
 */
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using GisGkhHttp.Model.Accounts.Enums;
using Newtonsoft.Json;

namespace GisGkhHttp.ExportData.SearchParams
{
    public class ExportAccountsParams
    {
        [JsonProperty("operationType")]
        public string OperationType { get; set; }

        [JsonProperty("criteria", NullValueHandling = NullValueHandling.Ignore)]
        public ExportCriteria Criteria { get; set; }

        /// <summary>
        /// Builds a request for actual accounts of the given type, with AccountType sent as the
        /// enum member's name and the management type passed through as given. AddressFias and
        /// Payer are new empty objects, so their default values are serialized instead of being
        /// omitted.
        /// </summary>
        public static ExportAccountsParams GetExportParamsAllAccounts(AccountType accountType, string type)
        {
            return new ExportAccountsParams()
            {
                OperationType = "EXPORT_ACCOUNT_SUMMARY",
                Criteria = new ExportCriteria()
                {
                    AccountStatus = "ACTUAL",
                    AddressFias = new AddressFias(),
                    Payer = new Payer(),
                    AccountManagementType = type,
                    AccountType = accountType.ToString()
                }
            };
        }

        /// <summary>
        /// Same as GetExportParamsAllAccounts called with type "RUNNING" and AccountType.SUPPLYING.
        /// </summary>
        public static ExportAccountsParams GetExportParamsAllAccountsSupply()
        {
            return new ExportAccountsParams()
            {
                OperationType = "EXPORT_ACCOUNT_SUMMARY",
                Criteria = new ExportCriteria()
                {
                    AccountStatus = "ACTUAL",
                    AddressFias = new AddressFias(),
                    Payer = new Payer(),
                    AccountManagementType = "RUNNING",
                    AccountType = AccountType.SUPPLYING.ToString()
                }
            };
        }

        /// <summary>
        /// Criteria is null and marked to be ignored when null, so the JSON holds only
        /// operationType.
        /// </summary>
        public static ExportAccountsParams GetExportParams4AllAccounts2()
        {
            return new ExportAccountsParams()
            {
                OperationType = "EXPORT_PAYMENT_DOCUMENT_IMPORT_TEMPLATE",
                Criteria = null
            };
        }
    }
}
