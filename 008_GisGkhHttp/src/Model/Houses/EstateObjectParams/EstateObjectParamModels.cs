/*
 * Models for reading and saving the attribute parameters of houses, lifts and other estate
 * objects. A search request names its target by applicability, type and object references. The
 * result nests a list of EstateObjectParam, each with a description of the attribute, a single
 * value or several values, and child elements of the same type. EstateObjectParamSave carries
 * changed parameters back. ObjectParamSave groups constructive elements, in-house networks and
 * lifts into one body. Value keeps one typed field per kind of data and reports emptiness through
 * IsEmpty.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.Enums;
using GisGkhHttp.Model.Houses.Lift.Save;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Houses.EstateObjectParams
{
    /// <summary>
    /// One attribute value. Any field left null is left out of the JSON, so setting only one field
    /// writes only that key.
    /// </summary>
    public class Value
    {
        [JsonProperty("real", NullValueHandling = NullValueHandling.Ignore)] public double? Real { get; set; }
        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? Data { get; set; }
        [JsonProperty("string", NullValueHandling = NullValueHandling.Ignore)] public string String { get; set; }
        [JsonProperty("logical", NullValueHandling = NullValueHandling.Ignore)] public bool? Logical { get; set; }
        [JsonProperty("integer", NullValueHandling = NullValueHandling.Ignore)] public int? Integer { get; set; }
        /// <summary>
        /// IsEmpty counts an enumeration with empty code and name as no value, the same as a null
        /// one. Example: {code:"", name:null} with all other fields null gives true. With code "1"
        /// it gives false.
        /// </summary>
        [JsonProperty("enumeration", NullValueHandling = NullValueHandling.Ignore)] public Enumeration Enumeration { get; set; }
        /// <summary>True when the value holds nothing in any of its fields.</summary>
        public bool IsEmpty() => Real == null && Data == null && string.IsNullOrEmpty(String) && Logical == null && Integer == null && (Enumeration == null || (string.IsNullOrEmpty(Enumeration.Code) && string.IsNullOrEmpty(Enumeration.Name)));
    }

    public class Enumeration
    {
        /// <summary>
        /// Code is always written, even as null; Name is left out when null.
        /// </summary>
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class HousingFundAttributeDescriptionNsiRefItem
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    public class HousingFundAttributeDescription
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        /// <summary>
        /// A plain bool here but bool? on EstateObjectParam, so a missing key reads as false on the
        /// description and as null on the parameter.
        /// </summary>
        [JsonProperty("allowMultipleValues")] public bool AllowMultipleValues { get; set; }
        [JsonProperty("hasChildren")] public bool? HasChildren { get; set; }
        /// <summary>
        /// The value type arrives as a plain string, not as an enum.
        /// </summary>
        [JsonProperty("housingFundAttributeDescriptionValueType")] public string HousingFundAttributeDescriptionValueType { get; set; }
        /// <summary>
        /// A list of code and name pairs attached to the description, read as it arrives.
        /// </summary>
        [JsonProperty("housingFundAttributeDescriptionNsiRefItemList")] public HousingFundAttributeDescriptionNsiRefItem[] HousingFundAttributeDescriptionNsiRefItemList { get; set; }
    }

    public class EstateObjectParam
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("allowMultipleValues")] public bool? AllowMultipleValues { get; set; }
        [JsonProperty("housingFundAttributeDescription")] public HousingFundAttributeDescription HousingFundAttributeDescription { get; set; }
        /// <summary>
        /// value and values are both optional. A parameter can carry either, both or neither, and
        /// the JSON keeps only those that are set.
        /// </summary>
        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)] public Value Value { get; set; }
        [JsonProperty("values", NullValueHandling = NullValueHandling.Ignore)] public Value[] Values { get; set; }
        /// <summary>
        /// Child parameters can nest to any depth, since the type refers to itself.
        /// </summary>
        [JsonProperty("childElements", NullValueHandling = NullValueHandling.Ignore)] public EstateObjectParam[] ChildElements { get; set; }
    }

    /// <summary>
    /// Body of a parameter search. Each constructor fills only some fields and leaves the rest
    /// null, which drops them from the JSON.
    /// </summary>
    public class EstateObjectParamsSearchRequest
    {
        [JsonProperty("applicability", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public EstateObjectParamsRequestApplicability? Applicability { get; set; }
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public EstateObjectParamsRequestType? Type { get; set; }
        [JsonProperty("raoRef", NullValueHandling = NullValueHandling.Ignore)] public RaoRef RaoRef { get; set; }
        [JsonProperty("parentRef", NullValueHandling = NullValueHandling.Ignore)] public ParentRef ParentRef { get; set; }
        /// <summary>Attributes of a kind of object: the house type name ("Жилой", "Многоквартирный") picks the applicability.</summary>
        public EstateObjectParamsSearchRequest(EstateObjectParamsRequestType? type, string houseTypeName, string raoGuid = null)
        {
            // Type is set first and kept even when null. The house type name then picks the
            // applicability.
            Type = type;
            // The comparison is exact and case-sensitive: "Жилой" gives DWELLING_HOUSE and
            // "Многоквартирный" gives APARTMENT_HOUSE. Any other name gives LIFT only when raoGuid
            // is given, and otherwise leaves applicability null, so "жилой" in lower case falls
            // through.
            if (houseTypeName == "Жилой") Applicability = EstateObjectParamsRequestApplicability.DWELLING_HOUSE;
            else if (houseTypeName == "Многоквартирный") Applicability = EstateObjectParamsRequestApplicability.APARTMENT_HOUSE;
            else if (raoGuid != null) Applicability = EstateObjectParamsRequestApplicability.LIFT;
            // Set whenever raoGuid is given, whichever branch chose the applicability. Example:
            // ("Жилой", "g1") gives DWELLING_HOUSE with raoRef g1.
            if (raoGuid != null) RaoRef = new RaoRef { Guid = raoGuid };
        }
        /// <summary>Attributes of a house type by its name ("Жилой", "Многоквартирный"), of the object raoGuid when given.</summary>
        public EstateObjectParamsSearchRequest(string houseTypeName, string raoGuid) : this((EstateObjectParamsRequestType?)null, houseTypeName, raoGuid) { }
        /// <summary>
        /// Applicability is given directly. Type and parentRef stay null, and raoRef is added only
        /// for a non-null raoGuid.
        /// </summary>
        public EstateObjectParamsSearchRequest(EstateObjectParamsRequestApplicability applicability, string raoGuid)
        {
            Applicability = applicability;
            if (raoGuid != null) RaoRef = new RaoRef { Guid = raoGuid };
        }
        /// <summary>
        /// Runs the applicability constructor first. It then sets type, even to null, and adds
        /// parentRef only when parentGuid is given.
        /// </summary>
        public EstateObjectParamsSearchRequest(string raoGuid, string parentGuid, EstateObjectParamsRequestApplicability applicability, EstateObjectParamsRequestType? type) : this(applicability, raoGuid)
        {
            Type = type;
            if (parentGuid != null) ParentRef = new ParentRef { Guid = parentGuid };
        }
    }

    public class EstateObjectParamList
    {
        [JsonProperty("items")] public EstateObjectParam[] Items { get; set; }
    }

    /// <summary>
    /// The result wraps the list twice: first under "params", then under "items".
    /// </summary>
    public class EstateObjectParamsSearchResult
    {
        [JsonProperty("params")] public EstateObjectParamList Params { get; set; }
    }

    /// <summary>
    /// Save body for one group of parameters. Unlike the search request, raoRef, status and params
    /// are written even when null.
    /// </summary>
    public class EstateObjectParamSave
    {
        [JsonProperty("applicability", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public EstateObjectParamsRequestApplicability? Applicability { get; set; }
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public EstateObjectParamsRequestType? Type { get; set; }
        [JsonProperty("raoRef")] public RaoRef RaoRef { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        /// <summary>
        /// A List, so parameters can be added one at a time before the body is sent.
        /// </summary>
        [JsonProperty("params")] public List<Param> Params { get; set; }
    }

    public class ObjectParamSave
    {
        /// <summary>
        /// Each group is a separate body. A group left null is still written as null, since these
        /// properties have no NullValueHandling.
        /// </summary>
        [JsonProperty("constructiveElementRequest")] public EstateObjectParamSave ConstructiveElementRequest { get; set; }
        [JsonProperty("inNouseNetworkRequest")] public EstateObjectParamSave InNouseNetworkRequest { get; set; }
        /// <summary>
        /// Lifts go as a list of LiftSave rather than through EstateObjectParamSave.
        /// </summary>
        [JsonProperty("liftsRequest")] public List<LiftSave> LiftsRequest { get; set; }
    }
}
