/*
 * Maps the house-type reference entry that House.HouseType points to. It carries identifiers,
 * timestamps and a code, and every member ignores nulls both when reading and when writing. Unlike
 * City, the timestamp fields here are typed: a long for the Unix time and strings for the dates.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Common.Address
{
    public class HouseType
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootGuid { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        /// <summary>
        /// The string code is kept as sent, so leading zeros survive.
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Untyped pass-through keys, the same as on City and House.
        /// </summary>
        [JsonProperty("rowIndex", NullValueHandling = NullValueHandling.Ignore)]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex", NullValueHandling = NullValueHandling.Ignore)]
        public object SheetIndex { get; set; }
    }
}
