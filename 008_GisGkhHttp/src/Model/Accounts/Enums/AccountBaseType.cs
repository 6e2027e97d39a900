using System.ComponentModel;

namespace GisGkhHttp.Model.Accounts.Enums
{
    /// <summary>
    /// Type of an account's ground; the Description is the text the grounds Excel template uses.
    /// </summary>
    public enum AccountBaseType
    {
        [Description("Договор социального найма")]
        SOCIAL_RENT_AGREEMENT,
        [Description("Договор ресурсоснабжения")]
        RSO_AGREEMENT,
        [Description("Договор управления")]
        MANAGEMENT_AGREEMENT,
        [Description("Устав")]
        CHARTER,
        [Description("Формирование фонда капитального ремонта")]
        CAPITAL_REPAIR
    }
}
