/*
 * Writes each formatted message as one line to the TextWriter it is given. Init and ClearLog do
 * nothing, and the writer's lifetime and flushing stay with the caller.
 */
using System.IO;

namespace FenveVik.Logging
{

    public class TextWriterLogger : LogBase
    {
        private readonly TextWriter _writer;


        public TextWriterLogger(LogLevel level, TextWriter writer, string destination)
            : base(level, new LogFormater(), destination)
        {
            _writer = writer;
        }

        public override void Init()
        {

        }

        public override void Log(string message, bool includeTimeSpamp = true)
        {
            _writer.WriteLine(Formater.FormatMessage(message, includeTimeSpamp));
        }

        /// <summary>
        /// Matches only the very same writer object, by reference.
        /// </summary>
        public override bool IsOwnDestination(object dest)
        {
            TextWriter writer = dest as TextWriter;
            if (writer != null && writer == _writer)
                return true;
            else
                return false;
        }

        public override void ClearLog()
        {
        }
    }
}
