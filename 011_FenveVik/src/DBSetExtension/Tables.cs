/*
 * Keeps an in-memory copy of database tables and their rows, and writes its changes back through a
 * provider. A DBSet clones the provider's table model when it is built. Rows come from NewRow,
 * which gives them a temporary Guid primary key and the Added state, or from database reads that
 * go through DBSetReader. Each field write passes through a DBRow indexer, where a DBRowFieldMode
 * decides how the value is normalised and whether an unchanged row becomes Modified. GetRow and
 * GetRows search the set, the database or both, turning name/value pairs either into a predicate
 * or into a parameterised WHERE clause held in the set's shared parameters list. Save sends
 * deletes, then inserts, then updates in one transaction, and replaces each temporary Guid with
 * the id the database returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Diagnostics;

namespace DBSetExtension
{
    #region DBColumn
    /// <summary>
    /// Column metadata: name, CLR type, default value and nullability. ColumnIndex is the column's
    /// position in a DBColumnCollection and is the index into every row's values array.
    /// </summary>
    public class DBColumn
    {
        /// <summary>
        /// The defaults describe an untyped, nullable column with a DBNull default. An index of -1
        /// means the column is not in any collection.
        /// </summary>
        public DBColumn()
        {
            DataType = typeof(object);
            DefaultValue = DBNull.Value;
            AllowDBNull = true;
            ColumnIndex = -1;
        }

        /// <summary>
        /// Copies only name, type, default and nullability. Table stays null and ColumnIndex stays
        /// -1 until the column is added to a DBColumnCollection.
        /// </summary>
        public static DBColumn FromDataColumn(DataColumn dataColumn)
        {
            return new DBColumn()
            {
                ColumnName = dataColumn.ColumnName,
                DataType = dataColumn.DataType,
                DefaultValue = dataColumn.DefaultValue,
                AllowDBNull = dataColumn.AllowDBNull
            };
        }


        public string ColumnName { get; internal set; }
        public Type DataType { get; internal set; }
        public object DefaultValue { get; internal set; }
        public bool AllowDBNull { get; internal set; }

        public DBTable Table { get; internal set; }
        public int ColumnIndex { get; internal set; }

        /// <summary>
        /// Shallow copy: the clone shares the same Table and DataType references and keeps the same
        /// ColumnIndex until they are reassigned.
        /// </summary>
        internal DBColumn Clone()
        {
            return this.MemberwiseClone() as DBColumn;
        }

        public override string ToString()
        {
            return ColumnName;
        }
    }

    /// <summary>
    /// A list of columns with a name index. Add and Remove hide the List methods with new, so calls
    /// made through a List&lt;DBColumn&gt; reference skip the dictionary and ColumnIndex upkeep.
    /// </summary>
    public class DBColumnCollection : List<DBColumn>
    {
        /// <summary>
        /// Uses the default string comparer, so name lookups are case-sensitive and ordinal.
        /// </summary>
        private Dictionary<string, DBColumn> dic_columns;

        public DBColumnCollection()
        {
            dic_columns = new Dictionary<string, DBColumn>();
        }

        /// <summary>
        /// Returns null for an unknown name instead of throwing. DBRow's string indexer relies on
        /// that null to hand the case to the data handler.
        /// </summary>
        public DBColumn this[string columnName]
        {
            get
            {
                DBColumn result = null;
                dic_columns.TryGetValue(columnName, out result);
                return result;
            }
        }

        /// <summary>
        /// With a duplicate name, the first column keeps the dictionary entry and the later one is
        /// reachable only by position. ColumnIndex comes from IndexOf after the append, so adding
        /// to a collection of 3 columns gives index 3.
        /// </summary>
        public new void Add(DBColumn column)
        {
            if (!dic_columns.ContainsKey(column.ColumnName))
            {
                dic_columns.Add(column.ColumnName, column);
            }
            base.Add(column);
            column.ColumnIndex = this.IndexOf(column);
        }

        /// <summary>
        /// ColumnIndex of the remaining columns is left as it was.
        /// </summary>
        public new void Remove(DBColumn column)
        {
            column.ColumnIndex = -1;
            base.Remove(column);
            dic_columns.Remove(column.ColumnName);
        }
    }
    #endregion

    #region DBRow
    /// <summary>
    /// One record. Its values array is sized from the table's column count when the row is built
    /// and is indexed by ColumnIndex. A new row is Detached until the set adds it.
    /// </summary>
    public class DBRow
    {
        protected internal object[] values;

        /// <summary>
        /// With Initialize false every slot is left null, for a caller that fills the values
        /// itself.
        /// </summary>
        internal DBRow(DBTable table, bool Initialize = true)
        {
            this.Table = table;
            this.values = new object[table.Columns.Count];
            this.RowState = DataRowState.Detached;

            if (Initialize)
            {
                for (int i = 0; i < this.values.Length; i++)
                {
                    this.values[i] = table.Columns[i].DefaultValue;
                }
            }
        }

        public DBTable Table { get; internal set; }
        public DataRowState RowState { get; internal set; }
        /// <summary>
        /// Reading by position returns the stored value. Writing goes through setValue, so the
        /// field mode decides conversion and change tracking.
        /// </summary>
        public object this[int index, DBRowFieldMode fieldMode = DBRowFieldMode.FromColumnModel]
        {
            get
            {
                // Only ConvertNull changes what is read: DBNull comes back as null.
                return fieldMode == DBRowFieldMode.ConvertNull && values[index] is DBNull ? null : values[index];
            }
            set
            {
                setValue(ref value, fieldMode, index, null);
            }
        }
        /// <summary>
        /// The column is looked up by name on every access.
        /// </summary>
        public object this[string columnName, DBRowFieldMode fieldMode = DBRowFieldMode.FromColumnModel]
        {
            get
            {
                DBColumn column = Table.Columns[columnName];

                if (column == null)
                {
                    // For an unknown column, the data handler decides: true means the read yields
                    // DBNull.
                    if (Table.dbset.dataHandler.GetColumnNotExists(Table, columnName))
                    {
                        return DBNull.Value;
                    }
                    DBSetDataHandler.DefaultGetColumnNotExists(Table, columnName);
                }
                return this[column.ColumnIndex, fieldMode];
            }
            set
            {
                // An empty column name makes the write a silent no-op.
                if (columnName.Length == 0)
                {
                    return;
                }
                DBColumn column = Table.Columns[columnName];

                // Writing to an unknown column only notifies the data handler; the value is
                // dropped.
                if (column == null)
                {
                    Table.dbset.dataHandler.SetColumnNotExists(Table, columnName);
                    return;
                }
                int index = column == null ? -1 : column.ColumnIndex;
                setValue(ref value, fieldMode, index, column);
            }
        }
        /// <summary>
        /// Formats with the current culture, because the provider passed is null. The stored value
        /// must implement IFormattable, as numbers and DateTime do.
        /// </summary>
        public string this[string columnName, string formatString]
        {
            get
            {
                return ((IFormattable)this[columnName, DBRowFieldMode.FromColumnModel]).ToString(formatString, null);
            }
        }

        /// <summary>
        /// DBNull reads as null, and Nullable&lt;T&gt; targets are converted to T. Example: a
        /// stored 5L read with typeof(int?) gives Convert.ChangeType(5L, int), which is 5.
        /// </summary>
        public object this[string columnName, Type type]
        {
            get
            {
                object data = this[columnName, DBRowFieldMode.FromColumnModel];
                if (data == DBNull.Value) return null;
                if (Nullable.GetUnderlyingType(type) != null)
                {
                    return Convert.ChangeType(data, Nullable.GetUnderlyingType(type));
                }
                return Convert.ChangeType(data, type);
            }
        }

        /// <summary>
        /// Returns the stored value as is when its type is exactly T. Values that
        /// DBSetDataHandler.IsEmpty reports as empty become String.Empty for string and default(T)
        /// otherwise. Everything else goes through the handler's dataConvert.
        /// </summary>
        public T Get<T>(string columnName)
        {
            object value = this[columnName, DBRowFieldMode.FromColumnModel];
            Type valueType = value.GetType();
            if (valueType == typeof(T)) return (T)value;

            if (DBSetDataHandler.IsEmpty(value))
            {
                if (typeof(T) == typeof(String))
                {
                    return (T)(object)String.Empty;
                }
                return default(T);
            }

            return (T)Table.dbset.dataHandler.dataConvert(value, typeof(T));
        }
        /// <summary>
        /// The FromColumnModel read does not change the stored value, so this is true only when
        /// DBNull is actually stored.
        /// </summary>
        public bool IsDbNull(string columnName)
        {
            return (this[columnName, DBRowFieldMode.FromColumnModel] is System.DBNull);
        }
        public void Delete()
        {
            this.RowState = DataRowState.Deleted;
            int id = Table.PrimaryKey.ColumnIndex;
            for (int i = 0; i < this.values.Length; i++)
            {
                if (i != id)
                {
                    this.values[i] = null;
                }
            }
        }
        public override string ToString()
        {
            return Table.TableName + " - " + this.RowState.ToString();
        }

        /// <summary>
        /// Flow: the mode rules in prepareModeValue run first; false leaves the field untouched.
        /// PrepareValue runs unless the mode already produced the final value. Null is stored as
        /// DBNull. Only an Unchanged row can switch to Modified here; Added and Modified rows keep
        /// their state.
        /// </summary>
        private void setValue(ref object value, DBRowFieldMode fieldMode, int index, DBColumn column)
        {
            bool prepared;
            if (!prepareModeValue(ref value, ref fieldMode, index, ref column, out prepared)) return;
            if (!prepared) PrepareValue(ref value, Table, fieldMode, index, column);

            value = value ?? DBNull.Value;
            if (RowState == DataRowState.Unchanged)
            {
                object rowValue = this.values[index];
                bool modified = true;


                // Same-type IComparable values compare with Equals, and two byte arrays compare by
                // content. Any other pair counts as a change, so replacing a stored int 5 with a
                // long 5 marks the row Modified.
                if (value.GetType() == rowValue.GetType() && value is IComparable)
                {
                    modified = !Object.Equals(value, rowValue);
                }
                else if (value is byte[] && rowValue is byte[])
                {
                    modified = !DBSetDataHandler.CompareBlob((byte[])value, (byte[])rowValue);
                }
                if (modified)
                {
                    RowState = DataRowState.Modified;
                }
            }
            // Stored after the state check, because the check needs the old value.
            this.values[index] = value;
        }

        /// <summary>
        /// Applies the write modes beyond the DBNull rules of PrepareValue (see DBRowFieldMode).
        /// Returns false when the field keeps its value; prepared is set when value is final.
        /// Afterwards fieldMode is the mode PrepareValue applies. A Guid (a temporary key) and the
        /// key column are never converted by Value and XML.
        /// </summary>
        private bool prepareModeValue(ref object value, ref DBRowFieldMode fieldMode, int index, ref DBColumn column, out bool prepared)
        {
            prepared = false;
            column = column ?? Table.Columns[index];
            switch (fieldMode)
            {
                case DBRowFieldMode.Update:
                    // Update writes only non-empty values, so an empty input keeps the current
                    // content.
                    if (FenveVik.DBSetExtension.DBData.IsEmpty(value)) return false;
                    break;
                case DBRowFieldMode.Insert:
                    // Insert does not overwrite a non-empty field of a row loaded from or saved to
                    // the database. New, detached and deleted rows, or empty fields, are written.
                    if ((RowState == DataRowState.Unchanged || RowState == DataRowState.Modified) && !FenveVik.DBSetExtension.DBData.IsEmpty(values[index])) return false;
                    break;
                case DBRowFieldMode.Clean:
                    // Clean trims strings, so text of only spaces becomes DBNull before the
                    // FromColumnModel rules apply.
                    if (value is string)
                    {
                        value = ((string)value).Trim();
                        if (((string)value).Length == 0) value = DBNull.Value;
                    }
                    break;
                case DBRowFieldMode.AllowDBNull:
                case DBRowFieldMode.DisallowDBNull:
                // These modes are handed to PrepareValue unchanged, together with their own null
                // rule.
                case DBRowFieldMode.FromColumnModel:
                    return true;
                case DBRowFieldMode.None:
                    // None skips conversion entirely; only null and "" are turned into DBNull.
                    prepared = true;
                    if (value == null || (value is string && ((string)value).Length == 0)) value = DBNull.Value;
                    return true;
                case DBRowFieldMode.Value:
                case DBRowFieldMode.XML:
                    prepared = true;
                    // Value and XML keep a Guid as is, so a new row's temporary key and references
                    // to it survive until Save swaps them.
                    if (value is Guid || (Table.PrimaryKey != null && index == Table.PrimaryKey.ColumnIndex)) return true;
                    // XML parsing applies only to text; a non-string value in XML mode is
                    // converted like Value mode.
                    value = fieldMode == DBRowFieldMode.XML && value is string ? ConvertXmlValue((string)value, column.DataType) : ConvertValue(value, column.DataType);
                    return true;
            }
            // Update, Insert, Clean, ConvertNull and modes without rules of their own write as
            // FromColumnModel.
            fieldMode = DBRowFieldMode.FromColumnModel;
            return true;
        }

        /// <summary>
        /// Value mode: DBData.Convert to the column's type; DBNull when empty or not convertible.
        /// </summary>
        internal static object ConvertValue(object value, Type dataType)
        {
            // Empty input (by DBData.IsEmpty) is stored as DBNull.
            if (FenveVik.DBSetExtension.DBData.IsEmpty(value)) return DBNull.Value;
            // Untyped and byte[] columns, and values already of the column's type, are kept
            // without conversion.
            if (dataType == typeof(object) || dataType == typeof(byte[]) || value.GetType() == dataType) return value;
            // Value types are targeted as Nullable<T>. A null result from DBData.Convert then
            // becomes DBNull instead of a forced default.
            Type target = dataType.IsValueType ? typeof(Nullable<>).MakeGenericType(dataType) : dataType;
            return FenveVik.DBSetExtension.DBData.Convert(value, target) ?? DBNull.Value;
        }

        /// <summary>
        /// ParseExact tries these formats in turn. K accepts a zone offset or Z, and FFFFFFF allows
        /// up to seven optional fraction digits. The dotted day.month.year form may carry a 24-hour
        /// time.
        /// </summary>
        static readonly string[] xmlDateFormats = { "yyyy-MM-dd", "yyyy-MM-ddK", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", "yyyy-MM-ddTHH:mm:ssK", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss" };

        /// <summary>
        /// XML mode for text: invariant numbers, XML dates or dd.MM.yyyy, true/false/1/0.
        /// </summary>
        internal static object ConvertXmlValue(string text, Type dataType)
        {
            // Surrounding spaces are dropped before any parsing, and a blank text means DBNull for
            // every column type.
            text = text.Trim();
            if (text.Length == 0) return DBNull.Value;
            // Text and untyped columns keep the trimmed string.
            if (dataType == typeof(string) || dataType == typeof(object)) return text;
            try
            {
                if (dataType == typeof(DateTime))
                    return DateTime.ParseExact(text, xmlDateFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                if (dataType == typeof(bool))
                    return System.Xml.XmlConvert.ToBoolean(text.ToLowerInvariant());
                // Invariant culture means "1.5" reads as one and a half whatever the thread
                // culture. A type that Convert.ChangeType cannot reach from a string, such as
                // Guid, raises InvalidCastException and also ends as DBNull.
                return Convert.ChangeType(text, dataType, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Shared by setValue and prepareNameValuePair, so search values are normalised exactly
        /// like stored ones. AllowDBNull is true for the AllowDBNull mode, the column's own flag
        /// for FromColumnModel, and false for any other mode.
        /// </summary>
        internal static void PrepareValue(ref object value, DBTable table, DBRowFieldMode fieldMode, int index, DBColumn column)
        {
            column = column ?? table.Columns[index];

            value = value ?? DBNull.Value;

            bool AllowDBNull = false;

            switch (fieldMode)
            {
                case DBRowFieldMode.AllowDBNull:
                    AllowDBNull = true;
                    break;
                case DBRowFieldMode.FromColumnModel:
                    AllowDBNull = column.AllowDBNull;
                    break;
            }

            // In a nullable column, DBNull is stored as is.
            if (AllowDBNull)
            {
                if (value is System.DBNull || value == null)
                {
                    return;
                }
            }

            if (AllowDBNull)
            {
                // In a nullable column an empty string means DBNull.
                if (value is String && ((String)value).Length == 0)
                {
                    value = DBNull.Value;
                    return;
                }

                // Every field except the primary key is converted to the column type by the data
                // handler. The key is left alone so a temporary Guid survives. This needs
                // table.PrimaryKey to be set.
                if (index != table.PrimaryKey.ColumnIndex)
                {
                    value = table.dbset.dataHandler.dataConvert(value, column.DataType);
                }
                return;
            }

            // A non-nullable column never stores DBNull; it gets the type's empty value instead.
            // That is "" for string, a zero-length byte[] (CreateInstance with length 0), and the
            // default instance otherwise, such as 0, false or DateTime.MinValue.
            if (value is System.DBNull)
            {
                if (column.DataType == typeof(String))
                {
                    value = String.Empty;
                    return;
                }
                if (column.DataType == typeof(Byte[]))
                {
                    value = Activator.CreateInstance(column.DataType, 0);
                    return;
                }

                value = Activator.CreateInstance(column.DataType);
                return;
            }

            // Only non-empty text is converted here; other values are stored as given.
            if (index != table.PrimaryKey.ColumnIndex &&
                value is String && ((String)value).Length != 0)
            {
                value = table.dbset.dataHandler.dataConvert(value, column.DataType);
            }
        }
    }

    /// <summary>
    /// A row list that carries its DBSet, so sorting can use the set's data handler and FindAll can
    /// build collections tied to the same set.
    /// </summary>
    public class DBRowCollection : List<DBRow>
    {
        internal DBSet dbset;

        public DBRowCollection(DBSet dbset)
        {
            this.dbset = dbset;
        }
        public DBRowCollection(DBSet dbset, int capacity) : base(capacity)
        {
            this.dbset = dbset;
        }
        public DBRowCollection(DBSet dbset, IEnumerable<DBRow> collection) : base(collection)
        {
            this.dbset = dbset;
        }

        /// <summary>
        /// The result holds the same row objects, not copies.
        /// </summary>
        public new DBRowCollection FindAll(Predicate<DBRow> filter)
        {
            return new DBRowCollection(dbset, base.FindAll(filter));
        }

        /// <summary>
        /// Each comparison reads both cells by name through the handler's dataCompare. Descending
        /// swaps the arguments instead of negating the result. Any other SortOrder value leaves the
        /// list untouched.
        /// </summary>
        public void Sort(String columnName, SortOrder sortOrder = SortOrder.Ascending, bool stable = false)
        {
            if (sortOrder == SortOrder.Ascending)
            {
                base.Sort(delegate (DBRow x, DBRow y)
                {
                    return dbset.dataHandler.dataCompare.Invoke(x[columnName, DBRowFieldMode.FromColumnModel], y[columnName, DBRowFieldMode.FromColumnModel]);
                });
            }
            else if (sortOrder == SortOrder.Descending)
            {
                base.Sort(delegate (DBRow x, DBRow y)
                {
                    return dbset.dataHandler.dataCompare.Invoke(y[columnName, DBRowFieldMode.FromColumnModel], x[columnName, DBRowFieldMode.FromColumnModel]);
                });
            }
        }

        /// <summary>
        /// Keeps only the changed rows. If no row is unchanged, the collection is left as it is.
        /// </summary>
        public void ClearUnchangedRows()
        {
            // Keeps Added, Modified, Deleted and Detached rows.
            List<DBRow> rows = base.FindAll(delegate (DBRow x)
            {
                return (x.RowState != DataRowState.Unchanged);
            });

            // The list is rebuilt only when at least one row is dropped.
            if (rows.Count < this.Count)
            {
                Clear();
                AddRange(rows);
            }
            rows.Clear();
        }

        /// <summary>
        /// Rows are only marked Deleted and stay in the list; Save sends the deletes and removes
        /// them. Every row needs its table's PrimaryKey.
        /// </summary>
        public void DeleteRows()
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].Delete();
            }
        }
    }

    #endregion

    #region DBSet
    public class DBSet : IDisposable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DBSetExtension.Provider.ProviderBase provider;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DBSetDataHandler dataHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DBTableCollection tables;
        /// <summary>
        /// Pending SQL parameters. Select and GetDataView pass them on and then clear them. GetView
        /// and SelectView pass them without clearing. prepareSqlQuery clears them before adding its
        /// own.
        /// </summary>
        internal List<DBParameter> parameters;

        /// <summary>
        /// Tables come from provider.DataBaseModel.Clone(this), and a missing handler is replaced
        /// by a default DBSetDataHandler. AutoCommit starts on, so Save and ClearTables commit by
        /// themselves.
        /// </summary>
        public DBSet(DBSetExtension.Provider.ProviderBase provider, DBSetDataHandler dataHandler = null)
        {
            this.provider = provider;
            this.dataHandler = dataHandler ?? new DBSetDataHandler();
            parameters = new List<DBParameter>();
            tables = provider.DataBaseModel.Clone(this);
            AutoCommit = true;
        }

        public void Dispose()
        {
            // A transaction left open and not committed (AutoCommit off, a failure before Save)
            // is undone.
            provider.RollbackTransaction();
            // After the rollback the set drops its rows, its table list and its pending
            // parameters.
            Clear();
            tables.Clear();
            parameters.Clear();
        }

        /// <summary>
        /// Used only by Save, in two roles. As a queue entry, number counts the Guid fields still
        /// unresolved in an Added row. As a reference entry, number is the column index that holds
        /// a Guid, and mainContainer points at the queue entry of the Added row to decrement.
        /// </summary>
        private class DBRowContainer
        {
            public DBRow row;
            public int number;
            public DBRowContainer mainContainer;

            public DBRowContainer(DBRow row, int number)
            {
                this.row = row;
                this.number = number;
            }

            public override string ToString()
            {
                return number + " - " + row;
            }
        }

        /// <summary>
        /// Saves in three passes inside one transaction: deletes, then inserts ordered by how many
        /// temporary Guid keys each row still holds, then updates. Any exception rolls back, puts the
        /// set back as it was before Save (so a later Save repeats the rolled-back changes) and is
        /// rethrown with the table and row index of the row being handled.
        /// </summary>
        public void Save()
        {
            // The transaction opens before the snapshot. With AutoCommit off it stays open after a
            // successful Save until Commit or Dispose.
            provider.OpenTransaction();
            // Holds the row being handled, so the error message can name it.
            DBRow row = null;
            // The passes drop deleted rows, write the real keys and mark rows unchanged; kept for a rollback.
            List<DBRow[]> rowsBefore = tables.Select(x => x.Rows.ToArray()).ToList();
            // The values arrays are copied because the insert pass writes database ids straight
            // into them. Restoring the copies brings the temporary Guids back.
            var changedBefore = rowsBefore.SelectMany(x => x).Where(x => x.RowState != DataRowState.Unchanged)
                .Select(x => (row: x, state: x.RowState, values: (object[])x.values.Clone())).ToList();

            try
            {
                // удаляем строки        
                for (int t = 0; t < tables.Count; t++)
                {
                    DBTable table = tables[t];

                    for (int r = 0; r < table.Rows.Count; r++)
                    {
                        row = table.Rows[r];
                        // A deleted row whose key is still a Guid never reached the database, so
                        // it gets no DELETE. Every deleted row still leaves the list.
                        if ((row.RowState == DataRowState.Deleted) && !(row[table.PrimaryKey.ColumnIndex] is Guid))
                        {
                            executeCommand(row, SqlCommandType.Delete);
                        }
                    }
                    table.Rows.RemoveAll(x => x.RowState == DataRowState.Deleted);
                }

                // нормализуем порядок для INSERT`a     
                List<DBRowContainer> queue = new List<DBRowContainer>();
                // Maps each Guid to every (row, column) holding it: the key of its own new row and
                // any reference fields in rows of any state.
                Dictionary<Guid, List<DBRowContainer>> dic_it = new Dictionary<Guid, List<DBRowContainer>>();

                for (int t = 0; t < tables.Count; t++)
                {
                    DBTable table = tables[t];

                    for (int r = 0; r < table.Rows.Count; r++)
                    {
                        row = table.Rows[r];
                        DBRowContainer container = new DBRowContainer(row, 0);

                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            // Every column is scanned, the key included. Example: a new customer
                            // with a Guid key gets number 1; a new order with its own Guid key
                            // plus a Guid reference to that customer gets number 2.
                            object id = row[i, DBRowFieldMode.FromColumnModel];

                            if (id is Guid)
                            {
                                container.number++;
                                Guid id_value = (Guid)id;

                                DBRowContainer data_it = new DBRowContainer(row, i);
                                // Only Added rows are counted down. A Modified row holding a new
                                // Guid receives the id here and is written in the update pass.
                                if (row.RowState == DataRowState.Added)
                                {
                                    data_it.mainContainer = container;
                                }

                                if (!dic_it.ContainsKey(id_value))
                                {
                                    List<DBRowContainer> it_list = new List<DBRowContainer>();
                                    it_list.Add(data_it);
                                    dic_it.Add(id_value, it_list);
                                }
                                else
                                {
                                    dic_it[id_value].Add(data_it);
                                }
                            }
                        }

                        if (row.RowState == DataRowState.Added)
                        {
                            queue.Add(container);
                        }
                    }
                }

                // Ascending order puts rows whose only Guid is their own key first.
                queue.Sort(delegate (DBRowContainer x, DBRowContainer y)
                {
                    return x.number.CompareTo(y.number);
                });

                for (int r = 0; r < queue.Count; r++)
                {
                    DBRowContainer container = queue[r];
                    row = container.row;

                    // Number 1 means only the row's own Guid key is left. Insert returns the new
                    // id, which is written into every field holding that Guid, and each Added row
                    // holding it drops by one. Example: customer inserted as 17, the order's
                    // reference becomes 17 and its number goes from 2 to 1.
                    if (container.number == 1)
                    {
                        Guid idValue = (Guid)row[row.Table.PrimaryKey.ColumnIndex, DBRowFieldMode.FromColumnModel];

                        long intIdValue = executeCommand(row, SqlCommandType.Insert);
                        List<DBRowContainer> it_list = dic_it[idValue];

                        for (int i = 0; i < it_list.Count; i++)
                        {
                            DBRowContainer data_it = it_list[i];
                            data_it.row.values[data_it.number] = intIdValue;

                            if (data_it.mainContainer != null)
                            {
                                data_it.mainContainer.number--;
                            }
                        }
                        // Marked Unchanged so the update pass skips it and the re-sort below
                        // filters it out.
                        row.RowState = DataRowState.Unchanged;
                    }
                    else
                    {
                        // Drops rows already inserted, re-sorts by the lowered counts and restarts
                        // the loop at index 0. If no row is left at 1, for example because of a
                        // Guid cycle or a Guid with no row of its own (a new row deleted before
                        // Save), no row can be inserted any more and Save fails.
                        queue = queue.FindAll(x => x.row.RowState == DataRowState.Added);
                        queue.Sort(delegate (DBRowContainer x, DBRowContainer y)
                        {
                            return x.number.CompareTo(y.number);
                        });
                        if (queue[0].number != 1) throw new Exception("Строка ссылается на новую строку, которой нет в наборе");
                        // -1 makes the loop increment restart at index 0 of the re-sorted queue.
                        r = -1;
                    }
                }
                queue.Clear();
                dic_it.Clear();

                // сохраняем
                for (int t = 0; t < tables.Count; t++)
                {
                    DBTable table = tables[t];

                    for (int r = 0; r < table.Rows.Count; r++)
                    {
                        row = table.Rows[r];
                        // Updates run last, so the database ids written by the insert pass go out
                        // with them.
                        if (row.RowState == DataRowState.Modified)
                        {
                            executeCommand(row, SqlCommandType.Update);
                            row.RowState = DataRowState.Unchanged;
                        }
                    }
                }

                // With AutoCommit off, the changes wait for Commit, or are rolled back by Dispose.
                if (AutoCommit)
                {
                    provider.CommitTransaction();
                }
            }
            catch (Exception ex)
            {
                provider.RollbackTransaction();
                // Restores each table's list by position, relying on the table count being the
                // same as in the snapshot.
                for (int t = 0; t < tables.Count; t++) { tables[t].Rows.Clear(); tables[t].Rows.AddRange(rowsBefore[t]); }
                // The saved arrays replace the ones the passes changed, and the states go back, so
                // nothing looks saved.
                changedBefore.ForEach(x => { x.row.RowState = x.state; x.row.values = x.values; });

                if (row != null)
                {
                    // The index is taken after the restore, so it points into the list as it was
                    // before Save.
                    int rowIndex = row.Table.Rows.IndexOf(row);
                    throw new Exception($"{row.Table}[{rowIndex}] - {ex.Message}", ex);
                }
                // Reached when the failure comes before any row is handled.
                throw new Exception(ex.Message, ex);
            }
        }

        public bool AutoCommit { get; set; }

        /// <summary>
        /// Completes a transaction left open by Save or ClearTables while AutoCommit is off.
        /// </summary>
        public void Commit()
        {
            provider.CommitTransaction();
        }

        /// <summary>
        /// The parameter waits in the shared list for the next command built from it. A
        /// name/value-pair search clears the list first, so it drops parameters added before it.
        /// </summary>
        public void AddSQLParameter(string parameterName, object value)
        {
            parameters.Add(new DBParameter(parameterName, value));
        }

        /// <summary>
        /// Adds a row, for example one read from the database, to its table's Rows. Nothing happens
        /// if this exact instance is already there. With CheckUnique, nothing happens either if
        /// another row has an equal key.
        /// </summary>
        public void AddRows(DBRow row, bool CheckUnique = true)
        {
            DBTable table = row.Table;

            if (!table.Rows.Contains(row))
            {
                if (CheckUnique)
                {
                    int columnIDIndex = table.PrimaryKey.ColumnIndex;
                    object rowID = row[columnIDIndex, DBRowFieldMode.FromColumnModel];

                    // Keys are matched with object.Equals, so a boxed 5L and a boxed 5 do not
                    // count as duplicates.
                    if (table.Rows.Exists(x => x[columnIDIndex, DBRowFieldMode.FromColumnModel].Equals(rowID)))
                    {
                        return;
                    }
                }
                // Only a Detached row becomes Added; a row in any other state keeps it.
                if (row.RowState == DataRowState.Detached)
                {
                    row.RowState = DataRowState.Added;
                }
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Each row is checked for a duplicate key.
        /// </summary>
        public void AddRows(DBRowCollection rows)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                AddRows(rows[i]);
            }
        }

        /// <summary>
        /// Takes the row out of the set without marking it Deleted, so Save sends no DELETE for it.
        /// If this instance is not in the list, every row with an equal key is removed.
        /// </summary>
        public void RemoveRows(DBRow row)
        {
            DBTable table = row.Table;

            int index = table.Rows.IndexOf(row);
            if (index == -1)
            {
                int columnIDIndex = table.PrimaryKey.ColumnIndex;
                object rowID = row[columnIDIndex, DBRowFieldMode.FromColumnModel];

                table.Rows.RemoveAll(x => x[columnIDIndex, DBRowFieldMode.FromColumnModel].Equals(rowID));
            }
            else
            {
                table.Rows.RemoveAt(index);
            }
        }

        public void RemoveRows(DBRowCollection rows)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                RemoveRows(rows[i]);
            }
        }

        /// <summary>
        /// OnlyUnchangedRows keeps the pending changes for Save. Without it every row is dropped,
        /// changes included.
        /// </summary>
        public void Clear(bool OnlyUnchangedRows = false)
        {
            if (OnlyUnchangedRows)
            {
                for (int i = 0; i < tables.Count; i++)
                {
                    tables[i].Rows.ClearUnchangedRows();
                }
                return;
            }
            for (int i = 0; i < tables.Count; i++)
            {
                tables[i].Rows.Clear();
            }
        }

        /// <summary>
        /// The table names go straight into the SQL text, and every table is cleared in one
        /// transaction, committed here unless AutoCommit is off (as in Save).
        /// </summary>
        public void ClearTables(params string[] tables)
        {
            // Only the database tables are emptied; rows held in the set are not touched.
            provider.OpenTransaction();

            foreach (var tableName in tables)
            {
                DbCommand cmd = provider.CreateCommand("DELETE FROM " + tableName, null);
                provider.ExecuteCommand(cmd, SqlCommandType.Other);
            }

            if (AutoCommit)
                provider.CommitTransaction();
        }

        /// <summary>
        /// The key is written through the indexer with FromColumnModel, and PrepareValue leaves key
        /// values unconverted, so the Guid is stored as is. With AddToSet false the row stays
        /// Detached until AddRows adds it as Added.
        /// </summary>
        public DBRow NewRow(string tableName, bool AddToSet = true)
        {
            DBTable table = tables[tableName];
            if (table == null)
            {
                throw new TableNotExistsException(tableName);
            }

            DBRow row = new DBRow(table);
            // The row is still Detached here, so this write does not mark it Modified.
            row[table.PrimaryKey.ColumnIndex, DBRowFieldMode.FromColumnModel] = Guid.NewGuid();

            if (AddToSet)
            {
                table.Rows.Add(row);
                row.RowState = DataRowState.Added;
            }

            return row;
        }

        /// <summary>
        /// Pairs alternate column name and value, for example ("Name", "x", "Qty", "3"). Each value
        /// is converted to its column's type by the data handler, then written with FromColumnModel
        /// rules.
        /// </summary>
        public DBRow NewRow(string tableName, params object[] nameValuePair)
        {
            DBRow result = NewRow(tableName, true);
            for (int i = 0; i < nameValuePair.Length;)
            {
                string columnName = (string)nameValuePair[i++];
                result[columnName, DBRowFieldMode.FromColumnModel] = dataHandler.dataConvert(nameValuePair[i++], result.Table.Columns[columnName].DataType);
            }
            return result;
        }

        /// <summary>
        /// Searches with GetRow's default Complex mode, set first and then database. DBNull means
        /// no row matched.
        /// </summary>
        public object GetValue(string tableName, string columnName, params object[] nameValuePair)
        {
            DBRow row = GetRow(tableName, nameValuePair);
            if (row == null)
            {
                return DBNull.Value;
            }
            return row[columnName, DBRowFieldMode.FromColumnModel];
        }


        /// <summary>
        /// SqlQuery is appended as is after SELECT "T".* FROM "T", with the provider's quote
        /// characters. A null SqlQuery adds only a trailing space. The filter is handed to the
        /// reader, and the shared parameters are cleared right after the reader is built.
        /// </summary>
        public IEnumerable<DBRow> Select(string tableName, System.Predicate<DBRow> Filter = null, string SqlQuery = null)
        {
            DBTable table = tables[tableName];
            if (table == null)
            {
                throw new TableNotExistsException(tableName);
            }

            string str = "SELECT " + provider.QuotePrefix + table.TableName + provider.QuoteSuffix + ".* FROM " +
                         provider.QuotePrefix + table.TableName + provider.QuoteSuffix + ' ' + SqlQuery;

            DBSetReader result = new DBSetReader(this, table, str, parameters, Filter);

            parameters.Clear();
            return result;
        }

        public IEnumerable<DBRow> Select(string tableName, params object[] nameValuePair)
        {
            // Any Guid value makes prepareSqlQuery return null, because a temporary key cannot be
            // in the database. The whole table is then read and the pairs are matched in memory
            // with filterPair.
            string sqlQuery = prepareSqlQuery(nameValuePair);
            if (sqlQuery != null)
            {
                return Select(tableName, null, sqlQuery);
            }
            else
            {
                return Select(tableName, delegate (DBRow x) { return filterPair(ref x, ref nameValuePair); });
            }
        }


        /// <summary>
        /// Получить строки
        /// </summary>
        public DBRowCollection GetRows(string tableName, Predicate<DBRow> Filter = null, string SqlQuery = null, DBSelectMode SelectMode = DBSelectMode.OnlyDataBase)
        {
            // With a predicate, StrictSelect and SkipUndeleted search as Complex.
            if (SelectMode == DBSelectMode.StrictSelect || SelectMode == DBSelectMode.SkipUndeleted) SelectMode = DBSelectMode.Complex;
            // StrictSelect and SkipUndeleted arrive here already turned into Complex.
            switch (SelectMode)
            {
                case DBSelectMode.Complex:
                    {
                        DBTable table = tables[tableName];
                        if (table == null)
                        {
                            throw new TableNotExistsException(tableName);
                        }

                        if (Filter != null)
                        {
                            // Complex returns the set's matches when there are any. Only then does
                            // it fall back to the database, and only when SqlQuery is given.
                            DBRowCollection result = table.Rows.FindAll(Filter);
                            if (result.Count > 0)
                            {
                                return result;
                            }
                        }

                        if (SqlQuery != null)
                        {
                            return new DBRowCollection(this, Select(tableName, Filter, SqlQuery));
                        }
                        else
                        {
                            // Without SqlQuery the fallback is a new collection over all rows of
                            // the set.
                            return new DBRowCollection(this, table.Rows);
                        }
                    }
                case DBSelectMode.OnlySet:
                    {
                        DBTable table = tables[tableName];
                        if (table == null)
                        {
                            throw new TableNotExistsException(tableName);
                        }
                        if (Filter != null)
                        {
                            return table.Rows.FindAll(Filter);
                        }
                        else
                        {
                            return new DBRowCollection(this, table.Rows);
                        }
                    }
                case DBSelectMode.OnlyDataBase:
                    {
                        // Database only; the filter runs inside the reader.
                        return new DBRowCollection(this, Select(tableName, Filter, SqlQuery));
                    }
            }
            // Reached only for a mode value that no case handles.
            return new DBRowCollection(this);
        }

        public DBRowCollection GetRows(string tableName, DBSelectMode selectMode, params object[] nameValuePair)
        {
            // The pair values are first normalised to the column types, in place. A "7" searched
            // in an int column becomes 7 before both the in-memory and the SQL comparison.
            prepareNameValuePair(ref nameValuePair, ref tableName);

            switch (selectMode)
            {
                case DBSelectMode.Complex:
                    // Complex searches the set first; the database is tried only when the set has
                    // no match.
                    DBRowCollection result = GetRows(tableName, delegate (DBRow x)
                    {
                        return filterPair(ref x, ref nameValuePair);
                    }, null, DBSelectMode.OnlySet);

                    if (result.Count > 0)
                    {
                        return result;
                    }

                    string sqlQuery = prepareSqlQuery(nameValuePair);
                    if (sqlQuery != null)
                    {
                        // A Guid value leaves sqlQuery null, and Complex then ends with an empty
                        // collection.
                        return GetRows(tableName, null, sqlQuery, DBSelectMode.OnlyDataBase);
                    }
                    break;
                case DBSelectMode.OnlySet:
                    return GetRows(tableName, delegate (DBRow x)
                    {
                        return filterPair(ref x, ref nameValuePair);
                    }, null, DBSelectMode.OnlySet);
                case DBSelectMode.OnlyDataBase:
                    // Goes through Select with pairs, so a Guid value here reads the whole table
                    // and filters it in memory.
                    return new DBRowCollection(this, Select(tableName, nameValuePair));
                case DBSelectMode.StrictSelect:
                case DBSelectMode.SkipUndeleted:
                    {
                        // Deleted rows of the set never match here. StrictSelect compares with
                        // filterPairStrict and with case-sensitive SQL. SkipUndeleted uses the
                        // handler's equality and case-insensitive text in SQL.
                        bool strict = selectMode == DBSelectMode.StrictSelect;
                        DBRowCollection inSet = GetRows(tableName, delegate (DBRow x)
                        {
                            return x.RowState != DataRowState.Deleted && (strict ? filterPairStrict(x, nameValuePair) : filterPair(ref x, ref nameValuePair));
                        }, null, DBSelectMode.OnlySet);
                        if (inSet.Count > 0)
                        {
                            return inSet;
                        }
                        string query = prepareSqlQuery(nameValuePair, strict);
                        if (query == null)
                        {
                            return inSet;
                        }
                        // The table exists here, because prepareNameValuePair already checked the
                        // name.
                        DBTable table = tables[tableName];
                        int key = table.PrimaryKey.ColumnIndex;
                        // SkipUndeleted drops database rows whose key matches a row the set holds
                        // as Deleted. StrictSelect keeps them.
                        return new DBRowCollection(this, Select(tableName, null, query)).FindAll(row =>
                            strict || !table.Rows.Exists(x => x.RowState == DataRowState.Deleted && Equals(x[key, DBRowFieldMode.FromColumnModel], row[key, DBRowFieldMode.FromColumnModel])));
                    }
            }
            return new DBRowCollection(this);
        }

        /// <summary>
        /// The default mode is OnlyDataBase, while GetRow's pair overload defaults to Complex.
        /// </summary>
        public DBRowCollection GetRows(string tableName, params object[] nameValuePair)
        {
            return GetRows(tableName, DBSelectMode.OnlyDataBase, nameValuePair);
        }

        public DBRow GetRow(string tableName, Predicate<DBRow> Filter = null, string SqlQuery = null, DBSelectMode SelectMode = DBSelectMode.Complex)
        {
            // With a predicate, StrictSelect and SkipUndeleted search as Complex.
            if (SelectMode == DBSelectMode.StrictSelect || SelectMode == DBSelectMode.SkipUndeleted) SelectMode = DBSelectMode.Complex;
            // StrictSelect and SkipUndeleted arrive here already turned into Complex.
            switch (SelectMode)
            {
                case DBSelectMode.Complex:
                    {
                        DBTable table = tables[tableName];
                        if (table == null)
                        {
                            throw new TableNotExistsException(tableName);
                        }
                        // With a filter, the first matching set row wins. With neither a filter
                        // nor SqlQuery, the set's first row wins. Otherwise the first database row
                        // is returned.
                        if (Filter != null)
                        {
                            for (int i = 0; i < table.Rows.Count; i++)
                            {
                                DBRow row = table.Rows[i];
                                if (Filter(row))
                                {
                                    return row;
                                }
                            }
                        }
                        else if (SqlQuery == null && table.Rows.Count > 0)
                        {
                            return table.Rows[0];
                        }

                        // Returning inside the foreach stops reading after the first row. An empty
                        // result falls through to null.
                        foreach (DBRow row in Select(tableName, Filter, SqlQuery))
                        {
                            return row;
                        }
                        break;
                    }
                case DBSelectMode.OnlySet:
                    {
                        DBTable table = tables[tableName];
                        if (table == null)
                        {
                            throw new TableNotExistsException(tableName);
                        }

                        if (Filter != null)
                        {
                            for (int i = 0; i < table.Rows.Count; i++)
                            {
                                DBRow row = table.Rows[i];
                                if (Filter(row))
                                {
                                    return row;
                                }
                            }
                        }
                        else if (table.Rows.Count > 0)
                        {
                            return table.Rows[0];
                        }
                        break;
                    }
                // The filter and the query both go to the reader, and only the first row read is
                // taken.
                case DBSelectMode.OnlyDataBase:
                    {
                        foreach (DBRow row in Select(tableName, Filter, SqlQuery))
                        {
                            return row;
                        }
                        break;
                    }
            }
            return null;
        }

        public DBRow GetRow(string tableName, DBSelectMode selectMode, params object[] nameValuePair)
        {
            prepareNameValuePair(ref nameValuePair, ref tableName);

            switch (selectMode)
            {
                // Complex and OnlySet skip the set's deleted rows. A Guid value stops Complex
                // before any database query.
                case DBSelectMode.Complex:
                    DBRow result = GetRow(tableName, delegate (DBRow x)
                    {
                        return ((x.RowState != DataRowState.Deleted) && filterPair(ref x, ref nameValuePair));
                    }, null, DBSelectMode.OnlySet);

                    if (result != null)
                    {
                        return result;
                    }

                    string sqlQuery = prepareSqlQuery(nameValuePair);
                    if (sqlQuery != null)
                    {
                        return GetRow(tableName, null, sqlQuery, DBSelectMode.OnlyDataBase);
                    }
                    return null;
                case DBSelectMode.OnlySet:
                    return GetRow(tableName, delegate (DBRow x)
                    {
                        return ((x.RowState != DataRowState.Deleted) && filterPair(ref x, ref nameValuePair));
                    }, null, DBSelectMode.OnlySet);
                case DBSelectMode.OnlyDataBase:
                    // With a Guid value there is no query, and the result is null. GetRows in
                    // OnlyDataBase instead reads the whole table.
                    string str = prepareSqlQuery(nameValuePair);
                    if (str != null)
                    {
                        return GetRow(tableName, null, str, DBSelectMode.OnlyDataBase);
                    }
                    break;
                case DBSelectMode.StrictSelect:
                case DBSelectMode.SkipUndeleted:
                    return getRowStrictOrSkipDeleted(tableName, selectMode, nameValuePair);
            }
            return null;
        }

        /// <summary>
        /// The default is Complex: set first, then database.
        /// </summary>
        public DBRow GetRow(string tableName, params object[] nameValuePair)
        {
            return GetRow(tableName, DBSelectMode.Complex, nameValuePair);
        }


        // выборка только одной строки и добавление адреса её ячейки в набор
        public DBRow GetRowOrNew(string tableName, Predicate<DBRow> Filter = null, string SqlQuery = null, DBSelectMode SelectMode = DBSelectMode.Complex)
        {
            // A found row is added through AddRows; a row that is already in the set is left as it
            // is. The key check against other rows is made only for OnlyDataBase, whose row came
            // straight from the database. When nothing is found, a new row with default values is
            // added.
            DBRow row = GetRow(tableName, Filter, SqlQuery, SelectMode);

            if (row != null)
            {
                AddRows(row, (SelectMode == DBSelectMode.OnlyDataBase));
                return row;
            }
            return NewRow(tableName, true);
        }

        // выборка только одной строки и добавление адреса её ячейки в набор
        public DBRow GetRowOrNew(string tableName, DBSelectMode selectMode, params object[] nameValuePair)
        {
            // prepareNameValuePair has already normalised this same params array in place. The new
            // row therefore receives values converted to the column types before NewRow converts
            // them again.
            DBRow row = GetRow(tableName, selectMode, nameValuePair);

            if (row != null)
            {
                AddRows(row, (selectMode == DBSelectMode.OnlyDataBase));
                return row;
            }

            row = NewRow(tableName, nameValuePair);
            return row;
        }

        // выборка только одной строки и добавление адреса её ячейки в набор
        public DBRow GetRowOrNew(string tableName, params object[] nameValuePair)
        {
            return GetRowOrNew(tableName, DBSelectMode.Complex, nameValuePair);
        }


        /// <summary>
        /// In Complex and OnlyDataBase modes this may run a database query.
        /// </summary>
        public bool RowExists(string tableName, Predicate<DBRow> Filter = null, string SqlQuery = null, DBSelectMode SelectMode = DBSelectMode.Complex)
        {
            return (GetRow(tableName, Filter, SqlQuery, SelectMode) != null);
        }

        public bool RowExists(string tableName, DBSelectMode selectMode, params object[] nameValuePair)
        {
            return (GetRow(tableName, selectMode, nameValuePair) != null);
        }

        public bool RowExists(string tableName, params object[] nameValuePair)
        {
            return RowExists(tableName, DBSelectMode.Complex, nameValuePair);
        }

        /// <summary>
        /// The reader builds its own DBTable from the command's result, and every row is read into
        /// it at once. The shared parameters are used but not cleared.
        /// </summary>
        public DBTable GetView(string commandText, Predicate<DBRow> Filter = null)
        {
            DBSetReader reader = new DBSetReader(this, commandText, parameters, Filter);
            DBTable resultTable = reader.Table;
            resultTable.Rows.AddRange(reader);

            return resultTable;
        }
        /// <summary>
        /// Returns the reader without reading; rows are produced only when enumerated. The shared
        /// parameters are not cleared.
        /// </summary>
        public IEnumerable<DBRow> SelectView(string commandText, Predicate<DBRow> Filter = null)
        {
            return new DBSetReader(this, commandText, parameters, Filter);
        }

        /// <summary>
        /// Needs the provider to build Firebird commands, because of the cast. The DataTable's
        /// columns come from the adapter, and the shared parameters are cleared once the command
        /// exists.
        /// </summary>
        [Obsolete("новый метод - GetView")]
        public DataView GetDataView(string sqlQuery)
        {
            DataTable table = new DataTable();

            FirebirdSql.Data.FirebirdClient.FbCommand cmd =
                (FirebirdSql.Data.FirebirdClient.FbCommand)this.Provider.CreateCommand(sqlQuery, this.parameters);
            parameters.Clear();

            FirebirdSql.Data.FirebirdClient.FbDataAdapter adapter = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            adapter.SelectCommand = cmd;
            adapter.Fill(table);

            adapter.Dispose();
            cmd.Dispose();

            return table.DefaultView;
        }

        public DBSetExtension.Provider.ProviderBase Provider
        {
            get { return provider; }
            private set { provider = value; }
        }

        /// <summary>
        /// Swapping the handler changes conversion and comparison for every row of the set at once,
        /// because rows reach it through their table's set.
        /// </summary>
        public DBSetDataHandler DataHandler
        {
            get
            {
                return dataHandler;
            }
            set
            {
                dataHandler = value;
            }
        }

        public DBTableCollection Tables
        {
            get
            {
                return tables;
            }
            private set
            {
                tables = value;
            }
        }

        public DBTable this[string tableName]
        {
            get
            {
                return tables[tableName];
            }
        }


        private string prepareSqlQuery(object[] nameValuePair, bool strict = false)
        {
            parameters.Clear();

            // A single Guid value, even a temporary key, cancels the SQL form; callers fall back
            // to the set or to in-memory filtering.
            for (int i = 1; i < nameValuePair.Length; i += 2)
            {
                if (nameValuePair[i] is Guid)
                    return null;
            }

            // No pairs: every row of the table.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < nameValuePair.Length; i += 2)
            {
                // Text is compared without case through Lower(), except in StrictSelect; other
                // values as they are (Lower() would turn a number or a date into text that differs
                // from the parameter's), and an empty value matches NULL, as it does in the set.
                object value = nameValuePair[i + 1];
                string format = value == null || value is DBNull ? "{0}{1}{2} IS NULL"
                    : strict || !(value is string) ? "{0}{1}{2}=@p{3}" : "Lower({0}{1}{2})=Lower(@p{3})";
                sb.Append(i == 0 ? "WHERE " : " AND ");
                sb.Append(String.Format(format, provider.QuotePrefix, nameValuePair[i], provider.QuoteSuffix, i));
                if (!(value == null || value is DBNull)) AddSQLParameter("@p" + i, value);
            }
            return sb.ToString();
        }


        /// <summary>
        /// The ref parameters are never reassigned. Each pair goes through the handler's
        /// dataEquals, and every pair must match, so an empty pair list matches every row.
        /// </summary>
        private bool filterPair(ref DBRow row, ref object[] nameValuePair)
        {
            int length = nameValuePair.Length;
            for (int i = 0; i < length; i += 2)
            {
                if (!dataHandler.dataEquals(row[(string)nameValuePair[i], DBRowFieldMode.FromColumnModel], nameValuePair[i + 1]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// StrictSelect's match: equal values of the same type, or the same text with case and
        /// spaces.
        /// </summary>
        private static bool filterPairStrict(DBRow row, object[] nameValuePair)
        {
            // Example: a stored 5L and a searched int 5 differ in type, so they are compared as
            // the text "5", and they match. "Abc" against "abc" does not match.
            for (int i = 0; i < nameValuePair.Length; i += 2)
            {
                object value1 = row[(string)nameValuePair[i], DBRowFieldMode.FromColumnModel];
                // A null search value is compared as DBNull.
                object value2 = nameValuePair[i + 1] ?? DBNull.Value;
                if (value1.GetType() == value2.GetType() ? !Equals(value1, value2) : !String.Equals(value1.ToString(), value2.ToString(), StringComparison.Ordinal))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The first row of the set matching the pairs (deleted rows not counted), then the first
        /// database row; used by StrictSelect and SkipUndeleted.
        /// </summary>
        private DBRow getRowStrictOrSkipDeleted(string tableName, DBSelectMode selectMode, object[] nameValuePair)
        {
            bool strict = selectMode == DBSelectMode.StrictSelect;
            // The table exists here, because GetRow already ran prepareNameValuePair.
            DBTable table = tables[tableName];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DBRow row = table.Rows[i];
                if (row.RowState != DataRowState.Deleted && (strict ? filterPairStrict(row, nameValuePair) : filterPair(ref row, ref nameValuePair)))
                {
                    return row;
                }
            }
            string sqlQuery = prepareSqlQuery(nameValuePair, strict);
            if (sqlQuery == null)
            {
                return null;
            }
            int key = table.PrimaryKey.ColumnIndex;
            foreach (DBRow row in Select(tableName, null, sqlQuery))
            {
                // SkipUndeleted: a row the set holds as deleted stays deleted.
                if (!strict && table.Rows.Exists(x => x.RowState == DataRowState.Deleted && Equals(x[key, DBRowFieldMode.FromColumnModel], row[key, DBRowFieldMode.FromColumnModel])))
                {
                    continue;
                }
                return row;
            }
            return null;
        }

        private void prepareNameValuePair(ref object[] nameValuePair, ref string tableName)
        {
            // The names must be columns of the table. The values are replaced in the caller's
            // array, so every later use of the pairs sees the normalised values. Key values are
            // not converted, so a Guid stays a Guid and switches callers to in-memory search.
            // Example: "" for a nullable column becomes DBNull and turns into IS NULL in SQL.
            DBTable table = tables[tableName];
            if (table == null)
            {
                throw new TableNotExistsException(tableName);
            }

            for (int i = 0; i < nameValuePair.Length;)
            {
                DBColumn column = table.Columns[(string)nameValuePair[i++]];
                object value = nameValuePair[i];
                DBRow.PrepareValue(ref value, table, DBRowFieldMode.FromColumnModel, column.ColumnIndex, column);
                nameValuePair[i++] = value;
            }
        }

        private long executeCommand(DBRow row, SqlCommandType commandType)
        {
            DBTable table = row.Table;
            // The provider supplies a prepared command for each table and command type.
            DbCommand cmd = provider.GetPreparedCommand(table.TableName, commandType);

            // Update and Delete identify the row by its primary key, passed as @id.
            if (commandType != SqlCommandType.Insert)
            {
                provider.AddParameter(cmd, "@id", row[table.PrimaryKey.ColumnName, DBRowFieldMode.FromColumnModel]);
            }

            if (commandType != SqlCommandType.Delete)
            {
                int v = 0;
                // Insert and Update bind the non-key columns as @p0, @p1 and so on, in column
                // order. With the key at index 0 of 3 columns, columns 1 and 2 become @p0 and @p1,
                // so the provider's prepared SQL must use the same numbering.
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    DBColumn column = table.Columns[i];
                    // A reference comparison with the table's PrimaryKey instance.
                    if (column != table.PrimaryKey)
                    {
                        provider.AddParameter(cmd, "@p" + (v++), row[column.ColumnIndex, DBRowFieldMode.FromColumnModel]);
                    }
                }
            }

            // For an Insert, Save uses this result as the new row's database id.
            long result = provider.ExecuteCommand(cmd, commandType);
            // The command is prepared once and handed out again, so its parameters are cleared for
            // the next row.
            cmd.Parameters.Clear();

            return result;
        }

        /// <summary>
        /// Raised by every lookup that names a table the set does not have.
        /// </summary>
        class TableNotExistsException : Exception
        {
            public TableNotExistsException(string tableName) : base($"\"{tableName}\": такой таблицы не существует"){ }
        }
    }
    #endregion
}
