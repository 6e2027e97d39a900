namespace FenveVik.Logging
{
    /// <summary>
    /// Base for every log output; LogSystem filters by Level and Destination before calling Log.
    /// </summary>
    public abstract class LogBase
    {
        /// <summary>
        /// Уровень отладочной печати
        /// </summary>
        public LogLevel Level { get; set; }

        /// <summary>
        /// Идентификатор лога.
        /// </summary>
        public string Destination { get; set; }

        public LogFormaterBase Formater { get; set; }

        /// <summary>
        /// Each logger instance has its own lock, so two loggers on the same file do not lock each
        /// other out.
        /// </summary>
        protected object LockObj { get; } = new object();

        public LogBase(LogLevel level, LogFormaterBase formater, string destination)
        {
            Level = level;
            this.Formater = formater;
            this.Destination = destination;
        }

        /// <summary>
        /// Проверка на соответствие отладочного сообщения к текущему логгеру
        /// </summary>
        /// <param name="destination">Ссылка на лог на который ссылается отладочная печать</param>
        /// <returns>true - отладочное сообщение печатается на этот лог</returns>
        public bool IsDestination(string destination)
        {
            // An empty destination on either side matches, so a message with no destination
            // reaches every logger and a logger with no Destination takes every message.
            return string.IsNullOrEmpty(destination) || string.IsNullOrEmpty(Destination) || Destination == destination;
        }

        public abstract void Init();
        public abstract void Log(string message, bool includeTimeSpamp = true);
        public abstract bool IsOwnDestination(object dest);
        public abstract void ClearLog();
    }
}
