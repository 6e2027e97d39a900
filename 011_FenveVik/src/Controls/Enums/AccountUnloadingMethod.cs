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
        ACCOUNTGROUNDBYEXCEL
    }
}
