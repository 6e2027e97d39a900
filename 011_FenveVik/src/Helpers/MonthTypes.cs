/*
 * The current or next month, with None (0) shown as empty text.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum MonthTypes
    {
        [Description("")]
        None       = 0,
        [Description("Текущий")]
        Current    = 1,
        [Description("Следующий")]
        Next       = 2
    }
}
