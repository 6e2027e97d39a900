/*
 * Account numbering choice: Billing selects ACCOUNT_NO in the rebuild, OldUO selects
 * ACCOUNT_OLDNO.
 */
using System.ComponentModel;

namespace GkhImport.FormSetting
{
    public enum FENVATIAAccountNumnerType
    {
        [Description("ЛС УО (старый №)")]
        OldUO,
        [Description("ЛС Биллинг-Онлайн")]
        Billing,
    }
}
