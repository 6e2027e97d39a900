/*
 * Tells how synchronisation was started: synchronously, asynchronously through JobManager, or
 * skipped as not required.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    public enum SynchronizeStatus
    {
        [Description(@"Запущено синхронно")]
        SYNC,

        [Description(@"Запущено асинхронно через JobManager")]
        ASYNC,

        [Description(@"Синхронизация не требуется")]
        SKIP
    }
}
