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

        // A status the portal sent that is not in this list.
        [Description("Неизвестный")]
        Unknown,
    }

    public static class ManagementAgreementStatusExtensions
    {
        /// <summary>
        /// Final statuses: an agreement that expired, was terminated or annulled can no longer be
        /// edited.
        /// </summary>
        public static bool IsLocked(this ManagementAgreementStatus status)
        {
            return status == ManagementAgreementStatus.EXPIRED
                || status == ManagementAgreementStatus.TERMINATED
                || status == ManagementAgreementStatus.ARCHIVED;
        }
    }
}
