/*
 * Byte-backed organization kind with single-letter members, valued 0 to 3.
 */
namespace GisGkhHttp.Model.AgreementWork
{
    public enum OrganizationType : byte { B, L, S, F };

}
