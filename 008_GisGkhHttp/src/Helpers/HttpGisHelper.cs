/*
 * Every request takes one path: the DoGet, DoPost and DoPut variants all call Send. Send builds
 * the request in CreateRequest, may answer from the cache, writes the body and reads the reply in
 * ReadResponse. UploadFile and DownloadFile use the same CreateRequest but skip the cache lookup.
 * Shared state is the cookie container, Host with the host map behind GetFullUri, and sessionGuid.
 * sessionGuid exists only after SetSessionGuidCookie runs and from then on goes out as
 * Session-GUID. Failed HTTP answers become WebExceptions whose message carries the server body.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using FenveVik;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.Files.Enums;
using GisGkhHttp.Resource;

namespace GisGkhHttp.Helpers
{
    /// <summary>
    /// All portal traffic goes through HttpWebRequest here: one cookie container for the session,
    /// the portal page ("state") sent as State-GUID and Referer, an optional Basic authorization
    /// header for test stands, and the response cache kept by CacheWorker.
    /// </summary>
    public class HttpGisHelper
    {
        /// <summary>
        /// The starting stand: the constructor copies it into Host, and relative addresses are then
        /// built from Host, not from this constant.
        /// </summary>
        private const string DefaultHost = "https://my.dom.gosuslugi.ru";
        /// <summary>
        /// Null when no cache database is given, which turns off both lookup and saving whatever
        /// UseCache and SaveCache say.
        /// </summary>
        private readonly CacheWorker cache;
        /// <summary>
        /// Null until SetSessionGuidCookie runs; after that it goes out as Session-GUID on each
        /// request.
        /// </summary>
        private string sessionGuid;

        public HttpGisHelper(ICacheDb cacheDb, bool useCache, bool clearCache)
        {
            if (cacheDb != null)
            {
                cache = new CacheWorker(cacheDb);
                // Clearing needs a database; without one, clearCache has no effect.
                if (clearCache) cache.Clear();
            }
            UseCache = useCache;
            // Both switches start from useCache but can be set apart; for example, SaveCache on
            // and UseCache off sends every request live and stores the fresh answers.
            SaveCache = useCache;
            Cookies = new CookieContainer();
            Host = DefaultHost;
        }

        /// <summary>
        /// Scheme and authority of the stand in use, without a trailing slash.
        /// </summary>
        public string Host { get; set; }
        public bool UseCache { get; set; }
        public bool SaveCache { get; set; }
        /// <summary>
        /// When true, each answer read here has its Set-Cookie headers parsed again by FixCookies.
        /// </summary>
        public bool NeedFixCookies { get; set; }
        public string GisUserName { get; set; }
        /// <summary>
        /// Format of the Referer header; {0} is the authority of the requested address.
        /// </summary>
        public string RefererTemplate { get; set; }
        public Header BasicAuthHeader { get; set; }
        public CookieContainer Cookies { get; set; }
        /// <summary>
        /// Milliseconds per request; 300000 is five minutes.
        /// </summary>
        public int Timeout { get; set; } = 300000;

        /// <summary>
        /// The absolute address, pointed elsewhere by the host map request_hosts.ini (lines "from=to",
        /// the file 009's Request reads too), e.g. https://my.dom.gosuslugi.ru=http://127.0.0.1:18094.
        /// </summary>
        public string GetFullUri(string uri)
        {
            if (!Uri.IsWellFormedUriString(uri, UriKind.Absolute)) uri = Host.TrimEnd('/') + (uri.StartsWith("/") ? uri : "/" + uri);
            return FenveVik.Helpers.RequestHosts.Map(uri);
        }

        /// <summary>
        /// Fills the ":name" placeholders of the resource path in their order with the values given.
        /// </summary>
        public string GetFullUri(ResourceBase resource, params object[] values)
        {
            int i = 0;
            // Placeholder names must start with a letter, so ports such as ":8080" and the "://"
            // of a scheme are left alone. With resource "/a/:id/:flag" and values ("x y", true),
            // the path becomes "/a/x%20y/true".
            string path = Regex.Replace(resource.Resource, @":([A-Za-z]\w*)", m =>
            {
                // Placeholders beyond the given values stay as written; extra values are ignored.
                if (i >= values.Length) return m.Value;
                object value = values[i++];
                // Bools are lowercased explicitly because Convert.ToString gives "True" or
                // "False".
                if (value is bool) return (bool)value ? "true" : "false";
                // Other values are formatted invariantly and escaped as a single path segment; a
                // null value leaves an empty segment.
                return Uri.EscapeDataString(Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
            });
            return GetFullUri(path);
        }

        public Header GetBasicAuthorizationHeader(string login, string password)
        {
            // The header is only built here; it has to be assigned to BasicAuthHeader to be sent.
            // Login "u" and password "p" give "Basic dTpw".
            string token = Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
            return new Header("Authorization", "Basic " + token);
        }

        public void SetSessionGuidCookie(string subDomain)
        {
            // A null subDomain always starts a new session id; with a subdomain the current id is
            // kept once one exists, so a sibling host gets the same value.
            if (sessionGuid == null || subDomain == null) sessionGuid = Guid.NewGuid().ToString();
            SetCookie("sessionGUID", sessionGuid, subDomain);
        }

        public void SetLoginValueCookie(string login, string subDomain)
        {
            // The login is percent-escaped; null gives an empty cookie value.
            SetCookie("userLogin", Uri.EscapeDataString(login ?? string.Empty), subDomain);
        }

        private void SetCookie(string name, string value, string subDomain)
        {
            // The host is taken after the host map, so cookies land on the host that requests
            // actually go to.
            string host = new Uri(GetFullUri("/")).Host;
            if (!string.IsNullOrEmpty(subDomain))
            {
                // The cookie goes to the sibling host: my.x.ru with "vtc" gives vtc.x.ru.
                string[] parts = host.Split('.');
                // Only a leading my or www label is dropped, and only when the host has three or
                // more labels: "x.ru" with "vtc" gives "vtc.x.ru", and "api.x.ru" gives
                // "vtc.api.x.ru".
                string baseDomain = parts.Length > 2 && (parts[0] == "my" || parts[0] == "www") ? string.Join(".", parts.Skip(1)) : host;
                host = subDomain + "." + baseDomain;
            }
            Cookies.Add(new Cookie(name, value, "/", host));
        }

        public void ConnectServer(Action check)
        {
            try
            {
                // Only WebException is wrapped, with Host and the original message in the new
                // text; other exceptions pass through unchanged.
                check();
            }
            catch (WebException ex)
            {
                throw new Exception("Нет связи с ГИС ЖКХ (" + Host + "): " + ex.Message, ex);
            }
        }

        public string DoGet(string uri)
        {
            return Send("GET", uri, null, null, null, false);
        }

        public string DoGet(string uri, string state)
        {
            return Send("GET", uri, state, null, null, false);
        }

        public string DoGet(string uri, HeaderCollection headers)
        {
            return Send("GET", uri, null, headers, null, false);
        }

        /// <summary>
        /// The referer argument goes in as state, so it is also sent as the State-GUID header and,
        /// without a RefererTemplate, resolved through GetFullUri for Referer.
        /// </summary>
        public string DoPost(string uri, string referer, JsonData data)
        {
            return Send("POST", uri, referer, null, data, false);
        }

        public string DoPost(string uri, HeaderCollection headers, JsonData data)
        {
            return Send("POST", uri, null, headers, data, false);
        }

        public string DoPut(string uri, string referer, JsonData data)
        {
            return Send("PUT", uri, referer, null, data, false);
        }

        public string DoPut(string uri, string referer)
        {
            return Send("PUT", uri, referer, null, null, false);
        }

        public string DoPostXmlRequest(string uri, JsonData data)
        {
            // Sends no state; the X-Requested-With header is what sets it apart from the
            // header-less POST.
            return Send("POST", uri, null, null, data, true);
        }

        /// <summary>
        /// Sends the file as multipart form data to the file store and returns the store's JSON answer.
        /// </summary>
        public string UploadFile(string fileName, FileContext context, string contentType = null)
        {
            string boundary = "----" + Guid.NewGuid().ToString("N");
            string uri = GetFullUri("/filestore/uploadServlet?context=" + context.GetStringValue());
            // The context string doubles as the state, which gives both the State-GUID and the
            // Referer.
            var request = CreateRequest("POST", uri, "/" + context.GetStringValue(), null, false);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            // The whole file is read into memory and the body is assembled before the request
            // stream opens, so ContentLength is known up front.
            using (var body = new MemoryStream())
            {
                string head = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + Path.GetFileName(fileName) +
                    "\"\r\nContent-Type: " + (contentType ?? "application/octet-stream") + "\r\n\r\n";
                byte[] bytes = Encoding.UTF8.GetBytes(head);
                body.Write(bytes, 0, bytes.Length);
                bytes = File.ReadAllBytes(fileName);
                body.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                body.Write(bytes, 0, bytes.Length);
                request.ContentLength = body.Length;
                using (var stream = request.GetRequestStream()) body.WriteTo(stream);
            }
            // The upload is never answered from the cache, but with SaveCache on its answer is
            // stored with null content.
            return ReadResponse(request, null);
        }

        /// <summary>
        /// Saves the answer into a new temporary folder under the name the server gives.
        /// </summary>
        public FileData DownloadFile(string uri)
        {
            // No state and no extra headers, and the cache is neither read nor written.
            var request = CreateRequest("GET", uri, null, null, false);
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    FixCookies(response);
                    // Content-Disposition wins; otherwise the last segment of the final address
                    // after redirects is used, and "file" when that is empty too.
                    string fileName = GetFileName(response.Headers["Content-Disposition"]) ?? Path.GetFileName(response.ResponseUri.AbsolutePath);
                    if (string.IsNullOrEmpty(fileName)) fileName = "file";
                    // Each download gets a fresh folder, so files with the same name do not
                    // overwrite each other.
                    string folder = Path.Combine(Path.GetTempPath(), "GisGkhHttp", Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(folder);
                    string localPath = Path.Combine(folder, fileName);
                    using (var input = response.GetResponseStream())
                    using (var output = File.Create(localPath))
                    {
                        input.CopyTo(output);
                    }
                    return new FileData { FileName = fileName, LocalPath = localPath };
                }
            }
            catch (WebException ex)
            {
                throw WithBody(ex);
            }
        }

        private static string GetFileName(string disposition)
        {
            if (string.IsNullOrEmpty(disposition)) return null;
            // The extended filename* form is tried first: "filename*=UTF-8''act%201.pdf" gives
            // "act 1.pdf".
            var m = Regex.Match(disposition, @"filename\*=(?:UTF-8'')?([^;]+)", RegexOptions.IgnoreCase);
            if (m.Success) return Uri.UnescapeDataString(m.Groups[1].Value.Trim('"', ' '));
            // Then the plain form, quoted or not, is tried and also unescaped; when neither
            // matches, null is returned.
            m = Regex.Match(disposition, @"filename=""?([^"";]+)""?", RegexOptions.IgnoreCase);
            return m.Success ? Uri.UnescapeDataString(m.Groups[1].Value.Trim()) : null;
        }

        private string Send(string method, string uri, string state, HeaderCollection headers, JsonData data, bool xmlRequest)
        {
            var request = CreateRequest(method, uri, state, headers, xmlRequest);
            string content = data?.TextData;
            // The lookup gets the built request and the body text; a hit returns without any
            // network traffic.
            if (UseCache && cache != null)
            {
                string cached = cache.Match(request, content);
                if (cached != null) return cached;
            }
            // A GET without data sends no body; any other method always gets one, empty when
            // content is null.
            if (content != null || method != "GET")
            {
                byte[] bytes = Encoding.UTF8.GetBytes(content ?? string.Empty);
                // The content type of the JsonData wins; otherwise it is JSON in UTF-8, matching
                // the encoding of the bytes.
                request.ContentType = data?.ContentType ?? "application/json;charset=UTF-8";
                request.ContentLength = bytes.Length;
                using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            }
            return ReadResponse(request, content);
        }

        private HttpWebRequest CreateRequest(string method, string uri, string state, HeaderCollection headers, bool xmlRequest)
        {
            var request = (HttpWebRequest)WebRequest.Create(GetFullUri(uri));
            request.Method = method;
            request.CookieContainer = Cookies;
            request.AllowAutoRedirect = true;
            request.Timeout = Timeout;
            request.Accept = "application/json, text/plain, */*";
            request.UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64)";
            // RefererTemplate takes precedence over state; when state is used as the Referer, it
            // is first turned into a full address.
            if (RefererTemplate != null)
                request.Referer = string.Format(RefererTemplate, request.RequestUri.Authority);
            else if (!string.IsNullOrEmpty(state))
                request.Referer = GetFullUri(state);
            if (!string.IsNullOrEmpty(state))
                request.Headers["State-GUID"] = state;
            if (sessionGuid != null)
                request.Headers["Session-GUID"] = sessionGuid;
            request.Headers["Request-GUID"] = Guid.NewGuid().ToString();
            if (xmlRequest)
                request.Headers["X-Requested-With"] = "XMLHttpRequest";
            // Only requests whose host belongs to the current stand get the Basic header.
            if (BasicAuthHeader != null && IsStandHost(request.RequestUri))
                request.Headers[BasicAuthHeader.Name] = BasicAuthHeader.Value;
            // Extra headers come last, so they replace any header of the same name set above, and
            // among duplicates the last one wins. Names that HttpWebRequest keeps in properties,
            // such as Referer or Content-Type, are rejected by this indexer.
            if (headers != null)
                foreach (var header in headers)
                    request.Headers[header.Name] = header.Value;
            return request;
        }

        /// <summary>
        /// The stored Basic header belongs to the stand's own hosts, so it is not sent elsewhere.
        /// </summary>
        private bool IsStandHost(Uri uri)
        {
            string host = new Uri(GetFullUri("/")).Host;
            // "my.x.ru" gives "x.ru", which accepts "x.ru" itself and any subdomain such as
            // "vtc.x.ru"; a host without "my." accepts only itself and its subdomains.
            string baseDomain = host.StartsWith("my.") ? host.Substring(3) : host;
            return uri.Host == baseDomain || uri.Host.EndsWith("." + baseDomain);
        }

        private string ReadResponse(HttpWebRequest request, string content)
        {
            string text;
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    // Cookies are fixed before the body is read.
                    FixCookies(response);
                    text = ReadText(response);
                }
            }
            catch (WebException ex)
            {
                var error = WithBody(ex);
                // Only answers that came from the server are cached, with the error flag set and a
                // message that includes the body; timeouts and connection failures are not cached.
                if (SaveCache && cache != null && ex.Response != null)
                    cache.Put(request, content, error.Message, true);
                throw error;
            }
            // Successful text is stored only after the response has been read in full.
            if (SaveCache && cache != null)
                cache.Put(request, content, text);
            return text;
        }

        private static string ReadText(HttpWebResponse response)
        {
            var stream = response.GetResponseStream();
            // A missing stream gives an empty string.
            if (stream == null) return string.Empty;
            Encoding encoding = Encoding.UTF8;
            try
            {
                // An unknown charset name makes GetEncoding throw ArgumentException, which leaves
                // UTF-8 in place.
                if (!string.IsNullOrEmpty(response.CharacterSet)) encoding = Encoding.GetEncoding(response.CharacterSet);
            }
            catch (ArgumentException)
            {
            }
            using (var reader = new StreamReader(stream, encoding))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Keeps the original message (callers look for "(403) Forbidden" in it) and adds the
        /// server's answer.
        /// </summary>
        private static WebException WithBody(WebException ex)
        {
            var response = ex.Response as HttpWebResponse;
            // The original exception is returned as is when there is no HTTP response, the body
            // cannot be read, or the body is blank.
            if (response == null) return ex;
            string body;
            try
            {
                body = ReadText(response);
            }
            catch (Exception)
            {
                return ex;
            }
            if (string.IsNullOrWhiteSpace(body)) return ex;
            // Status and response are carried over and the original becomes the inner exception,
            // so checks on Status keep working.
            return new WebException(ex.Message + " " + body, ex, ex.Status, ex.Response);
        }

        /// <summary>
        /// CookieContainer drops cookies whose Domain names a parent of the answering host; when
        /// NeedFixCookies is on they are stored again under their own domain.
        /// </summary>
        private void FixCookies(HttpWebResponse response)
        {
            if (!NeedFixCookies) return;
            string[] setCookies = response.Headers.GetValues("Set-Cookie");
            // An answer without Set-Cookie headers leaves the container unchanged.
            if (setCookies == null) return;
            foreach (string setCookie in setCookies)
            {
                string[] parts = setCookie.Split(';');
                int eq = parts[0].IndexOf('=');
                // Entries without '=' or with an empty name are skipped.
                if (eq <= 0) continue;
                string name = parts[0].Substring(0, eq).Trim();
                string value = parts[0].Substring(eq + 1).Trim();
                // Domain defaults to the answering host and path defaults to "/". For example,
                // "sid=a; Path=/api; Domain=.x.ru" is stored as sid=a for x.ru under /api.
                // Expires, Secure and the other attributes are not carried over.
                string domain = response.ResponseUri.Host;
                string path = "/";
                foreach (string part in parts.Skip(1))
                {
                    string p = part.Trim();
                    if (p.StartsWith("domain=", StringComparison.OrdinalIgnoreCase)) domain = p.Substring(7).TrimStart('.');
                    else if (p.StartsWith("path=", StringComparison.OrdinalIgnoreCase)) path = p.Substring(5);
                }
                try
                {
                    // A cookie the constructor or container refuses is dropped silently, and one
                    // bad entry does not stop the rest.
                    Cookies.Add(new Cookie(name, value, path, domain));
                }
                catch (CookieException)
                {
                }
            }
        }
    }
}
