namespace FenveVik.Logging
{
    /// <summary>
    /// Ordered from lowest to highest severity, so numeric comparisons give threshold filtering.
    /// </summary>
    public enum LogLevel
    {
        Debug, //Отладка
        Info, //Инфо
        Warn, //Варн
        Error //Ошибка
    }
}
