/*
 * Holds the Newtonsoft.Json deserialization targets for an organization's authority factual
 * address, along with the city record that both address classes share. Each camelCase key binds to
 * a property through its JsonProperty attribute, so changing an attribute string breaks the
 * mapping but renaming the C# property does not. The city, house, region and street nodes bind to
 * their own typed classes. Keys with no fixed shape are kept as object.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    /// <summary>
    /// Has the same keys and property types as FactualAddress, but the two are separate types, so a
    /// change to one does not carry over to the other.
    /// </summary>
    public class AuthorityFactualAddress
    {
        /// <summary>
        /// Properties typed object take whatever token the server sends, or null, with no shape
        /// checking.
        /// </summary>
        [JsonProperty("additionalInfo")]
        public object AdditionalInfo { get; set; }
        [JsonProperty("area")]
        public object Area { get; set; }
        [JsonProperty("city")]
        public CityOrg City { get; set; }
        [JsonProperty("formattedAddress")]
        public string FormattedAddress { get; set; }
        [JsonProperty("house")]
        public HouseOrg House { get; set; }
        [JsonProperty("region")]
        public RegionOrg Region { get; set; }
        [JsonProperty("settlement")]
        public object Settlement { get; set; }
        [JsonProperty("street")]
        public StreetOrg Street { get; set; }
    }

    /// <summary>
    /// FactualAddress also uses this type through its City property, so any change here affects
    /// both address classes.
    /// </summary>
    public class CityOrg
    {
        /// <summary>
        /// Actual and AoLevel are value types, so they read as false and 0 when the key is missing.
        /// A JSON null for either one makes Newtonsoft raise a serialization error instead of
        /// storing a value.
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
        [JsonProperty("oktmo")]
        public OktmoOrg Oktmo { get; set; }
        [JsonProperty("onApproval")]
        public object OnApproval { get; set; }
        [JsonProperty("parentGuid")]
        public string ParentGuid { get; set; }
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
        [JsonProperty("subjectCity")]
        public object SubjectCity { get; set; }
        [JsonProperty("updateDate")]
        public object UpdateDate { get; set; }
    }
}
