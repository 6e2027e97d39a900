/*
 * Account numbering choice: Billing selects ACCOUNT_NO in the rebuild, Old selects ACCOUNT_OLDNO.
 */
using System.ComponentModel;

namespace GkhImport.FormSetting
{
    public enum FENVATIAAccountNumnerType
    {
        [Description("По субабоненту")]
        Billing,
        [Description("По старому")]
        Old
    }
}
