/*
 * Settings object shown in a property grid for building a feedback archive: organisation contact
 * fields, flags choosing which application files to include, and a user-picked file list.
 * GlobalApp.GetFile reads the flags and PersonalFiles to gather file paths, DocFileEditor edits
 * PersonalFiles, and FileTypeConverter renders it as a count.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using FenveVik.Controls;

namespace SoltaBex
{
    public class FeedBackSetting : SettingBase
    {
        /// <summary>
        /// Browsable(false) keeps this and TextЕreatment out of the property grid, so they are only
        /// reachable through code.
        /// </summary>
        [DisplayName("Тип обращения")]
        [Description("")]
        [Browsable(false)]
        public ComboBoxType TypeЕreatment { get; set; }

        [DisplayName("Текст обращения")]
        [Description("")]
        [Browsable(false)]
        public string TextЕreatment { get; set; }

        /// <summary>
        /// The numeric prefixes in DisplayName fix the display order, since the property grid sorts
        /// properties alphabetically by display name within each category.
        /// </summary>
        [Category("Организация")]
        [DisplayName("1. E-mail")]
        [Description("Введите \"Адрес электронной почты\", на который будет отправлен ответ")]
        [TypeConverter(typeof(string))]
        public string Email { get; set; }

        [Category("Организация")]
        [DisplayName("2. Наименование")]
        [Description("Введите \"Наименование\" организации")]
        [TypeConverter(typeof(string))]
        public string Name { get; set; }

        [Category("Организация")]
        [DisplayName("3. ИНН")]
        [Description("Введите \"ИНН\" организации")]
        [TypeConverter(typeof(string))]
        public string Inn { get; set; }

        [Category("Организация")]
        [DisplayName("4. ОГРН")]
        [Description("Введите \"ОГРН\" организации")]
        [TypeConverter(typeof(string))]
        public string Ogrn { get; set; }

        /// <summary>
        /// When set, GlobalApp.GetFile adds one file from the matching folder: FileLog uses DirLog,
        /// FileCache DirCacher, FileExport DirExport, FileImport DirImport.
        /// </summary>
        [Category("Параметры формирования архива")]
        [DisplayName("1. Файл логирования")]
        [Description("В файле логирования содержится подробная информация о ходе выполнения заданного процесса программы.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool FileLog { get; set; }

        [Category("Параметры формирования архива")]
        [DisplayName("2. Файл кэша")]
        [Description("В файле кэша содержится подробная информация о передачи и приёма данных через официальный сайт ГИС ЖКХ.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool FileCache { get; set; }

        [Category("Параметры формирования архива")]
        [DisplayName("3. Файл шаблона для выгрузки")]
        [Description("Файл шаблона \"ГИС ЖКХ.xlsx\" в который были занесены данные через программу и редактированы пользователем чтобы занести информацию на сайт ГИС ЖКХ.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool FileExport { get; set; }

        [Category("Параметры формирования архива")]
        [DisplayName("4. Файл шаблона после загрузки")]
        [Description("Файл шаблона \"ГИС ЖКХ.xlsx\" в который были занесены данные через программу с сайта ГИС ЖКХ.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool FileImport { get; set; }

        /// <summary>
        /// Not set by the constructor, so it starts false; when true, GlobalApp.GetFile adds
        /// GlobalApp.FileError if that file exists.
        /// </summary>
        [Category("Параметры формирования архива")]
        [DisplayName("5. Файл критической ошибки приложения")]
        [Description("В файле критической ошибки содержится информация о проблемах, связанных с запуском, обновлением и использованием программы.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool FileError { get; set; }

        /// <summary>
        /// The grid shows this list through FileTypeConverter as a count text and edits it through
        /// the DocFileEditor drop-down, whose selection replaces the value.
        /// </summary>
        [Category("Параметры формирования архива")]
        [DisplayName("6. Добавить свои файлы")]
        [Description("Вы можете добавить свои файлы. Допустимые файлы для загрузки: Документы (Microsoft Word), Таблицы (Microsoft Excel), Текстовые документы, Скриншоты, Архивы (Формата ZIP и WinRAR).")]
        [TypeConverter(typeof(FileTypeConverter))]
        [Editor(typeof(DocFileEditor), typeof(UITypeEditor))]
        public List<FileItem> PersonalFiles { get; set; }

        /// <summary>
        /// Defaults include logs and cache, exclude both templates, and start with an empty
        /// personal list so GetFile can read Count without a null check, and an empty text (Mono's
        /// TextBox.Paste throws on null).
        /// </summary>
        public FeedBackSetting()
        {
            TextЕreatment = "";
            FileLog = true;
            FileCache = true;
            FileExport = false;
            FileImport = false;
            PersonalFiles = new List<FileItem>();
        }

        /// <summary>
        /// Returns true only when PersonalFiles is null and at least one of the four folder flags
        /// is set; FileError and the organisation fields are not considered. With the constructor's
        /// defaults it returns false, because PersonalFiles starts as an empty list.
        /// </summary>
        public bool Equals() => ((FileLog || FileCache || FileExport || FileImport) && PersonalFiles == null) ? true : false;
    }
}
