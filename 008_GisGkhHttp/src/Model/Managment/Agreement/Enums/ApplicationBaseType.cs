using System.ComponentModel;

namespace GisGkhHttp.Model.Managment.Agreement.Enums
{
    //5.1.2.34. Таблица Тип основания для создания заявки во взаимодействии по договорам управленияю(справочник «ApplicationBaseType»):
    public enum ApplicationBaseType
    {
        [Description("Создание договора")]
        AGREEMENT_CREATION,
        [Description("Изменение договора")]
        AGREEMENT_CHANGE,
        [Description("Расторжение договора")]
        AGREEMENT_TERMINATION,
        [Description("Пролонгация договора")]
        AGREEMENT_PROLONGATION,
        [Description("Аннулирование договора")]
        AGREEMENT_ARCHIVING
    }
}
