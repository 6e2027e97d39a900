using System.ComponentModel;
using GisGkhHttp.Helpers;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Enums
{
    //5.1.2.37. Таблица Статус объекта дома в договоре об управлении многоквартирным домом и коммунальными услугами (справочник «ManagedObjectStatus»):
    public enum ManagedObjectStatus
    {
        [Description("Проект")]
        [StringValue("DRAFT")]
        DRAFT,
        [Description("На утверждении")]
        [StringValue("APPLICATION")]
        APPLICATION,
        [Description("Принят")]
        [StringValue("APPROVED")]
        APPROVED,
        [Description("Отклонен")]
        [StringValue("DECLINED")]
        DECLINED,
        [Description("Информация аннулирована")]
        [StringValue("ARCHIVED")]
        ARCHIVED
    }
}
