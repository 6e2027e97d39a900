/*
 * Sends the given text as a query parameter of an HTTP GET and returns the response body, or an
 * empty string when the server reports a zero content length.
 */
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace FenveVik.Helpers
{
    public class FiasHelper
    {
        /// <summary>The host is the appSettings key "FiasUrl" when it is set (e.g. a local stand-in).</summary>
        public static string FindAddress(string fias)
        {
            using (WebResponse webResponse = WebRequest.Create((ConfigurationManager.AppSettings["FiasUrl"] ?? "http://gkh-service.example") + "/fias.php?fiasaddrtxt=" + fias).GetResponse())
            {
                if (webResponse.ContentLength == 0)
                    return string.Empty;

                using (StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                {
                    string res = streamReader.ReadToEnd();

                    Encoding utf8 = Encoding.UTF8;
                    Encoding win1251 = Encoding.GetEncoding(1251);
                    // Round-trips the text through Windows-1251: characters that code page cannot
                    // encode come back as the encoding's fallback replacement, and the rest come
                    // back unchanged.
                    res = win1251.GetString(Encoding.Convert(utf8, win1251, utf8.GetBytes(res)));
                    return res;
                }
            }
        }
    }
}
