// Stand-in for the 1C:Enterprise 8.3 COM connector (V83.COMConnector; the real one can't be had):
// Connect("File=\"<folder>\";Usr=...;pwd=...") opens the infobase folder (see Infobase), the
// connection's ObmeVio module answers the export methods with value tables.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace OneC
{
    [ComVisible(true), ProgId("V83.COMConnector")]
    public class V83COMConnectorComObject
    {
        public object Connect(string connectionString)
        {
            var match = Regex.Match(connectionString ?? "", "File=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            if (!match.Success) throw new ArgumentException("Строка соединения не содержит File=: " + connectionString);
            return new V83ConnectionComObject(new Infobase(match.Groups[1].Value));
        }
    }

    public class V83ConnectionComObject
    {
        readonly Infobase infobase;

        internal V83ConnectionComObject(Infobase infobase)
        {
            this.infobase = infobase;
            ObmeVio = new V83ModuleComObject(infobase);
        }

        public V83MetadataComObject Метаданные => new V83MetadataComObject { Синоним = infobase.ConfigurationName };

        /// <summary>
        /// The configuration's export module.
        /// </summary>
        public V83ModuleComObject ObmeVio { get; }
    }

    public class V83MetadataComObject
    {
        public string Синоним { get; set; }
    }

    /// <summary>
    /// The export functions gkh<Table>Export of the ObmeVio module: without arguments, or with the period (start,
    /// end) for the period tables.
    /// </summary>
    public class V83ModuleComObject
    {
        readonly Infobase infobase;

        internal V83ModuleComObject(Infobase infobase) { this.infobase = infobase; }

        V83ValueTableComObject Read(string name, object start = null, object end = null) => new V83ValueTableComObject(infobase.Read(name, start, end));

        public V83ValueTableComObject gkhAccountsExport() => Read("Accounts");
        public V83ValueTableComObject gkhAccountDataExport() => Read("AccountData");
        public V83ValueTableComObject gkhHomeExport() => Read("Home");
        public V83ValueTableComObject gkhEntranceExport() => Read("Entrance");
        public V83ValueTableComObject gkhPremiseExport() => Read("Premise");
        public V83ValueTableComObject gkhDevicesInfoExport() => Read("DevicesInfo");
        public V83ValueTableComObject gkhDevicesMetricsExport(object start, object end) => Read("DevicesMetrics", start, end);
        public V83ValueTableComObject gkhPaymentChargesExport(object start, object end) => Read("PaymentCharges", start, end);
        public V83ValueTableComObject gkhPaymentCapChargesExport(object start, object end) => Read("PaymentCapCharges", start, end);
        public V83ValueTableComObject gkhPaymentDocumentsExport(object start, object end) => Read("PaymentDocuments", start, end);
        public V83ValueTableComObject gkhPaymentsExport(object start, object end) => Read("Payments", start, end);
    }

    /// <summary>
    /// A value table: Count(), Columns.Count()/Get(i).Name, Get(row) with the row's columns as
    /// properties.
    /// </summary>
    public class V83ValueTableComObject
    {
        readonly Table table;

        internal V83ValueTableComObject(Table table)
        {
            this.table = table;
            Columns = new V83ColumnsComObject(table.Columns);
        }

        public V83ColumnsComObject Columns { get; }

        public int Count() => table.Rows.Count;

        public object Get(int index) => RowTypes.Create(table.Columns, table.Rows[index]);
    }

    public class V83ColumnsComObject
    {
        readonly string[] names;

        internal V83ColumnsComObject(string[] names) { this.names = names; }

        public int Count() => names.Length;

        public V83ColumnComObject Get(int index) => new V83ColumnComObject { Name = names[index] };
    }

    public class V83ColumnComObject
    {
        public string Name { get; set; }
    }
}
