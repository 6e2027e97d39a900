/*
 * Maps a house record from the service's JSON, including its identifiers, type, management type,
 * counts, area and a nested Address. Types for the management type, the Oktmo entries and the time
 * zone come from the Accounts.AdditionalClasses namespace. Every property except Guid ignores
 * nulls. A null Guid is therefore still written as "guid": null, while any other null member is
 * dropped from the output.
 */
using System;
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Common.Address
{
    public class House
    {
        /// <summary>
        /// The only property here without NullValueHandling.Ignore, so serializing a house always
        /// emits the guid key, even as null.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootGuid { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionNumber { get; set; }

        /// <summary>
        /// Stored as long, unlike City's object-typed field of the same name, so a value beyond the
        /// Int32 range still reads correctly.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        /// <summary>
        /// Address can in turn hold a House, so one response can nest several levels. Serializing
        /// an object graph that contains the same instance twice in that chain would trip
        /// Json.NET's reference loop check.
        /// </summary>
        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
        public Address Address { get; set; }

        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseGuid { get; set; }

        [JsonProperty("houseUid", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseUid { get; set; }

        [JsonProperty("managementOrganizationGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ManagementOrganizationGuid { get; set; }

        [JsonProperty("houseType", NullValueHandling = NullValueHandling.Ignore)]
        public HouseType HouseType { get; set; }

        /// <summary>
        /// Kept as a string, so any text the service sends is accepted, not only a number.
        /// </summary>
        [JsonProperty("buildingYear", NullValueHandling = NullValueHandling.Ignore)]
        public string BuildingYear { get; set; }

        [JsonProperty("houseManagementType", NullValueHandling = NullValueHandling.Ignore)]
        public HouseManagementType HouseManagementType { get; set; }

        [JsonProperty("livingCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? LivingCount { get; set; }

        /// <summary>
        /// A missing key or a JSON null leaves the array null, while [] gives an empty array.
        /// Callers therefore need to handle both cases.
        /// </summary>
        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)]
        public OktmoBase2[] Oktmo { get; set; }

        /// <summary>
        /// Fully qualified with its namespace, which the using above already imports.
        /// </summary>
        [JsonProperty("olsonTZ", NullValueHandling = NullValueHandling.Ignore)]
        public GisGkhHttp.Model.Accounts.AdditionalClasses.OlsonTZ OlsonTZ { get; set; }

        [JsonProperty("blockedHouse", NullValueHandling = NullValueHandling.Ignore)]
        public bool? BlockedHouse { get; set; }

        [JsonProperty("houseOrder", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseOrder { get; set; }

        /// <summary>
        /// Nullable double, so an absent area stays null and is not read as 0.
        /// </summary>
        [JsonProperty("residentialSquare", NullValueHandling = NullValueHandling.Ignore)]
        public double? ResidentialSquare { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("rowIndex", NullValueHandling = NullValueHandling.Ignore)]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex", NullValueHandling = NullValueHandling.Ignore)]
        public object SheetIndex { get; set; }
    }
}
