using System.ComponentModel;

namespace GisGkhHttp.Model.AgreementRent.AdditionalClasses.Enums
{
    //5.1.6.4.1. Таблица Статус информации о размере площади и сроке внесения платы по договору (справочник «RentAgreementPaymentStatus»):
    public enum RentAgreementPaymentStatus
    {

        [Description("Проект")]
        PROJECT,

        [Description("Информация размещена")]
        APPROVED,

        [Description("Информация аннулирована")]
        TERMINATED,
    };
}
