using System.ComponentModel;

namespace GisGkhHttp.Model.Enums
{
    // 5.1.3.9. Таблица Тип платежного документа (справочник «TypePaymentDoc»):
    public enum TypePaymentDoc
    {
        [Description("Текущий")]
        CurrentPayment,
        [Description("Долговой")]
        DebtPayment,
    }
}
