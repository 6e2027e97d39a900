/*
 * Logs into a numbered test stand through one long, strictly ordered chain of HTTP requests. Every
 * request goes through the static HttpGisHelper, so cookies, the Referer template and finally the
 * Basic authorization header are state shared with any other caller. Stand pages are fetched with
 * HTTP Basic credentials (SitLogin/SitPassword), a SAML request URI is taken from the stand's
 * login page, the identity provider receives the user's login and password, and the SAML response
 * and relay state it returns are posted back to the stand. A no-GOST agreement step then leads to
 * the organization cabinet. GetDomain picks which of the stand's two hosts later requests use.
 */
using GisGkhHttp.Helpers;
using GisGkhHttp.Helpers.Data;
using System.Collections.Generic;

namespace GisGkhHttp.Authorize
{
    public abstract class AuthorizeSitService : AuthorizeService
    {
        /// <summary>
        /// Stand name built in the constructor and read again at each use in Authorize and
        /// GetDomain, so assigning it later changes every URL built after that.
        /// </summary>
        public string Sit { get; set; }
        /// <summary>
        /// User credentials go only to the identity provider's login form; the Sit credentials
        /// below only feed the HTTP Basic header sent to the stand's own hosts.
        /// </summary>
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
        public string SitLogin { get; set; }
        public string SitPassword { get; set; }

        protected AuthorizeSitService(int sitNumb, string userLogin, string userPassword, string sitLogin, string sitPassword)
        {
            // Exactly one zero is prefixed: 2 gives "sit02", but 12 gives "sit012".
            Sit = string.Format("sit0{0}", sitNumb);
            UserLogin = userLogin;
            UserPassword = userPassword;
            SitLogin = sitLogin;
            SitPassword = sitPassword;
        }

        protected override void Authorize()
        {
            // Flag read by HttpGisHelper; it is set before the first request so it is in force for
            // the whole chain.
            HttpGisHelper.NeedFixCookies = true;

            HttpGisHelper.SetSessionGuidCookie("vtc");
            HttpGisHelper.SetSessionGuidCookie("my");
            string refererOld = HttpGisHelper.RefererTemplate;
            Header basicAuthorizationHeader = HttpGisHelper.GetBasicAuthorizationHeader(SitLogin, SitPassword);
            // One header, wrapped once and reused for every stand request; identity-provider
            // requests pass a null string instead of this collection.
            HeaderCollection sitBasicAuthorizationHeader = new HeaderCollection(new[] { basicAuthorizationHeader });
            string response = HttpGisHelper.DoGet($"https://{Sit}.dom.test.gosuslugi.ru", sitBasicAuthorizationHeader).ToString();
            // Referer templates take the host through {0}, and each assignment applies to the
            // requests after it, so assignments and calls must keep this exact interleaving.
            HttpGisHelper.RefererTemplate = "https://{0}";
            response = HttpGisHelper.DoGet($"https://{Sit}.dom.test.gosuslugi.ru/sp-web/sp/login", sitBasicAuthorizationHeader).ToString();
            string samlUri = string.Empty;
            // The SAML request URI is extracted from the HTML of the login page fetched just
            // above, so the two calls cannot be reordered.
            samlUri = EsiaHelper.ExtractSamlUri(response);
            HttpGisHelper.RefererTemplate = "https://{0}/sp-web/sp/login";
            response = HttpGisHelper.DoGet(samlUri, (string)null).ToString();
            HttpGisHelper.RefererTemplate = null;
            response = HttpGisHelper.DoGet("https://vtc.dom.test.gosuslugi.ru:18043/idp/AuthnEngine", (string)null).ToString();
            response = HttpGisHelper.DoGet("https://vtc.dom.test.gosuslugi.ru:18043/idp/Authn/RemoteUser", (string)null).ToString();
            HttpGisHelper.RefererTemplate = "https://{0}/idp/Authn/RemoteUser";
            Dictionary<string, string> parameters = SitHelper.CreateLoginParameters(UserLogin, UserPassword);
            // Login and password go out as form-encoded dictionary data and the response is
            // discarded; the result only shows up in the pages fetched next.
            HttpGisHelper.DoPostXmlRequest("https://vtc.dom.test.gosuslugi.ru:18043/idp/Authn/j_security_check", new DictionaryEncodedData(parameters));
            HttpGisHelper.RefererTemplate = "https://{0}/idp/Authn/RemoteUser";
            response = HttpGisHelper.DoGet("https://vtc.dom.test.gosuslugi.ru:18043/idp/Authn/RemoteUser", (string)null).ToString();
            response = HttpGisHelper.DoGet("https://vtc.dom.test.gosuslugi.ru:18043/idp/profile/SAML2/Redirect/SSO", (string)null).ToString();
            string saml, relay;
            // The SSO page must carry the SAML response and relay state; they are re-encoded as
            // form parameters for the stand's assertion consumer.
            EsiaHelper.ParseSamlAndRelay(response, out saml, out relay);
            Dictionary<string, string> sp2Parameters = EsiaHelper.CreateSamlAndRelayParameters(saml, relay);
            // The address value is a fixed string and is not built from Sit.
            Dictionary<string, string> noGostAgreedParameters = new Dictionary<string, string>
            {
                {
                    "address",
                    "https://lk.sit02.dom.test.gosuslugi.ru/auth/PpaServlet"
                }
            };
            HttpGisHelper.RefererTemplate = "https://{0}/idp/profile/SAML2/Redirect/SSO";
            // The SAML response goes back to the stand with the Basic header, and the login page
            // is then read again before the no-GOST step.
            HttpGisHelper.DoPost($"https://{Sit}.dom.test.gosuslugi.ru/sp-web/saml/SAMLAssertionConsumer", sitBasicAuthorizationHeader, sp2Parameters.ToEncodedData());
            HttpGisHelper.DoGet($"https://{Sit}.dom.test.gosuslugi.ru/sp-web/sp/login", sitBasicAuthorizationHeader).ToString();
            HttpGisHelper.RefererTemplate = "https://{0}/sp-web/sp/login";
            HttpGisHelper.DoPost($"https://my.{Sit}.dom.test.gosuslugi.ru/auth/noGost.jsp", sitBasicAuthorizationHeader, noGostAgreedParameters.ToEncodedData());
            HttpGisHelper.RefererTemplate = "https://{0}/auth/noGost.jsp";
            // noGostAgreed=true in the query string completes the agreement step; the cabinet GET
            // after it ends the chain.
            HttpGisHelper.DoGet($"https://my.{Sit}.dom.test.gosuslugi.ru/auth/PpaServlet?address=https://my.{Sit}.dom.test.gosuslugi.ru&noGostAgreed=true", sitBasicAuthorizationHeader).ToString();
            HttpGisHelper.RefererTemplate = "https://{0}/organization-cabinet/";
            response = HttpGisHelper.DoGet($"https://my.{Sit}.dom.test.gosuslugi.ru/organization-cabinet/", sitBasicAuthorizationHeader).ToString();
            // Assigned only after every step has run, so later HttpGisHelper requests reuse the
            // stand credentials; an exception midway skips this assignment.
            HttpGisHelper.BasicAuthHeader = basicAuthorizationHeader;
        }

        /// <summary>
        /// State 0 returns the stand's root host; any other value, the default 1 or 5 alike,
        /// returns the my. subdomain.
        /// </summary>
        protected override string GetDomain(int state = 1)
        {
            if (state == 0)
            {
                return $"https://{Sit}.dom.test.gosuslugi.ru";
            }
            return $"https://my.{Sit}.dom.test.gosuslugi.ru";
        }
    }
}
