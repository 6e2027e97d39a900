using System.ComponentModel;

namespace GisGkhHttp.Model.HoaMembers.Enums
{
    //5.1.1.13.1. Таблица Признак того, что информация об объекте относится к перечню объектов жилищного фонда (справочник «HouseType»):
    public enum HouseType
    {
        [Description(description: "")]
        MANAGED,

        [Description(description: "")]
        BUILD
    }
}
