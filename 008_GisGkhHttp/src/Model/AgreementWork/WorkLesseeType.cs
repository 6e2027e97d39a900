/*
 * Byte-backed lessee kind for work agreements: ORGANIZATION is 0, INDIVIDUAL is 1.
 */
namespace GisGkhHttp.Model.AgreementWork
{
    public enum WorkLesseeType : byte { ORGANIZATION, INDIVIDUAL };
}
