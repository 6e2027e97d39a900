/*
 * Response shapes for the portal's reference dictionaries. Most items are a guid and code plus one
 * kind-specific label or value, and a few add nested references, such as a service pointing at its
 * unit and resource. Wrapper types hold lists under resultList, oktmoList or data, and
 * OktmoRequest is the one request body here. Okei in this file resolves to the type in the
 * enclosing GisGkhHttp.Model.Nsi namespace.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.Model.Voting.AdditionalClasses;

namespace GisGkhHttp.Model.Nsi.Result
{
    public class TariffTypes
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("deviceTariffType")] public string DeviceTariffType { get; set; }
    }

    /// <summary>
    /// Nullable, so a missing or null calibrationInterval stays null rather than becoming zero.
    /// </summary>
    public class CalibirationInterval
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("calibrationInterval")] public int? CalibrationInterval { get; set; }
    }

    public class DocumentTypeResult
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("identificationDocumentName")] public string IdentificationDocumentName { get; set; }
        /// <summary>
        /// A plain bool, so a response without actual reads as false.
        /// </summary>
        [JsonProperty("actual")] public bool Actual { get; set; }
    }

    public class LifeCycleStageResult
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("lifeCycleStage")] public string LifeCycleStage { get; set; }
    }

    /// <summary>
    /// MunicipalServiceData matches a resource by its code, guid or name, case-insensitively.
    /// </summary>
    public class MunicipalResource
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("municipalResourceName")] public string MunicipalResourceName { get; set; }
    }

    /// <summary>
    /// MunicipalServiceData matches a service by code, guid or name; the nested unit and resource
    /// are omitted from the JSON when null.
    /// </summary>
    public class MunicipalService
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("okei", NullValueHandling = NullValueHandling.Ignore)] public Okei Okei { get; set; }
        [JsonProperty("municipalResource", NullValueHandling = NullValueHandling.Ignore)] public MunicipalResource MunicipalResource { get; set; }
    }

    /// <summary>
    /// Pairs a resource with its unit; the unit is omitted when null, while the resource is always
    /// written.
    /// </summary>
    public class MunicipalResourceAndMeteringDeviceOkeiUnitLink
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("municipalResource")] public MunicipalResource MunicipalResource { get; set; }
        [JsonProperty("okei", NullValueHandling = NullValueHandling.Ignore)] public Okei Okei { get; set; }
    }

    /// <summary>
    /// Rows come back under data as an array of Datum.
    /// </summary>
    public class NsiDictionaryTable
    {
        [JsonProperty("data")] public Datum[] Data { get; set; }
    }

    public class ConditionsResult
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("houseCondition")] public string HouseCondition { get; set; }
    }

    public class OlsonTZRef
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
    }

    /// <summary>
    /// One entry carries an array of OlsonTZRef, each holding only a guid and a code.
    /// </summary>
    public class TimeZoneResult
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("olsonTZList")] public OlsonTZRef[] OlsonTZList { get; set; }
    }

    /// <summary>
    /// Same JSON shape as TypicalView in its own file.
    /// </summary>
    public class TypicalViewItems
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    /// <summary>
    /// The national and international symbol names are kept side by side.
    /// </summary>
    public class OkeiResult
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("nationalSymbolName")] public string NationalSymbolName { get; set; }
        [JsonProperty("internationalSymbolName")] public string InternationalSymbolName { get; set; }
    }

    public class QualityIndex
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("indexName")] public string IndexName { get; set; }
    }

    /// <summary>
    /// Wraps the quality index items under resultList.
    /// </summary>
    public class QualityIndexResult
    {
        [JsonProperty("resultList")] public QualityIndex[] ResultList { get; set; }
    }

    /// <summary>
    /// All three fields are always written; Actual goes out as false unless set, and
    /// UseCodesHierarchyScope is a string, not a bool.
    /// </summary>
    public class OktmoRequest
    {
        [JsonProperty("actual")] public bool Actual { get; set; }
        [JsonProperty("searchString")] public string SearchString { get; set; }
        [JsonProperty("useCodesHierarchyScope")] public string UseCodesHierarchyScope { get; set; }
    }

    public class OktmoItem
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    /// <summary>
    /// OktmoResult and OktmoRegionRoots share the same oktmoList shape and differ only as C# types.
    /// </summary>
    public class OktmoResult
    {
        [JsonProperty("oktmoList")] public OktmoItem[] OktmoList { get; set; }
    }

    public class OktmoRegionRoots
    {
        [JsonProperty("oktmoList")] public OktmoItem[] OktmoList { get; set; }
    }

    public class DeviceType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("deviceTypeName")] public string DeviceTypeName { get; set; }
    }

    public class ApartmentCategory
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }
}
