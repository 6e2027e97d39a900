/*
 * Maps one JSON entry that carries an accidentObject value plus a guid, code, dates and an actual
 * flag. No property sets a null rule, so nulls follow the serializer settings.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    public class NsiAccidentObject
    {
        [JsonProperty("classType")]
        public string ClassType { get; set; }
                             
        [JsonProperty("guid")]
        public string Guid { get; set; }
                             
        [JsonProperty("code")]
        public string Code { get; set; }
                             
        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }
                             
        /// <summary>
        /// A plain bool: a missing key leaves it false, and a JSON null here makes deserialization
        /// throw, since null cannot be stored in it.
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }
                             
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }
                             
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("accidentObject")]
        public string AccidentObject { get; set; }
    }
}
