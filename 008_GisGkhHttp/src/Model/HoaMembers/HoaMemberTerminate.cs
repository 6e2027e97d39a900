/*
 * Holds the termination form data, and every key is written even when null because no null
 * handling is set. TerminationReason is a non-nullable enum written by name through
 * StringEnumConverter, so an unset one goes out as the enum's zero value. HasAttachments and
 * HasOwnership go out as false when unset.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.HoaMembers.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.HoaMembers
{
    /// <summary>
    /// Данные формы прекращения участия в ТСЖ/ЖСК
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class HoaMemberTerminate
    {
        [JsonProperty("terminationDate")] [JsonConverter(typeof(DateConverter))]
        public DateTime? TerminationDate { get; set; }

        /// <summary>
        /// Typed string to object, so its values are written as given, with no DateConverter
        /// applied even if they hold dates.
        /// </summary>
        [JsonProperty("ownershipTerminationDateMap")]
        public Dictionary<string, object> OwnershipTerminationDateMap { get; set; }

        [JsonProperty("hoaMemberGuid")] public string HoaMemberGuid { get; set; }

        [JsonProperty("version")] public int? Version { get; set; }

        [JsonProperty("terminationApplicationAttachmentGuidSet")]
        public List<string> TerminationApplicationAttachmentGuidSet { get; set; }

        [JsonProperty("hasAttachments")] public bool HasAttachments { get; set; }

        [JsonProperty("hasOwnership")] public bool HasOwnership { get; set; }

        [JsonProperty("terminationReason")] [JsonConverter(typeof(StringEnumConverter))]
        public TerminationReason TerminationReason { get; set; }

        [JsonProperty("adoptionDate")] [JsonConverter(typeof(DateConverter))]
        public DateTime? AdoptionDate { get; set; }
    }
}
