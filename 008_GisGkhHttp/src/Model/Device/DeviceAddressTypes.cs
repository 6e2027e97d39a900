/*
 * Defines the address and dwelling types that a device record nests: House and Apartment entries,
 * the Address a House carries, and the parts that Address is built from (Street, Area, Settlement
 * and House2). It also holds the reference entries HouseType, OlsonTZ and ApartmentCategory,
 * alongside two date-related types, RawDateTime and Chronology. Each is a plain Newtonsoft.Json
 * property bag with no logic, whose properties are bound to fixed camelCase keys and, apart from a
 * few noted exceptions, ignore nulls both when writing and when reading. Many loosely shaped
 * fields are typed object and pass through untouched. RawDateTime alone routes a value through the
 * project's DateConverter.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.CustomJson;

namespace GisGkhHttp.Model.Device {
    /// <summary>
    /// Street element held by Address.Street. Only its GUIDs, names, RegionCode and the nullable
    /// Actual and AoLevel are typed. The many code and date fields are object, so they keep
    /// whatever form the JSON supplied and need a type check before use.
    /// </summary>
    public class Street
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public object Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootEntityGuid { get; set; }

        /// <summary>
        /// Nullable so a missing flag is not read as false; a null is omitted on writing.
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("aoGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string AoGuid { get; set; }

        /// <summary>
        /// Nullable int: null or an absent key leaves it null, while a value that cannot be read as
        /// an integer makes deserialization throw rather than being skipped.
        /// </summary>
        [JsonProperty("aoLevel", NullValueHandling = NullValueHandling.Ignore)]
        public int? AoLevel { get; set; }

        [JsonProperty("postalCode", NullValueHandling = NullValueHandling.Ignore)]
        public object PostalCode { get; set; }

        /// <summary>
        /// FormalName, OffName and ShortName are three separate strings; nothing here combines them
        /// into a display form, so callers choose which to show.
        /// </summary>
        [JsonProperty("formalName", NullValueHandling = NullValueHandling.Ignore)]
        public string FormalName { get; set; }

        [JsonProperty("offName", NullValueHandling = NullValueHandling.Ignore)]
        public string OffName { get; set; }

        [JsonProperty("shortName", NullValueHandling = NullValueHandling.Ignore)]
        public string ShortName { get; set; }

        /// <summary>
        /// Refers to a parent element only by its GUID string; the parent object itself is not
        /// nested here.
        /// </summary>
        [JsonProperty("parentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ParentGuid { get; set; }

        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)]
        public object Oktmo { get; set; }

        /// <summary>
        /// RegionCode is the only code typed as string. The sibling codes below are object, so
        /// comparing them as strings needs a conversion first.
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
        /// Object here but bool? in House2, so the same key yields different CLR types in the two
        /// classes.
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
    /// Area, like Settlement below, carries only a GUID and an untyped code. JSON keys beyond these
    /// two have no property to land in and are not kept on the object.
    /// </summary>
    public class Area
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public object Code { get; set; }
    }

    public class Settlement
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public object Code { get; set; }
    }

    /// <summary>
    /// House element used by Address.House, separate from the House class that Device.Houses holds.
    /// It carries the numbers, postal code, text address and aggregation fields of the house as an
    /// address part.
    /// </summary>
    public class House2
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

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

        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseGuid { get; set; }

        [JsonProperty("aoGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string AoGuid { get; set; }

        /// <summary>
        /// PostalCode is a string here but object in Street, so the same key yields different CLR
        /// types depending on where it appears.
        /// </summary>
        [JsonProperty("postalCode", NullValueHandling = NullValueHandling.Ignore)]
        public string PostalCode { get; set; }

        /// <summary>
        /// Only HouseNumber is a typed string. BuildingNumber and StructNumber are object, so code
        /// reading them must cope with whatever form they arrive in.
        /// </summary>
        [JsonProperty("houseNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseNumber { get; set; }

        [JsonProperty("buildingNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object BuildingNumber { get; set; }

        [JsonProperty("structNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object StructNumber { get; set; }

        [JsonProperty("additionalName", NullValueHandling = NullValueHandling.Ignore)]
        public object AdditionalName { get; set; }

        [JsonProperty("houseCondition", NullValueHandling = NullValueHandling.Ignore)]
        public object HouseCondition { get; set; }

        [JsonProperty("propertyStateGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object PropertyStateGuid { get; set; }

        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)]
        public object Oktmo { get; set; }

        [JsonProperty("formattedAddress", NullValueHandling = NullValueHandling.Ignore)]
        public object FormattedAddress { get; set; }

        /// <summary>
        /// Nullable flag: an absent value stays null, not false.
        /// </summary>
        [JsonProperty("isAddedManually", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsAddedManually { get; set; }

        [JsonProperty("onApproval", NullValueHandling = NullValueHandling.Ignore)]
        public object OnApproval { get; set; }

        [JsonProperty("estStatus", NullValueHandling = NullValueHandling.Ignore)]
        public string EstStatus { get; set; }

        [JsonProperty("strStatus", NullValueHandling = NullValueHandling.Ignore)]
        public string StrStatus { get; set; }

        [JsonProperty("fiasHouseGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object FiasHouseGuid { get; set; }

        /// <summary>
        /// Aggregated, ChildAddresses and ParentAggregatedGuid are stored independently; nothing
        /// checks that the flag agrees with the child or parent values.
        /// </summary>
        [JsonProperty("aggregated", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Aggregated { get; set; }

        [JsonProperty("childAddresses", NullValueHandling = NullValueHandling.Ignore)]
        public object ChildAddresses { get; set; }

        [JsonProperty("parentAggregatedGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object ParentAggregatedGuid { get; set; }

        /// <summary>
        /// A ready text string kept separately from FormattedAddress, which in this class is
        /// untyped.
        /// </summary>
        [JsonProperty("houseTextAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseTextAddress { get; set; }

        [JsonProperty("doubles", NullValueHandling = NullValueHandling.Ignore)]
        public object Doubles { get; set; }

        [JsonProperty("actualHouseGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object ActualHouseGuid { get; set; }
    }

    /// <summary>
    /// Builds an address from nested parts, each null when its key is absent. Region and City use
    /// their own types, while Ctar, the additional-territory fields and PlanningStructureElement
    /// stay untyped.
    /// </summary>
    public class Address
    {
        [JsonProperty("region", NullValueHandling = NullValueHandling.Ignore)]
        public Region Region { get; set; }

        [JsonProperty("area", NullValueHandling = NullValueHandling.Ignore)]
        public Area Area { get; set; }

        [JsonProperty("city", NullValueHandling = NullValueHandling.Ignore)]
        public City City { get; set; }

        [JsonProperty("ctar", NullValueHandling = NullValueHandling.Ignore)]
        public object Ctar { get; set; }

        [JsonProperty("additionalTerritory", NullValueHandling = NullValueHandling.Ignore)]
        public object AdditionalTerritory { get; set; }

        [JsonProperty("additionalTerStreet", NullValueHandling = NullValueHandling.Ignore)]
        public object AdditionalTerStreet { get; set; }

        [JsonProperty("settlement", NullValueHandling = NullValueHandling.Ignore)]
        public Settlement Settlement { get; set; }

        [JsonProperty("planningStructureElement", NullValueHandling = NullValueHandling.Ignore)]
        public object PlanningStructureElement { get; set; }

        [JsonProperty("street", NullValueHandling = NullValueHandling.Ignore)]
        public Street Street { get; set; }

        [JsonProperty("house", NullValueHandling = NullValueHandling.Ignore)]
        public House2 House { get; set; }

        /// <summary>
        /// Ready-made address text delivered next to the parts. Nothing here rebuilds it from them,
        /// so the string and the parts can disagree.
        /// </summary>
        [JsonProperty("formattedAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string FormattedAddress { get; set; }

        [JsonProperty("deprecated", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Deprecated { get; set; }
    }

    /// <summary>
    /// Reference entry used by House.HouseType. Its Actual flag is object rather than the bool?
    /// used by the other reference entries, and HouseTypeName is untyped as well.
    /// </summary>
    public class HouseType
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public object Actual { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("houseTypeName", NullValueHandling = NullValueHandling.Ignore)]
        public object HouseTypeName { get; set; }
    }

    /// <summary>
    /// Time-zone reference entry attached to House.OlsonTZ. Every value, including the dates and
    /// OlsonCode, is a string, so no time-zone lookup or date parsing happens while deserializing.
    /// </summary>
    public class OlsonTZ
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        [JsonProperty("olsonCode", NullValueHandling = NullValueHandling.Ignore)]
        public string OlsonCode { get; set; }

        [JsonProperty("russianName", NullValueHandling = NullValueHandling.Ignore)]
        public string RussianName { get; set; }

        [JsonProperty("utcCode", NullValueHandling = NullValueHandling.Ignore)]
        public string UtcCode { get; set; }
    }

    /// <summary>
    /// House record held in Device.Houses. It carries a typed Address, HouseType and OlsonTZ, while
    /// the cancellation, management, count and mapping fields stay untyped.
    /// </summary>
    public class House
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }

        /// <summary>
        /// Non-nullable long: always written, as 0 when unset, and a null or missing value on
        /// reading leaves 0. Apartment declares the same key as object instead.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public long LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        [JsonProperty("houseCancelled", NullValueHandling = NullValueHandling.Ignore)]
        public object HouseCancelled { get; set; }

        [JsonProperty("asyncProcessing", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AsyncProcessing { get; set; }

        /// <summary>
        /// A plain string here, not an enum, so any value is accepted; Apartment holds the same key
        /// as object.
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("cancellationReasonCode", NullValueHandling = NullValueHandling.Ignore)]
        public object CancellationReasonCode { get; set; }

        [JsonProperty("cancellationComment", NullValueHandling = NullValueHandling.Ignore)]
        public object CancellationComment { get; set; }

        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
        public Address Address { get; set; }

        [JsonProperty("houseUid", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseUid { get; set; }

        [JsonProperty("managementOrganizationGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ManagementOrganizationGuid { get; set; }

        [JsonProperty("houseType", NullValueHandling = NullValueHandling.Ignore)]
        public HouseType HouseType { get; set; }

        [JsonProperty("buildingYear", NullValueHandling = NullValueHandling.Ignore)]
        public object BuildingYear { get; set; }

        [JsonProperty("houseManagementType", NullValueHandling = NullValueHandling.Ignore)]
        public object HouseManagementType { get; set; }

        [JsonProperty("lastEventDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastEventDate { get; set;}

        [JsonProperty("livingCount", NullValueHandling = NullValueHandling.Ignore)]
        public object LivingCount { get; set; }

        /// <summary>
        /// TotalSquare and ResidentialSquare are strings, so numeric parsing, and the number format
        /// it assumes, is left to whoever reads the value.
        /// </summary>
        [JsonProperty("totalSquare", NullValueHandling = NullValueHandling.Ignore)]
        public string TotalSquare { get; set; }

        [JsonProperty("olsonTZ", NullValueHandling = NullValueHandling.Ignore)]
        public OlsonTZ OlsonTZ { get; set; }

        [JsonProperty("blockedHouse", NullValueHandling = NullValueHandling.Ignore)]
        public bool? BlockedHouse { get; set; }

        [JsonProperty("residentialSquare", NullValueHandling = NullValueHandling.Ignore)]
        public string ResidentialSquare { get; set; }

        [JsonProperty("houseMappingInfo", NullValueHandling = NullValueHandling.Ignore)]
        public object HouseMappingInfo { get; set; }

        [JsonProperty("canceledOrAsyncProcessed", NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanceledOrAsyncProcessed { get; set; }

        /// <summary>
        /// No NullValueHandling on this key, unlike the rest of the class, so a null
        /// AsyncProcessType is written out as an explicit null.
        /// </summary>
        [JsonProperty("asyncProcessType")]
        public object AsyncProcessType { get; set; }

        /// <summary>
        /// Non-nullable bool without null handling: always written, as false when unset. A JSON
        /// null for it makes deserialization throw instead of being skipped.
        /// </summary>
        [JsonProperty("approved")]
        public bool Approved { get; set; }
    }

    /// <summary>
    /// Reference entry held in Apartment.ApartmentCategory; its dates stay plain strings.
    /// </summary>
    public class ApartmentCategory
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        [JsonProperty("apartmentCategoryName", NullValueHandling = NullValueHandling.Ignore)]
        public string ApartmentCategoryName { get; set; }
    }

    /// <summary>
    /// Apartment record held in Device.Apartments. Far more of its fields are untyped than in
    /// House: LastUpdateUnixTime, Status and Address are object here, so none of them is converted
    /// to long, string or Address.
    /// </summary>
    public class Apartment
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        [JsonProperty("houseCancelled", NullValueHandling = NullValueHandling.Ignore)]
        public object HouseCancelled { get; set; }

        [JsonProperty("asyncProcessing", NullValueHandling = NullValueHandling.Ignore)]
        public object AsyncProcessing { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public object Status { get; set; }

        [JsonProperty("cancellationReasonCode", NullValueHandling = NullValueHandling.Ignore)]
        public object CancellationReasonCode { get; set; }

        [JsonProperty("cancellationComment", NullValueHandling = NullValueHandling.Ignore)]
        public object CancellationComment { get; set; }

        [JsonProperty("apartmentUid", NullValueHandling = NullValueHandling.Ignore)]
        public string ApartmentUid { get; set; }

        [JsonProperty("apartmentCategory", NullValueHandling = NullValueHandling.Ignore)]
        public ApartmentCategory ApartmentCategory { get; set; }

        [JsonProperty("fiasHouseCode", NullValueHandling = NullValueHandling.Ignore)]
        public object FiasHouseCode { get; set; }

        /// <summary>
        /// Untyped, unlike House.Address, so a nested address object arrives as a JToken rather
        /// than an Address instance.
        /// </summary>
        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
        public object Address { get; set; }

        /// <summary>
        /// Kept as text, so values with letters or leading zeros survive unchanged.
        /// </summary>
        [JsonProperty("flatNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string FlatNumber { get; set; }

        [JsonProperty("lastEventDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastEventDate { get; set; }

        [JsonProperty("canceledOrAsyncProcessed", NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanceledOrAsyncProcessed { get; set; }

        /// <summary>
        /// As in House, AsyncProcessType and Approved carry no null handling. Both are always
        /// written, and a JSON null for Approved makes deserialization throw.
        /// </summary>
        [JsonProperty("asyncProcessType")]
        public object AsyncProcessType { get; set; }

        [JsonProperty("approved")]
        public bool Approved { get; set; }
    }

    /// <summary>
    /// Keeps a date and its time as separate parts. Only Date is converted; TzCode, Time and
    /// TimeWithSeconds stay raw strings and are never combined with it here.
    /// </summary>
    public class RawDateTime
    {
        [JsonProperty("tzCode", NullValueHandling = NullValueHandling.Ignore)]
        public string TzCode { get; set; }

        [JsonProperty("date", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(GisGkhHttp.CustomJson.DateConverter))]
        public DateTime? Date { get; set; }

        [JsonProperty("time", NullValueHandling = NullValueHandling.Ignore)]
        public string Time { get; set; }

        [JsonProperty("timeWithSeconds", NullValueHandling = NullValueHandling.Ignore)]
        public string TimeWithSeconds { get; set; }
    }

    /// <summary>
    /// Holds a calendar type and an id as plain strings, with no further structure or validation.
    /// </summary>
    public class Chronology
    {
        [JsonProperty("calendarType", NullValueHandling = NullValueHandling.Ignore)]
        public string CalendarType { get; set; }

        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
    }

}
