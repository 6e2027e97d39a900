/*
 * Newtonsoft.Json data classes for account-related JSON: houses with their time zone and
 * management organization, payers that can carry person, organization, legal-entity or
 * entrepreneur references, the last event on a record, and shares of an apartment, house or room.
 * The classes nest through typed properties: Payer holds PersonRef and OrganizationRef, Share
 * holds ShareSize, and HouseRefWithNsi holds OlsonTZ. Most members set NullValueHandling.Ignore,
 * so a null property is left out when writing and a JSON null is skipped when reading. Members
 * without that setting write explicit nulls. Loosely shaped fields are typed object and keep the
 * raw token.
 */
using Newtonsoft.Json;
using System;
using GisGkhHttp.Model.Common;

namespace GisGkhHttp.Model.Accounts.AdditionalClasses
{
    /// <summary>
    /// Marked Obsolete, so any use compiles with a warning that names Model.Common.EventDateInfo,
    /// which is the type LastEvent below uses. All six values stay raw strings, and no date or
    /// time-zone parsing happens here.
    /// </summary>
    [Obsolete("EventDateInfo is deprecated, please use Model.Common.EventDateInfo")]
    public class EventDateInfoDep
    {
        /// <summary>
        /// Every property here is omitted on write when null, so a partly filled instance sends
        /// only the keys that were set.
        /// </summary>
        [JsonProperty("eventDateOrganization", NullValueHandling = NullValueHandling.Ignore)]
        public string EventDateOrganization { get; set; }

        [JsonProperty("eventDateSystem", NullValueHandling = NullValueHandling.Ignore)]
        public string EventDateSystem { get; set; }

        [JsonProperty("eventTimeOrganization", NullValueHandling = NullValueHandling.Ignore)]
        public string EventTimeOrganization { get; set; }

        [JsonProperty("eventTimeSystem", NullValueHandling = NullValueHandling.Ignore)]
        public string EventTimeSystem { get; set; }

        [JsonProperty("orgTimeZone", NullValueHandling = NullValueHandling.Ignore)]
        public string OrgTimeZone { get; set; }

        [JsonProperty("systemTimeZone", NullValueHandling = NullValueHandling.Ignore)]
        public string SystemTimeZone { get; set; }
    }

    /// <summary>
    /// Neither member sets NullValueHandling, so serializing writes both keys even when MainRecord
    /// is null. MainRecord is object, so a nested JSON object arrives as a JObject.
    /// </summary>
    public class HouseMappingInfo
    {
        /// <summary>
        /// A non-nullable bool: a missing key leaves false, and a JSON null here makes Newtonsoft
        /// throw while reading.
        /// </summary>
        [JsonProperty("fiasAddress")]
        public bool FiasAddress { get; set; }

        [JsonProperty("mainRecord")]
        public object MainRecord { get; set; }
    }

    /// <summary>
    /// None of its properties set NullValueHandling, so a serialized instance lists every key, with
    /// null for unset references. Values the code does not interpret are typed object and hold
    /// whatever token arrived: a boxed long, double, bool or string, or a JObject for nested data.
    /// </summary>
    public class HouseRefWithNsi
    {
        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("address")]
        public Address Address { get; set; }

        [JsonProperty("asyncProcessing")]
        public object AsyncProcessing { get; set; }

        /// <summary>
        /// BlockedHouse, CanceledOrAsyncProcessed and ReadOnly are plain bools: absent keys read as
        /// false, and a JSON null for any of them fails deserialization instead of being skipped.
        /// </summary>
        [JsonProperty("blockedHouse")]
        public bool BlockedHouse { get; set; }

        [JsonProperty("buildingYear")]
        public object BuildingYear { get; set; }

        [JsonProperty("canceledOrAsyncProcessed")]
        public bool CanceledOrAsyncProcessed { get; set; }

        [JsonProperty("cancellationComment")]
        public object CancellationComment { get; set; }

        [JsonProperty("cancellationReasonCode")]
        public object CancellationReasonCode { get; set; }

        /// <summary>
        /// CreateDate and LastEventDate stay as the strings sent and are not parsed, while
        /// LastUpdateDate is object.
        /// </summary>
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("houseCancelled")]
        public object HouseCancelled { get; set; }

        [JsonProperty("houseManagementType")]
        public HouseManagementType HouseManagementType { get; set; }

        /// <summary>
        /// Typed object, not the HouseMappingInfo class above, so the nested value is kept as a
        /// JObject and has to be converted before it can be read through typed properties.
        /// </summary>
        [JsonProperty("houseMappingInfo")]
        public object HouseMappingInfo { get; set; }

        [JsonProperty("houseType")]
        public HouseType HouseType { get; set; }

        [JsonProperty("houseUid")]
        public string HouseUid { get; set; }

        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }

        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        /// <summary>
        /// LivingCount, ResidentialSquare and TotalSquare are object, so a number comes back as a
        /// boxed long or a boxed double depending on whether the JSON had a fraction.
        /// </summary>
        [JsonProperty("livingCount")]
        public object LivingCount { get; set; }

        [JsonProperty("managementOrganizationGuid")]
        public string ManagementOrganizationGuid { get; set; }

        [JsonProperty("olsonTZ")]
        public OlsonTZ OlsonTZ { get; set; }

        [JsonProperty("readOnly")]
        public bool ReadOnly { get; set; }

        [JsonProperty("residentialSquare")]
        public object ResidentialSquare { get; set; }

        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("status")]
        public object Status { get; set; }

        [JsonProperty("totalSquare")]
        public object TotalSquare { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }
    }
    /// <summary>
    /// Only the two registration numbers are mapped, and any other keys in this JSON object are
    /// dropped on read.
    /// </summary>
    public class IndividualEntrepreneurRegistryRef
    {
        [JsonProperty("ogrn", NullValueHandling = NullValueHandling.Ignore)]
        public string Ogrn { get; set; }

        [JsonProperty("ogrnip", NullValueHandling = NullValueHandling.Ignore)]
        public string Ogrnip { get; set; }
    }

    /// <summary>
    /// Nullable bools keep an absent or null flag distinct from an explicit false. EventDateInfo
    /// here is the Model.Common type, not the deprecated EventDateInfoDep.
    /// </summary>
    public class LastEvent
    {
        [JsonProperty("entityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string EntityGuid { get; set; }

        [JsonProperty("eventDateInfo", NullValueHandling = NullValueHandling.Ignore)]
        public EventDateInfo EventDateInfo { get; set; }

        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("initiatedWithDelegating", NullValueHandling = NullValueHandling.Ignore)]
        public bool? InitiatedWithDelegating { get; set; }

        [JsonProperty("initiatorAdditionalInfo", NullValueHandling = NullValueHandling.Ignore)]
        public string InitiatorAdditionalInfo { get; set; }

        [JsonProperty("initiatorGeneralInfo", NullValueHandling = NullValueHandling.Ignore)]
        public string InitiatorGeneralInfo { get; set; }

        [JsonProperty("notAllowedInfo", NullValueHandling = NullValueHandling.Ignore)]
        public bool? NotAllowedInfo { get; set; }
    }
    
    /// <summary>
    /// Shares most keys with OrganizationRef but types several differently. Inn, LastUpdateDate and
    /// RegistryType are strings here and object there, and CreateDate is object here but a string
    /// there, so the same JSON binds differently depending on the target class.
    /// </summary>
    public class LegalEntityRegistryRef
    {
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("fullName", NullValueHandling = NullValueHandling.Ignore)]
        public string FullName { get; set; }

        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)]
        public string Inn { get; set; }

        [JsonProperty("kpp", NullValueHandling = NullValueHandling.Ignore)]
        public string Kpp { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("nza", NullValueHandling = NullValueHandling.Ignore)]
        public object Nza { get; set; }

        [JsonProperty("ogrn", NullValueHandling = NullValueHandling.Ignore)]
        public string Ogrn { get; set; }

        [JsonProperty("ogrnip", NullValueHandling = NullValueHandling.Ignore)]
        public string Ogrnip { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("registryType", NullValueHandling = NullValueHandling.Ignore)]
        public string RegistryType { get; set; }

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootGuid { get; set; }

        [JsonProperty("shortName", NullValueHandling = NullValueHandling.Ignore)]
        public string ShortName { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }
    }

    /// <summary>
    /// Code and OlsonCode are strings and the other fields stay object, so UtcCode, for example,
    /// reads back as whatever token type the JSON used.
    /// </summary>
    public class OlsonTZ
    {
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public object Actual { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [JsonProperty("olsonCode", NullValueHandling = NullValueHandling.Ignore)]
        public string OlsonCode { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootEntityGuid { get; set; }

        [JsonProperty("russianName", NullValueHandling = NullValueHandling.Ignore)]
        public object RussianName { get; set; }

        [JsonProperty("utcCode", NullValueHandling = NullValueHandling.Ignore)]
        public object UtcCode { get; set; }
    }

    /// <summary>
    /// Inn, RegistryType and OrganizationRoles are object, so a numeric inn arrives as a boxed long
    /// and a roles array as a JArray, and each needs a cast or conversion before use.
    /// </summary>
    public class OrganizationRef
    {
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        [JsonProperty("fullName", NullValueHandling = NullValueHandling.Ignore)]
        public string FullName { get; set; }

        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)]
        public object Inn { get; set; }

        [JsonProperty("kpp", NullValueHandling = NullValueHandling.Ignore)]
        public string Kpp { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("nza", NullValueHandling = NullValueHandling.Ignore)]
        public object Nza { get; set; }

        [JsonProperty("ogrn", NullValueHandling = NullValueHandling.Ignore)]
        public string Ogrn { get; set; }

        [JsonProperty("ogrnip", NullValueHandling = NullValueHandling.Ignore)]
        public string Ogrnip { get; set; }

        [JsonProperty("organizationRoles", NullValueHandling = NullValueHandling.Ignore)]
        public object OrganizationRoles { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("registryType", NullValueHandling = NullValueHandling.Ignore)]
        public object RegistryType { get; set; }

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootGuid { get; set; }

        [JsonProperty("shortName", NullValueHandling = NullValueHandling.Ignore)]
        public string ShortName { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }
    }

    /// <summary>
    /// Carries inline name fields alongside four optional reference objects. Nothing here enforces
    /// which combination is filled, and because Ignore is set, any that are left null are omitted
    /// when sent.
    /// </summary>
    public class Payer
    {
        [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        [JsonProperty("individualEntrepreneurRegistryRef", NullValueHandling = NullValueHandling.Ignore)]
        public IndividualEntrepreneurRegistryRef IndividualEntrepreneurRegistryRef { get; set; }

        /// <summary>
        /// IsNotIndRegistry and NotIndRegistry map two distinct JSON keys and are read and written
        /// independently.
        /// </summary>
        [JsonProperty("isNotIndRegistry", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsNotIndRegistry { get; set; }

        [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        [JsonProperty("legalEntityRegistryRef", NullValueHandling = NullValueHandling.Ignore)]
        public LegalEntityRegistryRef LegalEntityRegistryRef { get; set; }

        [JsonProperty("notIndRegistry", NullValueHandling = NullValueHandling.Ignore)]
        public bool? NotIndRegistry { get; set; }

        [JsonProperty("organizationRef", NullValueHandling = NullValueHandling.Ignore)]
        public OrganizationRef OrganizationRef { get; set; }

        [JsonProperty("patronymic", NullValueHandling = NullValueHandling.Ignore)]
        public string Patronymic { get; set; }

        [JsonProperty("personRef", NullValueHandling = NullValueHandling.Ignore)]
        public PersonRef PersonRef { get; set; }

        [JsonProperty("tenant", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Tenant { get; set; }
    }

    public class PersonRef
    {
        /// <summary>
        /// Active is bool? here but object in HouseRefWithNsi, OrganizationRef and
        /// LegalEntityRegistryRef.
        /// </summary>
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Active { get; set; }

        /// <summary>
        /// The only member in this file with a custom converter, so the text format of the birth
        /// date is decided by CustomJson.DateConverter and not by Newtonsoft defaults.
        /// </summary>
        [JsonProperty("birthDate", NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(CustomJson.DateConverter))]
        public DateTime? BirthDate { get; set; }

        [JsonProperty("birthPlace", NullValueHandling = NullValueHandling.Ignore)]
        public string BirthPlace { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("documentRef", NullValueHandling = NullValueHandling.Ignore)]
        public DocumentRef DocumentRef { get; set; }

        [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        /// <summary>
        /// Unlike the other PersonRef members, Guid has no NullValueHandling, so an unset Guid is
        /// written as an explicit null.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("middleName", NullValueHandling = NullValueHandling.Ignore)]
        public string MiddleName { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("registryType", NullValueHandling = NullValueHandling.Ignore)]
        public string RegistryType { get; set; }

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootGuid { get; set; }

        [JsonProperty("sex", NullValueHandling = NullValueHandling.Ignore)]
        public object Sex { get; set; }

        [JsonProperty("snils", NullValueHandling = NullValueHandling.Ignore)]
        public string Snils { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }
    }

    /// <summary>
    /// A code and guid pair of the same shape as Service, and both are omitted on write when null.
    /// </summary>
    public class ResidentialPremiseType
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
    }

    

    /// <summary>
    /// Only the guid is mapped, and a null guid is written explicitly. Share.Room below is typed
    /// AccountSharePremisRoom, not this class.
    /// </summary>
    public class Room
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
    }

    public class Service
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
    }
    

    /// <summary>
    /// Points at an apartment, house or room together with its ShareSize. The Room property uses
    /// AccountSharePremisRoom, not the Room class in this file.
    /// </summary>
    public class Share
    {
        [JsonProperty("apartment", NullValueHandling = NullValueHandling.Ignore)]
        public Apartment Apartment { get; set; }

        [JsonProperty("house", NullValueHandling = NullValueHandling.Ignore)]
        public House House { get; set; }

        [JsonProperty("room", NullValueHandling = NullValueHandling.Ignore)]
        public AccountSharePremisRoom Room { get; set; }

        [JsonProperty("shareSize", NullValueHandling = NullValueHandling.Ignore)]
        public ShareSize ShareSize { get; set; }
    }

    /// <summary>
    /// Only SizePct is typed, as double?, so 25.5 in JSON reads as 25.5 and an absent value stays
    /// null. SizeNum, SizeDenom and SizeM are object, so an integer such as 1 arrives as a boxed
    /// long and 1.5 as a boxed double.
    /// </summary>
    public class ShareSize
    {
        [JsonProperty("sizeDenom", NullValueHandling = NullValueHandling.Ignore)]
        public object SizeDenom { get; set; }

        [JsonProperty("sizeM", NullValueHandling = NullValueHandling.Ignore)]
        public object SizeM { get; set; }

        [JsonProperty("sizeNum", NullValueHandling = NullValueHandling.Ignore)]
        public object SizeNum { get; set; }

        [JsonProperty("sizePct", NullValueHandling = NullValueHandling.Ignore)]
        public double? SizePct { get; set; }

        /// <summary>
        /// SizeType is kept as the raw string sent, and no code here checks it against which size
        /// fields are populated.
        /// </summary>
        [JsonProperty("sizeType", NullValueHandling = NullValueHandling.Ignore)]
        public string SizeType { get; set; }
    }
}
