/*
 * Log sink that stores each formatted message as a new row in the LOG table. Every message opens
 * its own short-lived Firebird connection. The connection string also serves as the identity that
 * IsOwnDestination checks. Init only records a start entry.
 */
using System.CodeDom.Compiler;
using FirebirdSql.Data.FirebirdClient;

namespace FenveVik.Logging
{
    public class DBLogger : LogBase
    {
        public string ConnectionString { get; set; }
        public DBLogger(LogLevel level, string connectionString, string descriptor) : base(level, new LogFormater(), descriptor)
        {
            this.ConnectionString = connectionString;
        }

        public override void Init()
        {
            this.Log("Start logging", true); 
        }

        public override void Log(string message, bool includeTimeSpamp = true)
        {
            // The lock serializes writers that share LockObj. Each message opens and closes its
            // own connection, so no connection state carries over between calls.
            lock (LockObj)
                using (var connection = new FbConnection(ConnectionString))
                using (var command = connection.CreateCommand())
                {
                    connection.Open();
                    command.CommandText = "INSERT INTO LOG (MESSAGE) VALUES (@MESSAGE)";
                    command.Parameters.AddWithValue("@MESSAGE", Formater.FormatMessage(message, includeTimeSpamp));
                    command.ExecuteNonQuery();
                }
        }

        public override bool IsOwnDestination(object dest)
        {
            // A destination that is not a string becomes null, so it matches only when
            // ConnectionString is also null.
            return dest as string == ConnectionString;
        }

        public override void ClearLog()
        {

        }
    }
}
