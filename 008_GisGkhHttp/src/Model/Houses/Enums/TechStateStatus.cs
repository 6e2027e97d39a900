/*
 * Status of a technical state record: project, published or annulled, with Russian labels.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Houses.Enums
{
    public enum TechStateStatus
    {
        [Description("Проект")]
        PROJECT,
        [Description("Информация размещена")]
        PUBLISHED,
        [Description("Информация аннулирована")]
        ANNULLED
    }
}
