/*
 * Holds the editable options for one import type and shows them in a property grid: the
 * System.ComponentModel attributes give each property its group, label, hint and converter, and
 * [Browsable(false)] keeps a member out of the grid. The constructor sets the defaults: a date
 * window, a single thread, request logging and which tabs are switched on. There are two parallel
 * sets of tab flags, dataset_pageN and excel_pageN, and their numbering differs. For example,
 * tariffs are dataset_page12 but excel_page10, and dataset_page10 has no Excel counterpart.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using Newtonsoft.Json;
using FenveVik.Controls;
using System.Runtime.Serialization.Formatters.Binary;

namespace GkhImport.FormSetting
{
    /// <summary>
    /// Internal, so only this assembly can use it, unlike Setting_reformagkh, which is public.
    /// </summary>
    internal class Setting_gkhkhv : ImportSettingBase
    {
        /// <summary>
        /// Returns a constant, so every instance reports gkhkhv whatever its other settings are.
        /// </summary>
        public override ImportType ImportType
        {
            get { return ImportType.gkhkhv; }
        }


		public Setting_gkhkhv()
        {



            // If the current year is Y, the window starts on 1 January of Y-1.
            DateBegin = new DateTime(DateTime.Now.Date.Year - 1, 1, 1);
            // The window ends on 1 December of Y, not the last day of the year, so the default
            // covers Y-1 through the first day of December Y.
            DateEnd = new DateTime(DateTime.Now.Date.Year, 12, 1);
            // Year increment is on and month increment stays false. IncrementDateBegin and
            // IncrementDateEnd are not assigned here, so they keep DateTime.MinValue.
            IncrementYear = true;

            // A single thread keeps multiThreadMode false.
            ThreadsCount = 1;

            // ForciblyWebRequest, ToExcel, UpdateCache and OnlyDownload are not assigned, so they
            // start false.
            WriteRequestLog = true;


            // This chain sets all eleven Excel tabs to true. The next line then clears
            // excel_page10, so tariffs are the only Excel tab off by default.
            excel_page1 = excel_page2 = excel_page3 = excel_page4 = excel_page5 = excel_page6 = excel_page7 = excel_page8 = excel_page9 = excel_page11 = excel_page10 = true;
            excel_page10 = false;

            // This chain sets all twelve dataset tabs to true. The seven lines after it clear
            // pages 4 to 9 and 12, which leaves pages 1, 2, 3, 10 and 11 enabled by default.
            dataset_page1 = dataset_page2 = dataset_page3 = dataset_page4 = dataset_page5 = dataset_page6 = dataset_page7 = dataset_page8 = dataset_page9 = dataset_page10 = dataset_page11 = dataset_page12 = true;
            dataset_page4 = false;
            dataset_page5 = false;
            dataset_page6 = false;
            dataset_page7 = false;
            dataset_page8 = false;
            dataset_page9 = false;
            dataset_page12 = false;

            // This hidden setting can only be changed from code, so the default set here is the
            // value unless something assigns it.
            LingvoSensitivity = 0.95;
        }

        /// <summary>
        /// DateBegin and DateEnd are edited through MYDateTimeConverter, while the increment dates
        /// below use DateTime's standard converter.
        /// </summary>
        [Category("1. Исходные настройки")]
        [DisplayName("1. Начальная дата")]
        [TypeConverter(typeof(MYDateTimeConverter))]
        public DateTime DateBegin { get; set; }

        [Category("1. Исходные настройки")]
        [DisplayName("2. Конечная дата")]
        [TypeConverter(typeof(MYDateTimeConverter))]
        public DateTime DateEnd { get; set; }

        /// <summary>
        /// Defaults to false, because the constructor leaves it unset.
        /// </summary>
        [Category("1. Исходные настройки")]
        [DisplayName("Отправить в Excel")]
		[Description("Если выбрана отправка в Excel, сохранение в БД не произойдёт")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ToExcel { get; set; }

		/// <summary>
		/// Not assigned in the constructor, so it starts at 0.
		/// </summary>
		[Category("1. Исходные настройки")]
		[DisplayName("Кол-во загружаемых МКД")]
        [Description("Ограничение на кол-во загружаемых МКД.\r\nЗначение '0' - ограничение не работает")]
        public int MaxMKDDownload { get; set; }


        /// <summary>
        /// Starts false. Together with OnlyDownload it controls whether earlier cached data is
        /// reused or fetched again.
        /// </summary>
        [Category("2. Загрузка данных")]
        [DisplayName("Обновление кэша")]
        [Description("Рекомендуется установить в Да, если данные на сайте изменились, установить в Нет, если при загрузке с сайта произошел сбой и не все дома были загружены. Если установлено в Нет, то ранее загруженные данные повторно загружаться с сайта не будут.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool UpdateCache { get; set; }

		/// <summary>
		/// Defaults to false.
		/// </summary>
		[Category("2. Загрузка данных")]
		[DisplayName("Только загрузка")]
		[Description("Происходит загрузка данных в кэш без заполнения структуры и сохранения БД.")]
		[TypeConverter(typeof(BooleanTypeConverter))]
		public bool OnlyDownload { get; set; }

		/// <summary>
		/// No range is enforced here. A value of 0 or less still makes multiThreadMode false, just
		/// as 1 does.
		/// </summary>
		[Category("2. Загрузка данных")]
        [DisplayName("Кол-во потоков")]
        [Description("При количестве потоков >1 отсутствует расширенное логирование.")]
        public int ThreadsCount { get; set; }


		/// <summary>
		/// Starts false, so repeated connection attempts are off unless the user turns them on.
		/// </summary>
		[Category("2. Загрузка данных")]
		[DisplayName("Принудительно")]
		[Description("Запросы на соединение с Web-сервером повторяются бесконечно без вывода уведомлений.")]
		[TypeConverter(typeof(BooleanTypeConverter))]
		public bool ForciblyWebRequest { get; set; }

		/// <summary>
		/// Defaults to true in the constructor.
		/// </summary>
		[Category("2. Загрузка данных")]
		[DisplayName("Логирование Web-запросов")]
		[TypeConverter(typeof(BooleanTypeConverter))]
		public bool WriteRequestLog { get; set; }


		/// <summary>
		/// Computed from ThreadsCount each time it is read and never stored; for example 1 gives
		/// false and 5 gives true. It has no setter and does not appear in the grid.
		/// </summary>
		[Browsable(false)]
		public bool multiThreadMode { get { return this.ThreadsCount > 1; } }


		/// <summary>
		/// IncrementYear and IncrementMonth are independent flags, and nothing in this class stops
		/// both from being true.
		/// </summary>
		[Category("3. Настройки DataSet")]
		[DisplayName("1. Инкремент по году")]
		[Description("Использование инкремента для определённых вкладок с шагом в 1 год")]
		[TypeConverter(typeof(BooleanTypeConverter))]
		public bool IncrementYear { get; set; }


		/// <summary>
		/// Defaults to false.
		/// </summary>
		[Category("3. Настройки DataSet")]
		[DisplayName("2. Инкремент по месяцу")]
		[Description("Использование инкремента для определённых вкладок с шагом в 1 месяц")]
		[TypeConverter(typeof(BooleanTypeConverter))]
		public bool IncrementMonth { get; set; }


		/// <summary>
		/// When never assigned, this holds DateTime.MinValue.
		/// </summary>
		[Category("3. Настройки DataSet")]
		[DisplayName("3. Начало инкремента")]
		[Description("Если значение не установлено, используется исходная дата")]
		public DateTime IncrementDateBegin { get; set; }


		/// <summary>
		/// Same as IncrementDateBegin: when never assigned it holds DateTime.MinValue.
		/// </summary>
		[Category("3. Настройки DataSet")]
		[DisplayName("4. Окончание инкремента")]
		[Description("Если значение не установлено, используется исходная дата")]
		public DateTime IncrementDateEnd { get; set; }

		/// <summary>
		/// Because of [Browsable(false)], the category, label and hint on this property never
		/// appear in the grid.
		/// </summary>
		[Browsable(false)]
		[Category("3. Настройки DataSet")]
		[DisplayName("Чувствительность схожести")]
		[Description("[Пока только Северстройсервис]\r\nЧувствительность схожести текста в строках фин.отчёта")]
		public double LingvoSensitivity { get; set; }


        /// <summary>
        /// Настройки по вкладкам DataSet
        /// </summary>
        [Category("Вкладки DataSet")]
        [DisplayName("Содержание общего имущества МКД")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page1 { get; set; }

        [Category("Вкладки DataSet")]
        [DisplayName("Текущий и капитальный ремонт")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page2 { get; set; }

        [Category("Вкладки DataSet")]
        [DisplayName("Начисления и оплаты")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page3 { get; set; }

        [Category("Вкладки DataSet")]
        [DisplayName("Прочие статьи затрат")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page4 { get; set; }

        [Category("Вкладки DataSet")]
        [DisplayName("Планы выполнения работ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page5 { get; set; }

        [Category("Вкладки DataSet")]
        [DisplayName("Снижение оплаты по содержанию и ремонту МКД")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page6 { get; set; }

        [Category("Вкладки DataSet")]
        [DisplayName("Снижение оплаты за коммунальные услуги")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page7 { get; set; }

        [Category("Вкладки DataSet")]
        [DisplayName("Факты выявления услуг ненадлежащего качества")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page8 { get; set; }

        [Category("Вкладки DataSet")]
        [DisplayName("Объемы потребления коммунальных ресурсов")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page9 { get; set; }

        /// <summary>
        /// On by default. Its label has no match among the Excel tabs.
        /// </summary>
        [Category("Вкладки DataSet")]
        [DisplayName("Общая информация по дому")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page10 { get; set; }

        [Category("Вкладки DataSet")]
        [DisplayName("Финансовый результат")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page11 { get; set; }

        [Category("Вкладки DataSet")]
        [DisplayName("Тарифы по содержанию и ремонту МКД")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool dataset_page12 { get; set; }

        /// <summary>
        /// Настройки по вкладкам Excel
        /// </summary>
        [Category("Вкладки Excel")]
        [DisplayName("Содержание общего имущества МКД")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page1 { get; set; }

        [Category("Вкладки Excel")]
        [DisplayName("Текущий и капитальный ремонт")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page2 { get; set; }

        [Category("Вкладки Excel")]
        [DisplayName("Начисления и оплаты")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page3 { get; set; }

        [Category("Вкладки Excel")]
        [DisplayName("Прочие статьи затрат")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page4 { get; set; }

        [Category("Вкладки Excel")]
        [DisplayName("Планы выполнения работ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page5 { get; set; }

        [Category("Вкладки Excel")]
        [DisplayName("Снижение оплаты по содержанию и ремонту МКД")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page6 { get; set; }

        [Category("Вкладки Excel")]
        [DisplayName("Снижение оплаты за коммунальные услуги")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page7 { get; set; }

        [Category("Вкладки Excel")]
        [DisplayName("Факты выявления услуг ненадлежащего качества")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page8 { get; set; }

        [Category("Вкладки Excel")]
        [DisplayName("Объемы потребления коммунальных ресурсов")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page9 { get; set; }

        /// <summary>
        /// Matches dataset_page12 (tariffs) by label.
        /// </summary>
        [Category("Вкладки Excel")]
        [DisplayName("Тарифы по содержанию и ремонту МКД")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page10 { get; set; }

        /// <summary>
        /// Matches dataset_page11 by label, and both are on by default.
        /// </summary>
        [Category("Вкладки Excel")]
        [DisplayName("Финансовый результат")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool excel_page11 { get; set; }

    }
}
