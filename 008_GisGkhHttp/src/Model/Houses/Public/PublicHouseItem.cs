/*
 * Request and response shapes for a public house search: PublicSearchRequest holds the criteria,
 * and PublicSearchResult holds the reply, with one PublicHouseItem per house in Items. Most
 * PublicHouseItem fields are typed object and keep whatever JSON token arrives, while Address,
 * ManagementOrganization, HouseType, HouseCondition and Oktmo bind to shared classes from
 * AdditionalClasses. The non-nullable value-type fields are where the JSON shape is strict: a JSON
 * null in any of them throws during deserialization.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Houses.Public
{
    public class PublicHouseItem
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("houseCancelled")]
        public object HouseCancelled { get; set; }

        [JsonProperty("asyncProcessing")]
        public object AsyncProcessing { get; set; }

        [JsonProperty("status")]
        public object Status { get; set; }

        [JsonProperty("cancellationReasonCode")]
        public object CancellationReasonCode { get; set; }

        [JsonProperty("cancellationComment")]
        public object CancellationComment { get; set; }

        [JsonProperty("address")]
        public Address Address { get; set; }

        [JsonProperty("planSeries")]
        public object PlanSeries { get; set; }

        [JsonProperty("planType")]
        public object PlanType { get; set; }

        [JsonProperty("buildingYear")]
        public object BuildingYear { get; set; }

        /// <summary>
        /// int, not int?: a JSON null throws, a missing key yields 0, and a year sent as the string
        /// "1975" is converted by Json.NET to 1975.
        /// </summary>
        [JsonProperty("operationYear")]
        public int OperationYear { get; set; }

        [JsonProperty("residentialPremiseCount")]
        public object ResidentialPremiseCount { get; set; }

        [JsonProperty("nonResidentialPremiseCount")]
        public object NonResidentialPremiseCount { get; set; }

        [JsonProperty("residentialPremiseActualCount")]
        public object ResidentialPremiseActualCount { get; set; }

        [JsonProperty("nonResidentialPremiseActualCount")]
        public object NonResidentialPremiseActualCount { get; set; }

        [JsonProperty("managementOrganization")]
        public ManagementOrganization ManagementOrganization { get; set; }

        [JsonProperty("municipalityOrganization")]
        public object MunicipalityOrganization { get; set; }

        /// <summary>
        /// Kept as text, so numeric comparisons need a parse first.
        /// </summary>
        [JsonProperty("maxFloorCount")]
        public string MaxFloorCount { get; set; }

        [JsonProperty("deterioration")]
        public object Deterioration { get; set; }

        [JsonProperty("houseType")]
        public HouseType HouseType { get; set; }

        [JsonProperty("totalSquare")]
        public object TotalSquare { get; set; }

        [JsonProperty("residentialSquare")]
        public object ResidentialSquare { get; set; }

        [JsonProperty("accountCount")]
        public object AccountCount { get; set; }

        [JsonProperty("houseCondition")]
        public HouseCondition HouseCondition { get; set; }

        [JsonProperty("devices")]
        public object Devices { get; set; }

        [JsonProperty("accountRefs")]
        public object AccountRefs { get; set; }

        [JsonProperty("apartmentsWithoutAccountCount")]
        public object ApartmentsWithoutAccountCount { get; set; }

        /// <summary>
        /// Non-nullable bool, as are BlockedHouse and CanceledOrAsyncProcessed below: a missing key
        /// reads as false, so false does not prove the server sent false, and a JSON null throws.
        /// </summary>
        [JsonProperty("ableEnterDeviceMetering")]
        public bool AbleEnterDeviceMetering { get; set; }

        [JsonProperty("houseManagementType")]
        public object HouseManagementType { get; set; }

        [JsonProperty("oktmo")]
        public Oktmo Oktmo { get; set; }

        [JsonProperty("canAdd")]
        public object CanAdd { get; set; }

        [JsonProperty("hasMunicipalServices")]
        public object HasMunicipalServices { get; set; }

        [JsonProperty("hasDummyShare")]
        public object HasDummyShare { get; set; }

        [JsonProperty("hasShare")]
        public object HasShare { get; set; }

        [JsonProperty("userOrganizationRole")]
        public object UserOrganizationRole { get; set; }

        [JsonProperty("blockedHouse")]
        public bool BlockedHouse { get; set; }

        [JsonProperty("cadastreNumber")]
        public object CadastreNumber { get; set; }

        [JsonProperty("oldCadastreNumber")]
        public object OldCadastreNumber { get; set; }

        [JsonProperty("canCancel")]
        public object CanCancel { get; set; }

        [JsonProperty("cancellationReason")]
        public object CancellationReason { get; set; }

        [JsonProperty("chiefFirstName")]
        public object ChiefFirstName { get; set; }

        [JsonProperty("chiefLastName")]
        public object ChiefLastName { get; set; }

        [JsonProperty("chiefMiddleName")]
        public object ChiefMiddleName { get; set; }

        [JsonProperty("canceledOrAsyncProcessed")]
        public bool CanceledOrAsyncProcessed { get; set; }
    }
    public class PublicSearchRequest
    {
        /// <summary>
        /// Non-nullable bool, so it is always written, as false when unset; this criterion cannot
        /// be left out of the request.
        /// </summary>
        [JsonProperty("active")]
        public bool Active { get; set; }

        /// <summary>
        /// No NullValueHandling is set, so under the serializer's default settings an unset
        /// RegionCode is written as "regionCode": null rather than omitted.
        /// </summary>
        [JsonProperty("regionCode")]
        public string RegionCode { get; set; }

        /// <summary>
        /// Under default settings an unset list is written as null, while an empty array is written
        /// as [].
        /// </summary>
        [JsonProperty("fiasHouseCodeList")]
        public string[] FiasHouseCodeList { get; set; }
    }
    public class PublicSearchResult
    {
        /// <summary>
        /// Typed object, so an integer total arrives as a boxed long; convert before doing
        /// arithmetic.
        /// </summary>
        [JsonProperty("total")]
        public object Total { get; set; }

        /// <summary>
        /// Null rather than empty when the key is missing or null, so guard before iterating.
        /// </summary>
        [JsonProperty("items")]
        public PublicHouseItem[] Items { get; set; }
    }
}
