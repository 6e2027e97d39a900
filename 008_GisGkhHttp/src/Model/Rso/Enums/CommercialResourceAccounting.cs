using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    //5.1.1.59. Таблица Способ учета коммерческих ресурсов на ОДН(справочник «CommercialResourceAccounting»):
    public enum CommercialResourceAccounting
    {
        [Description("РСО")]
        RSO,
        [Description("Исполнитель коммунальных услуг")]
        COMMUNAL_RESOURCE_EXECUTOR,
        [Description("Собственники и пользователи")]
        DIRECT
    }
}
