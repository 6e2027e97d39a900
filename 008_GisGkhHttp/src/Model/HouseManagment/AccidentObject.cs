/*
 * Holds the JSON shape of the accident object that UnplannedWork nests under its accidentObject
 * key. Only Guid is typed as a string; the other fields are untyped objects that hold whatever
 * Json.NET produces for them.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    public class AccidentObject
    {
        /// <summary>
        /// Unlike the other fields, a null Guid is still written out as an explicit JSON null.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public object Code { get; set; }
        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootEntityGuid { get; set; }
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public object Actual { get; set; }
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }
        /// <summary>
        /// The trailing 1 is there because C# forbids a member that shares its enclosing type's
        /// name; the JSON key stays accidentObject.
        /// </summary>
        [JsonProperty("accidentObject", NullValueHandling = NullValueHandling.Ignore)]
        public object AccidentObject1 { get; set; }
    }
}
