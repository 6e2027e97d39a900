/*
 * Maps one account-to-service link record to and from JSON with Newtonsoft.Json, carrying the
 * linked AccountGuid as a plain string next to the nested Service and Basement objects; every
 * property uses NullValueHandling.Ignore, so unset properties are left out when serializing.
 */
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    public class AccountIndividualServiceLink
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdateUnixTime { get; set; }

        /// <summary>
        /// LastUpdateDate is a string while CreateDate is an object, so the two dates come back as
        /// different runtime types and need separate handling.
        /// </summary>
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        [JsonProperty("service", NullValueHandling = NullValueHandling.Ignore)]
        public Service Service { get; set; }

        /// <summary>
        /// Start and end dates stay as unparsed strings, so any date comparison or arithmetic needs
        /// parsing by the caller.
        /// </summary>
        [JsonProperty("startDate", NullValueHandling = NullValueHandling.Ignore)]
        public string StartDate { get; set; }

        [JsonProperty("endDate", NullValueHandling = NullValueHandling.Ignore)]
        public string EndDate { get; set; }

        [JsonProperty("basement", NullValueHandling = NullValueHandling.Ignore)]
        public Basement Basement { get; set; }

        [JsonProperty("accountGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountGuid { get; set; }

        [JsonProperty("additionalServiceName", NullValueHandling = NullValueHandling.Ignore)]
        public string AdditionalServiceName { get; set; }
    }
}
