/*
 * Connects to a 1C 8.3 file database through the V83.COMConnector COM object. The constructor
 * creates the connector, or throws if the ProgID is not registered. Initialize builds a connection
 * string and keeps the result of Connect in a dynamic field. Dispose releases the connection first
 * and then the connector.
 */
using System;
using System.Runtime.InteropServices;
using OneSImport;

namespace GkhImport.OneS.OneS83
{
    public class OneS_Application83 : IDisposable
    {
        object v83ComConnector;
        public dynamic v83ComConnection;

        public OneS_Application83()
        {
            var progId = GkhImport.OneSHelper.ComActivation.GetTypeFromProgID("V83.COMConnector");

            if (progId == null)
            {
                throw new Exception("Не удалось найти зарегистрированный экзмепляр 1С");
            }

            object COMObject = Activator.CreateInstance(progId);

            v83ComConnector = COMObject;
        }

        public bool Initialize(string path, string userName, string password)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException(path);
            }
            if (string.IsNullOrEmpty(userName))
            {
                throw new ArgumentNullException(path);
            }
            // For path C:\Base, user Admin and a null password, this gives
            // File="C:\Base";Usr="Admin";pwd="". A null password concatenates as empty.
            string connectionString = "File=\"" + path + "\";Usr=\"" + userName + "\";pwd=\"" + password + "\"";

            v83ComConnection = v83ComConnector.CallMethod("Connect", connectionString);

            // Success means only that Connect returned a non-null object. Errors raised inside
            // Connect propagate as exceptions.
            if (v83ComConnection != null)
            {
                return true;
            }
            else return false; 


        }
        public void Dispose()
        {
            // The connection is released before the connector that produced it.
            GkhImport.OneSHelper.ComActivation.Release(v83ComConnection);
            GkhImport.OneSHelper.ComActivation.Release(v83ComConnector);
        }
    }
}
