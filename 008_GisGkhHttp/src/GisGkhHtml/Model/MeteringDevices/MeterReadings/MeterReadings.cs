/*
 * Defines Newtonsoft.Json contracts for meter readings. Some are payloads that carry up to three
 * readings for a resource or a device. MeteringDeviceInfo wraps a list of reading records, each
 * with its device, resource-unit link and date parts. The [JsonProperty] names fix the camelCase
 * keys, so renaming a C# property leaves the JSON unchanged but editing a key does not. Readings
 * are held as strings, so no rounding or culture formatting happens here, and object-typed fields
 * take any JSON value as it comes.
 */
using Newtonsoft.Json;
using System;
using GisGkhHttp.Model.Device;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    /// <summary>
    /// metering2 and metering3 are left out of serialized output when null, while municipalResource
    /// and metering1 are always written. With only Metering1 = "15.2" set, the output is
    /// {"municipalResource":null,"metering1":"15.2"}.
    /// </summary>
    public class ControlDeviceMeteringList
    {
        [JsonProperty("municipalResource")]
        public MunicipalResource MunicipalResource { get; set; }

        [JsonProperty("metering1")]
        public string Metering1 { get; set; }

        [JsonProperty("metering2", NullValueHandling = NullValueHandling.Ignore)]
        public string Metering2 { get; set; }

        [JsonProperty("metering3", NullValueHandling = NullValueHandling.Ignore)]
        public string Metering3 { get; set; }
    }

    /// <summary>
    /// Adds a guid key and has no null-skipping, so all five keys are always emitted and an unset
    /// reading appears as "metering2":null. Swapping this class for ControlDeviceMeteringList
    /// changes whether unset readings are sent as explicit nulls.
    /// </summary>
    public class ControlDeviceMeteringList2
    {
        [JsonProperty("municipalResource")]
        public MunicipalResource MunicipalResource { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("metering1")]
        public string Metering1 { get; set; }

        [JsonProperty("metering2")]
        public string Metering2 { get; set; }

        [JsonProperty("metering3")]
        public string Metering3 { get; set; }
    }

    /// <summary>
    /// Skips null second and third readings in the same way as ControlDeviceMeteringList. It names
    /// the device through DeviceRef2 rather than a resource alone and adds a valueDate. deviceRef,
    /// valueDate and municipalResource are written as null when unset.
    /// </summary>
    public class DeviceMetering
    {
        [JsonProperty("deviceRef")]
        public DeviceRef2 DeviceRef { get; set; }

        [JsonProperty("metering1")]
        public string Metering1 { get; set; }

        [JsonProperty("metering2", NullValueHandling = NullValueHandling.Ignore)]
        public string Metering2 { get; set; }

        [JsonProperty("metering3", NullValueHandling = NullValueHandling.Ignore)]
        public string Metering3 { get; set; }

        [JsonProperty("valueDate")]
        public ValueDate ValueDate { get; set; }

        [JsonProperty("municipalResource")]
        public MunicipalResource MunicipalResource { get; set; }
    }

    /// <summary>
    /// Actual and IsDefault are nullable and null-skipped: a JSON null or a missing key leaves them
    /// null on read, and a null is omitted on write, so null stays distinct from false.
    /// </summary>
    public class MunicipalResourceAndOkeiLink
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("municipalResource")]
        public MunicipalResource2 MunicipalResource { get; set; }

        [JsonProperty("okei")]
        public Okei Okei { get; set; }

        /// <summary>
        /// Typed object, so a number, a string or a nested object is accepted here unchanged; check
        /// its runtime type before treating it as a factor.
        /// </summary>
        [JsonProperty("conversionFactor")]
        public object ConversionFactor { get; set; }

        [JsonProperty("isDefault", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsDefault { get; set; }
    }

    /// <summary>
    /// Element type of MeteringDeviceInfo.DeviceMeteringList: one reading record holding the three
    /// reading values, their custom counterparts, the reporting period and the resource-unit link.
    /// </summary>
    public class MeterReadingInfo
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// rootGuid, versionNumber, createDate and the other object-typed fields take whatever JSON
        /// value arrives, including null, with no conversion; cast or inspect them where they are
        /// used.
        /// </summary>
        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("meteringType")]
        public string MeteringType { get; set; }

        [JsonProperty("valueDate")]
        public ValueDate2 ValueDate { get; set; }

        [JsonProperty("metering1")]
        public string Metering1 { get; set; }

        [JsonProperty("metering2")]
        public string Metering2 { get; set; }

        [JsonProperty("metering3")]
        public string Metering3 { get; set; }

        [JsonProperty("accounts")]
        public object Accounts { get; set; }

        [JsonProperty("authorInfo")]
        public string AuthorInfo { get; set; }

        [JsonProperty("organizationInfo")]
        public string OrganizationInfo { get; set; }

        [JsonProperty("deviceMeteringReportingPeriod")]
        public DeviceMeteringReportingPeriod DeviceMeteringReportingPeriod { get; set; }

        [JsonProperty("municipalResourceAndOkeiLink")]
        public MunicipalResourceAndOkeiLink MunicipalResourceAndOkeiLink { get; set; }

        /// <summary>
        /// CustomMetering1 is a string while the second and third are object, so only the first is
        /// read as text: a JSON number such as 12.5 becomes "12.5".
        /// </summary>
        [JsonProperty("customMetering1")]
        public string CustomMetering1 { get; set; }

        [JsonProperty("customMetering2")]
        public object CustomMetering2 { get; set; }

        [JsonProperty("customMetering3")]
        public object CustomMetering3 { get; set; }

        [JsonProperty("entryDate")]
        public EntryDate EntryDate { get; set; }
    }

    /// <summary>
    /// Month and year are object-typed, so they keep the JSON form they arrive in (number or
    /// string); convert them before comparing or doing arithmetic.
    /// </summary>
    public class DeviceMeteringReportingPeriod
    {
        [JsonProperty("month")]
        public object Month { get; set; }

        [JsonProperty("year")]
        public object Year { get; set; }
    }

    /// <summary>
    /// lastUpdateUnixTime is long? here, so a JSON null reads as null and values beyond int range
    /// still fit; DeviceRef2 keeps the same key as object instead.
    /// </summary>
    public class DeviceRef
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }
    }

    public class DeviceRef2
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }

        [JsonProperty("deviceType")]
        public DeviceType DeviceType { get; set; }
    }

    public class DeviceType
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Shares its name with GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo; code that imports
    /// both namespaces must qualify the name, or the reference is ambiguous.
    /// </summary>
    public class MeteringDeviceInfo
    {
        [JsonProperty("deviceMeteringList")]
        public MeterReadingInfo[] DeviceMeteringList { get; set; }
    }

    /// <summary>
    /// Actual and CanLinkWithDevice are plain bool here, unlike the nullable Actual in
    /// MunicipalResourceAndOkeiLink. A missing key reads as false, and a JSON null makes
    /// deserialization throw.
    /// </summary>
    public class MunicipalResource2
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("municipalResourceName")]
        public string MunicipalResourceName { get; set; }

        [JsonProperty("shortName")]
        public string ShortName { get; set; }

        [JsonProperty("canLinkWithDevice")]
        public bool CanLinkWithDevice { get; set; }

        [JsonProperty("okei")]
        public Okei Okei { get; set; }

        [JsonProperty("sortOrder")]
        public string SortOrder { get; set; }

        [JsonProperty("linkExists")]
        public object LinkExists { get; set; }
    }

    /// <summary>
    /// Actual, HasChildren, FromOkei and Podrazdel are non-nullable: a missing key gives false or
    /// 0, and a JSON null in any of them makes deserialization throw.
    /// </summary>
    public class Okei
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public object RootEntityGuid { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("nationalSymbolName")]
        public string NationalSymbolName { get; set; }

        [JsonProperty("internationalSymbolName")]
        public string InternationalSymbolName { get; set; }

        [JsonProperty("nationalCodeName")]
        public string NationalCodeName { get; set; }

        [JsonProperty("internationalCodeName")]
        public string InternationalCodeName { get; set; }

        [JsonProperty("hasChildren")]
        public bool HasChildren { get; set; }

        [JsonProperty("fromOkei")]
        public bool FromOkei { get; set; }

        [JsonProperty("removalReason")]
        public object RemovalReason { get; set; }

        [JsonProperty("existingEntry")]
        public object ExistingEntry { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("comment")]
        public object Comment { get; set; }

        [JsonProperty("description")]
        public object Description { get; set; }

        [JsonProperty("parentGuid")]
        public string ParentGuid { get; set; }

        [JsonProperty("podrazdel")]
        public int Podrazdel { get; set; }
    }
    public class RawDateTime2
    {
        [JsonProperty("tzCode")]
        public string TzCode { get; set; }

        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("time")]
        public string Time { get; set; }

        [JsonProperty("timeWithSeconds")]
        public string TimeWithSeconds { get; set; }
    }

    /// <summary>
    /// TimeInMillis and LocalDateTime are dropped from output when null, while unixTime, a plain
    /// int, is always written and is 0 when unset.
    /// </summary>
    public class ValueDate2
    {
        [JsonProperty("olsonCode")]
        public string OlsonCode { get; set; }

        [JsonProperty("timeInMillis", NullValueHandling = NullValueHandling.Ignore)]
        public object TimeInMillis { get; set; }

        [JsonProperty("rawDateTime")]
        public RawDateTime RawDateTime { get; set; }

        /// <summary>
        /// An int tops out at 2,147,483,647; a larger JSON number fails to deserialize.
        /// </summary>
        [JsonProperty("unixTime")]
        public int UnixTime { get; set; }

        [JsonProperty("dateTime")]
        public string DateTime { get; set; }

        [JsonProperty("utcCode")]
        public string UtcCode { get; set; }

        [JsonProperty("localDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public LocalDateTime LocalDateTime { get; set; }
    }
}
