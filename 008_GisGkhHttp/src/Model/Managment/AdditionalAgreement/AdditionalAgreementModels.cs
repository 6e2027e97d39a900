/*
 * Bodies for additional agreements to a management agreement: the stored agreement as read, one to
 * create, and one to remove. The data, creation and removal bodies each carry lastUpdate as a
 * long. Creation also names the parent agreement and its attachments.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Common;

namespace GisGkhHttp.Model.Managment.AdditionalAgreement
{
    public class AdditionalAgreementInfo
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("agreementGuid")] public string AgreementGuid { get; set; }
        [JsonProperty("number")] public string Number { get; set; }
        [JsonProperty("signDate")] [JsonConverter(typeof(DateConverter))] public DateTime? SignDate { get; set; }
    }

    /// <summary>
    /// Adds lastUpdate and attachments to the info fields by inheritance.
    /// </summary>
    public class AdditionalAgreementData : AdditionalAgreementInfo
    {
        [JsonProperty("lastUpdate")] public long LastUpdate { get; set; }
        [JsonProperty("attachmentList")] public FileDetails[] AttachmentList { get; set; }
    }

    public class AdditionalAgreementNew
    {
        [JsonProperty("agreementGuid")] public string AgreementGuid { get; set; }
        [JsonProperty("number")] public string Number { get; set; }
        /// <summary>
        /// A plain bool, always written, and false when unset.
        /// </summary>
        [JsonProperty("numberCanChange")] public bool NumberCanChange { get; set; }
        [JsonProperty("signDate")] [JsonConverter(typeof(DateConverter))] public DateTime? SignDate { get; set; }
        [JsonProperty("lastUpdate")] public long LastUpdate { get; set; }
        [JsonProperty("attachmentList")] public FileDetails[] AttachmentList { get; set; }
    }

    public class AdditionalAgreementRemoval
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        /// <summary>
        /// Sent alongside the guid. As a long it is written as 0 when not set.
        /// </summary>
        [JsonProperty("lastUpdate")] public long LastUpdate { get; set; }
    }
}
