/*
 * Standard inspection kinds, each with a Russian label: roofs, common areas and basements, outer
 * walls by building material, electrical and engineering networks, ventilation ducts and chimneys,
 * stoves, in-apartment checks and refuse chutes. Values are set explicitly from 1 to 12, so none
 * is 0.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Houses.Enums
{
    public enum TypicalView
    {
        [Description("Осмотр крыши с мягкой кровлей")] ONE = 1,
        [Description("Осмотр крыши с жесткой кровлей")] TWO = 2,
        [Description("Осмотр мест общего пользования и подвальных помещений ")] THREE = 3,
        [Description("Осмотр наружных каменных конструкций крупнопанельного дома")] FOUR = 4,
        [Description("Осмотр наружных каменных конструкций кирпичного дома")] FIVE = 5,
        [Description("Осмотр наружных конструкций деревянного дома")] SIX = 6,
        [Description("Осмотр электрических сетей")] SEVEN = 7,
        [Description("Осмотр инженерных сетей")] EIGHT = 8,
        [Description("Осмотр вентканалов и дымоходов")] NINE = 9,
        [Description("Осмотр печей")] TEN = 10,
        [Description("Внутриквартирный осмотр")] ELEVEN = 11,
        [Description("Осмотр мусоропровода")] TWELVE = 12
    }
}
