/*
 * Reference objects used inside house data: an apartment category, a house, an account, an account
 * with its status, and an error result. Every field is dropped from the JSON when null, so a
 * reference built with only a guid serializes as just that guid. House is also the base of the
 * house type used when saving lifts.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    public class ApartmentCategory
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class House
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)] public string RootGuid { get; set; }
        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)] public string HouseGuid { get; set; }
        /// <summary>
        /// The Address type from GisGkhHttp.Model, named in full.
        /// </summary>
        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)] public GisGkhHttp.Model.Address Address { get; set; }
        [JsonProperty("houseType", NullValueHandling = NullValueHandling.Ignore)] public HouseType HouseType { get; set; }
    }

    /// <summary>
    /// A second Account type, separate from the one in Model.Device that also carries an account
    /// type; which one a file gets depends on the namespace it imports.
    /// </summary>
    public class Account
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("accountNumber", NullValueHandling = NullValueHandling.Ignore)] public string AccountNumber { get; set; }
    }

    public class AccountRefWithBills
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("accountNumber", NullValueHandling = NullValueHandling.Ignore)] public string AccountNumber { get; set; }
        [JsonProperty("accountStatus", NullValueHandling = NullValueHandling.Ignore)] public string AccountStatus { get; set; }
    }

    /// <summary>
    /// An error reply with a code and a message. Both are optional in the JSON and stay null when
    /// absent.
    /// </summary>
    public class ErrorResult
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("message", NullValueHandling = NullValueHandling.Ignore)] public string Message { get; set; }
    }
}
