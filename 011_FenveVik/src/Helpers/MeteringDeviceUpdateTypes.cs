/*
 * Ways a metering device record changes: an edit before or after measuring starts, archiving, or
 * replacement, each with its display text; None (0) is empty.
 */
using System.ComponentModel;


namespace FenveVik.Helpers
{
    public enum MeteringDeviceUpdateTypes
    {
        [Description("")]
        None          = 0, //"None"
        [Description("До начала замеров")]
        BeforeMeasure = 1,
        [Description("После начала замеров")]
        AfterMeasure  = 2,
        [Description("Архивация")]
        Archive       = 3, //"Архивация"
        [Description("Замена")]
        Replace       = 4  //"Замена"
    }
}
