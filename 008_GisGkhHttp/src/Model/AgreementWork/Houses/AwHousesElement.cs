/*
 * Describes one house linked to a work agreement, with its address as a FiasHouseAddress and a set
 * of optional status flags. The flags are nullable, so a key missing from the JSON stays null
 * rather than false.
 */
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Address;

using Newtonsoft.Json;
namespace GisGkhHttp.Model.AgreementWork.Houses
{
    public class AwHousesElement
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Here the timestamp is an int, while the agreement classes use long.
        /// </summary>
        [JsonProperty("lastUpdate")]
        public int LastUpdate { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("fiasHouseAddress")]
        public FiasHouseAddress FiasHouseAddress { get; set; }

        [JsonProperty("roomNumberManual")]
        public bool? RoomNumberManual { get; set; }

        [JsonProperty("apartmentNumberManual")]
        public bool? ApartmentNumberManual { get; set; }

        /// <summary>
        /// Only the lastUpdate and actual fields of the house type are kept. Other keys in that
        /// object are ignored.
        /// </summary>
        [JsonProperty("houseType")]
        public AwHousesHouseType HouseType { get; set; }

        [JsonProperty("annuledInAgreements")]
        public bool? AnnuledInAgreements { get; set; }

        [JsonProperty("blockedInAgreements")]
        public bool? BlockedInAgreements { get; set; }

        [JsonProperty("annuledInHomeManagement")]
        public bool? AnnuledInHomeManagement { get; set; }
    }
}
