/*
 * Supplies the pieces of a browser-style login exchange. It builds the form field dictionaries for
 * posting credentials and for the SAMLResponse and RelayState pair. It also parses returned HTML
 * for the login command, the SAML values and a redirect URL. All methods are static and keep no
 * state, and the caller chooses the order of calls.
 */
using HtmlAgilityPack;
using FenveVik.Export;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Helpers
{
	internal class EsiaHelper
	{
		public static Dictionary<string, string> CreateSamlAndRelayParameters(string samml, string relay)
		{
			var values = new Dictionary<string, string>()
			{
				{ "RelayState", relay },
				{ "SAMLResponse", samml },
			};
			return values;
		}

		/// <summary>
		/// Reads the value attributes of the inputs named SAMLResponse and RelayState; a missing
		/// attribute gives an empty string, while a missing input leaves the navigator null, so the
		/// next line throws.
		/// </summary>
		public static void ParseSamlAndRelay(string selectOrg, out string samml, out string relay)
		{
			var doc = new HtmlDocument();
			doc.LoadHtml(selectOrg);
			var samlNavigator = doc.DocumentNode.CreateNavigator().SelectSingleNode("//input[@name=\"SAMLResponse\"]") as HtmlNodeNavigator;
			samml = samlNavigator.CurrentNode.GetAttributeValue("value", string.Empty);
			var relayNavigator = doc.DocumentNode.CreateNavigator().SelectSingleNode("//input[@name=\"RelayState\"]") as HtmlNodeNavigator;
			relay = relayNavigator.CurrentNode.GetAttributeValue("value", string.Empty);
		}

		public static Dictionary<string, string> CreateOrgParameters()
		{
			var values = new Dictionary<string, string>()
			{
				{ "pn", "1" },
				{ "ps", "100" }
			};
			return values;
		}

		/// <summary>
		/// Any auth type other than the four handled below throws ArgumentException before the
		/// dictionary is built.
		/// </summary>
		public static Dictionary<string, string> CreateLoginParameters(string login, string password, EsiaAuthType authType, string command)
		{
			string IdTypeVal;
			// The login-and-password entry of the import settings is the phone number (Setting_gis_http.UserName).
			if (authType == EsiaAuthType.Телефон || authType == EsiaAuthType.UserLoginAndPassword)
			{
				IdTypeVal = "phone";
			}
			else if (authType == EsiaAuthType.Эл_почта)
			{
				IdTypeVal = "email";
			}
			else if (authType == EsiaAuthType.СНИЛС)
			{
				IdTypeVal = "snils";
			}
			else
			{
				throw new ArgumentException("Не поддерживаемое значение EsiaAuthType");
			}
			var values = new Dictionary<string, string>()
			{
				{ "password", password },
				{ "login", login},
				{ "command", command },
				{ "idType", IdTypeVal},
			};
			return values;
		}

		/// <summary>
		/// Skips the name and one more character, cuts at the first closing parenthesis, takes the
		/// third comma-separated argument and strips single quotes. Example:
		/// LoginViewModel('a','b','c1') gives 'a','b','c1', then c1. Fewer than three arguments
		/// make the index throw.
		/// </summary>
		public static string ExtractCommand(string authHtml)
		{
			var scriptScr = "LoginViewModel";
			var commandScript = authHtml.IndexOf(scriptScr);

			var LVMResult = authHtml.Substring(commandScript + scriptScr.Length + 1);
			var scriptPosEnd = LVMResult.IndexOf(")");
			var result = LVMResult.Substring(0, scriptPosEnd).Split(',')[2].Trim("'".ToCharArray());
			return result;
		}

		/// <summary>
		/// Takes the first meta attribute named content that contains url, keeps the part after the
		/// first semicolon and drops url=. Example: 0;url=/next gives /next. With no such attribute
		/// the value is null and Split throws.
		/// </summary>
		public static string ExtractSamlUri(string html)
		{
			var doc = new HtmlDocument();
			doc.LoadHtml(html);

			var samlUrl = (doc.DocumentNode.CreateNavigator()
				.Select(@"//meta")
				.Cast<HtmlNodeNavigator>().Select(s => s.CurrentNode).SelectMany(n => n.Attributes)
				.FirstOrDefault(a => a.Name == "content" && a.Value.Contains("url"))?.Value).Split(';')[1].Replace("url=", "");
			return samlUrl;
		}
	}
}
