namespace ObmeVio.DBModel
{
    using System;
    using System.Data;
    using System.Text.RegularExpressions;
    using FirebirdSql.Data.FirebirdClient;

    /// <summary>
    /// Представляет функциональность для работы с данными на основе клиентских описаний Firebird (ADO.NET)
    /// </summary>
    public class FBDataRepo : IDisposable
    {
        /// <summary>
        /// Допустимое имя таблицы: простой или заключённый в кавычки идентификатор
        /// </summary>
        private static readonly Regex TableNamePattern =
            new Regex("^([A-Za-z][A-Za-z0-9_$]*|\"[^\"]+\")$");

        /// <summary>
        /// Conn str
        /// </summary>
        private string connStr;

        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="connStr">Строка подключения</param>
        public FBDataRepo(string connStr)
        {
            this.connStr = connStr;
        }

        /// <summary>
        /// Обновление данных в таблице
        /// </summary>
        /// <param name="dt">Таблица</param>
        public void UpdateRepo(DataTable dt)
        {
            var adapter = CreateTableAdapter(connStr, dt.TableName);
            // Update sends only rows whose state is Added, Modified or Deleted, then accepts their
            // changes.
            adapter.Update(dt);
            adapter.Dispose();
        }

        /// <summary>
        /// Обновление данных в таблице
        /// </summary>
        /// <param name="dt">Таблица</param>
        public void RefreshTable(DataTable dt)
        {
            // Rows are cleared first so that Fill does not merge reloaded rows into stale ones or
            // duplicate rows when the table has no primary key.
            dt.Rows.Clear();
            var adapter = CreateTableAdapter(connStr, dt.TableName);
            adapter.Fill(dt);
            adapter.Dispose();
        }

        /// <summary>
        /// Получить таблицу по имени
        /// </summary>
        /// <param name="name">Имя таблицы</param>
        /// <returns>Данные из таблицы</returns>
        public DataTable GetTable(string name)
        {
            var dt = new DataTable();
            var adapter = CreateTableAdapter(connStr, name);
            adapter.Fill(dt);
            // The name is set after Fill, so it names the table for later UpdateRepo and
            // RefreshTable calls that rebuild the query from it.
            dt.TableName = name;
            adapter.Dispose();

            return dt;
        }

        /// <summary>
        /// Создание адаптера таблицы с простейшим запросом
        /// и генерированием команд insert, update и delete.
        /// </summary>
        /// <param name="connStr">Строка подключения</param>
        /// <param name="tblName">Название таблицы</param>
        /// <returns>Адаптер</returns>
        private FbDataAdapter CreateTableAdapter(
            string connStr, string tblName)
        {
            // An empty or null name skips the check and yields "SELECT * FROM " with no table. Any
            // other name must be a plain identifier or one double-quoted identifier, since it is
            // pasted into SQL text.
            if (!string.IsNullOrEmpty(tblName) && !TableNamePattern.IsMatch(tblName))
            {
                throw new ArgumentException("Недопустимое имя таблицы", "tblName");
            }

            string selectQ = string.Format("SELECT * FROM {0}", tblName);
            return CreateAdapter(connStr, selectQ);
        }

        /// <summary>
        /// Создание адаптера
        /// и генерированием команд insert, update и delete.
        /// </summary>
        /// <param name="connStr">Строка подключения</param>
        /// <param name="selectQ">Запрос на выборку данных</param>
        /// <returns>Адаптер</returns>
        private FbDataAdapter CreateAdapter(
            string connStr, string selectQ)
        {
            FbConnection conn = new FbConnection();
            FbCommand cmd = new FbCommand();
            FbCommandBuilder builder = new FbCommandBuilder();
            FbDataAdapter adapter = new FbDataAdapter();

            conn.ConnectionString = connStr;
            cmd.CommandText = string.Format(selectQ);
            cmd.Connection = conn;
            adapter.SelectCommand = cmd;
            // The builder derives insert, update and delete from the select command's result set.
            // This needs the table to have a primary key or unique column, or the generated update
            // and delete cannot locate rows.
            builder.DataAdapter = adapter;
            adapter.InsertCommand = builder.GetInsertCommand();
            adapter.UpdateCommand = builder.GetUpdateCommand();
            adapter.DeleteCommand = builder.GetDeleteCommand();

            return adapter;
        }

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        public void Dispose()
        {
            // Only the connection string is dropped. Each adapter is disposed in the method that
            // created it.
            connStr = null;
        }
    }
}
