namespace GisGkhHttp.Model.Voting.Enums
{
    /// <summary>
    /// Byte-backed with no Description attributes; CREATED is 0 and the default.
    /// </summary>
    public enum VotingProtocolStatusEnum : byte
    {
        CREATED,

        AUTOCREATED_AND_POSTED,

        SIGNED,

        EDITING,

        // The name ProfileDataHelper uses for a protocol not signed yet.
        DRAFT = CREATED
    }
}
