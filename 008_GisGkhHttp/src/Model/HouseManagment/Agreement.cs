/*
 * Maps an agreement record to and from JSON with Json.NET. Every property ignores nulls, so an
 * unset field is left out when serializing, and a JSON null leaves the property untouched when
 * reading. Type, effective date and end date are typed strings, while timestamps, flags, number
 * and organization reference stay untyped objects whose runtime type depends on the incoming JSON.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    public class Agreement
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }
        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }
        [JsonProperty("agreementType", NullValueHandling = NullValueHandling.Ignore)]
        public string AgreementType { get; set; }
        [JsonProperty("number", NullValueHandling = NullValueHandling.Ignore)]
        public object Number { get; set; }
        /// <summary>
        /// Both dates are kept as raw strings with no parsing or format check, so malformed text
        /// passes through unchanged.
        /// </summary>
        [JsonProperty("effectiveDate", NullValueHandling = NullValueHandling.Ignore)]
        public string EffectiveDate { get; set; }
        [JsonProperty("endDate", NullValueHandling = NullValueHandling.Ignore)]
        public string EndDate { get; set; }
        [JsonProperty("organizationGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object OrganizationGuid { get; set; }
    }
}
