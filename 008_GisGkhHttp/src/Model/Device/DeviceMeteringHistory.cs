/*
 * Maps a metering-history response, which is a list of Items. Each item holds a list of
 * DateDeviceMeteringResource readings, and each reading carries its identifiers, reading type,
 * date, up to three values and reporting details. Only MunicipalResourceAndOkeiLink ignores nulls,
 * so every other member is written even when null. Several fields are typed as object and keep
 * whatever Json.NET builds for their token.
 */
using Newtonsoft.Json;
using System;
using GisGkhHtml.Model.MeteringDevices.MeterReadings;

namespace GisGkhHttp.Model.Device
{
    /// <summary>
    /// Empty history can arrive as a null Items array or as an empty one, depending on the JSON.
    /// </summary>
    public class DeviceMeteringsHistory
    {
        [JsonProperty("items")]
        public Item[] Items { get; set; }
    }

    public class Item
    {
        [JsonProperty("deviceMeteringList")]
        public DateDeviceMeteringResource[] DeviceMeteringList { get; set; }
    }

    /// <summary>
    /// One dated reading together with its metadata. The three values are nullable, so an unused
    /// slot stays null and is not read as 0.
    /// </summary>
    public class DateDeviceMeteringResource
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public Object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public String LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("meteringType")]
        public string MeteringType { get; set; }

        [JsonProperty("valueDate")]
        public ValueDate ValueDate { get; set; }

        [JsonProperty("metering1")]
        public double? Metering1 { get; set; }

        [JsonProperty("metering2")]
        public double? Metering2 { get; set; }

        [JsonProperty("metering3")]
        public double? Metering3 { get; set; }

        /// <summary>
        /// Untyped, so this may hold a JArray, a JObject or a primitive, depending on the response.
        /// </summary>
        [JsonProperty("accounts")]
        public object Accounts { get; set; }

        [JsonProperty("authorInfo")]
        public string AuthorInfo { get; set; }

        [JsonProperty("organizationInfo")]
        public string OrganizationInfo { get; set; }

        [JsonProperty("deviceMeteringReportingPeriod")]
        public DeviceMeteringReportingPeriod DeviceMeteringReportingPeriod { get; set; }

        /// <summary>
        /// The only member in this class that is dropped from the output when it is null.
        /// </summary>
        [JsonProperty("municipalResourceAndOkeiLink", NullValueHandling = NullValueHandling.Ignore)]
        public MunicipalResourceAndOkeiLink MunicipalResourceAndOkeiLink { get; set; }
    }
}
