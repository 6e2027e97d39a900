/*
 * Heat supply system: PUBLIC is labelled open and PRIVATE is labelled closed.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    public enum HeatSupplyType
    {
        [Description("Открытая")]
        PUBLIC,
        [Description("Закрытая")]
        PRIVATE
    }
}
