/*
 * Loads database tables into ADO.NET DataViews and writes edits made through those views back,
 * while a subclass supplies the connection, command, adapter and command builder through abstract
 * factory methods. The getters, directly or through GetTableData and GetSqlData, open a fresh
 * connection, fill a new DataSet with one SELECT, name the result table and return its
 * DefaultView. Save takes rows from those views, ends pending edits, derives delete, update and
 * insert commands from SELECT * on the table name set at load time, lets the subclass adjust the
 * insert command, and pushes the changes through the adapter. BeginTransaction stores a
 * transaction that only ExecuteSQL, ExecuteScalar and Execute join until CommitTransaction or
 * RollbackTransaction clears it; getters and Save use their own connections. The string-pair
 * GetTableData and GetCountOfTableRows overloads check column names against the table schema
 * before building a parameterized WHERE.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Linq;
using System.Resources;

namespace ObmeVio.DBModel.Repository {
    /// <summary>
    /// Shared loading and saving logic that never names a provider type; a subclass picks the
    /// database by implementing the five factory methods below, and the transaction members,
    /// getters, Save and the Execute methods all create their connections and commands through
    /// those methods.
    /// </summary>
    public abstract class DataRepository : DBRepository {
        /// <summary>
        /// Transaction opened by BeginTransaction, or null when none is active. While it is set,
        /// ExecuteSQL, ExecuteScalar and Execute reuse its open connection and enlist their
        /// commands in it; the getters, Save and the row counts never read it, so their work runs
        /// on separate connections outside the transaction.
        /// </summary>
        protected DbTransaction Transaction;

        /// <summary>
        /// Provider-specific builder that Save attaches to its adapter only long enough to derive
        /// the delete, update and insert commands, then detaches and disposes.
        /// </summary>
        protected abstract DbCommandBuilder CreateCommandBuilder();
        /// <summary>
        /// Hook that Save calls with the cloned insert command and the table name after cloning and
        /// before the command is assigned to the adapter, so a subclass can change its text or
        /// parameters for that table; nothing here limits what it changes.
        /// </summary>
        protected abstract void CorrectInsertCommand(DbCommand insertCommand, string tableName);
        /// <summary>
        /// Must return a new command with no connection or text; callers fill both in, and
        /// CloneCommand uses it so that copies come from the same provider as the originals.
        /// </summary>
        protected abstract DbCommand CreateCommand();
        /// <summary>
        /// Must return a new adapter with no commands set; callers assign SelectCommand, and Save
        /// also assigns the three write commands.
        /// </summary>
        protected abstract DbDataAdapter CreateAdapter();
        /// <summary>
        /// Returns a new connection; getters hand it unopened to an adapter inside a using block,
        /// while BeginTransaction opens one and keeps it until commit or rollback.
        /// </summary>
        public abstract DbConnection CreateConnection();

        /// <summary>
        /// Forwards dbInfo to the base constructor unchanged; Transaction is the only state this
        /// class adds, and it starts as null.
        /// </summary>
        public DataRepository(DataDBInfo dbInfo)
            : base(dbInfo) {
        }

        /// <summary>
        /// Opens a dedicated connection and starts a transaction on it; the connection stays open
        /// after this method returns, because the Execute methods run on it and only
        /// CommitTransaction or RollbackTransaction close it. A second call replaces the stored
        /// transaction with a new one on another connection.
        /// </summary>
        public override void BeginTransaction() {

            DbConnection connection = CreateConnection();
            connection.Open();
            // After this line the connection is reachable only as Transaction.Connection, which is
            // how the Execute methods and the commit and rollback paths find it.
            Transaction = connection.BeginTransaction();
        }

        /// <summary>
        /// Requires a transaction started by BeginTransaction; with Transaction null the first line
        /// throws NullReferenceException before anything is committed.
        /// </summary>
        public override void CommitTransaction() {
            // The connection is read before Commit because a completed transaction object no
            // longer refers to its connection, so reading it afterwards gives null and the Close
            // below could not be reached.
            DbConnection connection = Transaction.Connection;
            Transaction.Commit();
            // Clearing the field sends later ExecuteSQL, ExecuteScalar and Execute calls back to
            // opening a connection of their own per call.
            Transaction = null;
            connection.Close();
        }

        /// <summary>
        /// Discards everything the Execute methods did since BeginTransaction; the same null
        /// precondition and the same capture-before-complete order as CommitTransaction apply.
        /// </summary>
        public override void RollbackTransaction() {
            DbConnection connection = Transaction.Connection;
            Transaction.Rollback();
            Transaction = null;
            connection.Close();
        }

        /// <summary>
        /// Loads every MKD row with no filter. It shows the pattern most getters below repeat:
        /// fresh connection, one SELECT, Fill into a new DataSet, rename the first table, return
        /// its DefaultView.
        /// </summary>
        public override IBindingList GetAllMKD() {
            DataSet dataSet = new DataSet();
            // Fill opens the closed connection itself and closes it again when done, so no Open
            // call appears; the using block then disposes it. The returned view keeps working
            // afterwards because its rows are held in memory by the DataSet.
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKD";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                // Fill puts the result into the DataSet's first table, named Table by default,
                // which is why the next line reads Tables[0]; a query that returns no rows still
                // creates that table with its columns.
                adapter.Fill(dataSet);

                // The name is more than a label: Save builds SELECT * FROM from this TableName, so
                // it decides which database table receives edits made through the returned view.
                dataSet.Tables[0].TableName = "MKD";
            }

            // DefaultView is a DataView, which implements IBindingList; Save(IBindingList) and
            // CreateView cast the list back to DataView, so callers pass these views on unchanged.
            return dataSet.Tables[0].DefaultView;
        }

        #region Save
        /// <summary>
        /// Writes pending changes for the table that owns the first DataRowView or DataRow in rows;
        /// items of any other type are skipped, and if none qualifies nothing is sent. Update
        /// covers the whole DataTable, so changes in its rows that were not passed in are saved
        /// too, while rows of a second table only get their edits ended.
        /// </summary>
        public override void Save(params object[] rows) {
            // Disposed when the save ends; the adapter and the command builder open and close it
            // as they need it, so it is never opened explicitly here.
            using (DbConnection connection = CreateConnection()) {
                DataTable table = null;
                //Подтверждаем все изменения в DataSource
                foreach (object row in rows) {
                    // The table is fixed by the first row that is a DataRowView or DataRow and
                    // later rows never change it; rows of {"x", view1Row, table2Row} pick
                    // view1Row's table.
                    if (table == null)
                        if (row is DataRowView)
                            table = ((DataRowView)row).DataView.Table;
                        else if (row is DataRow)
                            table = ((DataRow)row).Table;
                    // EndEdit moves a pending edit into the row's current values so the row
                    // becomes Modified; without it, a value still being edited in a bound control
                    // would not count as a change. For a DataRowView it is only called while
                    // IsEdit is set.
                    if (row is DataRowView) {
                        if (((DataRowView)row).IsEdit)
                            ((DataRowView)row).EndEdit();
                    } else if (row is DataRow)
                        ((DataRow)row).EndEdit();
                }

                // Reached only when some row supplied a table; an empty rows array, or one holding
                // only other types, leaves table null and the method ends after disposing the
                // connection.
                if (table != null) {
                    //Загружаем табличку
                    DbCommand selectCommand = CreateCommand();
                    DbCommand insertCommand = null;
                    DbCommand updateCommand = null;
                    DbCommand deleteCommand = null;

                    // The SELECT uses the DataTable's name, so the table must carry the name of a
                    // real database table, as the getters arrange; the builder reads this
                    // command's schema, including key columns, to shape the write commands.
                    selectCommand.CommandText = string.Format("SELECT * FROM {0}", table.TableName);
                    selectCommand.Connection = connection;
                    DbDataAdapter adapter = CreateAdapter();
                    adapter.SelectCommand = selectCommand;

                    //Обходим инструментом параметры...
                    using (DbCommandBuilder builder = CreateCommandBuilder()) {
                        // Attaching the adapter gives the builder the select to read its schema
                        // from. Passing true makes parameter names come from column names. The
                        // selected table needs a primary key or unique column, otherwise the
                        // update and delete commands cannot be generated and an exception is
                        // thrown here.
                        builder.DataAdapter = adapter;
                        // Each generated command is copied through CloneCommand so the adapter
                        // holds command objects made by CreateCommand, independent of the builder
                        // that is disposed when this block ends.
                        deleteCommand = (DbCommand)CloneCommand(builder.GetDeleteCommand(true));
                        updateCommand = (DbCommand)CloneCommand(builder.GetUpdateCommand(true));
                        insertCommand = (DbCommand)CloneCommand(builder.GetInsertCommand(true));
                        // Detaching the builder before disposal unhooks it from the adapter, so
                        // the later Update runs only the cloned commands assigned below.
                        builder.DataAdapter = null;
                    }

                    //Исправляем параметры вставки
                    CorrectInsertCommand(insertCommand, table.TableName);

                    // All three write commands are set explicitly; during Update the adapter picks
                    // one per row by RowState: Deleted rows use DeleteCommand, Modified rows
                    // UpdateCommand, Added rows InsertCommand, Unchanged rows none.
                    adapter.DeleteCommand = deleteCommand;
                    adapter.UpdateCommand = updateCommand;
                    adapter.InsertCommand = insertCommand;
                    // The same select command already set above; Update does not run it. Update
                    // then opens the connection if needed, runs one command per changed row and,
                    // by default, accepts each row's changes after success; a write that affects
                    // no rows raises DBConcurrencyException, since the builder's WHERE compares
                    // the row's original values.
                    adapter.SelectCommand = selectCommand;

                    //Сохраняем
                    adapter.Update(table);
                    System.Console.WriteLine();
                }
            }

        }

        /// <summary>
        /// Copies a command into a new one from CreateCommand: text, connection, command type and,
        /// per parameter, type, direction, name, size, source mapping and value. Properties not
        /// listed keep the defaults of a new command or parameter. Save depends on the copied
        /// SourceColumn and SourceVersion so the adapter fills each parameter from the right column
        /// and row version.
        /// </summary>
        protected DbCommand CloneCommand(DbCommand command) {
            DbCommand result = CreateCommand();
            result.CommandText = command.CommandText;
            result.Connection = command.Connection;
            result.CommandType = command.CommandType;
            // Each parameter is rebuilt with result.CreateParameter, so the clone gets new
            // parameter objects of its own provider type and the source command's collection is
            // left as it was.
            foreach (DbParameter sourceParameter in command.Parameters) {
                DbParameter parameter = result.CreateParameter();
                parameter.DbType = sourceParameter.DbType;
                parameter.Direction = sourceParameter.Direction;
                parameter.ParameterName = sourceParameter.ParameterName;
                parameter.Size = sourceParameter.Size;
                parameter.SourceColumn = sourceParameter.SourceColumn;
                // SourceColumnNullMapping marks the extra parameters a builder adds to test
                // whether a nullable column was null; without it the adapter would pass the column
                // value instead of the null flag for those tests.
                parameter.SourceColumnNullMapping = sourceParameter.SourceColumnNullMapping;
                // SourceVersion lets one column feed two parameters: Current for the new value
                // being set and Original for the value compared in the WHERE.
                parameter.SourceVersion = sourceParameter.SourceVersion;
                // During Update the adapter overwrites Value from SourceColumn for every mapped
                // parameter, so the copied value only matters for parameters without a source
                // column.
                parameter.Value = sourceParameter.Value;

                result.Parameters.Add(parameter);
            }
            return result;
        }

        /// <summary>
        /// Accepts a list produced by a getter or CreateView. The list must be a DataView: any
        /// other IBindingList becomes null at this cast and the loop then throws
        /// NullReferenceException.
        /// </summary>
        public override void Save(IBindingList rows) {
            DataView view = rows as DataView;
            // Edits made through a DataRowView are held by the view until EndEdit, so they are
            // ended here before the rows are handed on; otherwise an edit in progress would not
            // reach the row.
            foreach (DataRowView row in view.Cast<DataRowView>()) {
                if (row.IsEdit)
                    row.EndEdit();
            }

            // Passes every row of the underlying table, including rows hidden by the view's filter
            // and rows marked deleted, so the other overload resolves the table from the first row
            // and saves all pending changes. An empty table gives an empty array and nothing is
            // saved.
            Save(view.Table.Rows.Cast<object>().ToArray());
        }

        #endregion

        #region GetMethods
        #region Market

        /// <summary>
        /// Returns the MKD rows whose HOME_ID equals homeID; the column is qualified with the table
        /// name in the WHERE. An unknown id gives an empty view that still has the table's columns.
        /// </summary>
        public override IBindingList GetMKD(long homeID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKD WHERE MKD.HOME_ID = @HOME_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                // The name must match @HOME_ID in the text. DbType is never set, so the provider
                // infers a 64-bit integer type from the long value.
                parameter.ParameterName = "@HOME_ID";
                // SourceColumn only matters when a command runs inside an adapter's Update; for
                // this select only the name and value are used.
                parameter.SourceColumn = "HOME_ID";
                parameter.Value = homeID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKD";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Unlike GetHome, this list leaves out rows marked in HOME_DEL. A NULL HOME_DEL is kept by
        /// the OR branch, because HOME_DEL = 0 alone is not true for NULL under SQL comparison
        /// rules.
        /// </summary>
        public override IBindingList GetAllHome() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM HOME WHERE HOME_DEL = 0 OR HOME_DEL IS NULL";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "HOME";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDSTATE table; renaming it to MKDSTATE is what lets Save write edits made through
        /// this view back to the same table.
        /// </summary>
        public override IBindingList GetAllMKDState() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDSTATE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDSTATE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Same query and table name as GetAllFirm; each call fills its own DataSet, so edits in
        /// one view are not seen by the other until it is reloaded.
        /// </summary>
        public override IBindingList GetAllContragent() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM FIRM";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "FIRM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full COATINGTYPE table with no ORDER BY, so row order is whatever the database returns.
        /// </summary>
        public override IBindingList GetAllCoatingType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM COATINGTYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "COATINGTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full TYPEWALLS table, loaded and named so Save can write changes back to it.
        /// </summary>
        public override IBindingList GetAllTypeWalls() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM TYPEWALLS";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "TYPEWALLS";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full PROPERTY table; the returned view is detached from the database once the connection
        /// is disposed.
        /// </summary>
        public override IBindingList GetAllProperty() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM PROPERTY";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "PROPERTY";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full FINSOURCE table in a new DataSet per call, so repeated calls do not share rows.
        /// </summary>
        public override IBindingList GetAllFinSource() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM FINSOURCE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "FINSOURCE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full REPAIRTYPE table; an empty table gives an empty view with its columns.
        /// </summary>
        public override IBindingList GetAllRepairType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM REPAIRTYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "REPAIRTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        public override IBindingList GetMKDCommonProperty(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDCOMMONPROPERTY WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDCOMMONPROPERTY";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDENERGOUSAGE rows for one MKD_ID; a value with no match gives an empty view rather
        /// than an error.
        /// </summary>
        public override IBindingList GetMKDEnergoUsage(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDENERGOUSAGE WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDENERGOUSAGE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Filters MKDPEOPLE2 by HOME_ID rather than by MKD_ID like most per-record getters in this
        /// class.
        /// </summary>
        public override IBindingList GetMKDPeaple2(long HOME_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDPEOPLE2 WHERE HOME_ID = @HOME_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@HOME_ID";
                parameter.SourceColumn = "HOME_ID";
                parameter.Value = HOME_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDPEOPLE2";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MDKPEOPLEINFO rows whose MDKPEOPLE2_ID equals peaple_ID; the month and year overload of
        /// GetAllMKDPeapleInfo joins this same column to MKDPEOPLE2.MKDPEOPLE2_ID.
        /// </summary>
        public override IBindingList GetAllMKDPeapleInfoByPeopleID(long peaple_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MDKPEOPLEINFO WHERE MDKPEOPLE2_ID = @MDKPEOPLE2_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MDKPEOPLE2_ID";
                parameter.SourceColumn = "MDKPEOPLE2_ID";
                parameter.Value = peaple_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MDKPEOPLEINFO";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// One HOME row by HOME_ID whatever its HOME_DEL value, so a row left out by GetAllHome can
        /// still be loaded here.
        /// </summary>
        public override IBindingList GetHome(long HOME_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM HOME WHERE HOME_ID = @HOME_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@HOME_ID";
                parameter.SourceColumn = "HOME_ID";
                parameter.Value = HOME_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "HOME";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDHEATING rows for one MKD_ID, named MKDHEATING so Save writes edits back to that
        /// table.
        /// </summary>
        public override IBindingList GetMKDHeating(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDHEATING WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDHEATING";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDHEATINGTYPE table with no filter.
        /// </summary>
        public override IBindingList GetAllMKDHeatingType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDHEATINGTYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDHEATINGTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Every MKDPEOPLE2 row for all HOME_ID values, under the same table name as GetMKDPeaple2,
        /// so either view saves to the same table.
        /// </summary>
        public override IBindingList GetAllMKDPeaple2() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDPEOPLE2";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDPEOPLE2";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Whole MDKPEOPLEINFO table without the joined columns that the month and year overload
        /// adds, so its columns match the table Save writes.
        /// </summary>
        public override IBindingList GetAllMKDPeapleInfo() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MDKPEOPLEINFO";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MDKPEOPLEINFO";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Joins each MDKPEOPLEINFO row of the given month and year to its service, person and
        /// home, adding SERVICE_NAME, MKDPEOPLE2_FIO and a computed FULLADDRESS column. The INNER
        /// JOINs drop info rows whose SERVICE, MKDPEOPLE2 or HOME row is missing.
        /// </summary>
        public override IBindingList GetAllMKDPeapleInfo(int month, int year) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                // month and year are ints written straight into the text as plain numbers, so
                // month 3 becomes MDKPEOPLEINFO_MONTH = 3. FULLADDRESS joins HOME_ADDRESS, a fixed
                // label and MKDPEOPLE2_FLAT with the || operator; under standard SQL a NULL in
                // either column makes the whole address NULL.
                command.CommandText = @"
                            SELECT 
                                MDKPEOPLEINFO.*, 
                                SERVICE.SERVICE_NAME, 
                                MKDPEOPLE2.MKDPEOPLE2_FIO,
                                HOME_ADDRESS || ' кв. ' || MKDPEOPLE2_FLAT AS FULLADDRESS
                            FROM MDKPEOPLEINFO INNER JOIN 
                                SERVICE ON SERVICE.SERVICE_ID = MDKPEOPLEINFO.SERVICE_ID INNER JOIN 
                                MKDPEOPLE2 ON MKDPEOPLE2.MKDPEOPLE2_ID = MDKPEOPLEINFO.MDKPEOPLE2_ID  INNER JOIN 
                                HOME ON HOME.HOME_ID = MKDPEOPLE2.HOME_ID
                            WHERE MDKPEOPLEINFO_MONTH = " + month + " AND MDKPEOPLEINFO_YEAR = " + year;
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                // The rows include joined columns but the table is named MDKPEOPLEINFO, so Save on
                // these rows would build its commands from SELECT * FROM MDKPEOPLEINFO.
                dataSet.Tables[0].TableName = "MDKPEOPLEINFO";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDELECTRICITY rows for one MKD_ID; the parameter is bound by name, and the id is passed
        /// as a long.
        /// </summary>
        public override IBindingList GetMKDElectricity(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDELECTRICITY WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDELECTRICITY";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDELECTRICITYTYPE table with no filter.
        /// </summary>
        public override IBindingList GetAllMKDElectricityType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDELECTRICITYTYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDELECTRICITYTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDHOTWS rows for one MKD_ID, filled into a DataSet owned by this call only.
        /// </summary>
        public override IBindingList GetMKDHotWS(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDHOTWS WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDHOTWS";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDHOTWSTYPE table.
        /// </summary>
        public override IBindingList GetAllMKDHotWSType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDHOTWSTYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDHOTWSTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDCOLDWS rows for one MKD_ID; a zero or negative id is sent as is and usually just
        /// matches nothing.
        /// </summary>
        public override IBindingList GetMKDColdWS(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDCOLDWS WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDCOLDWS";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDCOLDWSTYPE table.
        /// </summary>
        public override IBindingList GetAllMKDColdWSType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDCOLDWSTYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDCOLDWSTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDSEVERAGE rows for one MKD_ID, named after that table for Save.
        /// </summary>
        public override IBindingList GetMKDSeverage(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDSEVERAGE WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDSEVERAGE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDSEVERAGETYPE table.
        /// </summary>
        public override IBindingList GetAllMKDSeverageType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDSEVERAGETYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDSEVERAGETYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDCHUTE rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDChute(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDCHUTE WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDCHUTE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDCHUTETYPE table.
        /// </summary>
        public override IBindingList GetAllMKDChuteType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDCHUTETYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDCHUTETYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDCHUTEPZKTYPE table, separate from the MKDCHUTETYPE list above.
        /// </summary>
        public override IBindingList GetAllMKDChutePZKType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDCHUTEPZKTYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDCHUTEPZKTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDGAS rows for one MKD_ID; the connection is closed again by the adapter before the
        /// view is returned.
        /// </summary>
        public override IBindingList GetMKDGas(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDGAS WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDGAS";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDGASTYPE table.
        /// </summary>
        public override IBindingList GetAllMKDGasType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDGASTYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDGASTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDDRAIN rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDDrain(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDDRAIN WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDDRAIN";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDDRAINTYPE table.
        /// </summary>
        public override IBindingList GetAllMKDDrainType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDDRAINTYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDDRAINTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDVENTILATION rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDVentilation(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDVENTILATION WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDVENTILATION";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDVENTILATIONTYPE table.
        /// </summary>
        public override IBindingList GetAllMKDVentilationType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDVENTILATIONTYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDVENTILATIONTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Delegates to GetTableData, which runs the same unfiltered SELECT * and names the table
        /// MKDFIRESYSTEMTYPE, matching the hand-written loaders around it.
        /// </summary>
        public override IBindingList GetAllMKDFireSystemType() {
            return GetTableData("MKDFIRESYSTEMTYPE");
        }

        /// <summary>
        /// MKDLIFT rows for one MKD_ID; GetMKDLiftDop reads a separate table with the same filter.
        /// </summary>
        public override IBindingList GetMKDLift(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDLIFT WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDLIFT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDLIFTDOP rows for one MKD_ID, named MKDLIFTDOP so edits save to that table and not to
        /// MKDLIFT.
        /// </summary>
        public override IBindingList GetMKDLiftDop(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDLIFTDOP WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDLIFTDOP";
            }
            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full ZAVOD table.
        /// </summary>
        public override IBindingList GetAllZavod() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM ZAVOD";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "ZAVOD";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full LIFTSHAFT table.
        /// </summary>
        public override IBindingList GetAllLiftShaft() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM LIFTSHAFT";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "LIFTSHAFT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDTARIF rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDTarif(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDTARIF WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDTARIF";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full UNIT table; GetMKDCompleteSubWork joins this table to show UNIT_NAME.
        /// </summary>
        public override IBindingList GetAllUnit() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM UNIT";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "UNIT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full SERVICE table; GetConcretService reads the same table filtered by column pairs.
        /// </summary>
        public override IBindingList GetAllService() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM SERVICE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "SERVICE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full FIRM table, also what GetAllContragent returns.
        /// </summary>
        public override IBindingList GetAllFirm() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM FIRM";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "FIRM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDPUBLICSERVICE rows for one MKD_ID; GetMKDPubService reads MKDPUBSERVICE, a different
        /// table.
        /// </summary>
        public override IBindingList GetMKDPublicService(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDPUBLICSERVICE WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDPUBLICSERVICE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Reads MKDPUBSERVMONTHINFO by MKD_ID; the table name differs from the method name, and
        /// the table name is what Save will use.
        /// </summary>
        public override IBindingList GetMKDPSMonthInfo(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDPUBSERVMONTHINFO WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDPUBSERVMONTHINFO";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full REPAIRSERVICE table.
        /// </summary>
        public override IBindingList GetAllRepairService() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM REPAIRSERVICE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "REPAIRSERVICE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full HOMETYPE table.
        /// </summary>
        public override IBindingList GetAllHomeType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM HOMETYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "HOMETYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDMANAGEFIRM rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDManageFirm(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDMANAGEFIRM WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDMANAGEFIRM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDMONTHFIN rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDMonthFin(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDMONTHFIN WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDMONTHFIN";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDSERVICEFIRM rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDServiceFirm(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDSERVICEFIRM WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDSERVICEFIRM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDACCOUNT rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDAccount(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDACCOUNT WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDACCOUNT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDACCOUNTSERVICES rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDAccountServices(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDACCOUNTSERVICES WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDACCOUNTSERVICES";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Reads MKDACCSERVICESCALC by MKD_ID, a shorter name than the method's; the view's
        /// TableName follows the database table.
        /// </summary>
        public override IBindingList GetMKDAccountServicesCalc(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDACCSERVICESCALC WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDACCSERVICESCALC";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDBASEMENT rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDBasement(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDBASEMENT WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDBASEMENT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDCOMMONAREAS rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDCommonAreas(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDCOMMONAREAS WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDCOMMONAREAS";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDFRONT rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDFront(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDFRONT WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDFRONT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// FIRMDOCS rows filtered by FIRM_ID instead of MKD_ID, with the parameter named to match.
        /// </summary>
        public override IBindingList GetFirmDocs(long Firm_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM FIRMDOCS WHERE FIRM_ID = @FIRM_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@FIRM_ID";
                parameter.SourceColumn = "FIRM_ID";
                parameter.Value = Firm_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "FIRMDOCS";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDMANAGEFIRMDOC rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDManageFirmDoc(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDMANAGEFIRMDOC WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDMANAGEFIRMDOC";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full CONTRAGENTDOC table.
        /// </summary>
        public override IBindingList GetAllContragentDoc() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CONTRAGENTDOC";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CONTRAGENTDOC";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full OGRN table.
        /// </summary>
        public override IBindingList GetAllOGRN() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM OGRN";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "OGRN";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full TYPEROOM table.
        /// </summary>
        public override IBindingList GetAllTypeRoom() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM TYPEROOM";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "TYPEROOM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full TYPEOWNERSHIP table.
        /// </summary>
        public override IBindingList GetAllTypeOwnerShip() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM TYPEOWNERSHIP";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "TYPEOWNERSHIP";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Delegates to the single-argument GetTableData, giving the same result shape as the
        /// hand-written full-table loaders.
        /// </summary>
        public override IBindingList GetAllMKDAccountType() {
            return GetTableData("MKDACCOUNTTYPE");
        }

        /// <summary>
        /// Full DOCROOM table.
        /// </summary>
        public override IBindingList GetAllDocRoom() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM DOCROOM";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "DOCROOM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDLIFECICLE table.
        /// </summary>
        public override IBindingList GetAllMKDLifeCicle() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDLIFECICLE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDLIFECICLE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full TYPEOVERLAP table.
        /// </summary>
        public override IBindingList GetAllTypeOverlap() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM TYPEOVERLAP";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "TYPEOVERLAP";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full TYPEBASEMENT table.
        /// </summary>
        public override IBindingList GetAllTypeBasement() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM TYPEBASEMENT";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "TYPEBASEMENT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full TYPEACCOUNTINGDEVICE table.
        /// </summary>
        public override IBindingList GetAllTypeAccountingDevice() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM TYPEACCOUNTINGDEVICE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "TYPEACCOUNTINGDEVICE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Whole MKDACCOUNTINSTALLTYPE table through GetTableData.
        /// </summary>
        public override IBindingList GetAllMKDAccountInstallType() {
            return GetTableData("MKDACCOUNTINSTALLTYPE");
        }

        /// <summary>
        /// Reads MKDMANAGEFIRMDOCCAT; the method name omits the MKD prefix, but the table name set
        /// for Save keeps it.
        /// </summary>
        public override IBindingList GetAllManageFirmDocCat() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDMANAGEFIRMDOCCAT";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDMANAGEFIRMDOCCAT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full CUROGWORK table.
        /// </summary>
        public override IBindingList GetAllCurogWork() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CUROGWORK";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CUROGWORK";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// CUROGOBVEDOMOST rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetCurogObVedomost(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CUROGOBVEDOMOST WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CUROGOBVEDOMOST";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDCUROGWORK rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDCurogWork(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDCUROGWORK WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDCUROGWORK";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// TARIFMKDDATA rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetTarifMKDData(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM TARIFMKDDATA WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "TARIFMKDDATA";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// CUROGFINREPINCOME rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetCurogFinRepIncome(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CUROGFINREPINCOME WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CUROGFINREPINCOME";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// CUROGFINREPWORK rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetCurogFinRepWork(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CUROGFINREPWORK WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CUROGFINREPWORK";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDFINEXCEL rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDFinExcel(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDFINEXCEL WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDFINEXCEL";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// CUROGFRINCOMAMURSTM rows for one MKD_ID; CUROGFRINCOMNAMEAMURSTM further down reads a
        /// separate, unfiltered table.
        /// </summary>
        public override IBindingList CUROGFRINCOMAMURSTM(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CUROGFRINCOMAMURSTM WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CUROGFRINCOMAMURSTM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// CUROGFRWORKAMURSTM rows for one MKD_ID.
        /// </summary>
        public override IBindingList CUROGFRWORKAMURSTM(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CUROGFRWORKAMURSTM WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CUROGFRWORKAMURSTM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDAREAHOME rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDAreaHome(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDAREAHOME WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDAREAHOME";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Whole MKDFOUNDATIONTYPE table through GetTableData.
        /// </summary>
        public override IBindingList GetAllFoundationType() {
            return GetTableData("MKDFOUNDATIONTYPE");
        }

        /// <summary>
        /// Whole EXISTENCETYPE table through GetTableData.
        /// </summary>
        public override IBindingList GetAllExistenceType() {
            return GetTableData("EXISTENCETYPE");
        }

        /// <summary>
        /// Whole SUBMITTINGTYPE table through GetTableData.
        /// </summary>
        public override IBindingList GetAllSubmittingType() {
            return GetTableData("SUBMITTINGTYPE");
        }

        /// <summary>
        /// Whole MKDFACADETYPE table through GetTableData.
        /// </summary>
        public override IBindingList GetAllMKDFacadeType() {
            return GetTableData("MKDFACADETYPE");
        }

        /// <summary>
        /// Adds the type name from MKDCOMPLETEWORKTYPE to each MKDCOMPLETEWORK row; the LEFT JOIN
        /// keeps works with no matching type, whose MKDCOMPLETEWORKTYPE_NAME is then null.
        /// </summary>
        public override IBindingList GetMKDCompleteWork(long MKD_ID) {
            const string sql =
                @"
                                SELECT 
                                        MKDCOMPLETEWORK.*, 
                                        MKDCOMPLETEWORKTYPE.MKDCOMPLETEWORKTYPE_NAME 
                                FROM 
                                        MKDCOMPLETEWORK LEFT JOIN 
                                        MKDCOMPLETEWORKTYPE ON MKDCOMPLETEWORK.MKDCOMPLETEWORKTYPE_ID = MKDCOMPLETEWORKTYPE.MKDCOMPLETEWORKTYPE_ID
                              ";
            // GetSqlData appends WHERE MKD_ID = @MKD_ID after the join; the column is unqualified,
            // so it must resolve to a single column among the joined tables. The table is named
            // MKDCOMPLETEWORK, so Save would use only that table's columns.
            return GetSqlData(sql, "MKDCOMPLETEWORK", "MKD_ID", MKD_ID);
        }

        /// <summary>
        /// Lists sub-works with their UNIT_NAME; the INNER JOIN to MKDCOMPLETEWORK adds no selected
        /// columns but leaves out sub-works without a parent work, while the LEFT JOIN keeps
        /// sub-works without a unit.
        /// </summary>
        public override IBindingList GetMKDCompleteSubWork(long MKD_ID) {
            const string sql =
                            @"
                                SELECT 
                                        MKDCOMPLETESUBWORK.*, 
                                        UNIT.UNIT_NAME 
                                FROM 
                                        MKDCOMPLETESUBWORK INNER JOIN 
                                        MKDCOMPLETEWORK ON MKDCOMPLETEWORK.MKDCOMPLETEWORK_ID = MKDCOMPLETESUBWORK.MKDCOMPLETEWORK_ID LEFT JOIN 
                                        UNIT ON MKDCOMPLETESUBWORK.UNIT_ID = UNIT.UNIT_ID
                              ";

            // The appended MKD_ID filter is unqualified, so it can resolve to a column of either
            // MKDCOMPLETESUBWORK or MKDCOMPLETEWORK, whichever of them has it.
            return GetSqlData(sql, "MKDCOMPLETESUBWORK", "MKD_ID", MKD_ID);
        }

        /// <summary>
        /// MKDPUBSERVICE rows for one MKD_ID through GetTableData, which filters on the MKD_ID
        /// column.
        /// </summary>
        public override IBindingList GetMKDPubService(long MKD_ID) {
            return GetTableData("MKDPUBSERVICE", MKD_ID);
        }

        /// <summary>
        /// Whole LICENSE table.
        /// </summary>
        public override IBindingList GetAllLicense() {
            return GetTableData("LICENSE");
        }

        /// <summary>
        /// MKDFINANCE rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDFinance(long MKD_ID) {
            return GetTableData("MKDFINANCE", MKD_ID);
        }

        /// <summary>
        /// MKDOVERHAUL rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDOverHaul(long MKD_ID) {
            return GetTableData("MKDOVERHAUL", MKD_ID);
        }

        /// <summary>
        /// MKDMEETING rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDMeeting(long MKD_ID) {
            return GetTableData("MKDMEETING", MKD_ID);
        }

        public override IBindingList GetMKDRoom(long MKD_ID) {
            return GetTableData("MKDROOM", MKD_ID);
        }

        /// <summary>
        /// MKDSERVICETARIF rows for one MKDPUBSERVICE_ID, using the overload that takes an explicit
        /// column name.
        /// </summary>
        public override IBindingList GetMKDServiceTarif(long MKDPUBSERVICE_ID) {
            return GetTableData("MKDSERVICETARIF", "MKDPUBSERVICE_ID", MKDPUBSERVICE_ID);
        }

        /// <summary>
        /// Every MKDSERVICETARIF row; the overload above narrows the same table to one
        /// MKDPUBSERVICE_ID.
        /// </summary>
        public override IBindingList GetMKDServiceTarif() {
            return GetTableData("MKDSERVICETARIF");
        }

        /// <summary>
        /// MKDSERVICENPA rows for one MKDPUBSERVICE_ID.
        /// </summary>
        public override IBindingList GetMKDServiceNPA(long MKDPUBSERVICE_ID) {
            return GetTableData("MKDSERVICENPA", "MKDPUBSERVICE_ID", MKDPUBSERVICE_ID);
        }

        /// <summary>
        /// Every MKDSERVICENPA row.
        /// </summary>
        public override IBindingList GetMKDServiceNPA() {
            return GetTableData("MKDSERVICENPA");
        }

        /// <summary>
        /// Whole MKDCOMPLETEWORKTYPE table, the lookup joined by GetMKDCompleteWork.
        /// </summary>
        public override IBindingList GetAllMKDCompleteWorkType() {
            return GetTableData("MKDCOMPLETEWORKTYPE");
        }

        /// <summary>
        /// Whole MANAGEBASETYPE table.
        /// </summary>
        public override IBindingList GetAllManageBaseType() {
            return GetTableData("MANAGEBASETYPE");
        }

        /// <summary>
        /// Full CUROGOBVEDOMOSTWORK table.
        /// </summary>
        public override IBindingList GetAllCurogObVedomostWork() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CUROGOBVEDOMOSTWORK";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CUROGOBVEDOMOSTWORK";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full TARIFSERVICECATEGORY table.
        /// </summary>
        public override IBindingList GetAllTarifServiceCategory() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM TARIFSERVICECATEGORY";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "TARIFSERVICECATEGORY";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full TARIFSERVICE table.
        /// </summary>
        public override IBindingList GetAllTarifService() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM TARIFSERVICE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "TARIFSERVICE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full CUROGFINREPNAME table.
        /// </summary>
        public override IBindingList GetAllCurogFinRepName() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CUROGFINREPNAME";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CUROGFINREPNAME";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full MKDFINEXCELHEADER table.
        /// </summary>
        public override IBindingList GetAllMKDFinExcelHeader() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDFINEXCELHEADER";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDFINEXCELHEADER";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Whole FIRMOFFENSE table.
        /// </summary>
        public override IBindingList GetAllFirmOffense() {
            return GetTableData("FIRMOFFENSE");
        }

        /// <summary>
        /// Whole FIRMLICENSE table.
        /// </summary>
        public override IBindingList GetAllFirmLicense() {
            return GetTableData("FIRMLICENSE");
        }

        /// <summary>
        /// Whole PERSONTYPE table.
        /// </summary>
        public override IBindingList GetAllPersonType() {
            return GetTableData("PERSONTYPE");
        }

        /// <summary>
        /// Whole MKDTYPE table.
        /// </summary>
        public override IBindingList GetAllMKDType() {
            return GetTableData("MKDTYPE");
        }

        /// <summary>
        /// Every DOCUMENT row with all its columns.
        /// </summary>
        public override IBindingList GetAllDocument() {
            return GetTableData("DOCUMENT");
        }

        /// <summary>
        /// The DOCUMENT row with this DOCUMENT_ID, or an empty view if none matches;
        /// GetDocumentData runs an identical query.
        /// </summary>
        public override IBindingList GetDocument(long documentID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM DOCUMENT WHERE DOCUMENT_ID = @DOCUMENT_ID";
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@DOCUMENT_ID";
                parameter.SourceColumn = "DOCUMENT_ID";
                parameter.Value = documentID;
                command.Parameters.Add(parameter);
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "DOCUMENT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Same query, parameter and table name as GetDocument, so both return the full DOCUMENT
        /// row.
        /// </summary>
        public override IBindingList GetDocumentData(long documentID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM DOCUMENT WHERE DOCUMENT_ID = @DOCUMENT_ID";
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@DOCUMENT_ID";
                parameter.SourceColumn = "DOCUMENT_ID";
                parameter.Value = documentID;
                command.Parameters.Add(parameter);
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "DOCUMENT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full FIRMEXTEN table.
        /// </summary>
        public override IBindingList GetAllFirmExten() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM FIRMEXTEN";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "FIRMEXTEN";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Reads AREAHOMETYPE; the table name puts AREA first, unlike the method name, and the view
        /// is named after the table.
        /// </summary>
        public override IBindingList GetAllHomeAreaType() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM AREAHOMETYPE";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "AREAHOMETYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }
        /// <summary>
        /// Full CUROGFRINCOMNAMEAMURSTM table with no MKD_ID filter.
        /// </summary>
        public override IBindingList CUROGFRINCOMNAMEAMURSTM() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CUROGFRINCOMNAMEAMURSTM";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CUROGFRINCOMNAMEAMURSTM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Full CUROGFRWORKNAMEAMURSTM table with no MKD_ID filter.
        /// </summary>
        public override IBindingList CUROGFRWORKNAMEAMURSTM() {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM CUROGFRWORKNAMEAMURSTM";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "CUROGFRWORKNAMEAMURSTM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        #endregion

        /// <summary>
        /// Выполняет SQL код на удаленном сервере
        /// </summary>
        /// <param name="query">SQL код для выполнения</param>
        public override void ExecuteSQL(string query) {
            // With a transaction active, the command joins it on its already open connection and
            // that connection is left open; otherwise a new connection is opened for this
            // statement alone and closed afterwards.
            DbConnection connection = (Transaction == null) ? CreateConnection() : Transaction.Connection;
            DbCommand command = CreateCommand();
            command.CommandText = query;
            // Assigning the transaction makes the statement part of the work that
            // CommitTransaction keeps or RollbackTransaction discards; when Transaction is null
            // this assigns null, meaning no transaction.
            command.Transaction = Transaction;
            command.Connection = connection;
            // Only a connection created here is opened; the transaction's connection was already
            // opened by BeginTransaction.
            if (Transaction == null) command.Connection.Open();
            command.ExecuteNonQuery();
            if (Transaction == null) command.Connection.Close();
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no rows; a SQL
        /// NULL comes back as DBNull. It follows the same transaction rules as ExecuteSQL.
        /// </summary>
        public override object ExecuteScalar(string query) {
            DbConnection connection = (Transaction == null) ? CreateConnection() : Transaction.Connection;
            DbCommand command = CreateCommand();
            command.CommandText = query;
            command.Transaction = Transaction;
            command.Connection = connection;
            if (Transaction == null) command.Connection.Open();
            object result = command.ExecuteScalar();
            if (Transaction == null) command.Connection.Close();
            return result;
        }

        /// <summary>
        /// Выполняет SQL код на удаленном сервере
        /// </summary>
        /// <param name="query">SQL код для выполнения</param>
        /// <returns>Таблица резальтата выполнения запроса</returns>
        public override DataTable Execute(string query) {
            // Runs the query and copies its rows into a new DataTable outside any DataSet, with an
            // empty TableName, so the result suits reading but not Save, which needs a table name.
            DbConnection connection = (Transaction == null) ? CreateConnection() : Transaction.Connection;
            DbCommand command = CreateCommand();
            command.CommandText = query;
            command.Transaction = Transaction;
            command.Connection = connection;
            if (Transaction == null) command.Connection.Open();
            DbDataReader reader = command.ExecuteReader();
            DataTable table = new DataTable();
            // Load reads the reader's result before the connection is closed on the next line;
            // closing first would leave nothing to read, so this order has to stay.
            table.Load(reader);
            if (Transaction == null) command.Connection.Close();
            return table;
        }

        #region Delete

        /// <summary>
        /// Marks the row deleted in its DataTable without touching the database; the DELETE is sent
        /// by a later Save. A row added and never saved is removed outright, and anything that is
        /// not a DataRowView is ignored.
        /// </summary>
        public override void Delete(object p) {
            DataRowView row = p as DataRowView;
            if (row != null) row.Delete();
        }

        #endregion

        #endregion

        #region ILogRepository Member

        //Системы
        public override IBindingList REPAIRSYSTEMS(long MKD_ID, long TYPESYSTEMS_ID) {
            // Filters REPAIRSYSTEMS by both MKD_ID and TYPESYSTEMS_ID; the parameters are added in
            // the same order as their placeholders appear, which also keeps providers that bind by
            // position matched.
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM REPAIRSYSTEMS WHERE MKD_ID = @MKD_ID AND TYPESYSTEMS_ID = @TYPESYSTEMS_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                // Reuses the variable for a second, separate parameter object; the first one is
                // already in the collection and is not affected.
                parameter = command.CreateParameter();
                parameter.ParameterName = "@TYPESYSTEMS_ID";
                parameter.SourceColumn = "TYPESYSTEMS_ID";
                parameter.Value = TYPESYSTEMS_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "REPAIRSYSTEMS";
            }
            return dataSet.Tables[0].DefaultView;
        }

        //Объекты
        public override IBindingList REPAIROBJECT(long MKD_ID, long TYPEOBJECT) {
            // Same two-key filter on REPAIROBJECT; the TYPEOBJECT argument supplies the
            // TYPEOBJECT_ID column. GetMKDCommonPropertyPerformedWork reads this table filtered by
            // MKD_ID alone.
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM REPAIROBJECT WHERE MKD_ID = @MKD_ID AND TYPEOBJECT_ID = @TYPEOBJECT_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@TYPEOBJECT_ID";
                parameter.SourceColumn = "TYPEOBJECT_ID";
                parameter.Value = TYPEOBJECT;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "REPAIROBJECT";
            }

            return dataSet.Tables[0].DefaultView;
        }

        //Системы
        public override IBindingList UTILITESSYSTEMS(long MKD_ID, long UTILITESSYSTEMSTYPE) {
            // Returns UTILITESSYSTEMS rows of one type that have a UTILITES link for the given
            // MKD_ID, with the UTILITES columns appended by SELECT *.
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                // The MKD_ID test sits in the join condition, so only links for that MKD_ID
                // produce rows, and a system linked to it several times appears once per link.
                command.CommandText = @"SELECT * FROM UTILITESSYSTEMS 
INNER JOIN UTILITES ON UTILITES.UTILITESSYSTEMS_ID = UTILITESSYSTEMS.UTILITESSYSTEMS_ID AND UTILITES.MKD_ID = @MKD_ID 
WHERE UTILITESSYSTEMS.UTILITESSYSTEMSTYPE = @UTILITESSYSTEMSTYPE";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                parameter = command.CreateParameter();
                parameter.ParameterName = "@UTILITESSYSTEMSTYPE";
                parameter.SourceColumn = "UTILITESSYSTEMSTYPE";
                parameter.Value = UTILITESSYSTEMSTYPE;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                // Named after the first table although the rows carry UTILITES columns; Save would
                // rebuild its commands from UTILITESSYSTEMS alone.
                dataSet.Tables[0].TableName = "UTILITESSYSTEMS";
            }

            return dataSet.Tables[0].DefaultView;
        }

        //Помещения
        public override IBindingList USEROOM(long MKD_ID) {
            // USEROOM rows for one MKD_ID.
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM USEROOM WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "USEROOM";
            }

            return dataSet.Tables[0].DefaultView;
        }

        //Стоимость строительства
        public override IBindingList MKDBUILDCOST(long MKD_ID) {
            // MKDBUILDCOST rows for one MKD_ID.
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDBUILDCOST WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDBUILDCOST";
            }

            return dataSet.Tables[0].DefaultView;
        }

        //Типы Стоимости строительства
        public override IBindingList GetAllMKDBuildCostType() {
            // Adds SERVICE_NAME to each MKDBUILDCOSTTYPE row; the INNER JOIN leaves out types
            // whose SERVICE_ID has no SERVICE row.
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT MKDBUILDCOSTTYPE.*, SERVICE_NAME FROM MKDBUILDCOSTTYPE INNER JOIN SERVICE ON MKDBUILDCOSTTYPE.SERVICE_ID = SERVICE.SERVICE_ID";
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDBUILDCOSTTYPE";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDAREADOP rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDAreaDop(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDAREADOP WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDAREADOP";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// UTILITESOTHER rows for one MKD_ID; GetMKDUtilitesOther returns the same rows through
        /// GetTableData.
        /// </summary>
        public override IBindingList UTILITESOTHER(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM UTILITESOTHER WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "UTILITESOTHER";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDBUILDCOSTUTILS rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDBuildCostUtils(long MKD_ID) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM MKDBUILDCOSTUTILS WHERE MKD_ID = @MKD_ID";

                //Настраиваем параметры
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@MKD_ID";
                parameter.SourceColumn = "MKD_ID";
                parameter.Value = MKD_ID;
                command.Parameters.Add(parameter);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "MKDBUILDCOSTUTILS";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// MKDFACADE rows for one MKD_ID through GetTableData.
        /// </summary>
        public override IBindingList GetMKDFacade(long MKD_ID) {
            return GetTableData("MKDFACADE", MKD_ID);
        }

        /// <summary>
        /// Whole MKDROOFTYPE table.
        /// </summary>
        public override IBindingList GetAllMKDRoofType() {
            return GetTableData("MKDROOFTYPE");
        }

        /// <summary>
        /// Whole MKDROOFINGTYPE table.
        /// </summary>
        public override IBindingList GetAllMKDRoofingType() {
            return GetTableData("MKDROOFINGTYPE");
        }

        /// <summary>
        /// Whole MKDLIFTTYPE table.
        /// </summary>
        public override IBindingList GetAllMKDLiftType() {
            return GetTableData("MKDLIFTTYPE");
        }

        /// <summary>
        /// Same rows as UTILITESOTHER(MKD_ID), built through GetSqlData instead of a hand-written
        /// query.
        /// </summary>
        public override IBindingList GetMKDUtilitesOther(long MKD_ID) {
            return GetTableData("UTILITESOTHER", MKD_ID);
        }

        /// <summary>
        /// MKDSERVICEINPUTS rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDServiceInputs(long MKD_ID) {
            return GetTableData("MKDSERVICEINPUTS", MKD_ID);
        }

        /// <summary>
        /// MKDROOF rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDRoof(long MKD_ID) {
            return GetTableData("MKDROOF", MKD_ID);
        }

        /// <summary>
        /// Reads the REVIEWACT table by MKD_ID, so the view is named REVIEWACT for Save.
        /// </summary>
        public override IBindingList GetMKDCommonPropertyReviewActs(long MKD_ID) {
            return GetTableData("REVIEWACT", MKD_ID);
        }

        /// <summary>
        /// REPAIROBJECT rows for one MKD_ID across every TYPEOBJECT_ID, unlike REPAIROBJECT(MKD_ID,
        /// TYPEOBJECT).
        /// </summary>
        public override IBindingList GetMKDCommonPropertyPerformedWork(long MKD_ID) {
            return GetTableData("REPAIROBJECT", MKD_ID);
        }

        /// <summary>
        /// Reads MKDOWNERSSETTLEMETS by MKD_ID; the table name is used exactly as spelled.
        /// </summary>
        public override IBindingList GetMKDOwnerSettlements(long MKD_ID) {
            return GetTableData("MKDOWNERSSETTLEMETS", MKD_ID);
        }

        /// <summary>
        /// RESOLUTIONDOC rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetAllInspectionResolutionsDocs(long MKD_ID) {
            return GetTableData("RESOLUTIONDOC", MKD_ID);
        }

        /// <summary>
        /// RESOLUTIONSINFO rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDInspectionResolutionInfo(long MKD_ID) {
            return GetTableData("RESOLUTIONSINFO", MKD_ID);
        }

        /// <summary>
        /// OKKTARIF rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDOkkTariffs(long MKD_ID) {
            return GetTableData("OKKTARIF", MKD_ID);
        }

        /// <summary>
        /// MKDCOMPLETEWORKAKT rows for one MKD_ID.
        /// </summary>
        public override IBindingList GetMKDCompleteWorkAkt(long MKD_ID) {
            return GetTableData("MKDCOMPLETEWORKAKT", MKD_ID);
        }

        /// <summary>
        /// Whole NPA table.
        /// </summary>
        public override IBindingList GetAllNpa() {
            return GetTableData("NPA");
        }

        /// <summary>
        /// Whole NPAORGANIZATION table.
        /// </summary>
        public override IBindingList GetAllNpaOrganization() {
            return GetTableData("NPAORGANIZATION");
        }

        /// <summary>
        /// Returns the USERS row joined to its USERROLE where both login and password equal the
        /// arguments, passed as parameters rather than as text. No match gives an empty view, and a
        /// user whose USERROLE_ID has no USERROLE row is also left out by the INNER JOIN.
        /// </summary>
        public override IBindingList GetAuthentication(string login, string password) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = "SELECT * FROM USERS INNER JOIN USERROLE ON USERS.USERROLE_ID = USERROLE.USERROLE_ID WHERE USERS_LOGIN = @USERS_LOGIN AND USERS_PASSWORD = @USERS_PASSWORD";

                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@USERS_LOGIN";
                parameter.SourceColumn = "USERS_LOGIN";
                parameter.Value = login;
                command.Parameters.Add(parameter);

                DbParameter parameterPassword = command.CreateParameter();
                parameterPassword.ParameterName = "@USERS_PASSWORD";
                parameterPassword.SourceColumn = "USERS_PASSWORD";
                parameterPassword.Value = password;
                command.Parameters.Add(parameterPassword);

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = "USERS";
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Every USERSREQUEST row; the paged and filtered overloads below read the same table.
        /// </summary>
        public override IBindingList GetAllUSERSREQUEST() {
            return GetTableData("USERSREQUEST");
        }

        /// <summary>
        /// One USERSREQUEST row by USERSREQUEST_ID through GetSqlData.
        /// </summary>
        public override IBindingList GetUSERSREQUEST(long USERSREQUEST_ID) {
            return GetTableData("USERSREQUEST", "USERSREQUEST_ID", USERSREQUEST_ID);
        }

        /// <summary>
        /// Every USERS row, including the stored login and password columns.
        /// </summary>
        public override IBindingList GetAllUSERS() {
            return GetTableData("USERS");
        }

        /// <summary>
        /// One USERS row by USERS_ID.
        /// </summary>
        public override IBindingList GetUSERS(long USERS_ID) {
            return GetTableData("USERS", "USERS_ID", USERS_ID);
        }

        /// <summary>
        /// Every USERSBANNED row.
        /// </summary>
        public override IBindingList GetAllUSERSBANNED() {
            return GetTableData("USERSBANNED");
        }

        /// <summary>
        /// One USERSBANNED row by USERSBANNED_ID.
        /// </summary>
        public override IBindingList GetUSERSBANNED(long USERSBANNED_ID) {
            return GetTableData("USERSBANNED", "USERSBANNED_ID", USERSBANNED_ID);
        }

        /// <summary>
        /// Every USERROLE row.
        /// </summary>
        public override IBindingList GetUSERROLE() {
            return GetTableData("USERROLE");
        }

        /// <summary>
        /// Every USERINDICATION row; the string overload filters by login.
        /// </summary>
        public override IBindingList GetUSERINDICATION() {
            return GetTableData("USERINDICATION");
        }

        /// <summary>
        /// Every ACCOUNTDATA row.
        /// </summary>
        public override IBindingList GetACCOUNTDATA() {
            return GetTableData("ACCOUNTDATA");
        }

        /// <summary>
        /// Builds one NAME=value pair for the string-pair GetTableData: login "ivan" becomes
        /// "USERS_LOGIN=ivan", split at the first '=' into column USERS_LOGIN and value "ivan". A
        /// login containing '=' stays whole, and a null login becomes "USERS_LOGIN=", matching an
        /// empty string.
        /// </summary>
        public override IBindingList GetUSERINDICATION(string userLogin) {
            return GetTableData("USERINDICATION", "USERS_LOGIN=" + userLogin);
        }

        /// <summary>
        /// One USERROLE row by USERROLE_ID.
        /// </summary>
        public override IBindingList GetUSERROLE(long USERROLE_ID) {
            return GetTableData("USERROLE", "USERROLE_ID", USERROLE_ID);
        }

        /// <summary>
        /// One page of USERSREQUEST rows, using the FIRST and SKIP overload.
        /// </summary>
        public override IBindingList GetPartOfRowsFromUSERSREQUEST(int countOfRows, int startTableIndex) {
            return GetTableData("USERSREQUEST", countOfRows, startTableIndex);
        }

        /// <summary>
        /// One page of USERS rows.
        /// </summary>
        public override IBindingList GetPartOfRowsFromUSERS(int countOfRows, int startTableIndex) {
            return GetTableData("USERS", countOfRows, startTableIndex);
        }

        /// <summary>
        /// One page of USERSBANNED rows.
        /// </summary>
        public override IBindingList GetPartOfRowsFromUSERSBANNED(int countOfRows, int startTableIndex) {
            return GetTableData("USERSBANNED", countOfRows, startTableIndex);
        }

        /// <summary>
        /// One page of USERINDICATION rows.
        /// </summary>
        public override IBindingList GetPartOfRowsFromUSERINDICATION(int countOfRows, int startTableIndex) {
            return GetTableData("USERINDICATION", countOfRows, startTableIndex);
        }

        /// <summary>
        /// One page of USERSREQUEST rows matching every NAME=value pair, combined with AND.
        /// </summary>
        public override IBindingList GetPartOfQueryRowsFromUSERSREQUEST(int countOfRows, int startTableIndex, params string[] queryParameters) {
            return GetTableData("USERSREQUEST", countOfRows, startTableIndex, queryParameters);
        }

        /// <summary>
        /// One page of USERS rows matching the pairs.
        /// </summary>
        public override IBindingList GetPartOfQueryRowsFromUSERS(int countOfRows, int startTableIndex, params string[] queryParameters) {
            return GetTableData("USERS", countOfRows, startTableIndex, queryParameters);
        }

        /// <summary>
        /// One page of USERSBANNED rows matching the pairs.
        /// </summary>
        public override IBindingList GetPartOfQueryRowsFromUSERSBANNED(int countOfRows, int startTableIndex, params string[] queryParameters) {
            return GetTableData("USERSBANNED", countOfRows, startTableIndex, queryParameters);
        }

        /// <summary>
        /// One page of USERINDICATION rows matching the pairs.
        /// </summary>
        public override IBindingList GetPartOfQueryRowsFromUSERINDICATION(int countOfRows, int startTableIndex, params string[] queryParameters) {
            return GetTableData("USERINDICATION", countOfRows, startTableIndex, queryParameters);
        }

        /// <summary>
        /// Total USERSREQUEST row count, usable with the paged getters to work out the number of
        /// pages.
        /// </summary>
        public override int GetCountOfAllRowsFromUSERSREQUEST() {
            return GetCountOfTableRows("USERSREQUEST");
        }

        /// <summary>
        /// Total USERS row count.
        /// </summary>
        public override int GetCountOfAllRowsFromUSERS() {
            return GetCountOfTableRows("USERS");
        }

        /// <summary>
        /// Total USERSBANNED row count.
        /// </summary>
        public override int GetCountOfAllRowsFromUSERSBANNED() {
            return GetCountOfTableRows("USERSBANNED");
        }

        /// <summary>
        /// Total USERINDICATION row count.
        /// </summary>
        public override int GetCountOfAllRowsFromUSERINDICATION() {
            return GetCountOfTableRows("USERINDICATION");
        }

        /// <summary>
        /// Count of USERSREQUEST rows matching the pairs, built with the same WHERE as the filtered
        /// page getter so the two agree.
        /// </summary>
        public override int GetCountOfQueryRowsFromUSERSREQUEST(params string[] queryParameters) {
            return GetCountOfTableRows("USERSREQUEST", queryParameters);
        }

        /// <summary>
        /// Count of USERS rows matching the pairs.
        /// </summary>
        public override int GetCountOfQueryRowsFromUSERS(params string[] queryParameters) {
            return GetCountOfTableRows("USERS", queryParameters);
        }

        /// <summary>
        /// Count of USERSBANNED rows matching the pairs.
        /// </summary>
        public override int GetCountOfQueryRowsFromUSERSBANNED(params string[] queryParameters) {
            return GetCountOfTableRows("USERSBANNED", queryParameters);
        }

        /// <summary>
        /// Count of USERINDICATION rows matching the pairs.
        /// </summary>
        public override int GetCountOfQueryRowsFromUSERINDICATION(params string[] queryParameters) {
            return GetCountOfTableRows("USERINDICATION", queryParameters);
        }

        /// <summary>
        /// HOME rows matching NAME=value pairs; unlike GetAllHome, HOME_DEL is not considered
        /// unless a pair names it.
        /// </summary>
        public override IBindingList GetConcretHome(params string[] queryParameters) {
            return GetTableData("HOME", queryParameters);
        }

        /// <summary>
        /// USERROLE rows matching NAME=value pairs.
        /// </summary>
        public override IBindingList GetConcretUserRole(params string[] queryParameters) {
            return GetTableData("USERROLE", queryParameters);
        }

        /// <summary>
        /// SERVICE rows matching NAME=value pairs.
        /// </summary>
        public override IBindingList GetConcretService(params string[] queryParameters) {
            return GetTableData("SERVICE", queryParameters);
        }

        #endregion

        #region IDataRepository members

        /// <summary>
        /// Loads a whole table by name and names the DataTable the same, which is what lets Save
        /// write edits back; tableName goes into the SQL text as given, and the calls inside this
        /// class pass literal names.
        /// </summary>
        public override IBindingList GetTableData(string tableName) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = string.Format("SELECT * FROM {0}", tableName);
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = tableName;
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Shorthand for the column-name overload with MKD_ID, which the per-record delegating
        /// getters above rely on.
        /// </summary>
        public override IBindingList GetTableData(string tableName, long mkdId) {
            return GetTableData(tableName, "MKD_ID", mkdId);
        }

        /// <summary>
        /// Fetches one page with FIRST and SKIP, a row-limiting form the subclass's database must
        /// accept: countOfRows 20 and startTableIndex 40 give SELECT FIRST 20 SKIP 40 * FROM USERS,
        /// rows 41 to 60. There is no ORDER BY, so which rows make up a page follows the order the
        /// database returns them in.
        /// </summary>
        public override IBindingList GetTableData(string tableName, int countOfRows, int startTableIndex)
        {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = string.Format("SELECT FIRST {1} SKIP {2} * FROM {0}",
                    tableName, countOfRows, startTableIndex);
                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = tableName;
            }

            return dataSet.Tables[0].DefaultView;
            
        }
        /// <summary>
        /// Runs caller-supplied SQL, optionally adding a filter on one column bound to id, and
        /// names the result tableName. It is public but not an override; paramName goes into the
        /// text as given, and the calls inside this class all pass literal column names.
        /// </summary>
        public IBindingList GetSqlData(string sql, string tableName, string paramName, long id) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();

                if (!String.IsNullOrEmpty(paramName)) {
                    // The WHERE is appended at the end, so sql must not already contain WHERE,
                    // GROUP BY or ORDER BY; SELECT * FROM MKDROOM with MKD_ID becomes SELECT *
                    // FROM MKDROOM WHERE MKD_ID = @MKD_ID. A null or empty paramName skips the
                    // filter, and id is then unused.
                    sql = string.Format("{0} WHERE {1} = @{1}", sql, paramName);
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + paramName;
                    parameter.SourceColumn = paramName;
                    parameter.Value = id;
                    command.Parameters.Add(parameter);
                }

                command.CommandText = sql;

                command.Connection = connection;
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = tableName;
            }
            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Loads rows of tableName matching every NAME=value pair, joined with AND. The pairs are
        /// split, their names checked against the table's columns, then written into the text as
        /// placeholders while the values go in as parameters.
        /// </summary>
        public override IBindingList GetTableData(string tableName, params string[] queryParameters) {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                List<string> parShortNames = new List<string>();
                List<string> parameters = new List<string>();
                foreach (string s in queryParameters) {
                    // Only the first '=' splits a pair: A=b=c gives name A and value b=c. Without
                    // '=' IndexOf returns -1, the name stays empty and the whole string becomes
                    // the value; CheckColumnNames then rejects the empty name.
                    int index = s.IndexOf("=");
                    string parShortName = String.Empty;
                    for (int i = 0; i < index; i++) {
                        parShortName += s[i].ToString();
                    }
                    parShortNames.Add(parShortName);
                    parShortName = String.Empty;
                    for (int i = index + 1; i < s.Length; i++) {
                        parShortName += s[i].ToString();
                    }
                    parameters.Add(parShortName);
                }

                // Column names cannot be passed as parameters and end up in the SQL text, so each
                // one is matched against the table's real columns first; an unknown name throws
                // ArgumentException before the data query runs.
                CheckColumnNames(connection, tableName, parShortNames);

                DbCommand command = CreateCommand();
                // The text ends with WHERE here and conditions are only appended below, so at
                // least one NAME=value pair is needed for a complete statement.
                command.CommandText = string.Format("SELECT * FROM {0} WHERE", tableName);

                command.Connection = connection;
                //Настраиваем параметры

                if (parShortNames.Count > 1) {
                    // Both branches write the first condition without AND and the rest with AND:
                    // pairs USERS_LOGIN=a and USERROLE_ID=2 give SELECT * FROM USERS WHERE
                    // USERS_LOGIN = @USERS_LOGIN AND USERROLE_ID = @USERROLE_ID.
                    command.CommandText += string.Format(" {0} = @{0}", parShortNames[0]);
                    for (int i = 1; i < parShortNames.Count; i++) {
                        command.CommandText += string.Format(" AND {0} = @{0}", parShortNames[i]);
                    }
                } else if (parShortNames.Count == 1) {
                    command.CommandText += string.Format(" {0} = @{0}", parShortNames[0]);
                }

                for (int i = 0; i < parShortNames.Count; i++) {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + parShortNames[i];
                    parameter.SourceColumn = parShortNames[i];
                    // Values stay strings as parsed, so a pair such as USERROLE_ID=2 depends on
                    // the provider or database converting the text 2 to the column's type.
                    parameter.Value = parameters[i];
                    command.Parameters.Add(parameter);
                }
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = tableName;
            }

            return dataSet.Tables[0].DefaultView;
        }

        /// <summary>
        /// Combines FIRST and SKIP paging with the NAME=value filter. The parsing, column check and
        /// WHERE building match the unpaged overload and GetCountOfTableRows, which is what lets a
        /// filtered count line up with these pages.
        /// </summary>
        public override IBindingList GetTableData(string tableName, int countOfRows, int startTableIndex, params string[] queryParameters)
        {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = CreateConnection()) {
                List<string> parShortNames = new List<string>();
                List<string> parameters = new List<string>();
                foreach (string s in queryParameters) {
                    int index = s.IndexOf("=");
                    string parShortName = String.Empty;
                    for (int i = 0; i < index; i++) {
                        parShortName += s[i].ToString();
                    }
                    parShortNames.Add(parShortName);
                    parShortName = String.Empty;
                    for (int i = index + 1; i < s.Length; i++) {
                        parShortName += s[i].ToString();
                    }
                    parameters.Add(parShortName);
                }

                // Same schema check as the unpaged overload; an unknown name throws before the
                // paged query is built.
                CheckColumnNames(connection, tableName, parShortNames);

                DbCommand command = CreateCommand();
                // Paging goes right after SELECT and the conditions follow WHERE: count 10, start
                // 0 and pair USERS_LOGIN=a give SELECT FIRST 10 SKIP 0 * FROM USERS WHERE
                // USERS_LOGIN = @USERS_LOGIN.
                command.CommandText = string.Format("SELECT FIRST {1} SKIP {2} * FROM {0} WHERE", tableName, countOfRows, startTableIndex);

                command.Connection = connection;
                //Настраиваем параметры

                if (parShortNames.Count > 1) {
                    command.CommandText += string.Format(" {0} = @{0}", parShortNames[0]);
                    for (int i = 1; i < parShortNames.Count; i++) {
                        command.CommandText += string.Format(" AND {0} = @{0}", parShortNames[i]);
                    }
                } else if (parShortNames.Count == 1) {
                    command.CommandText += string.Format(" {0} = @{0}", parShortNames[0]);
                }

                for (int i = 0; i < parShortNames.Count; i++) {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + parShortNames[i];
                    parameter.SourceColumn = parShortNames[i];
                    parameter.Value = parameters[i];
                    command.Parameters.Add(parameter);
                }
                DbDataAdapter adapter = CreateAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);

                dataSet.Tables[0].TableName = tableName;
            }

            return dataSet.Tables[0].DefaultView;
        }
        
        /// <summary>
        /// Loads only the column layout of tableName: WHERE 1 = 0 is never true, so FillSchema gets
        /// the result shape without any rows. FillSchema opens the connection if it is closed and
        /// restores it afterwards, which is why GetCountOfTableRows can still call Open later.
        /// </summary>
        private void CheckColumnNames(DbConnection connection, string tableName, IEnumerable<string> columnNames) {
            DbCommand command = CreateCommand();
            command.CommandText = string.Format("SELECT * FROM {0} WHERE 1 = 0", tableName);
            command.Connection = connection;
            DbDataAdapter adapter = CreateAdapter();
            adapter.SelectCommand = command;
            DataTable schema = new DataTable();
            adapter.FillSchema(schema, SchemaType.Source);
            foreach (string name in columnNames) {
                // Every name must match a column of the schema; the first that does not stops the
                // caller with an ArgumentException naming it and the table, and an empty list
                // passes.
                if (!schema.Columns.Contains(name))
                    throw new ArgumentException(string.Format("Unknown column '{0}' in table {1}", name, tableName));
            }
        }

        /// <summary>
        /// Builds SELECT * FROM tableName and lets GetSqlData add the filter on paramName; with a
        /// null or empty paramName it returns the whole table.
        /// </summary>
        public override IBindingList GetTableData(string tableName, string paramName, long Id) {
            return GetSqlData(string.Format("SELECT * FROM {0}", tableName), tableName, paramName, Id);
        }

        /// <summary>
        /// Creates a second DataView over the same DataTable, so it can carry its own sort and
        /// filter while edits through either view change the same rows. table must be a DataView;
        /// anything else becomes null and reading Table throws NullReferenceException.
        /// </summary>
        public override IBindingListView CreateView(IBindingList table) {
            var dataView = new DataView((table as DataView).Table);
            return dataView;
        }

        
        /// <summary>
        /// Counts every row with COUNT(*) on a connection opened here. Convert.ToInt32 accepts
        /// whichever integer type the provider returns and throws OverflowException for a count
        /// above int.MaxValue.
        /// </summary>
        public override int GetCountOfTableRows(string tableName) {
            int result;

            using (DbConnection connection = CreateConnection()) {
                DbCommand command = CreateCommand();
                command.CommandText = string.Format("SELECT COUNT(*) FROM {0}", tableName);
                command.Connection = connection;
                connection.Open();
                result = Convert.ToInt32(command.ExecuteScalar());
                connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Counts rows matching the NAME=value pairs, with the same parsing, column check and
        /// AND-joined WHERE as the filtered GetTableData overloads, so its result matches the rows
        /// those overloads can page through.
        /// </summary>
        public override int GetCountOfTableRows(string tableName, params string[] queryParameters)
        {
            int result;

            using (DbConnection connection = CreateConnection())
            {
                List<string> parShortNames = new List<string>();
                List<string> parameters = new List<string>();
                foreach (string s in queryParameters)
                {
                    int index = s.IndexOf("=");
                    string parShortName = String.Empty;
                    for (int i = 0; i < index; i++)
                    {
                        parShortName += s[i].ToString();
                    }
                    parShortNames.Add(parShortName);
                    parShortName = String.Empty;
                    for (int i = index + 1; i < s.Length; i++)
                    {
                        parShortName += s[i].ToString();
                    }
                    parameters.Add(parShortName);
                }

                // The connection is still closed here and FillSchema leaves it closed, so the Open
                // below is the first explicit one and does not meet an already open connection.
                CheckColumnNames(connection, tableName, parShortNames);

                DbCommand command = CreateCommand();
                command.CommandText = string.Format("SELECT COUNT(*) FROM {0} WHERE", tableName);

                command.Connection = connection;
                //Настраиваем параметры

                if (parShortNames.Count > 1)
                {
                    command.CommandText += string.Format(" {0} = @{0}", parShortNames[0]);
                    for (int i = 1; i < parShortNames.Count; i++)
                    {
                        command.CommandText += string.Format(" AND {0} = @{0}", parShortNames[i]);
                    }
                }
                else if (parShortNames.Count == 1)
                {
                    command.CommandText += string.Format(" {0} = @{0}", parShortNames[0]);
                }

                for (int i = 0; i < parShortNames.Count; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + parShortNames[i];
                    parameter.SourceColumn = parShortNames[i];
                    parameter.Value = parameters[i];
                    command.Parameters.Add(parameter);
                }

                connection.Open();
                // ExecuteScalar returns the single COUNT(*) value; the using block disposes the
                // connection even though Close has already run.
                result = Convert.ToInt32(command.ExecuteScalar());
                connection.Close();
            }

            return result;
        }

        #endregion
    }
}
