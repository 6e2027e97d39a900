/*
 * Object kinds an estate parameter request applies to, valued 0 to 5.
 */
namespace GisGkhHttp.Model.Houses.Enums
{
    public enum EstateObjectParamsRequestApplicability
    {
        APARTMENT_HOUSE,
        DWELLING_HOUSE,
        LIFT,
        RESIDENTIAL_PREMISE,
        NON_RESIDENTIAL_PREMISE,
        ROOM
    }
}
