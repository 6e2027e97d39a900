/*
 * Reads reference and period data out of a 1C 8.3 database over COM and turns each result row into
 * a typed entity object. The constructor opens the connection and loads a map from entity type to
 * the name of the 1C export method. Each public getter calls GetData, which invokes that export
 * method, keeps the returned table in a shared field and builds one entity per row. Entity fields
 * are filled by reflection from same-named columns. The table and its cached column names are
 * instance state, so one load must finish before the next starts on the same instance.
 */
using GkhImport.ImportCore;
using GkhImport.OneS.OneS83;
using GkhImport.OneS.OneS_Integration;
using GkhImport.OneSHelper;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using GkhImport.OneS.OneS_Integration.Accounts;
using GkhImport.OneS.OneS_Integration.DeviceMeterics;
using GkhImport.OneS.OneS_Integration.DevicesInfo;
using GkhImport.OneS.OneS_Integration.PaymentCapCharges;
using GkhImport.OneS.OneS_Integration.PaymentCharges;
using GkhImport.OneS.OneS_Integration.PaymentDocuments;
using GkhImport.OneS.OneS_Integration.Payments;

namespace GkhImport.OneS.OneService
{
    public class OneService83 : IOneService, IDisposable
    {
        /// <summary>
        /// Owns the COM connection; Dispose releases it, so no getter can be used afterwards.
        /// </summary>
        private readonly OneS_Application83 oneS_Application;
        private readonly OneS_ConfigurationMapping.OneS_MapItem[] configurationMap;
        /// <summary>
        /// The result table of the load in progress; Columns reads its column names from here.
        /// </summary>
        private dynamic table;
        /// <summary>
        /// Column-name cache for the current table; GetData clears it after each load so the next
        /// table is read afresh.
        /// </summary>
        private string[] columns;

        /// <summary>
        /// Throws if Initialize reports failure, so a constructed instance always has a live
        /// connection and a loaded mapping.
        /// </summary>
        public OneService83(string path, string userName, string password)
        {
            Logs.WriteLogInfo("Соединение с базой 1С83...");
            
            var oneS_Application = new OneS_Application83();
            var result = oneS_Application.Initialize(path, userName, password);
            if (result)
                Logs.WriteLogInfo("Соединение с базой 1С83 установлено.");
            else
                throw new Exception("Не удается получить доступ к метаданным.");
            

            // The configuration synonym is read from the metadata only to log which configuration
            // is connected.
            dynamic configurationName = oneS_Application.v83ComConnection.Метаданные.Синоним;
            Logs.WriteLog(String.Format("Текущая конфигурация 1С 8.3: \"{0}\"", configurationName), FenveVik.Logging.LogLevel.Information);

            this.oneS_Application = oneS_Application;

            configurationMap = OneS_ConfigurationMapping.GetFullMapping();
        
        }

        public Account[] GetAccounts()
        {
            return GetData<Account>();
        }

        public DeviceMeteric[] GetDeviceMeterics(DateTime startDate, DateTime endDate)
        {
            return GetData<DeviceMeteric>(startDate, endDate);
        }

        public DeviceInfo[] GetDeviceInfo()
        {
            return GetData<DeviceInfo>();
        }

        public PaymentCharge[] GetPaymentCharges(DateTime startDate, DateTime endDate)
        {
            return GetData<PaymentCharge>(startDate, endDate);
        }

        public PaymentCapCharge[] GetPaymentCapCharges(DateTime startDate, DateTime endDate)
        {
            return GetData<PaymentCapCharge>(startDate, endDate);
        }

        public PaymentDocument[] GetPaymentDocuments(DateTime startDate, DateTime endDate)
        {
            return GetData<PaymentDocument>(startDate, endDate);
        }

        public Payment[] GetPayments(DateTime startDate, DateTime endDate)
        {
            return GetData<Payment>(startDate, endDate);
        }

        public Entrance[] GetEntrances()
        {
            return GetData<Entrance>();
        }

        public Home[] GetHomes()
        {
            return GetData<Home>();
        }

        public Premise[] GetPremises()
        {
            return GetData<Premise>();
        }

        public AccountData[] GetAccountData()
        {
            return GetData<AccountData>();
        }

        public void Dispose()
        {
            oneS_Application.Dispose();
        }

        /// <summary>
        /// Builds the column list once per table by asking the COM columns collection for each name
        /// by index, then serves the cached array for every field lookup in the same load.
        /// </summary>
        private string[] Columns
        {
            get
            {
                if (columns == null)
                {
                    var temp = new List<string>();
                    for (int i = 0; i < table.Columns.Count(); i++)
                        temp.Add(table.Columns.Get(i).Name);

                    columns = temp.ToArray();
                }

                return columns;
            }
        }

        /// <summary>
        /// For date-bound entities the map entry sets ForwardDates, and the two dates are passed to
        /// the 1C method as its two arguments; otherwise it is called without arguments.
        /// </summary>
        private T [] GetData<T>(DateTime? startDate = null, DateTime? endDate = null)
        {
            // SingleOrDefault means exactly one map entry per entity type is expected; two entries
            // for one type would throw here.
            var map = configurationMap.Where(p => p.Type == typeof(T)).SingleOrDefault();
            if (map == null)
                throw new ArgumentException("T");

            dynamic result;
            try
            {
                if (map.ForwardDates)
                    result = COMExtentions.CallMethod(oneS_Application.v83ComConnection.ObmeVio, map.OneSMethodName, new object[] { startDate, endDate });
                else
                    result = COMExtentions.CallMethod(oneS_Application.v83ComConnection.ObmeVio, map.OneSMethodName);
            }
            catch (Exception ex)
            {
                Logs.WriteLog(string.Format("\"{0}\" - Ошибка выгрузки: {1}", map.Name, ex));
                return null;
            }

            // The table must be stored before any row is converted, because Columns reads its
            // names from this field.
            table = result;
            var tasks = new List<Task<T>>();
            // Tasks are added in row order, so the final Select returns entities in the same order
            // as the 1C table.
            for (int i = 0; i < result.Count(); i++)
                tasks.Add(GetElementAsync<T>(result, i));

            var tasksArray = tasks.ToArray();
            Task.WaitAll(tasksArray);

            Logs.WriteLog(string.Format("\"{0}\" - Выгрузка завершена.", map.Name), FenveVik.Logging.LogLevel.Information);

            columns = null;
            return tasksArray.Select(p => p.Result).ToArray();
        }
        
        /// <summary>
        /// The task is waited on before it is returned, so rows are converted one after another and
        /// WaitAll in GetData finds every task already finished.
        /// </summary>
        private Task<T> GetElementAsync<T>(dynamic result, int rowNumber)
        {
            var task = Task.Factory.StartNew(() =>
            {
                return (T)this.GetElement<T>(result, rowNumber);
            });
            task.Wait();
            return task;
        }
        /// <summary>
        /// T needs a public parameterless constructor; only its public instance fields are filled,
        /// and properties are ignored.
        /// </summary>
        private T GetElement<T>(dynamic result, int rowNumber)
        {
            T entity = (T)Activator.CreateInstance(typeof(T));

            var fields = entity.GetType().GetFields();
            foreach (var field in fields)
            {
                if (field.IsStatic)
                    continue;
                this.SetFieldValue(entity, field, result, rowNumber);
            }
            return entity;
        }

        /// <summary>
        /// The four checks cover the four combinations of array or not and simple or not, so
        /// exactly one setter runs for each field.
        /// </summary>
        private void SetFieldValue<T>(T entity, FieldInfo field, dynamic table, int rowNumber)
        {
            var fieldType = field.FieldType;


            if (!fieldType.IsArray && fieldType.IsSimple())
                SetSimpleNonArrayField(entity, field, table, rowNumber);


            //проверяем на массив
            if (fieldType.IsArray && fieldType.IsSimple())
                SetSimpleArrayField(entity, field, table, rowNumber);


            var isComplexType = field.FieldType;
            if (!isComplexType.IsArray && !fieldType.IsSimple())
            {
                SetComplexNonArrayField(entity, field, table, rowNumber);
            }


            //проверяем на массив
            if (isComplexType.IsArray && !fieldType.IsSimple())
            {
                SetComplexArrayField(entity, field, table, rowNumber);
            }
        }

        /// <summary>
        /// A field with no matching column, or whose converted value counts as null or default,
        /// keeps whatever value its constructor gave it.
        /// </summary>
        private void SetSimpleNonArrayField<T>(T entity, FieldInfo field, dynamic table, int rowNumber)
        {
            if (Columns.Any(p => p == field.Name))
            {
                object value = COMExtentions.CallMember<object>((object)table.Get(rowNumber), field.Name);
                // An empty string from 1C is treated as no value, so the field is left unset
                // instead of receiving an empty string.
                if (value.ToString() == String.Empty)
                    value = null;
                var result = OneServiceHelper.ChangeType(value, field.FieldType);

                if (!result.IsNullOrDefault83())
                {
                    field.SetValue(entity, result);
                }
            }
        }

        /// <summary>
        /// Columns are looked up as the field name plus a 1-based index up to the
        /// IntegrationOneToMany count; for a field Phone with Count 3 that is Phone1, Phone2 and
        /// Phone3.
        /// </summary>
        private void SetSimpleArrayField<T>(T entity, FieldInfo field, dynamic table, int rowNumber)
        {
            var count = field.GetCustomAttributes(typeof(IntegrationOneToMany), false).SingleOrDefault() as IntegrationOneToMany;
            var onlyFirstEntity = field.GetCustomAttributes(typeof(IntegrationOrderOnlyFirstEntity), false).SingleOrDefault() as IntegrationOrderOnlyFirstEntity;
            var list = OneServiceHelper.GetList(field.FieldType.GetElementType());

            for (int i = 1; i <= count.Count; i++)
            {
                // With IntegrationOrderOnlyFirstEntity only index 1 is read, giving an array of at
                // most one element.
                if (i > 1 && onlyFirstEntity != null)
                    continue;
                if (Columns.Any(p => p == String.Format("{0}{1}", field.Name, i)))
                {
                    object value = COMExtentions.CallMember<object>((object)table.Get(rowNumber), string.Format("{0}{1}", field.Name, i));
                    var result = OneServiceHelper.ChangeType(value, field.FieldType.GetElementType());

                    if (!result.IsNullOrDefault83()) list.Add(result);
                }
            }
            // Empty values are skipped rather than stored, so gaps close up: if Phone2 is empty
            // the array is Phone1, Phone3 with length 2, and with no values the field is not
            // assigned at all.
            if (list.Count > 0)
            {
                Array array = Array.CreateInstance(field.FieldType.GetElementType(), list.Count);
                list.CopyTo(array, 0);
                field.SetValue(entity, array);
            }
        }

        /// <summary>
        /// Nested fields are matched to columns by their own names with no prefix or index, so they
        /// share the row's column namespace with the outer entity.
        /// </summary>
        private void SetComplexNonArrayField<T>(T entity, FieldInfo field, dynamic table, int rowNumber)
        {
            object complexType = Activator.CreateInstance(field.FieldType);
            var complexTypeFields = complexType.GetType().GetFields();
            for (int i = 0; i < complexTypeFields.Length; i++)
            {
                var complexTypeField = complexTypeFields[i];
                if (Columns.Any(p => p == complexTypeField.Name))
                {
                    object value = COMExtentions.CallMember<object>((object)table.Get(rowNumber), complexTypeField.Name);
                    var result = OneServiceHelper.ChangeType(value, complexTypeField.FieldType);

                    if (!result.IsNullOrDefault83()) complexTypeField.SetValue(complexType, result);
                }
            }

            // The nested object is attached only if at least one of its fields got a value.
            if (!complexType.IsAllNullOrDefault83())
                field.SetValue(entity, complexType);
        }

        /// <summary>
        /// Each element index i from 1 to the IntegrationOneToMany count reads columns named after
        /// the element's fields plus i; for fields Name and Sum with Count 2 that is Name1, Sum1,
        /// Name2 and Sum2.
        /// </summary>
        private void SetComplexArrayField<T>(T entity, FieldInfo field, dynamic table, int rowNumber)
        {
            var count = field.GetCustomAttributes(typeof(IntegrationOneToMany), false).SingleOrDefault() as IntegrationOneToMany;
            var list = OneServiceHelper.GetList(field.FieldType.GetElementType());

            for (int i = 1; i <= count.Count; i++)
            {
                object complexType = Activator.CreateInstance(field.FieldType.GetElementType());
                var complexFields = field.FieldType.GetElementType().GetFields();
                for (int j = 0; j < complexFields.Length; j++)
                {
                    var arrayField = complexFields[j];
                    // Element fields marked IntegrationOrderOnlyFirstEntity are read for the first
                    // element only and stay default in later elements.
                    var isOnlyFirstEntity = arrayField.GetCustomAttributes(typeof(IntegrationOrderOnlyFirstEntity), false).SingleOrDefault() as IntegrationOrderOnlyFirstEntity != null;
                    if (i > 1 && isOnlyFirstEntity)
                        continue;
                    object value = null;
                    if (Columns.Any(p => p == String.Format("{0}{1}", arrayField.Name, i)))
                    {
                        value = COMExtentions.CallMember<object>((object)table.Get(rowNumber), String.Format("{0}{1}", arrayField.Name, i));
                    }

                    // A missing column leaves value null, which is still passed through ChangeType
                    // and then dropped by the default check.
                    var result = OneServiceHelper.ChangeType(value, arrayField.FieldType);
                    if (!result.IsNullOrDefault83())
                    {
                        arrayField.SetValue(complexType, result);
                    }
                }
                // Elements whose fields all stayed null or default are dropped, so the array
                // length is the number of indexes that produced any data.
                if (!complexType.IsAllNullOrDefault83()) list.Add(complexType);
            }

            if (list.Count > 0)
            {
                Array array = Array.CreateInstance(field.FieldType.GetElementType(), list.Count);
                list.CopyTo(array, 0);
                field.SetValue(entity, array);
            }
        }
    }
}
