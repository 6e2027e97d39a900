/*
 * Immutable name/value pairs, and a read-only sequence of them, for extra request headers.
 * HeaderCollection copies the given headers into its own list when it is built, so later changes
 * to the source do not show. Duplicates are kept in order, and HttpGisHelper applies extra headers
 * last, so for a repeated name the later entry wins.
 */
using System.Collections;
using System.Collections.Generic;

namespace GisGkhHttp.Helpers.Data
{
    public class Header
    {
        public Header(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }

    public class HeaderCollection : IEnumerable<Header>
    {
        private readonly List<Header> headers;

        public HeaderCollection(IEnumerable<Header> headers)
        {
            // A null sequence throws ArgumentNullException from the List constructor.
            this.headers = new List<Header>(headers);
        }

        public IEnumerator<Header> GetEnumerator()
        {
            return headers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
