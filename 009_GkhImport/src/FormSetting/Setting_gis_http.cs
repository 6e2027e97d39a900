/*
 * Settings for importing from the GIS housing portal over HTTP, edited in a property grid and
 * serialized with Newtonsoft.Json. They cover the target stand and test credentials, download and
 * cache behaviour, the paging and filter parameters that some sections use, and the section flags
 * that choose what is loaded. They also hold the login data for the organization's account. The
 * constructor sets every default, so a new instance starts with all sections on, production
 * selected, empty filters and the current date as the payment period.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using FenveVik;
using FenveVik.Controls;
using FenveVik.Controls.Elements;
using FenveVik.Controls.Enums;
using FenveVik.Export;
using Newtonsoft.Json;

namespace GkhImport.FormSetting
{
    public class Setting_gis_http : ImportSettingBase
    {
        /// <summary>
        /// Reports gis_http, which routes these settings to the HTTP portal import.
        /// </summary>
        public override ImportType ImportType
        {
            get
            {
                return ImportType.gis_http;
            }
        }

        #region connection
        /// <summary>
        /// Chooses which portal stand to connect to. The constructor defaults it to Prod, and the
        /// SIT credentials below sit in the same testing group.
        /// </summary>
        [Category("Подключение (тестирование)"), DisplayName("Стенд")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public GisGkhExportSetting.StendKind StendKind { get; set; }

        [Category("Подключение (тестирование)"), DisplayName("СИТ Логин")]
        public string SitLogin { get; set; }

        /// <summary>
        /// PasswordPropertyText masks the value in the grid while it is being edited.
        /// </summary>
        [Category("Подключение (тестирование)"), DisplayName("СИТ Пароль"), PasswordPropertyText(true)]
        public string SitPassword { get; set; }

        #endregion
        #region loading
        /// <summary>
        /// Together with DownloadFromSite, UseCache and ClearCache, these flags control how data is
        /// fetched. All four default to true.
        /// </summary>
        [Category("Загрузка"), DisplayName("Загружать файлы")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DownloadFiles { get; set; }

        [Category("Загрузка"), DisplayName("Загружать с сайта")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DownloadFromSite { get; set; }

        [Category("Загрузка"), DisplayName("Использовать кэширование")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool UseCache { get; set; }

        [Category("Загрузка"), DisplayName("Очистить кэш перед выгрузкой")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ClearCache { get; set; }
        #endregion
        #region download
        /// <summary>
        /// The page size for contract listings. Per its Description, it matters only for the "ДУ"
        /// and "ДОИ" sections. The default is the obj1 member.
        /// </summary>
        [Category("Параметры загрузки"), DisplayName("Количество Договоров на странице"),
        Description("Установить количество договоров отоброжаемых на странице. Функция работает при загрузки раздела \"ДУ\", \"ДОИ\"."),
        TypeConverter(typeof(EnumTypeConverter))]
        public ItemsPerPageContract ItemsPerPageContract { get; set; }

        /// <summary>
        /// Limits which houses are loaded, by FIAS. The custom converter and editor provide the
        /// grid UI. The constructor seeds a single unchecked Filter, so the list is never null or
        /// empty at the start.
        /// </summary>
        [Category("Параметры загрузки"), DisplayName("Загружаемые ОЖФ (Фильтр по ФИАС)"),
        Description("Укажите один или несколько ФИАС. Фильтрация работает при загрузки раздела \"ДУ\", \"ДОИ\", \"ОЖФ\", \"Управление объектом\", \"Лицевые счета\", \"Приборы учета\", \"Показания приборов учета\"."),
        TypeConverter(typeof(FilterFiasTypeConverter)), Editor(typeof(FilterFiasEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<Filter> FilterFiasList { get; set; }

        /// <summary>
        /// Shown as an expandable object, so its inner fields are edited in place. The constructor
        /// creates the instance, so it is not null on a new object.
        /// </summary>
        [Category("Параметры загрузки"), DisplayName("Информация за период"),
        Description("Параметр для загрузка раздела \"Объемы и показатели качества коммунальных услуг\", \"Периоды перерыва коммунальных услуг\", \"Обращения потребителей\""),
        TypeConverter(typeof(ExpandableObjectConverter)), ReadOnly(true)]
        public InformationPeriod InformationPeriod { get; set; }

        /// <summary>
        /// Only the month of this date counts, per its Description. It defaults to DateTime.Now,
        /// the local time when the settings object was built.
        /// </summary>
        [Category("Параметры загрузки"), DisplayName("Период выгрузки платежек, оплат и квитирований"),
        Description("Период, за который выгружать платежные документы - выгружается весь месяц указанной даты"),
        TypeConverter(typeof(MYDateTimeConverter))]
        public DateTime PeriodForPayments { get; set; }

        /// <summary>
        /// Filters rental agreements by number and date. Per its Description, a "load all" value
        /// turns filtering off. Like the FIAS list, it starts as one unchecked Filter.
        /// </summary>
        [Category("Параметры загрузки"), DisplayName("Загружаемые ДОИ (Фильтр по Номеру и Дате)"),
        Description("Укажите один или несколько ДОИ. Фильтрация работает при загрузки раздела \"ДОИ\", \"ДОИ Оплаты\". Если значения выставлено как \"Загружать всё\" то фильтрация будет отключена."),
        TypeConverter(typeof(FilterRentTypeConverter)), Editor(typeof(FilterRentEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<Filter> FilterRentList { get; set; }

        /// <summary>
        /// The account status used for the accounts section. It defaults to Undefined.
        /// </summary>
        [Category("Параметры загрузки"), DisplayName("Статус лицевого счета"),
        Description("Параметр для загрузка раздела \"Лицевые счета\""),
        TypeConverter(typeof(EnumTypeConverter))]
        public AccountManagementType AccountManagementType { get; set; }

        /// <summary>
        /// DU, OJF and VAQOCRAS are nested groups of sub-flags shown as expandable objects. Each is
        /// created in the constructor, so it is never null on a new object.
        /// </summary>
        [Category("Разделы"), DisplayName("01. ДУ"),
        Description("Разделы по загрузки Договора управления"),
        TypeConverter(typeof(ExpandableObjectConverter)),
        ReadOnly(true)]
        public Elements.DU DU { get; set; }

        [Category("Разделы"), DisplayName("02. ОЖФ"),
        Description("Разделы по загрузки ОЖФ"),
        TypeConverter(typeof(ExpandableObjectConverter)),
        ReadOnly(true)]
        public Elements.OJF OJF { get; set; }

        /// <summary>
        /// From here on the plain section toggles follow their numbered display order in the grid.
        /// The constructor sets each of them to true.
        /// </summary>
        [Category("Разделы"), DisplayName("03. Справочники организации"),
        Description("Загружать справочники организации: Дополнительные услуги, Коммунальные услуги, Работы и услуги организации"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool CustomNsi { get; set; }

        [Category("Разделы"), DisplayName("04. Управление объектом"),
        Description("Загружать \"Перечни работ и услуг\", \"Планирование работ и услуг\", \"Фиксация работ и услуг\""),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool HouseManagment { get; set; }

        [Category("Разделы"), DisplayName("05. ДОУ"),
        Description("Загружать Договоры оказания услуг"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool AgreementWork { get; set; }

        [Category("Разделы"), DisplayName("06. Протоколы голосований"),
        Description("Загружать Протоколы голосований"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool Protocols { get; set; }

        [Category("Разделы"), DisplayName("07. Объем и качество коммунальных ресурсов и услуг"),
        Description("Разделы по загрузки Договора управления"),
        TypeConverter(typeof(ExpandableObjectConverter)),
        ReadOnly(true)]
        public Elements.VAQOCRAS VAQOCRAS { get; set; }

        [Category("Разделы"), DisplayName("08. Лицевые счета"),
        Description("Загружать Лицевые Счета"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool Accounts { get; set; }

        [Category("Разделы"), DisplayName("09. Приборы учета"),
        Description("Загружать приборы учета"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool MeteringDevices { get; set; }

        [Category("Разделы"), DisplayName("10. Показания приборов учета"),
        Description("Загружать показания приборов учета"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool MeterReadings { get; set; }

        [Category("Разделы"), DisplayName("11. Договор ресурсоснабжения"),
        Description("Загружать Договоры ресурсоснабжения"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool DR { get; set; }

        [Category("Разделы"), DisplayName("12. Платежки (услуги)"),
        Description("Загружать платежные документы (платежки за услуги)"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool Payments { get; set; }

        /// <summary>
        /// Covers both payments and acknowledgements, which spread a payment across the separate
        /// services in a payment document.
        /// </summary>
        [Category("Разделы"), DisplayName("13. Оплаты и квитирования"),
        Description("Загружать оплаты платежных документов и квитирования (распределение оплат по отдельным услугам в платежном документе)"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool AcquringNotificationsAcknowledge { get; set; }

        [Category("Разделы"), DisplayName("14. ДОИ"),
        Description("Загружать договоры общего имущества"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool AgreementRent { get; set; }

        [Category("Разделы"), DisplayName("15. ДОИ Оплаты"),
        Description("Загружать оплаты для ДОИ"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool AgreementRentPayment { get; set; }

        [Category("Разделы"), DisplayName("16. Страховые продукты"),
        Description("Загружать данные по страховым продуктам"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool InsuranceProducts { get; set; }

        [Category("Разделы"), DisplayName("17. Собственники и члены ТСЖ, кооператива"),
        Description("Загружать реестр членов ТСЖ, кооператива"),
        TypeConverter(typeof(BooleanTypeConverter))]
        public bool HoaMember { get; set; }
        #endregion
        #region
        /// <summary>
        /// JsonIgnore keeps the password out of serialized settings, so it has to be entered again
        /// after loading. PasswordPropertyText masks it in the grid.
        /// </summary>
        [Category("Авторизация"), DisplayName("Пароль"), PasswordPropertyText(true), 
        JsonIgnore, JsonProperty(Required = Required.Default)]
        public string UserPassword { get; set; }

        /// <summary>
        /// The login is the phone number in the format given in the Description.
        /// </summary>
        [Category("Авторизация"), DisplayName("Логин"), Description("Укажите номер телефона в формате +7(XXX)XXXXXXX")]
        public string UserName { get; set; }

        /// <summary>
        /// ИНН и ОГРН организации, в кабинет которой входит пользователь (вход по логину и паролю)
        /// </summary>
        [Category("Авторизация"), DisplayName("ИНН организации")]
        public string INN { get; set; }

        /// <summary>
        /// Goes with INN to pick the organization account that the login enters.
        /// </summary>
        [Category("Авторизация"), DisplayName("ОГРН организации")]
        public string OGRN { get; set; }

        /// <summary>
        /// The authorization method used with the credentials above.
        /// </summary>
        [Category("Авторизация"), DisplayName("Способ авторизации"), TypeConverter(typeof(EnumTypeConverter))]
        public EsiaAuthType AuthType { get; set; }

        #endregion


        /// <summary>
        /// Every default is set here, so a new object is fully usable without any persisted values,
        /// and a deserializer that builds objects through this constructor starts from these
        /// values.
        /// </summary>
        public Setting_gis_http() : base()
        {
            ItemsPerPageContract = ItemsPerPageContract.obj1;
            AccountManagementType = AccountManagementType.Undefined;
            // One unchecked Filter is the starting entry in each filter list.
            FilterFiasList = new List<Filter>() { new Filter() { Check = false } };
            FilterRentList = new List<Filter>() { new Filter() { Check = false } };
            InformationPeriod = new InformationPeriod();
            PeriodForPayments = DateTime.Now;
            DU = new Elements.DU();
            VAQOCRAS = new Elements.VAQOCRAS();
            OJF = new Elements.OJF();
            // All section flags start on, so a default run loads every section until the user
            // clears some of them.
            CustomNsi = true;
            HouseManagment = true;
            AgreementWork = true;
            Protocols = true;
            Accounts = true;
            MeteringDevices = true;
            MeterReadings = true;
            DR = true;
            Payments = true;
            AcquringNotificationsAcknowledge = true;
            AgreementRent = true;
            AgreementRentPayment = true;
            InsuranceProducts = true;
            HoaMember = true;
            // A new instance targets production unless the user changes the stand.
            StendKind = GisGkhExportSetting.StendKind.Prod;
            DownloadFiles = true;
            DownloadFromSite = true;
            UseCache = true;
            ClearCache = true;
        }
    }
}
