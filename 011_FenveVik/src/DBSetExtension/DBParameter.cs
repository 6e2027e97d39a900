namespace DBSetExtension
{
    /// <summary>
    /// Параметр запроса: имя и значение
    /// </summary>
    public class DBParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public DBParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
