using System.ComponentModel;

namespace GisGkhHttp.Model.AgreementRent.Enums
{
    //5.1.6.12.1. Таблица Период размера платы (справочник «PaymentPeriodType»):
    public enum PaymentPeriodType
    {
        [Description("Иной срок")]
        OTHER,
        [Description("Ежемесячно")]
        MONTHLY,

    };
}
