namespace GkhImport.ImportCore.FormatHandler
{
    /// <summary>
    /// Kind of node met while walking JSON input.
    /// </summary>
    enum JsonNodeType
    {
        Value,      // результат
        Container,  // Контейнер значений
        Array,      // Коллекция (список)
    }
}
