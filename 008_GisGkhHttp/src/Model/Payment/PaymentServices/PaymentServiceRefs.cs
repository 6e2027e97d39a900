using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PaymentReceiverDTO
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)] public string RootGuid { get; set; }
    }

    public class PaymentReceiverDTO2 : PaymentReceiverDTO
    {
    }

    public class PaymentReceiverWithServicesDTO
    {
        [JsonProperty("paymentReceiverDTO", NullValueHandling = NullValueHandling.Ignore)] public PaymentReceiverDTO PaymentReceiverDTO { get; set; }
        [JsonProperty("serviceGuids", NullValueHandling = NullValueHandling.Ignore)] public string[] ServiceGuids { get; set; }
    }

    public class PpaOrganization
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("fullName", NullValueHandling = NullValueHandling.Ignore)] public string FullName { get; set; }
    }

    public class ServiceBase
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class ServiceInfo : ServiceBase
    {
    }

    public class ServicePiecemealPayment : ServiceBase
    {
    }

    public class ServiceRecalculationPayment : ServiceBase
    {
    }

    public class ServiceInformation
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class House
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)] public string HouseGuid { get; set; }
    }
}
