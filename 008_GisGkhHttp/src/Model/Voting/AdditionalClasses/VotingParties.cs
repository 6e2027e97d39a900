/*
 * JSON shapes for voting parties, a natural person or a legal entity, where every key is omitted
 * when null. This Person is separate from RegistryPerson: it has no birth data and nests its
 * identity document as a Document object.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Voting.AdditionalClasses
{
    public class Person
    {
        [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)] public string LastName { get; set; }
        [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)] public string FirstName { get; set; }
        [JsonProperty("middleName", NullValueHandling = NullValueHandling.Ignore)] public string MiddleName { get; set; }
        [JsonProperty("snils", NullValueHandling = NullValueHandling.Ignore)] public string Snils { get; set; }
        /// <summary>
        /// When the document is null, the whole document object is left out.
        /// </summary>
        [JsonProperty("document", NullValueHandling = NullValueHandling.Ignore)] public Document Document { get; set; }
    }

    public class LegalEntity
    {
        /// <summary>
        /// A legal entity can be given by organization guid, full name or OGRN, and any of these
        /// that is null is dropped.
        /// </summary>
        [JsonProperty("organizationGuid", NullValueHandling = NullValueHandling.Ignore)] public string OrganizationGuid { get; set; }
        [JsonProperty("fullName", NullValueHandling = NullValueHandling.Ignore)] public string FullName { get; set; }
        [JsonProperty("ogrn", NullValueHandling = NullValueHandling.Ignore)] public string Ogrn { get; set; }
    }
}
