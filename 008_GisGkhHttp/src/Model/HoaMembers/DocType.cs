/*
 * Describes a document type record read from JSON by Newtonsoft.Json, with each property bound by
 * an explicit JsonProperty name. The two nullable dates are parsed by the project's own
 * DateConverter; all other fields keep the raw JSON values.
 */
using System;
using System.Reflection;

namespace GisGkhHttp.Model.HoaMembers
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class DocType
    {
        [Newtonsoft.Json.JsonProperty("guid")]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonProperty("code")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("actual")]
        public bool Actual { get; set; }

        /// <summary>
        /// Nullable and routed through CustomJson.DateConverter, so the converter decides how the
        /// text becomes a DateTime; when the property is absent from the JSON it stays null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lastUpdateDate")]
        [Newtonsoft.Json.JsonConverter(typeof(GisGkhHttp.CustomJson.DateConverter))]
        public DateTime? LastUpdateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("createDate")]
        [Newtonsoft.Json.JsonConverter(typeof(GisGkhHttp.CustomJson.DateConverter))]
        public DateTime? CreateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("identificationDocumentName")]
        public string IdentificationDocumentName { get; set; }

        [Newtonsoft.Json.JsonProperty("esiaCode")]
        public string EsiaCode { get; set; } // код типа документа из ЕСИА  

        [Newtonsoft.Json.JsonProperty("esiaName")]
        public string EsiaName { get; set; }

        /// <summary>
        /// Null when the JSON has no egrpCodes; an empty JSON array gives a zero-length array.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("egrpCodes")]
        public string[] EgrpCodes { get; set; }

    }
}
