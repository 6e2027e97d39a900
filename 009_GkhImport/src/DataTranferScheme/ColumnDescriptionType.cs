namespace GkhImport.DataTranferScheme
{
    /// <summary>
    /// How a target column gets its value during transfer.
    /// </summary>
    public enum ColumnDescriptionType
    {
        FieldToColumn,  // соотвествие поля - колонки из таблицы
        ValueToColumnFix, // фиксированное значение колонки
        ValueToColumnVar, // Значение колонки, задается определенной функцией
    }
}
