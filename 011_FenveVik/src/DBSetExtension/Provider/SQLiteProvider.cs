/*
 * Provides the SQLite version of the provider. It reads non-system tables and their columns into
 * DBTable objects, binds parameters and reports new row ids. Identifiers are quoted with square
 * brackets. As with every ProviderBase, the base constructor runs InitializeProvider and then
 * FillDataBaseModel before this constructor's empty body.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

using DBSetExtension;

namespace DBSetExtension.Provider
{
    public class SQLiteProvider : ProviderBase
    {
        private SQLiteConnection connection;

        public SQLiteProvider(DbConnection connection) : base(connection, "[", "]")
        {
        }

        public override void InitializeProvider() { connection = (SQLiteConnection)DBConnection; }

        public override void FillDataBaseModel()
        {
            List<string> tableNames = new List<string>();
            DataTable schemaTable = connection.GetSchema("Tables");
            foreach (DataRow tableInfo in schemaTable.Rows)
            {
                // Entries whose TABLE_TYPE is SYSTEM_TABLE are skipped; every other entry the
                // schema returns is modelled.
                if ((string)tableInfo["TABLE_TYPE"] != "SYSTEM_TABLE") tableNames.Add((string)tableInfo["TABLE_NAME"]);
            }

            schemaTable.Clear();
            schemaTable.Dispose();

            DataSet DataStructure = new DataSet();

            foreach (String tableName in tableNames)
            {
                // LIMIT 0 returns no rows, so Fill only builds each table's columns and their
                // types.
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(String.Format("SELECT * FROM {0}{2}{1} LIMIT 0", QuotePrefix, QuoteSuffix, tableName), connection);
                adapter.Fill(DataStructure, 0, 0, tableName);
                adapter.Dispose();
            }

            Dictionary<DataTable, DataColumn> dt_pk = new Dictionary<DataTable, DataColumn>();
            DataTable tableColumns = connection.GetSchema("Columns");
            foreach (DataTable table in DataStructure.Tables)
            {
                DataColumn primaryKey = null;
                foreach (DataColumn column in table.Columns)
                {
                    string tableName = table.TableName;
                    string columnName = column.ColumnName;
                    // The Columns schema must contain a row for each column the select returned;
                    // indexing [0] throws otherwise.
                    DataRow tableColumn = tableColumns.Select("TABLE_NAME = '" + tableName + "' AND COLUMN_NAME = '" + columnName + "'")[0];

                    column.AllowDBNull = (bool)tableColumn["IS_NULLABLE"];
                    // Quote characters are trimmed from both ends before conversion, so a stored
                    // 'abc' becomes abc, and an empty result leaves no default.
                    string temp_DefaultValue = tableColumn["COLUMN_DEFAULT"].ToString().Trim('\'');
                    if (temp_DefaultValue.Length > 0)
                    {
                        object value = temp_DefaultValue;
                        try
                        {
                            // A boolean default passes through a byte first, so "1" becomes 1 and
                            // then true. A FormatException leaves the column without a default,
                            // while any other conversion error propagates.
                            if(column.DataType == typeof(bool)) value = Convert.ToByte(temp_DefaultValue);
                            column.DefaultValue = Convert.ChangeType(value, column.DataType);
                        }
                        catch (FormatException) { }
                    }
                    // The schema's PRIMARY_KEY flag marks the key. If several columns carry it,
                    // the last one wins, and a table without one maps to null.
                    if ((bool)tableColumn["PRIMARY_KEY"]) primaryKey = column;
                }
                dt_pk.Add(table, primaryKey);
            }
            tableColumns.Dispose();

            foreach (DataTable dbTable in DataStructure.Tables)
            {
                DBTable table = new DBTable(null);
                table.TableName = dbTable.TableName;
                DataBaseModel.Add(table);

                foreach (DataColumn dbColumn in dbTable.Columns)
                {
                    DBColumn column = DBColumn.FromDataColumn(dbColumn);
                    column.Table = table;
                    table.Columns.Add(column);

                    if (dbColumn == dt_pk[dbTable]) table.PrimaryKey = column;
                }
            }
            dt_pk.Clear();
            DataStructure.Dispose();
        }

        public override void AddParameter(DbCommand command, string parameterName, object parameterValue)
        {
            ((SQLiteCommand)command).Parameters.AddWithValue(parameterName, parameterValue);
        }

        public override long ExecuteCommand(DbCommand command, SqlCommandType queryType)
        {
            // The id is read from the connection right after ExecuteNonQuery, so it is the row id
            // of the latest insert on this connection. Other command types return 0.
            command.ExecuteNonQuery();
            if (queryType == SqlCommandType.Insert)
            {
                return connection.LastInsertRowId;
            }
            else return 0;
        }

        public override long ReturnLastID(string tableName)
        {
            // sqlite_sequence holds rows only for AUTOINCREMENT tables that have had an insert. A
            // table missing there gives a null scalar, read as 0, as a generator never advanced.
            var command = CreateCommand("SELECT [seq] FROM sqlite_sequence WHERE [name]=@name");
            AddParameter(command, "@name", tableName);
            long lastID = Convert.ToInt64(command.ExecuteScalar());
            command.Dispose();
            return lastID;
        }
    }
}
