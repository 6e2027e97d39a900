/*
 * Outcome of a protocol decision, accepted or not. The two Russian-named members are second names
 * for those values and carry the same texts.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum ProtocolResultTypes
    {
        [Description("")]
        None         = 0,
        [Description("Решение принято")]
        Accepted     = 1,
        [Description("Решение не принято")]
        NotAccepted  = 2,
        [Description("Решение принято")]
        Приняли = Accepted,
        [Description("Решение не принято")]
        НеПриняли = NotAccepted
    }
}
