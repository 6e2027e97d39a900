/*
 * Holds the options for exporting data to a site. Each flag carries a display name, a description
 * and a boolean type converter from System.ComponentModel, which component-model editors read to
 * show and edit the property. The flags choose which sections are filled, whether files are
 * uploaded and whether the filled data is saved. Two pause properties keep their values at 1 or
 * more. The constructor sets every default.
 */
using System.ComponentModel;
using FenveVik.Controls;

namespace FenveVik.Export
{
    public class ReformaExportGlobalSettings731
    {
        /// <summary>
        /// Off by default, so empty values are sent as well and can overwrite data already on the
        /// site.
        /// </summary>
        [DisplayName("Только непустые значения")]
        [Description("Выгружать только непустые значения. Данные, имеющиеся на сайте не заменятся на пустые значения.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool NotEmptyOnly { get; set; }

        [DisplayName("Выгружать файлы")]
        [Description("Если флаг установлен, то файлы будут добавляться на сайт, в обратном случае - нет.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportFiles { get; set; }

        /// <summary>
        /// Both file flags start off, so a default run uploads no files.
        /// </summary>
        [DisplayName("Выгружать только файлы")]
        [Description("Если флаг установлен, то будут добавляться на сайт только файлы, остальные данные - нет.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportOnlyFiles { get; set; }

        [DisplayName("Заполнять финансы")]
        [Description("Если флаг установлен, то финансы будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportFinance { get; set; }

        [DisplayName("Заполнять основную информацию")]
        [Description("Если флаг установлен, то основаная информация будет выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportMainInfo { get; set; }

        [DisplayName("Заполнять лифты")]
        [Description("Если флаг установлен, то лифты будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportLifts { get; set; }

        [DisplayName("Заполнять управление")]
        [Description("Если флаг установлен, то информация об управлении будет выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportManage { get; set; }

        /// <summary>
        /// Off by default, so a default run fills the site's fields without saving them.
        /// </summary>
        [DisplayName("Сохранять")]
        [Description("Если флаг НЕ установлен, то информация на сайте заполнится, но не сохранится.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Save { get; set; }

        [DisplayName("Заполнять инженерные системы")]
        [Description("Если флаг установлен, то инженерные системы будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportIngener { get; set; }

        [DisplayName("Заполнять конструктивные элементы")]
        [Description("Если флаг установлен, то конструктивные элементы будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportConstract { get; set; }

        [DisplayName("Заполнять поставщиков")]
        [Description("Если флаг установлен, то поставщики будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportPostavshik { get; set; }

        [DisplayName("Проставлять Предоставляется УО")]
        [Description("Если флаг установлен, на закладке Поставщики будет нажиматься Предоставляется УО.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool CheckUO { get; set; }

        /// <summary>
        /// This and the next two flags have no Description attribute, so editors show only the
        /// display name.
        /// </summary>
        [DisplayName("Не закрывать браузер")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool NotCloseBrawser { get; set; }

        [DisplayName("Выгружать анкету")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportAnketa { get; set; }

        [DisplayName("Выгружать МКД")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportMKD { get; set; }

        /// <summary>
        /// Unlike the pauses, this has no range check. Any int is kept, including zero or negative
        /// values, and the constructor sets its default.
        /// </summary>
        [DisplayName("Год архива")]
        public int ArchiveYear { get; set; }

        /// <summary>
        /// The field initializer gives the default, because the constructor does not set it. The
        /// setter ignores values below 1 without any error. For example, assigning 0 or -3 leaves
        /// the value at 5.
        /// </summary>
        private int delayTime = 5;
        [DisplayName("Пауза между выгрузкой МКД (мин.)")]
        [Description("Для медленного интернета требуется установить большое значение. Например, от 8 до 15 минут.")]
        public int DelayTime { get { return delayTime; } set { if (value >= 1) delayTime = value; } }

        /// <summary>
        /// This follows the same rule as DelayTime, with a default of 60. Assigning 0 keeps 60, and
        /// assigning 90 stores 90.
        /// </summary>
        private int fileDelayTime = 60;
        [DisplayName("Пауза между выгрузкой файлов (сек.)")]
        [Description("Для медленного интернета требуется установить большое значение. Например, от 8 до 15 минут.")]
        public int FileDelayTime { get { return fileDelayTime; } set { if (value >= 1) fileDelayTime = value; } }

        [DisplayName("Загружать из файла Excel")]
        [Description("Загружать из файла Excel перед выгрузкой")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool LoadExcelFile { get; set; }

        /// <summary>
        /// All defaults are set here except the two pauses, which take theirs from the field
        /// initializers.
        /// </summary>
        public ReformaExportGlobalSettings731()
        {
            NotEmptyOnly = false;
            ExportFiles = false;
            ExportOnlyFiles = false;

            // All seven section flags start on, so a default run fills every section.
            ExportFinance = true;
            ExportConstract = true;
            ExportIngener = true;
            ExportLifts = true;
            ExportMainInfo = true;
            ExportManage = true;
            ExportPostavshik = true;

            Save = false;

            CheckUO = false;

            NotCloseBrawser = false;

            // The questionnaire is exported by default, but the MKD export is not.
            ExportAnketa = true;
            ExportMKD = false;

            // By default the Excel file is loaded before each export.
            LoadExcelFile = true;
            ArchiveYear = 2015;
        }
    }
}
