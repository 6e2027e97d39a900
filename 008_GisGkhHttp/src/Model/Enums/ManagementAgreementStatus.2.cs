using System.ComponentModel;

namespace GisGkhHttp.Model.Enums
{
    //5.1.2.32. Таблица Статус договора управления (справочник «ManagementAgreementStatus»):
    public enum ManagementAgreementStatus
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
        [Description("На утверждении")]
        APPLICATION,
        [Description("Отклонен")]
        DECLINED,
        [Description("Рассмотрен")]
        REVIEWED,

        [Description("Информация аннулирована")]
        ARCHIVED,

        [Description("Отозвать заявку")]
        RESTORATION,
    }
}
