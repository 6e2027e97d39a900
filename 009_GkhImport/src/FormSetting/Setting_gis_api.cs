/*
 * Holds the settings for loading data through the GIS API: the organisation's identifiers and time
 * zone, which stand to connect to, download options, a billing month and year, and one flag per
 * data section. Each property carries category, display-name and converter attributes, so a
 * property grid groups and edits it directly. The constructor picks the production stand and no
 * limit on house count, and turns on most sections. It leaves the resource supply contracts,
 * charges, payments and hidden custom reference-book flags off.
 */
using FenveVik.Controls;
using FenveVik.Export;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace GkhImport.FormSetting
{
    /// <summary>
    /// Настройки выгрузки через API
    /// </summary>
    public class Setting_gis_api : ImportSettingBase
    {
        /// <summary>
        /// Источник
        /// </summary>
        public override ImportType ImportType
        {
            // Always reports gis_api, whatever the property values are.
            get { return ImportType.gis_api; }
        }

        /// <summary>
        /// Часовая зона
        /// </summary>
        [Category("Организация")]
        [DisplayName("Часовая зона")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public GisGkhExportSetting.TimeZonesEnum TimeZone { get; set; }

        /// <summary>
        /// ОГРН организации, от имени которой идут запросы (заголовок запроса)
        /// </summary>
        [Category("Организация")]
        [DisplayName("ОГРН")]
        public string OGRN { get; set; }

        /// <summary>
        /// ИНН организации, договоры которой загружаются
        /// </summary>
        [Category("Организация")]
        [DisplayName("ИНН")]
        public string INN { get; set; }

        /// <summary>
        /// Стенд
        /// </summary>
        [Category("Подключение")]
        [DisplayName("Стенд")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public GisGkhExportSetting.StendKind StendKind { get; set; }

        /// <summary>
        /// Set to true by the constructor.
        /// </summary>
        [Category("Загрузка")]
        [DisplayName("Загружать файлы")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DownloadFiles { get; set; }

        /// <summary>
        /// Turned on by the constructor through the chained assignment.
        /// </summary>
        [Category("Загрузка")]
        [DisplayName("Обновление НСИ")]
        [Description("Обновление нормативно-справочной информации.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool UpdateNSI { get; set; }

        /// <summary>
        /// Zero is the constructor's default and, per the description, means all houses are loaded.
        /// The setter does no range check, so any typed integer is kept.
        /// </summary>
        [Category("Загрузка")]
        [DisplayName("Кол-во МКД")]
        [Description("Количество МКД для загрузки. 0 - загружать все МКД.")]
        public int MkdCount { get; set; }

        #region Оплаты и начисления 
        /// <summary>
        /// Месяц
        /// </summary>
        [Category("Оплаты и начисления")]
        [DisplayName("Месяц")]
        [TypeConverter(typeof(System.ComponentModel.Int32Converter))]
        public int Month { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        [Category("Оплаты и начисления")]
        [DisplayName("Год")]
        [TypeConverter(typeof(System.ComponentModel.Int16Converter))]
        public short Year { get; set; }
        #endregion        

        #region Разделы

        /// <summary>
        /// The two-digit prefixes in the display names keep these sections in numeric order when
        /// the grid sorts names alphabetically.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("01. ДУ")]
        [Description("Загружать Договоры управления")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DU { get; set; }

        /// <summary>
        /// Not part of the constructor's chained assignment, so it starts false.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("02. ДРСО")]
        [Description("Загружать Договоры ресурсоснабжения")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DRSO { get; set; }

        [Category("Разделы")]
        [DisplayName("03. ОЖФ")]
        [Description("Загружать ОЖФ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool OGF { get; set; }

        [Category("Разделы")]
        [DisplayName("04. Подъезды")]
        [Description("Загружать Подъезды")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Entrance { get; set; }

        [Category("Разделы")]
        [DisplayName("05. Помещения")]
        [Description("Загружать Помещения")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Premises { get; set; }

        [Category("Разделы")]
        [DisplayName("06. ЛС")]
        [Description("Загружать Лицевые счета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool LC { get; set; }

        [Category("Разделы")]
        [DisplayName("07. Протоколы")]
        [Description("Загружать Протоколы общих собраний")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool VoitingProtocols { get; set; }

        [Category("Разделы")]
        [DisplayName("08. ПланВР")]
        [Description("Загружать План выполняемых работ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool WorkPlan { get; set; }

        [Category("Разделы")]
        [DisplayName("09. ПУ")]
        [Description("Загружать Приборы учета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool PU { get; set; }

        [Category("Разделы")]
        [DisplayName("10. ДОИ")]
        [Description("Загружать Договоры общего имущества")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DOI { get; set; }

        /// <summary>
        /// The constructor never assigns this flag, so it starts false.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("11. Начисления")]
        [Description("Загружать Платежные документы")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool PaymentDocuments { get; set; }

        /// <summary>
        /// Shown in the grid as the payments section. It starts false because the constructor never
        /// assigns it.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("12. Оплаты")]
        [Description("Загружать Оплаты")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Notifications { get; set; }

        /// <summary>
        /// Browsable(false) hides it from the grid, so only code can change it. The constructor
        /// sets it to false.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("13. Cправочники 1,51,59")]
        [Description("Загрузить справочники: Дополнительные услуги, Коммунальные услуги, Работы и услуги организации")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Browsable(false)]
        public bool CustomNsi { get; set; }


        #endregion

        /// <summary>
        /// OGRN and INN stay null, and Month and Year stay 0, because nothing here assigns them.
        /// </summary>
        public Setting_gis_api()
        {
            TimeZone = GisGkhExportSetting.TimeZonesEnum.Default;
            StendKind = GisGkhExportSetting.StendKind.Production;
            MkdCount = 0;
            DownloadFiles = true;
            // C# assignment is right-associative: UpdateNSI gets true first and each name to its
            // left receives that same value. Every property in the chain ends up true, including
            // the ones named twice.
            VoitingProtocols =
            WorkPlan =
            DOI =
            PU =
            LC =
            Entrance =
            Premises =
            OGF =
            DU = LC = PU = OGF = Entrance = Premises = UpdateNSI = true;
            CustomNsi = false;
        }
    }

}
