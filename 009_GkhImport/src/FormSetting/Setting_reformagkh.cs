/*
 * Holds the options for the reformagkh import and shows them in a property grid through
 * System.ComponentModel attributes. Every property is virtual, so a subclass can override any of
 * them. The constructor turns on organisation logging, questionnaire and MKD-list processing, and
 * file-info retrieval, and it sets five threads, the Reforma2015 template, the current year and
 * Load882. GetDescription hands back the free-text TaskDescription. Properties without a
 * [Category] attribute fall into the grid's default group.
 */
using Newtonsoft.Json;
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms.Design;
using FenveVik.Controls;


namespace GkhImport.FormSetting
{
    /// <summary>
    /// Public, unlike Setting_gkhkhv.
    /// </summary>
    public class Setting_reformagkh : ImportSettingBase
    {
        /// <summary>
        /// Returns a constant, so every instance reports reformagkh.
        /// </summary>
        public override ImportType ImportType
        {
            get { return ImportType.reformagkh; }
        }

        public Setting_reformagkh()
        {
            // ProcessAnketa and ProcessMKDList are hidden from the grid, so after these defaults
            // only code can turn them off.
            WriteOrganizationLog = true;
            ProcessAnketa = true;
            ProcessMKDList = true;

            // File info is fetched by default, but GetFileData stays false, so file contents are
            // not downloaded unless the user enables it.
            GetFileInfo = true;

            // Five threads, compared with one in Setting_gkhkhv. OneThreadMode is not derived from
            // this value and stays false here.
            this.ThreadsCount = 5;

            // Hidden from the grid, so only code can change this false default.
            this.SaveFilesIntoDB = false;

            this.ShablonExcel = ShablonExcelEnum.Reforma2015;

            // The year is taken once, at construction. An instance created in year Y keeps Y even
            // if it is used later.
            this.YearCompleteWork = DateTime.Now.Year;

			this.Load882 = true;
		}

        [DisplayName("Кол-во потоков")]
        [Description("При количестве потоков >1 отсутствует расширенное логирование.")]
        public virtual int ThreadsCount { get; set; }

        /// <summary>
        /// The internal setter means only this assembly can set it, and nothing in this class keeps
        /// it in step with ThreadsCount.
        /// </summary>
        [Browsable(false)]
        public virtual bool OneThreadMode { get; internal set; }

        [Browsable(false)]
        public virtual bool WriteOrganizationLog { get; set; }

        [DisplayName("Загружать МКД не в управлении")]
        [Description("Загружать МКД, управление которыми прекращено")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public virtual bool ImportNotManageHouse { get; set; }

        /// <summary>
        /// Not assigned in the constructor, so it starts at 0.
        /// </summary>
        [DisplayName("Архивный год")]
        [Description("'0' - текущая анкета")]
        public virtual int ArchiveYear { get; set; }

        [DisplayName("Год плана выполненных работ")]
        [Description("Указывается год для выполненных работ")]
        public virtual int YearCompleteWork { get; set; }

        [DisplayName("Загружать 882п")]
        [Description("Указывается для загрузки архивных анкет")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public virtual bool Load882 { get; set; }

        /// <summary>
        /// Not assigned in the constructor, so it starts at 0.
        /// </summary>
        [DisplayName("Кол-во МКД")]
        [Description("Ограничение на кол-во загружаемых МКД.\r\nЗначение '0' - ограничение не работает")]
        public virtual int MaxMKDDownload { get; set; }

        [DisplayName("Обработка анкеты")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Browsable(false)]
        public virtual bool ProcessAnketa { get; set; }

        [DisplayName("Обработка списка МКД")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Browsable(false)]
        public virtual bool ProcessMKDList { get; set; }

        [DisplayName("МКД, обсл. к-х заверш.")]
        [Description("Если флаг выставлен Да, то будут загружены МКД, обслуживание которых завершено. Загружаются НЕ ВСЕ ДАННЫЕ.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public virtual bool ProcessMKDFinishList { get; set; }

        [DisplayName("Не выгружать в Excel")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public virtual bool NotExportExcel { get; set; }

        /// <summary>
        /// Not assigned in the constructor, so it is null until the user fills it.
        /// </summary>
        [DisplayName("Описание шага")]
        [Description("Поле используется для отображения в списке шагов")]
        public virtual string TaskDescription { get; set; }

        [DisplayName("Шаблон")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public virtual ShablonExcelEnum ShablonExcel { get; set; }

        [Category("Файлы")]
        [DisplayName("Информ. о файлах")]
        [Description("Получать информацию о файлах")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public virtual bool GetFileInfo { get; set; }

        [Category("Файлы")]
        [DisplayName("Загружать файлы")]
        [Description("Загружать содержимое файлов")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public virtual bool GetFileData { get; set; }

        [Category("Файлы")]
        [DisplayName("Сохранение файлов в БД")]
        [Description("Сохранение содержимого файлов в БД\r\n(Для архивных анкет)")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Browsable(false)]
        public virtual bool SaveFilesIntoDB { get; set; }

        [Category("Кэш")]
        [DisplayName("Обновление кэша")]
        [Description("Рекомендуется установить в Да, если данные на сайте изменились, установить в Нет, если при загрузке с сайта произошел сбой и не все дома были загружены. Если установлено в Нет, то ранее загруженные данные повторно загружаться с сайта не будут.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public virtual bool UpdateCache { get; set; }

        [Category("Кэш")]
        [DisplayName("Только загрузка в кэш")]
        [Description("Если установлено в Да, то данные с сайта будут загружены, но без выгрузки в базу и Excel. Установить в Да в случае, когда необходимо предварительно загрузить данные с сайта, но работа с ними будет позже. Для использования загруженных файлов установить настройку \"Обновление кэша\" в Нет.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public virtual bool OnlyDownload { get; set; }

        [DisplayName("ИНН организации")]
        [Description("Поле заполняется в случае, когда анкета организации не доступна на сайте reformagkh.ru")]
        public virtual string OrgInn { get; set; }

        /// <summary>
        /// Hidden from the grid and never assigned here, so it holds DateTime.MinValue unless code
        /// sets it.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Отчётный месяц")]
        [Description("Отчётный месяц для раздела \"Коммунальные услуги\"")]
        public virtual DateTime Month { get; set; }


        /// <summary>
        /// Returns TaskDescription unchanged, which is null for a new instance until the user
        /// enters text.
        /// </summary>
        public override string GetDescription()
        {
            return this.TaskDescription;
        }
    }
}
