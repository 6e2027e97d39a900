/*
 * Describes a house address as a chain of references: region, area, city, settlement, planning
 * element, street and house. It adds the number, text address, OKTMO value and formatted address.
 * No null handling is set, so null members are written as JSON null under default settings.
 */
using GisGkhHttp.Model;
using Newtonsoft.Json;
using System;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals
{
    public class House
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }

        [JsonProperty("regionRef")]
        public RegionRef RegionRef { get; set; }

        /// <summary>
        /// AreaRef, SettlementRef and PlanningStructureElementRef resolve to this namespace's own
        /// non-nullable types, which take precedence over the using import. RegionRef, CityRef,
        /// StreetRef and HouseRef come from the imported RegistrationPeriodBreaks namespace.
        /// </summary>
        [JsonProperty("areaRef")]
        public AreaRef AreaRef { get; set; }

        [JsonProperty("cityRef")]
        public CityRef CityRef { get; set; }

        [JsonProperty("settlementRef")]
        public SettlementRef SettlementRef { get; set; }

        [JsonProperty("planningStructureElementRef")]
        public PlanningStructureElementRef PlanningStructureElementRef { get; set; }

        [JsonProperty("streetRef")]
        public StreetRef StreetRef { get; set; }

        [JsonProperty("houseRef")]
        public HouseRef HouseRef { get; set; }

        [JsonProperty("houseNumber")]
        public string HouseNumber { get; set; }

        [JsonProperty("houseTextAddress")]
        public string HouseTextAddress { get; set; }

        [JsonProperty("oktmo")]
        public OktmoBase Oktmo { get; set; }

        [JsonProperty("formattedAddress")]
        public string FormattedAddress { get; set; }
    }
}
