/*
 * Reasons a cooperative membership ends, each with a Russian description: voluntary exit,
 * exclusion, liquidation of the member organization or of the cooperative, death, transfer of or
 * foreclosure on the share, and full payment of the share with transfer of the dwelling. Values
 * run from 0 to 7 in declaration order.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.HoaMembers.Enums
{
    public enum TerminationReason
    {
        [Description(description: "Добровольный выход из кооператива")]
        VOLUNTARY_EXIT,
        [Description(description: "Исключение из кооператива")]
        EXCLUSION,
        [Description(description: "Ликвидация юридического лица, являющегося членом кооператива")]
        ORGANIZATION_LIQUIDATION,
        [Description(description: "Ликвидация кооператива")]
        HOMEOWNER_LIQUIDATION,
        [Description(description: "Смерть гражданина, являющегося членом кооператива")]
        PERSON_DEATH,
        [Description(description: "Передача пая другому члену кооператива или третьему лицу")]
        SHARE_ASSIGN,
        [Description(description: "Обращение взыскания на пай")]
        SHARE_FORECLOSURE,
        [Description(description: "Внесение членом кооператива паевого взноса в полном размере и передача соответствующего жилого помещения в собственность члена кооператива")]
        SHARE_CONTRIBUTION
    }
}
