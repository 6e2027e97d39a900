namespace GkhImport.DataTranferScheme
{
    /// <summary>
    /// One column of a template sheet: where it stands (SheetName, ColumnIndex), the template's
    /// field name (ExcelColNamePrefix + "_" + ColCodeBase, with "_1".."_N" for a repeated column
    /// of MaxColumnCount cells), and the database field it maps to (TableName.FieldName = code).
    /// </summary>
    public class ColumnDescription
    {
        public ColumnDescription(string sheetName, int columnIndex, string excelColNamePrefix, string colCodeBase,
            ColumnDescriptionType columnType, int maxColumnCount, bool mandatory, string formatString,
            string tableName, string fieldName, string[] headers)
        {
            SheetName = sheetName;
            ColumnIndex = columnIndex;
            ExcelColNamePrefix = excelColNamePrefix;
            ColCodeBase = colCodeBase;
            ColumnType = columnType;
            MaxColumnCount = maxColumnCount;
            Mandatory = mandatory;
            FormatString = formatString ?? "";
            TableName = tableName;
            FieldName = fieldName;
            Headers = headers;
        }

        public string SheetName { get; }
        public int ColumnIndex { get; }
        public string ExcelColNamePrefix { get; }
        public string ColCodeBase { get; }
        public ColumnDescriptionType ColumnType { get; }
        public int MaxColumnCount { get; }
        public bool Mandatory { get; }
        public string FormatString { get; }
        public string TableName { get; }
        public string FieldName { get; }
        public string[] Headers { get; }

        /// <summary>
        /// How many cells of a repeated column the current row has filled.
        /// </summary>
        public int ColumnValueCount { get; private set; }

        /// <summary>
        /// Takes the next cell of a repeated column: its 1-based number, or 0 when all
        /// MaxColumnCount cells are filled.
        /// </summary>
        public int NextColumnValue()
        {
            if (ColumnValueCount >= MaxColumnCount) return 0;
            return ++ColumnValueCount;
        }

        public void ResetColumnValue()
        {
            ColumnValueCount = 0;
        }
    }
}
