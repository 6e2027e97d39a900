/*
 * Agreement kinds, each paired with its Russian display name in a Description attribute. No member
 * has an explicit value, so order fixes them: MANAGEMENT is 0 and SOCIAL_RENT is 9. Inserting a
 * member mid-list shifts every later value wherever the number rather than the name is stored.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Enums
{
    public enum AgreementType
    {
        [Description(description: "Договор управления")]
        MANAGEMENT,
        [Description(description: "Устав")]
        REGULATION,
        [Description(description: "Дополнительное соглашение")]
        SUPPLEMENT,
        [Description(description: "Договор пользования общим имуществом")]
        RENT,
        [Description(description: "Договор на доставку платежных документов")]
        PAYMENT,
        [Description(description: "Договор ресурсоснабжения")]
        RSO_AGREEMENT,
        [Description(description: "Договор подряда")]
        WORK,
        [Description(description: "Договор предоставления коммунальных услуг")]
        MUNICIPAL_SERVICE,
        [Description(description: "Договор на оказание услуг по обращению с твердыми коммунальными отходами")]
        TKO_AGREEMENT,
        [Description(description: "Договор социального найма жилого помещения")]
        SOCIAL_RENT,

    }
}
