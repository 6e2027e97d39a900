/*
 * Owner kind for rent agreements; the underlying values 0, 1 and 2 follow declaration order.
 */
namespace GisGkhHttp.Model.AgreementRent.Enums
{
    public enum OwnerType
    {
        ORGANIZATION,
        INDIVIDUAL,
        CITIZEN
    }
}
