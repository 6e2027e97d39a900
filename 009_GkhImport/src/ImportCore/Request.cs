/*
 * Text and Content follow the same path: look up the cache name, and on a miss call Send. Send
 * repeats SendOnce, which builds the HttpWebRequest for the mapped address. The answer is then
 * written back under the cache name. Timeout, RetryCount and WriteRequestLog are static, so a
 * change made by one form applies to every request in the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace GkhImport.ImportCore
{
    /// <summary>
    /// Web requests of the site sources, through the on-disk Cache: with a cache name and without
    /// updateCache a cached answer is returned and the site is not asked. POST data is sent as a
    /// form. The setting file request_hosts.ini (beside server.ini; lines "from=to") points site
    /// addresses elsewhere, for example https://www.reformagkh.ru=http://127.0.0.1:8091.
    /// </summary>
    public static class Request
    {
        /// <summary>
        /// This is in milliseconds (100 s) and applies to each attempt separately.
        /// </summary>
        public static int Timeout { get; set; } = 100000;

        /// <summary>
        /// How many times a failed request is sent again (-1: until it succeeds, without
        /// reporting the failures).
        /// </summary>
        public static int RetryCount { get; set; } = 3;

        /// <summary>
        /// Every request sent to a site is written to the import log.
        /// </summary>
        public static bool WriteRequestLog { get; set; }

        public static string Text(string url, string cacheName, string postData = null, bool updateCache = false, IDictionary<string, string> headers = null)
        {
            // A null cacheName skips both the cache read and the write at the end. updateCache
            // skips only the read, so the fresh answer replaces the stored one.
            if (cacheName != null && !updateCache)
            {
                string cached = Cache.ReadText(cacheName);
                if (cached != null) return cached;
            }
            string text;
            using (var response = Send(url, postData, headers))
            {
                var encoding = Encoding.UTF8;
                // The charset comes from the response's Content-Type. Encoding.GetEncoding throws
                // ArgumentException on an unknown name, and the text is then decoded as UTF-8.
                try { if (!string.IsNullOrEmpty(response.CharacterSet)) encoding = Encoding.GetEncoding(response.CharacterSet); } catch (ArgumentException) { }
                using (var reader = new StreamReader(response.GetResponseStream(), encoding))
                    text = reader.ReadToEnd();
            }
            // WriteText stores the text as UTF-8 whatever the site's encoding was, so ReadText
            // decodes it the same way later.
            if (cacheName != null) Cache.WriteText(cacheName, text);
            return text;
        }

        /// <summary>
        /// A file from the site; without withData only its name and length are kept.
        /// </summary>
        public static ContentInfo Content(string url, string cacheName, string postData = null, bool withData = true, bool updateCache = false, IDictionary<string, string> headers = null)
        {
            if (cacheName != null && !updateCache)
            {
                var cached = Cache.ReadContent(cacheName, withData);
                // When bytes are wanted, an entry stored earlier without bytes (withData false) is
                // not enough and the file is downloaded again.
                if (cached != null && (!withData || cached.Data != null)) return cached;
            }
            var content = new ContentInfo();
            using (var response = Send(url, postData, headers))
            using (var stream = response.GetResponseStream())
            using (var memory = new MemoryStream())
            {
                // The whole body is read even when withData is false, because Length is taken from
                // the bytes received, not from a header.
                stream.CopyTo(memory);
                content.Data = memory.ToArray();
                content.Length = content.Data.Length;
                content.Name = FileName(response, url);
            }
            if (!withData)
            {
                if (cacheName != null) Cache.WriteContent(cacheName, new ContentInfo { Name = content.Name, Length = content.Length });
                content.Data = null;
            }
            else if (cacheName != null) Cache.WriteContent(cacheName, content);
            return content;
        }

        static HttpWebResponse Send(string url, string postData, IDictionary<string, string> headers)
        {
            // Only a WebException is retried, and that includes HTTP error statuses and timeouts.
            // With RetryCount 3, the failures of attempts 0 to 2 are caught and the failure of
            // attempt 3 propagates, so that is four sends and three one-second pauses.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    if (WriteRequestLog) Logs.WriteLogInfo("Запрос: " + url + (postData != null ? " [" + postData + "]" : ""));
                    return SendOnce(url, postData, headers);
                }
                catch (WebException ex) when (RetryCount < 0 || attempt < RetryCount)
                {
                    if (RetryCount >= 0) Logs.WriteWarning("Повтор запроса " + url + ": " + ex.Message);
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        static HttpWebResponse SendOnce(string url, string postData, IDictionary<string, string> headers)
        {
            var request = (HttpWebRequest)WebRequest.Create(MapUrl(url));
            request.Timeout = Timeout;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.UserAgent = "Mozilla/5.0";
            if (headers != null)
                foreach (var header in headers) request.Headers[header.Key] = header.Value;
            // A null postData sends a GET, while an empty string still sends a POST with a
            // zero-length body.
            if (postData != null)
            {
                byte[] body = Encoding.UTF8.GetBytes(postData);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = body.Length;
                using (var stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            }
            return (HttpWebResponse)request.GetResponse();
        }

        static string FileName(HttpWebResponse response, string url)
        {
            string disposition = response.Headers["Content-Disposition"];
            if (!string.IsNullOrEmpty(disposition))
            {
                try
                {
                    var name = new System.Net.Mime.ContentDisposition(disposition).FileName;
                    if (!string.IsNullOrEmpty(name)) return Uri.UnescapeDataString(name.Trim('"'));
                }
                catch (FormatException) { }
            }
            // With no usable Content-Disposition, the last segment of the mapped address's path is
            // used, so "/files/report%20a.xlsx" gives "report a.xlsx" and an address ending in "/"
            // gives "".
            return Uri.UnescapeDataString(Path.GetFileName(new Uri(MapUrl(url)).AbsolutePath));
        }

        static string MapUrl(string url) => FenveVik.Helpers.RequestHosts.Map(url);
    }
}
