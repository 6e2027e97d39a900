/*
 * Wraps an array of ResultList entries together with an entitiesCount number. Either one is
 * omitted from output when null.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class MunicipalServiceOkeiLinkResource
    {
        [JsonProperty("resultList", NullValueHandling = NullValueHandling.Ignore)]
        public ResultList[] ResultList { get; set; }

        [JsonProperty("entitiesCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? EntitiesCount { get; set; }
    }
}
