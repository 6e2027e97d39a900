/*
 * Request and response shapes for the organization's own dictionaries on the portal.
 * NsiDefaultType is the generic node, with six untyped value slots that MunicipalServiceData
 * interprets, and DictionaryNodeRequest asks for such nodes. Organization services, additional
 * services and municipal services each have a create-or-edit shape, a removal shape and a recover
 * shape, and the first two also have a read shape here. The create-or-edit shapes carry both guid
 * and code but drop either one from the JSON when it is null, so calling the matching Clear method
 * before serializing keeps the other field out.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Nsi
{
    /// <summary>
    /// Generic dictionary node: ParentGuid and HasChildren place it in a tree, and a response
    /// without hasChildren reads as false.
    /// </summary>
    public class NsiDefaultType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("parentGuid")] public string ParentGuid { get; set; }
        [JsonProperty("hasChildren")] public bool HasChildren { get; set; }
        [JsonProperty("status")] [JsonConverter(typeof(StringEnumConverter))] public NsiStatus Status { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        /// <summary>
        /// Typed as object, so each slot keeps whatever the deserializer produced for its JSON
        /// value; MunicipalServiceData reads the slots through Convert.ToString.
        /// </summary>
        [JsonProperty("fieldValue1")] public object FieldValue1 { get; set; }
        [JsonProperty("fieldValue2")] public object FieldValue2 { get; set; }
        [JsonProperty("fieldValue3")] public object FieldValue3 { get; set; }
        [JsonProperty("fieldValue4")] public object FieldValue4 { get; set; }
        [JsonProperty("fieldValue5")] public object FieldValue5 { get; set; }
        [JsonProperty("fieldValue6")] public object FieldValue6 { get; set; }
    }

    public class DictionaryNodeRequest
    {
        /// <summary>
        /// A null value leaves the actual key out of the JSON entirely, while false is sent as
        /// false.
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)] public bool? Actual { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("nsiObjectName")] public string NsiObjectName { get; set; }
        /// <summary>
        /// Always written, as null if unset, unlike the optional fields around it.
        /// </summary>
        [JsonProperty("organization")] public Organization Organization { get; set; }
        [JsonProperty("parentGuid", NullValueHandling = NullValueHandling.Ignore)] public string ParentGuid { get; set; }
    }

    public class Organization
    {
        /// <summary>
        /// A null guid serializes the organization as an empty object.
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
    }

    /// <summary>
    /// IsOkeiUnit is always written, while the string unit and the Okei reference are each dropped
    /// when null; nothing here ties them to the flag, so setting the one that fits it is up to the
    /// caller.
    /// </summary>
    public class DimensionsUnit
    {
        [JsonProperty("isOkeiUnit")] public bool IsOkeiUnit { get; set; }
        [JsonProperty("dimensionsUnitString", NullValueHandling = NullValueHandling.Ignore)] public string DimensionsUnitString { get; set; }
        [JsonProperty("dimensionsUnitOkei", NullValueHandling = NullValueHandling.Ignore)] public DimensionsUnitOkei DimensionsUnitOkei { get; set; }
    }

    /// <summary>
    /// Same JSON shape as Okei below, kept as a separate type for DimensionsUnit.
    /// </summary>
    public class DimensionsUnitOkei
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class Okei
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    /// <summary>
    /// Unlike Result.MunicipalResource, which MunicipalServiceData fills, this type omits a null
    /// name; MunipalServiceCreateData sends this type.
    /// </summary>
    public class MunicipalResource
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("municipalResourceName", NullValueHandling = NullValueHandling.Ignore)] public string MunicipalResourceName { get; set; }
    }

    /// <summary>
    /// Request-side service reference; Result.MunicipalService has the same three fields plus a
    /// nested okei and resource.
    /// </summary>
    public class MunicipalService
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class ServiceType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("serviceName", NullValueHandling = NullValueHandling.Ignore)] public string ServiceName { get; set; }
    }

    public class RequiredService
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    /// <summary>
    /// Read shape of an organization service; its status travels as the enum member name through
    /// StringEnumConverter.
    /// </summary>
    public class OrgServiceData
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("parentGuid")] public string ParentGuid { get; set; }
        [JsonProperty("hasChildren")] public bool HasChildren { get; set; }
        [JsonProperty("status")] [JsonConverter(typeof(StringEnumConverter))] public NsiStatus Status { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        [JsonProperty("workName")] public string WorkName { get; set; }
        [JsonProperty("serviceType")] public ServiceType ServiceType { get; set; }
        [JsonProperty("dimensionsUnit")] public DimensionsUnit DimensionsUnit { get; set; }
        /// <summary>
        /// The required services come back as a nested array, which is null when the JSON has none.
        /// </summary>
        [JsonProperty("requiredServiceList")] public RequiredService[] RequiredServiceList { get; set; }
    }

    public class OrgServiceCreateOrEditData
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("parentGuid", NullValueHandling = NullValueHandling.Ignore)] public string ParentGuid { get; set; }
        [JsonProperty("nsiObjectName")] public string NsiObjectName { get; set; }
        /// <summary>
        /// A plain bool, so it is always written and is false unless set.
        /// </summary>
        [JsonProperty("forceSaveOnSpellErrors")] public bool ForceSaveOnSpellErrors { get; set; }
        [JsonProperty("serviceType")] public ServiceType ServiceType { get; set; }
        [JsonProperty("dimensionsUnit")] public DimensionsUnit DimensionsUnit { get; set; }
        [JsonProperty("requiredServiceList")] public RequiredService[] RequiredServiceList { get; set; }
        /// <summary>A new element: the guid is left out, the portal assigns it.</summary>
        public void ClearFieldsForCreate() { Guid = null; }
        /// <summary>An edit keeps the element's code: the freshly taken next code is not sent.</summary>
        public void ClearFieldsForEdit() { Code = null; }
    }

    /// <summary>
    /// Named Guid but holds an array written under guids, so one request can name several elements,
    /// whereas the recover shape below takes a single guid.
    /// </summary>
    public class OrgServiceRemovalData
    {
        [JsonProperty("guids")] public string[] Guid { get; set; }
        [JsonProperty("nsiObjectName")] public string NsiObjectName { get; set; }
    }

    public class OrgServiceRecoverData
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("nsiObjectName")] public string NsiObjectName { get; set; }
    }

    /// <summary>
    /// Read shape of an additional service: a name plus its dimensions unit, with the status read
    /// by enum name.
    /// </summary>
    public class AdditionalServiceData
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("status")] [JsonConverter(typeof(StringEnumConverter))] public NsiStatus Status { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        [JsonProperty("additionalServiceTypeName")] public string AdditionalServiceTypeName { get; set; }
        [JsonProperty("dimensionsUnit")] public DimensionsUnit DimensionsUnit { get; set; }
    }

    /// <summary>
    /// Used for both create and edit; unlike the organization service shape, it has no parent,
    /// service type or required services.
    /// </summary>
    public class AdditionalServiceCreateData
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("nsiObjectName")] public string NsiObjectName { get; set; }
        [JsonProperty("forceSaveOnSpellErrors")] public bool ForceSaveOnSpellErrors { get; set; }
        [JsonProperty("dimensionsUnit")] public DimensionsUnit DimensionsUnit { get; set; }
        /// <summary>A new element: the guid is left out, the portal assigns it.</summary>
        public void ClearFieldsForCreate() { Guid = null; }
        /// <summary>An edit keeps the element's code: the freshly taken next code is not sent.</summary>
        public void ClearFieldsForEdit() { Code = null; }
    }

    public class AdditionalServiceRemovalData
    {
        [JsonProperty("guids")] public string[] Guid { get; set; }
        [JsonProperty("nsiObjectName")] public string NsiObjectName { get; set; }
    }

    public class AdditionalServiceRecoverData
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("nsiObjectName")] public string NsiObjectName { get; set; }
    }

    /// <summary>
    /// Create-or-edit shape for a municipal service. Its two flags are plain bools, so they are
    /// always sent and default to false, whereas the read shape MunicipalServiceData holds them as
    /// nullable.
    /// </summary>
    public class MunipalServiceCreateData
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("nsiObjectName")] public string NsiObjectName { get; set; }
        [JsonProperty("forceSaveOnSpellErrors")] public bool ForceSaveOnSpellErrors { get; set; }
        /// <summary>
        /// SortOrder is written even when it is null, as a null value.
        /// </summary>
        [JsonProperty("sortOrder")] public string SortOrder { get; set; }
        [JsonProperty("serviceProvidedOnHouseNeeds")] public bool ServiceProvidedOnHouseNeeds { get; set; }
        [JsonProperty("independentMunicipalServiceProduction")] public bool IndependentMunicipalServiceProduction { get; set; }
        [JsonProperty("municipalService")] public MunicipalService MunicipalService { get; set; }
        /// <summary>
        /// Singular in C# but written as municipalResources, the same key the read shape uses.
        /// </summary>
        [JsonProperty("municipalResources")] public MunicipalResource[] MunicipalResource { get; set; }
        [JsonProperty("okei")] public Okei Okei { get; set; }
        /// <summary>A new element: the guid is left out, the portal assigns it.</summary>
        public void ClearFieldsForCreate() { Guid = null; }
        /// <summary>An edit keeps the element's code: the freshly taken next code is not sent.</summary>
        public void ClearFieldsForEdit() { Code = null; }
    }

    /// <summary>
    /// Removal and recover follow the same pattern as the other two service kinds: an array under
    /// guids, then a single guid.
    /// </summary>
    public class MunipalServiceRemovalData
    {
        [JsonProperty("guids")] public string[] Guid { get; set; }
        [JsonProperty("nsiObjectName")] public string NsiObjectName { get; set; }
    }

    public class MunipalServiceRecoverData
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("nsiObjectName")] public string NsiObjectName { get; set; }
    }
}
