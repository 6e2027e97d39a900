/*
 * Optionally prefixes the local time in the culture's long time pattern, and always appends a
 * newline.
 */
using System;

namespace FenveVik.Logging
{
    public class Format4Event : LogFormaterBase
    {
        public override string FormatMessage(string message, bool includeTimeStamp)
        {
            return (includeTimeStamp ? string.Format("[{0:T}]: {1}", DateTime.Now, message) : message) + Environment.NewLine;
        }
    }
}
