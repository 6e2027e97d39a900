/*
 * Whether a meeting is competent, that is, has a quorum; stored as a byte.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Voting.Enums
{
    public enum MeetingEligibilityEnum : byte
    {
        [Description(@"Правомочно (имеет кворум)")]
        COMPETENT,

        [Description(@"Не правомочно (кворум отсутствует)")]
        NOT_COMPETENT
    }
}
