/*
 * Whether a party is an individual or an organization, with None (0) shown as empty text.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum PersonTypes
    {
        [Description("")]
        None           = 0,
        [Description("Физическое лицо")]
        Person         = 1,
        [Description("Организация")]
        Organization   = 2 
    }
}
