using System;
using System.Data;
using System.Text;
using FenveVik;
using FenveVik.Export;
using DBSetExtension;
using System.Windows.Forms;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    public class DataBase
    {
        /// <summary>
        /// исходная строка таблицы данных
        /// </summary>
        protected object RowData { get; set; }
        protected ProfileDataHelper DataHelper { get; set; }
        /// <summary>
        /// The accessors return null while DataHelper is unset, as happens with the empty
        /// constructor. Get and GetOlsonTZ call DataHelper directly.
        /// </summary>
        public GisGkhApiClient Client { get { return DataHelper != null ? DataHelper.Client : null; } }
        public ServiceHelper Service { get { return DataHelper != null && DataHelper.Client != null ? DataHelper.Client.service : null; } }
        public DBSet Set { get { return DataHelper != null ? DataHelper.Set : null; } }
        public GisGkhExportSetting Settings { get { return DataHelper != null && DataHelper.Client != null ? DataHelper.Client.Setting : null; } }
        public NsiHelper Nsi { get { return DataHelper != null ? DataHelper.nsiHelper : null; } }

        public string HomeFIAS { get; set; }
        public long? MKD_ID { get { return DataHelper != null ? DataHelper.MKD_ID : null; } }
        public string HomeAddress { get { return DataHelper != null ? DataHelper.HomeAddress : null; } }


        /// <summary>
        /// Пустой конструктор для переопределения
        /// </summary>
        public DataBase() { }
        /// <summary>
        /// Конструктор для заполнения из БД
        /// </summary>
        public DataBase(ProfileDataHelper dataHelper, object rowData)
        {
            DataHelper = dataHelper;
            RowData = rowData;
            // FillFromDB runs inside the base constructor, before any derived constructor body, so
            // an override sees only fields set by initializers plus DataHelper and RowData.
            FillFromDB();
        }
        /// <summary>
        /// Конструктор для заполнения из API
        /// </summary>
        public DataBase(ProfileDataHelper dataHelper, string homeFIAS, object apiData = null, bool immediatelyFill = true)
        {
            DataHelper = dataHelper;
            HomeFIAS = homeFIAS;
            // When immediatelyFill is false, the caller must call FillFromApi itself.
            if (immediatelyFill)
                FillFromApi(apiData, homeFIAS);
        }
        /// <summary>
        /// Конструктор для заполнения из API по данным БД
        /// </summary>
        public DataBase(ProfileDataHelper dataHelper, bool immediatelyExport = true)
        {
            DataHelper = dataHelper;
            // This reads HOME_FIAS from the helper's home row, not from RowData, so it
            // dereferences dataHelper and needs a non-null helper.
            HomeFIAS = GetDBValue<string>("HOME_FIAS", dataHelper.HomeRow);
            if (immediatelyExport)
                FillFromApi();
        }

        /// <summary>
        /// Загрузка данных из DataGridView или DataRow
        /// </summary>
        public virtual void FillFromDB() { }

        /// <summary>
        /// Экспорт данных из ГИС ЖКХ
        /// </summary>
        public virtual void FillFromApi() { }

        /// <summary>
        /// Заполнение данными, полученными из ГИС ЖКХ
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="homeFIAS"></param>
        public virtual void FillFromApi(object apiData, string homeFIAS = null) { }

        /// <summary>
        /// При редактирови элемента DataGridView проверяется наличие идентификатора записи в ГИС ЖКХ
        /// Если идентификатор не найден, то создаем запись. Иначе обновляем
        /// </summary>
        public virtual void CreateOrUpdate() { }
        /// <summary>
        /// Создание записи в ГИС ЖКХ
        /// </summary>
        public virtual void Create() { }
        /// <summary>
        ///  Обновление данных в ГИС ЖКХ
        /// </summary>
        /// <param name="apiData"></param>
        public virtual void Update(object apiData) { }

        /// <summary>
        /// Maps a database flag to a nullable bool: 1 gives true, 0 gives false, and null or any
        /// other number such as 2 gives null rather than being treated as true.
        /// </summary>
        protected bool? IntToBool(int? iValue)
        {
            switch (iValue)
            {
                case 1: return true;
                case 0: return false;
                default: return null;
            }
        }
        public T GetDBValue<T>(string fieldName, object row)
        {
            // A null row returns default(T) without any lookup, so a record built from the service
            // with no RowData reads every field as default.
            if (row != null)
            {
                object objValue = null;
                // DataRowView is tested before DataRow, and DBRow is read in its New field mode,
                // so an edited row yields its pending value. Any other row type leaves objValue
                // null, which is still passed to the converter.
                if (row is DataRowView)
                    objValue = (row as DataRowView)[fieldName];
                else if (row is DBRow)
                    objValue = (row as DBRow)[fieldName, DBRowFieldMode.New];
                else if (row is DataRow)
                    objValue = (row as DataRow)[fieldName];

                if (objValue == DBNull.Value)
                    objValue = default(T);
                // DBNull is first swapped for default(T), so a null database field converts to
                // default(T) (null for reference and nullable types, 0 or false for value types)
                // instead of reaching the converter as DBNull.
                return FenveVik.DBSetExtension.DBData.Convert<T>(objValue, true, null);
            }
            return default(T);
        }

        public T GetDBValue<T>(string fieldName)
        {
            return GetDBValue<T>(fieldName, RowData);
        }

        public T Get<T>(string template, bool? AllowNull = null, bool? WriteEmptyString = null, int? RoundDigit = null, int? MaxStringLength = null, bool? AbsDigit = null)
        {
            return DataHelper.Get<T>(template, AllowNull, WriteEmptyString, RoundDigit, MaxStringLength, AbsDigit);
        }

        protected T Get<T>(string enumName, object value, bool template0_value1 = false, bool? AllowNull = null, bool? WriteEmptyString = null, int? RoundDigit = null, int? MaxStringLength = null, bool? AbsDigit = null)
        {
            return DataHelper.Get<T>(enumName, value, template0_value1, AllowNull, WriteEmptyString, RoundDigit, MaxStringLength, AbsDigit);
        }

        protected nsiRef GetOlsonTZ()
        {
            return DataHelper.GetOlsonTZ();
        }
    }
}
