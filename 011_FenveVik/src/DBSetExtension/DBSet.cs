using System;
using System.Collections.Generic;
using System.Data;

using System.Data.Common;
using System.Diagnostics;

namespace DBSetExtension {
    /// <summary>
    /// Объект, используемый для работы с данными в таблице БД
    /// </summary>
    public class DBSetDataHandler
    {
        /// <summary>
        /// Обработчик преобразования строковых типов в определенный
        /// </summary>
        public delegate Object DBSetDataConvert(Object value, Type conversionType);
        /// <summary>
        /// Обработчик сравнения объектов
        /// </summary>
        public delegate Int32 DBSetDataCompare(Object value1, Object value2);
        /// <summary>
        /// Обработчик проверки объектов на эквивалентность
        /// </summary>
        public delegate bool DBSetDataEquals(Object value1, Object value2);
        /// <summary>
        /// Обработчик ошибок по неверному имени поля
        /// </summary>
        public delegate bool DBSetGetColumnNotExists(DBTable table, String columnName);
        /// <summary>
        /// Обработчик ошибок по неверному имени поля
        /// </summary>
        public delegate void DBSetSetColumnNotExists(DBTable table, String columnName);
        /// <summary>
        /// Обработчик преобразования строковых типов в определенный
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected internal DBSetDataConvert dataConvert;
        /// <summary>
        /// Обработчик сравнения объектов
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected internal DBSetDataCompare dataCompare;
        /// <summary>
        /// Обработчик проверки объектов на эквивалентность
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected internal DBSetDataEquals dataEquals;
        /// <summary>
        /// Обработчик ошибок по неверному имени поля
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected internal DBSetGetColumnNotExists getColumnNotExists;
        /// <summary>
        /// Обработчик ошибок по неверному имени поля
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected internal DBSetSetColumnNotExists setColumnNotExists;

        /// <summary>
        /// Every handler starts with a default, so none is null. The two column handlers throw
        /// until they are replaced.
        /// </summary>
        public DBSetDataHandler() {
            dataConvert = DefaultConvert;
            dataCompare = DefaultCompare;
            dataEquals = DefaultEquals;
            getColumnNotExists = DefaultGetColumnNotExists;
            setColumnNotExists = DefaultSetColumnNotExists;
        }

        /// <summary>
        /// Обработчик преобразования строковых типов в определенный
        /// </summary>
        public DBSetDataConvert DataConvert { get { return dataConvert; } set { dataConvert = value; } }
        /// <summary>
        /// Обработчик сравнения объектов
        /// </summary>
        public DBSetDataCompare DataCompare { get { return dataCompare; } set { dataCompare = value; } }
        /// <summary>
        /// Обработчик проверки объектов на эквивалентность
        /// </summary>
        public DBSetDataEquals DataEquals { get { return dataEquals; } set { dataEquals = value; } }
        /// <summary>
        /// Обработчик ошибок по неверному имени поля
        /// </summary>
        public DBSetGetColumnNotExists GetColumnNotExists { get { return getColumnNotExists; } set { getColumnNotExists = value; } }
        /// <summary>
        /// Обработчик ошибок по неверному имени поля
        /// </summary>
        public DBSetSetColumnNotExists SetColumnNotExists { get { return setColumnNotExists; } set { setColumnNotExists = value; } }

        /// <summary>
        /// Преобразование данных
        /// </summary>
        /// <param name="value">Значение</param>
        /// <param name="conversionType">Тип</param>
        /// <returns>Преобразованное значение</returns>
        public static Object DefaultConvert(Object value, Type conversionType) {
            // Null, DBNull and the empty string all become DBNull before any type test. A string
            // of spaces is not empty here; it is trimmed below.
            if (IsEmpty(value)) return DBNull.Value;
            // A value already of the target type comes back unchanged, so a string target keeps
            // its surrounding spaces.
            if (value.GetType() == conversionType) return value;
            if (value is String) value = ((String)value).Trim();
            // Strings convert only to the numeric types listed and to DateTime; any other target
            // gives DBNull. Non-string values other than Guid go through Convert.ChangeType, which
            // throws if it cannot convert. A Guid comes back unchanged whatever the target.
            if (value is String) {
                // Integer targets also get a Double back, not the requested integer type.
                if (conversionType == typeof(Double) || conversionType == typeof(Int64) || conversionType == typeof(Int32) || conversionType == typeof(Int16)) {
                    double temp;
                    // Dots become commas and parsing uses the current culture, so "3.5" reads as
                    // 3.5 only where the comma is the decimal separator. Text that fails to parse
                    // gives DBNull, not an exception.
                    if (Double.TryParse(((String)value).Replace('.', ','), out temp)) return temp;
                    return DBNull.Value;
                } else if (conversionType == typeof(DateTime)) {
                    DateTime temp;
                    // Commas become dots, so parts separated by commas are read as if they were
                    // separated by dots.
                    if (DateTime.TryParse(((String)value).Replace(',', '.'), out temp)) return temp;
                    return DBNull.Value;
                } else return DBNull.Value;
            } else if (!(value is Guid)) value = Convert.ChangeType(value, conversionType);
            return value;
        }
        /// <summary>
        /// Сравнение данных
        /// </summary>
        /// <param name="value1">Значение 1</param>
        /// <param name="value2">Значение 2</param>
        /// <returns>1 - если первое больше второго<br />0 - если они равны<br />-1 - если второе больше первого</returns>
        public static Int32 DefaultCompare(Object value1, Object value2) {
            // Null sorts before any value, and two nulls are equal.
            if (value1 == null && value2 == null) return 0;
            if (value1 == null) return -1;
            if (value2 == null) return 1;
            // Values of the same type must implement IComparable, or the cast throws.
            if (value1.GetType() == value2.GetType()) return ((IComparable)value1).CompareTo(value2);
            // Mixed types compare as trimmed text, ignoring case. An Int32 10 against an Int64 9
            // gives a negative result, because "10" sorts before "9".
            return String.Compare(value1.ToString().Trim(), value2.ToString().Trim(), true);
        }
        /// <summary>
        /// Проверяет данные на эквивалентность
        /// </summary>
        /// <param name="value1">Значение 1</param>
        /// <param name="value2">Значение 2</param>
        /// <returns>True - если эквивалентны, False - если нет</returns>
        public static bool DefaultEquals(Object value1, Object value2) {
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;
            // Same-type values use Object.Equals, so two byte arrays match only if they are the
            // same array. CompareBlob compares contents instead.
            if (value1.GetType() == value2.GetType()) return Equals(value1, value2);
            // Mixed types match on trimmed text, ignoring case, so an Int32 5 and an Int64 5 are
            // equal.
            return String.Equals(value1.ToString().Trim(), value2.ToString().Trim(), StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Вывод сообщения по неверному имени поля
        /// </summary>
        public static bool DefaultGetColumnNotExists(DBTable table, String columnName) {
            // The default never returns. The bool result only matters for a replacement handler.
            throw new Exception(String.Format("{0}.{1} - такого столбца не существует", table.TableName, columnName));
        }
        /// <summary>
        /// Вывод сообщения по неверному имени поля
        /// </summary>
        public static void DefaultSetColumnNotExists(DBTable table, String columnName) {
            throw new Exception(String.Format("{0}.{1} - такого столбца не существует", table.TableName, columnName));
        }

        /// <summary>
        /// Сравнение бинарных данных
        /// </summary>
        /// <param name="a">Первый блок</param>
        /// <param name="b">Второй блок</param>
        /// <returns>Совпадают ли данные</returns>
        internal static bool CompareBlob(byte[] a, byte[] b) {
            // Two nulls count as different.
            if (a == null || b == null) return false;
            if (a.Length != b.Length) return false;
            for (int i = 0, j = a.Length; i < j; i++) if (a[i] != b[i]) return false;
            return true;
        }
        /// <summary>
        /// Проверка, является ли содержимое объекта пустым
        /// </summary>
        /// <param name="value">Объект</param>
        /// <returns>True - если объект пуст, False - если объект содержит данные</returns>
        internal static bool IsEmpty(Object value) {
            // Only zero-length strings count as empty; whitespace does not.
            if (value is DBNull || value == null) return true;
            if (value is String && ((String)value).Length == 0) return true;
            return false;
        }
    }

    /// <summary>
    /// Runs one query and yields its rows a single time. It is its own enumerator, so a second
    /// foreach continues from where the first stopped, and Reset throws.
    /// </summary>
    internal class DBSetReader :
        System.Collections.Generic.IEnumerable<DBRow>,
        System.Collections.IEnumerable,
        System.Collections.Generic.IEnumerator<DBRow>,
        IDisposable,
        System.Collections.IEnumerator
    {

        DBSet set;
        DBSetExtension.Provider.ProviderBase provider;
        DBTable table;
        Predicate<DBRow> filter;
        DbCommand command;
        DbDataReader reader;
        DBRow currentRow;
        Func<bool> moveNext;

        public DBSetReader(DBSet set, DBTable table, String commandText, List<DBParameter> parameters, Predicate<DBRow> filter) {
            this.set = set;
            this.provider = set.provider;
            this.filter = filter;
            command = provider.CreateCommand(commandText, parameters);
            // Once the reader is open, the set's parameter list is cleared, so the next query
            // starts without these values.
            reader = command.ExecuteReader();

            // Очищаем параметры команды
            set.parameters.Clear();
            // Создание таблицы
            this.table = table ?? generateTable();
            // В зависимости от наличия фильтра
            moveNext = filter == null ? (Func<Boolean>)moveNext_withoutFilter : moveNext_withFilter;
        }
        public DBSetReader(DBSet set, String commandText, List<DBParameter> parameters = null, Predicate<DBRow> filter = null) : this(set, null, commandText, parameters, filter) { }

        /// <summary>
        /// The reader is closed before its command.
        /// </summary>
        public void Dispose() {
            reader.Dispose();
            command.Dispose();
        }
        public DBTable Table { get { return table; } }
        public DBRow Current { get { return currentRow; } }

        public bool MoveNext() { return moveNext(); }
        /// <summary>
        /// A table built from the result has one column per field, in field order, and no table
        /// name or primary key.
        /// </summary>
        private DBTable generateTable() {
            DBTable table = new DBTable(set);
            for (int i = 0; i < reader.FieldCount; i++) table.Columns.Add(new DBColumn() { ColumnName = reader.GetName(i), Table = table });
            return table;
        }
        private bool moveNext_withFilter() {
            while (reader.Read()) {
                DBRow row = new DBRow(table, false);
                // GetValues copies by position, so the columns of a supplied table must follow the
                // field order of the query.
                reader.GetValues(row.values);
                if (filter(row)) {
                    row.RowState = DataRowState.Unchanged;
                    currentRow = row;
                    return true;
                }
            }
            return false;
        }
        private bool moveNext_withoutFilter() {
            if (reader.Read()) {
                DBRow row = new DBRow(table, false);
                reader.GetValues(row.values);
                // The row is marked Unchanged only after its values are filled.
                row.RowState = DataRowState.Unchanged;
                currentRow = row;
                return true;
            }
            return false;
        }

        #region IEnumerator<DBRow>
        /// <summary>
        /// This returns the reader itself, not a fresh enumerator.
        /// </summary>
        public IEnumerator<DBRow> GetEnumerator() { return this; }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this; }
        object System.Collections.IEnumerator.Current { get { return Current; } }
        public void Reset() { throw new NotSupportedException(); }
        #endregion IEnumerator
    }

    /// <summary>
    /// Объект, используемый для работы с данными в таблице БД
    /// </summary>
    public class DBTable : System.Collections.Generic.IEnumerable<DBRow>, System.Collections.IEnumerable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DBSet dbset;

        /// <summary>
        /// dbset may be null; the providers build their model tables without one.
        /// </summary>
        public DBTable(DBSet dbset) {
            this.dbset = dbset;
            Columns = new DBColumnCollection();
            Rows = new DBRowCollection(dbset);
        }

        /// <summary>
        /// Возвращает строку таблицы
        /// </summary>
        /// <param name="rowIndex">Индекс строки</param>
        public DBRow this[Int32 rowIndex] { get { return Rows[rowIndex]; } }
        /// <summary>
        /// Возвращает или устанавливает имя таблицы
        /// </summary>
        public String TableName { get; internal set; }
        /// <summary>
        /// Возвращает или устанавливает первичный ключ таблицы
        /// </summary>
        public DBColumn PrimaryKey { get; internal set; }
        /// <summary>
        /// Возвращает столбцы таблицы
        /// </summary>
        public DBColumnCollection Columns { get; internal set; }
        /// <summary>
        /// Возвращает строки таблицы
        /// </summary>
        public DBRowCollection Rows { get; internal set; }

        /// <summary>
        /// Очищает таблицу
        /// </summary>
        public void Clear() { Rows.Clear(); }

        /// <summary>
        /// Создает копию таблицы. Значения строк не сохраняются, новых строк нет.<br />
        /// Имя таблицы, столбцы, первичный ключ, обработчики значений по умолчанию - сохраняются
        /// </summary>
        /// <param name="dbset">DBSet, которому будет принадлежать таблица</param>
        /// <returns>Копия таблицы</returns>
        internal DBTable Clone(DBSet dbset) {
            // Only the shape is copied: the table name and cloned columns, each pointed at the
            // clone. Rows are not copied.
            DBTable clone = new DBTable(dbset);
            clone.TableName = this.TableName;

            for (int i = 0; i < this.Columns.Count; i++) {
                DBColumn oldColumn = this.Columns[i];

                DBColumn newColumn = oldColumn.Clone();
                newColumn.Table = clone;
                clone.Columns.Add(newColumn);

                // The key is matched by reference, so the clone's PrimaryKey is its own column,
                // not the source's.
                if (oldColumn == this.PrimaryKey) clone.PrimaryKey = newColumn;
            }
            return clone;
        }

        public override string ToString() {
            return TableName;
        }

        #region IEnumerable<DBRow>
        public System.Collections.Generic.IEnumerator<DBRow> GetEnumerator() { return Rows.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return Rows.GetEnumerator(); }
        #endregion IEnumerable
    }
    /// <summary>
    /// Keeps a list and a name index in step. Names are matched exactly, case included.
    /// </summary>
    public class DBTableCollection : System.Collections.Generic.List<DBTable> {
        protected System.Collections.Generic.Dictionary<String, DBTable> dic_tables;
        public DBTableCollection() {
            dic_tables = new Dictionary<string, DBTable>();
        }

        /// <summary>
        /// An unknown name gives null, not an exception.
        /// </summary>
        public DBTable this[String tableName] { get { DBTable table = null; dic_tables.TryGetValue(tableName, out table); return table; } }

        public void Add(DBTable table) {
            // The index is filled first, so a duplicate or null name throws before the list
            // changes.
            dic_tables.Add(table.TableName, table);
            base.Add(table);
        }
        public void Remove(DBTable table) {
            base.Remove(table);
            dic_tables.Remove(table.TableName);
        }

        internal DBTableCollection Clone(DBSet dbset) {
            DBTableCollection clone = new DBTableCollection();
            for (int i = 0; i < Count; i++) {
                // Tables are cloned in list order, each attached to the given set.
                DBTable newTable = this[i].Clone(dbset);
                clone.Add(newTable);
            }
            return clone;
        }
    }
}
