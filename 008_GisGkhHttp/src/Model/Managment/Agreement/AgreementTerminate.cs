/*
 * Models a JSON object with a document guid, a termination reason and an action date. Termination
 * files and a license-request flag are included only when set.
 */
using System;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Managment.Agreement.AgreementTerminateJsonTypes;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement
{
    public class AgreementTerminate
    {
        [JsonProperty("documentGuid")]
        public string DocumentGuid { get; set; }
        /// <summary>
        /// Uses the TerminationReason from AgreementTerminateJsonTypes, which differs from the one
        /// AgreementRegulationNew uses.
        /// </summary>
        [JsonProperty("terminationReason")]
        public AgreementTerminateJsonTypes.TerminationReason TerminationReason { get; set; }
        [JsonProperty("actionDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? ActionDate { get; set; }
        /// <summary>
        /// Omitted from the JSON when null, as is LicenseRequest below.
        /// </summary>
        [JsonProperty("terminationDocument", NullValueHandling = NullValueHandling.Ignore)]
        public FileDetails[] TerminationDocument { get; set; }
        [JsonProperty("licenseRequest", NullValueHandling = NullValueHandling.Ignore)]
        public bool? LicenseRequest { get; set; }
    }
}
