/*
 * Menu item status: PROJECT is 0, PUBLISHED 1, ANNULLED 2.
 */
namespace GisGkhHttp.Model.Houses.Enums
{
    public enum MenuStatus
    {
        PROJECT,
        PUBLISHED,
        ANNULLED
    }
}
