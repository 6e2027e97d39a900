/*
 * Builds an in-memory model of the user tables of a Firebird database and supplies the
 * Firebird-specific parts the provider base needs: parameter binding, command execution, generator
 * reads and INSERT text. The base constructor calls InitializeProvider and then FillDataBaseModel,
 * so the typed connection is cached before the schema is read. Model tables are created with no
 * owning set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace DBSetExtension.Provider
{
    /// <summary>
    /// Провайдер для работы с Firebird
    /// </summary>
    public class FireBirdProvider : ProviderBase
    {
        private FbConnection connection;

        public FireBirdProvider(DbConnection connection) : base(connection, "\"", "\"") { }

        public override void InitializeProvider() { connection = (FbConnection)DBConnection; }
        public override void FillDataBaseModel() {
            List<string> tableNames = new List<string>();
            DataTable schemaTable = connection.GetSchema("Tables");
            foreach (DataRow tableInfo in schemaTable.Rows) {
                // Only rows whose IS_SYSTEM_TABLE is 0 are kept, and the cast requires that column
                // to hold a 16-bit integer.
                if ((Int16)tableInfo["IS_SYSTEM_TABLE"] == 0) tableNames.Add((string)tableInfo["TABLE_NAME"]);
            }

            schemaTable.Clear();
            schemaTable.Dispose();

            DataSet DataStructure = new DataSet();

            foreach (String tableName in tableNames) {
                // FIRST 0 returns no rows, so Fill only creates an empty DataTable named after the
                // table, with its column names and types. Names are wrapped in double quotes, so
                // they must match the stored case exactly.
                FbDataAdapter adapter = new FbDataAdapter(String.Format("SELECT FIRST 0 * FROM {0}{2}{1}", QuotePrefix, QuoteSuffix, tableName), connection);
                adapter.Fill(DataStructure, 0, 0, tableName);
                adapter.Dispose();
            }

            Dictionary<DataTable, DataColumn> dt_pk = new Dictionary<DataTable, DataColumn>();
            DataTable tableColumns = connection.GetSchema("Columns");
            DataTable tablePrimaryKeys = connection.GetSchema("PrimaryKeys");
            foreach (DataTable table in DataStructure.Tables) {
                DataColumn primaryKey = null;
                foreach (DataColumn column in table.Columns) {
                    string tableName = table.TableName;
                    string columnName = column.ColumnName;
                    // The Columns schema must hold a row for every column the select returned;
                    // indexing [0] throws when none matches.
                    DataRow tableColumn = tableColumns.Select("TABLE_NAME = '" + tableName + "' AND COLUMN_NAME = '" + columnName + "'")[0];
                    DataRow[] tablePrimaryKeyy = tablePrimaryKeys.Select("TABLE_NAME = '" + tableName + "' AND COLUMN_NAME = '" + columnName + "'");

                    column.AllowDBNull = (bool)tableColumn["IS_NULLABLE"];
                    string temp_DefaultValue = tableColumn["COLUMN_DEFAULT"].ToString();
                    if (temp_DefaultValue.Length > 0) {
                        // The first eight characters of the stored default text are dropped. A quoted
                        // literal loses its quotes; a CURRENT_ context default sets no value. The rest
                        // must convert to the column type, or ChangeType throws.
                        temp_DefaultValue = temp_DefaultValue.Remove(0, 8).Trim();
                        if (temp_DefaultValue.Length > 1 && temp_DefaultValue.StartsWith("'") && temp_DefaultValue.EndsWith("'"))
                            temp_DefaultValue = temp_DefaultValue.Substring(1, temp_DefaultValue.Length - 2).Replace("''", "'");
                        if (!temp_DefaultValue.StartsWith("CURRENT_", StringComparison.OrdinalIgnoreCase))
                            column.DefaultValue = Convert.ChangeType(temp_DefaultValue, column.DataType, CultureInfo.InvariantCulture);
                    }
                    // A column counts as the key when the PrimaryKeys schema lists it. If several
                    // columns are listed, the last one in column order is kept, and a table
                    // without any gets null.
                    if (tablePrimaryKeyy.Length > 0) primaryKey = column;
                }
                dt_pk.Add(table, primaryKey);
            }
            tableColumns.Dispose();
            tablePrimaryKeys.Dispose();

            // The second pass copies each DataTable into a DBTable, converting its columns through
            // DBColumn.FromDataColumn and marking the column chosen as key in the first pass.
            foreach (DataTable dbTable in DataStructure.Tables) {
                DBTable table = new DBTable(null);
                table.TableName = dbTable.TableName;
                DataBaseModel.Add(table);

                foreach (DataColumn dbColumn in dbTable.Columns) {
                    DBColumn column = DBColumn.FromDataColumn(dbColumn);
                    column.Table = table;
                    table.Columns.Add(column);

                    if (dbColumn == dt_pk[dbTable]) table.PrimaryKey = column;
                }
            }
            dt_pk.Clear();
            DataStructure.Dispose();
        }
        public override void AddParameter(DbCommand command, string parameterName, object parameterValue) {
            ((FbCommand)command).Parameters.AddWithValue(parameterName, parameterValue);
        }
        public override long ExecuteCommand(DbCommand command, SqlCommandType queryType) {
            if (queryType == SqlCommandType.Insert) {
                // The INSERT text ends in RETURNING of the key column, so ExecuteScalar yields the
                // new key. A result that is not a long, such as an Int32 key, is converted with
                // Convert.ToInt64.
                object id = command.ExecuteScalar();
                if (id is long) {
                    return (long)id;
                } else {
                    return Convert.ToInt64(id);
                }
            } else {
                // UPDATE and DELETE run without reading a result and report 0.
                command.ExecuteNonQuery();
                return 0;
            }

        }
        public override long ReturnLastID(string tableName) {
            // GEN_ID with a step of 0 reads the generator's current value without advancing it.
            // The generator must be named GEN_<table>_ID, and the scalar is unboxed directly as
            // Int64.
            var command = CreateCommand("SELECT GEN_ID(GEN_" + tableName + "_ID, 0) FROM RDB$DATABASE");
            long lastID = (Int64)command.ExecuteScalar();
            command.Dispose();
            return lastID;
        }
        protected override string GenerateInsertCommand(DBTable table) {
            // The table needs a primary key, because table.PrimaryKey is dereferenced here to name
            // the returned column.
            return base.GenerateInsertCommand(table) + " RETURNING " + QuotePrefix + table.PrimaryKey.ColumnName + QuoteSuffix;
        }
    }
}
