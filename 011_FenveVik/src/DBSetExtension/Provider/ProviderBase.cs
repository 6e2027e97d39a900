using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

namespace DBSetExtension.Provider
{
    /// <summary>
    /// Базовый провайдер
    /// </summary>
    public abstract class ProviderBase : IDisposable
    {
        /// <summary>
        /// Подключение к БД
        /// </summary>
        public DbConnection DBConnection { get; set; }
        /// <summary>
        /// Префикс для кавычек
        /// </summary>
        public string QuotePrefix { get; internal set; }
        /// <summary>
        /// Суффикс для кавычек
        /// </summary>
        public string QuoteSuffix { get; internal set; }
        /// <summary>
        /// Модель БД, полученная при подключении
        /// </summary>
        public DBTableCollection DataBaseModel { get; internal set; }

        /// <summary>
        /// Транзакция
        /// </summary>
        DbTransaction transaction;
        /// <summary>
        /// Заготовки для команд INSERT в каждую таблицу
        /// </summary>
        Dictionary<string, DbCommand> insertCommands;
        /// <summary>
        /// Заготовки для команд UPDATE в каждую таблицу
        /// </summary>
        Dictionary<string, DbCommand> updateCommands;
        /// <summary>
        /// Заготовки для команд DELETE в каждую таблицу
        /// </summary>
        Dictionary<string, DbCommand> deleteCommands;

        /// <summary>
        /// Fields are set before InitializeProvider and FillDataBaseModel, since both are
        /// overridable and read the connection, the quotes and the model. The connection must
        /// already be open, because the model is read from its schema here.
        /// </summary>
        public ProviderBase(DbConnection connection, string quotePrefix, string quoteSuffix) {
            QuotePrefix = quotePrefix;
            QuoteSuffix = quoteSuffix;
            DBConnection = connection;
            DataBaseModel = new DBTableCollection();
            insertCommands = new Dictionary<string, DbCommand>();
            updateCommands = new Dictionary<string, DbCommand>();
            deleteCommands = new Dictionary<string, DbCommand>();
            InitializeProvider();
            FillDataBaseModel();
        }

        /// <summary>
        /// Освобождает ресурсы провайдера
        /// </summary>
        public virtual void Dispose() {
            // The provider owns the cached commands and the connection; neither can be used after
            // Dispose.
            foreach (var command in insertCommands.Values) command.Dispose();
            insertCommands.Clear();
            foreach (var command in updateCommands.Values) command.Dispose();
            updateCommands.Clear();
            foreach (var command in deleteCommands.Values) command.Dispose();
            deleteCommands.Clear();
            DBConnection.Dispose();
        }

        /// <summary>
        /// Инициализация провайдера
        /// </summary>
        public virtual void InitializeProvider() { }
        /// <summary>
        /// Заполнение модели БД
        /// </summary>
        public abstract void FillDataBaseModel();
        /// <summary>
        /// Создание команды
        /// </summary>
        /// <param name="commandText">SQL команда</param>
        /// <param name="parameters">Параметры</param>
        public DbCommand CreateCommand(string commandText, List<DBParameter> parameters = null) {
            var command = DBConnection.CreateCommand();
            // Binds the current transaction, or none when no transaction is open.
            command.Transaction = transaction;
            command.CommandText = commandText;
            AddParameters(command, parameters);
            return command;
        }
        /// <summary>
        /// Возвращает готовую команду
        /// </summary>
        /// <param name="tableName">Наименование таблицы</param>
        /// <param name="commandType">Тип команды</param>
        /// <returns>Команда</returns>
        public DbCommand GetPreparedCommand(string tableName, SqlCommandType commandType) {
            // commandType must be Insert, Update or Delete; any other value leaves the dictionary
            // null.
            Dictionary<string, DbCommand> dictionary = null;

            switch (commandType) {
                case SqlCommandType.Insert: dictionary = insertCommands; break;
                case SqlCommandType.Update: dictionary = updateCommands; break;
                case SqlCommandType.Delete: dictionary = deleteCommands; break;
            }

            DbCommand commandToExecute = null;
            // One prepared command per table and type is built on first use and then reused.
            // tableName must be in DataBaseModel under its exact name.
            if (!dictionary.ContainsKey(tableName)) {
                string commandText = null;
                DBTable table = DataBaseModel[tableName];
                switch (commandType) {
                    case SqlCommandType.Insert: commandText = GenerateInsertCommand(table); break;
                    case SqlCommandType.Update: commandText = GenerateUpdateCommand(table); break;
                    case SqlCommandType.Delete: commandText = GenerateDeleteCommand(table); break;
                }
                commandToExecute = CreateCommand(commandText);
                commandToExecute.Prepare();
                dictionary.Add(tableName, commandToExecute);
            } else {
                commandToExecute = dictionary[tableName];
            }

            // A cached command may come from an earlier transaction, so it is rebound to the
            // current one on every fetch.
            commandToExecute.Transaction = transaction;
            return commandToExecute;
        }
        /// <summary>
        /// Добавление параметра в команду
        /// </summary>
        /// <param name="command">Команда</param>
        /// <param name="parameterName">Имя параметра</param>
        /// <param name="parameterValue">Значение параметра</param>
        public abstract void AddParameter(DbCommand command, string parameterName, object parameterValue);
        /// <summary>
        /// Добавление параметров в команду
        /// </summary>
        /// <param name="command">Команда</param>
        /// <param name="parameters">Параметры</param>
        public void AddParameters(DbCommand command, List<DBParameter> parameters) {
            if (parameters != null && parameters.Count > 0) {
                for (int i = 0; i < parameters.Count; i++) {
                    DBParameter parameter = parameters[i];
                    // Parameters are added in list order.
                    AddParameter(command, parameter.Name, parameter.Value);
                }
            }
        }
        /// <summary>
        /// Выполнение заранее подготовленной команды
        /// </summary>
        /// <param name="command">Команда для выполнения</param>
        /// <param name="queryType">Тип запроса</param>
        public abstract long ExecuteCommand(DbCommand command, SqlCommandType queryType);
        /// <summary>
        /// Открытие транзакции
        /// </summary>
        public void OpenTransaction() {
            // Opening while a transaction is active does nothing; transactions do not nest.
            if (transaction == null) transaction = DBConnection.BeginTransaction();
        }
        /// <summary>
        /// Завершение успешной транзакции
        /// </summary>
        public void CommitTransaction() {
            if (transaction != null) {
                transaction.Commit();
                // Cleared so that the next OpenTransaction starts a fresh transaction.
                transaction = null;
            }
        }
        /// <summary>
        /// Отмена транзакции
        /// </summary>
        public void RollbackTransaction() {
            if (transaction != null) {
                transaction.Rollback();
                transaction = null;
            }
        }

        /// <summary>
        /// Возвращает последний инкремент
        /// </summary>
        /// <param name="tableName">Имя таблицы</param>
        public abstract long ReturnLastID(string tableName);

        /// <summary>
        /// Генерация команды INSERT
        /// </summary>
        /// <param name="table">Таблица, в которую будет задан запрос</param>
        /// <returns>Сгенерированная команда</returns>
        protected virtual string GenerateInsertCommand(DBTable table) {
            // Parameters @p0, @p1, … are numbered over the non-key columns in column order. For
            // columns ID (key), NAME and CODE with brackets, the result is INSERT INTO
            // [T]([NAME],[CODE])VALUES(@p0,@p1).
            StringBuilder ParametersStr1 = new StringBuilder();
            StringBuilder ParametersStr2 = new StringBuilder();

            int count = 0;
            int pc = 0;
            for (; count < table.Columns.Count; count++) {
                DBColumn col = table.Columns[count];
                if (col == table.PrimaryKey)
                    continue;
                else {
                    ParametersStr1.Append(',' + QuotePrefix + col.ColumnName + QuoteSuffix);
                    ParametersStr2.Append(",@p" + pc++);
                }
            }
            // Drops the leading comma. The table needs at least one non-key column, or Remove is
            // out of range.
            ParametersStr1.Remove(0, 1);
            ParametersStr2.Remove(0, 1);

            string command = "INSERT INTO " + QuotePrefix + table.TableName + QuoteSuffix + '(' + ParametersStr1 + ")" + "VALUES(" + ParametersStr2 + ')';

            return command;
        }

        /// <summary>
        /// Генерация команды UPDATE
        /// </summary>
        /// <param name="table">Таблица, в которую будет задан запрос</param>
        /// <returns>Сгенерированная команда</returns>
        protected virtual string GenerateUpdateCommand(DBTable table) {

            // Uses the same @p numbering as the insert, with the key bound as @id, so one ordered
            // set of values fits both commands.
            StringBuilder parametersStr = new StringBuilder();

            int count = 0;
            int pc = 0;
            for (; count < table.Columns.Count; count++) {
                DBColumn col = table.Columns[count];
                if (col == table.PrimaryKey)
                    continue;
                else
                    parametersStr.Append(',' + QuotePrefix + col.ColumnName + QuoteSuffix + "=@p" + pc++);
            }
            parametersStr.Remove(0, 1);

            string command = "UPDATE " + QuotePrefix + table.TableName + QuoteSuffix + " SET " + parametersStr + " WHERE " + QuotePrefix + table.PrimaryKey.ColumnName + QuoteSuffix + "=@id";

            return command;
        }

        /// <summary>
        /// Генерация команды DELETE
        /// </summary>
        /// <param name="table">Таблица, в которую будет задан запрос</param>
        /// <returns>Сгенерированная команда</returns>
        protected virtual string GenerateDeleteCommand(DBTable table) {
            // Needs a primary key; only @id is bound.
            string command = "DELETE FROM " + QuotePrefix + table.TableName + QuoteSuffix + " WHERE " + QuotePrefix + table.PrimaryKey.ColumnName + QuoteSuffix + "=@id";

            return command;
        }


    }
}
