/*
 * Models one payment document received as JSON and filled by Newtonsoft.Json through the
 * JsonProperty names. The root object ties the data together: Receiver leads to the recipient
 * organisation, and PaymentServiceCharges and PaymentDocumentServiceDebts hold per-service charge
 * and debt arrays with their own totals. PaymentReferenceInformation, PiecemealPaymentInformation
 * and PaymentRecalculationInformation carry the supporting breakdowns. Each value-type property is
 * nullable, so a key missing from a response leaves null rather than a zero or false that would
 * look like real data.
 */
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using GisGkhHttp.Model.Common.Address;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PaymentDoc
    {

        /// <summary>
        /// Guid and RootGuid are plain strings, not System.Guid, so their format is not checked on
        /// reading, and == compares them case-sensitively: the same GUID written once in upper case
        /// and once in lower case compares unequal.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }


        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// Year and Month are separate nullable ints with no range check. A response with month 13
        /// is stored as 13, and a response without a month key leaves null.
        /// </summary>
        [JsonProperty("year")]
        public int? Year { get; set; }

        [JsonProperty("month")]
        public int? Month { get; set; }

        /// <summary>
        /// Account, House and Payer use types from the Accounts and Common.Address namespaces. Each
        /// stays null when its key is missing or null in the JSON.
        /// </summary>
        [JsonProperty("account")]
        public AccountData Account { get; set; }

        [JsonProperty("house")]
        public House House { get; set; }

        [JsonProperty("payer")]
        public Payer Payer { get; set; }

        [JsonProperty("paymentDocumentId")]
        public string PaymentDocumentId { get; set; }

        [JsonProperty("paymentDocumentNumber")]
        public string PaymentDocumentNumber { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("statusDate")]
        public string StatusDate { get; set; }

        [JsonProperty("prepareDate")]
        public string PrepareDate { get; set; }

        /// <summary>
        /// InvoiceDate and WithdrawDate are object while the other dates are string. Under
        /// Newtonsoft's default date handling, a date-shaped string here can therefore arrive as a
        /// boxed DateTime instead of text.
        /// </summary>
        [JsonProperty("invoiceDate")]
        public object InvoiceDate { get; set; }

        [JsonProperty("reminder")]
        public double? Reminder { get; set; }

        [JsonProperty("insurance")]
        public bool? Insurance { get; set; }

        [JsonProperty("withdrawDate")]
        public object WithdrawDate { get; set; }

        [JsonProperty("totalSquare")]
        public double? TotalSquare { get; set; }

        [JsonProperty("residentialSquare")]
        public double? ResidentialSquare { get; set; }

        [JsonProperty("heatedSquare")]
        public double? HeatedSquare { get; set; }

        [JsonProperty("livingCount")]
        public int? LivingCount { get; set; }

        [JsonProperty("lastEventGuid")]
        public string LastEventGuid { get; set; }

        [JsonProperty("lastEvent")]
        public LastEvent LastEvent { get; set; }

        [JsonProperty("receiver")]
        public Receiver Receiver { get; set; }

        [JsonProperty("capitalRepairPaymentInformation")]
        public object CapitalRepairPaymentInformation { get; set; }

        /// <summary>
        /// Each nested breakdown block below is null when the response omits it. Code that walks,
        /// for example, PaymentServiceCharges.MainMunicipalServiceCharges must null-check both the
        /// block and its array.
        /// </summary>
        [JsonProperty("paymentServiceCharges")]
        public PaymentServiceCharges PaymentServiceCharges { get; set; }

        [JsonProperty("paymentDocumentServiceDebts")]
        public PaymentDocumentServiceDebts PaymentDocumentServiceDebts { get; set; }

        [JsonProperty("paymentReferenceInformation")]
        public PaymentReferenceInformation PaymentReferenceInformation { get; set; }

        [JsonProperty("piecemealPaymentInformation")]
        public PiecemealPaymentInformation PiecemealPaymentInformation { get; set; }

        [JsonProperty("paymentRecalculationInformation")]
        public PaymentRecalculationInformation PaymentRecalculationInformation { get; set; }

        /// <summary>
        /// ActionList holds JSON objects as JObject elements. An empty JSON array gives a
        /// zero-length array, while a missing key gives null.
        /// </summary>
        [JsonProperty("actionList")]
        public object[] ActionList { get; set; }

        [JsonProperty("insuranceProductChoice")]
        public object InsuranceProductChoice { get; set; }

        [JsonProperty("insuranceProductChoicePossible")]
        public bool? InsuranceProductChoicePossible { get; set; }

        [JsonProperty("additionalInfo")]
        public object AdditionalInfo { get; set; }

        [JsonProperty("printFormAddress")]
        public string PrintFormAddress { get; set; }

        [JsonProperty("calcShares")]
        public CalcShare[] CalcShares { get; set; }

        [JsonProperty("accountNumber")]
        public string AccountNumber { get; set; }

        [JsonProperty("accountNumberGisHcs")]
        public string AccountNumberGisHcs { get; set; }

        /// <summary>
        /// TotalWithDebtAndAdvance, Total, AlreadyPayed and PaidSum are independent double? values
        /// stored as sent. Nothing in this class derives one from another, and
        /// UseTotalWithDebtAndAdvance is only a flag stored beside them.
        /// </summary>
        [JsonProperty("totalWithDebtAndAdvance")]
        public double? TotalWithDebtAndAdvance { get; set; }

        [JsonProperty("electricityCostDetails")]
        public object[] ElectricityCostDetails { get; set; }

        [JsonProperty("total")]
        public double? Total { get; set; }

        [JsonProperty("alreadyPayed")]
        public double? AlreadyPayed { get; set; }

        [JsonProperty("lastPaymentDate")]
        public string LastPaymentDate { get; set; }

        [JsonProperty("oneOrMoreValuesDoNotCorrespondAutomaticallyCalculated")]
        public bool? OneOrMoreValuesDoNotCorrespondAutomaticallyCalculated { get; set; }

        [JsonProperty("oneOrMoreValuesDoNotCorrespondAutomaticallyCalculatedSubtotal")]
        public bool? OneOrMoreValuesDoNotCorrespondAutomaticallyCalculatedSubtotal { get; set; }

        [JsonProperty("penaltiesAndCourtExpensesTotal")]
        public double? PenaltiesAndCourtExpensesTotal { get; set; }

        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }

        [JsonProperty("gzhiForm")]
        public bool? GzhiForm { get; set; }

        /// <summary>
        /// Each element of this list uses PaymentReceiverWithServicesDTO. The array is null when
        /// the key is absent and has length zero when the JSON sends [].
        /// </summary>
        [JsonProperty("paymentReceiverWithServicesDTOList")]
        public PaymentReceiverWithServicesDTO[] PaymentReceiverWithServicesDTOList { get; set; }

        [JsonProperty("useTotalWithDebtAndAdvance")]
        public bool? UseTotalWithDebtAndAdvance { get; set; }

        [JsonProperty("containsAnnualCapitalRepairCharge")]
        public object ContainsAnnualCapitalRepairCharge { get; set; }

        [JsonProperty("paidSum")]
        public double? PaidSum { get; set; }

        [JsonProperty("maxIndexOfCitizenFeeAmountForMunicipalServicesInMunicipality")]
        public object MaxIndexOfCitizenFeeAmountForMunicipalServicesInMunicipality { get; set; }

        [JsonProperty("subsidiesCompensationsAndOtherSocialSupportMeasures")]
        public object SubsidiesCompensationsAndOtherSocialSupportMeasures { get; set; }
        
    }
}
