/*
 * Json.NET model for an organization's payment-document settings. The switches are nullable
 * booleans, so a missing or null JSON value stays null instead of becoming false. The three
 * transfer settings and the debt setting are typed with PpaAllowedTransferType and
 * PpaAllowedDebtType, which are declared elsewhere.
 */
using Newtonsoft.Json;
using System;
using GisGkhHttp.Model.Enums;

namespace GisGkhHttp.Model.Ppa
{
    public class OrganizationSettings
    {
        /// <summary>
        /// Guid and the two date fields are left as object, so any JSON token is stored without
        /// conversion.
        /// </summary>
        [JsonProperty("guid")]
        public object Guid { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("lastEventDate")]
        public object LastEventDate { get; set; }

        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }

        [JsonProperty("autoAcknowledgment")]
        public bool? AutoAcknowledgment { get; set; }

        [JsonProperty("notBlockDelegatedInf")]
        public bool? NotBlockDelegatedInf { get; set; }

        [JsonProperty("createPaymentDocument")]
        public bool? CreatePaymentDocument { get; set; }

        [JsonProperty("autoPaymentDocument")]
        public bool? AutoPaymentDocument { get; set; }

        /// <summary>
        /// "isDefault" and "default" are separate JSON keys, each kept in its own property. Neither
        /// is derived from the other.
        /// </summary>
        [JsonProperty("isDefault")]
        public bool? IsDefault { get; set; }

        [JsonProperty("receiveMail")]
        public bool? ReceiveMail { get; set; }

        [JsonProperty("transferByServiceProviderAgreement")]
        public PpaAllowedTransferType TransferByServiceProviderAgreement { get; set; }

        [JsonProperty("transferByManagementAgreement")]
        public PpaAllowedTransferType TransferByManagementAgreement { get; set; }

        [JsonProperty("transferByTenancyAgreement")]
        public PpaAllowedTransferType TransferByTenancyAgreement { get; set; }

        [JsonProperty("debtUnderPaymentDocument")]
        public PpaAllowedDebtType DebtUnderPaymentDocument { get; set; }

        [JsonProperty("default")]
        public bool? Default { get; set; }
    }
}
