/*
 * Defines JSON shapes for a metering device search and for device type, region and city entries.
 * DeviceCustomSearchRequest is built from a house search request: it fixes the status and owner
 * filters and copies the house's region, city and street codes and its single FIAS house code into
 * an AddressFias block. DeviceType, Region and City only carry properties. Every one of those
 * properties uses NullValueHandling.Ignore, so nulls are left out when writing and a JSON null
 * leaves the property at its default when reading.
 */
using System.Linq;
using Newtonsoft.Json;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Device.Enums;
using GisGkhHttp.Model.Device.DeviceCustomSearchRequestJsonTypes;

namespace GisGkhHttp.Model.Device
{
    /// <summary>
    /// None of these properties sets NullValueHandling, so a null filter is written as JSON null.
    /// The class has no parameterless constructor, so every instance in code comes from a house
    /// request.
    /// </summary>
    public class DeviceCustomSearchRequest
    {
        /// <summary>
        /// Статус прибора учета: ACTUAL - Действующий, ARCHIVE - Архивный
        /// </summary>
        [JsonProperty("deviceStatus")]
        public string DeviceStatus { get; set; }
        /// <summary>
        /// Принадлежность прибора учета: CURRENT_ORGANIZATION - Данной организации/Данному потребителю, OTHER_ORGANIZATION - Другой организации, APARTMENTS_OWNER - Собственникам/Нанимателям помещений
        /// </summary>
        [JsonProperty("deviceOwners")]
        public string[] DeviceOwners { get; set; }
        /// <summary>
        /// Адрес объекта в ФИАС.
        /// </summary>
        [JsonProperty("addressFias")]
        public AddressFias AddressFias { get; set; }

        /// <summary>
        /// chain must not be null. Its FiasHouseCodeList must hold exactly one code: Single throws
        /// InvalidOperationException on an empty list or on two or more codes, and
        /// ArgumentNullException on a null list. A house request that covers several houses
        /// therefore cannot become one device search.
        /// </summary>
        public DeviceCustomSearchRequest(HouseCustomSearchRequest chain)
        {
            // Both owner values are always sent, so the search covers this organization's devices
            // and other organizations' devices but not APARTMENTS_OWNER devices.
            DeviceOwners = new[] { "CURRENT_ORGANIZATION", "OTHER_ORGANIZATION" };
            // Only ACTUAL devices are requested, so archived devices never come back from this
            // search.
            DeviceStatus = "ACTUAL";
            // The region, city and street codes are copied without checks, so a null in chain
            // reaches the request as is. Searching history addresses is always turned off.
            AddressFias = new DeviceCustomSearchRequestJsonTypes.AddressFias()
            {
                CityCode = chain.CityCode,
                FiasHouse = new FiasHouse()
                {
                    HouseGuid = chain.FiasHouseCodeList.Single()
                },
                RegionCode = chain.RegionCode,
                SearchHistoryAddresses = false,
                StreetCode = chain.StreetCode
            };
        }
    }

    /// <summary>
    /// In this reference entry every property is a string or a nullable bool, so an absent actual
    /// flag reads as null rather than false.
    /// </summary>
    public class DeviceType
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        /// <summary>
        /// The dates stay strings; this class does no date parsing of its own.
        /// </summary>
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        /// <summary>
        /// Тип ПУ
        /// </summary>
        [JsonProperty("deviceTypeName", NullValueHandling = NullValueHandling.Ignore)]
        public string DeviceTypeName { get; set; }
    }

    /// <summary>
    /// Many fields are typed object, so Json.NET stores whatever arrives: a string, number or
    /// boolean, or a JToken for nested JSON. Callers must check the runtime type before they use
    /// the value.
    /// </summary>
    public class Region
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// rootEntityGuid is object here, while DeviceType declares it as string.
        /// </summary>
        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("aoGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string AoGuid { get; set; }

        /// <summary>
        /// aoLevel is int?, so a value Json.NET cannot convert to an integer makes deserialization
        /// fail instead of being stored.
        /// </summary>
        [JsonProperty("aoLevel", NullValueHandling = NullValueHandling.Ignore)]
        public int? AoLevel { get; set; }

        [JsonProperty("postalCode", NullValueHandling = NullValueHandling.Ignore)]
        public object PostalCode { get; set; }

        [JsonProperty("formalName", NullValueHandling = NullValueHandling.Ignore)]
        public string FormalName { get; set; }

        [JsonProperty("offName", NullValueHandling = NullValueHandling.Ignore)]
        public string OffName { get; set; }

        [JsonProperty("shortName", NullValueHandling = NullValueHandling.Ignore)]
        public string ShortName { get; set; }

        /// <summary>
        /// parentGuid is object here but string in City, so code shared by both classes cannot read
        /// it the same way.
        /// </summary>
        [JsonProperty("parentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object ParentGuid { get; set; }

        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)]
        public object Oktmo { get; set; }

        /// <summary>
        /// regionCode is the only field ending in Code that is typed string; the other such fields
        /// are object.
        /// </summary>
        [JsonProperty("regionCode", NullValueHandling = NullValueHandling.Ignore)]
        public string RegionCode { get; set; }

        [JsonProperty("autoCode", NullValueHandling = NullValueHandling.Ignore)]
        public object AutoCode { get; set; }

        [JsonProperty("areaCode", NullValueHandling = NullValueHandling.Ignore)]
        public object AreaCode { get; set; }

        [JsonProperty("cityCode", NullValueHandling = NullValueHandling.Ignore)]
        public object CityCode { get; set; }

        [JsonProperty("ctarCode", NullValueHandling = NullValueHandling.Ignore)]
        public object CtarCode { get; set; }

        [JsonProperty("placeCode", NullValueHandling = NullValueHandling.Ignore)]
        public object PlaceCode { get; set; }

        [JsonProperty("planCode", NullValueHandling = NullValueHandling.Ignore)]
        public object PlanCode { get; set; }

        [JsonProperty("streetCode", NullValueHandling = NullValueHandling.Ignore)]
        public object StreetCode { get; set; }

        [JsonProperty("extrCode", NullValueHandling = NullValueHandling.Ignore)]
        public object ExtrCode { get; set; }

        [JsonProperty("sextCode", NullValueHandling = NullValueHandling.Ignore)]
        public object SextCode { get; set; }

        [JsonProperty("updateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object UpdateDate { get; set; }

        /// <summary>
        /// isAddedManually and onApproval are object rather than bool?, so a flag may come back as
        /// a boxed bool, a string or a token.
        /// </summary>
        [JsonProperty("isAddedManually", NullValueHandling = NullValueHandling.Ignore)]
        public object IsAddedManually { get; set; }

        [JsonProperty("onApproval", NullValueHandling = NullValueHandling.Ignore)]
        public object OnApproval { get; set; }

        [JsonProperty("fiasAddrobjGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object FiasAddrobjGuid { get; set; }

        [JsonProperty("subjectCity", NullValueHandling = NullValueHandling.Ignore)]
        public object SubjectCity { get; set; }
    }

    /// <summary>
    /// Has the same JSON names as Region in the same order. Only code (object here, string in
    /// Region) and parentGuid (string here, object in Region) differ in type.
    /// </summary>
    public class City
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// code is object here, unlike the string code in Region and DeviceType.
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public object Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("aoGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string AoGuid { get; set; }

        /// <summary>
        /// As in Region, a value that cannot convert to int fails deserialization.
        /// </summary>
        [JsonProperty("aoLevel", NullValueHandling = NullValueHandling.Ignore)]
        public int? AoLevel { get; set; }

        [JsonProperty("postalCode", NullValueHandling = NullValueHandling.Ignore)]
        public object PostalCode { get; set; }

        [JsonProperty("formalName", NullValueHandling = NullValueHandling.Ignore)]
        public string FormalName { get; set; }

        [JsonProperty("offName", NullValueHandling = NullValueHandling.Ignore)]
        public string OffName { get; set; }

        [JsonProperty("shortName", NullValueHandling = NullValueHandling.Ignore)]
        public string ShortName { get; set; }

        /// <summary>
        /// parentGuid is a string here, so a non-string JSON value is converted to text by Json.NET
        /// or fails.
        /// </summary>
        [JsonProperty("parentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ParentGuid { get; set; }

        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)]
        public object Oktmo { get; set; }

        [JsonProperty("regionCode", NullValueHandling = NullValueHandling.Ignore)]
        public string RegionCode { get; set; }

        [JsonProperty("autoCode", NullValueHandling = NullValueHandling.Ignore)]
        public object AutoCode { get; set; }

        [JsonProperty("areaCode", NullValueHandling = NullValueHandling.Ignore)]
        public object AreaCode { get; set; }

        /// <summary>
        /// cityCode stays object, like the other code fields apart from regionCode.
        /// </summary>
        [JsonProperty("cityCode", NullValueHandling = NullValueHandling.Ignore)]
        public object CityCode { get; set; }

        [JsonProperty("ctarCode", NullValueHandling = NullValueHandling.Ignore)]
        public object CtarCode { get; set; }

        [JsonProperty("placeCode", NullValueHandling = NullValueHandling.Ignore)]
        public object PlaceCode { get; set; }

        [JsonProperty("planCode", NullValueHandling = NullValueHandling.Ignore)]
        public object PlanCode { get; set; }

        [JsonProperty("streetCode", NullValueHandling = NullValueHandling.Ignore)]
        public object StreetCode { get; set; }

        [JsonProperty("extrCode", NullValueHandling = NullValueHandling.Ignore)]
        public object ExtrCode { get; set; }

        [JsonProperty("sextCode", NullValueHandling = NullValueHandling.Ignore)]
        public object SextCode { get; set; }

        [JsonProperty("updateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object UpdateDate { get; set; }

        [JsonProperty("isAddedManually", NullValueHandling = NullValueHandling.Ignore)]
        public object IsAddedManually { get; set; }

        [JsonProperty("onApproval", NullValueHandling = NullValueHandling.Ignore)]
        public object OnApproval { get; set; }

        [JsonProperty("fiasAddrobjGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object FiasAddrobjGuid { get; set; }

        /// <summary>
        /// subjectCity is the last field and, like most of the rest, is untyped object.
        /// </summary>
        [JsonProperty("subjectCity", NullValueHandling = NullValueHandling.Ignore)]
        public object SubjectCity { get; set; }
    }
}
