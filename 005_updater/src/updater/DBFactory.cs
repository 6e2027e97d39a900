/*
 * Builds Firebird connection settings for two database files under Fb\Db\, JKH.FDB and
 * JKH_CLEAR.FDB, relative to the current directory. It returns unopened FbConnection objects. The
 * two methods are identical except for the file name, so a change to one usually has to be copied
 * to the other. Callers open and dispose the connections; in the updater, installUpdate_updateDB
 * does this.
 */
using System;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace updater
{
    internal static class DBFactory
    {
        private const String ManufacturerName = "TalveNor";
        private const String ProductName = "ObmeVio";

        public static FbConnection OpenDB()
        {
            // ПРЕДУСТАНОВЛЕННЫЕ ПАРАМЕТРЫ
            var isEmbeddedClient = false;
            var embeddedRootPath = @"Fb\";
            var clientLibraryPath = @"Client\";
            var clientLibraryName1 = "fbembed.dll";
            var clientLibraryName2 = "fbclient.dll";
            var dbPath = @"Db\";
            var dbFileName = "JKH.FDB";
            String dataSource = null;
            String port = null;

            // ПОДГОТОВКА
            var rootPath = Path.GetFullPath(embeddedRootPath);
            // fbembed.dll is preferred; if it is absent, fbclient.dll is used without checking
            // that it exists, so a missing library only shows up when the connection is opened.
            var libPath = Path.GetFullPath(rootPath + clientLibraryPath + clientLibraryName1);
            if (!File.Exists(libPath))
                libPath = Path.GetFullPath(rootPath + clientLibraryPath + clientLibraryName2);

            var isEmbedded = isEmbeddedClient;
            var database = Path.GetFullPath(rootPath + dbPath + dbFileName);

            var SqlConnection = new FbConnectionStringBuilder();
            // With isEmbeddedClient false, this branch selects the embedded server type. The else
            // branch, which joins dataSource and port, runs only when the flag is true.
            if (!isEmbedded)
                SqlConnection.ServerType = FbServerType.Embedded;
            else
            {
                SqlConnection.ServerType = FbServerType.Default;
                SqlConnection.DataSource = dataSource + ":" + port;
            }

            // OTHERS
            SqlConnection.Database = database;
            SqlConnection.ClientLibrary = libPath;
            // SQL dialect 3 and the WIN1251 character set apply to every command on this
            // connection, including the update scripts.
            SqlConnection.Dialect = 3;
            SqlConnection.Password = "masterkey";
            SqlConnection.UserID = "SYSDBA";
            SqlConnection.Charset = "WIN1251";

            // The connection is only constructed here; no file or library is touched until Open is
            // called.
            return new FbConnection(SqlConnection.ToString());
        }

        public static FbConnection OpenClearDB()
        {
            // ПРЕДУСТАНОВЛЕННЫЕ ПАРАМЕТРЫ
            var isEmbeddedClient = false;
            var embeddedRootPath = @"Fb\";
            var clientLibraryPath = @"Client\";
            var clientLibraryName1 = "fbembed.dll";
            var clientLibraryName2 = "fbclient.dll";
            var dbPath = @"Db\";
            // This is the only line that differs from OpenDB.
            var dbFileName = "JKH_CLEAR.FDB";
            String dataSource = null;
            String port = null;

            // ПОДГОТОВКА
            var rootPath = Path.GetFullPath(embeddedRootPath);
            var libPath = Path.GetFullPath(rootPath + clientLibraryPath + clientLibraryName1);
            if (!File.Exists(libPath))
                libPath = Path.GetFullPath(rootPath + clientLibraryPath + clientLibraryName2);

            var isEmbedded = isEmbeddedClient;
            var database = Path.GetFullPath(rootPath + dbPath + dbFileName);

            var SqlConnection = new FbConnectionStringBuilder();
            if (!isEmbedded)
                SqlConnection.ServerType = FbServerType.Embedded;
            else
            {
                SqlConnection.ServerType = FbServerType.Default;
                SqlConnection.DataSource = dataSource + ":" + port;
            }

            // OTHERS
            SqlConnection.Database = database;
            SqlConnection.ClientLibrary = libPath;
            SqlConnection.Dialect = 3;
            SqlConnection.Password = "masterkey";
            SqlConnection.UserID = "SYSDBA";
            SqlConnection.Charset = "WIN1251";

            return new FbConnection(SqlConnection.ToString());
        }
    }
}
