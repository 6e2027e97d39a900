using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace XmlRpc
{
	/// <summary>
	/// HTTP transport of the PGP-armored XML-RPC messages: POSTs the request text to Url and returns the answer text.
	/// </summary>
	public class WebServiceConnection
	{
		public string Url { get; set; }

		/// <summary>
		/// How many times a request that got no answer at all is sent.
		/// </summary>
		public int Attempts { get; set; } = 1;

		/// <summary>
		/// Returns the body of the answer, also of an HTTP error; null when no attempt reached the server.
		/// </summary>
		public string SendRequestPGP(string request)
		{
			var body = Encoding.UTF8.GetBytes(request);
			for (int attempt = 1; ; attempt++)
			{
				try
				{
					var http = (HttpWebRequest)WebRequest.Create(Url);
					http.Method = "POST";
					http.ContentType = "text/plain; charset=utf-8";
					http.ContentLength = body.Length;
					using (var stream = http.GetRequestStream())
						stream.Write(body, 0, body.Length);
					using (var response = http.GetResponse())
						return ReadBody(response);
				}
				catch (WebException e) when (e.Response != null)
				{
					using (e.Response)
						return ReadBody(e.Response);
				}
				catch (WebException)
				{
					if (attempt >= Attempts)
						return null;
					Thread.Sleep(1000);
				}
			}
		}

		static string ReadBody(WebResponse response)
		{
			using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				return reader.ReadToEnd();
		}
	}
}
