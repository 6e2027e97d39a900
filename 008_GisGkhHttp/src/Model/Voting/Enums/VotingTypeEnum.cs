/*
 * Whether a vote is annual or extraordinary, as a byte-backed enum.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Voting.Enums
{
    public enum VotingTypeEnum : byte
    {
        [Description("Ежегодное")]
        ANNUALLY,

        [Description("Внеочередное")]
        EXTRAORDINARY
    }
}
