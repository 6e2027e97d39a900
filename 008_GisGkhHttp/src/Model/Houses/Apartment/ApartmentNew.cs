/*
 * Body for adding a premise. NullValueHandling.Ignore omits whichever premise object is null,
 * while fiasHouseCode is always written, as JSON null when unset.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;

using Newtonsoft.Json;

namespace GisGkhHttp.Model.Houses.Apartment
{
    public class ApartmentNew
    {
        [JsonProperty("residentialPremise", NullValueHandling = NullValueHandling.Ignore)]
        public ResidentialPremise ResidentialPremise { get; set; }

        [JsonProperty("nonResidentialPremise", NullValueHandling = NullValueHandling.Ignore)]
        public NonResidentialPremise NonResidentialPremise { get; set; }

        [JsonProperty("fiasHouseCode")]
        public object FiasHouseCode { get; set; }
    }
}
