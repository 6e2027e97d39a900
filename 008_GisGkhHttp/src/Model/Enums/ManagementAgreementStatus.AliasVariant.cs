/*
 * Agreement statuses read and written as their Alias text through AliasEnumConverter. Member names
 * and aliases differ in places, such as OrdToTerm for DECLINED.
 */
using FenveVik.Helpers;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Enums
{
    [JsonConverter(typeof(AliasEnumConverter))]
    public enum ManagementAgreementStatus
    {
        [Alias("APPLICATION")]
        Application = 0,

        [Alias("DECLINED")]
        OrdToTerm = 1,

        [Alias("DRAFT")]
        Draft = 2,

        [Alias("APPROVED")]
        Approved = 3,

        [Alias("REVOKED")]
        Revoked = 4,

        [Alias("REVOKE_APPLICATION")]
        RemovalApplication = 5,

        [Alias("APPROVED_REVOKE_APPLICATION")]
        ApprovedRemovalApplication = 6,

        [Alias("DECLINED_REVOKE_APPLICATION")]
        DeclinRemovalApplication = 7
    }


}
