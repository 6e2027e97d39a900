/*
 * Defines how an organization's factual address deserializes, and the house record that this class
 * and AuthorityFactualAddress both reference. FactualAddress nests CityOrg, HouseOrg, RegionOrg
 * and StreetOrg. HouseOrg carries its own identifiers, status strings and an OktmoOrg. Every
 * property is bound by its JsonProperty name, so the attribute strings, not the C# names, must
 * match the server's keys.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    /// <summary>
    /// Mirrors AuthorityFactualAddress key for key. OrgDetails holds one of each, under
    /// factualAddress and authorityFactualAddress.
    /// </summary>
    public class FactualAddress
    {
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
    /// Both address classes use this type through their House property.
    /// </summary>
    public class HouseOrg
    {
        [JsonProperty("actual")]
        public bool Actual { get; set; }
        [JsonProperty("actualHouseGuid")]
        public string ActualHouseGuid { get; set; }
        [JsonProperty("additionalName")]
        public object AdditionalName { get; set; }
        [JsonProperty("aggregated")]
        public bool Aggregated { get; set; }
        [JsonProperty("aoGuid")]
        public string AoGuid { get; set; }
        [JsonProperty("buildingNumber")]
        public object BuildingNumber { get; set; }
        /// <summary>
        /// A missing childAddresses key leaves this null, while [] gives an empty array, so callers
        /// must check for both.
        /// </summary>
        [JsonProperty("childAddresses")]
        public object[] ChildAddresses { get; set; }
        [JsonProperty("code")]
        public object Code { get; set; }
        /// <summary>
        /// CreateDate and LastUpdateDate are declared as string, so this class performs no DateTime
        /// conversion and leaves any parsing to the caller.
        /// </summary>
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }
        [JsonProperty("doubles")]
        public object Doubles { get; set; }
        [JsonProperty("estStatus")]
        public string EstStatus { get; set; }
        [JsonProperty("fiasHouseGuid")]
        public string FiasHouseGuid { get; set; }
        /// <summary>
        /// This is typed object, while the enclosing address's FormattedAddress is a string.
        /// </summary>
        [JsonProperty("formattedAddress")]
        public object FormattedAddress { get; set; }
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("houseCondition")]
        public object HouseCondition { get; set; }
        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }
        [JsonProperty("houseNumber")]
        public string HouseNumber { get; set; }
        /// <summary>
        /// This is a bool, while CityOrg.IsAddedManually is object, so a JSON null here fails
        /// deserialization instead of being stored.
        /// </summary>
        [JsonProperty("isAddedManually")]
        public bool IsAddedManually { get; set; }
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }
        [JsonProperty("oktmo")]
        public OktmoOrg Oktmo { get; set; }
        [JsonProperty("onApproval")]
        public object OnApproval { get; set; }
        [JsonProperty("parentAggregatedGuid")]
        public object ParentAggregatedGuid { get; set; }
        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }
        [JsonProperty("propertyStateGuid")]
        public string PropertyStateGuid { get; set; }
        [JsonProperty("rootEntityGuid")]
        public object RootEntityGuid { get; set; }
        [JsonProperty("strStatus")]
        public string StrStatus { get; set; }
        [JsonProperty("structNumber")]
        public object StructNumber { get; set; }
    }
}
