/*
 * Models a JSON search filter: a house reference nested under addressSearchCriteria, plus a list
 * of agreement status names.
 */
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class AgreementsDocumentsSearch
    {
        [JsonProperty("addressSearchCriteria")]
        public AddressSearchCriteria AddressSearchCriteria { get; set; }
        /// <summary>
        /// Statuses are plain strings here, not the ManagementAgreementStatus enum, so nothing
        /// checks the names before they are sent.
        /// </summary>
        [JsonProperty("agreementStatusList")]
        public List<string> AgreementStatusList { get; set; }
    }

    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class AddressSearchCriteria
    {
        /// <summary>
        /// HouseRef omits its null lastUpdate and actual keys, so a filter can carry only a guid
        /// and code.
        /// </summary>
        [JsonProperty("houseRef")]
        public HouseRef HouseRef { get; set; }
    }
}
