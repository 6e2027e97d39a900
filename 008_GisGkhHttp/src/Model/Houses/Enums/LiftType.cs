/*
 * Lift kinds with explicit values 5011 to 5013, so casts from integers must use those numbers, not
 * 0 to 2.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Houses.Enums
{
    public enum LiftType
    {
        [Description("Пассажирский")]
        ONE = 5011,
        [Description("Грузопассажирский")]
        TWO = 5012,
        [Description("Грузовой")]
        THREE = 5013
    };
}
