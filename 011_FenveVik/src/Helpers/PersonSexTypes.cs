/*
 * A person's sex, male or female, with None (0) shown as empty text.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum PersonSexTypes
    {
        [Description("")]
        None           = 0,
        [Description("Мужской")]
        Male           = 1,
        [Description("Женский")]
        Female         = 2
    }
}
