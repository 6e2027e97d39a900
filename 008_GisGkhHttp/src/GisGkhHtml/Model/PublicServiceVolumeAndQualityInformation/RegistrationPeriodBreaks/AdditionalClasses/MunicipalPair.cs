/*
 * Pairs one Service with one Resource under the JSON keys service and resource.
 * RegistrationPeriodBreakInfo holds these in its municipalPairs array.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.AdditionalClasses
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class MunicipalPair
    {
        [JsonProperty("service")]
        public Service Service { get; set; }

        [JsonProperty("resource")]
        public Resource Resource { get; set; }
    }
}
