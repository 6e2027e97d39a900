/*
 * Log sink that passes each formatted message to a delegate supplied by the caller, with
 * Format4Event laying out the timestamp.
 */
using System;
using System.CodeDom.Compiler;

namespace FenveVik.Logging
{
    public class EventLogger : LogBase
    {
        /// <summary>
        /// Log discards the string this delegate returns.
        /// </summary>
        Func<string, string> _writeLogMessage;
        public override void Log(string message, bool includeTimeSpamp = true)
        {

            _writeLogMessage(Formater.FormatMessage(message, includeTimeSpamp));
        }

        public override bool IsOwnDestination(object dest)
        {
            var f = dest as Func<string, string>;
            // Delegate equality compares target and method, so a different delegate instance bound
            // to the same method also matches.
            if (f != null && f == _writeLogMessage)
                return true;
            return false;
        }

        public override void ClearLog()
        {

        }

        public EventLogger(LogLevel level, Func<string, string> logFunc, string descriptor) : base(level, new Format4Event(), descriptor)
        {
            this._writeLogMessage = logFunc;
        }
        public override void Init()
        {
        }
    }

   
}
