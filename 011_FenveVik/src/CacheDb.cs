/*
 * Opens one embedded Firebird connection to the cache database and wraps it in a FireBirdProvider,
 * exposing both through the two properties. Initialize must run before the properties are read,
 * since both stay null until then. Null or empty path arguments fall back to the relative
 * defaults, which resolve against the process's current directory.
 */
using System;
using System.Data.Common;
using System.IO;

using DBSetExtension.Provider;

using FirebirdSql.Data.FirebirdClient;

namespace FenveVik
{
    public class CacheDb : ICacheDb
    {
        /// <summary>
        /// Путь к БД кэша
        /// </summary>
        const string defaultDbPath = @"Fb\CacheDb\JKH_HTTP_CACHE.FDB";
        /// <summary>
        /// Путь к папке с библиотеками клиента
        /// </summary>
        const string defaultDbClientLibraryPath = @"Fb\Client\";

        DbConnection _dbConnection;
        ProviderBase _dbProvider;

        public DbConnection DBConnection { get { return _dbConnection; } }
        public ProviderBase DBProvider { get { return _dbProvider; } }

        public void Initialize(String dbPath = null, String dbClientLibraryPath = null)
        {
            // Once both fields are set, repeated calls return early and their path arguments are
            // ignored. If Open threw, the provider stays null, so the next call builds a new
            // connection.
            if (_dbConnection != null && _dbProvider != null) return;
            if (String.IsNullOrEmpty(dbPath)) dbPath = defaultDbPath;
            if (String.IsNullOrEmpty(dbClientLibraryPath)) dbClientLibraryPath = defaultDbClientLibraryPath;

            var connectionStringBuilder = new FbConnectionStringBuilder()
            {
                ServerType = FbServerType.Embedded,
                DataSource = "Embedded",
                Database = dbPath,
                ClientLibrary = new DirectoryInfo(dbClientLibraryPath).FullName + "\\fbembed.dll",
                Dialect = 3,
                Password = "masterkey",
                UserID = "SYSDBA",
                Charset = "WIN1251"
            };
            _dbConnection = new FbConnection(connectionStringBuilder.ToString());
            // The connection is opened before the provider is built, because the provider's
            // constructor reads the database schema through it.
            _dbConnection.Open();
            _dbProvider = new FireBirdProvider(_dbConnection);
        }
    }
}
