using System.Collections.Generic;
using GkhImport.DataTranferScheme;
using GkhImport.Extensions;
using GkhImport.FormStructure;

namespace GkhImport.Form
{
    /// <summary>
    /// Обработка шаблона ГИС ЖКХ
    /// </summary>
    public partial class Form_gis_template : ImportBase
    {
        /// <summary>
        /// Начальная строка данных
        /// </summary>
        private const int startRowIndex = 6;     // Начальная строка данных

        /// <summary>
        /// Простое число для добавления в код таблицы Подъезд
        /// </summary>
        private const short entranceCount = 50;

        /// <summary>
        /// Простое число для добавления в при работе с платежными документами и счетами
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const short accounDataCount = 20;

        /// <summary>
        /// Простое число для добавления в при работе с приборами учета и лицевыми счетами.
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int iDeviceAccountCount = 20;

        /// <summary>
        /// Число для добавления в Код таблицы с данными о Комнате
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int iDeviceRoomCount = 10;

        /// <summary>
        /// Число для добавления в Код таблицы с данными о Голосовании
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int AgreementRentVotingResult = 10;

        /// <summary>
        /// Число для добавления в Код таблицы с данными о Голосовании
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int AgreementRentVoting = 5;

        /// <summary>
        /// Число для добавления в Код таблицы c Актами
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int acknowledgmentCount = 25;

        /// <summary>
        /// Простое число для добавления в при работе с приборами учета, датами поверки и интерфейсами
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int pairCount = 20;

        /// <summary>
        /// Простое число для добавления в при работе с приборами учета  и приборами учета ОДПУ
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int Count_19 = 19;

        /// <summary>
        /// Простое число для добавления в таблицы, связанные с ресурсами
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int mkdServiceResourceCount = 8;

        /// <summary>
        /// Простое число для добавления в объекты, относащиеся к ПУ и ресурсам
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int connectedPU = 10;

        /// <summary>
        /// Простое число для добавления в таблицы, связанные с ресурсами
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int serviceCount = 100;

        /// <summary>
        /// Простое число для добавления в таблицы, связанные с ресурсами
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int mkdReqWorksCount = 5;

        /// <summary>
        /// Простое число для добавления в таблицы и сущности с датами начала работ и поверок
        /// Необходимо для корректной работы sql запросов в реализации.
        /// </summary>
        private const int dateWorkStartCount = 20;

        /// <summary>
        /// Схема переносов
        /// </summary>
        private OJFDataScheme ojfScheme = new OJFDataScheme();

        /// <summary>
        /// Конструктор
        /// </summary>
        public Form_gis_template()
            : base()
        {
            // The structure created here is the only one FillDataBase expects: it casts
            // importFormStructure to Structure_excelSequenceNPOI, so assigning a different
            // structure type afterwards makes that cast throw InvalidCastException when the
            // database is filled.
            this.importFormStructure = new Structure_excelSequenceNPOI();
        }
       
        /// <summary>
        /// Форматы даты
        /// </summary>
        private readonly List<string> aDateFormats = new List<string> { "dd.MM.yyyy" };

        /// <summary>
        /// Заполнение базы данных из шаблона
        /// </summary>
        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            // The error display flag is copied into the shared Extentions.ShowError before any
            // data is read, so that helpers called during the template import use this form's
            // setting; setting it after GetDataFromTemplate would leave the import running with
            // whatever value an earlier form left there.
            Extentions.ShowError = IsShowError;
            // The cast is explicit rather than "as", so a wrong structure type fails here with an
            // exception instead of passing null into GetDataFromTemplate.
            Structure_excelSequenceNPOI structure = (Structure_excelSequenceNPOI)importFormStructure;
            // dbClientLibPath and dbCachePath are optional and are passed through unchanged,
            // including when they are null; any handling of a missing client library or cache path
            // rests with GetDataFromTemplate.
            GetDataFromTemplate(structure, dbPath, dbClientLibPath, dbCachePath);
        }
    }
}
