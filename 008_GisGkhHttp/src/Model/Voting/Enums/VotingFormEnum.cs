/*
 * Forms of voting: absentee by questionnaire, in person, absentee through the system, or mixed;
 * unlike the byte-backed voting enums, it keeps the int base.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Voting.Enums
{
    public enum VotingFormEnum
    {
        [Description(@"Заочное голосование (опросным путем)")]
        ABSENT_VOTING,

        [Description(@"Очное голосование")]
        MEETING,

        [Description(@"Заочное голосование с использованием системы")]
        ONLINE_VOTING,

        [Description(@"Очно-заочное голосование")]
        MEETING_ABSENT_VOTING
    }
}
