/*
 * Prefixes the message with the current local time in the culture's general format, as "[time]:
 * message", unless the timestamp flag is false.
 */
using System;

namespace FenveVik.Logging
{
    public class LogFormater : LogFormaterBase
    {
        public override string FormatMessage(string message, bool includeTimeStamp)
        {
            if (!includeTimeStamp)
                return message;

            return $"[{DateTime.Now:G}]: {message}";
        }
    }
}
