/*
 * Sends authenticated WebDAV requests to caller-supplied URLs using caller-chosen HTTP verbs,
 * covering three steps: creating a directory, uploading a local file, and publishing a file. Every
 * request is built by CreateRequest with an OAuth token taken from application settings. An upload
 * hashes the file for headers and then streams it. Publishing sends a fixed XML body and records
 * the returned public link in the shared static ArchiverUrl dictionary, keyed by file name.
 * Exceptions never leave these methods; upload and publish failures only write a numbered log
 * line.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using FenveVik;
using FenveVik.Logging;
using System.Collections.Generic;

namespace SoltaBex
{
    public static class YandexDisk
    {
        /// <summary>
        /// This propertyupdate sets public_url in the urn:yandex:disk:meta namespace to true;
        /// PublishFile sends it encoded as UTF-8.
        /// </summary>
        private static readonly string PublishBody = "<propertyupdate xmlns=\"DAV:\">" +
                                                     "<set><prop><public_url xmlns=\"urn:yandex:disk:meta\">true</public_url></prop></set></propertyupdate>";

        /// <summary>
        /// Only PublishFile writes this dictionary, and it never removes entries, so publishing the
        /// same name again overwrites the earlier link.
        /// </summary>
        public static Dictionary<string, string> ArchiverUrl = new Dictionary<string, string>();

        /// <summary>
        /// Gives every request the same Accept, Depth 1 and OAuth Authorization headers; the verb
        /// is whatever the caller passes.
        /// </summary>
        private static HttpWebRequest CreateRequest(string url, string method)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Accept = "*/*";
            request.Headers["Depth"] = "1";
            request.Headers["Authorization"] = "OAuth " + SettingApp.FeedBackSetting.WebDavToken;
            request.Method = method;
            return request;
        }

        /// <summary>
        /// Sends no body and discards the response content.
        /// </summary>
        public static void MakeDirectory(string url, string method)
        {
            HttpWebRequest request = CreateRequest(url, method);

            try
            {
                var response = (HttpWebResponse)request.GetResponse();

                using (var responseStream = response.GetResponseStream())
                using (new StreamReader(responseStream))
                {
                }
            }
            catch (Exception error)
            {
            }
        }

        /// <summary>
        /// Reads the file twice: the first pass gives the length and the two hash headers, and the
        /// second streams the bytes as the body.
        /// </summary>
        public static void UploadFile(string url, string method, string pathArchiver)
        {
            HttpWebRequest request = CreateRequest(url, method);
            request.ContentType = "application/binary";
            
            try
            {
                using (FileStream stream = File.OpenRead(pathArchiver))
                {
                    // This is set from the file size before any body is written, so the copy loop
                    // below must send exactly this many bytes.
                    request.ContentLength = stream.Length;
                    
                    using (MD5 md5 = MD5.Create())
                    {
                        var hash = md5.ComputeHash(stream);
                        // Writes lowercase hex with the dashes removed, so bytes 0xAB 0x0C become
                        // "ab0c".
                        request.Headers["Etag"] = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
                    }

                    // Rewinds the stream, because ComputeHash left it at the end; without this,
                    // SHA-256 would hash zero bytes.
                    stream.Position = 0;
                    
                    using (var sha256 = new SHA256Managed())
                    {
                        var hash = sha256.ComputeHash(stream);
                        request.Headers["Sha256"] = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
                    }
                }
                
                using (Stream streamRequest = request.GetRequestStream())
                using (FileStream stream = File.OpenRead(pathArchiver))
                {
                    byte[] buffer = new byte[4096];
                    
                    // Read returns 0 only at end of file, and each write sends just bytesRead
                    // bytes, so a short final chunk sends no stale buffer data.
                    int bytesRead = stream.Read(buffer, 0, 4096);
                    while (bytesRead > 0)
                    {
                        streamRequest.Write(buffer, 0, bytesRead);
                        bytesRead = stream.Read(buffer, 0, 4096);
                    }
                    
                    streamRequest.Close();
                }

                // GetResponse completes the request and throws WebException on an error status,
                // which falls into the catch below.
                var response = (HttpWebResponse)request.GetResponse();

                using (var responseStream = response.GetResponseStream())
                using (new StreamReader(responseStream))
                {
                }
            }
            catch (Exception error)
            {
                // Any failure while hashing, sending or reading the response logs code #1 at the
                // default Information level.
                DiskLogInfo("Код ошибки #1");
            }
        }

        public static void PublishFile(string url, string method, string fileName)
        {
            HttpWebRequest request = CreateRequest(url, method);

            try
            {
                using (var stream = request.GetRequestStream())
                {
                    byte[] publishBuf = Encoding.UTF8.GetBytes(PublishBody);
                    stream.Write(publishBuf, 0, publishBuf.Length);
                    stream.Close();
                }

                string body = string.Empty;

                var response = (HttpWebResponse)request.GetResponse();

                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    body = reader.ReadToEnd();
                }

                // An empty body leaves ArchiverUrl unchanged. Malformed XML or a body with no
                // public_url element throws and ends up logged as code #3.
                if (!string.IsNullOrEmpty(body))
                {
                    var archiverUrlXml = new XmlDocument();
                    archiverUrlXml.LoadXml(body);

                    ArchiverUrl[fileName] = archiverUrlXml.GetElementsByTagName("public_url")[0].InnerText;
                }
            }
            catch (Exception error)
            {
                DiskLogInfo("Код ошибки #3");
            }
        }

        /// <summary>
        /// Prepends a fixed Russian prefix meaning "a problem occurred while sending the file" and
        /// forwards the text to the application's log system.
        /// </summary>
        public static void DiskLogInfo(string text, LogLevel level = LogLevel.Information)
        {
            FenveVik.AppSettings.AppContextHelper.Context.LogSystem.Log("Возникла проблема при отправке файла: " + text, level, "", true);
        }
    }
}
