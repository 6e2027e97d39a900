/*
 * Describes a house address used as the houses element of the break add, edit and info models. It
 * holds references from region through area, city, settlement, planning element and street down to
 * the house, plus number, text address, OKTMO value and formatted address. Null members are
 * dropped on output.
 */
using GisGkhHttp.Model;
using Newtonsoft.Json;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class House
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// LastUpdate is a non-nullable long, so the ignore setting never drops it. A house built
        /// without a stamp still sends lastUpdate as 0.
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public long LastUpdate { get; set; }

        [JsonProperty("regionRef", NullValueHandling = NullValueHandling.Ignore)]
        public RegionRef RegionRef { get; set; }

        /// <summary>
        /// Every reference type here resolves to this namespace, so each one's fields are nullable
        /// and omitted when unset.
        /// </summary>
        [JsonProperty("areaRef", NullValueHandling = NullValueHandling.Ignore)]
        public AreaRef AreaRef { get; set; }

        [JsonProperty("cityRef", NullValueHandling = NullValueHandling.Ignore)]
        public CityRef CityRef { get; set; }

        [JsonProperty("settlementRef", NullValueHandling = NullValueHandling.Ignore)]
        public SettlementRef SettlementRef { get; set; }

        [JsonProperty("planningStructureElementRef", NullValueHandling = NullValueHandling.Ignore)]
        public PlanningStructureElementRef PlanningStructureElementRef { get; set; }

        [JsonProperty("streetRef", NullValueHandling = NullValueHandling.Ignore)]
        public StreetRef StreetRef { get; set; }

        [JsonProperty("houseRef", NullValueHandling = NullValueHandling.Ignore)]
        public HouseRef HouseRef { get; set; }

        [JsonProperty("houseNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseNumber { get; set; }

        [JsonProperty("houseTextAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseTextAddress { get; set; }

        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)]
        public OktmoBase Oktmo { get; set; }

        [JsonProperty("formattedAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string FormattedAddress { get; set; }
    }
}
