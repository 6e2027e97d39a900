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
        SNILS
    }
}
