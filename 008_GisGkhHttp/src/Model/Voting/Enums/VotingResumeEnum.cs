/*
 * Outcome of a vote: decision made or not made, stored as a byte.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Voting.Enums
{
    public enum VotingResumeEnum : byte
    {
        [Description(@"Решение принято")]
        DECISION_IS_MADE,

        [Description(@"Решение не принято")]
        DECISION_IS_NOT_MADE
    }
}
