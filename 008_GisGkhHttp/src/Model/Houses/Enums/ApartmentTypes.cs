/*
 * Dwelling kind, flat or room, with Russian labels.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Houses.Enums
{
    public enum ApartmentTypes
    {
        [Description("Квартира")]FLAT,[Description("Комната")]ROOM
    }
}
