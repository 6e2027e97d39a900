using System;
using System.Collections.Generic;

namespace FenveVik.Logging
{
    /// <summary>
    /// Класс системы отладочной печати
    /// </summary>
    public class LogSystem
    {
        /// <summary>
        /// Static list, so every LogSystem instance shares the same loggers.
        /// </summary>
        private static readonly List<LogBase> LoggerList = new List<LogBase>();

        /// <summary>
        /// Добавляет источник отладочной печати
        /// </summary>
        /// <param name="logger">Добавляемый источник</param>
        /// <returns>true - операция прошла успешно</returns>
        public LogBase AddLogDest(LogBase logger)
        {
            // Init runs after the logger joins the list; a throwing Init leaves it registered.
            lock (LoggerList)
                LoggerList.Add(logger);
            logger.Init();
            return logger;
        }

        /// <summary>
        /// Удаляет ссылку на источник отладочной печати.
        /// </summary>
        /// <param name="logger">Источник отладочной печати</param>
        /// <returns>true - удаление выполнено успешно</returns>
        public bool DeleteLog(LogBase logger)
        {
            if (logger == null)
            {
                return false;
            }
            // Contains and Remove compare by reference, as LogBase does not override Equals.
            lock (LoggerList)
            {
                if (!LoggerList.Contains(logger))
                {
                    return false;
                }
                LoggerList.Remove(logger);
            }
            return true;
        }

        /// <summary>
        /// Печать сообщения
        /// </summary>
        /// <param name="message">Текст сообщения для печати</param>
        /// <param name="level">Уровень отладочной печати</param>
        /// <param name="destination">Ссылка на лог который должен распечатать сообщение или NULL - выводится во все логи</param>
        public void Log(string message, LogLevel level = LogLevel.Info, string destination = "", bool includeTimeSpamp = true)
        {
            // A message goes to a logger only when its level is at or above the logger's Level and
            // the destination matches.
            LogBase[] loggers;
            lock (LoggerList)
                loggers = LoggerList.ToArray();
            if (LoggerList != null)
                foreach (LogBase logger in loggers)
                    if (level >= logger.Level && logger.IsDestination(destination))
                        logger.Log(message, includeTimeSpamp);
        }

        /// <summary>
        /// Очистка лога
        /// </summary>
        public void ClearLog()
        {
            if (LoggerList != null)
                foreach (LogBase logger in LoggerList)
                    logger.ClearLog();
        }

        /// <summary>
        /// Removes only the first logger that claims the destination; others with the same
        /// destination stay.
        /// </summary>
        public bool DeleteLogDest(object destination)
        {
            LogBase logger = FindLogDest(destination);
            if (logger == null)
            {
                return false;
            }

            lock (LoggerList)
                LoggerList.Remove(logger);
            return true;
        }

        /// <summary>
        /// Each logger decides for itself what object it owns: a string id, a TextBox or a
        /// TextWriter.
        /// </summary>
        public LogBase FindLogDest(object destination)
        {
            foreach (LogBase logger in LoggerList)
            {
                if (logger.IsOwnDestination(destination))
                {
                    return logger;
                }
            }

            return null;
        }
    }
}
