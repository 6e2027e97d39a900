/*
 * Defines the JSON for importing a porch and for reading a porch record back. PorchImport wraps
 * one PorchNew under the "porch" key. PorchResult keeps the record's guid, version fields and
 * porch number.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Houses.Porches
{
    /// <summary>
    /// None of these properties set NullValueHandling, so each one left null is written as an
    /// explicit JSON null.
    /// </summary>
    public class PorchNew
    {
        [JsonProperty("house")]
        public House House { get; set; }

        [JsonProperty("porchNumber")]
        public string PorchNumber { get; set; }

        /// <summary>
        /// Nullable, so an unset floor count is written as "floorCount": null rather than 0.
        /// </summary>
        [JsonProperty("floorCount")]
        public int? FloorCount { get; set; }

        [JsonProperty("buildYear")]
        public int? BuildYear { get; set; }

        [JsonProperty("fiasHouseCode")]
        public Object FiasHouseCode { get; set; }

        /// <summary>
        /// Left null for a porch with no guid, which is written as "guid": null.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("confirmedBySupplier")]
        public bool? ConfirmedBySupplier { get; set; }
    }

    /// <summary>
    /// Nests the porch under the "porch" key.
    /// </summary>
    public class PorchImport
    {
        [JsonProperty("porch")]
        public PorchNew Porch { get; set; }
    }

    /// <summary>
    /// Only guid, lastUpdateDate and porchNumber are typed as strings, and the rest keep raw JSON
    /// values.
    /// </summary>
    public class PorchResult
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public Object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public Object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public Object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public Object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public Object ReadOnly { get; set; }

        [JsonProperty("active")]
        public Object Active { get; set; }

        [JsonProperty("porchNumber")]
        public string PorchNumber { get; set; }

        [JsonProperty("houseGuid")]
        public Object HouseGuid { get; set; }
    }
}
