/*
 * Reference shapes for payment receivers, organizations, services and houses in the payment
 * services model. Every property here is dropped from the JSON when null, so an object serializes
 * only what the caller filled in. ServiceBase supplies guid, code and name to the service types
 * that extend it.
 */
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

    /// <summary>
    /// Adds nothing to PaymentReceiverDTO, so it serializes identically and differs only as a C#
    /// type.
    /// </summary>
    public class PaymentReceiverDTO2 : PaymentReceiverDTO
    {
    }

    public class PaymentReceiverWithServicesDTO
    {
        /// <summary>
        /// The property and its type share the name PaymentReceiverDTO, and an instance of a
        /// subclass such as PaymentReceiverDTO2 fits here too.
        /// </summary>
        [JsonProperty("paymentReceiverDTO", NullValueHandling = NullValueHandling.Ignore)] public PaymentReceiverDTO PaymentReceiverDTO { get; set; }
        /// <summary>
        /// Service guids are a bare string array, not nested service objects.
        /// </summary>
        [JsonProperty("serviceGuids", NullValueHandling = NullValueHandling.Ignore)] public string[] ServiceGuids { get; set; }
        [JsonProperty("paymentInformation", NullValueHandling = NullValueHandling.Ignore)] public PaymentInformation PaymentInformation { get; set; }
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

    /// <summary>
    /// Adds only the main municipal service name on top of the base fields.
    /// </summary>
    public class ServiceInfo : ServiceBase
    {
        [JsonProperty("mainMunicipalServiceName", NullValueHandling = NullValueHandling.Ignore)] public string MainMunicipalServiceName { get; set; }
    }

    /// <summary>
    /// Like ServiceRecalculationPayment below, this adds nothing to ServiceBase, so both write the
    /// same three keys.
    /// </summary>
    public class ServicePiecemealPayment : ServiceBase
    {
    }

    public class ServiceRecalculationPayment : ServiceBase
    {
    }

    /// <summary>
    /// Repeats guid, code and name instead of deriving from ServiceBase, then adds nullable
    /// amounts; a zero is written as 0 while a null leaves the key out, so the two cases stay
    /// distinguishable.
    /// </summary>
    public class ServiceInformation
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
        [JsonProperty("sum", NullValueHandling = NullValueHandling.Ignore)] public double? Sum { get; set; }
        [JsonProperty("recalculationReason", NullValueHandling = NullValueHandling.Ignore)] public string RecalculationReason { get; set; }
        /// <summary>
        /// The individual consumption figures and the whole-house need figures are separate inputs,
        /// and no value here is computed from another.
        /// </summary>
        [JsonProperty("individualConsumptionNorm", NullValueHandling = NullValueHandling.Ignore)] public double? IndividualConsumptionNorm { get; set; }
        [JsonProperty("individualConsumptionCurrentValue", NullValueHandling = NullValueHandling.Ignore)] public double? IndividualConsumptionCurrentValue { get; set; }
        [JsonProperty("houseTotalIndividualConsumption", NullValueHandling = NullValueHandling.Ignore)] public double? HouseTotalIndividualConsumption { get; set; }
        [JsonProperty("houseTotalHouseOverallNeeds", NullValueHandling = NullValueHandling.Ignore)] public double? HouseTotalHouseOverallNeeds { get; set; }
        [JsonProperty("houseOverallNeedsNorm", NullValueHandling = NullValueHandling.Ignore)] public double? HouseOverallNeedsNorm { get; set; }
        [JsonProperty("houseOverallNeedsCurrentValue", NullValueHandling = NullValueHandling.Ignore)] public double? HouseOverallNeedsCurrentValue { get; set; }
        /// <summary>
        /// The percent and sum fields for piecemeal payment are independent, so setting the percent
        /// fills neither sum.
        /// </summary>
        [JsonProperty("piecemealPaymentPercent", NullValueHandling = NullValueHandling.Ignore)] public double? PiecemealPaymentPercent { get; set; }
        [JsonProperty("piecemealPaymentSum", NullValueHandling = NullValueHandling.Ignore)] public double? PiecemealPaymentSum { get; set; }
        [JsonProperty("piecemealPaymentPercentRub", NullValueHandling = NullValueHandling.Ignore)] public double? PiecemealPaymentPercentRub { get; set; }
        [JsonProperty("paymentPeriodPiecemealPaymentSum", NullValueHandling = NullValueHandling.Ignore)] public double? PaymentPeriodPiecemealPaymentSum { get; set; }
        [JsonProperty("pastPaymentPeriodPiecemealPaymentSum", NullValueHandling = NullValueHandling.Ignore)] public double? PastPaymentPeriodPiecemealPaymentSum { get; set; }
    }

    /// <summary>
    /// Carries both guid and houseGuid as separate optional keys; nothing here links their values.
    /// </summary>
    public class House
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)] public string HouseGuid { get; set; }
    }
}
