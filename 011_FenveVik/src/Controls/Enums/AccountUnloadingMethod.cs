using System.ComponentModel;

namespace FenveVik.Controls.Enums
{
    /// <summary>
    /// Descriptions are the texts shown in forms; NO turns account unloading off.
    /// </summary>
    public enum AccountUnloadingMethod
    {
        [Description("Нет")]
        NO,
        [Description("Лицевые счета")]
        ACCOUNT,
        [Description("Лицевые счета шаблоном Excel")]
        ACCOUNTBYEXCEL,
        [Description("Обновление оснований в ЛС")]
        ACCOUNTGROUNDBYEXCEL,
        // Caller names (009 Setting_gis_template).
        None = NO,
        // Account grounds updated from the Excel template (009 Setting_gis_template).
        ByExcel = ACCOUNTGROUNDBYEXCEL
    }
}
