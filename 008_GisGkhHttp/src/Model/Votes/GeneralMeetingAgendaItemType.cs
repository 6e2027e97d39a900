namespace GisGkhHttp.Model.Votes
{
    /// <summary>
    /// Codes (FieldValue1) of the top groups of the meeting decision types dictionary that a
    /// protocol question's type hangs under. Groups IndependentlyResolvedByOwners through
    /// AdoptionOfMeetingRules, and the three proposal groups, are decided by the owners' votes;
    /// the others by the members' votes.
    /// </summary>
    public enum GeneralMeetingAgendaItemType
    {
        IndependentlyResolvedByOwners = 1,
        AdoptionOfMeetingRules = 9,
        ToApproveProposalsByOwners = 11,
        ToApproveProposalsByMembers = 12,
        ProposedByOwners = 13
    }
}
