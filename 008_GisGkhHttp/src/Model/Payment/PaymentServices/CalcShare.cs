/*
 * Models a calculation share tying a house, an apartment and a room to a share size, with
 * annulment details and a status. Newtonsoft.Json fills it from the keys in the attributes.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    public class CalcShare
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// Each location appears twice, once as a guid string and once as a nested object. The two
        /// are not cross-checked, so either may be null while the other is set.
        /// </summary>
        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }

        [JsonProperty("apartmentGuid")]
        public string ApartmentGuid { get; set; }

        [JsonProperty("roomGuid")]
        public string RoomGuid { get; set; }
        [JsonProperty("fiasHouseCode")]
        public string FiasHouseCode { get; set; }

        /// <summary>
        /// ShareSize is nullable, so an absent share reads as null rather than 0.
        /// </summary>
        [JsonProperty("shareSize")]
        public double? ShareSize { get; set; }

        [JsonProperty("house")]
        public House House { get; set; }

        [JsonProperty("apartment")]
        public Apartment Apartment { get; set; }

        [JsonProperty("room")]
        public object Room { get; set; }

        /// <summary>
        /// Annulled is nullable, and AnnulInfo is a separate string with no link to it enforced in
        /// this model.
        /// </summary>
        [JsonProperty("annulled")]
        public bool? Annulled { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("annulInfo")]
        public string AnnulInfo { get; set; }

        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }

    }
}
