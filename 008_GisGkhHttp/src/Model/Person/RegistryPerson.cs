/*
 * Newtonsoft.Json shapes of a person record and of the identification document type it points to.
 * The name fields carry no null handling of their own, so under Json.NET's default settings they
 * are written even when null. Every other field is left out of the JSON while null. Both dates are
 * read and written through DateConverter rather than Json.NET's own date handling.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;

namespace GisGkhHttp.Model.Person
{
    public class RegistryPerson
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("firstName")] public string FirstName { get; set; }
        [JsonProperty("lastName")] public string LastName { get; set; }
        [JsonProperty("middleName")] public string MiddleName { get; set; }
        [JsonProperty("male", NullValueHandling = NullValueHandling.Ignore)] public bool? Male { get; set; }
        [JsonProperty("birthDate", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? BirthDate { get; set; }
        [JsonProperty("birthPlace", NullValueHandling = NullValueHandling.Ignore)] public string BirthPlace { get; set; }
        [JsonProperty("snils", NullValueHandling = NullValueHandling.Ignore)] public string Snils { get; set; }
        /// <summary>
        /// This reference object is dropped as a whole when null, but once it is set its guid and
        /// code are always written.
        /// </summary>
        [JsonProperty("identificationDocumentType", NullValueHandling = NullValueHandling.Ignore)] public IdentificationDocumentType IdentificationDocumentType { get; set; }
        [JsonProperty("identificationDocumentSeries", NullValueHandling = NullValueHandling.Ignore)] public string IdentificationDocumentSeries { get; set; }
        [JsonProperty("identificationDocumentNumber", NullValueHandling = NullValueHandling.Ignore)] public string IdentificationDocumentNumber { get; set; }
        [JsonProperty("identificationDocumentIssueDate", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? IdentificationDocumentIssueDate { get; set; }
    }

    public class IdentificationDocumentType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
    }
}
