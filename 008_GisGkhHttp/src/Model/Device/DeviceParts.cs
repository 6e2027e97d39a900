/*
 * Small JSON pieces used in metering device data: date wrappers, account, tariff, calibration and
 * resource references, and BaseMetering, a block of readings. Fields marked
 * NullValueHandling.Ignore are dropped from the JSON when null, so a partly filled object
 * serializes only what is set. BaseMetering.GetCreateData builds a copy trimmed for device
 * creation and cuts the resource link down to its guid and code.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Device
{
    /// <summary>
    /// InfoDateTime and ValueDate have the same shape; each wraps a rawDateTime object.
    /// </summary>
    public class InfoDateTime
    {
        [JsonProperty("rawDateTime")] public RawDateTime RawDateTime { get; set; }
    }

    public class ValueDate
    {
        [JsonProperty("rawDateTime")] public RawDateTime RawDateTime { get; set; }
    }

    public class Account
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("accountNumber", NullValueHandling = NullValueHandling.Ignore)] public string AccountNumber { get; set; }
        /// <summary>
        /// The AccountType enum from the Accounts namespace, written by member name. It is
        /// nullable, so leaving it unset drops the key instead of writing the enum's first member.
        /// </summary>
        [JsonProperty("accountType", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public GisGkhHttp.Model.Accounts.Enums.AccountType? AccountType { get; set; }
    }

    public class DeviceTariffType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
    }

    public class DeviceCalibrationInterval
    {
        [JsonProperty("guid")] public string Guid { get; set; }
    }

    public class MunicipalResource
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("municipalResourceName", NullValueHandling = NullValueHandling.Ignore)] public string MunicipalResourceName { get; set; }
    }

    public class MunicipalResourceAndOkeiLink
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        /// <summary>
        /// Omitted when null. GetCreateData never copies it into the link it builds, so the
        /// creation block carries only the link's guid and code.
        /// </summary>
        [JsonProperty("municipalResource", NullValueHandling = NullValueHandling.Ignore)] public MunicipalResource MunicipalResource { get; set; }
    }

    /// <summary>
    /// Readings of one metering point. GetCreateData reads only its source argument, never the
    /// instance it is called on. It dereferences source directly, so a null source throws.
    /// </summary>
    public class BaseMetering
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("meteringType", NullValueHandling = NullValueHandling.Ignore)] public string MeteringType { get; set; }
        [JsonProperty("municipalResourceAndOkeiLink", NullValueHandling = NullValueHandling.Ignore)] public MunicipalResourceAndOkeiLink MunicipalResourceAndOkeiLink { get; set; }
        /// <summary>
        /// The three custom readings are carried over by GetCreateData, unlike Metering1 to
        /// Metering3.
        /// </summary>
        [JsonProperty("customMetering1", NullValueHandling = NullValueHandling.Ignore)] public double? CustomMetering1 { get; set; }
        [JsonProperty("customMetering2", NullValueHandling = NullValueHandling.Ignore)] public double? CustomMetering2 { get; set; }
        [JsonProperty("customMetering3", NullValueHandling = NullValueHandling.Ignore)] public double? CustomMetering3 { get; set; }
        /// <summary>
        /// Not copied by GetCreateData, so in the creation block these stay null and are left out
        /// of the JSON.
        /// </summary>
        [JsonProperty("metering1", NullValueHandling = NullValueHandling.Ignore)] public double? Metering1 { get; set; }
        [JsonProperty("metering2", NullValueHandling = NullValueHandling.Ignore)] public double? Metering2 { get; set; }
        [JsonProperty("metering3", NullValueHandling = NullValueHandling.Ignore)] public double? Metering3 { get; set; }
        /// <summary>The block as it is sent when the device is created: the resource goes only by its link.</summary>
        public BaseMetering GetCreateData(BaseMetering source) => new BaseMetering
        {
            Guid = source.Guid,
            MeteringType = source.MeteringType,
            CustomMetering1 = source.CustomMetering1,
            CustomMetering2 = source.CustomMetering2,
            CustomMetering3 = source.CustomMetering3,
            MunicipalResourceAndOkeiLink = source.MunicipalResourceAndOkeiLink == null ? null : new MunicipalResourceAndOkeiLink { Guid = source.MunicipalResourceAndOkeiLink.Guid, Code = source.MunicipalResourceAndOkeiLink.Code }
        };
    }
}
