/*
 * Single-letter codes for organisation kinds in searches, described as legal entity, sole
 * proprietor, separate subdivision, or foreign entity branch.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Search
{
    public enum OrgSearchOrganizationTypeEnum
    {
        [Description(@"Юридческое лицо")]
        L,

        [Description(@"Индивидуальный предприниматель")]
        B,

        [Description(@"Обособленное подразделение")]
        S,

        [Description(@"Филиал или представительство иностранного юридического лица")]
        F
    }
}
