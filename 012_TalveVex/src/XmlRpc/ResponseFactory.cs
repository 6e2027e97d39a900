/*
 * Turns a parsed methodResponse into an XmlRpcResponse. BuildResponse checks the root, then reads
 * either the fault struct into FaultCode and FaultString or the first param's value. ParseValue
 * maps each typed element to a CLR value and recurses, so arrays become List<object> and structs
 * become Dictionary<string, object>, the shapes GetObject casts to.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace XmlRpc
{
	/// <summary>
	/// Reads a methodResponse document: its one result value or its fault.
	/// </summary>
	public static class ResponseFactory
	{
		static readonly string[] dateFormats = { "yyyyMMdd'T'HH:mm:ss", "yyyyMMdd'T'HHmmss", "yyyy-MM-dd'T'HH:mm:ss" };

		public static XmlRpcResponse BuildResponse(XmlDocument doc)
		{
			var root = doc.DocumentElement;
			if (root == null || root.Name != "methodResponse")
				throw new FormatException("XML-RPC: ответ не является methodResponse");

			var response = new XmlRpcResponse();
			var fault = root["fault"];
			if (fault != null)
			{
				// A fault value must be a struct, or this cast throws; a missing faultCode or
				// faultString member throws KeyNotFoundException.
				var members = (Dictionary<string, object>)ParseValue(fault["value"]);
				response.Fault = true;
				response.FaultCode = Convert.ToInt32(members["faultCode"], CultureInfo.InvariantCulture);
				response.FaultString = Convert.ToString(members["faultString"], CultureInfo.InvariantCulture);
			}
			else
			{
				// The ?. chain turns a missing params, param or value element into null, which
				// leads to the FormatException below.
				var value = root["params"]?["param"]?["value"];
				if (value == null)
					throw new FormatException("XML-RPC: в ответе нет значения");
				response.Value = ParseValue(value);
			}
			return response;
		}

		static object ParseValue(XmlElement value)
		{
			// A value element with no child element is an untyped string, so its text is returned
			// as it stands.
			var typed = value.ChildNodes.OfType<XmlElement>().FirstOrDefault();
			if (typed == null)
				return value.InnerText;

			var text = typed.InnerText;
			switch (typed.LocalName)
			{
				case "int":
				case "i4":
					return int.Parse(text, CultureInfo.InvariantCulture);
				case "i8":
					return long.Parse(text, CultureInfo.InvariantCulture);
				case "string":
					return text;
				case "double":
					return double.Parse(text, CultureInfo.InvariantCulture);
				case "boolean":
					// Only the text 1 gives true; 0 or any other text gives false.
					return text.Trim() == "1";
				case "dateTime.iso8601":
					return DateTime.ParseExact(text.Trim(), dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
				case "nil":
					return null;
				case "array":
					return typed["data"].ChildNodes.OfType<XmlElement>().Select(ParseValue).ToList();
				case "struct":
					return typed.ChildNodes.OfType<XmlElement>().ToDictionary(m => m["name"].InnerText, m => ParseValue(m["value"]));
				default:
					throw new NotSupportedException("XML-RPC: тип значения не поддерживается: " + typed.Name);
			}
		}
	}
}
