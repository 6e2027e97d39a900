/*
 * Search request for the premises of one house, serialized with Newtonsoft.Json. The single
 * constructor fills every field, so each new request asks for actual premises, matches flat
 * numbers anywhere, sends debt and apartment-UID matching as false, disables role filtering and
 * sorts by flatNumber ascending.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Houses.Apartment
{
    public class ApartmentSearchRequest
    {
        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set;}

        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("debt")]
        public bool Debt { get; set; }
        
        [JsonProperty("sortCriteria")]
        public SortCriteria SortCriteria { get; set; }

        [JsonProperty("disableRoleFiltering")]
        public bool DisableRoleFiltering { get; set; }

        [JsonProperty("searchFlatNumberAnywhere")]
        public bool SearchFlatNumberAnywhere { get; set; }

        [JsonProperty("searchApartmentUidAnywhere")]
        public bool SearchApartmentUidAnywhere { get; set; }

        [JsonProperty("residentialPremisesWithoutPorch", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ResidentialPremisesWithoutPorch { get; set; }

        public ApartmentSearchRequest(string guid, bool isWithoutPorch)
        {
            // Only true is ever written. false becomes null, which NullValueHandling.Ignore drops
            // from the JSON, so the service sees no residentialPremisesWithoutPorch key at all
            // rather than a false value.
            if (isWithoutPorch)
            {
                ResidentialPremisesWithoutPorch = true;
            }
            else
            {
                ResidentialPremisesWithoutPorch = null;
            }

            {
                SearchApartmentUidAnywhere  = false;
                SearchFlatNumberAnywhere    = true;
                Actual                      = true ;
                Debt                        = false;
                DisableRoleFiltering        = true ;
                HouseGuid                   = guid ;
                // SortedBy carries the JSON key name, so it must match the key exactly as the
                // service spells it.
                SortCriteria = new SortCriteria
                {
                    Asceding = true,
                    SortedBy = "flatNumber"
                };
            }
        }
    }
}
