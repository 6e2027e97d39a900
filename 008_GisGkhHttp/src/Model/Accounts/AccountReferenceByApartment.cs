/*
 * Holds one account reference returned for an apartment, read by Newtonsoft.Json as an element of
 * AccountReferenceByApartmentResult.Items. No property sets NullValueHandling, so serializing
 * writes every unset property as an explicit JSON null.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    public class AccountReferenceByApartment
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        /// <summary>
        /// This is an object here while Account uses long?, so a JSON integer arrives boxed as a
        /// long and needs a cast or Convert call.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public object Active { get; set; }

        /// <summary>
        /// A plain string with no enum converter, so any value in the JSON is accepted and must be
        /// compared as text rather than against AccountType members.
        /// </summary>
        [JsonProperty("accountType")]
        public string AccountType { get; set; }

        [JsonProperty("accountNumber")]
        public string AccountNumber { get; set; }

        [JsonProperty("accountNumberGisHcs")]
        public string AccountNumberGisHcs { get; set; }               

        [JsonProperty("accountServicesId")]
        public string AccountServicesId { get; set; }

        [JsonProperty("accountStatus")]
        public string AccountStatus { get; set; }

        [JsonProperty("addedManually")]
        public object AddedManually { get; set; }

        [JsonProperty("raoBaseObjType")]
        public string RaoBaseObjType { get; set; }

        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }
    }
}
