/*
 * Whether something is in force, has expired or is not yet in force, with Russian labels.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Enums
{
    public enum TimeStatus
    {
        [Description("Действующий")]
        CURRENT,
        [Description("Истек срок действия")]
        EXPIRED,
        [Description("Не вступил в силу")]
        NOT_FORCE
    }
}
