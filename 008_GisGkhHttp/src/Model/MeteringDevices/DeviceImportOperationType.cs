using System.Runtime.Serialization;

namespace GisGkhHttp.Model.MeteringDevices
{
    /// <summary>
    /// Meter import operations. The EnumMember values are the serialized names and equal the member
    /// names.
    /// </summary>
    public enum DeviceImportOperationType
    {
        [EnumMember(Value = "IMPORT_PRIVATE_DEVICE_METERINGS")]
        IMPORT_PRIVATE_DEVICE_METERINGS,
        [EnumMember(Value = "IMPORT_COMMON_DEVICE_METERINGS")]
        IMPORT_COMMON_DEVICE_METERINGS,
        [EnumMember(Value = "IMPORT_DEVICES_INFO")]
        IMPORT_DEVICES_INFO,
        // The names GisGkhHttpClient uses for readings of individual and of common (ODPU) meters.
        UpdatingDeviceReadings = IMPORT_PRIVATE_DEVICE_METERINGS,
        CreatingODPUReadings = IMPORT_COMMON_DEVICE_METERINGS
    }
}
