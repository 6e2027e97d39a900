/*
 * Holds one page of houses linked to a work agreement, with the elementList array and a nullable
 * total.
 */
using Newtonsoft.Json;
namespace GisGkhHttp.Model.AgreementWork.Houses
{
    public class AgreementWorkHouse
    {
        [JsonProperty("elementList")]
        public AwHousesElement[] AwHousesElementList { get; set; }

        [JsonProperty("total")]
        public int? Total { get; set; }
    }
}
