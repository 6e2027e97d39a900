/*
 * Yes and no with Russian display texts; Yes is 0 and No is 1.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum YN
    {
        [Description("Да")]
        Yes,
        [Description("Нет")]
        No
    }

}
