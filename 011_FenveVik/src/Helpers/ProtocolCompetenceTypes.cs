/*
 * Whether a meeting protocol is competent because it has a quorum or not competent because it
 * lacks one, with None (0) empty.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum ProtocolCompetenceTypes
    {
        [Description("")]
        None         = 0,
        [Description("Правомочно (имеет кворум)")]
        Competent    = 1,
        [Description("Не правомочно (кворум отсутствует)")]
        NotCompetent = 2
    }
}
