using System.ComponentModel;

namespace GisGkhHttp.Model.Device.Enums
{
    // 19   DeviceMetering_2_1_1_1    Значения актуальности показаний прибора учета    значения параметра «Актуальность плановой поверки (status)»
    public enum DeviceStatus
    {
        [Description("Актуален")]
        ACTUAL,
        [Description("Архивирован")]
        ARCHIVE,
        [Description("Архивирован")]
        Archived = ARCHIVE,
        [Description("Аннулирован")]
        Annulled,
        // The name ProfileDataHelper uses for a device in use.
        [Description("Актуален")]
        ACTIVE = ACTUAL,
    }
}
