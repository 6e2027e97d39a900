/*
 * Wraps the items array of a report search result as a list of AgreementReportData.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.Report
{
    public class AgreementReportSearchResult
    {
        [JsonProperty("items")]
        public List<AgreementReportData> Items { get; set; }
    }
}
