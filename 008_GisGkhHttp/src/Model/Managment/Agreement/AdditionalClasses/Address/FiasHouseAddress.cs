/*
 * A house address built from references into the FIAS address register, from region down to house,
 * plus the OKTMO code, the house number, two status values and a formatted string. Each level is
 * its own small class with a code and a guid. Any level left null is dropped from the JSON, so an
 * address can name only the levels it has. The estate and structure status enums come from
 * Rso.Enums and are written by member name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.Rso.Enums;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Address
{
    public class FiasHouseAddress
    {
        [JsonProperty("regionRef", NullValueHandling = NullValueHandling.Ignore)] public RegionRef RegionRef { get; set; }
        [JsonProperty("areaRef", NullValueHandling = NullValueHandling.Ignore)] public AreaRef AreaRef { get; set; }
        [JsonProperty("settlementRef", NullValueHandling = NullValueHandling.Ignore)] public SettlementRef SettlementRef { get; set; }
        [JsonProperty("cityRef", NullValueHandling = NullValueHandling.Ignore)] public CityRef CityRef { get; set; }
        [JsonProperty("streetRef", NullValueHandling = NullValueHandling.Ignore)] public StreetRef StreetRef { get; set; }
        [JsonProperty("houseRef", NullValueHandling = NullValueHandling.Ignore)] public HouseRef HouseRef { get; set; }
        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)] public Oktmo Oktmo { get; set; }
        [JsonProperty("houseNumber", NullValueHandling = NullValueHandling.Ignore)] public string HouseNumber { get; set; }
        /// <summary>
        /// Nullable, so leaving it unset drops the key rather than writing the enum's first member.
        /// </summary>
        [JsonProperty("estStatus", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public EstStatus? EstStatus { get; set; }
        [JsonProperty("strStatus", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public StrStatus? StrStatus { get; set; }
        /// <summary>
        /// Carried as given; nothing here derives it from the references.
        /// </summary>
        [JsonProperty("formattedAddress", NullValueHandling = NullValueHandling.Ignore)] public string FormattedAddress { get; set; }
    }

    /// <summary>
    /// The region, area, settlement, city, street, house and oktmo references share the same two
    /// fields. Inside a reference, code and guid are written even when null.
    /// </summary>
    public class RegionRef
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("guid")] public string Guid { get; set; }
    }

    public class AreaRef
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("guid")] public string Guid { get; set; }
    }

    public class SettlementRef
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("guid")] public string Guid { get; set; }
    }

    public class CityRef
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("guid")] public string Guid { get; set; }
    }

    public class StreetRef
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("guid")] public string Guid { get; set; }
    }

    public class HouseRef
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("guid")] public string Guid { get; set; }
    }

    public class Oktmo
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("guid")] public string Guid { get; set; }
    }
}
