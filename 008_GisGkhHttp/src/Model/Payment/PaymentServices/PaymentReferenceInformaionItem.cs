/*
 * Describes one row of reference information for a service, pairing the service with its details.
 * GroupedRow and GroupingRow are nullable, so null means the flag was not sent, not false.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PaymentReferenceInformaionItem
    {
        [JsonProperty("service")]
        public ServiceBase Service { get; set; }

        [JsonProperty("serviceInformation")]
        public ServiceInformation ServiceInformation { get; set; }

        [JsonProperty("groupedRow")]
        public bool? GroupedRow { get; set; }

        [JsonProperty("mainMunicipalServiceInformations")]
        public object MainMunicipalServiceInformations { get; set; }

        [JsonProperty("groupingRow")]
        public bool? GroupingRow { get; set; }

        [JsonProperty("municipalResourceInformations")]
        public object MunicipalResourceInformations { get; set; }
    }
}
