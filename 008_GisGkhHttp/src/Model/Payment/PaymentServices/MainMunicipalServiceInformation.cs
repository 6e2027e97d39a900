/*
 * Declares two JSON shapes that pair a service with its ServiceInformation. The first is for
 * piecemeal payment rows and also carries the main municipal service and grouping data. The
 * second, smaller one is for recalculation rows.
 */
using GisGkhHttp.Model.Payment.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    /// <summary>
    /// Grouping flags are nullable here, so a missing or null key gives null instead of false.
    /// </summary>
    public class MainMunicipalPiecemealPaymentServiceInformation
    {
        [JsonProperty("service")] public ServicePiecemealPayment Service { get; set; }
        [JsonProperty("serviceInformation")] public ServiceInformation ServiceInformation { get; set; }
        [JsonProperty("mainMunicipalService")] public MainMunicipalService MainMunicipalService { get; set; }
        [JsonProperty("groupedRow")] public bool? GroupedRow { get; set; }
        [JsonProperty("municipalService")] public object MunicipalService { get; set; }
        [JsonProperty("mainMunicipalServiceInformations")] public object MainMunicipalServiceInformations { get; set; }
        [JsonProperty("groupingRow")] public bool? GroupingRow { get; set; }
    }
    /// <summary>
    /// Holds only the service and its information; Json.NET ignores other JSON keys unless the
    /// serializer settings say otherwise.
    /// </summary>
    public class MainMunicipalRecalculationPaymentServiceInformation
    {
        [JsonProperty("service")] public ServiceRecalculationPayment Service { get; set; }
        [JsonProperty("serviceInformation")] public ServiceInformation ServiceInformation { get; set; }
    }
}
