/*
 * Builds the body of a request that archives one metering device. The constructor rejects an
 * archived device or an empty reason code, looks the code up in the supplied reason list, and
 * copies the reason's guid and the device's identifying fields into the two serialized properties.
 * The parameterless constructor leaves both properties null.
 */
using Newtonsoft.Json;
using System;
using System.Linq;

namespace GisGkhHttp.Model.Device
{
    public class ArchiveReason
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
    }

    public class DeviceArchive
    {
        public DeviceArchive() { }
        public DeviceArchive(Device currentDeviceInfo, string archivingReasonCode, GisGkhHtml.Model.MeteringDevices.MeteringDeviceArchive.DeviceArchivingReasonRef[] deviceArchivingReason)
        {
            // A device whose current status is already ARCHIVE is rejected; any other status
            // is accepted.
            if (currentDeviceInfo.Status == GisGkhHttp.Model.Device.Enums.DeviceStatus.ARCHIVE)
            {
                throw new Exception($"Прибор учета №\"{currentDeviceInfo.DeviceNumber}\" - не соответствует требуемому статусу.");
            }

            // A null or empty code is rejected before the lookup, so the list is never searched
            // for an empty code.
            if (string.IsNullOrEmpty(archivingReasonCode))
            {
                throw new Exception($"Для прибора учета №\"{currentDeviceInfo.DeviceNumber}\" - не передан обязательный параметр archivingReason.");
            }
            // SingleOrDefault gives null when no entry has this code, and throws
            // InvalidOperationException when two or more entries share it.
            var reason = deviceArchivingReason.Where(p => p.Code == archivingReasonCode).SingleOrDefault();

            if (reason == null)
            {
                throw new Exception($"Прибор учета №\"{currentDeviceInfo.DeviceNumber}\" - не найдена причина архивации с кодом\"{archivingReasonCode}\".");
            }

            ArchiveReason = new ArchiveReason() { Guid = reason.Guid };

            // Only guid, root guid and last update time are copied from the device.
            DeviceRef = new DeviceRef()
            {
                Guid = currentDeviceInfo.Guid,
                RootGuid = currentDeviceInfo.RootGuid,
                LastUpdateUnixTime = currentDeviceInfo.LastUpdateUnixTime,
            };          
        }

        [JsonProperty("deviceRef")]
        public DeviceRef DeviceRef { get; set; }

        [JsonProperty("archiveReason")]
        public ArchiveReason ArchiveReason { get; set; }
    }
}
