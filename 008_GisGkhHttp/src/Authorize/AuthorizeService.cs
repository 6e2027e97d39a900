/*
 * Base for login strategies: Authorize(helper) stores the helper, sets its Host to GetDomain(0),
 * calls SetSessionGuidCookie with null, runs the subclass's Authorize and then sets Host to
 * GetDomain(1).
 */
using GisGkhHttp.Helpers;
using System.Windows.Forms;

namespace GisGkhHttp.Authorize
{
    public abstract class AuthorizeService
    {
        internal HttpGisHelper HttpGisHelper;

        protected abstract void Authorize();
        protected abstract string GetDomain(int state = 1);

        internal void Authorize(HttpGisHelper httpGisHelper)
        {
            this.HttpGisHelper = httpGisHelper;
            HttpGisHelper.Host = GetDomain(0);
            httpGisHelper.SetSessionGuidCookie(null);
            Authorize();
            HttpGisHelper.Host = GetDomain(1);
        }
    }
}
