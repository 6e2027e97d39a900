/*
 * Work list states by declaration order: CANCELLED is 0, TERMINATED is 3.
 */
namespace GisGkhHttp.Model.HouseManagment
{
    public enum WorkListStatus
    {
        CANCELLED, APPROVED, DRAFT, TERMINATED
    }
}
