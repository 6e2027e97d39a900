/*
 * Kind of owner of an apartment building: the owners' representative or the sole owner of its
 * premises, with Russian labels.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    //5.1.1.121. Таблица Тип владельца многоквартирного дома(справочник «MkdOwnerType»):
    public enum MkdOwnerType
    {
        [Description("Представитель собственников многоквартирного дома")]
        OWNERS_REPRESENTATIVE,
        [Description("Единоличный собственник помещений в многоквартирном доме")]
        SOLE_PROPRIETOR
    }
}
