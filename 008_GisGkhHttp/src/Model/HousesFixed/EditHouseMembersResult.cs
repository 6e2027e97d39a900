/*
 * Newtonsoft.Json targets for the reply to a house edit. HouseEditResult is the root and carries a
 * HouseRef. HouseRef holds an Address, built from Region, City, Street and House levels, plus
 * small guid/code references for house type, management type and time zone. Every property has an
 * explicit JsonProperty name, so renaming a C# member leaves the wire format unchanged. Properties
 * typed object accept any JSON token unchecked, while int, long and bool properties need a
 * matching value. None of these types has behavior; callers only read the populated graph.
 */
namespace GisGkhHttp.Model.HousesFixed
{
    /// <summary>
    /// One address level. It has the same fields as City and Street, except that ParentGuid is
    /// object here but string in those two.
    /// </summary>
    public class Region
    {
        [Newtonsoft.Json.JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// An object-typed property receives Newtonsoft's untyped value. A JSON string becomes
        /// string, an integer becomes long, true/false becomes bool, and null stays null. Objects
        /// and arrays become JObject and JArray. Under default settings, date-like strings can
        /// arrive as DateTime.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [Newtonsoft.Json.JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [Newtonsoft.Json.JsonProperty("active")]
        public object Active { get; set; }

        [Newtonsoft.Json.JsonProperty("aoGuid")]
        public string AoGuid { get; set; }

        /// <summary>
        /// Not nullable. A missing aoLevel leaves 0, but an explicit JSON null makes
        /// deserialization throw, because null can't convert to int.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("aoLevel")]
        public int AoLevel { get; set; }

        /// <summary>
        /// Typed object on the region, city and street levels but string on House, so code that
        /// reads a postal code has to handle both types.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("postalCode")]
        public object PostalCode { get; set; }

        [Newtonsoft.Json.JsonProperty("formalName")]
        public string FormalName { get; set; }

        [Newtonsoft.Json.JsonProperty("offName")]
        public string OffName { get; set; }

        [Newtonsoft.Json.JsonProperty("shortName")]
        public string ShortName { get; set; }

        /// <summary>
        /// Typed object only on Region, so a region's parent can be null or any token without
        /// failing.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("parentGuid")]
        public object ParentGuid { get; set; }

        /// <summary>
        /// Same rule as AoLevel: absent gives false, and an explicit null throws.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("actual")]
        public bool Actual { get; set; }

        [Newtonsoft.Json.JsonProperty("regionCode")]
        public string RegionCode { get; set; }

        [Newtonsoft.Json.JsonProperty("autoCode")]
        public object AutoCode { get; set; }

        [Newtonsoft.Json.JsonProperty("areaCode")]
        public object AreaCode { get; set; }

        [Newtonsoft.Json.JsonProperty("cityCode")]
        public object CityCode { get; set; }

        [Newtonsoft.Json.JsonProperty("ctarCode")]
        public object CtarCode { get; set; }

        [Newtonsoft.Json.JsonProperty("placeCode")]
        public object PlaceCode { get; set; }

        [Newtonsoft.Json.JsonProperty("streetCode")]
        public object StreetCode { get; set; }

        [Newtonsoft.Json.JsonProperty("extrCode")]
        public object ExtrCode { get; set; }

        [Newtonsoft.Json.JsonProperty("sextCode")]
        public object SextCode { get; set; }
    }

    /// <summary>
    /// Same shape as Region, except that ParentGuid is typed string.
    /// </summary>
    public class City
    {
        [Newtonsoft.Json.JsonProperty("guid")]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [Newtonsoft.Json.JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [Newtonsoft.Json.JsonProperty("active")]
        public object Active { get; set; }

        [Newtonsoft.Json.JsonProperty("aoGuid")]
        public string AoGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("aoLevel")]
        public int AoLevel { get; set; }

        [Newtonsoft.Json.JsonProperty("postalCode")]
        public object PostalCode { get; set; }

        [Newtonsoft.Json.JsonProperty("formalName")]
        public string FormalName { get; set; }

        [Newtonsoft.Json.JsonProperty("offName")]
        public string OffName { get; set; }

        [Newtonsoft.Json.JsonProperty("shortName")]
        public string ShortName { get; set; }

        /// <summary>
        /// Typed string here, so the JSON is expected to carry text or null; a nested object in
        /// this field fails deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("parentGuid")]
        public string ParentGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("actual")]
        public bool Actual { get; set; }

        [Newtonsoft.Json.JsonProperty("regionCode")]
        public string RegionCode { get; set; }

        [Newtonsoft.Json.JsonProperty("autoCode")]
        public object AutoCode { get; set; }

        [Newtonsoft.Json.JsonProperty("areaCode")]
        public object AreaCode { get; set; }

        [Newtonsoft.Json.JsonProperty("cityCode")]
        public object CityCode { get; set; }

        [Newtonsoft.Json.JsonProperty("ctarCode")]
        public object CtarCode { get; set; }

        [Newtonsoft.Json.JsonProperty("placeCode")]
        public object PlaceCode { get; set; }

        [Newtonsoft.Json.JsonProperty("streetCode")]
        public object StreetCode { get; set; }

        [Newtonsoft.Json.JsonProperty("extrCode")]
        public object ExtrCode { get; set; }

        [Newtonsoft.Json.JsonProperty("sextCode")]
        public object SextCode { get; set; }
    }

    /// <summary>
    /// Same fields as City, including the string ParentGuid. Within Address it sits between City
    /// and House.
    /// </summary>
    public class Street
    {
        [Newtonsoft.Json.JsonProperty("guid")]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [Newtonsoft.Json.JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [Newtonsoft.Json.JsonProperty("active")]
        public object Active { get; set; }

        [Newtonsoft.Json.JsonProperty("aoGuid")]
        public string AoGuid { get; set; }

        /// <summary>
        /// Same rule as Region.AoLevel: absent gives 0, and an explicit null throws.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("aoLevel")]
        public int AoLevel { get; set; }

        [Newtonsoft.Json.JsonProperty("postalCode")]
        public object PostalCode { get; set; }

        [Newtonsoft.Json.JsonProperty("formalName")]
        public string FormalName { get; set; }

        [Newtonsoft.Json.JsonProperty("offName")]
        public string OffName { get; set; }

        [Newtonsoft.Json.JsonProperty("shortName")]
        public string ShortName { get; set; }

        [Newtonsoft.Json.JsonProperty("parentGuid")]
        public string ParentGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("actual")]
        public bool Actual { get; set; }

        [Newtonsoft.Json.JsonProperty("regionCode")]
        public string RegionCode { get; set; }

        [Newtonsoft.Json.JsonProperty("autoCode")]
        public object AutoCode { get; set; }

        [Newtonsoft.Json.JsonProperty("areaCode")]
        public object AreaCode { get; set; }

        [Newtonsoft.Json.JsonProperty("cityCode")]
        public object CityCode { get; set; }

        [Newtonsoft.Json.JsonProperty("ctarCode")]
        public object CtarCode { get; set; }

        [Newtonsoft.Json.JsonProperty("placeCode")]
        public object PlaceCode { get; set; }

        [Newtonsoft.Json.JsonProperty("streetCode")]
        public object StreetCode { get; set; }

        [Newtonsoft.Json.JsonProperty("extrCode")]
        public object ExtrCode { get; set; }

        [Newtonsoft.Json.JsonProperty("sextCode")]
        public object SextCode { get; set; }
    }

    /// <summary>
    /// The building level of an address. It has no AoLevel and none of the region/city codes.
    /// Instead it carries HouseGuid alongside Guid and an AoGuid. Nothing in this code relates
    /// these guids to each other or to the Street above.
    /// </summary>
    public class House
    {
        [Newtonsoft.Json.JsonProperty("guid")]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [Newtonsoft.Json.JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [Newtonsoft.Json.JsonProperty("active")]
        public object Active { get; set; }

        [Newtonsoft.Json.JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("aoGuid")]
        public string AoGuid { get; set; }

        /// <summary>
        /// String here, while the upper levels keep PostalCode as object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("postalCode")]
        public string PostalCode { get; set; }

        [Newtonsoft.Json.JsonProperty("houseNumber")]
        public string HouseNumber { get; set; }

        /// <summary>
        /// Building and structure numbers are object, unlike HouseNumber. Read them with a type
        /// check rather than a cast to string.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("buildingNumber")]
        public object BuildingNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("structNumber")]
        public object StructNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("estStatus")]
        public string EstStatus { get; set; }

        [Newtonsoft.Json.JsonProperty("strStatus")]
        public string StrStatus { get; set; }

        [Newtonsoft.Json.JsonProperty("additionalName")]
        public object AdditionalName { get; set; }

        [Newtonsoft.Json.JsonProperty("oktmoRef")]
        public object OktmoRef { get; set; }

        /// <summary>
        /// Not nullable: absent gives false, and an explicit null throws.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("aggregated")]
        public bool Aggregated { get; set; }

        [Newtonsoft.Json.JsonProperty("parentAggregatedGuid")]
        public object ParentAggregatedGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("houseTextAddress")]
        public string HouseTextAddress { get; set; }

        /// <summary>
        /// Any token is accepted. A JSON array here comes back as a JArray, not a typed collection.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("doubles")]
        public object Doubles { get; set; }

        [Newtonsoft.Json.JsonProperty("actualHouseGuid")]
        public object ActualHouseGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("actual")]
        public bool Actual { get; set; }
    }

    /// <summary>
    /// Composes the address levels. Only Region, City, Street and House are typed classes. The
    /// other levels are object: they stay null when the reply omits them, and a JSON object there
    /// arrives as a JObject.
    /// </summary>
    public class Address
    {
        [Newtonsoft.Json.JsonProperty("formattedAddress")]
        public string FormattedAddress { get; set; }

        [Newtonsoft.Json.JsonProperty("region")]
        public Region Region { get; set; }

        [Newtonsoft.Json.JsonProperty("area")]
        public object Area { get; set; }

        [Newtonsoft.Json.JsonProperty("city")]
        public City City { get; set; }

        [Newtonsoft.Json.JsonProperty("ctar")]
        public object Ctar { get; set; }

        [Newtonsoft.Json.JsonProperty("settlement")]
        public object Settlement { get; set; }

        [Newtonsoft.Json.JsonProperty("additionalTerritory")]
        public object AdditionalTerritory { get; set; }

        [Newtonsoft.Json.JsonProperty("additionalTerStreet")]
        public object AdditionalTerStreet { get; set; }

        [Newtonsoft.Json.JsonProperty("planningStructureElement")]
        public object PlanningStructureElement { get; set; }

        [Newtonsoft.Json.JsonProperty("street")]
        public Street Street { get; set; }

        [Newtonsoft.Json.JsonProperty("house")]
        public House House { get; set; }

        /// <summary>
        /// Read straight from the reply; nothing here derives it from the nested levels.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("deprecated")]
        public bool Deprecated { get; set; }
    }

    /// <summary>
    /// Guid/code reference for the house's type. Here both fields are strings.
    /// </summary>
    public class HouseType
    {
        [Newtonsoft.Json.JsonProperty("guid")]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonProperty("code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Unlike HouseType, the Guid here is object, so a null or non-string guid deserializes without
    /// error.
    /// </summary>
    public class HouseManagementType
    {
        [Newtonsoft.Json.JsonProperty("guid")]
        public object Guid { get; set; }

        [Newtonsoft.Json.JsonProperty("code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Time zone reference. OlsonCode is kept as raw text and is not converted to a TimeZoneInfo.
    /// </summary>
    public class OlsonTZ
    {
        [Newtonsoft.Json.JsonProperty("guid")]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonProperty("code")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonProperty("olsonCode")]
        public string OlsonCode { get; set; }
    }

    /// <summary>
    /// The edited house's record. It joins status flags, the full Address, and references for type,
    /// management and time zone. Of its flags, only Active is object. ReadOnly, HouseCancelled,
    /// AsyncProcessing, BlockedHouse and CanceledOrAsyncProcessed are non-nullable bools, which
    /// throw on an explicit JSON null.
    /// </summary>
    public class HouseRef
    {
        [Newtonsoft.Json.JsonProperty("guid")]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        /// <summary>
        /// A long, so a null value throws, while any integer up to the Int64 range fits.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lastUpdateUnixTime")]
        public long LastUpdateUnixTime { get; set; }

        /// <summary>
        /// The date fields are plain strings here, not parsed through DateConverter as in DocType.
        /// Comparing them needs explicit parsing.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("readOnly")]
        public bool ReadOnly { get; set; }

        [Newtonsoft.Json.JsonProperty("active")]
        public object Active { get; set; }

        [Newtonsoft.Json.JsonProperty("houseCancelled")]
        public bool HouseCancelled { get; set; }

        [Newtonsoft.Json.JsonProperty("asyncProcessing")]
        public bool AsyncProcessing { get; set; }

        [Newtonsoft.Json.JsonProperty("status")]
        public string Status { get; set; }

        [Newtonsoft.Json.JsonProperty("cancellationReasonCode")]
        public object CancellationReasonCode { get; set; }

        [Newtonsoft.Json.JsonProperty("cancellationComment")]
        public object CancellationComment { get; set; }

        [Newtonsoft.Json.JsonProperty("address")]
        public Address Address { get; set; }

        [Newtonsoft.Json.JsonProperty("houseUid")]
        public string HouseUid { get; set; }

        [Newtonsoft.Json.JsonProperty("managementOrganizationGuid")]
        public string ManagementOrganizationGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("houseType")]
        public HouseType HouseType { get; set; }

        [Newtonsoft.Json.JsonProperty("buildingYear")]
        public object BuildingYear { get; set; }

        [Newtonsoft.Json.JsonProperty("houseManagementType")]
        public HouseManagementType HouseManagementType { get; set; }

        [Newtonsoft.Json.JsonProperty("livingCount")]
        public object LivingCount { get; set; }

        /// <summary>
        /// An array of OktmoBase2. It is null when oktmo is absent and zero-length when the JSON
        /// array is empty.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("oktmo")]
        public OktmoBase2[] Oktmo { get; set; }

        [Newtonsoft.Json.JsonProperty("olsonTZ")]
        public OlsonTZ OlsonTZ { get; set; }

        [Newtonsoft.Json.JsonProperty("blockedHouse")]
        public bool BlockedHouse { get; set; }

        [Newtonsoft.Json.JsonProperty("houseOrder")]
        public string HouseOrder { get; set; }

        [Newtonsoft.Json.JsonProperty("residentialSquare")]
        public object ResidentialSquare { get; set; }

        /// <summary>
        /// Read as sent. No code here combines HouseCancelled and AsyncProcessing to produce it, so
        /// it can differ from their logical OR.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("canceledOrAsyncProcessed")]
        public bool CanceledOrAsyncProcessed { get; set; }
    }



    /// <summary>
    /// Root deserialization target for the house edit reply. Error is object, so any error payload
    /// shape parses. When the reply is missing Error or HouseRef they are null, so check before
    /// reading through them.
    /// </summary>
    public class HouseEditResult
    {
        [Newtonsoft.Json.JsonProperty("responseTimestamp")]
        public object ResponseTimestamp { get; set; }

        [Newtonsoft.Json.JsonProperty("sourceType")]
        public object SourceType { get; set; }

        [Newtonsoft.Json.JsonProperty("error")]
        public object Error { get; set; }

        [Newtonsoft.Json.JsonProperty("houseRef")]
        public HouseRef HouseRef { get; set; }

        /// <summary>
        /// The three reply flags are non-nullable bools: absent gives false, and an explicit JSON
        /// null throws.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("hasUnlinkedApartments")]
        public bool HasUnlinkedApartments { get; set; }

        [Newtonsoft.Json.JsonProperty("egrpSharesCreated")]
        public bool EgrpSharesCreated { get; set; }

        [Newtonsoft.Json.JsonProperty("egrpSharesDeleted")]
        public bool EgrpSharesDeleted { get; set; }
    }

}
