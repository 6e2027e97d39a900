/*
 * JSON shapes for address objects looked up in the FIAS address register. Area and street share
 * the same four fields and are keyed by aoGuid. House and number entries are keyed by houseGuid.
 * FiasNumber adds a formatted address to the fields of FiasHouse.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Fias
{
    public class FiasArea
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        /// <summary>
        /// aoGuid is a separate field from guid; both are read as plain strings.
        /// </summary>
        [JsonProperty("aoGuid")] public string AoGuid { get; set; }
        [JsonProperty("formalName")] public string FormalName { get; set; }
        [JsonProperty("shortName")] public string ShortName { get; set; }
    }

    public class FiasStreet
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("aoGuid")] public string AoGuid { get; set; }
        [JsonProperty("formalName")] public string FormalName { get; set; }
        [JsonProperty("shortName")] public string ShortName { get; set; }
    }

    public class FiasHouse
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("houseGuid")] public string HouseGuid { get; set; }
        [JsonProperty("houseNumber")] public string HouseNumber { get; set; }
    }

    public class FiasNumber
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("houseGuid")] public string HouseGuid { get; set; }
        [JsonProperty("houseNumber")] public string HouseNumber { get; set; }
        /// <summary>
        /// A ready address string as it arrives; nothing here builds it from the parts.
        /// </summary>
        [JsonProperty("formattedAddress")] public string FormattedAddress { get; set; }
    }
}
