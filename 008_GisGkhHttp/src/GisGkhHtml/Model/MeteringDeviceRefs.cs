/*
 * JSON shapes for metering-device references exchanged with the portal, mapped through
 * JsonProperty names. Most classes hold a guid plus optional descriptive fields. Properties marked
 * NullValueHandling.Ignore are left out when null on write, while unmarked ones are written as
 * explicit nulls. Dates are carried as DateTimeStamp wrapping RawDateTime strings rather than
 * DateTime values, so the date converters, which handle only DateTime, leave them alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHtml.Model
{
    public class RawDateTime
    {
        /// <summary>
        /// Date is always written, even as null. Time and TzCode are dropped when null.
        /// </summary>
        [JsonProperty("date")] public string Date { get; set; }
        [JsonProperty("time", NullValueHandling = NullValueHandling.Ignore)] public string Time { get; set; }
        [JsonProperty("tzCode", NullValueHandling = NullValueHandling.Ignore)] public string TzCode { get; set; }
    }

    public class DateTimeStamp
    {
        [JsonProperty("rawDateTime")] public RawDateTime RawDateTime { get; set; }
    }

    public class DeviceType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("deviceTypeName", NullValueHandling = NullValueHandling.Ignore)] public string DeviceTypeName { get; set; }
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

    public class Account
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("accountNumber")] public string AccountNumber { get; set; }
    }

    public class ElectronicImageOfMeteringUnitInstallation
    {
        [JsonProperty("contentGuid")] public string ContentGuid { get; set; }
        /// <summary>
        /// Because FileSize is a non-nullable int, it is always written, and it stays 0 when the
        /// JSON lacks it.
        /// </summary>
        [JsonProperty("fileSize")] public int FileSize { get; set; }
        [JsonProperty("fileName")] public string FileName { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
    }

    public class MunicipalResource
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("municipalResourceName", NullValueHandling = NullValueHandling.Ignore)] public string MunicipalResourceName { get; set; }
    }

    public class House
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)] public string HouseGuid { get; set; }
        /// <summary>
        /// Reuses the Address model of GisGkhHttp.Model, which is the type FiasHouse reads address
        /// levels from.
        /// </summary>
        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)] public GisGkhHttp.Model.Address Address { get; set; }
    }

    public class Apartment
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("apartmentUid", NullValueHandling = NullValueHandling.Ignore)] public string ApartmentUid { get; set; }
        /// <summary>
        /// FlatNumber and ApartmentUid are dropped when null, so an apartment can be sent by guid
        /// alone.
        /// </summary>
        [JsonProperty("flatNumber", NullValueHandling = NullValueHandling.Ignore)] public string FlatNumber { get; set; }
    }

    public class Room
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("roomNumber", NullValueHandling = NullValueHandling.Ignore)] public string RoomNumber { get; set; }
    }

    public class Event
    {
        [JsonProperty("eventType", NullValueHandling = NullValueHandling.Ignore)] public string EventType { get; set; }
        /// <summary>
        /// The event time uses the same raw date and time strings as the other stamps. It is
        /// omitted when null, and so is EventType.
        /// </summary>
        [JsonProperty("eventDateTime", NullValueHandling = NullValueHandling.Ignore)] public DateTimeStamp EventDateTime { get; set; }
    }

    public class CalibrationHistory
    {
        /// <summary>
        /// The calibration date is omitted entirely when it is null.
        /// </summary>
        [JsonProperty("lastCalibrationDateTime", NullValueHandling = NullValueHandling.Ignore)] public DateTimeStamp LastCalibrationDateTime { get; set; }
    }
}
