using Newtonsoft.Json;
using FenveVik.Controls;
using System.ComponentModel;
using System;
namespace GkhImport.FormSetting
{
    /// <summary>
    /// Settings for pulling billing data from the FENVATIADataPool service: the connection, the key
    /// paths for encryption, the export period and which record kinds to load.
    /// </summary>
    public class Setting_FENVATIADataPool : ImportSettingBase
    {
		/// <summary>
		/// Holds the same text as the "Настройки выгрузки" category literal used on the properties
		/// below, so a rename must change both.
		/// </summary>
		private const string ExportSettingsGroupName = "Настройки выгрузки";
        public override ImportType ImportType
        {
            get { return ImportType.FENVATIADataPool; }
        }

        /// <summary>
        /// Адрес сервера
        /// </summary>
        [Category("Соединение")]
        [DisplayName(@"URL сервера")]
        [TypeConverter(typeof(string))]
        public string Url { get; set; }

        /// <summary>
        /// Задержка перед повторным запросом статуса активной задачи.
        /// Нужно для того, чтобы чаще отправлялись запросы статуса.
        /// Не обязательное поле, в случае если его не установить,
        /// то запрос будет отправлятся реже.
        /// </summary>
        [Category("Соединение")]
        [DisplayName(@"Задержка перед повторным запросом статуса")]
        [Description("Задержка перед повторной отправкой запроса на статус задачи, в секундах. Чем меньше значение - тем чаще отправляется запрос.")]
        [TypeConverter(typeof(Nullable<Int32>))]
        public Int32? CursorStatusSleep { get; set; }

        /// <summary>
        /// Путь к открытому ключу пользователя
        /// </summary>
        [Category("Шифрование")]
        [DisplayName(@"Путь к открытому ключу клиента")]
        [TypeConverter(typeof(string))]
        public string ClientPublicKeyPath { get; set; }

        /// <summary>
        /// Путь к открытому ключу сервера
        /// </summary>
        [Category("Шифрование")]
        [DisplayName(@"Путь к открытому ключу сервера")]
        [TypeConverter(typeof(string))]
        public string PublicKeyPath { get; set; }

        /// <summary>
        /// Путь к закрытому ключу пользователя
        /// </summary>
        [Category("Шифрование")]
        [DisplayName(@"Путь к закрытому ключу клиента")]
        [TypeConverter(typeof(string))]
        public string PrivateKeyPath { get; set; }

        /// <summary>
        /// Пароль к закрытому ключу к пользователя
        /// </summary>
        [Category("Шифрование")]
        [DisplayName(@"Пароль к закрытому ключу клиента")]
        [TypeConverter(typeof(string))]
        [PasswordPropertyText(true)]
        [JsonIgnore]
        [JsonProperty(Required = Required.Default)]
        public string PrivetKeyPassPhrase { get; set; }

        /// <summary>
        /// Номер агента
        /// 
        /// </summary>
        [Category("Настройки выгрузки")]
        [DisplayName(@"Номер агента")]
        [TypeConverter(typeof(Nullable<Int32>))]
        public Int32? AgentNumber { get; set; }

        /// <summary>
        /// Месяц из периода загрузки
        /// </summary>
        [Category("Настройки выгрузки")]
        [DisplayName(@"Месяц")]
        [TypeConverter(typeof(Nullable<Int32>))]
        public Int32? Month { get; set; }

        /// <summary>
        /// Год из периода загрузки
        /// </summary>
        [Category("Настройки выгрузки")]
        [DisplayName(@"Год")]
        [TypeConverter(typeof(Nullable<Int32>))]
        public Int32? Year { get; set; }

        /// <summary>
        /// Ограничение количества записей возвращаемых за один запрос.
        /// Опциональное поле, если его не задать, она будет 1000.
        /// </summary>
        [Category("Настройки выгрузки")]
        [DisplayName(@"Количество записей в одном запросе")]
        [Description("Ограничение на количество запрашиваемых строк. Не является обязательным. По умолчанию равен 1000.")]
        [TypeConverter(typeof(Nullable<Int32>))]
        public Int32? RecordLimit { get; set; }

        /// <summary>
        /// Задает, какой номер лицевого счета использовать:
        /// Старый счет №
        /// Биллинг-Онлайн
        /// </summary>
        [Category("Настройки выгрузки")]
        [DisplayName("Номер ЛС")]
		[Description("Задается, какой номер лицевого счета использовать: номер лицевого счета УО (старый счет №») или номер лицевого счета Биллинг-Онлайн")]
        [TypeConverter(typeof(EnumTypeConverter))]
        [DefaultValue(FENVATIAAccountNumnerType.Billing)]
        public FENVATIAAccountNumnerType AccountNumnerType { get; set; }


		/// <summary>
		/// This step and ExportGIS are both on by default; the GIS step reads models that this step
		/// fills.
		/// </summary>
		[Category("Операции")]
		[DisplayName(@"Загрузка в модели FENVATIADatapool")]
		[TypeConverter(typeof(BooleanTypeConverter))]
		[Description(@"Загружать из FENVATIADatapool в соотвествующие модели в базе данных")]
		public System.Boolean ExportAPI { get; set; }

		[Category("Операции")]
		[DisplayName(@"Загрузка в модели ГИС")]
		[Description(@"Загружать из моделей FENVATIADatapool в модели ГИС")]
		[TypeConverter(typeof(BooleanTypeConverter))]
		public System.Boolean ExportGIS { get; set; }

		/// <summary>
		/// Лицевые счета
		/// </summary>
		[Category("Загрузка")]
        [DisplayName(@"Лицевые счета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [ReadOnly(true)]
        [JsonIgnore]
        [JsonProperty(Required = Required.Default)]
        public Boolean ExportAccounts { get; set; }


        /// <summary>
        /// Показания начислений
        /// </summary>
        [Category("Загрузка")]
        [DisplayName(@"Начисления")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean ExportCalculations { get; set; }

        /// <summary>
        /// Показания платежей
        /// </summary>
        [Category("Загрузка")]
        [DisplayName(@"Платежи")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean ExportPayments { get; set; }

        /// <summary>
        /// Приборы учета
        /// </summary>
        [Category("Загрузка")]
        [DisplayName(@"Приборы учета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean ExportDevices { get; set; }

        /// <summary>
        /// Показания приборов учета
        /// </summary>
        [Category("Загрузка")]
        [DisplayName(@"Показания приборов учета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean ExportDevicesMetrics { get; set; }

        


        /// <summary>
        /// Empty strings rather than nulls for the URL, key paths and passphrase mean code that
        /// reads these settings gets a string even before the user fills them in.
        /// </summary>
        public Setting_FENVATIADataPool()
        {
            ExportAccounts = true;
			ExportAPI = true;
            ExportGIS = true;
			PublicKeyPath = "";
			PrivateKeyPath = "";
			// The passphrase has JsonIgnore, so it is not saved with the settings and must be
			// entered again after every load; this default is all a reloaded object has.
			PrivetKeyPassPhrase = "";
            Url = "";
            // The period defaults to January 2015, and the user is expected to change it for each
            // run.
            Month = 1;
            Year = 2015;
            // Null leaves the agent number unset until the user provides it.
            AgentNumber = null;
			// The constructor sets 2000, so the 1000 mentioned in the property's comment applies
			// only when the value is null.
			RecordLimit = 2000;
			// In seconds; a smaller value polls the task status more often.
			CursorStatusSleep = 5;
            AccountNumnerType = FENVATIAAccountNumnerType.Billing;
        }
    }
}
