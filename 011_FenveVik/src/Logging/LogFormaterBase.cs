/*
 * Defines the contract each logger uses to turn a message into output text, with or without a
 * timestamp.
 */
namespace FenveVik.Logging
{
    public abstract class LogFormaterBase
    {
        public abstract string FormatMessage(string message, bool includeTimeStamp);
    }
}
