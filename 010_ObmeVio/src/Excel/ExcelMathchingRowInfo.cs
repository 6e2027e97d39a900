namespace ObmeVio.Excel
{
    using DBModel.Repository;

    /// <summary>
    /// База, из которой заполняются листы шаблона: SysCode - код листа (ячейка A1), Code - код, который пишется в первую колонку строки
    /// </summary>
    internal class ExcelMathchingRowInfo
    {
        public string SysCode { get; set; }
        public string Code { get; set; }
        public DBInfo DBInfo { get; set; }
    }

    /// <summary>
    /// База, адреса домов которой пишутся на лист "address" в колонку поля FieldName
    /// </summary>
    internal class ExcelMathchingAddressRowInfo
    {
        public string FieldName { get; set; }
        public DBInfo DBInfo { get; set; }
    }
}
