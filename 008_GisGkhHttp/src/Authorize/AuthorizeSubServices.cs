/*
 * Two thin subclasses of AuthorizeSitService that differ only in the first base-constructor
 * argument, 2 or 1, and pass both login and password pairs through unchanged.
 */
namespace GisGkhHttp.Authorize
{
    public class AuthorizeSit02Service : AuthorizeSitService
    {
        public AuthorizeSit02Service(string userLogin, string userPassword, string sitLogin, string sitPassword)
            : base(2, userLogin, userPassword, sitLogin, sitPassword)
        {

        }
    }

    public class AuthorizeSit01Service : AuthorizeSitService
    {
        public AuthorizeSit01Service(string userLogin, string userPassword, string sitLogin, string sitPassword)
            : base(1, userLogin, userPassword, sitLogin, sitPassword)
        {

        }
    }
}
