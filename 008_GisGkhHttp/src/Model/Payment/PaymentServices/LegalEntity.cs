/*
 * Holds the registry record of a legal entity as read from JSON: identifiers, registration
 * numbers, names, status and the data source. The JSON key for each property comes from its
 * JsonProperty attribute. Nested okopf data deserializes into its own type, while several fields
 * are left as untyped object.
 */
using Newtonsoft.Json;
using System;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.Payment.Enums;
using GisGkhHttp.Model.Org.AdditionalClasses;

namespace GisGkhHttp.Model.Payment.PaymentServices {

    public class LegalEntity {
        [JsonProperty("guid")] public string Guid { get; set; }

        [JsonProperty("rootEntityGuid")] public string RootEntityGuid { get; set; }

        [JsonProperty("status")] public string Status { get; set; }

        [JsonProperty("sourceType")] public string SourceType { get; set; }

        [JsonProperty("sourceName")] public string SourceName { get; set; }

        [JsonProperty("sourceDate")] public string SourceDate { get; set; }

        /// <summary>
        /// Non-nullable bool: an absent actual key leaves false, and a JSON null here makes
        /// Json.NET throw during deserialization rather than yield null.
        /// </summary>
        [JsonProperty("actual")] public bool Actual { get; set; }

        [JsonProperty("inn")] public string Inn { get; set; }

        [JsonProperty("ogrn")] public string Ogrn { get; set; }

        /// <summary>
        /// Declared as object, so the address arrives as a raw JSON token (a JObject, a string or
        /// null) and needs inspection at runtime before use.
        /// </summary>
        [JsonProperty("mainAddress")] public object MainAddress { get; set; }

        [JsonProperty("addressString")] public object AddressString { get; set; }

        [JsonProperty("registryOrganizationType")] public string RegistryOrganizationType { get; set; }

        [JsonProperty("stateRegistrationDate")] public string StateRegistrationDate { get; set; }

        [JsonProperty("okopf")] public Okopf Okopf { get; set; }

        [JsonProperty("opf")] public object Opf { get; set; }

        [JsonProperty("lastEditingDate")] public string LastEditingDate { get; set; }

        [JsonProperty("fullName")] public string FullName { get; set; }

        [JsonProperty("shortName")] public string ShortName { get; set; }

        [JsonProperty("commercialName")] public object CommercialName { get; set; }

        [JsonProperty("kpp")] public string Kpp { get; set; }

        [JsonProperty("activityEndMethodName")] public object ActivityEndMethodName { get; set; }

        [JsonProperty("activityEndMethodCode")] public object ActivityEndMethodCode { get; set; }

        [JsonProperty("activityEndDate")] public object ActivityEndDate { get; set; }

        /// <summary>
        /// Array of object, so each successor entry stays an untyped token; an empty JSON array
        /// gives a zero-length array, and a missing key leaves null.
        /// </summary>
        [JsonProperty("successors")] public object[] Successors { get; set; }
    }
}
