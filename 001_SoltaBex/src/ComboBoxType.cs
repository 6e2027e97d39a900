/*
 * Defines twelve enum members, ComboBox0 through ComboBox11, each tagged with a Russian
 * Description text naming a feedback category: improvement requests, missing features, application
 * and startup errors, template errors, and load or unload failures for specific data sections.
 */
using System.ComponentModel;

namespace SoltaBex
{
    /// <summary>
    /// Member values default to 0 through 11, matching each name's digit; the category text is not
    /// part of the value and can only be read by reflecting over the field's DescriptionAttribute.
    /// </summary>
    public enum ComboBoxType
    {
        [Description("Пожелание для доработки приложения")]
        ComboBox0,
        [Description("Не хватает функционала")]
        ComboBox1,
        [Description("Ошибки и недочёты в приложении")]
        ComboBox2,
        [Description("Ошибки при запуске приложения")]
        ComboBox3,
        [Description("Ошибки и Недочёты в шаблоне \"ГИС ЖКХ.xlsx\"")]
        ComboBox4,
        [Description("Ошибка при Загрузке раздела \"1C 7.7\"")]
        ComboBox5,
        [Description("Ошибка при Загрузке раздела \"1C 8.3\"")]
        ComboBox6,
        [Description("Ошибка при Загрузке раздела \"Datapool Биллинг Онлайн\"")]
        ComboBox7,
        [Description("Ошибка при Загрузке раздела \"АПИ reformagkh.ru\"")]
        ComboBox8,
        [Description("Ошибка при Загрузке раздела \"Сайт reformagkh.ru\"")]
        ComboBox9,
        [Description("Ошибка при Выгрузке раздела \"Сайт Реформа ЖКХ\"")]
        ComboBox10,
        [Description("Ошибка при Выгрузке раздела \"ГИС ЖКХ \"")]
        ComboBox11
    }
}
