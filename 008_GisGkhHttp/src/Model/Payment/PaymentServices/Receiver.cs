/*
 * Describes the organisation that receives payment, as it appears in PaymentDoc.Receiver. Only
 * LegalEntity and PpaOrganization are strongly typed. Businessman and Subsidiary are object, so
 * when present they arrive as JObject and must be read by hand. Callers should expect any of these
 * four to be null.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class Receiver
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("businessman")]
        public object Businessman { get; set; }

        [JsonProperty("legalEntity")]
        public LegalEntity LegalEntity { get; set; }

        [JsonProperty("subsidiary")]
        public object Subsidiary { get; set; }

        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }

        [JsonProperty("ppaOrganization")]
        public PpaOrganization PpaOrganization { get; set; }
    }
}
