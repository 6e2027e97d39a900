/*
 * Newtonsoft.Json data shapes for payer, account and address records, mapping JSON keys to
 * properties with no logic of their own. An Account nests one Payer, and an Address nests Region,
 * City, Street and House2 objects, which share the same bookkeeping keys plus a code. Properties
 * typed object take whatever JSON token arrives, with no conversion or typing. Non-nullable bool
 * properties fall back to false when their key is absent.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Payment.PaymentServices {
    /// <summary>
    /// A person or organization on an account, with its name and two flags.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class Payer {
        /// <summary>
        /// PersonRef and OrganizationRef are object-typed, so either can hold a nested JSON
        /// structure, a primitive or null, exactly as the response sends it.
        /// </summary>
        [JsonProperty("personRef")]
        public object PersonRef { get; set; }
        [JsonProperty("organizationRef")]
        public object OrganizationRef { get; set; }
        [JsonProperty("lastName")]
        public string LastName { get; set; }
        /// <summary>
        /// Unlike LastName, FirstName and Patronymic are object-typed, so code reading them must
        /// check the runtime type before treating them as text.
        /// </summary>
        [JsonProperty("firstName")]
        public object FirstName { get; set; }
        [JsonProperty("patronymic")]
        public object Patronymic { get; set; }
        /// <summary>
        /// Non-nullable, so a response without the tenant key leaves this false.
        /// </summary>
        [JsonProperty("tenant")]
        public bool Tenant { get; set; }
        [JsonProperty("notIndRegistry")]
        public bool NotIndRegistry { get; set; }
    }

    /// <summary>
    /// A personal account record, with its identifiers, status and the Payer it belongs to.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class Account {
        /// <summary>
        /// The account identifiers in this class are kept as strings as received rather than parsed
        /// into numbers or Guid values.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }
        /// <summary>
        /// Typed object here, unlike the long? used for the same key in
        /// NotificationOfOrderExecution, so callers must convert it themselves.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }
        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }
        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }
        [JsonProperty("accountType")]
        public string AccountType { get; set; }
        [JsonProperty("accountNumber")]
        public string AccountNumber { get; set; }
        [JsonProperty("accountNumberGisHcs")]
        public string AccountNumberGisHcs { get; set; }
        [JsonProperty("accountServicesId")]
        public string AccountServicesId { get; set; }
        [JsonProperty("accountStatus")]
        public string AccountStatus { get; set; }
        /// <summary>
        /// No DateConverter is attached, so the close date stays as whatever raw token was received
        /// rather than a DateTime.
        /// </summary>
        [JsonProperty("closeDate")]
        public object CloseDate { get; set; }
        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }
        [JsonProperty("insuranceProductChoice")]
        public object InsuranceProductChoice { get; set; }
        /// <summary>
        /// Null when the payer key is absent or null, so callers must check before reading the
        /// payer's names.
        /// </summary>
        [JsonProperty("payer")]
        public Payer Payer { get; set; }
        /// <summary>
        /// As with the Payer flags, an absent key leaves this false.
        /// </summary>
        [JsonProperty("addedManually")]
        public bool AddedManually { get; set; }
    }

    /// <summary>
    /// One level of the address hierarchy. City, Street and House2 repeat this exact key set but
    /// share no base type, so a key added to one must be added to each separately.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class Region {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }
        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }
        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }
        /// <summary>
        /// Besides Guid, Code is the only string-typed value; the other keys of this class are kept
        /// as untyped tokens.
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }
    }

    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class City {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }
        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }
        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
    }

    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class Street {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }
        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }
        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
    }

    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class House2 {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }
        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }
        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Only Region, City, Street and House get typed classes; Area, Ctar, Settlement and the other
    /// object-typed levels are kept as raw tokens.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class Address {
        [JsonProperty("region")]
        public Region Region { get; set; }
        [JsonProperty("area")]
        public object Area { get; set; }
        [JsonProperty("city")]
        public City City { get; set; }
        [JsonProperty("ctar")]
        public object Ctar { get; set; }
        [JsonProperty("settlement")]
        public object Settlement { get; set; }
        [JsonProperty("planningStructureElement")]
        public object PlanningStructureElement { get; set; }
        [JsonProperty("street")]
        public Street Street { get; set; }
        [JsonProperty("additionalTerritory")]
        public object AdditionalTerritory { get; set; }
        [JsonProperty("additionalTerStreet")]
        public object AdditionalTerStreet { get; set; }
        /// <summary>
        /// The house object and the separate houseNumber string are read from different keys, so
        /// either one can be present without the other.
        /// </summary>
        [JsonProperty("house")]
        public House2 House { get; set; }
        [JsonProperty("houseNumber")]
        public string HouseNumber { get; set; }
        [JsonProperty("buildingNumber")]
        public object BuildingNumber { get; set; }
        [JsonProperty("structNumber")]
        public object StructNumber { get; set; }
    }
}
