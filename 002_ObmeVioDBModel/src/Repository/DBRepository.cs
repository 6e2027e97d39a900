/*
 * Declares the abstract data-access contract that concrete repositories such as the Firebird one
 * implement, and holds static helpers that read and write named properties on row objects. Rows
 * that describe themselves through ICustomTypeDescriptor, such as DataRowView, are handled through
 * their property descriptors; other objects are read through reflection. Database nulls travel
 * both ways: a null is written as DBNull.Value, and a DBNull read back becomes null. Typed reads
 * go from GetValue<T> through two private overloads, which unwrap Nullable<T>, supply a default
 * for an empty value, and convert with Convert.ChangeType. The connection info given to the
 * constructor is kept for the repository's lifetime and read by subclasses when they build
 * connections.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Data.Common;

namespace ObmeVio.DBModel.Repository
{
    /// <summary>
    /// Репозиторий данных.
    /// </summary>
    public abstract class DBRepository
    {
        /// <summary>
        /// Implementations build the provider connection string from DBInfo; the Firebird subclass
        /// casts DBInfo to its own info type, so the info passed to the constructor must match the
        /// subclass.
        /// </summary>
        public abstract string GetConnectionString();
        /// <summary>
        /// IBindingListView adds sorting and filtering on top of an IBindingList, so callers can
        /// narrow rows already loaded without querying again.
        /// </summary>
        public abstract IBindingListView CreateView(IBindingList table);
        /// <summary>
        /// The base class keeps no transaction state, so callers must pair Begin with exactly one
        /// of Commit or Rollback.
        /// </summary>
        public abstract void BeginTransaction();
        public abstract void CommitTransaction();
        public abstract void RollbackTransaction();
        /// <summary>
        /// Each loader returns its rows as an IBindingList, so results can be bound directly and
        /// later passed back to Save(IBindingList).
        /// </summary>
        public abstract IBindingList GetAllProperty();
        public abstract IBindingList GetAllFirmOffense();
        public abstract IBindingList GetAllFirmLicense();
        public abstract IBindingList GetAllPersonType();
        public abstract IBindingList GetAllMKDRoofType();
        public abstract IBindingList GetAllMKDRoofingType();
        public abstract IBindingList GetAllFinSource();
        public abstract IBindingList GetAllMKDLiftType();
        public abstract IBindingList GetAllRepairType();
        public abstract IBindingList GetAllMKDAccountType();
        public abstract IBindingList GetAllLicense();
        public abstract IBindingList GetAllExistenceType();
        public abstract IBindingList GetAllSubmittingType();
        public abstract IBindingList GetDocument(long documentID);
        public abstract IBindingList GetAllDocument();
        public abstract IBindingList GetDocumentData(long documentID);
        public abstract IBindingList GetMKDCommonProperty(long MKD_ID);
        public abstract IBindingList GetMKDFacade(long MKD_ID);
        public abstract IBindingList GetMKDRoof(long MKD_ID);
        public abstract IBindingList GetMKDUtilitesOther(long MKD_ID);
        public abstract IBindingList GetMKDServiceInputs(long MKD_ID);
        public abstract IBindingList GetMKDHeating(long MKD_ID);
        public abstract IBindingList GetMKDElectricity(long MKD_ID);
        public abstract IBindingList GetMKDHotWS(long MKD_ID);
        public abstract IBindingList GetMKDColdWS(long MKD_ID);
        public abstract IBindingList GetMKDSeverage(long MKD_ID);
        public abstract IBindingList GetMKDChute(long MKD_ID);
        public abstract IBindingList GetMKDGas(long MKD_ID);
        public abstract IBindingList GetMKDDrain(long MKD_ID);
        public abstract IBindingList GetMKDVentilation(long MKD_ID);
        public abstract IBindingList GetMKDLift(long MKD_ID);
        public abstract IBindingList GetMKDLiftDop(long MKD_ID);
        public abstract IBindingList GetMKDTarif(long MKD_ID);
        public abstract IBindingList GetMKDPublicService(long MKD_ID);
        public abstract IBindingList GetMKDPSMonthInfo(long MKD_ID);
        public abstract IBindingList GetMKD(long homeID);
        public abstract IBindingList GetMKDManageFirm(long MKD_ID);
        public abstract IBindingList GetMKDServiceFirm(long MKD_ID);
        public abstract IBindingList GetMKDAccount(long MKD_ID);
        public abstract IBindingList GetMKDAccountServices(long MKD_ID);
        public abstract IBindingList GetMKDAccountServicesCalc(long MKD_ID);
        public abstract IBindingList GetMKDBasement(long MKD_ID);
        public abstract IBindingList GetMKDCommonAreas(long MKD_ID);
        public abstract IBindingList GetMKDFront(long MKD_ID);
        public abstract IBindingList GetMKDMonthFin(long MKD_ID);
        public abstract IBindingList GetMKDManageFirmDoc(long MKD_ID);
        public abstract IBindingList GetFirmDocs(long Firm_ID);
        public abstract IBindingList GetCurogObVedomost(long MKD_ID);
        public abstract IBindingList GetMKDCurogWork(long MKD_ID);
        public abstract IBindingList GetTarifMKDData(long MKD_ID);
        public abstract IBindingList GetCurogFinRepIncome(long MKD_ID);
        public abstract IBindingList GetCurogFinRepWork(long MKD_ID);
        public abstract IBindingList GetMKDFinExcel(long MKD_ID);
        public abstract IBindingList GetMKDAreaHome(long MKD_ID);
        public abstract IBindingList GetMKDAreaDop(long MKD_ID);
        public abstract IBindingList GetMKDCommonPropertyReviewActs(long MKD_ID);
        public abstract IBindingList GetMKDCommonPropertyPerformedWork(long MKD_ID);
        public abstract IBindingList GetMKDOwnerSettlements(long MKD_ID);
        public abstract IBindingList GetAllInspectionResolutionsDocs(long MKD_ID);
        public abstract IBindingList GetMKDInspectionResolutionInfo(long MKD_ID);
        public abstract IBindingList GetMKDOkkTariffs(long MKD_ID);
        public abstract IBindingList GetMKDEnergoUsage(long MKD_ID);
        public abstract IBindingList GetMKDCompleteWork(long MKD_ID);
        public abstract IBindingList GetMKDCompleteSubWork(long MKD_ID);
        public abstract IBindingList GetMKDCompleteWorkAkt(long MKD_ID);
        public abstract IBindingList GetMKDPubService(long MKD_ID);
        public abstract IBindingList GetMKDFinance(long MKD_ID);
        public abstract IBindingList GetMKDOverHaul(long MKD_ID);
        public abstract IBindingList GetMKDMeeting(long MKD_ID);
        public abstract IBindingList GetMKDRoom(long MKD_ID);
        public abstract IBindingList GetMKDServiceTarif(long MKDPUBSERVICE_ID);
        public abstract IBindingList GetMKDServiceTarif();
        public abstract IBindingList GetMKDServiceNPA(long MKDPUBSERVICE_ID);
        public abstract IBindingList GetMKDServiceNPA();
        public abstract IBindingList GetHome(long HOME_ID);
        public abstract IBindingList GetAllNpa();
        public abstract IBindingList GetAllNpaOrganization();
        public abstract IBindingList GetAllMKDCompleteWorkType();
        public abstract IBindingList GetAllMKDPeaple2();
        public abstract IBindingList GetMKDPeaple2(long HOME_ID);
        public abstract IBindingList GetAllFoundationType();
        public abstract IBindingList GetAllMKDFacadeType();
        public abstract IBindingList GetAllMKDPeapleInfo();
        public abstract IBindingList GetAllMKDPeapleInfo(int month, int year);
        public abstract IBindingList GetAllMKDPeapleInfoByPeopleID(long peopleID);
        public abstract IBindingList GetAllMKD();
        public abstract IBindingList GetAllMKDType();
        public abstract IBindingList GetAllManageBaseType();
        public abstract IBindingList GetAllCoatingType();
        public abstract IBindingList GetAllHome();
        public abstract IBindingList GetAllHomeType();
        public abstract IBindingList GetAllTypeWalls();
        public abstract IBindingList GetAllMKDHeatingType();
        public abstract IBindingList GetAllMKDElectricityType();
        public abstract IBindingList GetAllMKDHotWSType();
        public abstract IBindingList GetAllMKDColdWSType();
        public abstract IBindingList GetAllMKDSeverageType();
        public abstract IBindingList GetAllMKDChuteType();
        public abstract IBindingList GetAllMKDChutePZKType();
        public abstract IBindingList GetAllMKDGasType();
        public abstract IBindingList GetAllMKDDrainType();
        public abstract IBindingList GetAllMKDVentilationType();
        public abstract IBindingList GetAllMKDFireSystemType();
        public abstract IBindingList GetAllZavod();
        public abstract IBindingList GetAllLiftShaft();
        public abstract IBindingList GetAllUnit();
        public abstract IBindingList GetAllService();
        public abstract IBindingList GetAllFirm();
        public abstract IBindingList GetAllRepairService();
        public abstract IBindingList GetAllContragentDoc();
        public abstract IBindingList GetAllOGRN();
        public abstract IBindingList GetAllTypeRoom();
        public abstract IBindingList GetAllTypeOwnerShip();
        public abstract IBindingList GetAllDocRoom();
        public abstract IBindingList GetAllContragent();
        public abstract IBindingList GetAllMKDLifeCicle();
        public abstract IBindingList GetAllMKDState();
        public abstract IBindingList GetAllTypeOverlap();
        public abstract IBindingList GetAllTypeBasement();
        public abstract IBindingList GetAllTypeAccountingDevice();
        public abstract IBindingList GetAllMKDAccountInstallType();
        public abstract IBindingList GetAllManageFirmDocCat();
        public abstract IBindingList GetAllCurogWork();
        public abstract IBindingList GetAllCurogObVedomostWork();
        public abstract IBindingList GetAllTarifServiceCategory();
        public abstract IBindingList GetAllTarifService();
        public abstract IBindingList GetAllCurogFinRepName();
        public abstract IBindingList GetAllMKDFinExcelHeader();
        public abstract IBindingList GetAllFirmExten();
        public abstract IBindingList GetAllHomeAreaType();
        public abstract IBindingList CUROGFRINCOMAMURSTM(long MKD_ID);
        public abstract IBindingList CUROGFRINCOMNAMEAMURSTM();
        public abstract IBindingList CUROGFRWORKAMURSTM(long MKD_ID);
        public abstract IBindingList CUROGFRWORKNAMEAMURSTM();
        public abstract IBindingList GetAllMKDBuildCostType();
        public abstract IBindingList MKDBUILDCOST(long MKD_ID);
        public abstract IBindingList REPAIRSYSTEMS(long MKD_ID, long TYPESYSTEMS_ID);
        public abstract IBindingList REPAIROBJECT(long MKD_ID, long TYPEOBJECT);
        public abstract IBindingList UTILITESSYSTEMS(long MKD_ID, long UTILITESSYSTEMSTYPE);
        public abstract IBindingList USEROOM(long MKD_ID);
        public abstract IBindingList UTILITESOTHER(long MKD_ID);
        public abstract IBindingList GetMKDBuildCostUtils(long MKD_ID);
        public abstract IBindingList GetAuthentication(string login, string password);
        public abstract IBindingList GetAllUSERSREQUEST();
        public abstract IBindingList GetAllUSERS();
        public abstract IBindingList GetAllUSERSBANNED();
        public abstract IBindingList GetUSERROLE();
        public abstract IBindingList GetUSERINDICATION();
        public abstract IBindingList GetACCOUNTDATA();
        public abstract IBindingList GetUSERSREQUEST(long USERSREQUEST_ID);
        public abstract IBindingList GetUSERS(long USERS_ID);
        public abstract IBindingList GetUSERSBANNED(long USERSBANNED_ID);
        public abstract IBindingList GetUSERROLE(long USERROLE_ID);
        public abstract IBindingList GetUSERINDICATION(string userLogin);
        /// <summary>
        /// Paging loaders take a page size and a start position; the matching GetCountOf method
        /// below gives the total, e.g. 45 rows at 20 per page means 3 pages.
        /// </summary>
        public abstract IBindingList GetPartOfRowsFromUSERSREQUEST(int countOfRows, int startTableIndex);
        public abstract IBindingList GetPartOfRowsFromUSERS(int countOfRows, int startTableIndex);
        public abstract IBindingList GetPartOfRowsFromUSERSBANNED(int countOfRows, int startTableIndex);
        public abstract IBindingList GetPartOfRowsFromUSERINDICATION(int countOfRows, int startTableIndex);
        /// <summary>
        /// queryParameters is a params array, so it may be empty or hold any number of strings; how
        /// they become a filter is left to the implementation.
        /// </summary>
        public abstract IBindingList GetPartOfQueryRowsFromUSERSREQUEST(int countOfRows, int startTableIndex, params string[] queryParameters);
        public abstract IBindingList GetPartOfQueryRowsFromUSERS(int countOfRows, int startTableIndex, params string[] queryParameters);
        public abstract IBindingList GetPartOfQueryRowsFromUSERSBANNED(int countOfRows, int startTableIndex, params string[] queryParameters);
        public abstract IBindingList GetPartOfQueryRowsFromUSERINDICATION(int countOfRows, int startTableIndex, params string[] queryParameters);
        public abstract IBindingList GetConcretHome(params string[] queryParameters);
        public abstract IBindingList GetConcretUserRole(params string[] queryParameters);
        public abstract IBindingList GetConcretService(params string[] queryParameters);
        /// <summary>
        /// Totals are int, which matches the int paging arguments above.
        /// </summary>
        public abstract int GetCountOfAllRowsFromUSERSREQUEST();
        public abstract int GetCountOfAllRowsFromUSERS();
        public abstract int GetCountOfAllRowsFromUSERSBANNED();
        public abstract int GetCountOfAllRowsFromUSERINDICATION();
        public abstract int GetCountOfQueryRowsFromUSERSREQUEST(params string[] queryParameters);
        public abstract int GetCountOfQueryRowsFromUSERS(params string[] queryParameters);
        public abstract int GetCountOfQueryRowsFromUSERSBANNED(params string[] queryParameters);
        public abstract int GetCountOfQueryRowsFromUSERINDICATION(params string[] queryParameters);
        /// <summary>
        /// The params form lets one row be passed without building an array; the other overload
        /// saves a whole bound list.
        /// </summary>
        public abstract void Save(params object[] rows);
        public abstract void Save(IBindingList rows);
        /// <summary>
        /// Raw SQL entry points: ExecuteSQL returns nothing, ExecuteScalar one value and Execute a
        /// DataTable. The Firebird subclass splits a script into separate statements unless the
        /// text contains EXECUTE BLOCK.
        /// </summary>
        public abstract void ExecuteSQL(string query);
        public abstract object ExecuteScalar(string query);
        public abstract DataTable Execute(string query);
        /// <summary>
        /// GetTableData overloads load a table named at run time: the whole table, by mkdId, by a
        /// named column and Id, paged, filtered, or paged and filtered.
        /// </summary>
        public abstract IBindingList GetTableData(string tableName);
        public abstract IBindingList GetTableData(string tableName, long mkdId);
        public abstract IBindingList GetTableData(string tableName, string paramName, long Id);
        public abstract IBindingList GetTableData(string tableName, int countOfRows, int startTableIndex);
        public abstract IBindingList GetTableData(string tableName, params string[] queryParameters);
        public abstract IBindingList GetTableData(string tableName, int countOfRows, int startTableIndex, params string[] queryParameters);
        /// <summary>
        /// Row totals for GetTableData paging, with and without the same filter parameters.
        /// </summary>
        public abstract int GetCountOfTableRows(string tableName);
        public abstract int GetCountOfTableRows(string tableName, params string[] queryParameters);
        /// <summary>
        /// Takes object, so one call serves any row type.
        /// </summary>
        public abstract void Delete(object p);

        /// <summary>
        /// Реквизиты базы данных.
        /// </summary>
        public DBInfo DBInfo { get; private set; }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="dbInfo">Реквизиты базы данных.</param>
        public DBRepository(DBInfo dbInfo)
        {
            // The private setter makes this the only place DBInfo is assigned; it is not checked
            // for null, and subclasses read it when building connections.
            this.DBInfo = dbInfo;
        }

        /// <summary>
        /// Проверяет наличие свойства в объекте.
        /// </summary>
        /// <param name="row">Объект.</param>
        /// <param name="propertyName">Имя свойства.</param>
        /// <returns>true - свойство есть, false - свойства нет.</returns>
        public static bool ContainsProperty(object row, string propertyName)
        {
            // Rows that describe their own properties, such as DataRowView, are checked through
            // their descriptor, because their columns are not CLR properties and reflection would
            // not find them.
            var pds = row as ICustomTypeDescriptor;

            // Names are compared exactly, so case must match.
            if (pds != null)
                return pds.GetProperties().Cast<PropertyDescriptor>().Any(p => p.Name == propertyName);

            // Otherwise reflection looks up a public property by exact name; an object with a
            // property Name returns true for "Name" and false for "name".
            return row.GetType().GetProperty(propertyName) != null;
        }

        /// <summary>
        /// Возвращает значение свойства объекта.
        /// </summary>
        /// <param name="row">Объект.</param>
        /// <param name="propertyName">Имя свойства.</param>
        /// <returns>Значение свойства объекта.</returns>
        public static object GetValue(object row, string propertyName)
        {
            // Stays null when the reflection path finds no property.
            object value = null;

            var pds = row as ICustomTypeDescriptor;
            if (pds != null)
            {
                // For data-row views the descriptor returns the stored column value, which is
                // DBNull for an empty cell.
                value = pds.GetProperties()[propertyName].GetValue(row);
            }
            else
            {
                // An unknown property name on a plain object leaves the value null instead of
                // throwing.
                var pi = row.GetType().GetProperty(propertyName);
                if (pi != null)
                    value = pi.GetValue(row, null);
            }

            // DBNull becomes null so callers test a single empty marker; the typed GetValue
            // overloads rely on this to choose their default.
            if (value == DBNull.Value)
                value = null;

            return value;
        }

        /// <summary>
        /// Устанавливает значение свойства объекта.
        /// </summary>
        /// <param name="row">Объект.</param>
        /// <param name="propertyName">Имя свойства.</param>
        /// <param name="newValue">Новое значение свойства.</param>
        public static void SetValue(object row, string propertyName, object newValue)
        {
            // The column name is mapped to a property name first; GetPropertyName returns it
            // unchanged, so the two must match.
            propertyName = GetPropertyName(propertyName);

            // Null becomes DBNull.Value because data rows store database nulls as DBNull; this
            // mirrors the reverse mapping in GetValue.
            if (newValue == null)
                newValue = DBNull.Value;

            var pds = row as ICustomTypeDescriptor;
            if (pds != null)
            {
                // Writing through the property descriptor lets the row's own change tracking see
                // the new value.
                pds.GetProperties()[propertyName].SetValue(row, newValue);

                // Ends the edit opened by the write, so on editable rows such as DataRowView the
                // value is committed to the row instead of staying a proposed value.
                if (row is IEditableObject)
                    ((IEditableObject)row).EndEdit();
            }
        }

        /// <summary>
        /// Устанавливает значение свойства объекта.
        /// </summary>
        /// <typeparam name="T">Тип значения свойства.</typeparam>
        /// <param name="row">Объект.</param>
        /// <param name="propertyName">Имя свойства.</param>
        /// <param name="value">Новое значение свойства.</param>
        public static void SetValue<T>(object row, string propertyName, T value)
        {
            // Boxes the value and defers to the untyped overload, so a null reference of type T is
            // stored as DBNull.
            SetValue(row, propertyName, (object)value);
        }

        /// <summary>
        /// Возвращает значение свойства объекта.
        /// </summary>
        /// <typeparam name="T">Тип значения свойства.</typeparam>
        /// <param name="row">Объект.</param>
        /// <param name="propertyName">Имя свойства.</param>
        /// <returns>Значение свойства объекта.</returns>
        public static T GetValue<T>(object row, string propertyName)
        {
            // The private overload already converts to T, so the cast only unboxes; a stored Int32
            // of 5 read with GetValue<long> becomes 5L.
            return (T)GetValue(row, propertyName, typeof(T));
        }

        /// <summary>
        /// Возвращает значение свойства объекта для типа T.
        /// </summary>
        /// <param name="row">Объект.</param>
        /// <param name="propertyName">Имя свойства.</param>
        /// <param name="typeValue">Тип.</param>
        /// <returns>Значение свойства объекта для типа T</returns>
        private static object GetValue(object row, string propertyName, Type typeValue)
        {
            // Nullability is decided from the requested type before any unwrapping: int? and
            // reference types count as nullable, int does not.
            return GetValue(row, propertyName, typeValue, NullableType(typeValue));
        }

        /// <summary>
        /// Возвращает значение свойства объекта для типа T.
        /// </summary>
        /// <param name="row">Объект.</param>
        /// <param name="propertyName">Имя свойства.</param>
        /// <param name="typeValue">Тип.</param>
        /// <param name="nullable">Возможно ли равно null.</param>
        /// <returns>Значение свойства объекта для типа T</returns>
        /// <exception cref="System.Exception">
        /// Не верный тип данных
        /// </exception>
        private static object GetValue(object row, string propertyName, Type typeValue, bool nullable)
        {
            // Nullable<T> is the only generic target accepted; it is reduced to T because
            // Convert.ChangeType cannot convert to Nullable<> directly.
            if (typeValue.IsGenericType)
            {
                if (typeValue.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    typeValue = typeValue.GetGenericArguments()[0];
                }
                else
                {
                    // Any other generic target, such as List<int>, is rejected with this
                    // exception.
                    throw new Exception("Не верный тип данных");
                }
            }

            var value = GetValue(row, propertyName);
            // A missing or DBNull value returns null for nullable targets; value types get a
            // substitute instead.
            if (value == null)
            {
                if (nullable)
                    return null;

                if (typeValue == typeof(string))
                    return string.Empty;

                // DateTime targets receive the current time, not DateTime.MinValue.
                if (typeValue == typeof(DateTime))
                    return DateTime.Now;

                if (typeValue == typeof(Image) || typeValue.IsAssignableFrom(typeof(Image)))
                    return null;

                // Remaining value types get their default through the parameterless constructor,
                // so int gives 0 and bool gives false.
                return Activator.CreateInstance(typeValue);
            }

            // Convertible values are changed to the target type, so a decimal 12.0 read as int
            // gives 12. Other values, such as byte arrays, are returned as stored and must already
            // be of type T for the cast in GetValue<T>.
            return (value is IConvertible)
                ? Convert.ChangeType(value, typeValue)
                : value;
        }

        /// <summary>
        /// Может ли тип содержать значение NULL.
        /// </summary>
        /// <param name="typeValue">Тип.</param>
        /// <returns>true - может, false - не может.</returns>
        private static bool NullableType(Type typeValue)
        {
            // IsClass covers string and other reference types; Nullable<T> is the only value type
            // reported as nullable.
            return (typeValue.IsGenericType &&
                (typeValue.GetGenericTypeDefinition() == typeof(Nullable<>))) ||
                typeValue.IsClass;
        }

        /// <summary>
        /// Возвращает имя свойства объекта.
        /// </summary>
        /// <param name="ColumnName">Имя колонки.</param>
        /// <returns>Имя свойства объекта.</returns>
        protected static string GetPropertyName(string ColumnName)
        {
            // Identity mapping: a column name is used directly as the property name.
            return ColumnName;
        }

        /// <summary>
        /// Возвращает строковое значение свойства объекта.
        /// </summary>
        /// <param name="row">Объект.</param>
        /// <param name="column">Колонка.</param>
        /// <returns>Значение свойства объекта.</returns>
        public static string GetStringValue(object row, string column)
        {
            // An empty format makes the value render through plain "{0}".
            return GetStringValue(row, column, string.Empty);
        }

        /// <summary>
        /// Возвращает строковое значение свойства объекта.
        /// </summary>
        /// <param name="row">Объект.</param>
        /// <param name="column">Колонка.</param>
        /// <param name="format">Формат вывода.</param>
        /// <returns>Значение свойства объекта.</returns>
        public static string GetStringValue(object row, string column, string format)
        {
            // The value is read through GetValue first, so DBNull becomes null and renders as an
            // empty string.
            return GetStringValueOnly(GetValue(row, column), format);
        }

        /// <summary>
        /// Возвращает строковое значение свойства объекта.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="format">Формат вывода.</param>
        /// <returns>Значение свойства объекта.</returns>
        public static string GetStringValueOnly(object value, string format)
        {
            // Builds a composite format: "dd.MM.yyyy" gives "{0:dd.MM.yyyy}", while a null or
            // empty format keeps "{0}".
            var f = "{0}";
            if (!string.IsNullOrEmpty(format))
            {
                f = "{0:" + format + "}";
            }
            // string.Format renders null as an empty string and uses the current culture, so
            // numbers and dates follow the machine's regional settings.
            return string.Format(f, value);
        }
    }
}
