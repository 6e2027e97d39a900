/*
 * Maps a city entry inside an address, as it appears in the service's JSON. It holds identifier
 * strings, names, a level, an actual flag and a long run of code fields. Many of those members are
 * typed as object, so Json.NET stores whatever it builds for each token, such as a string, a boxed
 * number or a JObject. Callers have to inspect the runtime type before they use one. Every
 * property has NullValueHandling.Ignore, so null members are omitted when writing. A JSON null or
 * a missing key on reading both leave the property null.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Common.Address
{
    public class City
    {
        /// <summary>
        /// Guid, AoGuid and ParentGuid come from three separate keys. The class only copies them
        /// and never compares or links them.
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Typed as object here, unlike the string RootGuid on House and HouseType, so the same key
        /// can come back as a different runtime type depending on the class.
        /// </summary>
        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public Object RootGuid { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }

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

        [JsonProperty("aoGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string AoGuid { get; set; }

        /// <summary>
        /// The only numeric member of the class. A JSON number outside the Int32 range makes
        /// deserialization fail instead of leaving the property null.
        /// </summary>
        [JsonProperty("aoLevel", NullValueHandling = NullValueHandling.Ignore)]
        public int? AoLevel { get; set; }

        [JsonProperty("postalCode", NullValueHandling = NullValueHandling.Ignore)]
        public object PostalCode { get; set; }

        [JsonProperty("formalName", NullValueHandling = NullValueHandling.Ignore)]
        public string FormalName { get; set; }

        [JsonProperty("offName", NullValueHandling = NullValueHandling.Ignore)]
        public string OffName { get; set; }

        [JsonProperty("shortName", NullValueHandling = NullValueHandling.Ignore)]
        public string ShortName { get; set; }

        [JsonProperty("parentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ParentGuid { get; set; }

        /// <summary>
        /// Null means the key was absent or null, which is distinct from false.
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        /// <summary>
        /// RegionCode and Code are strings, so code values that begin with zeros keep them. The
        /// remaining code fields are object and keep whatever type Json.NET produced.
        /// </summary>
        [JsonProperty("regionCode", NullValueHandling = NullValueHandling.Ignore)]
        public string RegionCode { get; set; }

        [JsonProperty("autoCode", NullValueHandling = NullValueHandling.Ignore)]
        public object AutoCode { get; set; }

        [JsonProperty("areaCode", NullValueHandling = NullValueHandling.Ignore)]
        public object AreaCode { get; set; }

        [JsonProperty("cityCode", NullValueHandling = NullValueHandling.Ignore)]
        public object CityCode { get; set; }

        [JsonProperty("ctarCode", NullValueHandling = NullValueHandling.Ignore)]
        public object CtarCode { get; set; }

        [JsonProperty("placeCode", NullValueHandling = NullValueHandling.Ignore)]
        public object PlaceCode { get; set; }

        [JsonProperty("streetCode", NullValueHandling = NullValueHandling.Ignore)]
        public object StreetCode { get; set; }

        [JsonProperty("extrCode", NullValueHandling = NullValueHandling.Ignore)]
        public object ExtrCode { get; set; }

        [JsonProperty("sextCode", NullValueHandling = NullValueHandling.Ignore)]
        public object SextCode { get; set; }

        /// <summary>
        /// RowIndex and SheetIndex are the same pair of untyped keys that House and HouseType
        /// carry, passed through as-is.
        /// </summary>
        [JsonProperty("rowIndex", NullValueHandling = NullValueHandling.Ignore)]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex", NullValueHandling = NullValueHandling.Ignore)]
        public object SheetIndex { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }
    }
}
