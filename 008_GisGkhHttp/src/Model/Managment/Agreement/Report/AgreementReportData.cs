/*
 * Models a stored agreement report as read from JSON. It carries identifiers, version info, a
 * status enum read by name, the reporting Period, income and expense as numbers, and optional file
 * and statement lists. Cancellation fields are omitted when null.
 */
using System.Reflection;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Managment.Agreement.Report
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class AgreementReportData
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        /// <summary>
        /// A long, matching AgreementReportNew.LastUpdate.
        /// </summary>
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }
        [JsonProperty("agreementGuid")]
        public string AgreementGuid { get; set; }
        [JsonProperty("versionInfo")]
        public VersionInfo VersionInfo { get; set; }
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementStatus Status { get; set; }
        /// <summary>
        /// Period supplies GetPeriod, IsInStock and IsInRange for comparing a report's span with
        /// requested dates.
        /// </summary>
        [JsonProperty("period")]
        public Period Period { get; set; }
        /// <summary>
        /// Parsed as double here; AgreementReportNew holds the same keys as strings.
        /// </summary>
        [JsonProperty("income")]
        public double Income { get; set; }
        [JsonProperty("expense")]
        public double Expense { get; set; }
        [JsonProperty("reports", NullValueHandling = NullValueHandling.Ignore)]
        public FileDetails[] Reports { get; set; }
        /// <summary>
        /// Typed as object, so each entry keeps whatever JSON shape it had.
        /// </summary>
        [JsonProperty("statements", NullValueHandling = NullValueHandling.Ignore)]
        public object[] Statements { get; set; }
        [JsonProperty("actual")]
        public bool Actual { get; set; }
        [JsonProperty("fromExternalSystem")]
        public bool FromExternalSystem { get; set; }
        [JsonProperty("cancellationReasonComment", NullValueHandling = NullValueHandling.Ignore)]
        public string CancellationReasonComment { get; set; }
        /// <summary>
        /// A string, not a DateTime, so no date parsing or DateConverter is applied.
        /// </summary>
        [JsonProperty("cancellationDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CancellationDate { get; set; }
    }
}
