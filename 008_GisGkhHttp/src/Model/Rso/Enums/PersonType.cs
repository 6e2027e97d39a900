/*
 * Names a person's role: owner, representative of the owners, or renter of non-residential
 * premises.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    public enum PersonType
    {
        [Description(@"Собственник")]
        OWNER,

        [Description(@"Представитель собственников")]
        OWNER_REPRESENTATIVE,

        [Description(@"Арендатор нежилых помещений")]
        RENTER
    }
}
