/*
 * Kind of house object: house, lift, premise or room.
 */
namespace GisGkhHttp.Model.Houses.Enums
{
    public enum ObjectType
    {
        HOUSE,
        LIFT,
        PREMISE,
        ROOM
    }
}
