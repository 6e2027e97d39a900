/*
 * Lift record status, draft or published, with Russian labels.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Houses.Enums
{
    public enum LiftStatus
    {
        [Description("Проект")]
        DRAFT,
        [Description("Информация размещена")]
        APPROVED
    };
}
