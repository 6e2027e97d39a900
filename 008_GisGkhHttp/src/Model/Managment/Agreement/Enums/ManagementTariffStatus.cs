using System.ComponentModel;

namespace GisGkhHttp.Model.Managment.Agreement.Enums
{
    //5.1.1.203. Таблица Статус информации о ставках платы(справочник «ManagementTariffStatus»):
    public enum ManagementTariffStatus
    {
        //Проект
        [Description("Проект")]
        DRAFT,

        //Информация размещена
        [Description("Информация размещена")]
        APPROVED,

        //Аннулирован
        [Description("Аннулирован")]
        TERMINATED
    }
}
