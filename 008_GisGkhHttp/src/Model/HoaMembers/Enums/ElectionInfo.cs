using System.ComponentModel;

namespace GisGkhHttp.Model.HoaMembers.Enums
{
    /// <summary>
    /// Whether a member was elected to the board or the audit commission, or to neither.
    /// </summary>
    public enum ElectionInfo
    {
        [Description(description: "Избран в состав правления товарищества, кооператива")]
        ELECTED_TO_MANAGEMENT_BOARD,
        [Description(description: "Избран в состав ревизионной комиссии товарищества, кооператива")]
        ELECTED_TO_AUDIT_COMMISSION,
        [Description(description: "Не включен в состав правления/ревизионной комиссии товарищества, кооператива")]
        NOT_ELECTED,
        // The name DataHoaMember uses; sent under the portal's name (HoaMember reads and writes it
        // with AliasEnumConverter).
        [Alias("ELECTED_TO_MANAGEMENT_BOARD")]
        [Description(description: "Избран в состав правления товарищества, кооператива")]
        ELECTED_TO_BOARD = ELECTED_TO_MANAGEMENT_BOARD
    }
}
