using System.Collections.Generic;

namespace GisGkhHttp.Helpers
{
    internal static class SitHelper
    {
        /// <summary>
        /// Form fields of the test stand's container login (j_security_check).
        /// </summary>
        public static Dictionary<string, string> CreateLoginParameters(string login, string password)
        {
            return new Dictionary<string, string>
            {
                { "j_username", login },
                { "j_password", password }
            };
        }
    }
}
