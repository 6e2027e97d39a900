/*
 * States of RSO payment information: draft, posted or annulled, as the Russian descriptions say.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    public enum RsoPaymentStatus
    {
        [Description(@"Проект")]
        DRAFT,

        [Description(@"Информация размещена")]
        APPROVED,

        [Description(@"Информация аннулирована")]
        TERMINATED
    }
}
