// Stand-in for the 1C:Enterprise 7.7 automation server (V77.Application; the real one can't be
// had): Initialize opens the infobase folder named by the connection string, or by the
// environment variable ONEC77_BASE when the string is empty (see Infobase); the export methods
// answer with 7.7 value tables (rows and columns from 1).
using System;
using System.Runtime.InteropServices;

namespace OneC
{
    [ComVisible(true), ProgId("V77.Application")]
    public class V77ApplicationComObject
    {
        Infobase infobase;

        /// <summary>
        /// The trade-mode token passed back to Initialize.
        /// </summary>
        public object rmTrade => "rmTrade";

        public bool Initialize(object mode, string connectionString, string flags)
        {
            string folder = !string.IsNullOrEmpty(connectionString) ? connectionString.Trim('/', ' ').Replace("/D", "").Trim('"', ' ')
                : Environment.GetEnvironmentVariable("ONEC77_BASE");
            if (string.IsNullOrEmpty(folder)) return false;
            infobase = new Infobase(folder);
            return true;
        }

        public V77MetaDataComObject MetaData => new V77MetaDataComObject { Идентификатор = infobase.ConfigurationName };

        V77ValueTableComObject Read(string name, object start = null, object end = null) => new V77ValueTableComObject(infobase.Read(name, start, end));

        public V77ValueTableComObject gkhAccountsExport() => Read("Accounts");
        public V77ValueTableComObject gkhAccountDataExport() => Read("AccountData");
        public V77ValueTableComObject gkhHomeExport() => Read("Home");
        public V77ValueTableComObject gkhEntranceExport() => Read("Entrance");
        public V77ValueTableComObject gkhPremiseExport() => Read("Premise");
        public V77ValueTableComObject gkhDevicesInfoExport() => Read("DevicesInfo");
        public V77ValueTableComObject gkhDevicesMetricsExport(object start, object end) => Read("DevicesMetrics", start, end);
        public V77ValueTableComObject gkhPaymentChargesExport(object start, object end) => Read("PaymentCharges", start, end);
        public V77ValueTableComObject gkhPaymentCapChargesExport(object start, object end) => Read("PaymentCapCharges", start, end);
        public V77ValueTableComObject gkhPaymentDocumentsExport(object start, object end) => Read("PaymentDocuments", start, end);
        public V77ValueTableComObject gkhPaymentsExport(object start, object end) => Read("Payments", start, end);
    }

    public class V77MetaDataComObject
    {
        public string Идентификатор { get; set; }
    }

    /// <summary>
    /// ТаблицаЗначений of 7.7: КоличествоСтрок, КоличествоКолонок, ПолучитьПараметрыКолонки(i)
    /// (the column's name) and ПолучитьЗначение(row, column name), rows and columns from 1.
    /// </summary>
    public class V77ValueTableComObject
    {
        readonly Table table;

        internal V77ValueTableComObject(Table table) { this.table = table; }

        public int КоличествоСтрок() => table.Rows.Count;

        public int КоличествоКолонок() => table.Columns.Length;

        public string ПолучитьПараметрыКолонки(int column) => table.Columns[column - 1];

        public object ПолучитьЗначение(int row, object column)
        {
            int index = column is string ? Array.IndexOf(table.Columns, (string)column) : Convert.ToInt32(column) - 1;
            return index < 0 ? null : table.Rows[row - 1][index];
        }
    }
}
