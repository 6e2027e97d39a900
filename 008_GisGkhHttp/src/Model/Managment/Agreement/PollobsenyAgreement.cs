/*
 * Defines the address parts used by the agreement result models. Region, city and street
 * references share one shape. HouseRef has optional fields. House combines the references with
 * address text, codes and status strings, and AgreementsDocumentsSearch also uses HouseRef
 * directly. Warnings has no members.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement
{
    public class RegionRef
    {
        /// <summary>
        /// Region, city and street references have identical fields; each is written in full, with
        /// null strings and default numbers when unset.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }
        /// <summary>
        /// Declared int here and in CityRef and StreetRef, while House.LastUpdate is long.
        /// </summary>
        [JsonProperty("lastUpdate")]
        public int LastUpdate { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("shortName")]
        public string ShortName { get; set; }
        [JsonProperty("actual")]
        public bool Actual { get; set; }
    }

    public class CityRef
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("lastUpdate")]
        public int LastUpdate { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("shortName")]
        public string ShortName { get; set; }
        [JsonProperty("actual")]
        public bool Actual { get; set; }
    }

    public class StreetRef
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("lastUpdate")]
        public int LastUpdate { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("shortName")]
        public string ShortName { get; set; }
        [JsonProperty("actual")]
        public bool Actual { get; set; }
    }

    /// <summary>
    /// Guid and Code are always written, while LastUpdate and Actual are nullable and omitted when
    /// null. A search filter can therefore send only identifiers.
    /// </summary>
    public class HouseRef
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int? LastUpdate { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }
    }

    public class House
    {
        /// <summary>
        /// A long, unlike the int LastUpdate of the nested references.
        /// </summary>
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }
        [JsonProperty("regionRef")]
        public RegionRef RegionRef { get; set; }
        [JsonProperty("cityRef")]
        public CityRef CityRef { get; set; }
        [JsonProperty("streetRef")]
        public StreetRef StreetRef { get; set; }
        [JsonProperty("houseRef")]
        public HouseRef HouseRef { get; set; }
        [JsonProperty("houseNumber")]
        public string HouseNumber { get; set; }
        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }
        /// <summary>
        /// OktmoBase is defined elsewhere in the model.
        /// </summary>
        [JsonProperty("oktmo")]
        public OktmoBase Oktmo { get; set; }
        [JsonProperty("estStatus")]
        public string EstStatus { get; set; }
        [JsonProperty("strStatus")]
        public string StrStatus { get; set; }
        /// <summary>
        /// Kept alongside HouseTextAddress as separate server-supplied strings; nothing here builds
        /// either from the reference parts.
        /// </summary>
        [JsonProperty("formattedAddress")]
        public string FormattedAddress { get; set; }
        [JsonProperty("aggregated")]
        public bool Aggregated { get; set; }
        [JsonProperty("houseTextAddress")]
        public string HouseTextAddress { get; set; }
    }

    /// <summary>
    /// No members: Newtonsoft.Json skips unknown keys by default, so whatever arrives under
    /// "warnings" is dropped and only the object's presence or null is kept.
    /// </summary>
    public class Warnings
    {

    }
}
