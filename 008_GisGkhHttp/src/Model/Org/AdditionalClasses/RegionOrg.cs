/*
 * Maps one address-object record from JSON onto properties. StreetOrg carries the same keys but
 * types several of them differently, so values from one do not always fit the other. The many code
 * strings are kept as received, with no parsing, so any leading zeros survive.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    public class RegionOrg
    {
        /// <summary>
        /// Actual and AoLevel are non-nullable, so a JSON null for either makes deserialization
        /// fail. A missing key leaves false or 0.
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("aoGuid")]
        public string AoGuid { get; set; }

        [JsonProperty("aoLevel")]
        public int AoLevel { get; set; }

        [JsonProperty("areaCode")]
        public string AreaCode { get; set; }

        [JsonProperty("autoCode")]
        public string AutoCode { get; set; }

        [JsonProperty("cityCode")]
        public string CityCode { get; set; }

        /// <summary>
        /// Code, CreateDate, LastUpdateDate and UpdateDate are object-typed and hold whatever token
        /// arrives, so readers must check the runtime type.
        /// </summary>
        [JsonProperty("code")]
        public object Code { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("ctarCode")]
        public string CtarCode { get; set; }

        [JsonProperty("extrCode")]
        public string ExtrCode { get; set; }

        [JsonProperty("fiasAddrobjGuid")]
        public object FiasAddrobjGuid { get; set; }

        [JsonProperty("formalName")]
        public string FormalName { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("isAddedManually")]
        public object IsAddedManually { get; set; }

        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        [JsonProperty("offName")]
        public string OffName { get; set; }

        /// <summary>
        /// Oktmo is object here but OktmoOrg in StreetOrg, so a nested object lands here as a raw
        /// JObject.
        /// </summary>
        [JsonProperty("oktmo")]
        public object Oktmo { get; set; }

        [JsonProperty("onApproval")]
        public object OnApproval { get; set; }

        [JsonProperty("parentGuid")]
        public object ParentGuid { get; set; }

        [JsonProperty("placeCode")]
        public string PlaceCode { get; set; }

        [JsonProperty("postalCode")]
        public object PostalCode { get; set; }

        [JsonProperty("regionCode")]
        public string RegionCode { get; set; }

        [JsonProperty("rootEntityGuid")]
        public object RootEntityGuid { get; set; }

        [JsonProperty("sextCode")]
        public string SextCode { get; set; }

        [JsonProperty("shortName")]
        public string ShortName { get; set; }

        [JsonProperty("streetCode")]
        public string StreetCode { get; set; }

        /// <summary>
        /// SubjectCity is a nullable bool here, while StreetOrg types it as object.
        /// </summary>
        [JsonProperty("subjectCity")]
        public bool? SubjectCity { get; set; }

        [JsonProperty("updateDate")]
        public object UpdateDate { get; set; }
    }
}
