/*
 * The kind of meeting behind a protocol, annual or extraordinary, with None (0) shown empty.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum ProtocolMeetingTypes
    {
        [Description("")]
        None          = 0,
        [Description("Ежегодное")]
        Annual        = 1,
        [Description("Внеочередное")]
        Extraordinary = 2
    }
}
