using System;
using System.IO;
using System.Text;

namespace FenveVik.Helpers
{
    /// <summary>
    /// The host map request_hosts.ini (beside server.ini; lines "from=to") that points site and portal addresses
    /// elsewhere, for example https://www.reformagkh.ru=http://127.0.0.1:18096; read by 009's web sources and 008's
    /// portal client.
    /// </summary>
    public static class RequestHosts
    {
        public static string Map(string url)
        {
            if (!File.Exists("request_hosts.ini")) return url;
            foreach (var line in File.ReadAllLines("request_hosts.ini", Encoding.UTF8))
            {
                int i = line.IndexOf('=');
                if (i > 0 && url.StartsWith(line.Substring(0, i).Trim(), StringComparison.OrdinalIgnoreCase))
                    return line.Substring(i + 1).Trim() + url.Substring(line.Substring(0, i).Trim().Length);
            }
            return url;
        }
    }
}
