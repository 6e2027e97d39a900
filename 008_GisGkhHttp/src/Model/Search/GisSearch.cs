/*
 * Holds the JSON shapes of address search results, from region down to house, for Newtonsoft.Json
 * to fill by the property names given in each JsonProperty attribute. Every level carries a guid
 * and an aoGuid as plain strings, and nothing here parses or checks them. The classes share no
 * base type and do not reference each other, so any linking of a house to its street or region
 * happens outside them. House alone adds extra parsing rules and a lookup by FIAS code.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Linq;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Rso.Enums;

namespace GisSearch
{
    /// <summary>
    /// Region and Street expose their name as formalName, while Area, City, Settlement and
    /// PlanningStructureElement use offName, so code that shows names must pick the property per
    /// type.
    /// </summary>
    public class Region
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("aoGuid")] public string AoGuid { get; set; }
        [JsonProperty("regionCode")] public string RegionCode { get; set; }
        [JsonProperty("formalName")] public string FormalName { get; set; }
        [JsonProperty("shortName")] public string ShortName { get; set; }
    }

    /// <summary>
    /// Area is the only level besides Region that carries regionCode, and it adds its own code.
    /// </summary>
    public class Area
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("aoGuid")] public string AoGuid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("regionCode")] public string RegionCode { get; set; }
        [JsonProperty("offName")] public string OffName { get; set; }
        [JsonProperty("shortName")] public string ShortName { get; set; }
    }

    public class City
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("aoGuid")] public string AoGuid { get; set; }
        [JsonProperty("offName")] public string OffName { get; set; }
        [JsonProperty("shortName")] public string ShortName { get; set; }
    }

    /// <summary>
    /// Settlement and PlanningStructureElement have the same four fields as City but are separate
    /// types, so one cannot be assigned to another.
    /// </summary>
    public class Settlement
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("aoGuid")] public string AoGuid { get; set; }
        [JsonProperty("offName")] public string OffName { get; set; }
        [JsonProperty("shortName")] public string ShortName { get; set; }
    }

    public class PlanningStructureElement
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("aoGuid")] public string AoGuid { get; set; }
        [JsonProperty("offName")] public string OffName { get; set; }
        [JsonProperty("shortName")] public string ShortName { get; set; }
    }

    public class Street
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("aoGuid")] public string AoGuid { get; set; }
        [JsonProperty("formalName")] public string FormalName { get; set; }
        [JsonProperty("shortName")] public string ShortName { get; set; }
    }

    public class House
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("aoGuid")] public string AoGuid { get; set; }
        /// <summary>
        /// NullValueHandling.Ignore leaves Code out of serialized JSON when it is null, and skips a
        /// null token when reading.
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("houseGuid")] public string HouseGuid { get; set; }
        [JsonProperty("actualHouseGuid")] public string ActualHouseGuid { get; set; }
        /// <summary>
        /// May be null when the JSON omits the array, which ContainsFias treats as no match.
        /// </summary>
        [JsonProperty("fiasHouseCodes")] public string[] FiasHouseCodes { get; set; }
        [JsonProperty("houseNumber")] public string HouseNumber { get; set; }
        [JsonProperty("buildingNumber")] public string BuildingNumber { get; set; }
        [JsonProperty("structNumber")] public string StructNumber { get; set; }
        [JsonProperty("postalCode")] public string PostalCode { get; set; }
        [JsonProperty("formattedAddress")] public string FormattedAddress { get; set; }
        /// <summary>
        /// StringEnumConverter reads these statuses from enum member names rather than numbers, and
        /// the nullable type lets a missing or null value leave the property null.
        /// </summary>
        [JsonProperty("estStatus")] [JsonConverter(typeof(StringEnumConverter))] public EstStatus? EstStatus { get; set; }
        [JsonProperty("strStatus")] [JsonConverter(typeof(StringEnumConverter))] public StrStatus? StrStatus { get; set; }
        /// <summary>
        /// Filled from a nested JSON object rather than a string.
        /// </summary>
        [JsonProperty("oktmo")] public OktmoBase2 Oktmo { get; set; }
        /// <summary>
        /// True when the given FIAS code is the house's own, its actual code or one of its codes.
        /// </summary>
        public bool ContainsFias(string fias) => string.Equals(HouseGuid, fias, StringComparison.OrdinalIgnoreCase) || string.Equals(ActualHouseGuid, fias, StringComparison.OrdinalIgnoreCase) || (FiasHouseCodes?.Any(c => string.Equals(c, fias, StringComparison.OrdinalIgnoreCase)) ?? false);
    }
}
