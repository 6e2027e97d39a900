/*
 * Holds the option set for an export run, shaped for editing in a Windows Forms PropertyGrid, and
 * builds folder paths for information-disclosure files. GisGkhHttpExportSetting sorts its
 * properties by Category attribute into sections to export, export parameters, general options,
 * authorization, test-stand connection and organization details. Converter attributes decide how
 * each value is shown and edited, and the constructor sets the starting values.
 * InformationDisclosureFilePathHelper derives every path from one root made of
 * AppSetting.PathSetting.FilesPath and the INN given at construction. It then adds a numbered
 * section folder, a numbered subsection folder and an address folder.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using FenveVik.AppSettings;
using FenveVik.Controls;
using FenveVik.Controls.Elements;
using FenveVik.Controls.Enums;
using Newtonsoft.Json;


namespace FenveVik.Export
{
    /// <summary>
    /// Export options edited through a property grid. Category, DisplayName and Description set how
    /// each property is grouped and labelled, so changing a DisplayName changes only the label
    /// shown. The TypeConverter attributes choose how each value is displayed and edited. Boolean
    /// section switches that the constructor does not set start as false.
    /// </summary>
    public class GisGkhHttpExportSetting
    {
        #region Group 0
        /// <summary>
        /// The numeric prefixes in the DisplayName values order the sections, since the grid sorts
        /// by display name within a category by default. Sub-options such as "04.1." and "16.1."
        /// sit next to their parent section this way.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("01. ДУ")]
        [Description("Разделы по выгрузки \"Договоров управления\"")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [ReadOnly(true)]
        public Contract Contract { get; set; }

        /// <summary>
        /// Like Contract, the value is a nested object created in the constructor.
        /// ExpandableObjectConverter lets the grid open it to show its own properties, and ReadOnly
        /// marks the property itself as read-only in the grid.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("02. ОЖФ")]
        [Description("Разделы выгрузки \"Объекта жилищного фонда\"")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [ReadOnly(true)]
        public House House { get; set; }

        /// <summary>
        /// Unlike the boolean switches, this section is chosen by an AccountUnloadingMethod value
        /// shown through EnumTypeConverter. The constructor starts it at AccountUnloadingMethod.NO.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("03. ЛC")]
        [Description("Разделы выгрузки \"Лицевые счета\"")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public AccountUnloadingMethod Account { get; set; }

        [Category("Разделы")]
        [DisplayName("04. Справочники организации")]
        [Description(
            "Выгружать справочники: Дополнительные услуги, Работы и услуги организации, Коммунальные услуги")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool CustomNsi { get; set; }

        /// <summary>
        /// Numbered 04.1 under the organization reference-book section, and its description ties it
        /// to adding services to house service lists. Nothing in this class requires CustomNsi to
        /// be on as well.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("04.1. Услуги ОЖФ")]
        [Description(
            "Добавить коммунальные/дополнительные услуги в список услуг ОЖФ(листы: КомУслОжф, ДопУслОжф)")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool NsiContractObject { get; set; }

        [Category("Разделы")]
        [DisplayName("05. Перечни работ и услуг")]
        [Description("Выгружать перечни работ и услуг организации")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool WorkList { get; set; }

        [Category("Разделы")]
        [DisplayName("06. Планирование работ и услуг")]
        [Description("Выгружать перечни работ и услуг организации")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool WorkPlan { get; set; }

        [Category("Разделы")]
        [DisplayName("07. Фиксация работ и услуг")]
        [Description("Выгружать зафиксированные работы и услуги организации")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool WorkFix { get; set; }

        [Category("Разделы")]
        [DisplayName("08. Оценка качества")]
        [Description("Выгружать зафиксированные работы и услуги организации")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool WorkEstimation { get; set; }

        [Category("Разделы")]
        [DisplayName("09. ДОУ")]
        [Description("Выгружать договоры оказания услуг и перечни ОЖФ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool AgreementWork { get; set; }

        [Category("Разделы")]
        [DisplayName("10. Протоколы")]
        [Description("Выгружать протоколы голосований")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Protocol { get; set; }

        [Category("Разделы")]
        [DisplayName("11. Объем и качество коммунальных услуг")]
        [Description("Объем и качество коммунальных ресурсов и услуг")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool VolumeAndQuality { get; set; }

        [Category("Разделы")]
        [DisplayName("12. Периоды перерыва коммунальных услуг")]
        [Description("Периоды перерыва коммунальных услуг")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool VolumeAndQualityBreaks { get; set; }

        [Category("Разделы")]
        [DisplayName("13. Обращения потребителей")]
        [Description("Обращения потребителей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool CustomerAppeals { get; set; }

        [Category("Разделы")]
        [DisplayName("14. Начисления")]
        [Description("Выгрузка платежных документов: жилищные, коммунальные и дополнительные услуги")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ServicePayments { get; set; }

        [Category("Разделы")]
        [DisplayName("15. Договор ресурсоснабжения")]
        [Description("Выгружать договор ресурсоснабжения")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool SupplyResourceContract { get; set; }

        [Category("Разделы")]
        [DisplayName("16. Приборы учета")]
        [Description("Выгружать приборы учета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Device { get; set; }

        /// <summary>
        /// DefaultValue(false) only tells the grid which value counts as the default, which affects
        /// bold display and Reset. The real starting value comes from the constructor, which also
        /// sets false.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("16.1. Приборы учета шаблоном Excel")]
        [Description("Использовать шаблон Excel для выгрузки приборов учета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [DefaultValue(false)]
        public bool DeviceByExcel { get; set; }

        [Category("Разделы")]
        [DisplayName("17. Показания приборов учета")]
        [Description("Выгружать показания приборов учета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool MeterReadings { get; set; }

        /// <summary>
        /// The constructor sets it to false. Unlike DeviceByExcel, it carries no DefaultValue
        /// attribute, so the grid has no declared default to compare it against.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("17.1. Передавать показания ПУ шаблоном")]
        [Description("Выгружать показания приборов учета шаблоном Excel")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool MeterReadingsByExcel { get; set; }

        /// <summary>
        /// The description warns in the grid that this export cannot be undone. This class only
        /// stores the switch, which starts false because the constructor leaves it unset.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("18. Оплаты (нотификации)")]
        [Description("Выгрузка документов по оплате начислений. Внимание - отменить операцию будет нельзя!")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool AcquringNotifications { get; set; }

        [Category("Разделы")]
        [DisplayName("19. Квитирования")]
        [Description("Выгрузка квитирований - распредение оплат по отдельным позициям (услугам) платежных документов")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool AcquringAcknowledge { get; set; }

        [Category("Разделы")]
        [DisplayName("20. ДОИ")]
        [Description("Выгрузка договоров общего имущества")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool AgreementRent { get; set; }

        [Category("Разделы")]
        [DisplayName("21. ДОИ Оплаты")]
        [Description("Выгрузка оплат для ДОИ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool AgreementRentPayment { get; set; }

        [Category("Разделы")]
        [DisplayName("22. Собственники и члены ТСЖ, кооператива")]
        [Description("Выгрузка реестра членов ТСЖ, кооператива")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool HoaMember { get; set; }

        [Category("Разделы")]
        [DisplayName("23. Страховые продукты")]
        [Description("Выгрузка страховых продуктов")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Insurance { get; set; }

        /// <summary>
        /// Per its description, this page size applies only to the contract sections numbered 01
        /// and 20. The constructor starts it at ItemsPerPage100.
        /// </summary>
        [Category("Параметры выгрузки")]
        [DisplayName("Количество Договоров на странице")]
        [Description(
            "Установить количество договоров отоброжаемых на странице. Функция работает при выгрузки раздела \"ДУ\", \"ДОИ\".")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public ItemsPerPageContract ItemsPerPageContract { get; set; }

        /// <summary>
        /// Starts true in the constructor, so loading from the Excel file before export is on for a
        /// new settings object.
        /// </summary>
        [Category("Общее")]
        [DisplayName("Загружать из файла Excel")]
        [Description("Загружать из файла Excel перед выгрузкой")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool LoadExcelFile { get; set; }

        /// <summary>
        /// Also starts true. Its description limits it to data built with the template and to ПД.
        /// </summary>
        [Category("Общее")]
        [DisplayName("Выгружать Excel после форматирования данных")]
        [Description("Используется при формировании данных шаблоном ГИСа. Работает только для ПД")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool NoExcelFile { get; set; }

        /// <summary>
        /// Getter-only and constant: it always returns false, so neither the grid nor an assignment
        /// can switch it on. Browsable(false) also hides it from the grid.
        /// </summary>
        [Category("Общее")]
        [DisplayName("Использовать кэш")]
        [Description("Перед выполнением запроса проверять наличие его результа. Данные могут быть не актуальны.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Browsable(false)]
        public bool UseCache { get { return false; } }

        /// <summary>
        /// Likewise fixed and hidden from the grid, but it always returns true.
        /// </summary>
        [Category("Общее")]
        [DisplayName("Очистить кэш перед выгрузкой")]
        [Description("Перед выполнением запроса проверять наличие его результа. Данные могут быть не актуальны.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Browsable(false)]
        public bool ClearCache { get { return true; } }

        /// <summary>
        /// The description asks for a phone number in the +7(XXX)XXXXXXX form. No format check is
        /// made on the value here.
        /// </summary>
        [Category("Авторизация")]
        [DisplayName("Логин")]
        [Description("Укажите номер телефона в формате +7(XXX)XXXXXXX")]
        [TypeConverter(typeof(string))]
        public string Login { get; set; }

        /// <summary>
        /// PasswordPropertyText masks the value in the grid. JsonIgnore keeps it out of what
        /// Json.NET writes and reads, so on an object filled from JSON it stays null until it is
        /// set again.
        /// </summary>
        [Category("Авторизация")]
        [DisplayName("Пароль")]
        [Description("Пароль для входа на сайт, соотвествующий логину")]
        [TypeConverter(typeof(string))]
        [PasswordPropertyText(true)]
        [JsonIgnore]
        [JsonProperty(Required = Required.Default)]
        public string Password { get; set; }

        /// <summary>
        /// The constructor gives it no value, so it starts at default(EsiaAuthType), the value 0.
        /// </summary>
        [Category("Авторизация")]
        [DisplayName("Способ авторизации")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public EsiaAuthType AuthType { get; set; }

        #endregion Group 0

        #region GroupStend

        /// <summary>
        /// Its type is nested in GisGkhExportSetting, a class separate from this one. The
        /// description names two test stands, СИТ-1 and СИТ-2, while the constructor starts the
        /// value at PPAK.
        /// </summary>
        [Category("Подключение (тестирование)")]
        [DisplayName("Стенд")]
        [Description("СИТ-1: Тестовый стенд для тестирования перспективной версии. " +
                     "СИТ-2: Тестовый стенд для тестирования текущей версии.")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public GisGkhExportSetting.StendKind Stend { get; set; }

        [Category("Подключение (тестирование)")]
        [DisplayName("СИТ Логин")]
        public string SitLogin { get; set; }

        /// <summary>
        /// Masked in the grid like Password. Neither SitLogin nor SitPassword has a converter or a
        /// description.
        /// </summary>
        [Category("Подключение (тестирование)")]
        [DisplayName("СИТ Пароль")]
        [PasswordPropertyText(true)]
        public string SitPassword { get; set; }

        #endregion GroupStend

        #region GroupReqData

        /// <summary>
        /// Per their descriptions, OGRN and INN are needed only when connecting to ППАК, which is
        /// the stand the constructor selects by default.
        /// </summary>
        [Category("Организация")]
        [DisplayName("ОГРН")]
        [Description("Обязательно только при подключении к ППАК")]
        [TypeConverter(typeof(string))]
        public string OGRN { get; set; }

        [Category("Организация")]
        [DisplayName("ИНН")]
        [Description("Обязательно только при подключении к ППАК")]
        [TypeConverter(typeof(string))]
        public string INN { get; set; }

        #endregion GroupReqData


        /// <summary>
        /// Sets the values a new settings object shows in the grid. Contract and House get new
        /// nested instances here, so they are not null after construction. Boolean options not
        /// listed, such as CustomNsi or Protocol, keep the CLR default of false, and the explicit
        /// false assignments match that default.
        /// </summary>
        public GisGkhHttpExportSetting()
        {
            // Установка значений по умолчанию
            ItemsPerPageContract = ItemsPerPageContract.ItemsPerPage100;
            Contract = new Contract();
            House = new House();
            Account = AccountUnloadingMethod.NO;
            NoExcelFile = true;
            LoadExcelFile = true;
            Device = false;
            DeviceByExcel = false;
            MeterReadingsByExcel = false;
            VolumeAndQualityBreaks = false;
            SupplyResourceContract = false;
            HoaMember = false;
            Insurance = false;
            Stend = GisGkhExportSetting.StendKind.PPAK;
        }
    }

    /// <summary>
    /// Builds folder paths for the information-disclosure documents of one organization. It only
    /// builds strings and does not create or check any directory. Each GetPath method picks one of
    /// four numbered section folders under RootPath, adds a numbered subsection folder and then
    /// uses the given address as the last folder.
    /// </summary>
    public class InformationDisclosureFilePathHelper
    {
        /// <summary>
        /// Set once by the constructor and used as a folder name in RootPath. A null INN formats as
        /// an empty string, which leaves an empty segment between two backslashes.
        /// </summary>
        public string Inn { get; }

        /// <summary>
        /// Recomputed on every read from AppSetting.PathSetting.FilesPath, so later calls pick up
        /// any change to that setting. Example: with FilesPath "D:\Data" and INN "1234567890" it
        /// yields "D:\Data\1234567890\Раскрытие информации". A trailing backslash on FilesPath
        /// would appear doubled.
        /// </summary>
        public string RootPath => string.Format("{0}\\{1}\\Раскрытие информации",
            AppSetting.PathSetting.FilesPath,
            Inn);

        /// <summary>
        /// The four section roots join with Path.Combine, while RootPath and the GetPath methods
        /// join with literal backslashes. On Windows both use the same separator.
        /// </summary>
        public string RootPathAllInfoAboutManagmentOrg =>
            Path.Combine(RootPath, "1 общ сведения об упр орг");

        public string RootPathInfoAboutManagmentOrgActions =>
            Path.Combine(RootPath, "2 деят-ть упр орг за отчет период");

        public string RootPathInfoAboutFinancialAndBusiness =>
            Path.Combine(RootPath, "3 фин-хоз деятельность упр орг");

        public string RootPathOtherInfoAboutManagmentOrgActions =>
            Path.Combine(RootPath, "4 иные сведения о деятельности упр орг");

        /// <summary>
        /// Stores the INN without checking it. Nothing else is captured, because FilesPath is read
        /// again on each access.
        /// </summary>
        public InformationDisclosureFilePathHelper(string inn)
        {
            Inn = inn;
        }

        /// <summary>
        /// The only method under section 1. The address goes in as given, so a backslash inside it
        /// adds more folder levels, and a null address leaves the path ending in a backslash.
        /// Example: address "Lenina 5" gives RootPath\1 общ сведения об упр орг\1.4 инф о ценах на
        /// ком-е ресурсы\Lenina 5.
        /// </summary>
        public string GetPathPricesForUtilities(string address)
        {
            // 1 общ сведения об упр орг
            return string.Format("{0}\\1.4 инф о ценах на ком-е ресурсы\\{1}",
                RootPathAllInfoAboutManagmentOrg,
                address);
        }

        /// <summary>
        /// The methods for subsections 2.1 to 2.14 all build on
        /// RootPathInfoAboutManagmentOrgActions and differ only in the subsection folder name.
        /// Adding a subsection means writing one more method of the same shape.
        /// </summary>
        public string GetPathServiceInCommonPropertyInMKD(string address)
        {
            // 2 деят-ть упр орг за отчет период
            return string.Format("{0}\\2.1 услуги в отн общ имущ-ва в МКД\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathServicesProvideInMKDWithConcretProviders(string address)
        {
            return string.Format("{0}\\2.2 оказание услуг обеспечения поставки в МКД коммунальных ресурсов с указанием поставщиков\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathContractCompleanceForMKDs(string address)
        {
            return string.Format("{0}\\2.3 соблюдение условий договоров в отношении управляемых домов\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathDissolvedContractsWithReason(string address)
        {
            return string.Format("{0}\\2.4 расторгнутые договоры управления с указанием причин\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathActionsForCostLowering(string address)
        {
            return string.Format("{0}\\2.5 меры за отчетный период для снижения стоимости выполняемых работ - услуг\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathExecutedWorkForRepairsMKD(string address)
        {
            return string.Format("{0}\\2.6 выполняемые работы - услуги по содержанию - ремонту МКД\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathStandartsConformityOfExecutedWork(string address)
        {
            return string.Format("{0}\\2.7 соответствие выполняемых работ - услуг стандартам\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathEventsForUpEnergyEfficiencyInMKD(string address)
        {
            return string.Format("{0}\\2.8 мероприятия повышающие энергоэффективность МКД за отчетный период\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathEventsForPreparingCommonPropertiesForSeasonExpuatation(string address)
        {
            return string.Format("{0}\\2.9 мероприятия подготовки общего имущества собственников к сезонной эксплуатации\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathCheckingEvenvtsOfCommonPropertiesState(string address)
        {
            return string.Format("{0}\\2.10 мероприятия проверки состояния общего имущества\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathAvailabilityOfMeteringDevicesInMKD(string address)
        {
            return string.Format("{0}\\2.11 наличие в МКД приборов учета ком ресурсов и мероприятий их установки, обслуживания, проверки\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathTecnicalDocumentationManagmentAndStorageForMKD(string address)
        {
            return string.Format("{0}\\2.12 ведение и хранение технической документации на МКД\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathProvisionMKDUsersINformationAboutOrganizaton(string address)
        {
            return string.Format("{0}\\2.13 предоставление собственникам помещений в МКД сведения о управляющей организации\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }
        public string GetPathUseOfCommonProperty(string address)
        {
            return string.Format("{0}\\2.14 использование общего имущества\\{1}",
                RootPathInfoAboutManagmentOrgActions,
                address);
        }

        /// <summary>
        /// Subsections 3.1 to 3.3 sit under RootPathInfoAboutFinancialAndBusiness. The address is
        /// still the last folder, including for the accounting reports in 3.3.
        /// </summary>
        public string GetPathProfitsOfManagmentOrg(string address)
        {
            return string.Format("{0}\\3.1 доходы полученные упр орг осуществляя управляющую деятельность в МКД\\{1}",
                RootPathInfoAboutFinancialAndBusiness,
                address);
        }
        public string GetPathCostsOfManagmentOrgInMKD(string address)
        {
            return string.Format("{0}\\3.2 расходы понесенные упр орг осуществляя управляющую деятельность в МКД\\{1}",
                RootPathInfoAboutFinancialAndBusiness,
                address);
        }
        public string GetPathFinancialStatements(string address)
        {
            return string.Format("{0}\\3.3 бухгалтерская отчетность\\{1}",
                RootPathInfoAboutFinancialAndBusiness,
                address);
        }
        /// <summary>
        /// Subsections 4.1 and 4.2 use RootPathOtherInfoAboutManagmentOrgActions and join the
        /// subsection and address the same way as the other sections.
        /// </summary>
        public string GetPathAttractionManagmentOrgForAdministrativeResponsibility(string address)
        {
            return string.Format("{0}\\4.1 привлечение упр орг к админ ответственности\\{1}",
                RootPathOtherInfoAboutManagmentOrgActions,
                address);

        }
        public string GetPathRequestFromUsersAndTakenMeasures(string address)
        {
            return string.Format("{0}\\4.2 обращения поступившие от собственников и принятые меры\\{1}",
                RootPathOtherInfoAboutManagmentOrgActions,
                address);
        }
    }

    public class PaymentDocumentExportGlobalSettings
    {
    }
}
