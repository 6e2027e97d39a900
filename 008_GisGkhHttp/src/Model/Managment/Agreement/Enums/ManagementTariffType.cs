using System.ComponentModel;

namespace GisGkhHttp.Model.Managment.Agreement.Enums
{
    //5.1.2.38. Таблица Тип тарифа на коммунальную услугу(справочник «ManagementTariffType»):
    public enum ManagementTariffType
    {
        //Тариф на коммунальную услугу
        [Description("Тариф на коммунальную услугу")]
        SIMPLE,
        //Тариф на коммунальную услугу, производимую самостоятельно
        [Description("Тариф на коммунальную услугу, производимую самостоятельно")]
        PRODUCED,
    }
}
