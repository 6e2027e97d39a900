using GkhImport.ImportCore;
using GkhImport.OneS.OneS77;
using GkhImport.OneS.OneS77.DataTypes;
using GkhImport.OneSHelper;
using GkhImport.OneS.OneS_Integration;
using GkhImport.OneS.OneS_Integration.Accounts;
using GkhImport.OneS.OneS_Integration.DeviceMeterics;
using GkhImport.OneS.OneS_Integration.DevicesInfo;
using static GkhImport.OneS.OneS_Integration.OneS_ConfigurationMapping;
using GkhImport.OneS.OneS_Integration.PaymentCapCharges;
using GkhImport.OneS.OneS_Integration.PaymentCharges;
using GkhImport.OneS.OneS_Integration.PaymentDocuments;
using GkhImport.OneS.OneS_Integration.Payments;
using FenveVik.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace GkhImport.OneS.OneService
{
    /// <summary>
    /// Сервис доступа к данным 1С
    /// </summary>
    public class OneService77 : IOneService
    {
        // Текущее соединение с 1С: Документами
        private OneS_Application77 oneS_Application;
        // Конфигурация подключения
        private OneS_MapItem[] configurationMap;

        /// <summary>
        /// Конструктор
        /// </summary>
        public OneService77()
        {
            Logs.WriteLogInfo("Соединение с базой 1С77...");
            OneS_Application77 oneS_Application = new OneS_Application77();

            bool connected = oneS_Application.Initialize();
            if (connected == true)
                Logs.WriteLogInfo("Соединение с базой 1С77 установлено.");
            else
                throw new Exception("Не удается получить доступ к метаданным. Закройте все экземпляры \"1С Предприятие 7.7\", если проблема не решена, то перезапустите программу \"1С Предприятие 7.7\" в монопольном режиме, а после закройте.");

            // The configuration identifier is only logged. The column mapping below is the full
            // fixed one and does not depend on it.
            string onsConfigurationName = oneS_Application.COMServerMetaData.CallMember<string>("Идентификатор");
            Logs.WriteLog(string.Format("Текущая конфигурация 1С 7.7: \"{0}\"", onsConfigurationName));

            // The connection is stored only after initialization has succeeded, so a failed
            // connection ends construction with an exception.
            this.oneS_Application = oneS_Application;
            this.configurationMap = OneS_ConfigurationMapping.GetFullMapping();
        }

        /// <summary>
        /// Получить данные по лицевым счетам
        /// </summary>
        /// <returns>Данные по лицевым счетам</returns>
        public Account[] GetAccounts()
        {
            return GetData<Account>();
        }

        /// <summary>
        /// Получить данные по показаниям ИПУ
        /// </summary>
        /// <param name="startDate">Период с</param>
        /// <param name="endDate">Период по</param>
        /// <returns>Данные по показаниям ИПУ</returns>
        public DeviceMeteric[] GetDeviceMeterics(DateTime startDate, DateTime endDate)
        {
            return GetData<DeviceMeteric>(startDate, endDate);
        }

        /// <summary>
        /// Получить данные по приборам учета
        /// </summary>
        /// <returns>Данные по приборам учета</returns>
        public DeviceInfo[] GetDeviceInfo()
        {
            return GetData<DeviceInfo>();
        }

        /// <summary>
        /// Получить данные по начислениям
        /// </summary>
        /// <param name="startDate">Период с</param>
        /// <param name="endDate">Период по</param>
        /// <returns>Данные по начислениям</returns>
        public PaymentCharge[] GetPaymentCharges(DateTime startDate, DateTime endDate)
        {
            return GetData<PaymentCharge>(startDate, endDate);
        }

        /// <summary>
        /// Получить данные по начислениям на долю в общедомовом имуществе
        /// </summary>
        /// <param name="startDate">Период с</param>
        /// <param name="endDate">Период по</param>
        /// <returns>Данные по начислениям на долю в общедомовом имуществе</returns>
        public PaymentCapCharge[] GetPaymentCapCharges(DateTime startDate, DateTime endDate)
        {
            return GetData<PaymentCapCharge>(startDate, endDate);
        }

        /// <summary>
        /// Получить данные по платежным документам
        /// </summary>
        /// <param name="startDate">Период с</param>
        /// <param name="endDate">Период по</param>
        /// <returns>Данные по платежным документам</returns>
        public PaymentDocument[] GetPaymentDocuments(DateTime startDate, DateTime endDate)
        {
            return GetData<PaymentDocument>(startDate, endDate);
        }

        /// <summary>
        /// Получить данные по оплатам
        /// </summary>
        /// <param name="startDate">Период с</param>
        /// <param name="endDate">Период по</param>
        /// <returns>Данные по оплатам</returns>
        public Payment[] GetPayments(DateTime startDate, DateTime endDate)
        {
            return GetData<Payment>(startDate, endDate);
        }

        /// <summary>
        /// Освобождает ресурсы, связанные с этой службой
        /// </summary>
        public void Dispose()
        {
            // The service owns the connection, so disposing the service releases it.
            oneS_Application.Dispose();
        }

        /// <summary>
        /// Получить данные по подъездам
        /// </summary>
        /// <returns>Данные по подъездам</returns>
        public Entrance[] GetEntrances()
        {
            return GetData<Entrance>();
        }

        /// <summary>
        /// Получить данные по домам
        /// </summary>
        /// <returns>Данные по домам</returns>
        public Home[] GetHomes()
        {
            return GetData<Home>();
        }

        /// <summary>
        /// Получить данные по помещениям
        /// </summary>
        /// <returns>Данные по помещениям</returns>
        public Premise[] GetPremises()
        {
            return GetData<Premise>();
        }

        /// <summary>
        /// Получить данные по данным лицевого счета
        /// </summary>
        /// <returns>Данные по данным лицевого счета</returns>
        public AccountData[] GetAccountData()
        {
            return GetData<AccountData>();
        }

        /// <summary>
        /// Получить данные
        /// </summary>
        /// <param name="startDate">Период с</param>
        /// <param name="endDate">Период по</param>
        /// <returns>Данные</returns>
        private T[] GetData<T>(DateTime? startDate = null, DateTime? endDate = null)
        {
            // Получить метод выгрузки данных по коду клас сданных
            var configuration = configurationMap.Where(p => p.Type == typeof(T)).SingleOrDefault();
            // The mapping must contain exactly one entry for T. With no entry, this exception is
            // thrown; with more than one, SingleOrDefault throws instead.
            if (configuration == null)
                throw new ArgumentException("T");

            // Вызов метода в 1С для получения данных
            object table;
            try
            {
                // Only mappings flagged with ForwardDates pass the period to the remote method.
                // For the others, the dates are ignored even when supplied, and for the
                // parameterless Get methods both stay null.
                if (configuration.ForwardDates == true)
                    table = oneS_Application.COMServerObject.CallMethod(configuration.OneSMethodName, startDate, endDate);
                else
                    table = oneS_Application.COMServerObject.CallMethod(configuration.OneSMethodName);
            }
            catch (Exception ex)
            {
                Logs.WriteLog(string.Format("\"{0}\" - Ошибка выгрузки: {1}", configuration.Name, ex));
                // Any failure of the remote call turns into a null result, not an exception.
                // Callers of the public Get methods must therefore expect null as well as an empty
                // array.
                return null;
            }

            OneS_ValueTableType oneS_ValueTable = new OneS_ValueTableType(table);

            // Заполнение данных
            var tasks = new List<Task<T>>();
            // Rows of the value table are numbered from 1, so the loop runs from 1 through
            // LinesCnt() inclusive. An empty table starts no tasks and yields an empty array, not
            // null.
            for (int rowNumber = 1; rowNumber <= oneS_ValueTable.LinesCnt(); rowNumber++)
            {
                // Each row is mapped on its own task. All tasks read the same table object
                // concurrently, and each builds its own entity.
                Task<T> task = GetElementAsync<T>(oneS_ValueTable, rowNumber);

                tasks.Add(task);
            }

            var allTasks = tasks.ToArray();
            // WaitAll blocks until every row is mapped. An exception in any row surfaces here as
            // an AggregateException, and no partial result is returned.
            Task.WaitAll(allTasks);

            // The results come from the task list, so the output keeps row order, even though the
            // rows may finish in any order.
            var result = tasks.Select(p => p.Result);

            Logs.WriteLog(string.Format("\"{0}\" - Выгрузка завершена.", configuration.Name));

            return result.ToArray();
        }

        private Task<T> GetElementAsync<T>(OneS_ValueTableType table, int rowNumber)
        {
            Task<T> task = Task.Factory.StartNew(() => GetElement<T>(table, rowNumber));
            return task;
        }


        private T GetElement<T>(OneS_ValueTableType table, int rowNumber)
        {
            // T needs a public parameterless constructor. Only public fields are filled, and
            // properties are ignored.
            T entity = Activator.CreateInstance<T>();
            FieldInfo[] fields = entity.GetType().GetFields();
            foreach (var field in fields)
            {
                // Static fields are shared across all instances and would be overwritten by every
                // row, so only instance fields are mapped.
                if (field.IsStatic == true)
                    continue;

                SetFieldValue<T>(entity, field, table, rowNumber);
            }

            return entity;
        }

        /// <summary>
        /// Заполнить значения поля объекта
        /// </summary>
        /// <typeparam name="T">Тип объекта</typeparam>
        /// <param name="entity">Объект</param>
        /// <param name="field">Описание поля объекта</param>
        /// <param name="table">Таблица с исходными данными</param>
        /// <param name="rowNumber">Строка с исходными данными</param>
        private void SetFieldValue<T>(T entity, FieldInfo field, OneS_ValueTableType table, int rowNumber)
        {
            Type fieldType = field.FieldType;

            // Dispatch depends on two properties: whether the field is an array, and whether its
            // type counts as simple. Any combination of these picks exactly one filler.
            if (fieldType.IsArray == false && fieldType.IsSimple() == true)
                SetSimpleNonArrayField<T>(entity, field, table, rowNumber);
            else if (fieldType.IsArray == true && fieldType.IsSimple() == true)
                SetSimpleArrayField<T>(entity, field, table, rowNumber);
            else if (fieldType.IsArray == false && fieldType.IsSimple() == false)
                SetComplexNonArrayField<T>(entity, field, table, rowNumber);
            else if (fieldType.IsArray == true && fieldType.IsSimple() == false)
                SetComplexArrayField<T>(entity, field, table, rowNumber);
        }

        /// <summary>
        /// Заполнить значения простого не табличного поля объекта
        /// </summary>
        /// <typeparam name="T">Тип объекта</typeparam>
        /// <param name="entity">Объект</param>
        /// <param name="field">Описание поля объекта</param>
        /// <param name="table">Таблица с исходными данными</param>
        /// <param name="rowNumber">Строка с исходными данными</param>
        private void SetSimpleNonArrayField<T>(T entity, FieldInfo field, OneS_ValueTableType table, int rowNumber)
        {
            // A field with no matching column is left untouched, so a type may declare fields that
            // a given export does not provide.
            if (table.Columns.Any(p => p == field.Name))
            {
                var value = table.GetValue(rowNumber, field.Name);
                var typedValue = OneServiceHelper.ChangeType(value, field.FieldType);

                // Null or default values are never written. The field keeps whatever value the
                // type's constructor gave it.
                if (typedValue.IsNullOrDefault77() == false)
                {
                    field.SetValue(entity, typedValue);
                }
            }
        }

        /// <summary>
        /// Заполнить значения простого табличного поля объекта
        /// </summary>
        /// <typeparam name="T">Тип объекта</typeparam>
        /// <param name="entity">Объект</param>
        /// <param name="field">Описание поля объекта</param>
        /// <param name="table">Таблица с исходными данными</param>
        /// <param name="rowNumber">Строка с исходными данными</param>
        private void SetSimpleArrayField<T>(T entity, FieldInfo field, OneS_ValueTableType table, int rowNumber)
        {
            var oneToManyAttr = field.GetCustomAttributes(typeof(IntegrationOneToMany), false).SingleOrDefault() as IntegrationOneToMany;
            var orderOnly1EntityAttr = field.GetCustomAttributes(typeof(IntegrationOrderOnlyFirstEntity), false).SingleOrDefault() as IntegrationOrderOnlyFirstEntity;

            IList values = OneServiceHelper.GetList(field.FieldType.GetElementType());

            // Array elements come from numbered columns: a field named X with a Count of 3 reads
            // X1, X2 and X3. The field must carry IntegrationOneToMany, whose Count sets the upper
            // bound.
            for (int attributeCnt = 1; attributeCnt <= oneToManyAttr.Count; attributeCnt++)
            {
                // Prevents getting more than 1 entiy of an array
                if (attributeCnt > 1 && orderOnly1EntityAttr != null)
                    continue;

                // A missing numbered column is skipped, and so is a null or default value. The
                // resulting array can be shorter than Count, and its positions no longer match the
                // column suffixes.
                if (table.Columns.Any(p => p == string.Format("{0}{1}", field.Name, attributeCnt)))
                {
                    var value = table.GetValue(rowNumber, string.Format("{0}{1}", field.Name, attributeCnt));
                    var typedValue = OneServiceHelper.ChangeType(value, field.FieldType.GetElementType());

                    if (typedValue.IsNullOrDefault77() == false)
                        values.Add(typedValue);
                }
            }

            // When nothing was collected, the field keeps its default rather than receiving an
            // empty array.
            if (values.Count > 0)
            {
                Array arrayValue = Array.CreateInstance(field.FieldType.GetElementType(), values.Count);
                values.CopyTo(arrayValue, 0);
                field.SetValue(entity, arrayValue);
            }
        }

        /// <summary>
        /// Заполнить значения сложного не табличного поля объекта
        /// </summary>
        /// <typeparam name="T">Тип объекта</typeparam>
        /// <param name="entity">Объект</param>
        /// <param name="field">Описание поля объекта</param>
        /// <param name="table">Таблица с исходными данными</param>
        /// <param name="rowNumber">Строка с исходными данными</param>
        private void SetComplexNonArrayField<T>(T entity, FieldInfo field, OneS_ValueTableType table, int rowNumber)
        {
            object complexEntity = Activator.CreateInstance(field.FieldType);
            FieldInfo[] fields = complexEntity.GetType().GetFields();

            foreach (var complexTypeField in fields)
            {
                if (table.Columns.Any(p => p == complexTypeField.Name))
                {
                    var value = table.GetValue(rowNumber, complexTypeField.Name);
                    var typedValue = OneServiceHelper.ChangeType(value, complexTypeField.FieldType);

                    if (typedValue.IsNullOrDefault77() == false)
                        complexTypeField.SetValue(complexEntity, typedValue);
                }
            }

            // The nested object is attached only if at least one of its fields was filled.
            // Otherwise the field stays null. Its fields read columns named after the nested field
            // itself, with no prefix.
            if (complexEntity.IsAllNullOrDefault77() == false)
                field.SetValue(entity, complexEntity);
        }

        /// <summary>
        /// Заполнить значения сложного табличного поля объекта
        /// </summary>
        /// <typeparam name="T">Тип объекта</typeparam>
        /// <param name="entity">Объект</param>
        /// <param name="field">Описание поля объекта</param>
        /// <param name="table">Таблица с исходными данными</param>
        /// <param name="rowNumber">Строка с исходными данными</param>
        private void SetComplexArrayField<T>(T entity, FieldInfo field, OneS_ValueTableType table, int rowNumber)
        {
            var oneToManyAttr = field.GetCustomAttributes(typeof(IntegrationOneToMany), false).SingleOrDefault() as IntegrationOneToMany;
            IList complexEntityArray = OneServiceHelper.GetList(field.FieldType.GetElementType());

            // Each index from 1 to Count builds one element. Every field of the element type reads
            // the column named after that field plus the index, for example Value2 for the second
            // element.
            for (int attributeCnt = 1; attributeCnt <= oneToManyAttr.Count; attributeCnt++)
            {
                object complexEntity = Activator.CreateInstance(field.FieldType.GetElementType());
                FieldInfo[] fields = field.FieldType.GetElementType().GetFields();

                foreach (FieldInfo arrayField in fields)
                {
                    var orderOnly1EntityFieldAttr = arrayField.GetCustomAttributes(typeof(IntegrationOrderOnlyFirstEntity), false).SingleOrDefault() as IntegrationOrderOnlyFirstEntity;

                    object columnValue = null;

                    // Prevents getting more than 1 entiy of an array
                    if (attributeCnt > 1 & orderOnly1EntityFieldAttr != null)
                        continue;

                    if (table.Columns.Any(p => p == string.Format("{0}{1}", arrayField.Name, attributeCnt)))
                    {
                        columnValue = table.GetValue(rowNumber, string.Format("{0}{1}", arrayField.Name, attributeCnt));
                    }

                    // Conversion runs even when the column is absent, with a null input. The
                    // result then reaches the null-or-default check below.
                    var typedValue = OneServiceHelper.ChangeType(columnValue, arrayField.FieldType);

                    if (typedValue.IsNullOrDefault77() == false)
                    {
                        arrayField.SetValue(complexEntity, typedValue);
                    }
                }

                // An element whose fields all stayed null or default is dropped, so gaps in the
                // numbered columns do not produce empty entries.
                if (complexEntity.IsAllNullOrDefault77() == false)
                    complexEntityArray.Add(complexEntity);
            }

            if (complexEntityArray.Count > 0)
            {
                Array arrayValue = Array.CreateInstance(field.FieldType.GetElementType(), complexEntityArray.Count);
                complexEntityArray.CopyTo(arrayValue, 0);
                field.SetValue(entity, arrayValue);
            }
        }
    }
}
