namespace ObmeVio.Excel.Comparer
{
    /// <summary>
    /// Вид различия между сравниваемыми книгами
    /// </summary>
    public enum DiffTypeEnum
    {
        /// <summary>Ячейка одной и той же строки</summary>
        Cell,
        /// <summary>Ячейка строки, найденной по адресу</summary>
        AddressCell,
        /// <summary>Строка есть только в одной книге</summary>
        Row
    }
}
