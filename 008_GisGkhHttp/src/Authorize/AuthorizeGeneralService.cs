/*
 * Logs a user into the housing portal by driving its SAML single sign-on through the identity
 * provider with plain HTTP calls on the shared HttpGisHelper. Authorize sets the login cookies,
 * validates the arguments and hands over to DoAuthorize. DoAuthorize walks a fixed chain of
 * requests: it follows the portal's SAML redirect, posts the password form, lists the user's
 * organizations and picks the one whose OGRN matches, and selects that organization's role. It
 * then reads the SAML response and relay state, and DoLogin posts them back to the portal before
 * CabinetEnter opens the organization cabinet. Each step relies on cookies left by the one before
 * it, so the calls only work in this order.
 */
using GisGkhHttp.Helpers;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Json2Class;
using FenveVik.Export;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Authorize
{
    public sealed class AuthorizeGeneralService : AuthorizeService
    {
        public string Login { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Passed to EsiaHelper.CreateLoginParameters together with the login, the password and the
        /// command value to build the password form.
        /// </summary>
        public EsiaAuthType AuthType { get; set; }
        /// <summary>
        /// Only checked for being non-empty by CheckArguments; none of the requests in the login
        /// chain send it.
        /// </summary>
        public string Inn { get; set; }
        /// <summary>
        /// Chooses which of the user's organizations the session is opened for; it must equal the
        /// Ogrn of an entry in the returned organization list.
        /// </summary>
        public string Ogrn { get; set; }

        public AuthorizeGeneralService(string login, string password, EsiaAuthType authType, string inn, string ogrn)
        {
            Login = login;
            Password = password;
            AuthType = authType;
            Inn = inn;
            Ogrn = ogrn;
        }

        protected override void Authorize()
        {
            // The helper is configured and the login cookie is set twice, with null and with "my"
            // as the second argument, before the arguments are checked, so this happens even when
            // CheckArguments then throws.
            HttpGisHelper.GisUserName = Login;
            HttpGisHelper.NeedFixCookies = true;
            HttpGisHelper.SetLoginValueCookie(Login, null);
            HttpGisHelper.SetLoginValueCookie(Login, "my");

            CheckArguments();
            DoAuthorize();
        }
        
        private void DoAuthorize()
        {
            // Response caching is off for the whole chain, and the saved flag is written back only
            // after DoLogin has returned.
            bool isCache = HttpGisHelper.SaveCache;
            HttpGisHelper.SaveCache = false;
            string result = HttpGisHelper.DoGet("https://dom.gosuslugi.ru/sp-web/sp/login").ToString();
            string uri = string.Empty;
            uri = EsiaHelper.ExtractSamlUri(result);
            result = HttpGisHelper.DoGet(uri).ToString();
            // The page from this request carries the command value that the password form has to
            // send back.
            result = HttpGisHelper.DoGet("https://esia.gosuslugi.ru/idp/AuthnEngine").ToString();
            string command = EsiaHelper.ExtractCommand(result);
            Dictionary<string, string> parameters = EsiaHelper.CreateLoginParameters(Login, Password, AuthType, command);
            result = HttpGisHelper.DoPostXmlRequest("https://esia.gosuslugi.ru/idp/login/pwd/do", new DictionaryEncodedData(parameters));
            result = HttpGisHelper.DoGet("https://esia.gosuslugi.ru/idp/rlogin?cc=fl").ToString();
            Dictionary<string, string> org_params = EsiaHelper.CreateOrgParameters();
            result = HttpGisHelper.DoPostXmlRequest("https://esia.gosuslugi.ru/idp/staffUnitPaging", new DictionaryEncodedData(org_params));
            Su org;
            try
            {
                // Any failure here, including a response that is not the expected
                // organization-list JSON, is reported as a login or password problem.
                var orgList = JsonConvert.DeserializeObject<OrgListData>(result);
                org = orgList.Sus.FirstOrDefault(s => s.Ogrn == Ogrn);
            }
            catch
            {
                throw new Exception("Ошибка при получении данных организации. Проверьте правильность логина и пароля.");
            }
            // The list was read, but no entry has an Ogrn equal to the configured one.
            if (org == null)
            {
                throw new Exception("Ошибка при получении данных организации. Проверьте правильность ОГРН");
            }
            result = HttpGisHelper.DoGet(String.Format("https://esia.gosuslugi.ru/idp/globalRoleSelection?orgID={0}", org.Id)).ToString();
            result = HttpGisHelper.DoGet("https://esia.gosuslugi.ru/idp/profile/SAML2/Redirect/SSO").ToString();
            // The SAML response and relay state come from the first SSO response; the result of
            // the second SSO request is overwritten by DoLogin's.
            EsiaHelper.ParseSamlAndRelay(result, out string samml, out string relay);
            result = HttpGisHelper.DoGet("https://esia.gosuslugi.ru/idp/profile/SAML2/Redirect/SSO").ToString();
            result = DoLogin(samml, relay);
            HttpGisHelper.SaveCache = isCache;
        }

        /// <summary>
        /// Posts the SAML response and relay state to the portal's assertion consumer, reloads the
        /// portal login page, then opens the cabinet and returns the cabinet page body.
        /// </summary>
        private string DoLogin(string samml, string relay)
        {
            Dictionary<string, string> data = EsiaHelper.CreateSamlAndRelayParameters(samml, relay);
            HttpGisHelper.DoPostXmlRequest("https://dom.gosuslugi.ru/sp-web/saml/SAMLAssertionConsumer", new DictionaryEncodedData(data));
            HttpGisHelper.DoGet("https://dom.gosuslugi.ru/sp-web/sp/login").ToString();
            return CabinetEnter();
        }

        private string CabinetEnter()
        {
            HttpGisHelper.DoGet("https://my.dom.gosuslugi.ru/auth/noGost.jsp").ToString();
            HttpGisHelper.DoGet("https://my.dom.gosuslugi.ru/auth/PpaServlet?address=https://my.dom.gosuslugi.ru&noGostAgreed=true").ToString();
            HttpGisHelper.DoGet("https://my.dom.gosuslugi.ru").ToString();
            return HttpGisHelper.DoGet("https://my.dom.gosuslugi.ru/organization-cabinet/").ToString();
        }

        private void CheckArguments()
        {
            if (string.IsNullOrEmpty(Login))
            {
                throw new ArgumentException("Логин не задан");
            }
            if (string.IsNullOrEmpty(Password))
            {
                throw new ArgumentException("Пароль не задан");
            }
            if (string.IsNullOrEmpty(Inn))
            {
                throw new ArgumentException("ИНН не задан");
            }
            if (string.IsNullOrEmpty(Ogrn))
            {
                throw new ArgumentException("ОГРН не задан");
            }
        }

        /// <summary>
        /// Returns the same cabinet host for every state, so the Host set before and after
        /// Authorize is identical.
        /// </summary>
        protected override string GetDomain(int state = 1)
        {
            return "https://my.dom.gosuslugi.ru";
        }
    }
}
