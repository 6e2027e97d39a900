/*
 * Structural elements and utility systems of a building, each with a Russian label. Members are
 * sorted alphabetically by name rather than grouped by kind and have no explicit values, so
 * COLD_WATER is 0 and WINDOWS is 16; adding a member anywhere but the end renumbers everything
 * after it. ROOF and ROOFING are separate members, labelled roof and roof covering.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Houses.Enums
{
    public enum ConstructElements
    {      
        [Description(description: "Холодное водоснабжение")]
        COLD_WATER,
        [Description(description: "Перекрытия")]
        COVERING,
        [Description(description: "Двери")]
        DOORS,      
        [Description(description: "Электроснабжение")]
        ELECTRIC,
        [Description(description: "Отделочные покрытия")]
        FINISHING_COATING,
        [Description(description: "Полы")]
        FLOOR,
        [Description(description: "Фундаменты")]
        FUNDAMENTS,
        [Description(description: "Газоснабжение")]
        GAS,
        [Description(description: "Отопление")]
        HEATING,
        [Description(description: "Горячее водоснабжение")]
        HOT_WATER,
        [Description(description: "Перегородки")]
        PARTITIONS,
        [Description(description: "Крыша")]
        ROOF,
        [Description(description: "Кровля")]
        ROOFING,
        [Description(description: "Канализация")]
        SEWERAGE,
        [Description(description: "Лестницы")]
        STAIRS,
        [Description(description: "Стены")]
        WALLS,
        [Description(description: "Окна")]
        WINDOWS

    }
}
