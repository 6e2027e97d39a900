/*
 * Holds two export helpers: a settings object whose attributes group, label and describe each
 * option for a property-grid style editor, and a helper that builds and creates per-organization
 * folder paths for exported documents. In the settings class the constructor fills the defaults,
 * and the ExportReportFinance setter pushes its value into four hidden report flags, so those
 * flags follow it unless they are set afterwards. The path helper is built with an INN and
 * optionally a base path. Each public Get method passes fixed folder names and caller values to
 * GetFolderPath, which cleans each value, puts RootPath in front and creates the directory before
 * returning it. RootPath is worked out again on every call from the instance fields and
 * application settings, so no path is cached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Linq;
using FenveVik.AppSettings;
using FenveVik.Controls;

namespace FenveVik.Export
{
    /// <summary>
    /// Export options edited through attributes. Apart from the two delay setters and
    /// ExportReportFinance, every property is a plain auto-property with no checks, so any value is
    /// stored as given, including a negative year or a zero thread count.
    /// </summary>
    public class ReformaExportGlobalSettings882
    {
        #region - Команды -

        /// <summary>
        /// Category names shared by the properties below. Properties with the same string appear
        /// under one heading, and the leading number makes the headings sort by their digits when
        /// sorted as text.
        /// </summary>
        private const string menuNameLoadExcel = "1. Импорт Excel";
        private const string menuNameGeneric = "2. Общее";
        private const string menuNameOrg = "4. Анкета организации";
        private const string menuNameMkd = "5. МКД";
        private const string menuNameBrowser = "6. Браузер";
        private const string menuNameSystem = "6. Служебные";
        private const string menuNameOrganizationInfo = "3. Организация";

        #endregion

        /// <summary>
        /// Backing fields that carry the initial delays, 5 for DelayTime and 60 for FileDelayTime.
        /// The constructor does not assign either property, so these values are the effective
        /// defaults.
        /// </summary>
        private double delayTime = 5;
        private int fileDelayTime = 60;

        /// <summary>
        /// The TypeConverter attribute names the converter an editor uses to show and parse the
        /// value; the same pattern repeats on most flags below. The constructor turns this flag on.
        /// </summary>
        [Category(menuNameLoadExcel)]
        [DisplayName("1. Загружать из файла Excel")]
        [Description("Загружать из файла Excel перед выгрузкой")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool LoadExcelFile { get; set; }

        /// <summary>
        /// One sheet layout per Excel tab. The constructor sets this one and
        /// LoadExcelReportCompleteWork to Vertical. LoadExcelCompleteWork is not assigned, so it
        /// keeps the enum's zero value, Horizontal.
        /// </summary>
        [Category(menuNameLoadExcel)]
        [DisplayName("1.1. Вкладка Лифты")]
        [Description("")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public VerticalTypeEnum LoadExcelLiftsEnum { get; set; }

        [Category(menuNameLoadExcel)]
        [DisplayName("1.2. Вкладка Выполняемые работы (услуги)")]
        [Description("")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public VerticalTypeEnum LoadExcelCompleteWork { get; set; }

        [Category(menuNameLoadExcel)]
        [DisplayName("1.3. Вкладка Отчет: Выполняемые работы (услуги)")]
        [Description("")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public VerticalTypeEnum LoadExcelReportCompleteWork { get; set; }

        [Category(menuNameGeneric)]
        [DisplayName("Выгружать МКД не в управлении")]
        [Description("Выгружать МКД, управление которыми прекращено")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportNotmanageHouse { get; set; }

        /// <summary>
        /// Stored as given with no range check. The constructor starts this and
        /// ReportPeriodYearCompleteWork at the same fixed year, and they can then differ
        /// independently.
        /// </summary>
        [Category(menuNameGeneric)]
        [DisplayName("Год отчётного периода")]
        [Description("Указывается год отчётного периода для выгрузки анкеты организации и МКД")]
        public int ReportPeriodYear { get; set; }

        [Category(menuNameGeneric)]
        [DisplayName("Год плана выполненных работ")]
        [Description("Указывается год для выполненных работ")]
        public int ReportPeriodYearCompleteWork { get; set; }

        [Category(menuNameGeneric)]
        [DisplayName("Выгружать файлы")]
        [Description("Если флаг установлен, то файлы будут добавляться на сайт, в обратном случае - нет.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportFiles { get; set; }

        /// <summary>
        /// Defaults to false in the constructor.
        /// </summary>
        [Category(menuNameGeneric)]
        [DisplayName("Сохранять")]
        [Description("Если флаг НЕ установлен, то информация на сайте заполнится, но не сохранится.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Save { get; set; }

        [Category(menuNameGeneric)]
        [DisplayName("Удалять файлы с сайта")]
        [Description("При выгрузке файлы, размещенные ранее на сайте, будут удалены")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DeleteFilesFromSite { get; set; }

        [Category(menuNameOrg)]
        [DisplayName("Выгружать анкету")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportAnketa { get; set; }

        /// <summary>
        /// These two flags use BooleanWithDeleteFilesTypeConverter instead of BooleanTypeConverter.
        /// Any difference in behaviour comes from that converter, since here the property is a
        /// plain bool.
        /// </summary>
        [Category(menuNameOrg)]
        [DisplayName("Заполнять Адм. правонарушения")]
        [TypeConverter(typeof(BooleanWithDeleteFilesTypeConverter))]
        public bool ExportAnketaDisturbance { get; set; }

        [Category(menuNameOrg)]
        [DisplayName("Заполнять Лицензии")]
        [TypeConverter(typeof(BooleanWithDeleteFilesTypeConverter))]
        public bool ExportAnketaLicenses { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Выгружать МКД")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportMKD { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Основную информацию")]
        [Description("Если флаг установлен, то Основаная информация будет выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportMainInfo { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Лифты")]
        [Description("Если флаг установлен, то Лифты будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportLifts { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Управление")]
        [Description("Если флаг установлен, то информация об Управлении будет выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportManage { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Инженерные системы")]
        [Description("Если флаг установлен, то Инженерные системы будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportIngener { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Конструктивные элементы")]
        [Description("Если флаг установлен, то Конструктивные элементы будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportConstract { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Выполняемые работы (услуги)")]
        [Description("Если флаг установлен, то Выполняемые работы (услуги) будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportCompleteWork { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Приборы учета")]
        [Description("Если флаг установлен, то Приборы учета будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportMetering { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Коммунальные услуги")]
        [Description("Если флаг установлен, то Коммунальные услуги будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportUtilities { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Общее имущество")]
        [Description("Если флаг установлен, то Общее имущество будет выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportCommonProperty { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Сведения о капитальном ремонте")]
        [Description("Если флаг установлен, то Сведения о ремонте будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportCapitalRepair { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Общие собрания собственников")]
        [Description("Если флаг установлен, то Общие собрания собственников будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportCommonMeeting { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Отчет: Объемы по коммунальным услугам")]
        [Description("Если флаг установлен, то Отчет: Объемы по коммунальным услугам будут выгружаться на сайт. В режиме API должен быть также включён флаг заполнения объемов по коммунальным услугам.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportReportUtilitesVolume { get; set; }

        /// <summary>
        /// Hidden by Browsable(false), so an editor does not list it. ExportReportFinance
        /// overwrites it together with the other three hidden report flags whenever that property
        /// is set.
        /// </summary>
        [Category(menuNameMkd)]
        [DisplayName("Заполнять Отчет: Общая информация")]
        [Browsable(false)]
        [Description("Если флаг установлен, то Отчет: Общая информация будет выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportReportMainInfo { get; set; }

        [Category(menuNameMkd)]
        [DisplayName("Заполнять Отчет: Выполняемые работы (услуги)")]
        [Description("Если флаг установлен, то Отчет: Выполняемые работы (услуги) будут выгружаться на сайт. В режиме API должен быть также включён флаг заполнения выполняемых работ на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportReportCompleteWork { get; set; }

        [Category(menuNameMkd)]
        [Browsable(false)]
        [DisplayName("Заполнять Отчет: Претензии по качеству работ")]
        [Description("Если флаг установлен, то Отчет: Претензии по качеству работ будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportReportWorkQualityClaims { get; set; }

        [Category(menuNameMkd)]
        [Browsable(false)]
        [DisplayName("Заполнять Отчет: Коммунальные услуги")]
        [Description("Если флаг установлен, то Отчет: Коммунальные услуги будут выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportReportUtilites { get; set; }


        [Category(menuNameMkd)]
        [Browsable(false)]
        [DisplayName("Заполнять Отчет: Претензионно-исковая работа")]
        [Description("Если флаг установлен, то Отчет: Претензионно-исковая работа будет выгружаться на сайт.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportReportClaimWork { get; set; }

        /// <summary>
        /// Backing field for ExportReportFinance. It changes only through that setter, so turning
        /// the four report flags on or off one by one leaves it as it was.
        /// </summary>
        private bool exportReportFinance = false;
        [Category(menuNameMkd)]
        [DisplayName("Заполнять Отчет: Финансовый отчет")]
        [Description("Если флаг установлен, то будут выгружены отчеты: Общая информация, Претензии по качеству работ, Коммунальные услуги, Претензионно-исковая работа")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportReportFinance
        {
            get
            {
                return exportReportFinance;
            }
            set
            {
                // Chained assignment: the value goes into the field and into ExportReportMainInfo,
                // ExportReportWorkQualityClaims, ExportReportUtilites and ExportReportClaimWork.
                // Setting true turns all four on. Setting false turns all four off, including any
                // that were switched on separately before.
                exportReportFinance = ExportReportMainInfo = ExportReportWorkQualityClaims = ExportReportUtilites = ExportReportClaimWork = value;
            }
        }

        /// <summary>
        /// Hidden from browsing. The constructor sets it to 1 and ApiStartIndex to 0, and no setter
        /// check keeps either value in range.
        /// </summary>
        [Browsable(false)]
        [Category("API")]
        [DisplayName("Количество потоков для выгрузки")]
        [Description("Указывается, сколько домов может одновременно выгружаться. Рекомендуемое значение не более 5")]
        public int ApiThreadsCount { get; set; }

        [Browsable(false)]
        [Category("API")]
        [DisplayName("Начальный индекс выгрузки")]
        [Description("Порядковый номер, начинающийся с нуля и указывающий с какого дома начинается выгрузка")]
        public int ApiStartIndex { get; set; }

        /// <summary>
        /// Hidden like the other browser options below. The constructor starts this flag and
        /// NotCloseBrawser at false.
        /// </summary>
        [Browsable(false)]
        [Category(menuNameBrowser)]
        [DisplayName("Выгружать только файлы")]
        [Description("Если флаг установлен, то будут добавляться на сайт только файлы, остальные данные - нет.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportOnlyFiles { get; set; }

        [Browsable(false)]
        [Category(menuNameBrowser)]
        [DisplayName("Не закрывать браузер")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool NotCloseBrawser { get; set; }

        /// <summary>
        /// The display name gives the unit as minutes. The value is a double, so fractional values
        /// of 1 or more are accepted.
        /// </summary>
        [Browsable(false)]
        [Category(menuNameBrowser)]
        [DisplayName("Пауза между выгрузкой МКД (мин.)")]
        [Description("Для медленного интернета требуется установить большое значение. Например, от 8 до 15 минут.")]
        public double DelayTime
        {
            get
            {
                return delayTime;
            }
            set
            {
                // Values below 1 are dropped without an error and the old value stays. Assigning
                // 0.5 to a fresh instance leaves 5, while 1 or 8.5 are stored.
                if (value >= 1)
                {
                    delayTime = value;
                }
            }
        }

        /// <summary>
        /// The display name gives the unit as seconds.
        /// </summary>
        [Browsable(false)]
        [Category(menuNameBrowser)]
        [DisplayName("Пауза между выгрузкой файлов (сек.)")]
        [Description("Для медленного интернета требуется установить большое значение. Например, от 8 до 15 минут.")]
        public int FileDelayTime
        {
            get
            {
                return fileDelayTime;
            }
            set
            {
                // Same rule as DelayTime for whole numbers: assigning 0 or -3 to a fresh instance
                // leaves 60.
                if (value >= 1)
                {
                    fileDelayTime = value;
                }
            }
        }

        /// <summary>
        /// Not assigned in the constructor, so it starts false, the bool default; the constructor's
        /// explicit false changes nothing.
        /// </summary>
        [Category(menuNameSystem)]
        [DisplayName("Режим отладки")]
        [Description("Если режим отладки включен, то будут вестить дополнительные служебные логи")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DebugMode { get; set; }

        /// <summary>
        /// Free text with no format check. The constructor leaves it null. The category is written
        /// here as a literal with the same text as menuNameOrganizationInfo.
        /// </summary>
        [Category("3. Организация")]
        [DisplayName("ИНН")]
        public string INN { get; set; }

        /// <summary>
        /// Nested enum, so code outside this class names it
        /// ReformaExportGlobalSettings882.VerticalTypeEnum. The Description attributes hold the
        /// display texts, and the explicit 0 makes Horizontal the value of any field of this type
        /// that is never set.
        /// </summary>
        public enum VerticalTypeEnum
        {
            [Description("Обычная")]
            Horizontal = 0,
            [Description("Вертикальная")]
            Vertical = 1,
        }
        /// <summary>
        /// Sets the defaults. Excel import, the organization form and five MKD section flags start
        /// on. File upload, deleting files, saving and MKD export start off. Properties not named
        /// here keep language defaults, for example ExportCompleteWork false and INN null.
        /// </summary>
        public ReformaExportGlobalSettings882()
        {
            ApiStartIndex = 0;
            ApiThreadsCount = 1;
            ReportPeriodYear = 2015;
            ReportPeriodYearCompleteWork = 2015;
            ExportFiles = false;
            DeleteFilesFromSite = false;
            ExportOnlyFiles = false;
            ExportConstract = true;
            ExportIngener = true;
            ExportLifts = true;
            ExportMainInfo = true;
            ExportManage = true;
            Save = false;
            NotCloseBrawser = false;
            ExportAnketa = true;
            ExportMKD = false;
            LoadExcelFile = true;
            LoadExcelLiftsEnum = VerticalTypeEnum.Vertical;
            LoadExcelReportCompleteWork = VerticalTypeEnum.Vertical;
            // Goes through the setter, so the four hidden report flags also start false. A direct
            // assignment of one of them placed before this line would be undone.
            ExportReportFinance = false;
            DebugMode = false;
        }
    }

    /// <summary>
    /// Builds folder paths for exported documents of one organization. Each Get method also creates
    /// the folder on disk before returning its path.
    /// </summary>
    public class GisGkhFilePathHelper
    {
        /// <summary>
        /// Public, mutable static field read by the RootPath of every instance. Changing it moves
        /// the base folder for all helpers at once.
        /// </summary>
        public static string GisFolderName = "ГИС ЖКХ";

        /// <summary>
        /// Fixed folder names combined with caller values in the Get methods. Each name that starts
        /// with an underscore is used as the first segment under RootPath. This one uses an
        /// interpolated string with no holes, so it is a constant text too.
        /// </summary>
        public static string _AgreementFolder
        {
            get
            {
                return $"Договоры управления";
            }
        }

        public static string _OJFFolder
        {
            get
            {
                return "Объекты жилого фонда";
            }
        }

        public static string InspectionActsFolder
        {
            get
            {
                return "Акты осмотра";
            }
        }

        public static string _AgreementRentFolder
        {
            get
            {
                return "ДОИ";
            }
        }

        public static string AgreementRentVotingFolder
        {
            // Same text as _Protocols, but used under a rent agreement folder, one level below the
            // address. Its path therefore never meets the top-level protocols folder.
            get
            {
                return "Протоколы";
            }
        }

        public static string _RsoFolder
        {
            get
            {
                return "Договоры ресурсоснабжения";
            }
        }

        public static string _HoaMemberFolder
        {
            get
            {
                return "Собственники и члены ТСЖ, кооператива";
            }
        }

        public static string TerminationFolder
        {
            // Used under a member folder, while TerminationBase is used under an agreement folder.
            get
            {
                return "Причина прекращение";
            }
        }

        public static string AgreementAdditionalInformationFolder
        {
            get
            {
                return "Договор управления и приложения";
            }
        }

        public static string AgreementAdditionalInformationRegulationFolder
        {
            get
            {
                return "Устав";
            }
        }

        public static string AgreementOpenCompetitionProtocolFolder
        {
            get
            {
                return "Протокол открытого конкурса";
            }
        }

        public static string AgreementOwnerRegisterFolder
        {
            get
            {
                return "Реестр собственников, подписавших договор";
            }
        }

        public static string AgreementOwnerMeetingProtocolFolder
        {
            get
            {
                return "Протокол собрания собственников";
            }
        }

        public static string AgreementBuilderMeetingDecisionFolder
        {
            get
            {
                return "Решение органа управления застройщика";
            }
        }

        public static string AgreementCooperativeMeetingProtocolFolder
        {
            get
            {
                return "Протокол заседания правления";
            }
        }

        public static string TerminationBase
        {
            get
            {
                return "Основание расторжения";
            }
        }

        public static string AdditionalAgreementFolder
        {
            get
            {
                return "Дополнительные соглашения";
            }
        }

        public static string AgreementReportsFolder
        {
            get
            {
                return "Отчёты о выполнении договора управления";
            }
        }

        public static string AgreementPaymentsFolder
        {
            get
            {
                return "Информация о размере платы за жилое помещение";
            }
        }
        public static string _WorkFixingFolder 
        {
            get
            {
                return "Фиксация работ и услуг";
            }
        }

        public static string PlannedWorksFolder
        {
            get
            {
                return "Плановые работы";
            }
        }

        public static string UnplannedWorksFolder
        {
            get
            {
                return "Внеплановые работы";
            }
        }

        public static string _Estimation 
        {
            get
            {
                return "Оценка качества";

            }
        }

        public static string PhotosFolder
        {
            get
            {
                return "Фотографии";

            }
        }

        public static string _AgreementWorkFolder
        {
            get
            {
                return "Договоры оказания услуг";
            }
        }

        public static string AgreementWorkAdditionalInformation
        {
            get
            {
                return "Договор оказания услуг и приложения";
            }
        }

        public static string _Protocols
        {
            get
            {
                return "Протоколы";
            }
        }
        public static string _Appeals
        {
            get
            {
                return "Обращения";
            }
        }
        public static string VerificationActs
        {
            get
            {
                return "Акты проверки";
            }
        }

        public static string QualityExamResult
        {
            get
            {
                return "Результаты экспертизы качества коммунального ресурса";
            }
        }

        public static string _Insurance
        {
            get
            {
                return "Страховые продукты";
            }
        }

        /// <summary>
        /// _initPath stays null unless the two-argument constructor sets it. INN is private and set
        /// only by the constructors, so one instance serves one organization.
        /// </summary>
        string _initPath;

        string INN
        {
            get; set;
        }

        /// <summary>
        /// Without initPath, RootPath falls back to the configured files path.
        /// </summary>
        public GisGkhFilePathHelper(string inn)
        {
            INN = inn;
        }
        /// <summary>
        /// Passing null or an empty initPath gives the same RootPath as the one-argument
        /// constructor.
        /// </summary>
        public GisGkhFilePathHelper(string inn, string initPath)
        {
            INN = inn;
            _initPath = initPath;
        }

        /// <summary>
        /// The company folder is always under a root, then INN, then the "ГИС ЖКХ" folder. With an
        /// initPath, the application's _dirFiles folder is placed between initPath and INN. Without
        /// one, the configured files path is used. A null or empty initPath both count as none.
        /// </summary>
        public string RootPath
        {
            get
            {
                List<string> args = new List<string>();
                if (!string.IsNullOrEmpty(_initPath))
                {
                    args.Add(_initPath);
                    // Placed right after initPath, so the result runs initPath, _dirFiles, INN,
                    // then the GIS folder name.
                    args.Add(AppContextHelper.Context._dirFiles);
                }
                else
                {
                    args.Add(AppSetting.PathSetting.FilesPath);
                }
                // INN is not cleaned here, unlike the segments in GetFolderPath, so it must
                // already be a valid folder name.
                args.Add(INN);
                args.Add(GisFolderName);
                // Path.Combine throws on a null part, so INN must be set. A later part that is
                // rooted discards all parts before it.
                return System.IO.Path.Combine(args.ToArray());
            }

        }

        /// <summary>
        /// The middle segment joins the number and date with " от ", and the date is written as
        /// two-digit day and month and a four-digit year, joined by hyphens. A number "7/1" is
        /// cleaned to "7-1", so it stays one folder level. The address forms the third level.
        /// </summary>
        public string GetAgreementRentFolder(string agreementNumber, DateTime agreementDate, string formattedAddress)
        {
            return GetFolderPath(_AgreementRentFolder,
                                 agreementNumber + " от " + agreementDate.ToString("dd-MM-yyyy"),
                                 formattedAddress);
        }

        /// <summary>
        /// Extends the GetAgreementRentFolder path with the voting folder and a vote segment built
        /// the same number-and-date way, so votes nest under their agreement.
        /// </summary>
        public string GetAgreementRentVotingsFolder(string agreementNumber, DateTime agreementDate, string formattedAddress, string votingNumber, DateTime votingDate)
        {
            return GetFolderPath(_AgreementRentFolder,
                                 agreementNumber + " от " + agreementDate.ToString("dd-MM-yyyy"),
                                 formattedAddress,
                                 AgreementRentVotingFolder,
                                 votingNumber + " от " + votingDate.ToString("dd-MM-yyyy"));
        }


        /// <summary>
        /// House, then the inspection acts folder, then one folder for each element.
        /// </summary>
        public string GetOJFInspectionActs(string houseIdentity, string element)
        {
            return GetFolderPath(_OJFFolder,
                                 houseIdentity,
                                 InspectionActsFolder,
                                 element);
        }

        /// <summary>
        /// The agreement methods below share _AgreementFolder and the agreement identity as their
        /// first two levels. They differ only in the fixed subfolder or an extra caller value.
        /// </summary>
        public string GetAgreementAdditionalInformation(string agreementIdentity)
        {
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 AgreementAdditionalInformationFolder);
        }

        public string GetAgreementAdditionalInformationRegulation(string agreementIdentity)
        {
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 AgreementAdditionalInformationRegulationFolder);
        }

        public string GetAgreementOpenCompetitionProtocol(string agreementIdentity)
        {
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 AgreementOpenCompetitionProtocolFolder);
        }

        public string GetAgreementOwnerRegister(string agreementIdentity)
        {
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 AgreementOwnerRegisterFolder);
        }

        public string GetAgreementTerminationDocument(string agreementIdentity)
        {
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 TerminationBase);
        }

        public string GetAgreementOwnerMeetingProtocol(string agreementIdentity)
        {
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 AgreementOwnerMeetingProtocolFolder);
        }

        public string GetAgreementBuilderMeetingDecision(string agreementIdentity)
        {
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 AgreementBuilderMeetingDecisionFolder);
        }

        public string GetAgreementCooperativeMeetingProtocol(string agreementIdentity)
        {
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 AgreementCooperativeMeetingProtocolFolder);
        }

        public string GetAdditionalAgreement(string agreementIdentity, string additionalAgreementNumber)
        {
            // The additional agreement number becomes a fourth level and is cleaned like the other
            // values.
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 AdditionalAgreementFolder,
                                 additionalAgreementNumber);
        }

        public string GetAgreementReport(string agreementIdentity, string agreementReportPeriod)
        {
            // The report period is a caller string used as a folder name after cleaning, so
            // "01/2020"-style text becomes hyphenated.
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 AgreementReportsFolder,
                                 agreementReportPeriod);
        }

        public string GetAgreementPayment(string agreementIdentity, string agreementPaymentPeriod)
        {
            return GetFolderPath(_AgreementFolder,
                                 agreementIdentity,
                                 AgreementPaymentsFolder,
                                 agreementPaymentPeriod);
        }

        public string GetRso(string agreementIdentity)
        {
            // Only two levels: the fixed folder and the agreement identity.
            return GetFolderPath(_RsoFolder,
                                 agreementIdentity);
        }

        public string GetHoaMember(string agreementIdentity)
        {
            return GetFolderPath(_HoaMemberFolder,
                                 agreementIdentity);
        }

        public string GetHoaMemberTermination(string agreementIdentity)
        {
            // Termination documents go one level under the GetHoaMember folder, so this call also
            // creates that parent if it is missing.
            return GetFolderPath(_HoaMemberFolder,
                                 agreementIdentity,
                                 TerminationFolder);
        }

        public string GetEstimationAct(string AddressOrFias, string Month, string Year, string ServiceName, string ActNumber)
        {
            // The period segment is Month, a hyphen, then Year, each taken exactly as given, so
            // "3" and "03" make different folders.
            return GetFolderPath(_Estimation,
                                 AddressOrFias,
                                 Month + "-" + Year,
                                 ServiceName,
                                 ActNumber);
        }

        public string GetPlannedWorkFixDatePhoto(string AddressOrFias, string Month, string Year, string Service, DateTime? dt = null)
        {
            string df = "dd-MM-yyyy";

            // With no date the path stops at the service folder. With a date a day-month-year
            // subfolder is added, so dated photos sit inside the undated service folder.
            if (dt == null)
            {
                return GetFolderPath(_WorkFixingFolder,
                                     AddressOrFias,
                                     PlannedWorksFolder,
                                     Month + "-" + Year,
                                     Service);
            }

            return GetFolderPath(_WorkFixingFolder,
                                     AddressOrFias,
                                     PlannedWorksFolder,
                                     Month + "-" + Year,
                                     Service,
                                     dt.Value.ToString(df));

        }

        public string GetUnplannedWorkFixDatePhoto(string AddressOrFias, string Month, string Year, string Service, DateTime? dt = null)
        {
            string df = "dd-MM-yyyy";

            // As for planned works: without a date the path ends at the service folder.
            if (dt == null)
            {
                return GetFolderPath(_WorkFixingFolder,
                                     AddressOrFias,
                                     UnplannedWorksFolder,
                                     Month + "-" + Year,
                                     Service);
            }

            // The dated branch matches GetPlannedWorkFixDatePhoto but uses UnplannedWorksFolder,
            // so planned and unplanned works never share a folder.
            return GetFolderPath(_WorkFixingFolder,
                                     AddressOrFias,
                                     UnplannedWorksFolder,
                                     Month + "-" + Year,
                                     Service,
                                     dt.Value.ToString(df));

        }

        public string GetAgreementWorkAdditionalInformation(string AgreementNumber)
        {
            // The agreement number is the second level, and the documents folder below it holds
            // the agreement and its annexes.
            return GetFolderPath(_AgreementWorkFolder,
                                 AgreementNumber,
                                 AgreementWorkAdditionalInformation);
        }

        public string GetAgreementWorkAct(string AgreementNumber, string actNumber, DateTime? actDate)
        {
            string df = "dd-MM-yyyy";
            // actDate is nullable, but .Value is read directly, so a null date throws
            // InvalidOperationException; callers must pass a date. The "Акты" subfolder name is a
            // literal here rather than a property.
            return GetFolderPath(_AgreementWorkFolder,
                                 AgreementNumber,
                                 "Акты",
                                 actNumber + " от " + actDate.Value.ToString(df));
        }

        public string GetAgreementWorkPayment(string AgreementNumber, DateTime from, DateTime to)
        {
            // ToShortDateString follows the current culture. Under en-US, from 1 March to 31 March
            // gives "3/1/yyyy-3/31/yyyy", and cleaning turns the slashes into
            // "3-1-yyyy-3-31-yyyy". Under a culture that uses dots the dots stay, so the folder
            // name depends on the machine's culture.
            return GetFolderPath(_AgreementWorkFolder,
                                 AgreementNumber,
                                 "Оплаты",
                                 from.ToShortDateString() + "-" + to.ToShortDateString());
        }

        public string GetProtocolFolder(string AddressOrFias, string ProtocolNumber, DateTime ProtocolDate)
        {
            // Protocols sit at the top level, keyed by address or FIAS code and then by number and
            // date.
            return GetFolderPath(_Protocols,
                                 AddressOrFias,
                                 ProtocolNumber + " от " + ProtocolDate.ToString("dd-MM-yyyy"));
        }
        public string GetInsuranceFolder(string id)
        {
            // The id is cleaned and used as the only level below the insurance folder.
            return GetFolderPath(_Insurance,
                                 id);
        }

        public string GetVerificationActsFolder(DateTime date, string time, string service, string resource)
        {
            // The appeal folder is built from date, time and service, and this method and
            // GetQualityExamResultFolder differ only in the last subfolder. A time such as "14:30"
            // becomes "14-30" on Windows, where ':' is an invalid file name character.
            return GetFolderPath(_Appeals,
                                 date.ToString("dd-MM-yyyy") + " " + time + " " + service,
                                 VerificationActs);
        }

        public string GetQualityExamResultFolder(DateTime date, string time, string service, string resource)
        {
            return GetFolderPath(_Appeals,
                                 date.ToString("dd-MM-yyyy") + " " + time + " " + service,
                                 QualityExamResult);
        }

        /// <summary>
        /// If the path is longer than 260 characters, the classic Windows MAX_PATH, this shortens
        /// only the file name and marks it with "~n". Example: with a 270-character path and a
        /// 40-character name, trimLength is 10. With "~1", Remove keeps 40 - 10 - 2 - 1 = 27
        /// characters, so the name becomes 29 characters plus the extension and the path becomes
        /// 259. The name must be longer than trimLength plus the marker plus one, or Remove throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string TrimLength260(string path)
        {
            if (path.Length > 260)
            {
                int trimLength = path.Length - 260;

                // Splits only on backslashes, so it expects a Windows-style path. Every item but
                // the last is a directory, and those are joined back unchanged.
                string[] items = path.Split('\\');
                string[] directories = new string[items.Length - 1];
                Array.Copy(items, directories, items.Length - 1);

                string joinedString = string.Join(@"\", directories);

                string trimedString = Path.GetFileNameWithoutExtension(items[items.Length - 1]);

                string extension = Path.GetExtension(items[items.Length - 1]);

                int length = 1;

                while (true)
                {
                    // The marker grows as n rises. From "~10" it is one character longer, and
                    // Remove cuts one more character so the length still fits.
                    string indicatorString = "~" + length;

                    string newPath = joinedString + "\\" + trimedString.Remove(trimedString.Length - trimLength - indicatorString.Length - 1) + indicatorString + extension;

                    // Only files are probed. An existing file with the candidate name moves on to
                    // the next number, so the loop ends at the first unused "~n".
                    if (File.Exists(newPath))
                    {
                        length++;
                        continue;
                    }

                    path = newPath;
                    break;
                }
            }

            return path;
        }

        /// <summary>
        /// Every Get method ends here. Each caller value is cleaned so it stays a single folder
        /// level, RootPath is put in front, and the folder is made to exist. A null segment makes
        /// CleanFileName throw. An empty segment is skipped by Path.Combine and removes that level.
        /// </summary>
        private string GetFolderPath(params string[] args)
        {
            List<string> arg = args.ToList();


            List<string> arguments = new List<string>();

            foreach (string item in arg)
            {
                arguments.Add(CleanFileName(item));
            }

            // RootPath is added after cleaning, since its own separators must be kept.
            arguments.Insert(0, RootPath);

            string path = Path.Combine(arguments.ToArray());

            // CreateDirectory also creates any missing parent folders, and the same path is
            // returned whether it was just created or already existed.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);


            return path;
        }

        /// <summary>
        /// Replaces every character that Path.GetInvalidFileNameChars reports with "-", one
        /// character at a time, so "A/B:C" becomes "A-B-C" on Windows. The invalid set depends on
        /// the platform: on Unix it covers only '/' and the null character.
        /// </summary>
        public static string CleanFileName(string fileName) => Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), "-"));

        /// <summary>
        /// Same replacement as CleanFileName but done with char overloads, and it returns an empty
        /// string at once. A null address throws on the Length check.
        /// </summary>
        public static string CorrectHouseName(string address)
        {
            if (address.Length == 0) return address;

            char[] invalidPathChars = Path.GetInvalidFileNameChars();

            foreach (char c in invalidPathChars)
            {
                address = address.Replace(c, '-');
            }
            return address;
        }
    }
}
