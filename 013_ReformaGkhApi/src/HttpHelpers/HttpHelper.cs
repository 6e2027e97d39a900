/*
 * Sends HTTP GET and POST requests with HttpWebRequest and returns each response body as a string.
 * One CookieContainer, created with the instance, is attached to every request, so cookies
 * received from one response go out with later requests to the same site. The public POST methods
 * build a body, either URL-encoded fields or a PostData multipart body, and pass it with a content
 * type to one of two private senders. Those senders write the UTF-8 bytes and read the reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ReformaGkhApi.HttpHelpers.MultiForms;

namespace ReformaGkhApi.HttpHelpers {
    public class HttpHelper {
        private readonly CookieContainer cookies;

        public HttpHelper() {
            cookies = new CookieContainer();
        }

        /// <summary>
        /// Unlike the POST senders, this method catches nothing, so any request or response
        /// exception reaches the caller.
        /// </summary>
        public string DoGet(string url) {
            var req = (HttpWebRequest) WebRequest.Create(url);
            req.CookieContainer = cookies;

            var stream = req.GetResponse().GetResponseStream();
            var content = new StreamReader(stream).ReadToEnd();

            return content;
        }

        public string DoPost(string url, Dictionary<string, string> parameters) {
            // Keys and values are percent-escaped and a null value becomes empty, so {"a b":
            // "x&y", "c": null} gives "a%20b=x%26y&c=".
            var str =
                string.Join("&",
                    parameters.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value ?? string.Empty))
                        .ToArray());

            return DoPost(url, "application/x-www-form-urlencoded;charset=utf-8", str);
        }

        public string DoPostMultiform(string url, Dictionary<string, string> parameters) {
            var data = new PostData();
            foreach (var item in parameters)
                data.Params.Add(new PostDataParam(item.Key, item.Value, PostDataParamType.Field));
            var postData = data.GetPostData();

            return DoPostMultiForm(url, "multipart/form-data; boundary=----WebKitFormBoundaryA8L3BMpj9IjIWo55", postData);
        }

        public string DoPostJson(string url, Dictionary<string, string> parameters) {
            return DoPost(url, "application/json; charset=utf-8", string.Empty);
        }

        private string DoPost(string url, string contentType, string postData) {
            var req = (HttpWebRequest) WebRequest.Create(url);
            // ContentLength comes from the UTF-8 byte count, not the string length, because
            // non-ASCII characters take more than one byte each.
            var bytes = Encoding.UTF8.GetBytes(postData);

            req.Method = "POST";

            req.ContentType = contentType;
            req.ContentLength = bytes.Length;
            req.CookieContainer = cookies;
            req.Headers.Add("X-Requested-With", "XMLHttpRequest");

            // The body must be fully written and the stream closed before GetResponse is called.
            using (var stream = req.GetRequestStream())
                stream.Write(bytes, 0, bytes.Length);

            // Only getting and reading the response are caught here; failures while creating the
            // request or writing the body still throw. A caught exception is printed and the
            // method returns an empty string.
            try {
                var resp = req.GetResponse();
                var str = new StreamReader(resp.GetResponseStream()).ReadToEnd();

                return str;
            } catch (Exception ex) {
                Console.WriteLine(ex);
            }

            return "";
        }

        private string DoPostMultiForm(string url, string contentType, string postData) {
            var req = (HttpWebRequest) WebRequest.Create(url);
            var bytes = Encoding.UTF8.GetBytes(postData);

            req.Accept = "text/html,application/xhtml+xml,application/xml";
            req.Method = "POST";

            req.ContentType = contentType;
            req.ContentLength = bytes.Length;
            req.CookieContainer = cookies;
            req.Headers.Add("Upgrade-Insecure-Requests", "1");

            using (var stream = req.GetRequestStream())
                stream.Write(bytes, 0, bytes.Length);

            try {
                var resp = req.GetResponse();
                var str = new StreamReader(resp.GetResponseStream()).ReadToEnd();

                return str;
            } catch (Exception ex) {
                Console.WriteLine(ex);
            }

            return "";
        }
    }
}
