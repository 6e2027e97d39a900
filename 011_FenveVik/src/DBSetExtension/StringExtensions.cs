namespace FenveVik.DBSetExtension
{
    /// <summary>
    /// Форма расширения для сравнения строк по правилам <see cref="DBData.IsEquals"/>
    /// </summary>
    public static class StringExtensions
    {
        public static bool IsEquals(this string value1, string value2)
        {
            return DBData.IsEquals(value1, value2);
        }
    }
}
