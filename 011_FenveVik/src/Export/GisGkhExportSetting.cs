/*
 * Holds the options of an export run and lays them out for a PropertyGrid. The Category,
 * DisplayName, Description and Browsable attributes decide where and how each property appears,
 * and the TypeConverter attributes name the converters used for booleans and enums. Each enum
 * value carries a Russian Description text, which AliasExtensions.ToEnumValue and GetText map to
 * and from values. Several enums declare extra names as aliases of existing values, so those names
 * compile and parse to the same number. The constructor fills in the defaults; anything it does
 * not set keeps its type default: false for flags and the zero value for enums.
 */
using FenveVik.Controls;
using System;
using System.ComponentModel;

namespace FenveVik.Export
{
    public class GisGkhExportSetting
    {
        /// <summary>
        /// Values run from None = 0 to Terminate = 4. PlacingContract is another name for Create
        /// (1) with the same text, so looking up "Создание" yields 1 whichever field matches first.
        /// </summary>
        public enum DUActionKind
        {
            [Description("Пропуск")]
            None,
            [Description("Создание")]
            Create,
            [Description("Изменение")]
            Edit,
            [Description("Пролонгация")]      
            RollOver,
            [Description("Расторжение")]      
            Terminate,
            [Description("Создание")]
            PlacingContract = Create,
        }

        /// <summary>
        /// Has the same five names, values and texts as DUActionKind, so ConvertEnumType, which
        /// matches by name, can carry a value between the two. PlacingCharter is another name for
        /// Create (1).
        /// </summary>
        public enum CharterActionKind
        {
            [Description("Пропуск")]
            None,
            [Description("Создание")]
            Create,
            [Description("Изменение")]
            Edit,
            [Description("Пролонгация")]
            RollOver,
            [Description("Расторжение")]
            Terminate,
            [Description("Создание")]
            PlacingCharter = Create,
        }

        /// <summary>
        /// Has only two values: None = 0 and Export = 1, with Update as a second name for Export.
        /// </summary>
        public enum OGFActionKind
        {
            [Description("Пропуск")]
            None,
            [Description("Выгрузка")]
            Export,
            [Description("Выгрузка")]
            Update = Export
        }

        /// <summary>
        /// None is 0, and the zones follow in declaration order from Kaliningrad = 1 to Anadyr =
        /// 21. Unassigned and Default both equal 0. Default has no Description, so ToEnumValue
        /// finds it only by its name.
        /// </summary>
        public enum TimeZonesEnum
        {
            [Description("(не выбрано)")]
            None,
            [Description("Калининград")]
            Kaliningrad,
            [Description("Москва")]
            Moscow,
            [Description("Симферополь")]
            Simferopol,
            [Description("Волгоград")]
            Volgograd,
            [Description("Самара")]
            Samara,
            [Description("Екатеринбург")]
            Yekaterinburg,
            [Description("Новосибирск")]
            Novosibirsk,
            [Description("Омск")]
            Omsk,
            [Description("Красноярск")]
            Krasnoyarsk,
            [Description("Новокузнецк")]
            Novokuznetsk,
            [Description("Иркутск")]
            Irkutsk,
            [Description("Чита")]
            Chita,
            [Description("Якутск")]
            Yakutsk,
            [Description("Хандыга")]
            Khandyga,
            [Description("Владивосток")]
            Vladivostok,
            [Description("Магадан")]
            Magadan,
            [Description("Сахалин")]
            Sakhalin,
            [Description("Усть-Нера")]
            UstNera,
            [Description("Среднеколымск")]
            Srednekolymsk,
            [Description("Камчатка")]
            Kamchatka,
            [Description("Анадырь")]
            Anadyr,
            [Description("(не выбрано)")]
            Unassigned = None,
            // No time zone chosen (009 Setting_gis_api).
            Default = None
        }

        /// <summary>
        /// The values are SIT1 = 0, SIT2 = 1, Basic = 2 and PPAK = 3. Prod and Production carry no
        /// Description, so ToEnumValue matches them by name: "Prod" gives PPAK (3). "PPAK" itself
        /// is not found, because that field is matched only by its text.
        /// </summary>
        public enum StendKind
        {
            [Description("СИТ-1")]
            SIT1,
            [Description("СИТ-2")]
            SIT2,
            [Description("Basic-авторизация")]
            Basic,
            [Description("ППАК")]
            PPAK,
            // Test stands by the names 008 uses, with the texts of their values.
            [Description("СИТ-1")]
            Sit01 = SIT1,
            [Description("СИТ-2")]
            Sit02 = SIT2,
            // The production stand (008, 009).
            Prod = PPAK,
            // The production stand (009 Setting_gis_api).
            Production = PPAK
        }

        /// <summary>
        /// By default the grid sorts properties by display name within a category, so the numeric
        /// prefixes keep 1 above 1.1–1.4.
        /// </summary>
        [Category("Договоры и ОЖФ")]
        [DisplayName("1. Выгружать данные ДУ и ОЖФ")]
        [Description("Выгружать данные договоров управления (ДУ) и объектов жилищного фонда (ОЖФ).")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool UploadContractsAndHouses { get; set; }

        [Category("Договоры и ОЖФ")]
        [DisplayName("1.1. ДУ")]
        [Description("Действие с договорам управления")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public DUActionKind Contract { get; set; }

        [Category("Договоры и ОЖФ")]
        [DisplayName("1.2. ОЖФ")]
        [Description("Действие с ОЖФ")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public OGFActionKind HouseData { get; set; }

        [Category("Договоры и ОЖФ")]
        [DisplayName("1.3. Устав")]
        [Description("Действие с уставом")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public CharterActionKind Charter { get; set; }

        /// <summary>
        /// There is no Description attribute, so the grid's help pane shows no explanatory text for
        /// this option.
        /// </summary>
        [Category("Договоры и ОЖФ")]
        [DisplayName("1.4. Договор ресурсоснабжения")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportSupplyResourceContract { get; set; }

        [Category("Общее")]
        [DisplayName("Загружать из файла Excel")]
        [Description("Загружать из файла Excel перед выгрузкой")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool LoadExcelFile { get; set; }


        [Category("Общее")]
        [DisplayName("Обновление НСИ")]
        [Description("Обновление нормативно-справочной информации. Производить 1 раз в сутки.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool UpdateNSI { get; set; }

        /// <summary>
        /// There is no TypeConverter attribute, so the grid edits this as text through TimeSpan's
        /// own converter; the default of three minutes shows as 00:03:00.
        /// </summary>
        [Category("Общее")]
        [DisplayName("Таймаут запроса")]
        [Description("Длительность времени получения ответа на запрос. По истечению указанного времени происходит повторная отправка запроса.")]
        public TimeSpan Timeout { get; set; }

        [Category("Выгрузка")]
        [DisplayName("Часовая зона")]
        [Description("Необходимо для определения более точной часовой зоны для Вашего местоположения.")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public TimeZonesEnum TimeZone { get; set; }

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        [Category("Выгрузка")]
        [DisplayName("ОГРН")]
        [Description("Поле заполняется, если ОГРН не указан в шаблоне Реформа ЖКХ, или шаблон Реформа ЖКХ не загружается.")]
        public string OGRN { get; set; }

        [Category("Тестирование")]
        [DisplayName("Выполнение доп. заявленных функций")]
        [Description("Выполнение перечня дополнительных заявленных функций API для утверждения организации в ППАК.")]
        [TypeConverter(typeof (BooleanTypeConverter))]
        public bool ExecuteTestMethods { get; set; }

        [Category("Тестирование")]
        [DisplayName("Стенд")]
        [Description("СИТ-1: Тестовый стенд для тестирования API перспективной версии. СИТ-2: Тестовый стенд для тестирования API текущей версии.")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public StendKind Stend { get; set; }

        /// <summary>
        /// Browsable(false) hides this property and BasicPassword from the grid. They can still be
        /// set from code, and the constructor gives both a value.
        /// </summary>
        [Category("Тестирование")]
        [DisplayName("Логин")]
        [Description("Логин для basic-авторизации, полученный при подаче заявки на подключение к СИТ")]
        [Browsable(false)]
        public string BasicLogin { get; set; }

        [Category("Тестирование")]
        [DisplayName("Пароль")]
        [Description("Пароль для basic-авторизации, полученный при подаче заявки на подключение к СИТ")]
        [Browsable(false)]
        public string BasicPassword { get; set; }

        /// <summary>
        /// The ЛС group is declared out of numeric order. With the grid's alphabetical sort, the
        /// two-digit prefixes make it display as 01 to 10.
        /// </summary>
        [Category("ЛС")]
        [DisplayName("03.Подъезды")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportPod { get; set; }

        [Category("ЛС")]
        [DisplayName("02.ДОИ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportPubRoomsDog { get; set; }

        [Category("ЛС")]
        [DisplayName("04.Помещения")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportRooms { get; set; }

        [Category("ЛС")]
        [DisplayName("05.ПрУч")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportPrUch { get; set; }

        [Category("ЛС")]
        [DisplayName("01.ЛС")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportLS { get; set; }

        [Category("ЛС")]
        [DisplayName("06.Начисления")]
        [Description("Выгрузка платежных документов в статусе Выставлен к оплате или Отозван")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportNach { get; set; }

        [Category("ЛС")]
        [DisplayName("07.Протоколы")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportProt { get; set; }

        [Category("ЛС")]
        [DisplayName("08.Оплаты")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportOpl { get; set; }

        [Category("ЛС")]
        [DisplayName("09.КомУсл")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportKomUsl { get; set; }

        [Category("ЛС")]
        [DisplayName("10.ВРПлан")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ExportVRPlan { get; set; }

        /// <summary>
        /// Carries no attributes, so the grid lists it under its default Misc category with the
        /// property name as its label. The constructor leaves it false.
        /// </summary>
        public bool TestMode { get; set; }

        /// <summary>
        /// Only the properties assigned here differ from their type defaults. Contract, HouseData
        /// and Charter start as None (0). Every ЛС flag, LoadExcelFile,
        /// ExportSupplyResourceContract, ExecuteTestMethods and TestMode start false.
        /// </summary>
        public GisGkhExportSetting()
        {
            TimeZone = TimeZonesEnum.None;

            UploadContractsAndHouses = true;

            // The arguments are hours, minutes and seconds: 0 h 3 min 0 s, which is 180 seconds.
            Timeout = new TimeSpan(0, 3, 0);
            // Overrides the type default SIT1, so a new settings object targets PPAK.
            Stend = StendKind.PPAK;
            BasicLogin = "sit";
            BasicPassword = "<BASIC_PASSWORD>";
            UpdateNSI = true;

            OGRN = string.Empty;
        }
    }
}
