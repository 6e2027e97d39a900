/*
 * Record status by declaration order: INACTIVE is 0, ACTIVE 1, DELETED 2.
 */
namespace GisGkhHttp.Model.Nsi
{
    public enum NsiStatus
    {
        INACTIVE,

        ACTIVE,

        DELETED
    }
}
