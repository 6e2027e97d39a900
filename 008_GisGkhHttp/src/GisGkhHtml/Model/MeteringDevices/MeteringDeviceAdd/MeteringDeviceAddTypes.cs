/*
 * Newtonsoft JSON contracts for adding a metering device. Each MeteringDeviceAdd* wrapper
 * serializes as an object with a single "device" member. It keeps its service path in URI, which
 * JsonIgnore keeps out of the body, and its constructor fixes that path. The collective wrapper
 * uses the houses path and the other four use the apartments path, so choosing the wrapper chooses
 * the endpoint. Dates travel as DateTimeStamp, then RawDateTime, then a "date" string, and the
 * reference types carry a guid and sometimes a code. Members marked NullValueHandling.Ignore drop
 * out of the JSON when null; the others are written as null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd
{
    public class RawDateTime
    {
        /// <summary>
        /// The date is passed through as text; no format is checked or applied here.
        /// </summary>
        [JsonProperty("date")] public string Date { get; set; }
    }

    public class DateTimeStamp
    {
        [JsonProperty("rawDateTime")] public RawDateTime RawDateTime { get; set; }
    }

    public class DeviceTariffType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
    }

    public class Account
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("accountNumber")] public string AccountNumber { get; set; }
    }

    /// <summary>
    /// Reading list sent with a new device. Unlike the list type of the same name one namespace up,
    /// it has no guid, and meteringType is always written, as null when unset.
    /// </summary>
    public class BaseMeteringList
    {
        /// <summary>
        /// MunicipalResource2 resolves to the type declared in the enclosing MeteringDevices
        /// namespace.
        /// </summary>
        [JsonProperty("municipalResource")] public MunicipalResource2 MunicipalResource { get; set; }
        [JsonProperty("metering1")] public string Metering1 { get; set; }
        /// <summary>
        /// The second and third values are left out of the JSON when null, so a single-value device
        /// sends only metering1.
        /// </summary>
        [JsonProperty("metering2", NullValueHandling = NullValueHandling.Ignore)] public string Metering2 { get; set; }
        [JsonProperty("metering3", NullValueHandling = NullValueHandling.Ignore)] public string Metering3 { get; set; }
        [JsonProperty("meteringType")] public string MeteringType { get; set; }
    }

    public class DeviceType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
    }

    public class DeviceCalibrationInterval
    {
        [JsonProperty("guid")] public string Guid { get; set; }
    }

    /// <summary>
    /// Base of the add wrappers: URI holds the relative service path and is never serialized.
    /// </summary>
    public abstract class MeteringDeviceAddBase
    {
        [JsonIgnore]
        public string URI { get; set; }
    }

    public class MeteringDeviceAddCollective : MeteringDeviceAddBase
    {
        [JsonProperty("device")] public MeteringDeviceCollective Device { get; set; }
        /// <summary>
        /// The only wrapper whose URI is the houses path.
        /// </summary>
        public MeteringDeviceAddCollective() { URI = "/homemanagement/api/rest/services/devices/houses"; }
    }

    public class MeteringDeviceAddCommonApartment : MeteringDeviceAddBase
    {
        [JsonProperty("device")] public MeteringDeviceCommonApartment Device { get; set; }
        public MeteringDeviceAddCommonApartment() { URI = "/homemanagement/api/rest/services/devices/apartments"; }
    }

    public class MeteringDeviceAddIndividualApartment : MeteringDeviceAddBase
    {
        [JsonProperty("device")] public MeteringDeviceIndividualApartment Device { get; set; }
        public MeteringDeviceAddIndividualApartment() { URI = "/homemanagement/api/rest/services/devices/apartments"; }
    }

    public class MeteringDeviceAddIndividualResidentional : MeteringDeviceAddBase
    {
        [JsonProperty("device")] public MeteringDeviceIndividualResidentional Device { get; set; }
        public MeteringDeviceAddIndividualResidentional() { URI = "/homemanagement/api/rest/services/devices/apartments"; }
    }

    public class MeteringDeviceAddRoom : MeteringDeviceAddBase
    {
        [JsonProperty("device")] public MeteringDeviceRoom Device { get; set; }
        public MeteringDeviceAddRoom() { URI = "/homemanagement/api/rest/services/devices/apartments"; }
    }

    /// <summary>
    /// Room device: the apartment guid, the guids of its rooms and the accounts it is tied to. The
    /// four dates and the calibration interval are omitted when null, so leaving them unset sends a
    /// device without sealing or calibration data.
    /// </summary>
    public class MeteringDeviceRoom : MeteringDeviceBase
    {
        [JsonProperty("apartmentGuid")] public string ApartmentGuid { get; set; }
        [JsonProperty("roomGuids")] public string[] RoomGuids { get; set; }
        [JsonProperty("accounts")] public Account[] Accounts { get; set; }
        [JsonProperty("sealingDateTime", NullValueHandling = NullValueHandling.Ignore)] public DateTimeStamp SealingDateTime { get; set; }
        [JsonProperty("lastCalibrationDateTime", NullValueHandling = NullValueHandling.Ignore)] public DateTimeStamp LastCalibrationDateTime { get; set; }
        [JsonProperty("deviceCalibrationInterval", NullValueHandling = NullValueHandling.Ignore)] public DeviceCalibrationInterval DeviceCalibrationInterval { get; set; }
        [JsonProperty("calibrationPlanDateTime", NullValueHandling = NullValueHandling.Ignore)] public DateTimeStamp CalibrationPlanDateTime { get; set; }
        [JsonProperty("operationDateTime", NullValueHandling = NullValueHandling.Ignore)] public DateTimeStamp OperationDateTime { get; set; }
    }
}
