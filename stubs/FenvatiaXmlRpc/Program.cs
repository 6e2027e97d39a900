// Stand-in for the FENVATIA DataPool XML-RPC server (the real one can't be had). Listens on 127.0.0.1; the
// client's URL setting (Setting_FENVATIADataPool.Url) points at it, e.g. http://127.0.0.1:8085/fenvatia/.
// As the client (012 TalveVex.Controller) expects: the request is POSTed as a PGP message (encrypted data holding
// a compressed packet with the methodCall signed by the client, one-pass), the URL ends with the fingerprint of the
// server key, the answer is a PGP message encrypted to the client key. The client key pair is the one issued
// to the demo client (data/client_*.asc, passphrase "client-pass"); rows come from data/datapool.xml.
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Security;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace FenvatiaXmlRpc
{
	public class Program
	{
		static void Main(string[] args)
		{
			var port = args.Length > 0 ? int.Parse(args[0]) : 8085;
			var server = new FenvatiaServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
			server.Start("http://127.0.0.1:" + port + "/");
			Console.WriteLine("FENVATIA XML-RPC stand-in on http://127.0.0.1:" + port + "/ (setting Url: http://127.0.0.1:" + port + "/fenvatia/)");
			Thread.Sleep(Timeout.Infinite);
		}
	}

	public class FenvatiaServer
	{
		const string ClientPassPhrase = "client-pass";

		readonly HttpListener listener = new HttpListener();
		readonly string serverFingerPrint;
		readonly PgpPublicKey clientPublicKey;
		readonly PgpPrivateKey clientPrivateKey;
		readonly XmlElement dataPool;
		readonly Dictionary<string, List<XmlElement>> cursors = new Dictionary<string, List<XmlElement>>();
		int cursorNumber;

		public FenvatiaServer(string dataDir)
		{
			using (var stream = PgpUtilities.GetDecoderStream(File.OpenRead(Path.Combine(dataDir, "server_public.asc"))))
				serverFingerPrint = string.Concat(new PgpPublicKeyRing(stream).GetPublicKey().GetFingerprint().Select(b => b.ToString("X2")));
			using (var stream = PgpUtilities.GetDecoderStream(File.OpenRead(Path.Combine(dataDir, "client_public.asc"))))
				clientPublicKey = new PgpPublicKeyRing(stream).GetPublicKey();
			using (var stream = PgpUtilities.GetDecoderStream(File.OpenRead(Path.Combine(dataDir, "client_secret.asc"))))
				clientPrivateKey = new PgpSecretKeyRing(stream).GetSecretKey().ExtractPrivateKey(ClientPassPhrase.ToCharArray());
			var doc = new XmlDocument();
			doc.Load(Path.Combine(dataDir, "datapool.xml"));
			dataPool = doc.DocumentElement;
		}

		public void Start(string prefix)
		{
			listener.Prefixes.Add(prefix);
			listener.Start();
			new Thread(Listen) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		void Listen()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Handle(context);
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			}
		}

		void Handle(HttpListenerContext context)
		{
			string body;
			using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
				body = reader.ReadToEnd();

			if (context.Request.HttpMethod != "POST" || context.Request.Url.Segments.Last() != serverFingerPrint)
			{
				Reply(context, 404, "Unknown key fingerprint");
				return;
			}

			XmlDocument call;
			try
			{
				call = new XmlDocument();
				call.LoadXml(DecryptAndVerify(body));
			}
			catch (Exception e)
			{
				Reply(context, 400, "Bad request: " + e.Message);
				return;
			}

			var methodName = call.SelectSingleNode("/methodCall/methodName")?.InnerText;
			var parameters = call.SelectNodes("/methodCall/params/param/value").Cast<XmlElement>().Select(ParseValue).ToList();
			Console.WriteLine(methodName + "(" + string.Join(", ", parameters.Select(p => p is object[] a ? "[" + string.Join(", ", a) + "]" : Convert.ToString(p))) + ")");
			Reply(context, 200, Encrypt(Answer(methodName, parameters)));
		}

		/// <summary>
		/// The methodResponse text for one call: a result, or a fault.
		/// </summary>
		string Answer(string methodName, List<object> parameters)
		{
			var response = new XmlDocument();
			var root = response.AppendChild(response.CreateElement("methodResponse"));
			try
			{
				var value = root.AppendChild(response.CreateElement("params")).AppendChild(response.CreateElement("param")).AppendChild(response.CreateElement("value"));
				var result = Call(methodName, parameters);
				if (result is List<XmlElement> rows)
				{
					var data = value.AppendChild(response.CreateElement("array")).AppendChild(response.CreateElement("data"));
					foreach (var row in rows)
						data.AppendChild(response.ImportNode(row, true));
				}
				else
					value.AppendChild(response.CreateElement(result is int ? "int" : "string")).InnerText = Convert.ToString(result);
			}
			catch (FaultException fault)
			{
				root.RemoveAll();
				var members = root.AppendChild(response.CreateElement("fault")).AppendChild(response.CreateElement("value")).AppendChild(response.CreateElement("struct"));
				AddMember(members, "faultCode", "int", fault.Code.ToString());
				AddMember(members, "faultString", "string", fault.Message);
			}
			return response.OuterXml;
		}

		object Call(string methodName, List<object> parameters)
		{
			if (methodName != null && methodName.StartsWith("export."))
			{
				// An export with no rows in the data file gives an empty cursor.
				var export = dataPool.SelectSingleNode("export[@method='" + methodName.Replace("'", "") + "']");
				if (parameters.Count == 0 || Convert.ToString(parameters[0]) != dataPool.GetAttribute("agent"))
					throw new FaultException(2, "Посредник не найден");
				// Year and month, where given, must be the period of the data; another period has no rows.
				var samePeriod = parameters.Count < 3 || (Convert.ToString(parameters[1]) == dataPool.GetAttribute("year") && Convert.ToString(parameters[2]) == dataPool.GetAttribute("month"));
				var id = "cursor-" + (++cursorNumber);
				cursors[id] = samePeriod && export != null ? export.ChildNodes.OfType<XmlElement>().ToList() : new List<XmlElement>();
				return id;
			}

			List<XmlElement> cursor;
			if (parameters.Count == 0 || !cursors.TryGetValue(Convert.ToString(parameters[0]), out cursor))
				throw new FaultException(3, "Курсор не найден");
			switch (methodName)
			{
				case "cursor.status":
					return 0;
				case "cursor.rowcount":
					return cursor.Count;
				case "cursor.fetch":
					var offset = parameters.Count > 1 ? (int?)parameters[1] ?? 0 : 0;
					var limit = parameters.Count > 2 ? (int?)parameters[2] ?? cursor.Count : cursor.Count;
					return cursor.Skip(offset).Take(limit).ToList();
				case "cursor.close":
					cursors.Remove(Convert.ToString(parameters[0]));
					return 0;
				default:
					throw new FaultException(-32601, "Метод не найден: " + methodName);
			}
		}

		static object ParseValue(XmlElement value)
		{
			var typed = value.ChildNodes.OfType<XmlElement>().FirstOrDefault();
			if (typed == null)
				return value.InnerText;
			switch (typed.Name)
			{
				case "int":
				case "i4":
					return int.Parse(typed.InnerText);
				case "string":
					return typed.InnerText;
				case "nil":
					return null;
				case "array":
					return typed.SelectNodes("data/value").Cast<XmlElement>().Select(ParseValue).ToArray();
				default:
					throw new FaultException(-32602, "Тип параметра не поддерживается: " + typed.Name);
			}
		}

		static void AddMember(XmlNode members, string name, string type, string text)
		{
			var doc = members.OwnerDocument;
			var member = members.AppendChild(doc.CreateElement("member"));
			member.AppendChild(doc.CreateElement("name")).InnerText = name;
			member.AppendChild(doc.CreateElement("value")).AppendChild(doc.CreateElement(type)).InnerText = text;
		}

		/// <summary>
		/// The client's message: encrypted data holding a compressed packet with the one-pass signature, the text and
		/// the signature of the text.
		/// </summary>
		string DecryptAndVerify(string message)
		{
			var factory = new PgpObjectFactory(PgpUtilities.GetDecoderStream(new MemoryStream(Encoding.UTF8.GetBytes(message))));
			var encrypted = ((PgpEncryptedDataList)factory.NextPgpObject()).GetEncryptedDataObjects().Cast<PgpPublicKeyEncryptedData>()
				.First(d => d.KeyId == clientPrivateKey.KeyId);
			var inner = new PgpObjectFactory(((PgpCompressedData)new PgpObjectFactory(encrypted.GetDataStream(clientPrivateKey)).NextPgpObject()).GetDataStream());
			var onePass = ((PgpOnePassSignatureList)inner.NextPgpObject())[0];
			var literal = (PgpLiteralData)inner.NextPgpObject();
			var text = new MemoryStream();
			literal.GetInputStream().CopyTo(text);

			var signature = ((PgpSignatureList)inner.NextPgpObject())[0];
			onePass.InitVerify(clientPublicKey);
			onePass.Update(text.ToArray());
			if (onePass.KeyId != clientPublicKey.KeyId || !onePass.Verify(signature))
				throw new PgpException("signature check failed");
			if (!encrypted.Verify())
				throw new PgpException("integrity check failed");
			return Encoding.UTF8.GetString(text.ToArray());
		}

		string Encrypt(string text)
		{
			var bytes = Encoding.UTF8.GetBytes(text);
			var output = new MemoryStream();
			using (var armored = new ArmoredOutputStream(output))
			{
				var generator = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, true, new SecureRandom());
				generator.AddMethod(clientPublicKey);
				using (var encrypted = generator.Open(armored, new byte[1 << 14]))
				{
					var compressor = new PgpCompressedDataGenerator(CompressionAlgorithmTag.Zip);
					using (var compressed = compressor.Open(encrypted))
					using (var literal = new PgpLiteralDataGenerator().Open(compressed, PgpLiteralData.Binary, "CONSOLE", bytes.Length, DateTime.UtcNow))
						literal.Write(bytes, 0, bytes.Length);
				}
			}
			return Encoding.ASCII.GetString(output.ToArray());
		}

		static void Reply(HttpListenerContext context, int status, string text)
		{
			var bytes = Encoding.UTF8.GetBytes(text);
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		class FaultException : Exception
		{
			public readonly int Code;

			public FaultException(int code, string message) : base(message)
			{
				Code = code;
			}
		}
	}
}
