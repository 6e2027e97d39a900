/*
 * Models a house search over JSON. PublicHouseSearchRequest is built from a VoteAddAddress by
 * copying region, city, street and house number into new Region, City and Street objects.
 * PublicHouseSearchResult returns an array of PublicHouseElement records, whose address levels,
 * house type, condition, energy efficiency and management type are each a guid/code pair. Pairs
 * typed object accept any JSON value, while string-typed pairs expect strings or null. No key here
 * sets NullValueHandling, so null handling follows the serializer settings.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Voting.Search
{
    /// <summary>
    /// Address-level reference as guid and code strings. Area, City, Settlement, Street, House and
    /// HouseType repeat this shape as separate types.
    /// </summary>
    public class Region
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    public class Area
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    public class City
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Guid and code are typed object, so a string, a number or a nested value is kept as read.
    /// AdditionalTerritory, AdditionalTerStreet, HouseCondition, HouseEnergyEfficiency and
    /// HouseManagementType share this shape.
    /// </summary>
    public class Ctar
    {
        [JsonProperty("guid")]
        public object Guid { get; set; }

        [JsonProperty("code")]
        public object Code { get; set; }
    }

    public class AdditionalTerritory
    {
        [JsonProperty("guid")]
        public object Guid { get; set; }

        [JsonProperty("code")]
        public object Code { get; set; }
    }

    public class AdditionalTerStreet
    {
        [JsonProperty("guid")]
        public object Guid { get; set; }

        [JsonProperty("code")]
        public object Code { get; set; }
    }

    public class Settlement
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    public class Street
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Shares its name with the fuller House in GisGkhHttp.Model.Voting.AdditionalClasses; here it
    /// is only a guid/code pair.
    /// </summary>
    public class House
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    public class HouseType
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    public class HouseCondition
    {
        [JsonProperty("guid")]
        public object Guid { get; set; }

        [JsonProperty("code")]
        public object Code { get; set; }
    }

    public class HouseEnergyEfficiency
    {
        [JsonProperty("guid")]
        public object Guid { get; set; }

        [JsonProperty("code")]
        public object Code { get; set; }
    }

    public class HouseManagementType
    {
        [JsonProperty("guid")]
        public object Guid { get; set; }

        [JsonProperty("code")]
        public object Code { get; set; }
    }

    /// <summary>
    /// One house in a search result. Only the guid, dates and formatted address are typed string;
    /// most descriptive values, such as areas, years and cadastre number, are object, so their JSON
    /// form passes through unconverted.
    /// </summary>
    public class PublicHouseElement
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        /// <summary>
        /// Typed object here, unlike the long? in the other House model, so the raw JSON number is
        /// kept as Json.NET reads it.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("formattedAddress")]
        public string FormattedAddress { get; set; }

        [JsonProperty("region")]
        public Region Region { get; set; }

        [JsonProperty("area")]
        public Area Area { get; set; }

        [JsonProperty("city")]
        public City City { get; set; }

        [JsonProperty("ctar")]
        public Ctar Ctar { get; set; }

        [JsonProperty("additionalTerritory")]
        public AdditionalTerritory AdditionalTerritory { get; set; }

        [JsonProperty("additionalTerStreet")]
        public AdditionalTerStreet AdditionalTerStreet { get; set; }

        [JsonProperty("settlement")]
        public Settlement Settlement { get; set; }

        [JsonProperty("street")]
        public Street Street { get; set; }

        [JsonProperty("house")]
        public House House { get; set; }

        [JsonProperty("oktmo")]
        public OktmoBase2 Oktmo { get; set; }

        [JsonProperty("houseType")]
        public HouseType HouseType { get; set; }

        [JsonProperty("cadastreNumber")]
        public object CadastreNumber { get; set; }

        [JsonProperty("buildingYear")]
        public object BuildingYear { get; set; }

        [JsonProperty("operationYear")]
        public object OperationYear { get; set; }

        [JsonProperty("houseCondition")]
        public HouseCondition HouseCondition { get; set; }

        [JsonProperty("deterioration")]
        public object Deterioration { get; set; }

        [JsonProperty("lastOverhaulYear")]
        public object LastOverhaulYear { get; set; }

        [JsonProperty("planType")]
        public object PlanType { get; set; }

        [JsonProperty("planSeries")]
        public object PlanSeries { get; set; }

        [JsonProperty("totalSquare")]
        public object TotalSquare { get; set; }

        [JsonProperty("residentialSquare")]
        public object ResidentialSquare { get; set; }

        [JsonProperty("intWallMaterialList")]
        public object IntWallMaterialList { get; set; }

        [JsonProperty("houseEnergyEfficiency")]
        public HouseEnergyEfficiency HouseEnergyEfficiency { get; set; }

        [JsonProperty("energyInspectionDate")]
        public object EnergyInspectionDate { get; set; }

        [JsonProperty("houseManagementType")]
        public HouseManagementType HouseManagementType { get; set; }

        [JsonProperty("managementOrganizationGuid")]
        public object ManagementOrganizationGuid { get; set; }
    }

    /// <summary>
    /// Search response. HouseList is null when the key is absent and empty when the service sends
    /// [].
    /// </summary>
    public class PublicHouseSearchResult
    {
        [JsonProperty("responseTimestamp")]
        public object ResponseTimestamp { get; set; }

        [JsonProperty("sourceType")]
        public object SourceType { get; set; }

        [JsonProperty("houseList")]
        public PublicHouseElement[] HouseList { get; set; }
    }

    /// <summary>
    /// Address part of the request. The constructor fills all four members from a VoteAddAddress,
    /// though HouseNumber may still be null.
    /// </summary>
    public class Address
    {
        [JsonProperty("region")]
        public Region Region { get; set; }

        [JsonProperty("city")]
        public City City { get; set; }

        [JsonProperty("street")]
        public Street Street { get; set; }

        [JsonProperty("houseNumber")]
        public string HouseNumber { get; set; }
    }

    public class PublicHouseSearchRequest
    {
        /// <summary>
        /// The constructor leaves this null and HouseTypeCode likewise, so both stay unset unless
        /// the caller assigns them afterwards.
        /// </summary>
        [JsonProperty("returnedFields")]
        public string[] ReturnedFields { get; set; }

        [JsonProperty("houseTypeCode")]
        public string HouseTypeCode { get; set; }

        [JsonProperty("address")]
        public Address Address { get; set; }

        /// <summary>
        /// Requires chain and its City, Region and Street to be non-null, or the member access
        /// throws NullReferenceException. Each level's Code and Guid is copied into a new object,
        /// so later changes to chain's VoteAddArea instances do not reach the request. Example:
        /// chain.City {Code "c1", Guid "g1"} with HouseNumber "5" gives Address.City {Code "c1",
        /// Guid "g1"} and HouseNumber "5". chain.House, FormattedAddress, BuildingNumber and
        /// StructNumber are not copied.
        /// </summary>
        public PublicHouseSearchRequest(GisGkhHttp.Model.Votes.Add.VoteAddAddress chain)
        {
            this.Address = new Address() {
                City = new City() { Code = chain.City.Code, Guid = chain.City.Guid },
                HouseNumber = chain.HouseNumber,
                Region = new Region() { Code = chain.Region.Code, Guid = chain.Region.Guid },
                Street = new Street() { Code = chain.Street.Code, Guid = chain.Street.Guid }
            };
        }
    }

}
