/*
 * Holds a COM server object for a 1C 7.7 application, either wrapped from an existing object or
 * created from the first registered ProgID. Initialize connects the server by calling its own
 * Initialize method with the rmTrade member, a connection string and an empty string, and casts
 * the reply to bool. Dispose hands the same object to ComActivation.Release.
 */
using GkhImport.OneSHelper;
using System;
using System.Runtime.InteropServices;

namespace GkhImport.OneS.OneS77
{
    public class OneS_Application77 : IDisposable
    {
        private const string noSplashScreen = "NO_SPLASH_SHOW";

        public object COMServerObject;
        public object COMServerMetaData => COMServerObject.CallMember<object>("MetaData");

        string lastUsedConnectionString;
        Type comConnectorType;

        /// <summary>
        /// Read from the server on every use, so each Initialize call fetches it again.
        /// </summary>
        private object rmTrade => COMServerObject.CallMember<object>("rmTrade");

        public bool Initialize(string connectionString)
        {
            // Stored before the call, so it stays set even if the server returns false or throws.
            lastUsedConnectionString = connectionString;
            return (bool)COMServerObject.CallMethod("Initialize", rmTrade, connectionString, "");
        }

        public bool Initialize()
        {
            return (bool)COMServerObject.CallMethod("Initialize", rmTrade, "", "");
        }

        /// <summary>
        /// Wraps an already created server. comConnectorType stays null on this path.
        /// </summary>
        public OneS_Application77(object COMObject)
        {
            COMServerObject = COMObject;
        }

        public OneS_Application77()
        {
            // ProgIDs are tried in the order V77L, V77, V77S, and the first one that resolves is
            // used.
            comConnectorType = ComActivation.GetTypeFromProgID("V77L.Application");
            if (comConnectorType == null) comConnectorType = ComActivation.GetTypeFromProgID("V77.Application");
            if (comConnectorType == null) comConnectorType = ComActivation.GetTypeFromProgID("V77S.Application");

            if (comConnectorType == null)
            {
                throw new Exception("Не удалось найти зарегистрированный экзмепляр 1С");
            }

            object COMObject = Activator.CreateInstance(comConnectorType);

            COMServerObject = COMObject;


        }

        public void Dispose()
        {
            ComActivation.Release(COMServerObject);
        }
    }
}
