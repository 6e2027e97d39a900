/*
 * Classifies an owner as a legal entity, sole proprietor or private individual, with Russian
 * display descriptions.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    public enum OwnerType
    {
        [Description(@"Юридическое лицо")]
        ORGANIZATION,

        [Description(@"Индивидуальный предприниматель")]
        INDIVIDUAL,

        [Description(@"Физическое лицо")]
        PERSON
    }
}
