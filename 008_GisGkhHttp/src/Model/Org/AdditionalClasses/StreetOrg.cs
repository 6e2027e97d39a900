/*
 * Maps the street part of a PostalAddress from JSON, with the same keys as RegionOrg. Oktmo,
 * ParentGuid, PostalCode and SubjectCity are typed differently, so copying values between the two
 * needs care. Code strings stay text, keeping any leading zeros.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    public class StreetOrg
    {
        /// <summary>
        /// Actual and AoLevel cannot hold null. A JSON null for either makes deserialization fail,
        /// while a missing key leaves false or 0.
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
        /// Oktmo is typed, so its nested object is read into OktmoOrg and, through Parent, into a
        /// chain of ParentOrg levels.
        /// </summary>
        [JsonProperty("oktmo")]
        public OktmoOrg Oktmo { get; set; }

        [JsonProperty("onApproval")]
        public object OnApproval { get; set; }

        /// <summary>
        /// ParentGuid and PostalCode are strings here but object in RegionOrg.
        /// </summary>
        [JsonProperty("parentGuid")]
        public string ParentGuid { get; set; }

        [JsonProperty("placeCode")]
        public string PlaceCode { get; set; }

        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }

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
        /// SubjectCity is object here, so it may come back as a bool, a null or any other token,
        /// unlike the bool? in RegionOrg.
        /// </summary>
        [JsonProperty("subjectCity")]
        public object SubjectCity { get; set; }

        [JsonProperty("updateDate")]
        public object UpdateDate { get; set; }
    }
}
