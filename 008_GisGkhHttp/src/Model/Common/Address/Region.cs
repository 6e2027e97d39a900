/*
 * Describes one address record in JSON, with each camelCase key mapped to a property by a
 * Newtonsoft attribute and no logic of its own. Every property carries NullValueHandling.Ignore.
 * On writing, a null property is left out. On reading, a JSON null is skipped and the property
 * stays at its default null. Most fields are strings or nullable primitives, and a few are plain
 * object, which take whatever JSON shape arrives.
 */
using System;

namespace GisGkhHttp.Model.Common.Address
{
    /// <summary>
    /// Street uses the same set of keys, but several of its properties are typed object where these
    /// are string or bool?. A value that binds there may therefore fail to bind here.
    /// </summary>
    public class Region
    {
        [Newtonsoft.Json.JsonPropertyAttribute("guid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("rootGuid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RootGuid { get; set; }

        /// <summary>
        /// Typed object rather than a number. An integer arrives boxed as a long, a string arrives
        /// as a string, and a JSON object or array arrives as a JToken, so readers must check the
        /// runtime type before use.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("versionNumber", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }

        /// <summary>
        /// Nullable, so a missing key or JSON null leaves it null instead of 0, and an integer
        /// beyond the Int64 range fails deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("lastUpdateUnixTime", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Int64? LastUpdateUnixTime { get; set; }

        /// <summary>
        /// Held as a string, not a DateTime, so nothing in this class parses or checks its format.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("lastUpdateDate", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("createDate", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        /// <summary>
        /// The bool? flags here have three states: null means the key was absent or null, which is
        /// distinct from false.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("readOnly", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ReadOnly { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("active", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Active { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("aoGuid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AoGuid { get; set; }

        /// <summary>
        /// An int?, so an absent level reads as null rather than 0.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("aoLevel", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AoLevel { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("postalCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PostalCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("formalName", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FormalName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("offName", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OffName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("shortName", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ShortName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("parentGuid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ParentGuid { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("actual", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        /// <summary>
        /// The string-typed code fields from here to sextCode turn a JSON number into its text. A
        /// JSON object or array in any of them makes deserialization throw, and autoCode, typed
        /// object, is the only one that accepts any shape.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("regionCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RegionCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("autoCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object AutoCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("areaCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AreaCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("cityCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CityCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ctarCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CtarCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("placeCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PlaceCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("streetCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string StreetCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("extrCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ExtrCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("sextCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SextCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("rowIndex", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object RowIndex { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("sheetIndex", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object SheetIndex { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("code", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Code { get; set; }

    }
}
