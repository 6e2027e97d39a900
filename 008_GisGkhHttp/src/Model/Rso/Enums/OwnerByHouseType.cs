/*
 * Separates owners or users of premises in an apartment building from those of a standalone house.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    public enum OwnerByHouseType
    {
        [Description(@"Собственник или пользователь жилого (нежилого) помещения в многоквартирном доме")]
        APARTMENT_OWNERS,

        [Description(@"Собственники или пользователи жилого дома (домовладения)")]
        DWELLING_OWNERS
    }
}
