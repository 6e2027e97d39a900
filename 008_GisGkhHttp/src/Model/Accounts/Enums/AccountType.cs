/*
 * Personal account kinds, each with its Russian display label in a Description attribute;
 * declaration order gives the underlying values 0 to 5.
 */
using System.ComponentModel;
//5.1.1.7.	Параметр «Тип лицевого счета AccountType»

namespace GisGkhHttp.Model.Accounts.Enums
{
    public enum AccountType
    {
        [Description("ЛС УО")]
        MANAGEMENT,
        [Description("ЛС РСО")]
        SUPPLYING,
        [Description("ЛС КР")]
        CAPITAL_REPAIR,
        [Description("ЛС ОГВ/ОМС")]
        AUTHORITY,
        [Description("ЛС ТКО")]
        SOLID_MUNICIPAL_WASTE,
        [Description("ЛС РЦ")]
        BILLING_CENTER
    }
}
