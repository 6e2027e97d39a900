/*
 * JSON shapes of acts under a work agreement, read and written with Newtonsoft.Json. ActItem is
 * one act as the service returns it, and ActItems wraps a list of them under "items". ActItemAdd
 * is the smaller body used to add an act, with no guid, version or agreement fields. Both act
 * types pass their date through DateConverter.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.AgreementWork;

namespace GisGkhHttp.Model.AgreementWork.Act
{
    public class ActItem
    {
        /// <summary>
        /// Left out of the JSON when null, so an act with no guid serializes with no "guid" key.
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("number")] public string Number { get; set; }
        [JsonProperty("date")] [JsonConverter(typeof(DateConverter))] public DateTime? Date { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("versionInfoDTO")] public VersionInfoDTO VersionInfoDTO { get; set; }
        [JsonProperty("workAgreementGuid")] public string WorkAgreementGuid { get; set; }
        [JsonProperty("workAgreementNumber")] public string WorkAgreementNumber { get; set; }
        /// <summary>
        /// Kept as a plain string, unlike Date, so no DateConverter applies to it.
        /// </summary>
        [JsonProperty("workAgreementSignDate")] public string WorkAgreementSignDate { get; set; }
        [JsonProperty("attachmentList")] public AttachmentList[] AttachmentList { get; set; }
    }

    public class ActItemAdd
    {
        [JsonProperty("number")] public string Number { get; set; }
        [JsonProperty("date")] [JsonConverter(typeof(DateConverter))] public DateTime? Date { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("attachmentList")] public AttachmentList[] AttachmentList { get; set; }
    }

    public class ActItems
    {
        [JsonProperty("items")] public ActItem[] Items { get; set; }
    }
}
