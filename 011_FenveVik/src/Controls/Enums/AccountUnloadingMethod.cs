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
        ByExcel = ACCOUNTGROUNDBYEXCEL,
        // Caller names (008 GisGkhHttpClient): accounts one by one through the API, by the Excel
        // template, grounds by the Excel template.
        // A second name of a value can come back from ToString (Mono does), so each carries the
        // same Description and shows the same text.
        [Description("Лицевые счета")]
        RestAccountApi = ACCOUNT,
        [Description("Лицевые счета шаблоном Excel")]
        ExcelAccount = ACCOUNTBYEXCEL,
        [Description("Обновление оснований в ЛС")]
        ExcelGrounds = ACCOUNTGROUNDBYEXCEL,
        // Caller name (010 ExportControl): account unloading off.
        [Description("Нет")]
        Нет = NO
    }
}
