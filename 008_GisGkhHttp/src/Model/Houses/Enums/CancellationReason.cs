/*
 * Reasons for annulling a house record, numbered explicitly from 1, so no member has the value 0
 * and default(CancellationReason) matches none of them.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Houses.Enums
{
    public enum CancellationReason
    {
        [Description(description: "Объект не относится к жилищному фонду")]
        ONE = 1,
        [Description(description: "Неправильный тип дома")]
        TWO = 2,
        [Description(description: "Неправильный адрес")]
        THREE = 3,
        [Description(description: "Дублирование информации")]
        FOUR = 4,
        [Description(description: "Деактуализация адреса в ФИАС")]
        FIVE = 5
    }
}
