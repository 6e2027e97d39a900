/*
 * The services tied to one contract object as the JSON carries them: its management period, flags,
 * the FIAS house address, and two lists, one of additional services and one of communal services.
 * Each service entry holds its own period, its providing dates and a base document, all left out
 * of the JSON when null, with its service reference nested inside. ContractType holds one constant
 * naming the agreement type for contracts made with residents.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Address;

namespace GisGkhHttp.Model.Managment.ContractObjectService
{
    /// <summary>
    /// Its member is a const, so code that uses it gets the value fixed in at compile time.
    /// </summary>
    public static class ContractType
    {
        /// <summary>A contract for utility services made with the residents themselves.</summary>
        public const AgreementType IndividualResidental = AgreementType.MUNICIPAL_SERVICE;
    }

    /// <summary>
    /// The additional service reference carries an actual flag that the communal one lacks.
    /// </summary>
    public class ServiceAdditonal
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("actual")] public bool Actual { get; set; }
    }

    public class ServiceCommunal
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
    }

    /// <summary>
    /// AdditionalServiceCO and CommunalServiceCO have the same fields and differ only in the type
    /// of their service reference.
    /// </summary>
    public class AdditionalServiceCO
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("service")] public ServiceAdditonal Service { get; set; }
        [JsonProperty("dateFrom", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? DateFrom { get; set; }
        [JsonProperty("dateTo", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? DateTo { get; set; }
        /// <summary>
        /// Left out when null, unlike the parent's baseDocumentGuid, which is always written.
        /// </summary>
        [JsonProperty("baseDocumentGuid", NullValueHandling = NullValueHandling.Ignore)] public string BaseDocumentGuid { get; set; }
        [JsonProperty("providingDateStart", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? ProvidingDateStart { get; set; }
        [JsonProperty("providingDateFinish", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? ProvidingDateFinish { get; set; }
        [JsonProperty("organizationSendPayment", NullValueHandling = NullValueHandling.Ignore)] public string OrganizationSendPayment { get; set; }
    }

    public class CommunalServiceCO
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("service")] public ServiceCommunal Service { get; set; }
        [JsonProperty("dateFrom", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? DateFrom { get; set; }
        [JsonProperty("dateTo", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? DateTo { get; set; }
        [JsonProperty("baseDocumentGuid", NullValueHandling = NullValueHandling.Ignore)] public string BaseDocumentGuid { get; set; }
        [JsonProperty("providingDateStart", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? ProvidingDateStart { get; set; }
        [JsonProperty("providingDateFinish", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? ProvidingDateFinish { get; set; }
        [JsonProperty("organizationSendPayment", NullValueHandling = NullValueHandling.Ignore)] public string OrganizationSendPayment { get; set; }
    }

    public class ContractObjectServices
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        /// <summary>
        /// A long, so it is written as 0 when not set.
        /// </summary>
        [JsonProperty("lastUpdate")] public long LastUpdate { get; set; }
        [JsonProperty("baseDocumentGuid")] public string BaseDocumentGuid { get; set; }
        [JsonProperty("documentGuid")] public string DocumentGuid { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so a missing value reads as DateTime.MinValue and is still
        /// written through DateConverter.
        /// </summary>
        [JsonProperty("managedDateStart")] [JsonConverter(typeof(DateConverter))] public DateTime ManagedDateStart { get; set; }
        [JsonProperty("managedDateEnd")] [JsonConverter(typeof(DateConverter))] public DateTime ManagedDateEnd { get; set; }
        [JsonProperty("managedByOrg")] public bool ManagedByOrg { get; set; }
        [JsonProperty("published")] public bool Published { get; set; }
        /// <summary>
        /// The address object is written even when null; only its inner levels drop out when null.
        /// </summary>
        [JsonProperty("fiasHouseAddress")] public FiasHouseAddress FiasHouseAddress { get; set; }
        [JsonProperty("additionalServiceList")] public AdditionalServiceCO[] AdditionalServiceList { get; set; }
        [JsonProperty("communalServiceList")] public CommunalServiceCO[] CommunalServiceList { get; set; }
    }
}
