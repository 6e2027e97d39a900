using System.ComponentModel;

namespace FenveVik.Export
{
    /// <summary>
    /// Descriptions are the texts shown in forms for picking the login type.
    /// </summary>
    public enum EsiaAuthType
    {
        [Description("По номеру телефона")]
        Phone,
        [Description("По электронной почте")]
        EMail,
        [Description("По СНИЛС")]
        SNILS,
        // Caller names (008 EsiaHelper), with the texts of their values: ToString may return
        // either name of a value.
        [Description("По номеру телефона")]
        Телефон = Phone,
        [Description("По электронной почте")]
        Эл_почта = EMail,
        [Description("По СНИЛС")]
        СНИЛС = SNILS,
        // Basic login of the production stand (009 Form_gis_http).
        [Description("По логину и паролю")]
        UserLoginAndPassword
    }
}
