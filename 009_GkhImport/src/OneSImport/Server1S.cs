/*
 * Abstract disposable base that subclasses implement to connect with a user name, password and
 * database path.
 */
using System;
using System.Xml.Serialization;

namespace OneSImport
{
    /// <summary>
    /// Marked obsolete, so the compiler warns wherever this type is referenced.
    /// </summary>
    [Obsolete]
    abstract class Server1S : IDisposable
    {
        protected const string noSplashScreen = "NO_SPLASH_SHOW";

        protected string connectionString;
        protected object rmTrade;
        public abstract void Connect(string userName, string password, string dataBasePath);
        public abstract void Dispose();
    }
}
