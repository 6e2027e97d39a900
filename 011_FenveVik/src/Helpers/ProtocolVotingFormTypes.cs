using System.ComponentModel;

namespace FenveVik.Helpers
{
    /// <summary>
    /// Values 1 to 4 are fixed codes; MeetingAVoting combines in-person and absentee voting.
    /// </summary>
    public enum ProtocolVotingFormTypes
    {
        [Description("")]
        None      = 0, //""
        [Description("Заочное голосование (заочным путем)")]
        AVoting   = 1, //"Заочное голосование (заочным путем)"
        [Description("Заочное голосование с использованием системы")]
        EVoting   = 2, //"Заочное голосование с использованием системы"
        [Description("Очное голосование")]
        Meeting   = 3, //"Очное голосование"
        [Description("Очно-заочное голосование")]
        MeetingAVoting = 4//"Очно-заочное голосование"
    }
}
