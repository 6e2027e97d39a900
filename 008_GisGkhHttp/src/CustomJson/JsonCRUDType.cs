/*
 * Bit flags for JSON CRUD operations that can be combined; for example, Read | Update gives
 * 0x000C.
 */
using System;

namespace GisGkhHttp.CustomJson
{
    [Flags]
    internal enum JsonCRUDType : short
    {
        Create = 1 << 0, // 0x0001
        Read = 1 << 2, // 0x0004
        Update = 1 << 3, // 0x0008
        Delete = 1 << 4, // 0x0010
    }
}
