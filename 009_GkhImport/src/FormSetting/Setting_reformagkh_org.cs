/*
 * Holds the settings for loading organisations: skipping organisations that repeat in several
 * regions, a worker thread count and two cache switches, all edited in a property grid. The
 * constructor sets five threads. The boolean switches keep their default of false.
 */
using FenveVik.Controls;
using System.ComponentModel;

namespace GkhImport.FormSetting
{

    internal class Setting_reformagkh_org : ImportSettingBase
    {
        public override ImportType ImportType
        {
            get { return ImportType.reformagkh_org; }
        }

        public Setting_reformagkh_org()
        {
            // Only ThreadsCount gets a non-default value. UpdateCache therefore starts false,
            // which per its description means earlier downloads are reused.
            ThreadsCount = 5;
        }

        [Category("")]
        [DisplayName("Пропуск дубликатов")]
        [Description("Пропуск организаций, повторяющихся в разных регионах.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DeleteDublicates { get; set; }

        /// <summary>
        /// No range check is made here, so zero or negative counts are kept as typed.
        /// </summary>
        [Category("")]
        [DisplayName("Кол-во потоков")]
        [Description("")]
        public int ThreadsCount { get; set; }

        [Category("Кэш")]
        [DisplayName("Обновление кэша")]
        [Description("Рекомендуется установить в Да, если данные на сайте изменились, установить в Нет, если при загрузке с сайта произошел сбой и не все данные были загружены. Если установлено в Нет, то ранее загруженные данные повторно загружаться с сайта не будут.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool UpdateCache { get; set; }

        /// <summary>
        /// Per its description, meant to be used together with UpdateCache set to "Нет" when the
        /// files downloaded earlier are worked on later.
        /// </summary>
        [Category("Кэш")]
        [DisplayName("Только загрузка")]
        [Description("Если установлено в Да, то данные с сайта будут загружены, но без выгрузки в Excel. Установить в Да в случае, когда необходимо предварительно загрузить данные с сайта, но работа с ними будет позже. Для использования загруженных файлов установить настройку \"Обновление кэша\" в Нет.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool OnlyDownload { get; set; }

    }

}
