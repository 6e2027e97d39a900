/*
 * Declares the import contract and the list of source kinds an import can come from. Each kind
 * carries its Russian display text in a Description attribute.
 */
namespace GkhImport
{
    /// <summary>
    /// It has no access modifier, so it is internal to the assembly, while ImportType below is
    /// public; implementers must also be disposable.
    /// </summary>
    interface IImportStructure : System.IDisposable
    {
        /// <summary>
        /// Only an address string is passed in; what it names and how it is read is up to each
        /// implementer.
        /// </summary>
        void FillStructure(string address);
    }

    /// <summary>
    /// Варианты источников данных для импорта
    /// </summary>
    public enum ImportType
    {
        /// <summary>
        /// Members take the values 0, 1, 2 and so on in declaration order. Inserting or reordering
        /// one shifts the number of every later member wherever the enum is stored as an integer.
        /// </summary>
        [System.ComponentModel.Description("Документ \"Форма 2\"")]
        form2,
        [System.ComponentModel.Description("Документ \"Электронный паспорт\" (PDF)")]
        epassport,
        [System.ComponentModel.Description("Сайт \"reformagkh.ru\"")]
        reformagkh,
        [System.ComponentModel.Description("Документ Excel от организации ООО \"Северный дом\"")]
        jilfond,
        [System.ComponentModel.Description("Шаблон для сверки 731")]
        template731,
        [System.ComponentModel.Description("Сайт \"gkh-khv.ru\"")]
        gkhkhv,
        [System.ComponentModel.Description("Сайт \"maps.rosreestr.ru\"")]
        rosreestr,
        [System.ComponentModel.Description("Документ (КР) \"Капитальный ремонт МКД\"")]
        kr,
        [System.ComponentModel.Description("Документ (ТР) \"Текущий ремонт МКД\"")]
        tr,
        [System.ComponentModel.Description("Документ (ТО) \"Содержание МКД\"")]
        to,
        [System.ComponentModel.Description("Шаблон \"reformagkh.ru\"")]
        reformagkh_template,
        [System.ComponentModel.Description("АПИ \"reformagkh.ru\"")]
        reformagkh_api,
        [System.ComponentModel.Description("АПИ \"ГИС ЖКХ\"")]
        gis_api,
        [System.ComponentModel.Description("\"ГИС ЖКХ\"")]
        gis_http,
        [System.ComponentModel.Description("Шаблон \"ГИС\"")]
        gis_template,
        [System.ComponentModel.Description("Datapool \"Биллинг Онлайн\"")]
        FENVATIADataPool,
        [System.ComponentModel.Description("Организации сайта \"reformagkh.ru\"")]
        reformagkh_org,
        [System.ComponentModel.Description("1С конфигурация \"Кварплата для ТСЖ, ЖСК, 2.6\"")]
        OneC_var1,
        [System.ComponentModel.Description("1С 7.7")]
        OneS77,
        [System.ComponentModel.Description("1С 8.3")]
        OneS83,
    }

}
