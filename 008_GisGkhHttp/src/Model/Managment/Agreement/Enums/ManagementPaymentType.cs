/*
 * Source of approved management payment information: an owners' meeting protocol or the result of
 * an open competition.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Managment.Agreement.Enums
{
    public enum ManagementPaymentType
    {
        [Description(description: "Информация, утвержденная протоколом собрания собственников")] BY_PROTOCOL,
        [Description(description: "Информация, утвержденная по результатам открытого конкурса")] BY_OPEN_COMPETITION
    }
}
