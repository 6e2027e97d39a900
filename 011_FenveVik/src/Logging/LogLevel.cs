namespace FenveVik.Logging
{
    /// <summary>
    /// Ordered from lowest to highest severity, so numeric comparisons give threshold filtering.
    /// </summary>
    public enum LogLevel
    {
        All = -3, // logger threshold that takes every message
        Trace = -2,
        Debug = 0, //Отладка
        DEBUG = Debug,
        Info = 1, //Инфо
        Information = Info,
        Status = Info,
        EverythingButDebug = Info,
        Warn = 2, //Варн
        Warning = Warn,
        warning = Warn,
        Error = 3, //Ошибка
        ErrorsOnly = Error,
        CRITICAL = 4,
        None = 5
    }
}
