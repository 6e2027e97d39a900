/*
 * Declares an empty internal class in the tariff model namespace.
 */
namespace GisGkhHttp.Model.Tariff
{
    internal class FoundObjectsData
    {
    }
}
