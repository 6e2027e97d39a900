/*
 * Kinds of RSO agreement: with the utility-service provider, directly with owners or users, or as
 * an offer contract.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    public enum RsoAgreementType
    {
        [Description(@"РСО и исполнитель коммунальных услуг")]
        WITH_MANAGEMENT_ORGANIZATION,

        [Description(@"РСО и собственники/пользователи")]
        DIRECT,

        [Description(@"Договор-оферта")]
        OFFER
    }
}
