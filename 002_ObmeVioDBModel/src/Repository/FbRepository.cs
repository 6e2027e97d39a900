using System.Data;
using System.Data.Common;
using System;
using System.IO;
using System.Text;

namespace ObmeVio.DBModel.Repository
{
    /// <summary>
    /// Реквизиты Firebird базы данных <see cref="DataRepository">хранилища</see>.
    /// </summary>
    public class FbDBInfo : DataDBInfo
    {
        /// <summary>
        /// Возвращает лежит путь к библиотеке доступа к FireBird по умолчанию.
        /// </summary>
        public static string DefaultFbClientPath { get; private set; }

        /// <summary>
        /// Возвращает лежит путь к базам данных по умолчанию.
        /// </summary>
        public static string DefaultPath { get; private set; }

        /// <summary>
        /// Возвращает имя файла файлом хранилища данных по умолчанию.
        /// </summary>
        public static string DefaultFileName
        {
            // File name is the database name plus the .FDB extension.
            get { return DefaultDatabase + ".FDB"; }
        }

        /// <summary>
        /// Возвращает путь к *fdb файлу БД.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Возвращает путь к библиотеке доступа к FireBird.
        /// </summary>
        public string FbClientPath { get; private set; }



        /// <summary>
        /// Возвращает путь к файлу настроек подключения к БД firebird.
        /// </summary>
        /// <remarks>
        /// Если указан путь к файлу, то остальные поля класса перезаполняются,
        /// если файл имеется.
        /// </remarks>
        public string SettingsPath { get; private set; }


        /// <summary>
        /// Статический конструктор.
        /// </summary>
        static FbDBInfo()
        {
            // Relative paths resolve against the process working directory, not the executable
            // folder.
            DefaultPath = @"Fb\Db";
            DefaultFbClientPath = @"Fb\Client\fbembed.dll";
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public FbDBInfo()
            : this(DefaultPath, DefaultDatabase)
        {

        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="path">Лежит путь к *fdb файлу БД.</param>
        /// <param name="database">Название БД.</param>
        public FbDBInfo(string path, string database)
            : this(path, database, DefaultFbClientPath)
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="path">Лежит путь к *fdb файлу БД.</param>
        /// <param name="database">Название БД.</param>
        /// <param name="fbClientPath">Путь к библиотеке FirebirdClient.</param>
        public FbDBInfo(string path, string database, string fbClientPath)
        {
            Database = database;
            Path = path;
            FbClientPath = fbClientPath;
        }

        /// <summary>
        /// Создает информацию о БД из полного имени файла.
        /// </summary>
        /// <param name="fullFath">Полное имя файла.</param>
        /// <returns>Информация о БД из полного имени файла.</returns>
        public static FbDBInfo CreateFromFullPath(string fullFath)
        {
            return CreateFromFullPath(fullFath, DefaultFbClientPath);
        }

        /// <summary>
        /// Создает информацию о БД из полного имени файла.
        /// </summary>
        /// <param name="fullFath">Полное имя файла.</param>
        /// <param name="dbClientPath">Путь к библиотеке FirebirdClient.</param>
        /// <returns>Информация о БД из полного имени файла.</returns>
        public static FbDBInfo CreateFromFullPath(string fullFath, string dbClientPath)
        {
            string dirPath = System.IO.Path.GetDirectoryName(fullFath);
            string database = System.IO.Path.GetFileNameWithoutExtension(fullFath);

            return new FbDBInfo(dirPath, database, dbClientPath);
        }


        /// <summary>
        /// Создает информацию о БД из файла настроек.
        /// </summary>
        /// <param name="fullFath">Полный путь к файлу настроек.</param>
        /// <param name="dbClientPath">Путь к библиотеке FirebirdClient.</param>
        /// <returns>Информация о БД.</returns>
        public static FbDBInfo CreateFromSettings(string fullFath, string dbClientPath)
        {
            // Path and database come from the default constructor; the settings file, when read,
            // replaces them.
            return new FbDBInfo()
            {
                SettingsPath = fullFath,
                FbClientPath = dbClientPath
            };
        }
    }

    /// <summary>
    /// Хранилище данных базы данных Firebird.
    /// </summary>
    public class FBRepository : DataRepository
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="dbInfo">Реквизиты базы данных.</param>
        internal FBRepository(FbDBInfo dbInfo)
            : base(dbInfo)
        {
        }

        /// <summary>
        /// Возвращает команду DBCommand.
        /// </summary>
        /// <returns>Команда DBCommand.</returns>
        protected override DbCommand CreateCommand()
        {
            return new FirebirdSql.Data.FirebirdClient.FbCommand();
        }

        /// <summary>
        /// Возвращает команду DBCommandBuilder.
        /// </summary>
        /// <returns>Команда DBCommandBuilder</returns>
        protected override DbCommandBuilder CreateCommandBuilder()
        {
            return new FirebirdSql.Data.FirebirdClient.FbCommandBuilder();
        }

        /// <summary>
        /// Возвращет адаптер данных для выполнения команд DBCommand.
        /// </summary>
        /// <returns>Адаптер данных.</returns>
        protected override DbDataAdapter CreateAdapter()
        {
            return new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
        }

        /// <summary>
        /// Возвращает подключение к базе данных Firebird <see cref="DataRepository">хранилища</see>.
        /// </summary>
        /// <returns><see cref="DbConnection">Подключение к базе данных Firebird</see> хранилища.</returns>
        public override DbConnection CreateConnection()
        {
            return new FirebirdSql.Data.FirebirdClient.FbConnection(GetConnectionString());
        }

        /// <summary>
        /// Возвращает строку подключения к базе данных Firebird.
        /// </summary>
        /// <returns>Строка подключения.</returns>
        public override string GetConnectionString()
        {
            // Cast fails unless this repository was built with an FbDBInfo, which the internal
            // constructor ensures.
            var info = (FbDBInfo)DBInfo;
            var cs = new FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder();

            var serverData = new string[] { };

            string settingsDir = "";
            string settingsPath = info.SettingsPath;
            if (!string.IsNullOrEmpty(settingsPath))
            {
                // Trailing backslashes are trimmed so exactly one separator precedes server.ini;
                // an empty settings path means server.ini is looked up in the working directory.
                settingsDir = settingsPath.Trim('\\') + @"\";
            }
            settingsDir += "server.ini";
            if (File.Exists(settingsDir))
            {
                serverData = File.ReadAllLines(settingsDir, Encoding.UTF8);
            }

            // Server mode needs at least two lines in the file: the first is the host and the
            // second is the folder holding JKH.FDB. Fewer lines, or no file, falls back to the
            // embedded database.
            if (serverData.Length >= 2)
            {
                cs.ServerType = FirebirdSql.Data.FirebirdClient.FbServerType.Default;
                cs.DataSource = serverData[0];
                // In server mode the file name is fixed; the configured database name is not used.
                cs.Database = serverData[1].Trim('\\') + @"\JKH.FDB";
            }
            else
            {
                cs.ServerType = FirebirdSql.Data.FirebirdClient.FbServerType.Embedded;
                cs.DataSource = "Embedded";
                cs.Database = string.Format(@"{0}\{1}.fdb", info.Path, info.Database);
                // The client library is set only for embedded mode; server mode uses the
                // provider's default client.
                cs.ClientLibrary = info.FbClientPath;
            }

            cs.Dialect = 3;
            cs.Password = "masterkey";
            cs.UserID = "SYSDBA";
            // Charset must match the database encoding, or non-Latin text is misread.
            cs.Charset = "WIN1251";
            

            return cs.ToString();
        }

        protected override void CorrectInsertCommand(DbCommand insertCommand, string tableName)
        {
            // This relies on the convention that the primary key column is named after the table
            // with an _ID suffix.
            string pkey = tableName + "_ID";

            // RETURNING writes the generated key back into the parameter, so the inserted row
            // receives its new ID.
            insertCommand.CommandText = string.Format("{0} RETURNING \"{1}\"", insertCommand.CommandText, pkey);
            insertCommand.Parameters["@" + pkey].Direction = ParameterDirection.InputOutput;
        }

        public override void ExecuteSQL(string query)
        {
            // An EXECUTE BLOCK contains inner semicolons that the script parser would split, so it
            // is sent whole as one statement.
            if (query.ToUpper().Contains("EXECUTE BLOCK"))
            {
                base.ExecuteSQL(query);
                return;
            }

            // Other text may hold several statements separated by semicolons; each one is run
            // separately, in order.
            var scr = new FirebirdSql.Data.Isql.FbScript(query);
            scr.Parse();

            foreach (var sql in scr.Results)
            {
                base.ExecuteSQL(sql.Text);
            }
        }
    }
}
