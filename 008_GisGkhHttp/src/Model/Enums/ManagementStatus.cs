/*
 * Publication status of management information: DRAFT 0, APPROVED 1, TERMINATED 2, with Russian
 * labels.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Enums
{
    //ManagementStatus

    public enum ManagementStatus
    {
        [Description("Проект")]
        DRAFT,

        [Description("Информация размещена")]
        APPROVED,

        [Description("Информация аннулирована")]
        TERMINATED,
    };
}
