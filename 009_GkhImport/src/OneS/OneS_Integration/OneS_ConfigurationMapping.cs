/*
 * Lists in one fixed array how each imported entity type pairs with a table key and a descriptive
 * name. Each item derives from that key the names of the generated table and of the export and
 * test methods. Every GetFullMapping call builds new items, so a caller can change ForwardDates
 * without affecting other callers.
 */
using System;
using GkhImport.OneS.OneS_Integration.Accounts;
using GkhImport.OneS.OneS_Integration.DeviceMeterics;
using GkhImport.OneS.OneS_Integration.DevicesInfo;
using GkhImport.OneS.OneS_Integration.PaymentCharges;
using GkhImport.OneS.OneS_Integration.PaymentDocuments;
using GkhImport.OneS.OneS_Integration.Payments;
using GkhImport.OneS.OneS_Integration.PaymentCapCharges;
using GkhImport.OneS.OneS_Integration;

namespace GkhImport.OneS.OneS_Integration
{
    static class OneS_ConfigurationMapping
    {
        internal static OneS_MapItem[] GetFullMapping()
        {
            return new OneS_MapItem[]{
                new OneS_MapItem(typeof(Account), "Accounts", "Справочники"),
                new OneS_MapItem(typeof(DeviceMeteric), "DevicesMetrics", "Показания приборов учета", forwardDates: true),
                new OneS_MapItem(typeof(DeviceInfo), "DevicesInfo", "Приборы учета"),
                new OneS_MapItem(typeof(PaymentCharge), "PaymentCharges", "Начисления", forwardDates: true),
                new OneS_MapItem(typeof(PaymentCapCharge), "PaymentCapCharges", "Начисления капитальный ремонт", forwardDates: true),
                new OneS_MapItem(typeof(PaymentDocument), "PaymentDocuments", "Платежные документы", forwardDates: true),
                new OneS_MapItem(typeof(Payment), "Payments", "Оплаты", forwardDates: true),
                new OneS_MapItem(typeof(AccountData), "AccountData", "Лицевые счета"),
                new OneS_MapItem(typeof(Premise), "Premise", "Помещения"),
                new OneS_MapItem(typeof(Home), "Home", "ОЖФ"),
                new OneS_MapItem(typeof(Entrance), "Entrance", "Подъезды")
            };
        }

        /// <summary>
        /// Описывает связанные между собой 1-С Таблицу, 1-С Метод, внутреннюю таблицу программы.
        /// </summary>
        internal class OneS_MapItem
        {
            /// <summary>
            /// Тип передаваемы через 1-С объектов.
            /// </summary>
            public Type Type;

            /// <summary>
            /// Таблица однгосящаяся к переданному типу.
            /// </summary>
            public string TableName;

            public string Name;

            /// <summary>
            /// The prefix and postfixes are fixed, so renaming a TableName changes all three
            /// derived names together.
            /// </summary>
            private const string prefix = "gkh";

            private const string tablePostfix = "Table";

            private const string methodPostfix = "Export";

            private const string testMethodPostfix = "Test";

            public OneS_MapItem(Type type, string tableName, string name, bool forwardDates = false)
            {
                // Both strings are required: a null or empty one throws an ArgumentException
                // naming the parameter. The type is stored as given.
                if (string.IsNullOrEmpty(tableName))
                    throw new ArgumentException("tableName");
                this.Type = type;
                this.TableName = tableName;
                if (string.IsNullOrEmpty(name))
                    throw new ArgumentException("name");
                this.Name = name;
                this.ForwardDates = forwardDates;
            }

            public bool ForwardDates { get; set; }

            /// <summary>
            /// Every derived name is "gkh" + TableName + postfix; for "Accounts" they are
            /// gkhAccountsTable, gkhAccountsExport and gkhAccountsTest.
            /// </summary>
            public string GeneratedTableName
            {
                get
                {
                    return prefix + TableName + tablePostfix;
                }
            }

            public string OneSMethodName
            {
                get
                {
                    return prefix + TableName + methodPostfix;
                }
            }

            public string OneSTestMethodName
            {
                get
                {
                    return prefix + TableName + testMethodPostfix;
                }
            }
        }
    }
}
