/*
 * Turns an XmlRpcRequest into a methodCall document: BuildRequest writes the method name and one
 * param per entry of Params, in the order they were added, and BuildValue wraps each value. Null
 * becomes nil; int and string map to their own elements; any other enumerable becomes an array,
 * built by recursion. Other types throw.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;

namespace XmlRpc
{
	/// <summary>
	/// Builds the methodCall document of an XML-RPC request.
	/// </summary>
	public static class RequestFactory
	{
		public static XmlDocument BuildRequest(XmlRpcRequest request)
		{
			var doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
			var methodCall = doc.AppendChild(doc.CreateElement("methodCall"));
			methodCall.AppendChild(doc.CreateElement("methodName")).InnerText = request.MethodName;
			var parameters = methodCall.AppendChild(doc.CreateElement("params"));
			foreach (var item in request.Params)
				parameters.AppendChild(doc.CreateElement("param")).AppendChild(BuildValue(doc, item));
			return doc;
		}

		static XmlElement BuildValue(XmlDocument doc, object item)
		{
			var value = doc.CreateElement("value");
			XmlElement typed;
			switch (item)
			{
				case null:
					typed = doc.CreateElement("nil");
					break;
				case int i:
					typed = doc.CreateElement("int");
					typed.InnerText = i.ToString(CultureInfo.InvariantCulture);
					break;
				// Must stay before the IEnumerable case: a string is enumerable, so "ab" would
				// otherwise become an array of chars, and each char would throw.
				case string s:
					typed = doc.CreateElement("string");
					typed.InnerText = s;
					break;
				case IEnumerable list:
					typed = doc.CreateElement("array");
					var data = typed.AppendChild(doc.CreateElement("data"));
					// Each element gets its own value element, so new[] { 1, 2 } gives data with
					// two value/int children.
					foreach (var element in list)
						data.AppendChild(BuildValue(doc, element));
					break;
				default:
					throw new NotSupportedException("XML-RPC: тип параметра не поддерживается: " + item.GetType());
			}
			value.AppendChild(typed);
			return value;
		}
	}
}
