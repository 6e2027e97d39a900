/*
 * Cache database contract: a connection, a provider and Initialize, whose database path and client
 * library path are both optional.
 */
using System.Data.Common;
using DBSetExtension.Provider;

namespace FenveVik
{
    public interface ICacheDb
    {
        DbConnection DBConnection { get; }
        ProviderBase DBProvider   { get; }
        void Initialize(string dbPath = null, string dbClientLibraryPath = null);
    }
}
