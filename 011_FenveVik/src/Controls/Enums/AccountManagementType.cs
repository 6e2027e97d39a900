using System.ComponentModel;

namespace FenveVik.Controls.Enums
{
    /// <summary>
    /// Descriptions are the texts shown in forms; the third value combines the first two.
    /// </summary>
    public enum AccountManagementType
    {
        [Description("По текущим обязательствам")]
        RUNNING,
        [Description("По завершенным обязательствам")]
        COMPLETED,
        [Description("По текущим и завершенным обязательствам")]
        RUNNINGandCOMPLETED,
        // No status chosen: accounts of every status (009 Setting_gis_http).
        Undefined = RUNNINGandCOMPLETED,
        // Who manages the account's house (009 DataTransferFromHttp).
        [Description("Управляющая организация")]
        УправляющаяОрганизация,
        // Who manages the account's house (009 DataTransferFromHttp).
        [Description("Непосредственное управление")]
        НепосредственноеУправление
    }
}
