using System.CodeDom.Compiler;

namespace FenveVik.Logging
{
    public class DBLogger : LogBase
    {
        public string ConnectionString { get; set; }
        /// <summary>
        /// The connection string is only stored; logging goes through the base class.
        /// </summary>
        public DBLogger(LogLevel level, string connectionString, string descriptor) : base(level, new LogFormater(), descriptor)
        {
            this.ConnectionString = connectionString;
        }

        public override void Init()
        {
            // Writes a start line with a timestamp as soon as the logger is initialized.
            this.Log("Start logging", true); 
        }

        public override void ClearLog()
        {

        }
    }
}
