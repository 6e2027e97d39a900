/*
 * Two Excel template choices, each with Russian display text in its Description attribute.
 */
using System.ComponentModel;

namespace GkhImport.FormSetting
{
    public enum ShablonExcelEnum
    {
        [Description("Шаблон-Реформа ЖКХ")]
        Reforma2015,
        [Description("Шаблон-Дома Москвы")]
        MoscowHouse,
    }
}
