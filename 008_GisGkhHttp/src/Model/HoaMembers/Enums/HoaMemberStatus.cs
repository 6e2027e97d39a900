using System.ComponentModel;

namespace GisGkhHttp.Model.HoaMembers.Enums
{
    //5.1.1.215. Таблица Статус объекта информации о том, что человек является членом ТСЖ или ЖК (справочник «HoaMemberStatus»):
    public enum HoaMemberStatus
    {
        [Description(description: "Проект")]
        DRAFT,

        [Description(description: "Информация размещена")]
        PLACED,

        [Description(description: "Действия прекращены")]
        TERMINATED,

        [Description(description: "Информация аннулирована")]
        ANNULLED
    }
}
