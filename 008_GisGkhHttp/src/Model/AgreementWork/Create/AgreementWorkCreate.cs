/*
 * Request body for creating a work agreement, serialized by Newtonsoft.Json under the names given
 * in JsonProperty. The edit body derives from it and adds a guid. Both dates pass through
 * DateConverter. The executor type is written as the enum member's name rather than its number.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.AgreementWork;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.AgreementWork.Create
{
    public class AgreementWorkCreate
    {
        [JsonProperty("number")] public string Number { get; set; }
        [JsonProperty("effectiveDate")] [JsonConverter(typeof(DateConverter))] public DateTime? EffectiveDate { get; set; }
        [JsonProperty("endDate")] [JsonConverter(typeof(DateConverter))] public DateTime? EndDate { get; set; }
        [JsonProperty("subjectOfContract")] public string SubjectOfContract { get; set; }
        [JsonProperty("agreementStatus")] public string AgreementStatus { get; set; }
        /// <summary>
        /// A plain bool with no null handling, so it is always written, as false when unset.
        /// </summary>
        [JsonProperty("actual")] public bool Actual { get; set; }
        /// <summary>
        /// StringEnumConverter writes the member name of WorkLesseeType, not its integer value.
        /// </summary>
        [JsonProperty("executorType")] [JsonConverter(typeof(StringEnumConverter))] public WorkLesseeType ExecutorType { get; set; }
        [JsonProperty("executorGuid")] public string ExecutorGuid { get; set; }
        [JsonProperty("executorRootGuid")] public string ExecutorRootGuid { get; set; }
        [JsonProperty("customerGuid")] public string CustomerGuid { get; set; }
        [JsonProperty("customerRootGuid")] public string CustomerRootGuid { get; set; }
        /// <summary>
        /// Also a plain bool, so it is sent as false unless set.
        /// </summary>
        [JsonProperty("userAcceptNonUnique")] public bool UserAcceptNonUnique { get; set; }
        [JsonProperty("versionInfoDTO")] public VersionInfoDTO VersionInfoDTO { get; set; }
        [JsonProperty("attachmentList")] public AttachmentList[] AttachmentList { get; set; }
        /// <summary>
        /// Typed as object, so its items are serialized as whatever objects are placed in it.
        /// </summary>
        [JsonProperty("confirmationDocumentList")] public object[] ConfirmationDocumentList { get; set; }
    }
}
