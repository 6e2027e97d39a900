/*
 * Rent agreement lifecycle from DRAFT (0) to ARCHIVED (5), each with a Russian label; ARCHIVED
 * carries the label for annulled information, not one about archiving.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Enums
{
    //5.1.2.5. Таблица Статус объекта договора пользования (справочник «RentAgreementStatus»):
    public enum RentAgreementStatus
    {
        [Description("Проект")]
        DRAFT,
        [Description("Не вступивший в силу")]
        NOT_RUNNING,
        [Description("Действующий")]
        RUNNING,
        [Description("Истек срок действия")]
        EXPIRED,
        [Description("Расторгнут")]
        TERMINATED,
        [Description("Информация аннулирована")]
        ARCHIVED,
    }
}
