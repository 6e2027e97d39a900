/*
 * Keeps the latest log messages in a bounded in-memory list. Log stores each message exactly as
 * given, without the formatter or timestamp, and drops the oldest entry once the count exceeds the
 * size. PopMsg and PopMsgList take messages from the newest end, and Messages exposes the live
 * list.
 */
using System;
using System.Collections.Generic;

namespace FenveVik.Logging
{
    public class MemoryLogger : LogBase
    {
        private readonly List<string> _buffer;
        private readonly int _sizeBuf;

        public MemoryLogger(LogLevel level, LogFormaterBase formater, string destination, int sizeBuf)
            : base(level, formater, destination)
        {
            if (sizeBuf < 1)
                throw new ArgumentException("sizeBuf должен быть больше 0");

            _sizeBuf = sizeBuf;
            _buffer = new List<string>(sizeBuf);
        }

        public IList<string> Messages => _buffer;

        public override void Init()
        {
            ClearLog();
        }

        public string PopMsg()
        {
            string res = "";

            // An empty buffer returns "" rather than throwing.
            if (_buffer.Count > 0)
            {
                res = _buffer[_buffer.Count - 1];
                _buffer.RemoveAt(_buffer.Count - 1);
            }

            return res;
        }

        public List<string> PopMsgList()
        {
            List<String> res = new List<string>();

            // Drains the whole buffer newest first and keeps only trimmed entries wrapped in {…}
            // or […]; every other entry is discarded.
            while (_buffer.Count > 0)
            {
                int lastIndex = _buffer.Count - 1;

                _buffer[lastIndex] = _buffer[lastIndex].Trim();
                if (_buffer[lastIndex].StartsWith("{") && _buffer[lastIndex].EndsWith("}") || _buffer[lastIndex].StartsWith("[") && _buffer[lastIndex].EndsWith("]"))
                    res.Add(_buffer[lastIndex]);

                _buffer.RemoveAt(lastIndex);
            }

            return res;
        }

        public override void Log(string message, bool includeTimeSpamp = true)
        {
            _buffer.Add(message);
            // With a size of 3, after four messages the list holds the second to the fourth.
            if (_buffer.Count > _sizeBuf)
                _buffer.RemoveAt(0);
        }

        public override bool IsOwnDestination(object dest)
        {
            string str = dest as string;
            if (string.IsNullOrEmpty(str))
                return false;

            if (str == this.Destination)
                return true;

            return false;
        }

        public override void ClearLog()
        {
            _buffer.Clear();
        }
    }
}
