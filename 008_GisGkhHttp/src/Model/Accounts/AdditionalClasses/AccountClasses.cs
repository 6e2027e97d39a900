/*
 * Defines the JSON shapes for parts of an account: a share of premises with its apartment, house
 * and room, the grounds entry, the closing reason, the FIAS address codes and an identity document
 * reference. Every property declared here carries NullValueHandling.Ignore. An unset member is
 * therefore left out of the written JSON, and a JSON null leaves the property at its default.
 * Dates go through the project's DateConverter and the grounds type through StringEnumConverter.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Accounts.Enums;

namespace GisGkhHttp.Model.Accounts.AdditionalClasses
{
    /// <summary>
    /// Adds nothing to HouseRefWithNsi; it only gives the house part of a share premise its own
    /// type.
    /// </summary>
    public class House : HouseRefWithNsi
    {
    }

    public class Apartment
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("flatNumber", NullValueHandling = NullValueHandling.Ignore)] public string FlatNumber { get; set; }
        [JsonProperty("apartmentUid", NullValueHandling = NullValueHandling.Ignore)] public string ApartmentUid { get; set; }
        /// <summary>
        /// Uses the category type from the house model namespace, so an apartment here takes the
        /// same values as there.
        /// </summary>
        [JsonProperty("apartmentCategory", NullValueHandling = NullValueHandling.Ignore)] public GisGkhHttp.Model.Houses.AdditionalClasses.ApartmentCategory ApartmentCategory { get; set; }
    }

    public class AccountSharePremis
    {
        /// <summary>
        /// Apartment, House and Room are independent optional parts; whichever the caller leaves
        /// null is not written.
        /// </summary>
        [JsonProperty("apartment", NullValueHandling = NullValueHandling.Ignore)] public Apartment Apartment { get; set; }
        [JsonProperty("house", NullValueHandling = NullValueHandling.Ignore)] public House House { get; set; }
        [JsonProperty("room", NullValueHandling = NullValueHandling.Ignore)] public AccountSharePremisRoom Room { get; set; }
        [JsonProperty("shareSize", NullValueHandling = NullValueHandling.Ignore)] public ShareSize ShareSize { get; set; }
        [JsonProperty("formattedAddress", NullValueHandling = NullValueHandling.Ignore)] public string FormattedAddress { get; set; }
        [JsonProperty("objectType", NullValueHandling = NullValueHandling.Ignore)] public string ObjectType { get; set; }
    }

    public class BaseInfo
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)] public string RootGuid { get; set; }
        [JsonProperty("number", NullValueHandling = NullValueHandling.Ignore)] public string Number { get; set; }
        [JsonProperty("startDate", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? StartDate { get; set; }
        /// <summary>
        /// Written as the member name, for example CHARTER; this converter does not use the
        /// Description texts on AccountBaseType.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public AccountBaseType? Type { get; set; }
        /// <summary>
        /// Nullable, so an entry whose JSON has no actual flag stays null instead of false.
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)] public bool? Actual { get; set; }
    }

    public class CloseReason
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class AddressFias
    {
        /// <summary>
        /// Four separate code strings, one per address level from region down to house.
        /// </summary>
        [JsonProperty("regionCode", NullValueHandling = NullValueHandling.Ignore)] public string RegionCode { get; set; }
        [JsonProperty("cityCode", NullValueHandling = NullValueHandling.Ignore)] public string CityCode { get; set; }
        [JsonProperty("streetCode", NullValueHandling = NullValueHandling.Ignore)] public string StreetCode { get; set; }
        [JsonProperty("houseCode", NullValueHandling = NullValueHandling.Ignore)] public string HouseCode { get; set; }
    }

    public class DocumentRef
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("number", NullValueHandling = NullValueHandling.Ignore)] public string Number { get; set; }
        [JsonProperty("series", NullValueHandling = NullValueHandling.Ignore)] public string Series { get; set; }
        /// <summary>
        /// The document type is the dictionary result type from Nsi.Result, nested as an object
        /// rather than a plain code.
        /// </summary>
        [JsonProperty("documentType", NullValueHandling = NullValueHandling.Ignore)] public GisGkhHttp.Model.Nsi.Result.DocumentTypeResult DocumentType { get; set; }
        [JsonProperty("issueDate", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(DateConverter))] public DateTime? IssueDate { get; set; }
    }
}
