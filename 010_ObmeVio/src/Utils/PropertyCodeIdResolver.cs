/*
 * Keeps a process-wide two-way map between codes and ids in two static dictionaries. RegisterCode
 * fills it and the lookups only read it.
 */
using System.Collections.Generic;

namespace ObmeVio.Utils
{
    public static class PropertyCodeIdResolver
    {
        static Dictionary<string, long> codeIdMap = new Dictionary<string, long>();
        static Dictionary<long, string> idCodeMap = new Dictionary<long, string>();

        public static void RegisterCode(string code, long id)
        {
            // A repeated code is ignored and keeps its first id. Only the code is checked, so an
            // id already mapped to another code makes idCodeMap.Add throw.
            if (!codeIdMap.ContainsKey(code))
            {
                codeIdMap.Add(code, id);
                idCodeMap.Add(id, code);
            }
        }

        public static string[] GetAllCodes()
        {
            var codes = new string[codeIdMap.Count];
            codeIdMap.Keys.CopyTo(codes, 0);
            return codes;
        }

        public static long? GetId(string code)
        {
            // Unknown codes, and in GetCode unknown ids, give null instead of throwing.
            if (!codeIdMap.ContainsKey(code))
            {
                return null;
            }

            return codeIdMap[code];
        }

        public static string GetCode(long id)
        {
            if (!idCodeMap.ContainsKey(id))
            {
                return null;
            }

            return idCodeMap[id];
        }
    }
}
