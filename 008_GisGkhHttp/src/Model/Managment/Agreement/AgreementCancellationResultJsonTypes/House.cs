/*
 * Deserializes one house address from a cancellation result, with Newtonsoft.Json binding each
 * property to the key named in its JsonProperty. The address arrives in two forms: nested
 * reference objects for region, city, street and house plus an oktmo object, and plain text in
 * houseNumber, postalCode, formattedAddress and houseTextAddress. Aggregated is a non-nullable
 * bool, so a missing key reads as false and a JSON null makes the read fail.
 */
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GisGkhHttp.Model.Managment.Agreement.AgreementCancellationResultJsonTypes
{
    /// <summary>
    /// House address as returned with a cancellation result. LastUpdate is a millisecond timestamp;
    /// a missing value reads as 0.
    /// </summary>
    public class House
    {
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
    
        [JsonProperty("oktmo")]
        public OktmoBase Oktmo { get; set; }
    
        [JsonProperty("estStatus")]
        public string EstStatus { get; set; }
    
        [JsonProperty("strStatus")]
        public string StrStatus { get; set; }
    
        [JsonProperty("formattedAddress")]
        public string FormattedAddress { get; set; }
    
        [JsonProperty("aggregated")]
        public bool Aggregated { get; set; }
    
        [JsonProperty("houseTextAddress")]
        public string HouseTextAddress { get; set; }
    }
}
