/*
 * Whether heat supply is centralized or decentralized, with Russian labels.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    public enum HeatSupplyTypeByPlace
    {
        [Description("Централизованная")]
        CENTRALIZED,
        [Description("Нецентрализованная")]
        DECENTRALIZED
    }
}
