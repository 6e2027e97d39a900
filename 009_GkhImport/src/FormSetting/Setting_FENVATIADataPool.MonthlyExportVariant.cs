/*
 * Holds the options for one monthly download-and-rebuild run: the service address and key files,
 * the agent and period, paging and polling, account numbering, and the flags that choose which
 * stages and record kinds run.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace GkhImport.FormSetting
{
    /// <summary>
    /// Settings for pulling one month of billing data from the REST service and rebuilding the
    /// upload tables; Form_FENVATIADataPool.ThrowIfNotValid checks every nullable field here before any
    /// request is sent.
    /// </summary>
    public class Setting_FENVATIADataPool : ImportSettingsBase
    {
        /// <summary>
        /// Hidden from the property grid and from XML serialization; it only passes through to the
        /// base value.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override bool GED
        {
            get
            {
                return base.GED;
            }

            set
            {
                base.GED = value;
            }
        }

        /// <summary>
        /// Nullable with a null default, so a new settings object fails validation until agent,
        /// month and year are entered.
        /// </summary>
        [DefaultValue(null)]
        [DisplayName("Номер агента")]
        [Description("Уникальный номер агента, который использовался ранее для работы с REST-сервисом.")]
        public int? AgentNumber { get; set; }

        /// <summary>
        /// Month and Year are sent with every cursor request except those for agents and services.
        /// </summary>
        [DefaultValue(null)]
        [DisplayName("Месяц")]
        [Description("Возможные значения 1..12.")]
        public int? Month { get; set; }

        [DefaultValue(null)]
        [DisplayName("Год")]
        [Description("Возможные значения 1990..2050.")]
        public int? Year { get; set; }

        /// <summary>
        /// Page size for cursor fetches; page n starts at offset (n - 1) times this value.
        /// </summary>
        [DefaultValue(null)]
        [DisplayName("Количество записей в одном запросе")]
        [Description("Размер выборки, который задается в одном запросе.")]
        public int? RecordLimit { get; set; }

        /// <summary>
        /// Seconds between cursor status polls; multiplied by 1000 before Thread.Sleep.
        /// </summary>
        [DefaultValue(null)]
        [DisplayName("Задержка перед повторным запросом статуса")]
        [Description("При формировании курсора возможны случаи когда сервис еще не сформировал запрошенные записи. При этом в ответе будет признак повторить попытку позже. Возможные значения задержки от 1 до 60 сек.")]
        public int? CursorStatusSleep { get; set; }

        [DefaultValue(null)]
        [DisplayName("Путь к открытому ключу сервера")]
        [Description("Необходим для шифрования запроса.")]
        public string PublicKeyPath { get; set; }

        [DefaultValue(null)]
        [DisplayName("Путь к закрытому ключу клиента")]
        [Description("Необходим для шифрования запроса и расшифровки ответа сервера.")]
        public string PrivateKeyPath { get; set; }

        [DefaultValue(null)]
        [DisplayName("Пароль к закрытому ключу клиента")]
        [Description("Необходим для шифрования запроса и расшифровки ответа сервера.")]
        public string PrivetKeyPassPhrase { get; set; }

        [DefaultValue(null)]
        [DisplayName("Путь к открытому ключу клиента")]
        [Description("Необходим для верификации запроса.")]
        public string ClientPublicKeyPath { get; set; }

        [DefaultValue(null)]
        [DisplayName("URL сервера")]
        [Description("Адрес REST-сервиса.")]
        public string Url { get; set; }

        /// <summary>
        /// Billing makes the rebuild use ACCOUNT_NO as the account number; any other value uses
        /// ACCOUNT_OLDNO.
        /// </summary>
        [DefaultValue(FENVATIAAccountNumnerType.Billing)]
        [DisplayName("Номер лицевого счета")]
        [Description("Номер лицевого счета, который используется при загрузке в модели.")]
        public FENVATIAAccountNumnerType AccountNumnerType { get; set; }

        /// <summary>
        /// When true, every export table listed in Form_FENVATIADataPool.entities is emptied before the
        /// download, so a failed run leaves partial data.
        /// </summary>
        [DefaultValue(true)]
        [Description("Если указано \"Да\", то в процессе будут выгружены данные с REST-сервиса. Перед выгрузкой ранее полученные данные будут очищены.")]
        public bool ExportAPI { get; set; }

        /// <summary>
        /// Gates the emptying of the GIS tables and their rebuild from the export tables, followed
        /// by a save.
        /// </summary>
        [DefaultValue(true)]
        [Description("После выполнения импорта, экспортированные данные будут обработаны и перемещены в модели. Перед обработкой все существующие данные в моделях будут очищены.")]
        public bool ExportGIS { get; set; }

        /// <summary>
        /// Each of these flags gates both the download of its record kinds and the matching rebuild
        /// section.
        /// </summary>
        [DefaultValue(true)]
        [Description("Если указано \"Да\", то в процессе будет загружена информация о лицевых счетах с площадями и жильцами для адресов МКД, по которым ведется расчёт.")]
        public bool ExportAccounts { get; set; }

        [DefaultValue(true)]
        [Description("Если указано \"Да\", то в процессе будет загружена информация о начислениях на лицевые счета для адресов МКД, по которым ведется расчёт.")]
        public bool ExportCalculations { get; set; }

        [DefaultValue(true)]
        [Description("Если указано \"Да\", то в процессе будет загружена информация об оплатах, начисленных на лицевые счета для адресов МКД, по которым ведется расчёт.")]
        public bool ExportPayments { get; set; }

        /// <summary>
        /// During the download this flag fetches ten plug and check kinds; the rebuild uses only
        /// Ipucplug and Gpuhousecplug.
        /// </summary>
        [DefaultValue(true)]
        [Description("Если указано \"Да\", то в процессе будет создана информация о приборах учета на основе данных полученных с сервиса.")]
        public bool ExportDevices { get; set; }

        /// <summary>
        /// When ExportDevices is off, this flag still downloads Ipucplug and Gpuhousecplug, because
        /// the readings rebuild joins readings to them.
        /// </summary>
        [DefaultValue(true)]
        [Description("Если указано \"Да\", то в процессе будет создана информация о показания приборов учета на основе данных полученных с сервиса.")]
        public bool ExportDevicesMetrics { get; set; }
    }
}
