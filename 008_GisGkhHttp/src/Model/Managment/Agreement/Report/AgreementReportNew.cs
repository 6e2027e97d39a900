/*
 * Models a report to be sent as JSON. It has the same core fields as AgreementReportData, but
 * income and expense are text and the guid and last-update stamp are optional.
 */
using System.Reflection;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Managment.Agreement.Report
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class AgreementReportNew
    {
        [JsonProperty("agreementGuid")]
        public string AgreementGuid { get; set; }
        [JsonProperty("versionInfo")]
        public VersionInfo VersionInfo { get; set; }
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementStatus Status { get; set; }
        [JsonProperty("period")]
        public Period Period { get; set; }
        /// <summary>
        /// A string, so whatever text the caller sets is sent as is; Expense works the same way.
        /// </summary>
        [JsonProperty("income")]
        public string Income { get; set; }
        [JsonProperty("expense")]
        public string Expense { get; set; }
        /// <summary>
        /// Reports and Statements are written even when null, unlike in AgreementReportData.
        /// </summary>
        [JsonProperty("reports")]
        public FileDetails[] Reports { get; set; }
        [JsonProperty("statements")]
        public object[] Statements { get; set; }
        /// <summary>
        /// Omitted when null, so a report without a server guid or stamp simply lacks these keys.
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdate { get; set; }
        /// <summary>
        /// A plain bool is never null, so the ignore setting has no effect: the key is always
        /// written, false when unset.
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool Actual { get; set; }
    }
}
