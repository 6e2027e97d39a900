/*
 * Maps an address record from JSON onto properties with the same keys as Region, each marked
 * NullValueHandling.Ignore, so nulls are dropped when writing and skipped when reading. Unlike
 * Region, the dates, Active, PostalCode and the code fields from areaCode to sextCode are typed
 * object. These bind to any JSON shape without a conversion error, so callers get boxed primitives
 * or JTokens that must be type-checked. Guid, the names, ParentGuid, RegionCode and Code stay
 * strings.
 */
using System;

namespace GisGkhHttp.Model.Common.Address
{
    /// <summary>
    /// Shares no base type with Region, so code that handles both must copy the overlapping
    /// properties by hand.
    /// </summary>
    public class Street
    {
        [Newtonsoft.Json.JsonPropertyAttribute("guid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("rootGuid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RootGuid { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("versionNumber", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }

        /// <summary>
        /// Nullable long, so an absent value stays null; this is the only timestamp here with a
        /// numeric type, since the two date fields are object.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("lastUpdateUnixTime", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Int64? LastUpdateUnixTime { get; set; }

        /// <summary>
        /// Typed object, so a date string may come back as a string or, depending on the
        /// serializer's date parsing settings, as a DateTime; callers should test the runtime type.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("lastUpdateDate", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("createDate", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("readOnly", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ReadOnly { get; set; }

        /// <summary>
        /// ReadOnly and Actual are bool?, but this flag is object, so a JSON true arrives as a
        /// boxed bool and must be cast before use.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("active", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object Active { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("aoGuid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AoGuid { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("aoLevel", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AoLevel { get; set; }

        /// <summary>
        /// Typed object here where Region uses string, so a numeric postal code arrives as a boxed
        /// long rather than as text.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("postalCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object PostalCode { get; set; }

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
        /// RegionCode stays a string, so it compares directly with Region.RegionCode, whereas the
        /// object-typed codes below need a type check or ToString first.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("regionCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RegionCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("autoCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object AutoCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("areaCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object AreaCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("cityCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object CityCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ctarCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object CtarCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("placeCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object PlaceCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("streetCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object StreetCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("extrCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object ExtrCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("sextCode", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object SextCode { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("rowIndex", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object RowIndex { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("sheetIndex", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object SheetIndex { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("code", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Code { get; set; }
    }
}
