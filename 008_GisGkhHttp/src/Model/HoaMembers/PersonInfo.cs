/*
 * Holds personal and identity-document data under the JSON keys shown. Only DocDate has a
 * converter.
 */
using System;
using System.Reflection;
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HoaMembers
{
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class PersonInfo
    {
        [JsonProperty("lastName")] public string LastName { get; set; }

        [JsonProperty("firstName")] public string FirstName { get; set; }

        [JsonProperty("middleName")] public string MiddleName { get; set; }

        [JsonProperty("snils")] public string Snils { get; set; }

        [JsonProperty("docType")] public DocType DocType { get; set; }

        [JsonProperty("docNumber")] public string DocNumber { get; set; }

        [JsonProperty("docSeries")] public string DocSeries { get; set; }

        [JsonProperty("docDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? DocDate { get; set; }

        /// <summary>
        /// Joins the last, first and middle names with single spaces and drops the middle part when
        /// it is null or empty, so "Last", "First", null gives "Last First". A null LastName
        /// becomes an empty piece, which leaves a leading space.
        /// </summary>
        public string FullName()
        {
            if (string.IsNullOrEmpty(MiddleName))
            {
                return LastName + " " + FirstName;
            }

            return LastName + " " + FirstName + " " + MiddleName;
        }
    }
}
