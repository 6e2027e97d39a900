/*
 * Byte-backed owner form in voting: natural person or legal entity.
 */
namespace GisGkhHttp.Model.Voting.Enums
{
    public enum LegalOwnerFormEnum : byte
    {
        PHYSICAL_PERSON,

        LEGAL_ENTITY
    }
}
