using GisGkhHttp.Helpers;
using System.ComponentModel;

namespace GisGkhHttp.Model.Managment.Agreement.Enums
{
    /// <summary>
    /// The party that signs a management agreement with the organization. StringValue gives the
    /// code used in the exchange.
    /// </summary>
    public enum AgreementPartyType
    {
        [StringValue("HOMEOWNERS")][Description("Собственники объекта жилищного фонда")] HOMEOWNERS,
        [StringValue("COOPERATIVE")][Description("ТСЖ/кооператив")] COOPERATIVE,
        [Description("Собственник муниципального жилья")]
        [StringValue("OWNER")]
        OWNER,
        [Description("Застройщик")]
        [StringValue("BUILDER")]
        BUILDER,
        // The name DataAgreement uses for the homeowners (the owners register of an owners' meeting).
        [StringValue("HOMEOWNERS")][Description("Собственники объекта жилищного фонда")] VOLUNTEERS = HOMEOWNERS
    };
}
